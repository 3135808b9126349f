using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ViewModelLib;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class ListboxItem2GridPositionX : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return 0; // no worry, will be called again when lb is really filled (otherwise an exception occures at design-timee)
            }
            Player player = (Player)value;
            MainPage mainPage = (MainPage)Application.Current.RootVisual;
            ListBox listBox = (ListBox)mainPage.FindName(parameter.ToString());
            ListBoxItem listBoxItem = listBox.ItemContainerGenerator.ContainerFromItem(player) as ListBoxItem;
            if (listBoxItem == null)
            {
                return 0; // no container yet, or virtualized out of view: nothing to measure
            }
            GeneralTransform generalTransform = listBoxItem.TransformToVisual(mainPage.LayoutRoot); // will result in the position relative to the Grid counted from top left!

            return generalTransform.Transform(new Point(0, 0)).X;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
