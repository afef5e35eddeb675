/*
 * Builds the data behind a cfDNA chart from a project's monitoring results. The constructor reads
 * the project view model, sets the Y-axis title, the project and recipient IDs and the decimal
 * places, and fills GraphLines. To fill GraphLines, GenerateGraphLines walks every timepoint and
 * sample, turns each sample into one dated point with GenerateSeriesPoint, and groups the points
 * into lines keyed by GenerateLegendKey.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.View.ProjectPage;
using DevExpress.Xpf.Charts;
using System;
using System.Collections.Generic;

namespace ZALMERA.SolidOrgans.View.Graph
{
    public class GraphViewModel
    {
        private string _axisYTitle;
        public string AxisYTitle
        {
            get
            {
                return this._axisYTitle;
            }
            set
            {
                this._axisYTitle = value;
            }
        }

        private string _projectId;
        public string ProjectId
        {
            get
            {
                return this._projectId;
            }
            set
            {
                this._projectId = value;
            }
        }

        private string _recipientId;
        public string RecipientId
        {
            get
            {
                return this._recipientId;
            }
            set
            {
                this._recipientId = value;
            }
        }

        private int _numberOfDecimalPlaces;
        public int NumberOfDecimalPlaces
        {
            get
            {
                return _numberOfDecimalPlaces;
            }
            set
            {
                _numberOfDecimalPlaces = value;
            }
        }

        /// <summary>
        /// The title uses the lowercased enum name, so Recipient gives "% cfDNA for recipient".
        /// </summary>
        public GraphViewModel(ProjectViewModel projectViewModel)
        {
            AxisYTitle = "% cfDNA for " + projectViewModel?.selectedIndividual.ToString().ToLower();
            GraphLines = GenerateGraphLines(projectViewModel?.ProjectSO, projectViewModel.selectedIndividual);
            ProjectId = projectViewModel?.ProjectSO?.ProjectDetails?.ProjectId;
            RecipientId = projectViewModel?.ProjectSO?.Screening?.Recipient?.ID;
            NumberOfDecimalPlaces = projectViewModel?.NumberOfDecimalPoints ?? 1;
        }

        /// <summary>
        /// Joins the two IDs with a hyphen, so source "A" and category "B" give the key "A-B";
        /// samples sharing both IDs land on the same line.
        /// </summary>
        private string GenerateLegendKey(string dnaSourceName, string categoryID)                        
        {
            return dnaSourceName + "-" + categoryID;
        }

        public Dictionary<string, List<SeriesPoint>> GraphLines { get; set; }

        /// <summary>
        /// Points are appended in timepoint order, then sample order, and are not sorted by date.
        /// Every sample adds exactly one point to its line, so a line's length equals its sample
        /// count.
        /// </summary>
        public Dictionary<string, List<SeriesPoint>> GenerateGraphLines(ProjectSO projectSO, SelectedIndividual selectedIndividual)
        {
            try
            {
                var graphLines = new Dictionary<string, List<SeriesPoint>>();
                foreach (var timepoint in projectSO.Monitoring.MonitoringTimepoints)
                {
                    foreach (var sample in timepoint.MonitoringSamples)
                    {
                        var seriesPoint = GenerateSeriesPoint(selectedIndividual, sample, timepoint.Date);
                        var lineKey = GenerateLegendKey(timepoint.DNASource.ID, sample.Category.ID);
                        // The first sample for a key creates the list; later samples with that key
                        // extend it.
                        var keyExists = graphLines.ContainsKey(lineKey);
                        if (keyExists)
                        { 
                            graphLines[lineKey].Add(seriesPoint);
                        }
                        else
                        {
                            graphLines.Add(lineKey, new List<SeriesPoint> { seriesPoint });
                        }                        
                    }
                }
                return graphLines;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null collection, is rethrown as a plain Exception
                // carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Donor and Donor1 both read the Donor1 average. For Donor2, a sample that is not
        /// multi-transplant keeps the default point created first, and so does any value with no
        /// case. That default point is still added to its line.
        /// </summary>
        private SeriesPoint GenerateSeriesPoint(SelectedIndividual selectedIndividual, MonitoringSampleSO sample, DateTime timepointDate)
        {
            SeriesPoint seriesPoint = new SeriesPoint();
            switch (selectedIndividual)
            {
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    seriesPoint = new SeriesPoint(timepointDate, (double)sample.AVGChimerismForDonor1);
                    break;
                case SelectedIndividual.Donor2:
                    if (sample.MultiTransplantSample)
                    {
                        seriesPoint = new SeriesPoint(timepointDate, (double)sample.AVGChimerismForDonor2);
                    }
                    break;
                case SelectedIndividual.Recipient:
                    seriesPoint = new SeriesPoint(timepointDate, (double)sample.AVGChimerismForRecipient);
                    break;

            }
            return seriesPoint;
        }
    }
}
