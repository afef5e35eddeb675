/*
 * Builds the DevExpress page header for reports by stacking sub-bands onto a new PageHeaderBand.
 * The general block, built from settings, configuration and the current user, always comes first;
 * a project block and a monitoring-sample block may follow. Each block is a SubBand of labels
 * placed at fixed coordinates through ReportCellFactory with ReportTheme fonts. The public methods
 * differ only in which blocks they add and in giving the last added project or sample block 20
 * extra units of height. All methods are static and keep no state between calls.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;

using DevExpress.XtraReports.UI;

using System;
using ApplicationSettings = ZALMERA.Model.ApplicationSettingsV3;

internal class PageHeaderBuilder2
{
    /// <summary>
    /// Adds only the general block, with no extra height beneath it.
    /// </summary>
    public static PageHeaderBand CreatePageHeader(ApplicationSettings Settings, ApplicationConfiguration Config, string CurrentUser) 
    {
        var PageHeader = new PageHeaderBand();
        PageHeader.SubBands.Add(CreateHeader(Settings, Config, CurrentUser));
        
        return PageHeader;
    }

      /// <summary>
      /// Adds the general, project and sample blocks in that order; the project block keeps its own
      /// 55-unit height here.
      /// </summary>
      public static PageHeaderBand CreatePageHeaderWithSample(ApplicationSettings Settings, ApplicationConfiguration Config, string CurrentUser, ProjectV3 Project, MonitoringSampleV3 MonitoringSample)
    {
        var PageHeader = new PageHeaderBand();
        PageHeader.SubBands.Add(CreateHeader(Settings, Config, CurrentUser));
        PageHeader.SubBands.Add(CreateProject(Project));
        var monitToInsert = CreateMonitoring(MonitoringSample);
        // CreateMonitoring sets HeightF to 25, but its value label starts at y 25 and is 19.875
        // tall, so Height (25) + 20 gives 45, which reaches past that label's bottom edge at
        // 44.875.
        monitToInsert.HeightF = monitToInsert.Height + 20;
        PageHeader.SubBands.Add(monitToInsert);

        return PageHeader;
    }

    /// <summary>
    /// Adds the general block, then the project block with 20 units of height added.
    /// </summary>
    public static PageHeaderBand CreatePageHeaderWithProject(ApplicationSettings Settings, ApplicationConfiguration Config, string CurrentUser, ProjectV3 Project)
    {
        var PageHeader = new PageHeaderBand();
        PageHeader.SubBands.Add(CreateHeader(Settings, Config, CurrentUser));
        var projToInsert = CreateProject(Project);
        // Height reads the 55 set in CreateProject, so HeightF becomes 75; the project labels end
        // at 44.875, so all of the added height is blank space below them.
        projToInsert.HeightF = projToInsert.Height + 20;
        PageHeader.SubBands.Add(projToInsert);

        return PageHeader;
    }     

    /// <summary>
    /// Lays out two columns. At x 0 are the application name, the user, the current date in bold
    /// and the date pattern in parentheses, one row every 20 units. At x 390 are the institute, the
    /// department and further organisation text. The band height of 100 covers the lowest row,
    /// which ends at 60 + 19.875 = 79.875.
    /// </summary>
    private static SubBand CreateHeader(ApplicationSettings Settings, ApplicationConfiguration Config, string CurrentUser)
    {
        var Block = new SubBand();

        var firstSize = new System.Drawing.SizeF(280.2083f, 19.875f);
        var secondSize = new System.Drawing.SizeF(340f, 19.875f);

            var labelAppName = ReportCellFactory.CreateLabel(Config.ApplicationName, ReportTheme.SegoeUi12Regular, firstSize, new DevExpress.Utils.PointFloat(0, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var valueCurrentUser = ReportCellFactory.CreateLabel(CurrentUser, ReportTheme.SegoeUi12Regular, firstSize, new DevExpress.Utils.PointFloat(0, 20), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // The date label and the pattern label below it both read SelectedDateFormat, so the
            // smaller label shows the pattern used to write the date above it.
            var valueDate = ReportCellFactory.CreateLabel(FormatCurrentEvreraDate(Settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi12Bold, firstSize, new DevExpress.Utils.PointFloat(0, 40), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var valueDateFormat = ReportCellFactory.CreateLabel(FormatParenthesizedUpper(Settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 60), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);


            var instituteName = ReportCellFactory.CreateLabel(Settings.OrganizationSettings.InstituteName, ReportTheme.SegoeUi12Regular, secondSize, new DevExpress.Utils.PointFloat(390, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var departmentName = ReportCellFactory.CreateLabel(Settings.OrganizationSettings.DepartmentName, ReportTheme.SegoeUi12Regular, secondSize, new DevExpress.Utils.PointFloat(390, 20), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var MoreInfo = ReportCellFactory.CreateLabel(Settings.OrganizationSettings.MoreInfo, ReportTheme.SegoeUi12Regular, new System.Drawing.SizeF(340, 21), new DevExpress.Utils.PointFloat(390, 40), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var lineUnder = ReportCellFactory.CreateLine(90f, 0f, 720f, 2f);

        // Each control carries its own location, so the order in this array does not set where it
        // appears.
        Block.Controls.AddRange([labelAppName, valueCurrentUser, valueDate, instituteName, departmentName, MoreInfo, valueDateFormat, lineUnder]);
        Block.HeightF = 100f;
        Block.Name = $"PageHeader";
        return Block;
    }

    /// <summary>
    /// Places two caption/value pairs side by side: project id at x 0 and recipient id at x 390,
    /// each value 25 units below its caption. Project.ProjectDetails, Project.Screening and
    /// Screening.Recipient are read without checks, so each must be non-null.
    /// </summary>
    private static SubBand CreateProject(ProjectV3 Project) 
    {
        var Block = new SubBand();
        var firstSize = new System.Drawing.SizeF(280.2083f, 19.875f);
        var secondSize = new System.Drawing.SizeF(336.7917f, 19.875f);
        var thirdSize = new System.Drawing.SizeF(390.7917f, 19.875f);

        var labelProjectId = ReportCellFactory.CreateLabel("Project Id", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueProjectId = ReportCellFactory.CreateLabel(Project.ProjectDetails.ProjectId, ReportTheme.SegoeUi10Bold, thirdSize, new DevExpress.Utils.PointFloat(0, 25), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var labelRecipientId = ReportCellFactory.CreateLabel("Recipient Id", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(390, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueRecipientId = ReportCellFactory.CreateLabel(Project.Screening.Recipient.ID, ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(390, 25), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        Block.Controls.AddRange([labelProjectId, valueProjectId, labelRecipientId, valueRecipientId]);
        Block.HeightF = 55f;

        return Block;
    }

    /// <summary>
    /// Places one caption at the top and the sample name 25 units below it. The band's own HeightF
    /// of 25 ends where that value label begins, and CreatePageHeaderWithSample raises it to cover
    /// the label.
    /// </summary>
    private static SubBand CreateMonitoring(MonitoringSampleV3 MonitoringSample) 
    {
        var firstSize = new System.Drawing.SizeF(280.2083f, 19.875f);
        var combinedSize = new System.Drawing.SizeF(450.7917f, 19.875f);
        var Block = new SubBand();

        var labelSampleName = ReportCellFactory.CreateLabel("Sample name", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueSampleName = ReportCellFactory.CreateLabel(MonitoringSample.Name.ToString(), ReportTheme.SegoeUi10Bold, combinedSize, new DevExpress.Utils.PointFloat(0, 25), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        Block.Controls.AddRange([labelSampleName, valueSampleName]);
        Block.HeightF = 25f;
        return Block;
    }

    /// <summary>
    /// Uses only the local date, with the time dropped by .Date, formatted through the
    /// ToEvreraDate extension with a null second argument.
    /// </summary>
    internal static string FormatCurrentEvreraDate(string selectedFormat)
    {
       // The clock is read on each call, so the header shows the day the report is built.
       var currentDate = DateTime.Now.Date.ToEvreraDate(selectedFormat, null);
        return currentDate;
    }

    /// <summary>
    /// Upper-cases the pattern with culture-independent rules and wraps it in parentheses, e.g.
    /// "dd/MM/yyyy" gives "(DD/MM/YYYY)"; a null pattern throws NullReferenceException.
    /// </summary>
    internal static string FormatParenthesizedUpper(string selectedFormat)
    {
        return $"({selectedFormat.ToUpperInvariant()})";
    }
}
