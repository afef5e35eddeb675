/*
 * Builds DevExpress page headers as a stack of sub-bands printed in the order they are added.
 * Every header starts with a block holding the application name, the unique application name,
 * today's date with its format in parentheses, and the organization fields. Optional blocks follow
 * for the project and recipient ids, then for a sample name. Whichever block is added last gets 20
 * extra units of height as spacing below the header. The date text comes from
 * settings.CultureSettings.SelectedDateFormat through FormatCurrentDate and FormatInParentheses.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Drawing;

internal class ReportHeaderBuilder
{
    /// <summary>
    /// Creates a PageHeaderBand for printing to a pdfs
    /// </summary>
    /// <returns>a header band</returns>
    public static PageHeaderBand CreatePageHeader(ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig, string uniqueAppName)
    {
        // The header band holds no controls of its own; all content lives in its sub-bands.
        PageHeaderBand pageHeader = new PageHeaderBand();
        pageHeader.SubBands.Add(GetEvreRa3Rows(settings, appConfig, uniqueAppName));
        return pageHeader;
    }

    public static PageHeaderBand CreatePageHeaderWithProject(ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig, string uniqueAppName, ProjectChimPlus projectData)
    {
        PageHeaderBand pageHeader = new PageHeaderBand();
        pageHeader.SubBands.Add(GetEvreRa3Rows(settings, appConfig, uniqueAppName));

        // A null timepoint puts the recipient column at x 360.
        SubBand projectSubBand = GetProjectData(projectData, null);
        int curHeight = projectSubBand.Height;
        // The project block is last here, so its height grows from 55 to 75.
        projectSubBand.HeightF = curHeight + 20;
        pageHeader.SubBands.Add(projectSubBand);

        return pageHeader;
    }

    public static PageHeaderBand CreatePageHeaderWithProjectAndSample(ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig, string uniqueAppName, ProjectChimPlus projectData, MonitoringSampleChimPlus sample)
    {
        PageHeaderBand pageHeader = new PageHeaderBand();
        pageHeader.SubBands.Add(GetEvreRa3Rows(settings, appConfig, uniqueAppName));
        // Here the project block keeps its 55 height, because the sample block comes after it and
        // takes the padding.
        pageHeader.SubBands.Add(GetProjectData(projectData, null));

        SubBand sampleSubBand = GetSampleData(sample);
        int curHeight = sampleSubBand.Height;
        // The sample block grows from 25 to 45, which now encloses its value label ending at
        // 44.875.
        sampleSubBand.HeightF = curHeight + 20;
        pageHeader.SubBands.Add(sampleSubBand);

        return pageHeader;
    }

    private static SubBand GetEvreRa3Rows(ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig, string uniqueAppName)
    {
        SubBand dataBand = new SubBand();
        // The left column is 280.2 wide starting at x 0. The right column is 340 wide starting at
        // x 390, so it ends at x 730.
        SizeF size = new SizeF(280.2083f, 19.875f);
        SizeF size2 = new SizeF(340f, 19.875f);
        // Left-column rows sit at y 0, 20, 40 and 60, each 19.875 tall.
        XRLabel evreRaLabel = ReportCellFactory.CreateLabel(appConfig.ApplicationName, ReportTheme.SegoeUi12Regular, size, new PointFloat(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel versionLabel = ReportCellFactory.CreateLabel(uniqueAppName, ReportTheme.SegoeUi12Regular, size, new PointFloat(0f, 20f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel dateLabel = ReportCellFactory.CreateLabel(FormatCurrentDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi12Bold, size, new PointFloat(0f, 40f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // The date is shown in bold and followed by its format, for example "(DD MM YYYY)" for the
        // format "dd mm yyyy".
        XRLabel formatLabel = ReportCellFactory.CreateLabel(FormatInParentheses(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Regular, size, new PointFloat(0f, 60f), 0f, BorderSides.None, TextAlignment.MiddleLeft);


        XRLabel instituteLabel = ReportCellFactory.CreateLabel(settings.OrganizationSettings.InstituteName, ReportTheme.SegoeUi12Regular, size2, new PointFloat(390f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel deparmentLabel = ReportCellFactory.CreateLabel(settings.OrganizationSettings.DepartmentName, ReportTheme.SegoeUi12Regular, size2, new PointFloat(390f, 20f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel infoLabel = ReportCellFactory.CreateLabel(settings.OrganizationSettings.MoreInfo, ReportTheme.SegoeUi12Regular, new SizeF(340f, 21f), new PointFloat(390f, 40f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // middle horizontal line
        XRLine line3 = ReportCellFactory.CreateLine(90f, 0f, 720f, 2f);
        dataBand.Controls.AddRange(new XRControl[] { evreRaLabel, versionLabel, dateLabel, instituteLabel, deparmentLabel, infoLabel, formatLabel, line3 });
        // A height of 100 leaves space below the last left row, which ends at 79.875.
        dataBand.HeightF = 100f;
        dataBand.Name = "PageHeader";
        return dataBand;
    }
    /// <summary>
    /// The recipient column is at x 360 when timepoint is null or when DualDonorTimepoint is false,
    /// and at x 390 only for a dual-donor timepoint.
    /// </summary>
    private static SubBand GetProjectData(ProjectChimPlus projectData, TimepointChimPlus timepoint = null)
    {
        SubBand dataBand = new SubBand();

        SizeF sizeProjectName = new SizeF(280.2083f, 19.875f);
        SizeF sizeProjectId = new SizeF(336.7917f, 19.875f);

        SizeF sizeRecipientId = new SizeF(390.7917f, 19.875f);
        float xShiftRecipient;
        if (timepoint == null)
        {
            xShiftRecipient = 360;
        }
        else if (timepoint.DualDonorTimepoint)
        {
            xShiftRecipient = 390;
        }
        else
        {
            xShiftRecipient = 360;
        }
        XRLabel projectIdLabel = ReportCellFactory.CreateLabel("Project Id", ReportTheme.SegoeUi10Regular, sizeProjectName, new PointFloat(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel projectValueLabel = ReportCellFactory.CreateLabel(projectData.ProjectDetails.ProjectId, ReportTheme.SegoeUi10Bold, sizeRecipientId, new PointFloat(0f, 25f), 0f, BorderSides.None, TextAlignment.MiddleLeft);

        XRLabel recipientLabel = ReportCellFactory.CreateLabel("Recipient Id", ReportTheme.SegoeUi10Regular, sizeProjectName, new PointFloat(xShiftRecipient, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // At x 360 the 336.8-wide value ends near 696.8; at x 390 it ends near 726.8.
        XRLabel recipientValue = ReportCellFactory.CreateLabel(projectData.Screening.Recipient.ID, ReportTheme.SegoeUi10Bold, sizeProjectId, new PointFloat(xShiftRecipient, 25f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        dataBand.Controls.AddRange(new XRControl[] { projectIdLabel, projectValueLabel, recipientLabel, recipientValue });
        // The value row at y 25 ends at 44.875, inside the 55-unit band.
        dataBand.HeightF = 55f;
        return dataBand;
    }

    private static SubBand GetSampleData(MonitoringSampleChimPlus sample)
    {
        SizeF sizeProjectName = new SizeF(280.2083f, 19.875f);
        SizeF sizeProjectId = new SizeF(450.7917f, 19.875f);

        SubBand sampeBand = new SubBand();


        XRLabel sampleIdLabel = ReportCellFactory.CreateLabel("Sample name", ReportTheme.SegoeUi10Regular, sizeProjectName, new PointFloat(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // ToString is called directly on sample.Name, so a null Name throws a
        // NullReferenceException.
        XRLabel sampleLabel = ReportCellFactory.CreateLabel(sample.Name.ToString(), ReportTheme.SegoeUi10Bold, sizeProjectId, new PointFloat(0f, 25f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        sampeBand.Controls.AddRange(new XRControl[] { sampleIdLabel, sampleLabel });
        sampeBand.HeightF = 25f;
        return sampeBand;
    }

    /// <summary>
    /// Gets actual date by user format (fe.: 2020/Sep/03)
    /// </summary>
    ///  <param name="format">user format (fe.: "DD MM YYYY")</param>
    /// <returns>string containing date by user format</returns>
    internal static string FormatCurrentDate(string format)
    {
        DateTime date = DateTime.Now;
        // DateTime.Now gives local time, and .Date drops the time of day before ToEvreraDate
        // applies the user's format.
        return date.Date.ToEvreraDate(format);
    }

    /// <summary>
    /// Gets ser format format in this recognisable format: (DMY)/(MDY)/(YMD)
    /// </summary>
    ///  <param name="format">user format (fe.: "DD MM YYYY")</param>
    /// <returns>string containing format in special format</returns>
    internal static string FormatInParentheses(string format)
    { 
        // ToUpperInvariant uppercases without regard to culture; a null format throws before the
        // parentheses are added.
        return "("+format.ToUpperInvariant()+")";
    }

}
