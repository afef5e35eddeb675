/*
 * Gives the RecipientStat text of the InformativityTable row for the bound marker, with the marker
 * in values[0] and the sample in values[1]. Unset bindings and failed lookups both produce null.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
  public class MarkerToRecipientStatsConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      object retval = null;
      try
      {
        bool isMarkerBound = values[0] != DependencyProperty.UnsetValue;
        if (!isMarkerBound)
          return retval;
        bool isSampleBound = values[1] != DependencyProperty.UnsetValue;
        if (!isSampleBound)
          return retval;
        var marker = values[0] as MonitoringSampleMarkerSO;
        var sample = values[1] as MonitoringSampleSO;
        // The row is matched on MarkerID equal to the marker's SNPID, and the first match wins. If
        // there is no match, First throws and the catch returns null.
        string stat = sample.InformativityTable.First(row => row.MarkerID == marker.SNPID).RecipientStat;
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
