/*
 * Builds the page-header bands of the HLA loss reports out of positioned labels. Each public
 * method creates a PageHeaderBand and stacks sub-bands in a fixed order. The general report header
 * always comes first, then the project and recipient IDs when a project is given, then the
 * monitoring sample name when a sample is given. All sub-bands are built anew on each call from
 * the settings, configuration and model objects passed in. Calls share nothing except the two
 * layout constants.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraPrinting;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Drawing;

/// <summary>
/// Factory class to construct Controls and other complex reports's element in the repors pages
/// </summary>
internal class ReportHeaders
{
    /// <summary>
    /// Vertical step between label rows. The general header places rows at 0, 20, 40 and 60, and
    /// the ID and sample bands put their values at 20 + 5 = 25.
    /// </summary>
    private const int IDHeight = 20;
    /// <summary>
    /// Height of the project and recipient ID sub-band. Its value labels start at 25 and are 19.875
    /// tall, so they end near 44.9, inside this height.
    /// </summary>
    private const int ProjectHeight = 55;

    public static PageHeaderBand CreatePageHeader(ApplicationSettingsHLALoss applicationSettingsModel, ApplicationConfigurationHLALoss applicationConfigurationModelHLALoss, string subTitle)
    {
        var pageHeader = new PageHeaderBand();
        // Holds only the general header, with no ID rows; sub-bands render in the order they are
        // added.
        pageHeader.SubBands.Add(BuildReportHeader(applicationSettingsModel, applicationConfigurationModelHLALoss, subTitle));
        return pageHeader;
    }

    public static PageHeaderBand CreateProjectPageHeader(ApplicationSettingsHLALoss applicationSettingsModel, ApplicationConfigurationHLALoss applicationConfigurationModelHLALoss, string subTitle, ZALMERA.Model.ModelHLALoss.ProjectHLALoss project)
    {
        var pageHeader = new PageHeaderBand();
        pageHeader.SubBands.Add(BuildReportHeader(applicationSettingsModel, applicationConfigurationModelHLALoss, subTitle));
        var projectIdBand = BuildProjectIDHeader(project);
        // Adds 20 to the band's height when it is the last sub-band, so 55 becomes 75 and leaves a
        // gap below the IDs.
        projectIdBand.HeightF = projectIdBand.Height + 20;
        pageHeader.SubBands.Add(projectIdBand);
        return pageHeader;
    }

    public static PageHeaderBand CreateSamplePageHeader(ApplicationSettingsHLALoss applicationSettingsModel, ApplicationConfigurationHLALoss applicationConfigurationModelHLALoss, string subTitle, ZALMERA.Model.ModelHLALoss.ProjectHLALoss project, ZALMERA.Model.ModelHLALoss.MonitoringSampleHLALoss monitoringSample)
    {
        var pageHeader = new PageHeaderBand();
        pageHeader.SubBands.Add(BuildReportHeader(applicationSettingsModel, applicationConfigurationModelHLALoss, subTitle));
        // The ID band keeps its height of 55 here, because the sample band below it gets the extra
        // 20 instead.
        pageHeader.SubBands.Add(BuildProjectIDHeader(project));
        var subBandSampleName = BuildSampleNameHeader(monitoringSample);
        // The sample band is only 25 tall while its value label spans 25 to about 44.9. Adding 20
        // brings the band to 45, so that label fits.
        subBandSampleName.HeightF = subBandSampleName.Height + 20;
        pageHeader.SubBands.Add(subBandSampleName);
        return pageHeader;
    }

    /// <summary>
    /// The left column at x 0 holds the application name, subtitle, today's date and the date
    /// format on rows 0, 20, 40 and 60. The right column at x 390, 340 wide, holds the institute,
    /// department and extra text on rows 0, 20 and 40. The fixed height of 100 covers the lowest
    /// row, which ends near 79.9.
    /// </summary>
    private static SubBand BuildReportHeader(ApplicationSettingsHLALoss applicationSettingsModel, ApplicationConfigurationHLALoss applicationConfigurationModelHLALoss, string subTitle)
    {
        var sizeForLeftSide = new SizeF(280.2083f, 19.875f);
        var sizeForOrganization = new SizeF(340, 19.875f);
        SubBand ReportHeaderPart = new SubBand();
        XRLabel AppName = ReportCellFactory.CreateLabel(applicationConfigurationModelHLALoss.ApplicationName, ReportTheme.SegoeUi12Regular, sizeForLeftSide, new PointFloat(0, (float)0));
        XRLabel SubTitle = ReportCellFactory.CreateLabel(subTitle, ReportTheme.SegoeUi12Regular, sizeForLeftSide, new PointFloat(0, (float)(IDHeight)));
        XRLabel Date = ReportCellFactory.CreateLabel(FormatTodayDate(applicationSettingsModel.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi12Bold, sizeForLeftSide, new PointFloat(0, (float)((2 * IDHeight))));
        XRLabel DateFormat = ReportCellFactory.CreateLabel(WrapInParentheses(applicationSettingsModel.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Regular, sizeForLeftSide, new PointFloat(0, (float)(3 * IDHeight)));
        XRLabel LabName = ReportCellFactory.CreateLabel(applicationSettingsModel.OrganizationSettings.InstituteName, ReportTheme.SegoeUi12Regular, sizeForOrganization, new PointFloat(390, (float)0));
        XRLabel DepName = ReportCellFactory.CreateLabel(applicationSettingsModel.OrganizationSettings.DepartmentName, ReportTheme.SegoeUi12Regular, sizeForOrganization, new PointFloat(390, (float)IDHeight));
        XRLabel OtherText = ReportCellFactory.CreateLabel(applicationSettingsModel.OrganizationSettings.MoreInfo, ReportTheme.SegoeUi12Regular, new SizeF(340, 21), new PointFloat(390, (float)IDHeight * 2));
        XRLine HorizentalLine = ReportCellFactory.CreateLine(90, 0, 720, 2);
        // Each control is placed by its own location, not by its position in this array.
        ReportHeaderPart.Controls.AddRange(new XRControl[] { AppName, SubTitle, Date, LabName, DepName, OtherText, DateFormat, HorizentalLine });
        ReportHeaderPart.HeightF = 100;
        ReportHeaderPart.Name = "PageHeader";
        return ReportHeaderPart;


    }

    /// <summary>
    /// Built header regarding the project ID & recipient Id
    /// </summary>
    /// <param name="project"></param>
    /// <returns></returns>
    private static SubBand BuildProjectIDHeader(ZALMERA.Model.ModelHLALoss.ProjectHLALoss project)
    {
        var sizeForIDS = new SizeF(280.2083f, 19.875f);
        var sizeForProjectId = new SizeF(336.7917f, 19.875f);
        var sizeForRecipientID = new SizeF(390.7917f, 19.875f);
        SubBand IDHeaderPart = new SubBand();
        // Captions sit on row 0, with their values one step plus 5 lower, in two columns at x 0
        // and x 390.
        XRLabel IDLableProject = ReportCellFactory.CreateLabel("Project Id", ReportTheme.SegoeUi10Regular, sizeForIDS, new PointFloat(0, (float)0));
        XRLabel ProjectId = ReportCellFactory.CreateLabel(project.ProjectDetails.ProjectId, ReportTheme.SegoeUi10Bold, sizeForRecipientID, new PointFloat(0, (float)IDHeight + 5));

        XRLabel IDLable = ReportCellFactory.CreateLabel("Recipient Id", ReportTheme.SegoeUi10Regular, sizeForIDS, new PointFloat(390, (float)0));

        XRLabel ID = ReportCellFactory.CreateLabel(project.Screening.Recipient.ID, ReportTheme.SegoeUi10Bold, sizeForProjectId, new PointFloat(390, (float)(IDHeight + 5)));
        IDHeaderPart.Controls.AddRange(new XRControl[] { IDLableProject, ProjectId, IDLable, ID });
        IDHeaderPart.HeightF = ProjectHeight;
        return IDHeaderPart;
    }

    /// <summary>
    /// Built sample name tilte
    /// </summary>
    /// <param name="monitoringSample"></param>
    /// <returns></returns>
    private static SubBand BuildSampleNameHeader(ZALMERA.Model.ModelHLALoss.MonitoringSampleHLALoss monitoringSample)
    {
        var sizeForLeft = new SizeF(280.2083f, 19.875f);
        var sizeForRight = new SizeF(450.7917f, 19.875f);
        SubBand SampleNameHeader = new SubBand();
        XRLabel SampleNameLabel = ReportCellFactory.CreateLabel("Sample name", ReportTheme.SegoeUi10Regular, sizeForLeft, new PointFloat(0, (float)0));
        XRLabel SampleName = ReportCellFactory.CreateLabel(monitoringSample.Name.ToString(), ReportTheme.SegoeUi10Bold, sizeForRight, new PointFloat(0, (float)IDHeight + 5));
        SampleNameHeader.Controls.AddRange(new XRControl[] { SampleNameLabel, SampleName });
        SampleNameHeader.HeightF = 25;
        return SampleNameHeader;
    }

    /// <summary>
    /// Get today's date in the given format
    /// </summary>
    /// <returns></returns>
    internal static string FormatTodayDate(string format)
    {
        // Reads the local clock; Date drops the time part before the value is formatted with the
        // configured pattern.
        DateTime todayDate = DateTime.Now;

        return todayDate.Date.ToEvreraDate(format);
    }

    /// <summary>
    /// Get format for date
    /// </summary>
    /// <returns></returns>
    internal static string WrapInParentheses(string format)
    {
        // Shows the pattern itself as text, so "dd/MM/yyyy" becomes "(DD/MM/YYYY)". A null format
        // throws NullReferenceException.
        return $"({format.ToUpperInvariant()})";
    }

}
