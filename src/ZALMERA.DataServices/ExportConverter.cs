/*
 * Converts an in-memory ProjectV3 into a SerializeableProjectV3 made of strings and DataTables for
 * the report named by a ReportNames value. The public constructor checks the project. The private
 * Constructor method then picks the converters for that report, and each converter builds one
 * table and stores it on the shared SerializeableProjectV3. The monitoring detail path has a
 * required order: ConvertMonitoringSummaryDetails copies the first selected timepoint's
 * informativity list into the InformativityTable property, and only after that do the header
 * fillers read it. Every per-sample column in a monitoring detail table is named by GenerateKey.
 * Table creation and row filling therefore walk the selected timepoints and their samples in the
 * same way, so the keys they produce match.
 */
#region Using Directives

using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
#endregion

namespace ZALMERA.DataServices
{
    /// <summary>
    /// Each instance does all its work in the constructor and keeps one result. A new instance is
    /// needed for each project or report kind, and GetSerializedProject only hands back what was
    /// already built.
    /// </summary>
    public class ExportConverter
    {

        #region Properties
        //Numebr of decimal places
        private int _numberOfDecimalPoints;
        //Converted project
        private ZALMERA.Model.ProjectV3 projectV3 { get; set; }
        //Informativity Table
        private ObservableCollection<Informativity> InformativityTable { get; set; }
        //Serializeable Project
        private SerializeableProjectV3 SerializeableProjectV3 { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// If the project is null or its screening fails CheckIfScreeningIsValid, the result
        /// property is never assigned. Callers then get null from GetSerializedProject. The
        /// decimal-place count is stored before conversion starts because every converter formats
        /// its numbers with it.
        /// </summary>
        public ExportConverter(ProjectV3 projectV3, 
            string isRecipientSelected, 
            KitObject kit, 
            int numberOfDecimalPoints,
            ReportNames reportName)
        {
            if (projectV3 == null)
                return;
            // This screening check gates every report kind, including FinalReportGraph, which
            // copies no screening data.
            if (projectV3.Screening.CheckIfScreeningIsValid() == false)
                return;
          
            _numberOfDecimalPoints = numberOfDecimalPoints;
            // The returned object is the same instance that Constructor has already put into the
            // property, so this assignment leaves the property unchanged.
            SerializeableProjectV3 = Constructor(projectV3, isRecipientSelected, kit, reportName);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns null when the constructor stopped early. Otherwise, any table that the chosen
        /// report kind did not fill keeps its default value.
        /// </summary>
        public SerializeableProjectV3 GetSerializedProject()
        {
            return SerializeableProjectV3;
        }
        #endregion

        #region RowConverterMethods
        #region ProjectInfo
        /// <summary>
        /// Chooses which tables to fill for the requested report. Tables that are not listed for a
        /// report stay unset on the result. FinalReportGraph only carries SelectedIndividual. Any
        /// report name without a case here returns the same mostly empty object.
        /// </summary>
        private SerializeableProjectV3 Constructor(ProjectV3 projectV3,
            string isRecipientSelected, 
            KitObject kit,
            ReportNames reportName)
        {
            // Stored on the instance because the monitoring detail helpers and the table builders
            // take no project parameter and read the project from here.
            this.projectV3 = projectV3;
            SerializeableProjectV3 = new SerializeableProjectV3();
            // SelectedIndividual is set for every report kind. ConvertMonitoringSummary later
            // matches this same string against "Recipient", "Donor1", "Donor" and "Donor2".
            SerializeableProjectV3.SelectedIndividual = isRecipientSelected;
            switch (reportName)
            {
                case ReportNames.FinalReportGraph:
                    return SerializeableProjectV3;
                // The monitoring report fills the project info, the summary over all timepoints,
                // and then the detail tables for the selected timepoints only.
                case ReportNames.FinalReportMonitoring:
                    ComposeProjectInfo(projectV3);
                    ConvertMonitoringSummary(projectV3, isRecipientSelected);
                    ConvertMonitoringSummaryDetails(kit, isRecipientSelected);
                    return SerializeableProjectV3;
                case ReportNames.FinalReportScreening:
                    ComposeProjectInfo(projectV3);
                    ConvertIndividuals(projectV3);
                    ConvertScreeningDetails(projectV3);
                    return SerializeableProjectV3;
                // The full report runs both the screening and the monitoring converters. Each
                // writes a different property, so their order among themselves does not change the
                // output.
                case ReportNames.FinalReportFull:
                    ComposeProjectInfo(projectV3);
                    ConvertIndividuals(projectV3);
                    ConvertScreeningDetails(projectV3);
                    ConvertMonitoringSummary(projectV3, isRecipientSelected);
                    ConvertMonitoringSummaryDetails(kit, isRecipientSelected);
                    return SerializeableProjectV3;
            }
            return SerializeableProjectV3;
        }
        /// <summary>
        /// Fills the four monitoring detail tables. It does nothing if the timepoint list is null
        /// or has no selected entry, and in that case the detail tables stay unset. Monitoring
        /// itself is dereferenced without a null check.
        /// </summary>
        private void ConvertMonitoringSummaryDetails(KitObject kit, string isRecipientSelected)
        {
            if (projectV3.Monitoring.MonitoringTimepoints == null)
                return;
            if (projectV3.Monitoring.MonitoringTimepoints.Where(tp => tp.IsSelected).Count() <= 0)
                return;

            // The first selected timepoint's informativity list is shared through this property,
            // because the header fillers read the property and take no list parameter. It must be
            // assigned before the branch below runs.
            InformativityTable = projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected).First().InformativityTable;

            // The first selected timepoint alone decides between the dual-donor and single-donor
            // layouts for the tables that span all selected timepoints.
            if (projectV3.Monitoring.MonitoringTimepoints.First(tp => tp.IsSelected).DualDonorTimepoint)
                ConvertDualDonorMonitoringDetails(kit, isRecipientSelected);
            else
                ConvertSingleDonorMonitoringDetails(kit, isRecipientSelected);
        }
        /// <summary>
        /// Builds the single-donor layout: one table of uninformative markers and one table each
        /// for Recipient, Donor1 and Donor2. The Donor2 table is named "Null". Because
        /// SetMonitoringHeader writes per-sample values only for Recipient and Donor1, the Donor2
        /// marker rows hold only "Not-Used" entries, and their other sample cells stay empty apart
        /// from the three statistic rows.
        /// </summary>
        private void ConvertSingleDonorMonitoringDetails(KitObject kit, string isRecipientSelected)
        {
            // Each table is created with its columns first, then handed to a filler that adds the
            // rows and returns the same table.
            SerializeableProjectV3.Monitoring_Details_Uninformative
                = CreateMonitoringTable("Monitoring_Details_Uninformative");
            SerializeableProjectV3.Monitoring_Details_Uninformative
                = SetMonitoringUninformativeHeader(kit,
                SerializeableProjectV3.Monitoring_Details_Uninformative);

            SerializeableProjectV3.Monitoring_Details_Recipient
                = CreateMonitoringTable("Monitoring_Details_Informative_Markers_Recipient");
            SerializeableProjectV3.Monitoring_Details_Recipient
                = SetMonitoringHeader(kit, InformativeFor.Recipient,
                SerializeableProjectV3.Monitoring_Details_Recipient);

            SerializeableProjectV3.Monitoring_Details_Donor1
                = CreateMonitoringTable("Monitoring_Details_Informative_Markers_Donor1");
            SerializeableProjectV3.Monitoring_Details_Donor1
                = SetMonitoringHeader(kit, InformativeFor.Donor1,
                SerializeableProjectV3.Monitoring_Details_Donor1);

            SerializeableProjectV3.Monitoring_Details_Donor2
                = CreateMonitoringTable("Null");
            SerializeableProjectV3.Monitoring_Details_Donor2
                 = SetMonitoringHeader(kit, InformativeFor.Donor2,
                 SerializeableProjectV3.Monitoring_Details_Donor2);
        }
        /// <summary>
        /// Builds the dual-donor layout with the same four tables. These tables carry separate
        /// Donor1Stat and Donor2Stat columns, and each informative table is filtered to the markers
        /// whose InformativeFor matches its target.
        /// </summary>
        private void ConvertDualDonorMonitoringDetails(KitObject kit, string isRecipientSelected)
        {
            SerializeableProjectV3.Monitoring_Details_Uninformative
                = CreateDualDonorMonitoringTable("Monitoring_Details_Uninformative");
            SerializeableProjectV3.Monitoring_Details_Uninformative
                = SetDualDonorMonitoringUninformativeHeader(kit,
                SerializeableProjectV3.Monitoring_Details_Uninformative);

            SerializeableProjectV3.Monitoring_Details_Recipient
                = CreateDualDonorMonitoringTable("Monitoring_Details_Informative_Markers_Recipient");
            SerializeableProjectV3.Monitoring_Details_Recipient
                = SetDualDonorMonitoringHeader(kit, InformativeFor.Recipient,
                SerializeableProjectV3.Monitoring_Details_Recipient);

            SerializeableProjectV3.Monitoring_Details_Donor1
                = CreateDualDonorMonitoringTable("Monitoring_Details_Informative_Markers_Donor1");
            SerializeableProjectV3.Monitoring_Details_Donor1
                = SetDualDonorMonitoringHeader(kit, InformativeFor.Donor1,
                SerializeableProjectV3.Monitoring_Details_Donor1);

            SerializeableProjectV3.Monitoring_Details_Donor2
                = CreateDualDonorMonitoringTable("Monitoring_Details_Informative_Markers_Donor2");
            SerializeableProjectV3.Monitoring_Details_Donor2
                = SetDualDonorMonitoringHeader(kit, InformativeFor.Donor2,
                SerializeableProjectV3.Monitoring_Details_Donor2);
        }
        /// <summary>
        /// Builds five fixed string columns, then adds one column per sample of each selected
        /// timepoint. For example, two selected timepoints with samples CD3 and CD33 each give 5 +
        /// 4 = 9 columns. Two samples that produce the same GenerateKey would collide on the column
        /// name when the second is added.
        /// </summary>
        private DataTable CreateMonitoringTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add("MarkerID");
            table.Columns.Add("Chromosome");
            table.Columns.Add("RecipientStat");
            table.Columns.Add("DonorStat");
            table.Columns.Add("InformativeFor");
            // The loop order here, selected timepoints and then their samples, must match the
            // loops in the fillers, because those fillers address cells by the same generated key.
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    table.Columns.Add(GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID));
            return table;
        }
        /// <summary>
        /// Same as CreateMonitoringTable, except that the single DonorStat column is replaced by
        /// Donor1Stat and Donor2Stat. A dual-donor table therefore has six fixed columns ahead of
        /// the per-sample ones.
        /// </summary>
        private DataTable CreateDualDonorMonitoringTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add("MarkerID");
            table.Columns.Add("Chromosome");
            table.Columns.Add("RecipientStat");
            table.Columns.Add("Donor1Stat");
            table.Columns.Add("Donor2Stat");
            table.Columns.Add("InformativeFor");
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    table.Columns.Add(GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID));
            return table;
        }
        /// <summary>
        /// Adds one row per informative marker, then three statistic rows labelled "Average", "SD"
        /// and "CV %". With four informative markers the table ends up with seven rows. Marker
        /// values come from each sample's marker with the matching SNPID, and the statistics come
        /// from the sample's own methods for the given target.
        /// </summary>
        private DataTable SetMonitoringHeader(KitObject kit, InformativeFor informativeFor,
             DataTable table)
        {
            DataRow rowAverage;
            DataRow rowSD;
            DataRow rowCV;

            #region FillRow
            // In this single-donor filler, every informative marker is listed in each target's
            // table. The informativeFor argument is not used as a filter here, unlike in the
            // dual-donor filler.
            foreach (Informativity informativity in InformativityTable
                .Where(info => info.IsInformative))
            {
                DataRow dataRow = table.NewRow();
                dataRow["MarkerID"] = informativity.MarkerID;
                dataRow["Chromosome"] = kit.GetChromID(informativity.MarkerID);
                dataRow["RecipientStat"] = informativity.RecipientStat;
                // The single DonorStat column always takes Donor1Stat, since this layout has only
                // one donor column.
                dataRow["DonorStat"] = informativity.Donor1Stat;
                // The InformativeFor cell records the table's target rather than the marker's own
                // InformativeFor value.
                dataRow["InformativeFor"] = informativeFor;

                foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                    .Where(tp => tp.IsSelected))
                    foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    {
                        // Every selected sample must contain a marker whose SNPID equals this
                        // MarkerID, otherwise Find returns null and the IsUsed access throws.
                        MonitoringSampleMarkerV3 marker = monitoringSampleV3.Markers.Find(
                            sampleMarker => sampleMarker.SNPID == informativity.MarkerID);
                        // A marker excluded from analysis shows "Not-Used" in its cell. The
                        // continue skips the chimerism value that would otherwise be written.
                        if (marker.IsUsed == false)
                        {
                            dataRow[GenerateKey(timepoint.Name,
                                timepoint.DNASource.ID,
                                monitoringSampleV3.CellType.ID)]
                                = "Not-Used";
                            continue;
                        }
                        // Recipient tables read Chimerism and Donor1 tables read ChimerismDonor.
                        // For any other target neither branch matches, so used markers leave the
                        // cell empty.
                        if (informativeFor == InformativeFor.Recipient)
                        {
                            dataRow[GenerateKey(timepoint.Name,
                                timepoint.DNASource.ID,
                                monitoringSampleV3.CellType.ID)]
                                = marker.Chimerism.ToString()
                                .ToEvreraFloat(_numberOfDecimalPoints);
                        }
                        if (informativeFor == InformativeFor.Donor1)
                        {
                            dataRow[GenerateKey(timepoint.Name,
                                timepoint.DNASource.ID,
                                monitoringSampleV3.CellType.ID)]
                                = marker.ChimerismDonor.ToString()
                                .ToEvreraFloat(_numberOfDecimalPoints);
                        }
                    }
                table.Rows.Add(dataRow);
            }
            #endregion

            #region CalculateStatistics
            // Statistic rows leave the five fixed columns as empty strings. Only their per-sample
            // cells carry values, and MarkerID holds the row label.
            rowAverage = table.NewRow();
            rowAverage["MarkerID"] = "Average";
            rowAverage["Chromosome"] = string.Empty;
            rowAverage["RecipientStat"] = string.Empty;
            rowAverage["DonorStat"] = string.Empty;
            rowAverage["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint
                    in projectV3.Monitoring.MonitoringTimepoints
                    .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowAverage[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                        =
                    monitoringSampleV3.GetAverageChimerismFor(informativeFor)
                    .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowAverage);

            // Standard deviation per sample, taken from the sample object for the same target and
            // formatted like the average.
            rowSD = table.NewRow();
            rowSD["MarkerID"] = "SD";
            rowSD["Chromosome"] = string.Empty;
            rowSD["RecipientStat"] = string.Empty;
            rowSD["DonorStat"] = string.Empty;
            rowSD["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowSD[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                            =
                    monitoringSampleV3.GetStandardDeviationChimerismFor(informativeFor)
                    .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowSD);

            // Coefficient of variation per sample, labelled "CV %", with the value and formatting
            // both coming from the sample method.
            rowCV = table.NewRow();
            rowCV["MarkerID"] = "CV %";
            rowCV["Chromosome"] = string.Empty;
            rowCV["RecipientStat"] = string.Empty;
            rowCV["DonorStat"] = string.Empty;
            rowCV["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowCV[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                            = monitoringSampleV3.GetCoeficcientVariantChimerismFor(informativeFor)
                            .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowCV);
            #endregion
            return table;
        }
        /// <summary>
        /// Lists the markers that are not informative, each with its per-sample VAF. It then
        /// appends one "Sample Mixup" row showing each sample's GetHasSampleMixup result as "Yes"
        /// or "No".
        /// </summary>
        private DataTable SetMonitoringUninformativeHeader(KitObject kit, DataTable table)
        {
            #region FillRow
            foreach (Informativity informativity in InformativityTable
                .Where(info => info.IsInformative == false))
            {
                DataRow dataRow = table.NewRow();
                dataRow["MarkerID"] = informativity.MarkerID;
                dataRow["Chromosome"] = kit.GetChromID(informativity.MarkerID);
                dataRow["RecipientStat"] = informativity.RecipientStat;
                dataRow["DonorStat"] = informativity.Donor1Stat;
                // Unlike the informative tables, this cell copies the marker's own InformativeFor
                // value.
                dataRow["InformativeFor"] = informativity.InformativeFor;

                foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                    .Where(tp => tp.IsSelected))
                    foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                        dataRow[GenerateKey(timepoint.Name, 
                            timepoint.DNASource.ID, 
                            monitoringSampleV3.CellType.ID)] =
                            (monitoringSampleV3.Markers.Find(
                        sampleMarker => sampleMarker.SNPID == informativity.MarkerID).VAF)
                        .ToString().ToEvreraFloat(_numberOfDecimalPoints);
                table.Rows.Add(dataRow);
            }
            #endregion

            #region SampleMixup
            // The sample-mixup row is added after all marker rows, so it is always the last row of
            // the uninformative table.
            DataRow sampleMixupRow = table.NewRow();
            sampleMixupRow["MarkerID"] = "Sample Mixup";
            sampleMixupRow["Chromosome"] = string.Empty;
            sampleMixupRow["RecipientStat"] = string.Empty;
            sampleMixupRow["DonorStat"] = string.Empty;
            sampleMixupRow["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    sampleMixupRow[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)] =
                        monitoringSampleV3.GetHasSampleMixup() ? "Yes" : "No";
            table.Rows.Add(sampleMixupRow);
            #endregion
            return table;
        }
        /// <summary>
        /// The dual-donor version of the uninformative filler. It fills the Donor1Stat and
        /// Donor2Stat columns separately and otherwise uses the same VAF rows and the same closing
        /// "Sample Mixup" row.
        /// </summary>
        private DataTable SetDualDonorMonitoringUninformativeHeader(KitObject kit, DataTable table)
        {
            #region FillRow
            foreach (Informativity informativity in InformativityTable
                .Where(info => info.IsInformative == false))
            {
                DataRow dataRow = table.NewRow();
                dataRow["MarkerID"] = informativity.MarkerID;
                dataRow["Chromosome"] = kit.GetChromID(informativity.MarkerID);
                dataRow["RecipientStat"] = informativity.RecipientStat;
                dataRow["Donor1Stat"] = informativity.Donor1Stat;
                dataRow["Donor2Stat"] = informativity.Donor2Stat;
                dataRow["InformativeFor"] = informativity.InformativeFor;

                foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                    .Where(tp => tp.IsSelected))
                    foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                        dataRow[GenerateKey(timepoint.Name,
                            timepoint.DNASource.ID,
                            monitoringSampleV3.CellType.ID)] =
                            (monitoringSampleV3.Markers.Find(
                        sampleMarker => sampleMarker.SNPID == informativity.MarkerID).VAF)
                        .ToString().ToEvreraFloat(_numberOfDecimalPoints);
                table.Rows.Add(dataRow);
            }
            #endregion

            #region SampleMixup
            DataRow sampleMixupRow = table.NewRow();
            sampleMixupRow["MarkerID"] = "Sample Mixup";
            sampleMixupRow["Chromosome"] = string.Empty;
            sampleMixupRow["RecipientStat"] = string.Empty;
            sampleMixupRow["Donor1Stat"] = string.Empty;
            sampleMixupRow["Donor2Stat"] = string.Empty;
            sampleMixupRow["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    sampleMixupRow[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)] =
                        monitoringSampleV3.GetHasSampleMixup() ? "Yes" : "No";
            table.Rows.Add(sampleMixupRow);
            #endregion
            return table;
        }
        /// <summary>
        /// Adds rows only for the markers whose InformativeFor equals the table's target, followed
        /// by the same three statistic rows. This makes each dual-donor target table a disjoint
        /// subset of the informativity list.
        /// </summary>
        private DataTable SetDualDonorMonitoringHeader(KitObject kit, InformativeFor informativeFor,
            DataTable table)
        {
            DataRow rowAverage;
            DataRow rowSD;
            DataRow rowCV;

            #region FillRow
            // This filter is what separates the three dual-donor target tables. A marker
            // informative for Donor2 appears only in the Donor2 table.
            foreach (Informativity informativity in InformativityTable
                .Where(info => info.InformativeFor == informativeFor))
            {
                DataRow dataRow = table.NewRow();
                dataRow["MarkerID"] = informativity.MarkerID;
                dataRow["Chromosome"] = kit.GetChromID(informativity.MarkerID);
                dataRow["RecipientStat"] = informativity.RecipientStat;
                dataRow["Donor1Stat"] = informativity.Donor1Stat; 
                dataRow["Donor2Stat"] = informativity.Donor2Stat;
                dataRow["InformativeFor"] = informativity.InformativeFor;

                foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                    .Where(tp => tp.IsSelected))
                    foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    {
                        // The same "Not-Used" rule as in the single-donor filler. Find must
                        // succeed for every selected sample, or this line throws.
                        if (monitoringSampleV3.Markers.Find(
                            sampleMarker => sampleMarker.SNPID == informativity.MarkerID)
                            .IsUsed == false)
                        {

                            dataRow[GenerateKey(timepoint.Name, 
                                    timepoint.DNASource.ID, 
                                    monitoringSampleV3.CellType.ID)] 
                                        = "Not-Used";
                            continue;
                        }

                        // Every target reads the marker's Chimerism property here, unlike the
                        // single-donor filler, which switches to ChimerismDonor for Donor1.
                        dataRow[GenerateKey(timepoint.Name,
                            timepoint.DNASource.ID,
                            monitoringSampleV3.CellType.ID)]
                            = (monitoringSampleV3.Markers.Find(
                        sampleMarker => sampleMarker.SNPID == informativity.MarkerID).Chimerism)
                        .ToString().ToEvreraFloat(_numberOfDecimalPoints);
                    }
                table.Rows.Add(dataRow);
            }

            #endregion

            #region CalculateStatistics
            //Averages
            rowAverage = table.NewRow();
            // Statistic rows blank all six fixed columns. The per-sample values come from the
            // sample methods keyed by the table's target.
            rowAverage["MarkerID"] = "Average";
            rowAverage["Chromosome"] = string.Empty;
            rowAverage["RecipientStat"] = string.Empty;
            rowAverage["Donor1Stat"] = string.Empty;
            rowAverage["Donor2Stat"] = string.Empty;
            rowAverage["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowAverage[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                            = 
                    (monitoringSampleV3.GetAverageChimerismFor(informativeFor))
                    .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowAverage);

            //SD
            rowSD        = table.NewRow();
            // Per-sample standard deviation row, built in the same way as the average row above.
            rowSD["MarkerID"] = "SD";
            rowSD["Chromosome"] = string.Empty;
            rowSD["RecipientStat"] = string.Empty;
            rowSD["Donor1Stat"] = string.Empty;
            rowSD["Donor2Stat"] = string.Empty;
            rowSD["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowSD[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                            = 
                    (monitoringSampleV3.GetStandardDeviationChimerismFor(informativeFor))
                    .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowSD);

            //CV
            rowCV        = table.NewRow();
            // Per-sample coefficient-of-variation row. It is the last row of each dual-donor
            // target table.
            rowCV["MarkerID"] = "CV %";
            rowCV["Chromosome"] = string.Empty;
            rowCV["RecipientStat"] = string.Empty;
            rowCV["Donor1Stat"] = string.Empty;
            rowCV["Donor2Stat"] = string.Empty;
            rowCV["InformativeFor"] = string.Empty;
            foreach (Timepoint timepoint in projectV3.Monitoring.MonitoringTimepoints
                .Where(tp => tp.IsSelected))
                foreach (MonitoringSampleV3 monitoringSampleV3 in timepoint.MonitoringSamples)
                    rowCV[GenerateKey(timepoint.Name,
                        timepoint.DNASource.ID,
                        monitoringSampleV3.CellType.ID)]
                            = 
                    (monitoringSampleV3.GetCoeficcientVariantChimerismFor(informativeFor))
                    .ToString().ToEvreraFloat(_numberOfDecimalPoints);
            table.Rows.Add(rowCV);
            #endregion
            return table;
        }
        /// <summary>
        /// Builds a table with one row per timepoint and one column per cell type. Each cell holds
        /// the average chimerism for the individual named by isRecipientSelected. This table covers
        /// all timepoints, whether selected or not.
        /// </summary>
        private void ConvertMonitoringSummary(ProjectV3 projectV3, string isRecipientSelected)
        {
            #region CreateTable
            // The table is created before the checks. An early return discards it and leaves
            // Monitoring_Summary unset.
            DataTable dataTable = new DataTable("Monitoring_Summary");
            dataTable.Clear();

            bool HasSamples = projectV3.Monitoring.MonitoringTimepoints != null;
            if (HasSamples == false)
                return;
            bool AreSamplesAvailable = projectV3.Monitoring.MonitoringTimepoints.Count > 0;
            if (AreSamplesAvailable == false)
                return;

            // Collects the distinct cell-type IDs in first-seen order across all timepoints. For
            // example, T1 with CD3 and CD33 plus T2 with CD3 and WB gives the columns CD3, CD33,
            // WB.
            List<string> usedTypes = new List<string>();
            foreach (Timepoint timepoint
                in projectV3.Monitoring.MonitoringTimepoints)
                foreach (MonitoringSampleV3 monitoringSample 
                    in timepoint.MonitoringSamples)
                {
                    if (usedTypes.Contains(monitoringSample.CellType.ID) == false)
                        usedTypes.Add(monitoringSample.CellType.ID);
                }

            dataTable.Columns.Add("Timepoint_Name");
            dataTable.Columns.Add("DNASource");
            dataTable.Columns.Add("Date");
            dataTable.Columns.Add("Days_After_Transplantation");
            foreach (string usedType in usedTypes)
                dataTable.Columns.Add(usedType);
            #endregion

            // Rows follow the order of the timepoint list, and IsSelected has no effect here.
            foreach (Timepoint timepoint
                in projectV3.Monitoring.MonitoringTimepoints)
            {
                DataRow monitoringRow = dataTable.NewRow();

                monitoringRow["Timepoint_Name"] = timepoint.Name;
                monitoringRow["DNASource"] = timepoint.DNASource.ID;
                // In a .NET custom format, "/" is the culture's date separator, so the separator
                // depends on the current culture.
                monitoringRow["Date"] =
                    timepoint.Date.ToString("dd/MM/yyyy");
                monitoringRow["Days_After_Transplantation"] =
                    timepoint
                        .DaysAfterTranplantation.ToString();
                foreach (string name 
                    in usedTypes)
                {
                    // A timepoint lacking one of the collected cell types leaves that cell empty
                    // instead of writing a value.
                    bool thisIsTheSample
                        = (timepoint.MonitoringSamples
                        .Exists(sample
                        => sample.CellType.ID == name));
                    if (thisIsTheSample == false)
                        continue;

                    // If several samples share the cell type, Find returns the first one, and only
                    // that sample's value is shown.
                    MonitoringSampleV3 monitoringSampleV3 = timepoint.MonitoringSamples.Find(sample => sample.CellType.ID == name);
                    // The string chooses which stored average to show. Any value not listed,
                    // including null, falls back to the recipient average.
                    switch (isRecipientSelected)
                    {
                        case "Recipient":
                            monitoringRow[name] = monitoringSampleV3.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                            break;
                        case "Donor1":
                            monitoringRow[name] = monitoringSampleV3.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                            break;
                        // "Donor" is treated the same as "Donor1" and shows the Donor1 average.
                        case "Donor":
                            monitoringRow[name] = monitoringSampleV3.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                            break;
                        case "Donor2":
                            // The Donor2 average is nullable. A sample without one shows "-"
                            // instead of a formatted number.
                            monitoringRow[name] = monitoringSampleV3.AVGChimerismForDonor2.HasValue ? monitoringSampleV3.AVGChimerismForDonor2.Value.ToString().ToEvreraFloat(_numberOfDecimalPoints) : "-";
                            break;
                        default:
                            monitoringRow[name] = monitoringSampleV3.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                            break;
                    }
                }
                dataTable.Rows.Add(monitoringRow);
            }
            SerializeableProjectV3.Monitoring_Summary = dataTable;
        }
        /// <summary>
        /// Copies the project header fields. Project_Mode is derived from the screening's DualDonor
        /// flag, not from any monitoring timepoint.
        /// </summary>
        private void ComposeProjectInfo(ProjectV3 projectV3)
        {
            SerializeableProjectV3.ApplicationVersion =
                projectV3.ProjectDetails.IntializingApplicationVersion.ToString();
            SerializeableProjectV3.Project_Id = projectV3.ProjectDetails.ProjectId;
            SerializeableProjectV3.Comments = projectV3.ProjectDetails.Comment;
            SerializeableProjectV3.Project_Mode = projectV3.Screening.DualDonor ? 
                "Dual Donor" : "Single Donor";
        }
        /// <summary>
        /// Builds a transposed table. Each row is one attribute (ID, FullName, More_Info,
        /// DNA_Source, informative-marker count, transplantation date and type), and each column is
        /// one individual. If the screening check fails, an empty table with no columns is stored
        /// instead.
        /// </summary>
        private void ConvertIndividuals(ProjectV3 projectV3)
        {
            DataTable dataTable = new DataTable("Individuals");
            dataTable.Clear();
            bool AreSamplesAvailable = projectV3.Screening.CheckIfScreeningIsValid();
            if (AreSamplesAvailable)
            {
                bool DualDonor = projectV3.Screening.DualDonor;

                // The "-" column holds the attribute label. Dual-donor projects get Donor1 and
                // Donor2 columns, while single-donor projects get one column named "Donor", which
                // is filled from Donor1.
                dataTable.Columns.Add("-");
                dataTable.Columns.Add("Recipient");
                if (DualDonor)
                {
                    dataTable.Columns.Add("Donor1");
                    dataTable.Columns.Add("Donor2");
                }
                else
                    dataTable.Columns.Add("Donor");

                // Rows are added in a fixed order, so the attribute labels always appear as ID,
                // FullName, More_Info, DNA_Source, No_Of_Informative_Marker, Transplantation_Date,
                // Transplantation_Type.
                DataRow FirstRow = dataTable.NewRow();
                FirstRow["-"] = "ID";
                FirstRow["Recipient"] =
                    projectV3.Screening.Recipient
                    .ID;
                if (DualDonor)
                {
                    FirstRow["Donor1"] =
                        projectV3.Screening.Donor1
                        .ID;
                    FirstRow["Donor2"] =
                        projectV3.Screening.Donor2
                        .ID;
                }
                else
                    FirstRow["Donor"] =
                        projectV3.Screening.Donor1
                        .ID;
                dataTable.Rows.Add(FirstRow);

                DataRow SecondRow = dataTable.NewRow();
                SecondRow["-"] = "FullName";
                SecondRow["Recipient"] =
                    projectV3.Screening.Recipient
                    .FullName;
                if (DualDonor)
                {
                    SecondRow["Donor1"]
                        = projectV3.Screening.Donor1.FullName;
                    SecondRow["Donor2"]
                        = projectV3.Screening.Donor2.FullName;
                }
                else
                    SecondRow["Donor"] =
                        projectV3.Screening.Donor1
                        .FullName;
                dataTable.Rows.Add(SecondRow);

                DataRow ThirdRow = dataTable.NewRow();
                ThirdRow["-"] = "More_Info";
                ThirdRow["Recipient"] =
                    projectV3.Screening.Recipient
                    .MoreInfo;
                if (DualDonor)
                {
                    ThirdRow["Donor1"]
                        = projectV3.Screening.Donor1.MoreInfo;
                    ThirdRow["Donor2"]
                        = projectV3.Screening.Donor2.MoreInfo;
                }
                else
                    ThirdRow["Donor"] =
                        projectV3.Screening.Donor1.MoreInfo;
                dataTable.Rows.Add(ThirdRow);

                DataRow FourthRow = dataTable.NewRow();
                FourthRow["-"] = "DNA_Source";
                FourthRow["Recipient"] =
                    projectV3.Screening.Recipient
                    .DNASource.ID;
                if (DualDonor)
                {
                    FourthRow["Donor1"]
                        = projectV3.Screening.Donor1.DNASource.ID;
                    FourthRow["Donor2"]
                        = projectV3.Screening.Donor2.DNASource.ID;
                }
                else
                    FourthRow["Donor"] =
                        projectV3.Screening.Donor1
                        .DNASource.ID;
                dataTable.Rows.Add(FourthRow);

                DataRow FifthRow = dataTable.NewRow();
                // The counts come from the screening object's precomputed totals, not from the
                // informativity list.
                FifthRow["-"] = "No_Of_Informative_Marker";
                FifthRow["Recipient"] =
                projectV3.Screening.RecipientInformativeCount;
                if (DualDonor)
                {
                    FifthRow["Donor1"]
                    = projectV3.Screening.Donor1InformativeCount;
                    FifthRow["Donor2"]
                    = projectV3.Screening.Donor2InformativeCount;
                }
                else
                    FifthRow["Donor"] =
                    projectV3.Screening.Donor1InformativeCount;
                dataTable.Rows.Add(FifthRow);

                DataRow SixthRow = dataTable.NewRow();
                SixthRow["-"] = "Transplantation_Date";
                // Transplantation rows belong to donors, so the Recipient cell is set to an empty
                // string in both of them.
                SixthRow["Recipient"] = "";
                if (DualDonor)
                {
                    SixthRow["Donor1"]
                    = projectV3.Screening.Donor1.TransplantationDate;
                    SixthRow["Donor2"]
                    = projectV3.Screening.Donor2.TransplantationDate;
                }
                else
                    SixthRow["Donor"] =
                    projectV3.Screening.Donor1.TransplantationDate;
                dataTable.Rows.Add(SixthRow);

                DataRow SeventhRow = dataTable.NewRow();
                SeventhRow["-"] = "Transplantation_Type";
                SeventhRow["Recipient"] = "";
                if (DualDonor)
                {
                    SeventhRow["Donor1"]
                    = projectV3.Screening.Donor1.TransplantationType.ID;
                    SeventhRow["Donor2"]
                    = projectV3.Screening.Donor2.TransplantationType.ID;
                }
                else
                    SeventhRow["Donor"] =
                        projectV3.Screening.Donor1.TransplantationType.ID;
                dataTable.Rows.Add(SeventhRow);
            }
            SerializeableProjectV3.Individuals = dataTable;
        }
        /// <summary>
        /// Builds one row per screening informativity entry. Each row holds the marker's VAF
        /// percentage and three warning flags for the recipient, Donor1 and, in dual-donor
        /// projects, Donor2.
        /// </summary>
        private void ConvertScreeningDetails(ProjectV3 projectV3)
        {
            #region CreateTable
            DataTable dataTable = new DataTable("Screening_Details");
            dataTable.Clear();

            dataTable.Columns.Add("MarkerID");
            dataTable.Columns.Add("InformativeFor");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add("Recipient_VAF");
            dataTable.Columns.Add("Recipient_Warning_LC");
            dataTable.Columns.Add("Recipient_Warning_BN");
            dataTable.Columns.Add("Recipient_Warning_UV");
            // The columns prefixed "Donor_" always hold Donor1's values. The Donor2 columns exist
            // only in dual-donor projects.
            dataTable.Columns.Add("Donor_VAF");
            dataTable.Columns.Add("Donor_Warning_LC");
            dataTable.Columns.Add("Donor_Warning_BN");
            dataTable.Columns.Add("Donor_Warning_UV");
            bool DualDonor = projectV3.Screening.DualDonor;
            if (DualDonor)
            {
                dataTable.Columns.Add("Donor2_VAF");
                dataTable.Columns.Add("Donor2_Warning_LC");
                dataTable.Columns.Add("Donor2_Warning_BN");
                dataTable.Columns.Add("Donor2_Warning_UV");
            }
            #endregion

            // Uses the screening informativity list, including markers that are not informative,
            // whereas the monitoring tables use the selected timepoint's list.
            foreach (Informativity informativity in projectV3.Screening.InformativityTable)
            {
                DataRow row = dataTable.NewRow();
                row["MarkerID"] = informativity.MarkerID;
                row["InformativeFor"] = informativity.InformativeFor;
                row["Type"] = informativity.CombinedStat;
                // Each individual's screening sample must contain every MarkerID in the
                // informativity list, since a failed Find makes these accesses throw.
                row["Recipient_VAF"] = projectV3.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                // Each warning cell holds its short code when the flag is set and "None"
                // otherwise: LC for low coverage, BN for background noise, UV for unexpected VAF.
                row["Recipient_Warning_LC"] = projectV3.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasLowCoverage ? "LC" : "None";
                row["Recipient_Warning_BN"] = projectV3.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasBackgroundNoise ? "BN" : "None";
                row["Recipient_Warning_UV"] = projectV3.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasUnexpectedVaf ? "UV" : "None";
                row["Donor_VAF"] = projectV3.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                row["Donor_Warning_LC"] = projectV3.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasLowCoverage ? "LC" : "None";
                row["Donor_Warning_BN"] = projectV3.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasBackgroundNoise ? "BN" : "None";
                row["Donor_Warning_UV"] = projectV3.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasUnexpectedVaf ? "UV" : "None";
                // Re-reads DualDonor instead of using the local copy. The Donor2 columns added
                // above exist only under the same flag, so these writes always target existing
                // columns.
                if (projectV3.Screening.DualDonor)
                {
                    row["Donor2_VAF"] = projectV3.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
                    row["Donor2_Warning_LC"] = projectV3.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasLowCoverage ? "LC" : "None";
                    row["Donor2_Warning_BN"] = projectV3.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasBackgroundNoise ? "BN" : "None";
                    row["Donor2_Warning_UV"] = projectV3.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == informativity.MarkerID).HasUnexpectedVaf ? "UV" : "None";
                }

                dataTable.Rows.Add(row);
            }
            SerializeableProjectV3.Screening_Details = dataTable;
        }
        #endregion
        #endregion

        #region StringManipulationMethods
        /// <summary>
        /// Joins the three parts with hyphens, so "T1", "PB" and "CD3" give "T1-PB-CD3". Parts that
        /// themselves contain hyphens can collide: "A-B", "C", "D" and "A", "B-C", "D" both give
        /// "A-B-C-D".
        /// </summary>
        private string GenerateKey(string timepointName, string dnaSource, string cellType)
        {
         return timepointName + "-" + dnaSource + "-" + cellType;
        }
        #endregion
    }
}
