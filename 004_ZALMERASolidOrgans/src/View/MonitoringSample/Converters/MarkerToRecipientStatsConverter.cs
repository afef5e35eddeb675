using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
  /// <summary>
  /// Returns the recipient informativity status for the marker row, matched by SNPID against the
  /// sample's InformativityTable.
  /// </summary>
  public class MarkerToRecipientStatsConverter : IMultiValueConverter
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
        // A missing entry or wrong value types end in the catch and yield null.
        string sd = ii.InformativityTable.First(ij => ij.MarkerID == ih.SNPID).RecipientStat;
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
