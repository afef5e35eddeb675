/*
 * Turns a ProjectV3 into a list of the distinct cell type IDs found across all monitoring samples
 * of all its monitoring timepoints, for a one-way binding (ConvertBack throws). A null value, a
 * value that is not a ProjectV3, or a project without Monitoring gives null.
 */
using ZALMERA.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ALLETRO.UI.WPF
{
    public class MonitoringSummaryHeaderConverter : IValueConverter
    {
        public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            ProjectV3 project = value as ProjectV3;

            if (project?.Monitoring == null)
            {
                return null;
            }

            List<string> monitoringSamples = new List<string> { };

            foreach (Timepoint timepoint in project.Monitoring.MonitoringTimepoints)
            {
                foreach (MonitoringSampleV3 monitoringSample in timepoint.MonitoringSamples)
                {
                    // The linear Contains check drops repeats and keeps first-seen order. For
                    // example, samples with IDs A, B, A across two timepoints give [A, B].
                    bool exists = monitoringSamples.Contains(monitoringSample.CellType.ID);

                    if (!exists)
                    {
                        monitoringSamples.Add(monitoringSample.CellType.ID);
                    }
                }
            }

            return monitoringSamples;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
