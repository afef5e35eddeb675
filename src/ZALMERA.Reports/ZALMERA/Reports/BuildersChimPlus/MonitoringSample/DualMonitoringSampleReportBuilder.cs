/*
 * Builds a DevExpress report for one monitoring sample in a dual-donor layout. GetReport first
 * prepares the shared Report object, then adds a page header, a sample information band, a column
 * header band, four marker-group bands, a page footer and a report footer in a single AddRange
 * call, and finally sets the display name. For each group band, the sample's markers are filtered,
 * counted for a title band, and turned into one table row per marker by
 * MonitoringSampleBandBuilder.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Reports.BuildersChimPlus.GeneralBuilders;
using DevExpress.XtraReports.UI;
using System.Linq;

namespace ZALMERA.Reports.BuildersChimPlus.MonitoringSample;

public class DualMonitoringSampleReportBuilder(ProjectChimPlus project, MonitoringSampleChimPlus sample,
    SelectedIndividual selectedIndividual,
    ApplicationSettingsChimPlus settings,
    ApplicationConfiguration appConfig, string userName, string latestLogId)
    : ReportBuilderBase(settings, appConfig), IReportHelper
{
    private readonly ProjectChimPlus _project = project;
    private readonly MonitoringSampleChimPlus _sample = sample;
    private readonly SelectedIndividual _selectedIndividual = selectedIndividual;
    private readonly string _userName = userName;
    private readonly string _latestLogId = latestLogId;

    public XtraReport GetReport()
    {
        // This runs before anything touches Report, since every later step adds to or changes that
        // base-class object.
        InitializeReport();

        // The group bands are always built in the fixed order Recipient, Donor1, Donor2,
        // Uninformative, and each is built even when its group has no markers.
        Report.Bands.AddRange(new Band[] {new DetailBand(),
            ReportHeaderBuilder.CreatePageHeaderWithProjectAndSample(_settingsChimPlus, _appConfig, "Monitoring sample report", _project, _sample),
            MonitoringSampleInformationBandBuilder.GetMonitoringSampleInfoBand(_project, _sample, _settingsChimPlus, _selectedIndividual),
            MonitoringSampleBandBuilder.CreateHeaderBand(MonitoringSampleBandBuilder.DualLayout, true),
            GetMonitoringSampleDetailsBand(InformativeFor.Recipient),
            GetMonitoringSampleDetailsBand(InformativeFor.Donor1),
            GetMonitoringSampleDetailsBand(InformativeFor.Donor2),
            GetMonitoringSampleDetailsBand(InformativeFor.Uninformative),
            PageFooterBuilder2.CreatePageFooter(_appConfig, _userName, _latestLogId),
            ReportFooterFactory2.CreateReportFooter(_appConfig, _userName, _latestLogId)
        });
        // The display name reuses the header title and adds the project id and sample name.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Monitoring sample report", _project.GetProjectId(), _sample.Name);
        return Report;
    }

    /// <summary>
    /// Builds one marker group; the four calls in GetReport cover Recipient, Donor1, Donor2 and
    /// Uninformative.
    /// </summary>
    private DetailReportBand GetMonitoringSampleDetailsBand(InformativeFor informativeFor)
    {
        // The Uninformative group is chosen by IsInitiallyInformative rather than by InformativeFor,
        // so a marker can fall into both Uninformative and one of the other groups depending on how
        // those two flags relate.
        List<MonitoringSampleMarkerChimPlus> markers =
            informativeFor == InformativeFor.Uninformative
                ? _sample.Markers.Where(marker => !marker.IsInitiallyInformative).ToList()
                : _sample.Markers.Where(marker => marker.InformativeFor == informativeFor).ToList();

        // This name matches the one passed to CreateTable Band, so a group with no markers still
        // yields a named band rather than null and keeps the AddRange array complete.
        DetailReportBand emptyBand = new DetailReportBand { Name = $"MonitoringSampleDetails{informativeFor}" };
        if (!markers.Any())
            return emptyBand;

        // Each count below comes from its own flag, so nothing here makes them add up to
        // totalMarkers. For example, 10 markers could give 7 included, 2 system-excluded and 1
        // user-excluded, or overlapping values.
        int totalMarkers = markers.Count;
        int includedMarkersCount = markers.Count(marker => marker.IsIncludedInCalculation);
        int excludedBySystemMarkersCount = markers.Count(marker => marker.IsSystemExcluded);
        int excludedByUserMarkersCount = markers.Count(marker => marker.IsUserExcluded);

        GroupHeaderBand dualTitleBand = MonitoringSampleBandBuilder.CreateDualTitleBand(informativeFor, totalMarkers,
            includedMarkersCount, excludedBySystemMarkersCount, excludedByUserMarkersCount);

        // Rows in the Uninformative group are built with showTitle false; the other groups pass
        // true.
        bool showTitle = informativeFor != InformativeFor.Uninformative;
        // The row factory captures showTitle, so every row in one table gets the same flag.
        XRTable table = MonitoringSampleBandBuilder.CreateTable(markers, item =>
            MonitoringSampleBandBuilder.CreateDualRow(item, _settingsChimPlus, _selectedIndividual, showTitle));

        // The title band and the table are combined under the same per-group name used for the
        // empty case.
        return MonitoringSampleBandBuilder.CreateTableBand($"MonitoringSampleDetails{informativeFor}", dualTitleBand, table);
    }
}
