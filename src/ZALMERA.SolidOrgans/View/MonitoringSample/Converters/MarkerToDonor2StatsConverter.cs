/*
 * Returns the Donor2Stat text of the InformativityTable row for the bound marker, taking the
 * marker from values[0] and the sample from values[1]; conversion runs one way only.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
    public class MarkerToDonor2StatsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object retval = null;
            try
            {
                // An unset marker or sample binding returns null before any cast or lookup.
                bool isMarkerBound = values[0] != DependencyProperty.UnsetValue;
                if (!isMarkerBound)
                    return retval;
                bool isSampleBound = values[1] != DependencyProperty.UnsetValue;
                if (!isSampleBound)
                    return retval;
                var marker = values[0] as MonitoringSampleMarkerSO;

                var sample = values[1] as MonitoringSampleSO;
                // The first row whose MarkerID equals the marker's SNPID is used; a missing row
                // throws, so the result is null.
                string stat = sample.InformativityTable.First(row => row.MarkerID == marker.SNPID).Donor2Stat;
                retval = stat;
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
