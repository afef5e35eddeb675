/*
 * Assembles a full single monitoring sample report from the project, the sample and the chosen
 * individual held in read-only fields. GetReport first calls the base InitializeReport and then
 * adds the bands in order: page header, sample summary, marker column header, a table of initially
 * informative markers, a table of the other markers, and the page and report footers. Last, it
 * sets the report's display name.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;

namespace ZALMERA.Reports.BuildersChimPlus.MonitoringSample;

public class SingleMonitoringSampleReportBuilder : ReportBuilderBase, IReportHelper
{
    /// <summary>
    /// These fields hold constructor inputs for GetReport; settings and configuration go to the
    /// base class and are read back as _settingsChimPlus and _appConfig.
    /// </summary>
    private readonly SelectedIndividual _selectedIndividual;
    private readonly ProjectChimPlus _project;
    private readonly MonitoringSampleChimPlus _sample;
    private readonly string _userName;
    private readonly string _latestLogId;

    public SingleMonitoringSampleReportBuilder(
        ProjectChimPlus project,
        MonitoringSampleChimPlus sample,
        SelectedIndividual selectedIndividual,
        ApplicationSettingsChimPlus settings,
        ApplicationConfiguration appConfig,
        string userName,
        string latestLogId
    ) : base(settings, appConfig)
    {
        _selectedIndividual = selectedIndividual;
        _project = project;
        _sample = sample;
        _userName = userName;
        _latestLogId = latestLogId;
    }

    public XtraReport GetReport()
    {
        InitializeReport();
        // The marker tables are built by two separate calls, one for markers flagged initially
        // informative and one for the rest, so the informative table comes first.
        Report.Bands.AddRange([
            new DetailBand(),
            ReportHeaderBuilder.CreatePageHeaderWithProjectAndSample(_settingsChimPlus, _appConfig, "Monitoring sample report", _project, _sample),
            MonitoringSampleInformationBandBuilder.GetMonitoringSampleInfoBand(_project, _sample, _settingsChimPlus, _selectedIndividual),
            MonitoringSampleBandBuilder.CreateHeaderBand(MonitoringSampleBandBuilder.SingleLayout, false),
            CreateDetailReportBand(true),
            CreateDetailReportBand(false),
            PageFooterBuilder2.CreatePageFooter(_appConfig, _userName, _latestLogId),
            ReportFooterFactory2.CreateReportFooter(_appConfig, _userName, _latestLogId)
        ]);

        // The file name combines the report title, the project ID and the sample name.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Monitoring sample report", _project.GetProjectId(), _sample.Name);
        return Report;
    }

    private DetailReportBand CreateDetailReportBand(bool isInitiallyInformative)
    {
        List<MonitoringSampleMarkerChimPlus> filteredMarkers;

        if (isInitiallyInformative)
        {
            filteredMarkers = [.. _sample.Markers.Where(x => x.IsInitiallyInformative == true)];
        }
        else
        {
            filteredMarkers = [.. _sample.Markers.Where(x => x.IsInitiallyInformative == false)];
        }

        // With no matching markers, an empty band is returned in place of a title and table. It
        // keeps the same name the full band would have, built from the flag's text form, e.g.
        // MonitoringSampleDetailsFalse.
        if (!filteredMarkers.Any())
            return new() { Name = $"MonitoringSampleDetails{isInitiallyInformative}" };

        var count = filteredMarkers.Count;
        // Each count is taken on its own, so a marker with both exclusion flags adds to both. For
        // 5 markers with 3 included and 2 user-excluded, the title gets 5, 3, 0 and 2 in the order
        // total, included, system-excluded, user-excluded.
        var countUserExcluded = filteredMarkers.Count(x => x.IsUserExcluded == true);
        var countSystemExcluded = filteredMarkers.Count(x => x.IsSystemExcluded == true);
        var countIncludedInCalculation = filteredMarkers.Count(x => x.IsIncludedInCalculation == true);

        var groupHeaderBand = MonitoringSampleBandBuilder.CreateSingleTitleBand(isInitiallyInformative, count, countIncludedInCalculation, countSystemExcluded, countUserExcluded);
        // Each row is built from one marker using the current settings, the selected individual
        // and the same informative flag as the title.
        var table = MonitoringSampleBandBuilder.CreateTable(filteredMarkers, x => MonitoringSampleBandBuilder.CreateSingleRow(x, _settingsChimPlus, _selectedIndividual, isInitiallyInformative));

        return MonitoringSampleBandBuilder.CreateTableBand($"MonitoringSampleDetails{isInitiallyInformative}", groupHeaderBand, table);
    }
}
