/*
 * Converts a ProjectV3 into rows for a monitoring summary table, with one row per monitoring
 * timepoint and one cell per cell type seen across all timepoints. It first gathers the distinct
 * cell-type IDs, in first-seen order, as column headers. It then fills each row's cells with the
 * average chimerism chosen by the converter parameter. Conversion goes one way only; ConvertBack
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using ZALMERA.Model;
using ModelV3 = ZALMERA.Model.ModelV3;

namespace ALLETRO.UI.WPF
{
    public class MonitoringSummaryDataTableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            List<ModelV3.MonitoringDataTableRow> result = null;
            var project = value as ProjectV3;
            // With no monitoring data the result stays null, so the binding receives null rather
            // than an empty list.
            if (project.Monitoring != null)
            {
                result = new List<ModelV3.MonitoringDataTableRow>();
                var headers = new List<string>();

                // Headers come from every timepoint so all rows share the same columns in the same
                // order; for example, timepoints holding [CD3] and [CD3, CD15] both produce cells
                // for CD3 then CD15.
                foreach (var tp in project.Monitoring.MonitoringTimepoints)
                {
                    foreach (var msmpl in tp.MonitoringSamples)
                    {
                        if (!headers.Contains(msmpl.CellType.ID))
                            headers.Add(msmpl.CellType.ID);
                    }
                }

                foreach (var tp in project.Monitoring.MonitoringTimepoints)
                {
                    var row = new ModelV3.MonitoringDataTableRow();
                    row.Name = tp.Name;
                    // Uses a fixed day-month-year pattern; the culture argument is not used.
                    row.Date = tp.Date.ToString("dd/MM/yyyy");
                    row.DaysAfter = tp.DaysAfterTranplantation.ToString();
                    row.DNASource = tp.DNASource.ID;
                    foreach (var h in headers)
                    {
                        var header = h;
                        var sample = tp.MonitoringSamples.Find(x => x.CellType.ID == header);
                        var val = string.Empty;

                        var paramValue = parameter as string;
                        var isSampleForDonorExists = tp.MonitoringSamples.Exists(x => x.CellType.ID == header);
                        // A cell type absent at this timepoint still gets a cell with a null value
                        // under its header, keeping each row's cells aligned with the headers.
                        if (isSampleForDonorExists)
                        {
                            // The parameter picks the value: "Recipient", or any other value
                            // including null, gives the recipient average; "Donor1" leaves the
                            // cell empty when that average has no value; "Donor2" puts "-"
                            // instead.
                            switch (paramValue)
                            {
                                default: //Assures backcompatibility with older conversion.
                                    val = sample.AVGChimerismForRecipient.ToString();
                                    break;
                                case "Recipient":
                                    val = sample.AVGChimerismForRecipient.ToString();
                                    break;
                                case "Donor1":
                                    var dnrVal = (float?)sample.AVGChimerismForDonor1;
                                    if (dnrVal.HasValue)
                                        val = sample.AVGChimerismForDonor1.ToString();
                                    break;
                                case "Donor2":
                                    var dnrVal2 = (float?)sample.AVGChimerismForDonor2;
                                    if (dnrVal2.HasValue)
                                        val = sample.AVGChimerismForDonor2.ToString();
                                    else
                                        val = "-";
                                    break;
                            }

                            row.CellValues.Add(new ModelV3.MonitoringCellValue
                            { CellValue = val, Header = sample.CellType.ID });
                        }
                        else
                            row.CellValues.Add(new ModelV3.MonitoringCellValue { CellValue = null, Header = header });
                    }
                    result.Add(row);
                } 
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }                            
}
