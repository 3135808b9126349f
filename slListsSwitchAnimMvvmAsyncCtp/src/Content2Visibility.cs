/*
 * Converts a bound value to Visibility: null collapses the element, and anything else, even an
 * empty string or zero, shows it. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class Content2Visibility : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
