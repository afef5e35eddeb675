/*
 * Returns the Donor1Stat text from the bound sample's InformativityTable row for the bound marker,
 * using a two-value multi-binding of marker and sample. The Donor2 and recipient converters follow
 * the same path.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
    public class MarkerToDonor1StatsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object retval = null;
            
            try
            {
                // Returns null while either binding is still unset, so no lookup runs on
                // incomplete data.
                bool isMarkerBound = values[0] != DependencyProperty.UnsetValue;
                if (!isMarkerBound)
                    return retval;
                bool isSampleBound = values[1] != DependencyProperty.UnsetValue;
                if (!isSampleBound)
                    return retval;
                var marker = values[0] as MonitoringSampleMarkerSO;
                var sample = values[1] as MonitoringSampleSO;
                // Rows are matched by MarkerID against the marker's SNPID, and the first match is
                // used. No match, or a null marker or sample, throws, and the catch returns null.
                string stat = sample.InformativityTable.First(row => row.MarkerID == marker.SNPID).Donor1Stat;

               retval= stat;
            }
            catch(Exception ex)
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
