/*
 * Turns a bound duration into a KeyTime at a given fraction of that duration, so a keyframe can
 * sit at a proportional point of the animation.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class KeyTimeByFraction : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value's text must parse as a TimeSpan, and the parameter is read with the
            // invariant culture so "0.25" works under any locale. Example: "00:00:02" with "0.25"
            // gives 500 ms.
            TimeSpan originalDuration = TimeSpan.Parse(value.ToString());
            double fraction = double.Parse(parameter.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            return KeyTime.FromTimeSpan(
                TimeSpan.FromMilliseconds(originalDuration.TotalMilliseconds * fraction)
                );
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
