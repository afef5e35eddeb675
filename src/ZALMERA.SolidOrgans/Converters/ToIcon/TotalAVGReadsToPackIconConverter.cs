/*
 * Chooses a status icon for a sample's average clean reads from two bound values, the selected
 * individual and a MonitoringSampleSO. Here a low average is the bad case. Below the error
 * threshold gives an error icon, and a value the helper places within the warning threshold gives
 * a warning icon. Anything else gives a check, and missing or failing input gives the error icon.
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
    public class TotalAVGReadsToPackIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
          
            object result;

            SelectedIndividual selectedIndividual;
            MonitoringSampleSO monitoringSampleSO;

            bool isMonitoringSampleSONull;
            bool isAverageCleanReadsNaN;

            double averageCleanReads;

            try
            {
                if (values[0] == System.Windows.DependencyProperty.UnsetValue) return PackIconKind.ErrorOutline;
                if (values[1] == System.Windows.DependencyProperty.UnsetValue) return PackIconKind.ErrorOutline;

                // As in the noisy-read converter, the first value may be the enum or its name as
                // text. Parse or cast failures, and fewer than two values, end in the catch and
                // the error icon.
                selectedIndividual = (SelectedIndividual)System.Enum.Parse(typeof(SelectedIndividual), values[0].ToString());
                monitoringSampleSO = (MonitoringSampleSO)values[1] ;
                isMonitoringSampleSONull = (monitoringSampleSO == null);

                if (isMonitoringSampleSONull) return PackIconKind.ErrorOutline;

                averageCleanReads = monitoringSampleSO.GetSampleAverageCleanReads(selectedIndividual);
                isAverageCleanReadsNaN = Double.IsNaN(averageCleanReads);
                // A NaN average is turned away before the threshold helpers are asked about it.
                if (isAverageCleanReadsNaN) return PackIconKind.ErrorOutline;

                bool isAverageCleanReadsError = Model.Extensions.ThresholdCheckHelperSO.IsCoverageAverageBelowErrorThreshold(averageCleanReads);
                if (isAverageCleanReadsError) return PackIconKind.ErrorOutline;

                bool isAverageCleanReadsWarning = Model.Extensions.ThresholdCheckHelperSO.IsCoverageAverageWithinWarningThreshold(averageCleanReads);
                if (isAverageCleanReadsWarning) return PackIconKind.WarningOutline;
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
