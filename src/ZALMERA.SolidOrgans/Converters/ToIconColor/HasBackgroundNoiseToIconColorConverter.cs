/*
 * Converts a background-noise average, passed as a double, into an icon colour resource. NaN or a
 * value above the error threshold gives "EvreraError". A value above the warning threshold gives
 * "EvreraWarningForIcon", and anything else gives "EvreraCheckGreen". The threshold tests come
 * from ThresholdCheckHelperSO.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.Extensions;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class HasBackgroundNoiseToIconColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object val = null;
            try
            {

                // Unboxing needs a boxed double exactly, so null, int or float input throws and
                // lands in the catch as the error resource.
                double noiseValue = (double)value;

                // NaN is treated as an error explicitly and never reaches the threshold helpers.
                if (double.IsNaN(noiseValue))
                {
                    val = Application.Current.Resources["EvreraError"];
                }
                else if (Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(noiseValue))
                {
                    val = Application.Current.Resources["EvreraError"];
                }
                else if (Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(noiseValue))
                {
                    val = Application.Current.Resources["EvreraWarningForIcon"];
                }
                else
                {
                    val = Application.Current.Resources["EvreraCheckGreen"];
                }

            }
            catch (Exception)
            {
                val = Application.Current.Resources["EvreraError"];
            }
            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
