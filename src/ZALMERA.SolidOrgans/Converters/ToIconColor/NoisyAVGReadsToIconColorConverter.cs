/*
 * Picks a status colour resource for an icon from a sample's average noisy reads for the selected
 * individual. The first bound value is parsed into SelectedIndividual and the second is cast to
 * MonitoringSampleSO. The average is taken from the sample and tested against the error threshold,
 * then against the warning threshold. The first check that hits returns EvreraError or
 * EvreraWarningForIcon; otherwise EvreraCheckGreen is returned. The resources are returned as they
 * are stored, not wrapped in brushes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.Extensions;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class NoisyAVGReadsToIconColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Unresolved bindings give the error colour, so an icon without data never shows
                // green.
                if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                    return Application.Current.Resources["EvreraError"];

                //Konvertieren zu selectedIndividual
                SelectedIndividual selectedIndividual = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), values[0].ToString());

                //Konvertieren zu MonitoringSampleSO?
                MonitoringSampleSO monitoringSample = (MonitoringSampleSO)values[1];

                if (monitoringSample == null)
                    return Application.Current.Resources["EvreraError"];

                var averageNoisyReads = monitoringSample.GetSampleAverageNoisyReads(selectedIndividual);

                // A NaN average is treated as an error, because comparing NaN with either
                // threshold would be false and would let it fall through to green.
                if (double.IsNaN(averageNoisyReads))
                    return Application.Current.Resources["EvreraError"];

                // The error check must come first: any average above the error threshold is
                // presumably also above the warning threshold, and only this order lets it show
                // red.
                bool isNoiseAverageAboveErrorThreshold = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(averageNoisyReads);

                if (isNoiseAverageAboveErrorThreshold)
                    return Application.Current.Resources["EvreraError"];

                bool isNoiseAverageAboveWarningThreshold = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(averageNoisyReads);

                if (isNoiseAverageAboveWarningThreshold)
                    return Application.Current.Resources["EvreraWarningForIcon"];

                return Application.Current.Resources["EvreraCheckGreen"];
            }
            catch (Exception)
            {
                // Any exception, such as a value that does not parse as a SelectedIndividual or a
                // value that is not a sample, also gives the error colour.
                return Application.Current.Resources["EvreraError"];
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
