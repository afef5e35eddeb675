/*
 * Builds the marker tables of the monitoring details view from a set of timepoints. The selected
 * timepoints are copied, capped at 25 and filtered by sample category into DisplayedTimepoints,
 * and those copies drive every table. Each table is made in two passes: a header pass adds the
 * fixed marker columns plus one column per shown sample, then a fill pass adds one row per marker
 * with a formatted value per sample. The first displayed timepoint picks the recipient-only or
 * two-donor layout, and the individual chosen in the shared ProjectViewModel picks which values
 * fill the cells.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.View.ProjectPage;


namespace ZALMERA.SolidOrgans.View.MonitoringDetails
{
    public class DataGeneratorForMonitoringDetailsViewModel : ViewModelBase
    {
        #region fields

        protected readonly IDialogService dialogService;
        readonly ISettingsRepositorySO settingsRepository;
        protected readonly ProjectViewModel projectViewModel;

        /// <summary>
        /// Caps how many selected timepoints reach DisplayedTimepoints, and so how many timepoints
        /// contribute sample columns to each table.
        /// </summary>
        internal const int maximumNumberOfTimepoints = 25;
        TimepointSO selectedTimepoint;

        ObservableCollection<TimepointSO> timepoints;
        ObservableCollection<TimepointSO> displayedTimepoints; //SO Monitoring - only 25 sample colummns possible

        List<string> availableCategories;
        string selectedCategory;
        DataTable informativeData;
        DataTable uninformativeData;
        /// <summary>
        /// Set only by CreateDataTableForExport; until that runs they hold no table.
        /// </summary>
        public DataTable InformativeDataTableForExport;
        public DataTable UninformativeDataTableForExport;
        SelectedIndividual selectedIndividual;

        #endregion

        #region properties

        /// <summary>
        /// The setter raises no change notification. The two-transplant informative table reads its
        /// marker rows from this timepoint, so it must be set before that table is built.
        /// </summary>
        public TimepointSO DefaultSelectedTimepoint
        {
            get { return selectedTimepoint; }
            set { selectedTimepoint = value; }
        }

        public ObservableCollection<TimepointSO> DefaultTimepoints
        {
            get { return timepoints; }
            set
            {
                timepoints = value;
                RaisePropertyChanged("DefaultTimepoints");
            }
        }

        public ObservableCollection<TimepointSO> DisplayedTimepoints
        {
            get { return displayedTimepoints; }
            set
            {
                displayedTimepoints = value;
                // MultiTransplantTimepoint is derived from this collection, so its change is
                // announced here too.
                RaisePropertyChanged("DisplayedTimepoints");
                RaisePropertyChanged("MultiTransplantTimepoint");
            }
        }
        public List<string> AvailableCategories
        {
            get { return availableCategories; }
            set
            {
                availableCategories = value;
                RaisePropertyChanged("AvailableCategories");
            }
        }
        public string SelectedCategory
        {
            get { return selectedCategory; }
            set
            {
                selectedCategory = value;
                RaisePropertyChanged("SelectedCategory");
            }
        }
        public DataTable InformativeDataTable
        {
            get { return informativeData; }
            set
            {
                informativeData = value;
                RaisePropertyChanged("InformativeDataTable");
            }
        }
        public DataTable UninformativeDataTable
        {
            get { return uninformativeData; }
            set
            {
                uninformativeData = value;
                RaisePropertyChanged("UninformativeDataTable");
            }
        }

        /// <summary>
        /// The table builders read the individual from projectViewModel, not from this property,
        /// and the setter raises no notification.
        /// </summary>
        public SelectedIndividual SelectedIndividual
        {
            get { return selectedIndividual; }
            set
            {
                selectedIndividual = value;
            }
        }

        /// <summary>
        /// Reads the flag of the first displayed timepoint only, so it needs a non-empty
        /// DisplayedTimepoints; First() throws InvalidOperationException on an empty collection.
        /// </summary>
        public bool MultiTransplantTimepoint
        {
            get { return DisplayedTimepoints.First().MultiTransplantTimepoint; }
        }

        #endregion

        /// <summary>
        /// Fixed leading columns of each layout. The fill methods write cells by these exact names,
        /// so renaming an entry here without renaming it there makes the row indexer throw.
        /// </summary>
        private readonly List<string> recipientOnly = new List<string>() { "MarkerID", "RecipientGenotype", "DonorGenotype", "InformativeFor" };
        private readonly List<string> twoTransplants = new List<string>() { "MarkerID", "RecipientGenotype", "Donor1Genotype", "Donor2Genotype", "InformativeFor" };
        /// <summary>
        /// Only projectViewModel is checked for null, because every table builder reads the
        /// selected individual and the decimal setting from it. The tables start empty and without
        /// columns.
        /// </summary>
        public DataGeneratorForMonitoringDetailsViewModel(ISettingsRepositorySO settingsRepository, IDialogService dialogService, ProjectViewModel projectViewModel)
        {
            this.settingsRepository = settingsRepository;
            this.dialogService = dialogService;
            this.projectViewModel = projectViewModel ?? throw new ArgumentNullException(nameof(projectViewModel));

            InformativeDataTable = new DataTable();
            UninformativeDataTable = new DataTable();
            AvailableCategories = new List<string>();
        }

        /// <summary>
        /// The order matters: DisplayedTimepoints must be rebuilt first, because the Count check
        /// and every table builder read it. An empty selection skips table building, which would
        /// otherwise throw on First().
        /// </summary>
        public void RegenerateLists()
        {
            NotDeselectActiveTimepoints();  //only 25 sample colummns possible

            if (DisplayedTimepoints.Count > 0)
            {
                CreateInformativeDataTable();
                TimepointSelectionChanged(true);
            }
            else
            {
                AllTimepointsDeselected(true);
            }
        }

        /// <summary>
        /// Rebuilds DisplayedTimepoints as new TimepointSO objects, so the category filter never
        /// removes samples from the timepoints in DefaultTimepoints.
        /// </summary>
        internal void NotDeselectActiveTimepoints()  //only 25 sample colummns possible
        {
            DisplayedTimepoints = new ObservableCollection<TimepointSO>();

            // Selected timepoints are kept in DefaultTimepoints order. For example, with 30
            // selected, only the first 25 are copied and the remaining 5 are dropped.
            foreach (TimepointSO timepoint in DefaultTimepoints.Where(t => t.IsSelected).Take(maximumNumberOfTimepoints))
            {
                // The copy gets the same sample objects as the source, but only those whose
                // category passes the current filter.
                var timepointCopy = new TimepointSO()
                {
                    ID = timepoint.ID,
                    Name = timepoint.Name,
                    Date = timepoint.Date,
                    DNASource = timepoint.DNASource,
                    InformativityTable = timepoint.InformativityTable,
                    MultiTransplantTimepoint = timepoint.MultiTransplantTimepoint,
                    ScreeningDate = timepoint.ScreeningDate,
                    ScreeningProfileID =timepoint.ScreeningProfileID,
                    Comments = timepoint.Comments,
                    ScreeningProfile = timepoint.ScreeningProfile
                };

                foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                {
                    var categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                    if (categoryIsSelected)
                        timepointCopy.MonitoringSamples.Add(monitoringSample);
                }

                DisplayedTimepoints.Add(timepointCopy);
            }
        }

        private bool IsCategorySelected(Category category)
        {
            // A null selection or "All" passes every category; otherwise only samples whose
            // Category.ID equals the selected string pass. For example, "X" keeps only the samples
            // of category X.
            return SelectedCategory == null || SelectedCategory == "All" || SelectedCategory == category.ID;
        }

        /// <summary>
        /// Display variant. The same column-name function is passed to the header pass and to the
        /// fill pass, so the cell names written in the fill pass match the columns created in the
        /// header pass.
        /// </summary>
        internal void CreateInformativeDataTable()
        {
            if (MultiTransplantTimepoint == false)
            {
                // The first call creates the headers and the second adds the rows to that same
                // table, which is then reassigned.
                InformativeDataTable = CreateInformativeOrUninformativeDataTable("MonitoringDetailsInformativeMarkers", recipientOnly, GetInformativeMarkerColumnDefinition);
                InformativeDataTable = CreateInformativeDataTable(InformativeDataTable, GetInformativeMarkerColumnDefinition);
                UninformativeDataTable = CreateInformativeOrUninformativeDataTable("MonitoringDetailsUninformativeMarkers", recipientOnly, GetInformativeMarkerColumnDefinition);
                UninformativeDataTable = CreateUninformativeDataTable(UninformativeDataTable, GetInformativeMarkerColumnDefinition);
            }
            else
            {
                InformativeDataTable = CreateInformativeOrUninformativeDataTable("MonitoringDetailsInformativeMarkers", twoTransplants, GetInformativeMarkerColumnDefinition);
                InformativeDataTable = CreateInformativeDataTableTwoTransplants(InformativeDataTable, GetInformativeMarkerColumnDefinition);
                UninformativeDataTable = CreateInformativeOrUninformativeDataTable("MonitoringDetailsUninformativeMarkers", twoTransplants, GetInformativeMarkerColumnDefinition);
                UninformativeDataTable = CreateUninformativeDataTableTwoTransplants(UninformativeDataTable, GetInformativeMarkerColumnDefinition);
            }
        }

        /// <summary>
        /// Builds the same tables as CreateInformativeDataTable, but under the singular table names
        /// and with the longer export column names, and stores them in the public export fields.
        /// </summary>
        internal void CreateDataTableForExport()
        { 
            if (MultiTransplantTimepoint == false)
            {
               InformativeDataTableForExport = CreateInformativeOrUninformativeDataTable("MonitoringDetailsInformativeMarker", recipientOnly, GetInformativeMarkerColumnNameForExport);
               InformativeDataTableForExport = CreateInformativeDataTable(InformativeDataTableForExport, GetInformativeMarkerColumnNameForExport);
               UninformativeDataTableForExport = CreateInformativeOrUninformativeDataTable("MonitoringDetailsUninformativeMarker", recipientOnly, GetInformativeMarkerColumnNameForExport);
               UninformativeDataTableForExport = CreateUninformativeDataTable(UninformativeDataTableForExport, GetInformativeMarkerColumnNameForExport);
            }
            else
            {
                InformativeDataTableForExport = CreateInformativeOrUninformativeDataTable("MonitoringDetailsInformativeMarker", twoTransplants, GetInformativeMarkerColumnNameForExport);
                InformativeDataTableForExport = CreateInformativeDataTableTwoTransplants(InformativeDataTableForExport, GetInformativeMarkerColumnNameForExport);
                UninformativeDataTableForExport = CreateInformativeOrUninformativeDataTable("MonitoringDetailsUninformativeMarker", twoTransplants, GetInformativeMarkerColumnNameForExport);
                UninformativeDataTableForExport = CreateUninformativeDataTableTwoTransplants(UninformativeDataTableForExport, GetInformativeMarkerColumnNameForExport);
            }
        }


        /// <summary>
        /// Header pass. It walks DisplayedTimepoints and samples with the same category filter that
        /// the fill passes use, so each cell the fill passes address has a column here. If two
        /// samples yield the same name, Columns.Add throws a DuplicateNameException.
        /// </summary>
        private DataTable CreateInformativeOrUninformativeDataTable(string tableName, List<string> columnsHeader, Func<TimepointSO, MonitoringSampleSO, string> columnDefinition)
        {
            var dataTable = new DataTable { TableName = tableName };

            foreach (var columnName in columnsHeader)
                dataTable.Columns.Add(columnName);

            foreach (TimepointSO timepoint in DisplayedTimepoints)
                foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                {
                    bool categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                    if (categoryIsSelected)
                        dataTable.Columns.Add(columnDefinition(timepoint, monitoringSample));
                }

            return dataTable;
        }

        private string GetInformativeMarkerColumnNameForExport(TimepointSO timepoint, MonitoringSampleSO monitoringSample)
        {
            // For a timepoint "T1", category ID "C" and sample "S", the column is named "T1@C@S".
            var columnName = timepoint.Name + "@" + monitoringSample.Category.ID + "@" + monitoringSample.Name;

            return columnName;
        }

        private string GetInformativeMarkerColumnDefinition(TimepointSO timepoint, MonitoringSampleSO monitoringSample)
        {
            // The display tables name each sample column by its SampleID alone.
            var columnName = monitoringSample.SampleID.ToString();
            return columnName;
        }

        /// <summary>
        /// Maps the view's individual choice onto InformativeFor. All becomes Any, and any value
        /// without its own case falls to Donor1.
        /// </summary>
        public InformativeFor GetInformativeFor(SelectedIndividual selectedIndividual)
        {
            var individual = selectedIndividual;
            InformativeFor informativeFor;

            switch (individual)
            {
                case SelectedIndividual.Recipient:
                    informativeFor = InformativeFor.Recipient;
                    break;
                case SelectedIndividual.Donor1:
                    informativeFor = InformativeFor.Donor1;
                    break;
                case SelectedIndividual.Donor2:
                    informativeFor = InformativeFor.Donor1;
                    break;
                case SelectedIndividual.All:
                    informativeFor = InformativeFor.Any;
                    break;
                default:
                    informativeFor = InformativeFor.Donor1;
                    break;
            }

            return informativeFor;
        }

        private DataTable CreateInformativeDataTable(DataTable dataTable, Func<TimepointSO, MonitoringSampleSO, string> columnDefinition)
        {
            // With every individual selected, the table keeps its header columns but gets no rows.
            if (projectViewModel.selectedIndividual == SelectedIndividual.All)
                return dataTable;

            #region fill columns

            // Marker rows come from the informativity table of the first displayed timepoint,
            // keeping only its informative markers, and are added in that table's order.
            foreach (var informativity in DisplayedTimepoints.First().InformativityTable.Where(x => x.IsInformative))
            {
                var newRow = dataTable.NewRow();
                newRow["MarkerID"] = informativity.MarkerID;
                newRow["RecipientGenotype"] = informativity.RecipientStat;
                // The single-donor layout has one donor column, which is filled from the Donor1
                // statistics.
                newRow["DonorGenotype"] = informativity.Donor1Stat;
                newRow["InformativeFor"] = informativity.IsInformative ? "Informative" : "Uninformative";

                foreach (TimepointSO timepoint in DisplayedTimepoints)
                    foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                    {
                        var categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                        if (categoryIsSelected)
                        {
                            // Each sample's marker is matched to the row by comparing SNPID with
                            // the row's MarkerID.
                            var marker = monitoringSample.Markers.Find(markerx => markerx.SNPID == informativity.MarkerID);

                            // An unused marker shows the text "Not used" whichever individual is
                            // chosen. Only used markers get a number.
                            if (!marker.IsUsed)
                            {
                                newRow[columnDefinition(timepoint, monitoringSample)] = "Not used";
                            }
                            else if (projectViewModel.selectedIndividual == SelectedIndividual.Recipient)
                            {
                                // Values are turned into text with ToString, then passed through
                                // ToEvreraFloat with the project's NumberOfDecimalPoints.
                                newRow[columnDefinition(timepoint, monitoringSample)] = marker.ChimerismRecipient.ToString().ToEvreraFloat(projectViewModel.NumberOfDecimalPoints);
                            }
                            else
                            {
                                // The donor of a single transplant (Donor) and the numbered
                                // donors show the donor chimerism; any other individual value
                                // leaves the cell DBNull.
                                bool usedForIndividual = projectViewModel.selectedIndividual == SelectedIndividual.Donor || projectViewModel.selectedIndividual == SelectedIndividual.Donor1 || projectViewModel.selectedIndividual == SelectedIndividual.Donor2;

                                if (usedForIndividual)
                                    newRow[columnDefinition(timepoint, monitoringSample)] = marker.Chimerism.ToString().ToEvreraFloat(projectViewModel.NumberOfDecimalPoints);
                            }
                        }
                    }

                dataTable.Rows.Add(newRow);
            }

            #endregion

            return dataTable;
        }

        /// <summary>
        /// Rows are built for the markers that the first displayed timepoint marks as
        /// uninformative. Unlike the informative table, it is filled whatever individual is
        /// selected.
        /// </summary>
        private DataTable CreateUninformativeDataTable(DataTable dataTable, Func<TimepointSO, MonitoringSampleSO, string> columnDefinition)
        {
            #region fill columns

            foreach (var informativity in DisplayedTimepoints.First().InformativityTable.Where(x => !x.IsInformative))
            {
                var newRow = dataTable.NewRow();
                newRow["MarkerID"] = informativity.MarkerID;
                newRow["RecipientGenotype"] = informativity.RecipientStat;
                newRow["DonorGenotype"] = informativity.Donor1Stat;
                newRow["InformativeFor"] = informativity.IsInformative ? "Informative" : "Uninformative";

                foreach (TimepointSO timepoint in DisplayedTimepoints)
                    foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                    {
                        var categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                        if (categoryIsSelected)
                        {
                            var marker = monitoringSample.Markers.Find(markerx => markerx.SNPID == informativity.MarkerID);
                            // Each cell shows the marker's VAF; IsUsed is not checked here, so
                            // unused markers get a number too.
                            newRow[columnDefinition(timepoint, monitoringSample)] = marker.VAF.ToString().ToEvreraFloat(projectViewModel.NumberOfDecimalPoints);
                        }
                    }

                dataTable.Rows.Add(newRow);
            }

            #endregion

            return dataTable;
        }

        private DataTable CreateInformativeDataTableTwoTransplants(DataTable dataTable, Func<TimepointSO, MonitoringSampleSO, string> columnDefinition)
        {
            // The project's selected individual is converted by ToInformativeForSO and used as the
            // row filter.
            InformativeForSO informativeFor = projectViewModel.selectedIndividual.ToInformativeForSO();

            #region fill columns

            // Rows come from DefaultSelectedTimepoint, not from the first displayed timepoint, and
            // keep only the markers whose InformativeFor equals the converted individual.
            foreach (var informativity in DefaultSelectedTimepoint.InformativityTable.Where(x => x.InformativeFor == informativeFor))
            {
                var newRow = dataTable.NewRow();
                newRow["MarkerID"] = informativity.MarkerID;
                newRow["RecipientGenotype"] = informativity.RecipientStat;
                newRow["Donor1Genotype"] = informativity.Donor1Stat;
                newRow["Donor2Genotype"] = informativity.Donor2Stat;
                // The InformativeFor value itself is stored in the cell, not the "Informative" or
                // "Uninformative" text used by the single-donor tables.
                newRow["InformativeFor"] = informativity.InformativeFor;

                foreach (TimepointSO timepoint in DisplayedTimepoints)
                    foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                    {
                        var categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                        if (categoryIsSelected)
                        {
                            var marker = monitoringSample.Markers.Find(markerx => markerx.SNPID == informativity.MarkerID);

                            // Here IsUsed alone decides between the donor chimerism value and "Not
                            // used"; the recipient chimerism is not shown in this layout.
                            bool usedForIndividual = marker.IsUsed;

                            if (usedForIndividual)
                                newRow[columnDefinition(timepoint, monitoringSample)] = marker.Chimerism.ToString().ToEvreraFloat(projectViewModel.NumberOfDecimalPoints);
                            else
                                newRow[columnDefinition(timepoint, monitoringSample)] = "Not used";
                        }
                    }

                dataTable.Rows.Add(newRow);
            }

            #endregion

            return dataTable;
        }

        private DataTable CreateUninformativeDataTableTwoTransplants(DataTable dataTable, Func<TimepointSO, MonitoringSampleSO, string> columnDefinition)
        {
            #region columns

            // Uninformative rows in the two-donor layout again come from the first displayed
            // timepoint. They carry both donor genotype columns, and each sample cell shows the
            // marker's VAF whether or not the marker is used.
            foreach (var informativity in DisplayedTimepoints.First().InformativityTable.Where(x => !x.IsInformative))
            {
                var newRow = dataTable.NewRow();
                newRow["MarkerID"] = informativity.MarkerID;
                newRow["RecipientGenotype"] = informativity.RecipientStat;
                newRow["Donor1Genotype"] = informativity.Donor1Stat;
                newRow["Donor2Genotype"] = informativity.Donor2Stat;
                newRow["InformativeFor"] = informativity.InformativeFor;

                foreach (TimepointSO timepoint in DisplayedTimepoints)
                    foreach (MonitoringSampleSO monitoringSample in timepoint.MonitoringSamples)
                    {
                        var categoryIsSelected = IsCategorySelected(monitoringSample.Category);

                        if (categoryIsSelected)
                        {
                            var marker = monitoringSample.Markers.Find(markerx => markerx.SNPID == informativity.MarkerID);
                            newRow[columnDefinition(timepoint, monitoringSample)] = marker.VAF.ToString().ToEvreraFloat(projectViewModel.NumberOfDecimalPoints);
                        }
                    }
                dataTable.Rows.Add(newRow);

            }

            #endregion

            return dataTable;
        }
    }
}
