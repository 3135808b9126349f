/*
 * Holds one player's name, team, number and image path; only IsSelected raises PropertyChanged, so
 * it is the one property whose changes reach listeners.
 */
using System.ComponentModel;
using System.Windows;

namespace ViewModelLib
{
    public class Player : INotifyPropertyChanged
    {
        /// <summary>
        /// Stores the four values as given, without checks; IsSelected starts false.
        /// </summary>
        public Player(string name, string team, int num, string image) {
            Name = name;
            Team = team;
            Number = num;
            Image = image;
        }
        public string Name { get; set; }
        public string Team { get; set; }
        public int Number { get; set; }
        public string Image { get; set; }
        bool _IsSelected;
        public bool IsSelected {
            get { return _IsSelected; }
            // Notifies on every set, even when the value is unchanged.
            set { _IsSelected = value; OnPropertyChanged("IsSelected"); }
            
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string prop) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion
    }
}
