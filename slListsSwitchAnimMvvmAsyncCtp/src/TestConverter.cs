/*
 * Binding converter that returns null for every input, so the target gets null whatever the source
 * is. ConvertBack throws, so only one-way bindings are supported.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class TestConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
