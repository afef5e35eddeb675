/*
 * Chooses a status icon for a sample's average noisy reads from two bound values, the selected
 * individual and a MonitoringSampleSO. The average for that individual is graded by the shared
 * threshold helpers into an error, warning or check icon. Any missing, unparsable or failing input
 * shows the error icon.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using MaterialDesignThemes.Wpf;

using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.Extensions;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class NoisyAVGReadsToPackIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
           
            object result;

            SelectedIndividual selectedIndividual;
            MonitoringSampleSO monitoringSampleSO;

            bool isMonitoringSampleSONull;
            bool isAverageNoisyReadsNaN;

            double averageNoisyReads;

            try
            {
                // UnsetValue means a source binding has no value yet, and that counts as an error.
                if (values[0] == System.Windows.DependencyProperty.UnsetValue) return PackIconKind.ErrorOutline;
                if (values[1] == System.Windows.DependencyProperty.UnsetValue) return PackIconKind.ErrorOutline;

                // Going through ToString lets the first value be either a SelectedIndividual or
                // its name as text; a string that matches no member throws and is caught below.
                selectedIndividual = (SelectedIndividual)System.Enum.Parse(typeof(SelectedIndividual), values[0].ToString());
                monitoringSampleSO = (MonitoringSampleSO)values[1];
                isMonitoringSampleSONull = (monitoringSampleSO == null);
              
                if (isMonitoringSampleSONull) return PackIconKind.ErrorOutline;

                averageNoisyReads = monitoringSampleSO.GetSampleAverageNoisyReads(selectedIndividual);
                isAverageNoisyReadsNaN = Double.IsNaN(averageNoisyReads);
                if (isAverageNoisyReadsNaN) return PackIconKind.ErrorOutline;

                // The error check runs before the warning check, so an average above both
                // thresholds shows the error icon.
                bool isAverageNoisyReadsError = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(averageNoisyReads);

                if (isAverageNoisyReadsError) return PackIconKind.ErrorOutline;                

                bool isAverageNoisyReadsWarning = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(averageNoisyReads);

                if (isAverageNoisyReadsWarning) return PackIconKind.WarningOutline;
                else return PackIconKind.CheckOutline;
            }
            catch (Exception)
            {
                result = PackIconKind.ErrorOutline;
                return result;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
