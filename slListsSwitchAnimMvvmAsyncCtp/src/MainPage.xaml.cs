/*
 * Builds the page and makes a new MainViewModel, given this page's dispatcher, the data context
 * for all its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ViewModelLib;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            DataContext = new MainViewModel(this.Dispatcher);
        }
    }
}
