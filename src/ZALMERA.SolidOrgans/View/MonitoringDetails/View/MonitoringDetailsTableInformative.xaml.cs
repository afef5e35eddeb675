/*
 * Builds a DevExpress grid layout at load time from the view model's displayed timepoints: one
 * band per timepoint, holding one unbound decimal column per monitoring sample keyed by that
 * sample's ID, followed by marker and static bands from GridColumnGenerator. Each sample column
 * also gets custom total summaries tagged AVG, SD and, when DisplayCV is set, CV. When the grid
 * asks for a custom summary, OnCustomSummary dispatches on the tag, finds the sample again by the
 * column's field name, and writes a stored statistic for the selected individual through
 * ToEvreraFloat. The view model and the shared edit settings are set in UserControl_Loaded, which
 * must run before any table is generated.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using static ZALMERA.Model.DecimalPointExtension;



namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
   
    public partial class MonitoringDetailsTableInformative : UserControl
    {
        /// <summary>
        /// Taken from DataContext on load; it is null when DataContext is not a
        /// MonitoringDetailsViewModel, and then GenerateTables adds nothing.
        /// </summary>
        MonitoringDetailsViewModel _ViewModel { get; set; }

        /// <summary>
        /// One centering settings instance shared by every sample column and passed to the
        /// generator bands; it is created in Loaded just before GenerateTables reads it.
        /// </summary>
        private TextEditSettings textEditSettings { get; set; }
        public MonitoringDetailsTableInformative()
        {
            try
            {
                InitializeComponent();

            }
            catch (Exception e)
            {
                // Exceptions are written to the console and not rethrown, so construction still
                // completes.
                Console.WriteLine(e.Message);
            }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _ViewModel = DataContext as MonitoringDetailsViewModel;
                textEditSettings = new TextEditSettings() { HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Center };
                // Clearing first means that if WPF raises Loaded again, for example when the
                // control re-enters the visual tree, bands and summaries are rebuilt rather than
                // added a second time.
                GridControl1.Bands.Clear();
                GridControl1.TotalSummary.Clear();
                GenerateTables();
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message);
            }

        }

        void GenerateTables()
        {
            // With no view model, a null list or an empty list, the grid stays empty, including
            // the marker and static bands.
            if (!IsViewModelAssigned())
                return;

            foreach (TimepointSO timepoint in _ViewModel.DisplayedTimepoints)
            {
                // For a timepoint named D30 the band is named TPD30 and headed D30.
                GridControlBand band = new()
                {
                    Name = "TP" + timepoint.Name,
                    Header = timepoint.Name,
                    BandSeparatorWidth = 8,
                    HorizontalHeaderContentAlignment = HorizontalAlignment.Center
                };

                foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                {

                    // The sample ID string is the only link between a column and its sample;
                    // GetMonitoringSampleFromRecord matches the summary's field name against the
                    // same string.
                    GridColumn column = new()
                    {
                        FieldName = monitoringSample.SampleID.ToString(),
                        Header = monitoringSample.Category.ID,
                        UnboundType = DevExpress.Data.UnboundColumnType.Decimal,
                        IsSmart = true,
                        HorizontalHeaderContentAlignment = HorizontalAlignment.Center,
                        EditSettings = textEditSettings,
                    };
                    band.Columns.Add(column);

                    // Custom summaries make the grid call OnCustomSummary, and the Tag selects the
                    // statistic; for example, two timepoints with three samples each and DisplayCV
                    // set give six columns and eighteen summary items.
                    GridControl1.TotalSummary.Add(new GridSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Custom, Tag = "AVG", FieldName = monitoringSample.SampleID.ToString(), DisplayFormat = "AVG :   {0:n2}" });
                    GridControl1.TotalSummary.Add(new GridSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Custom, Tag = "SD", FieldName = monitoringSample.SampleID.ToString(), DisplayFormat = "SD  :    {0:n2}" });
                    if (_ViewModel.DisplayCV)
                    {
                        GridControl1.TotalSummary.Add(new GridSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Custom, Tag = "CV", FieldName = monitoringSample.SampleID.ToString(), DisplayFormat = "CV  :    {0:n2}" });
                    }
                }
                GridControl1.Bands.Add(band);
            }

            // The marker and static bands are added after the timepoint bands, so they appear
            // to the right of them; single and multi transplant tables differ only in these.
            if (_ViewModel.MultiTransplantTimepoint)
            {
                GenerateTableForMultiTransplant();
            }
            else
            {
                GenerateTableForSingleTransplant();
            }
        }

        bool IsViewModelAssigned()
        {
            bool IsAssigned;
            // The checks run in this order so that each later one only reads a value already known
            // to be non-null.
            if (_ViewModel == null) IsAssigned = false;
            else if (_ViewModel.DisplayedTimepoints == null) IsAssigned = false;
            else if (_ViewModel.DisplayedTimepoints.Count == 0) IsAssigned = false;
            else IsAssigned = true;

            return IsAssigned;
        }
        void GenerateTableForSingleTransplant()
        {
            GridControl1.Bands.Add(GridColumnGenerator.GenerateMarkerBand(textEditSettings));
            GridControl1.Bands.Add(GridColumnGenerator.GenerateStaticColumnsForSingleTransplant(textEditSettings));

        }
        void GenerateTableForMultiTransplant()
        {
            GridControl1.Bands.Add(GridColumnGenerator.GenerateMarkerBand(textEditSettings));
            GridControl1.Bands.Add(GridColumnGenerator.GenerateStaticColumnsForMultiTransplant(textEditSettings));
        }
        void OnCustomSummary(object sender, CustomSummaryEventArgs e)
        {
            try
            {
                // Both casts rely on every total summary item being a GridSummaryItem, as all
                // items added in GenerateTables are.
                string FiledName = ((GridSummaryItem)e.Item).FieldName;
                string summaryTag = ((e.Item as GridSummaryItem).Tag).ToString();

                // Any other tag leaves the total value unset.
                switch (summaryTag)
                {
                    case "AVG":
                        GetAverageChimerism(e, FiledName);
                        break;
                    case "SD":
                        GetSDChimerism(e, FiledName);
                        break;
                    case "CV":
                        GetCVpercent(e, FiledName);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
        void GetAverageChimerism(CustomSummaryEventArgs e, string fieldName)
        {
            // The grid raises the event in Start, Calculate and Finalize stages; the value is
            // written only in Finalize because it is read from the sample object rather than
            // accumulated from rows.
            if (e.SummaryProcess != CustomSummaryProcess.Finalize) return;

            MonitoringSampleSO monitoringSample = GetMonitoringSampleFromRecord(fieldName);
            // When no displayed sample has this ID, the summary is left without a value.
            if (monitoringSample == null) return;

            switch (_ViewModel.SelectedIndividual)
            {
                case SelectedIndividual.Recipient:
                    // ToEvreraFloat is given the view model's numberOfDecimalPoint, so every
                    // summary uses the same precision setting.
                    e.TotalValue = monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    e.TotalValue = monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor2:
                    // The Donor2 average may be null; GetValueOrDefault turns that into NaN before
                    // ToEvreraFloat is applied.
                    e.TotalValue = monitoringSample.AVGChimerismForDonor2.GetValueOrDefault(float.NaN).ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                // Donor1AndDonor2 shows the Donor1 figures.
                case SelectedIndividual.Donor1AndDonor2:
                    e.TotalValue = monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                // Any other selected individual leaves the summary without a value.
                default:
                    break;
            }
        }
        /// <summary>
        /// Follows the same stages and individual cases as the average, reading the SD properties
        /// instead.
        /// </summary>
        void GetSDChimerism(CustomSummaryEventArgs e, string fieldName)
        {
            if (e.SummaryProcess != CustomSummaryProcess.Finalize) return;

            MonitoringSampleSO monitoringSample = GetMonitoringSampleFromRecord(fieldName);
            if (monitoringSample == null) return;

            switch (_ViewModel.SelectedIndividual)
            {
                case SelectedIndividual.Recipient:
                    e.TotalValue = monitoringSample.SDChimerismForRecipient.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    e.TotalValue = monitoringSample.SDChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor2:
                    e.TotalValue = monitoringSample.SDChimerismForDonor2.GetValueOrDefault(float.NaN).ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor1AndDonor2:
                    e.TotalValue = monitoringSample.SDChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Only reached for samples whose CV item was added, which happens when DisplayCV was set
        /// while GenerateTables ran.
        /// </summary>
        void GetCVpercent(CustomSummaryEventArgs e, string fieldName)
        {
            if (e.SummaryProcess != CustomSummaryProcess.Finalize) return;

            MonitoringSampleSO monitoringSample = GetMonitoringSampleFromRecord(fieldName);
            if (monitoringSample == null) return;

            switch (_ViewModel.SelectedIndividual)
            {
                case SelectedIndividual.Recipient:
                    e.TotalValue = monitoringSample.CVChimerismForRecipient.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    e.TotalValue = monitoringSample.CVChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor2:
                    e.TotalValue = monitoringSample.CVChimerismForDonor2.GetValueOrDefault(float.NaN).ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                case SelectedIndividual.Donor1AndDonor2:
                    e.TotalValue = monitoringSample.CVChimerismForDonor1.ToEvreraFloat(_ViewModel.numberOfDecimalPoint);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Searches all displayed timepoints in order and returns the first sample whose ID string
        /// matches, so a repeated ID resolves to its earliest occurrence; it returns null when
        /// nothing matches or the search throws.
        /// </summary>
        MonitoringSampleSO GetMonitoringSampleFromRecord(string SampleID)
        {
            try
            {
                foreach (var TimepointSO in _ViewModel.DisplayedTimepoints)
                {
                    foreach (var monitoringSample in TimepointSO.MonitoringSamples)
                    {
                        // Uses the same ToString form of SampleID that GenerateTables used for
                        // FieldName, so the two stay comparable.
                        if (monitoringSample.SampleID.ToString() == SampleID)
                        {
                            return monitoringSample;
                        }
                    }
                }
                return null;
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message);
                return null;
            }
        }
    }
}
