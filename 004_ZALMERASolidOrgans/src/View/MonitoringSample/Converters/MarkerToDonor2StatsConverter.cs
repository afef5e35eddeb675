using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
    /// <summary>
    /// Same lookup as the Donor1 converter but returns Donor2Stat; values[0] is the marker row,
    /// values[1] the sample.
    /// </summary>
    public class MarkerToDonor2StatsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object retval = null;
            try
            {
                bool PositionDeterminationPerformed = values[0] != DependencyProperty.UnsetValue;
                if (!PositionDeterminationPerformed)
                    return retval;
                bool PosMethodDeterminationPerformed = values[1] != DependencyProperty.UnsetValue;
                if (!PosMethodDeterminationPerformed)
                    return retval;
                var ih = values[0] as MonitoringSampleMarkerSO;

                var ii = values[1] as MonitoringSampleSO;
                // No matching MarkerID makes First throw; the catch turns that into a null result.
                string sd = ii.InformativityTable.First(ij => ij.MarkerID == ih.SNPID).Donor2Stat;
                retval = sd;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
