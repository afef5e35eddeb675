/*
 * Builds the DevExpress page-header band that opens a report. The left column holds the
 * application name, the report title, today's date and a date-format hint. The right column holds
 * the institute, department and address, and a horizontal divider runs under both columns.
 * BuildProjectPageHeader adds project and recipient IDs below the divider, plus a sample name when
 * one is given, and sizes the band to fit them. BuildPageHeader stops at the divider with a fixed
 * height of 100. Both methods call FormatCurrentDate, which reads the local clock each time a
 * header is built.
 */
using System;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

internal class PageHeaderBuilder
{
    public static PageHeaderBand BuildProjectPageHeader(ProjectSO project,
        ApplicationSettingsSO applicationSettingsSO, ApplicationConfiguration applicationConfig, string title,
        string sampleName = null)
    {
        var pageHeaderBand = new PageHeaderBand();

        // The left column at x 0 uses width 330 and the right column at x 390 uses 336.7917, so
        // the right column ends near 726.8. Every label is 23.875 high, and the main rows start 25
        // apart (0, 25, 50).
        var appSmallTextSize = new SizeF(330, 23.875f);
        var appTextSize = new SizeF(336.7917f, 23.875f);
        // This is the vertical start of the ID values, 30 below their captions at 110.
        var lineOffset = 140f;

        var appNameLabel = ReportCellFactory.CreateLabel(applicationConfig.ApplicationName, ReportTheme.SegoeUi12Regular, appSmallTextSize,
            new PointFloat(0, 0));
        var appFunctionNameLabel = ReportCellFactory.CreateLabel(title, ReportTheme.SegoeUi12Regular, appSmallTextSize,
            new PointFloat(0, 25));
        // The same SelectedDateFormat drives both this date text and the format hint at y 65, so
        // the date and its hint always agree.
        var appDateLabel = ReportCellFactory.CreateLabel(FormatCurrentDate(applicationSettingsSO.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi12Bold,
            appSmallTextSize, new PointFloat(0, 50));

        // InstituteName and DepartmentName are read through a cast to OrganizationSettings, so a
        // settings object of any other type throws InvalidCastException here. Address is read
        // without the cast.
        var instituteTextLabel = ReportCellFactory.CreateLabel(((OrganizationSettings)applicationSettingsSO.OrganizationSettings).InstituteName, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 0));
        var departmentTextLabel = ReportCellFactory.CreateLabel(((OrganizationSettings)applicationSettingsSO.OrganizationSettings).DepartmentName, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 25));
        var addressTextLabel = ReportCellFactory.CreateLabel(applicationSettingsSO.OrganizationSettings.Address, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 50));

        var appDateFormatLabel = ReportCellFactory.CreateLabel(applicationSettingsSO.CultureSettings.SelectedDateFormat.SelectedDateFormatInParenthesis(), ReportTheme.SegoeUi10Regular, appSmallTextSize, new PointFloat(0, 65));

        // This divider separates the organisation block from the project block. The value 90 sits
        // just below the date-format label (65 + 23.875 = 88.875) and above the captions at 110.
        var projectIdLine = ReportCellFactory.CreateLine(90, 0, 720, 2);

        var projectDetailTitle = ReportCellFactory.CreateLabel("Project Id", ReportTheme.SegoeUi10Regular, appSmallTextSize, new PointFloat(0, 110));
        var projectDetailTextLabel = ReportCellFactory.CreateLabel(project.ProjectDetails.ProjectId, ReportTheme.SegoeUi10Bold, appSmallTextSize, new PointFloat(0, lineOffset));
        var subjectDetailTitle = ReportCellFactory.CreateLabel("Recipient Id", ReportTheme.SegoeUi10Regular, appSmallTextSize, new PointFloat(390, 110));
        var subjectDetailTextLabel = ReportCellFactory.CreateLabel(project.Screening.Recipient.ID, ReportTheme.SegoeUi10Bold, appSmallTextSize, new PointFloat(390, lineOffset));

        XRLabel sampleTitle = null;
        XRLabel sampleName2 = null;
        // A null, empty or whitespace-only sample name skips the sample block, and both labels
        // stay null.
        if (!string.IsNullOrWhiteSpace(sampleName))
        {
            sampleTitle = ReportCellFactory.CreateLabel("Sample name", ReportTheme.SegoeUi10Regular, appSmallTextSize, new PointFloat(0, 180));
            sampleName2 = ReportCellFactory.CreateLabel(sampleName, ReportTheme.SegoeUi10Bold, appSmallTextSize, new PointFloat(0,205));
        }

        pageHeaderBand.Controls.AddRange(new XRControl[]
        {
            instituteTextLabel,
            departmentTextLabel,
            addressTextLabel,
            appDateLabel,
            appFunctionNameLabel,
            appNameLabel,
            projectDetailTitle,
            projectDetailTextLabel,
            subjectDetailTitle,
            subjectDetailTextLabel,
            appDateFormatLabel,
            projectIdLine
        });

        // Both labels are created together above, so this test is true exactly when sampleName had
        // visible text.
        if (sampleTitle is not null && sampleName2 is not null)
        {
            pageHeaderBand.Controls.AddRange(new XRControl[] { sampleTitle, sampleName2 });
            // The height ends at the bottom of the sample-name row, which starts at 205 and gets
            // 30, giving 235. Without a sample the band is 180.91672, which still covers the ID
            // values that end at 140 + 23.875 = 163.875.
            pageHeaderBand.HeightF = 205 + 30;
        }
        else
        {
            pageHeaderBand.HeightF = 180.91672f;
        }

        pageHeaderBand.Name = "PageHeader";

        return pageHeaderBand;
    }

    /// <summary>
    /// Builds the same header as BuildProjectPageHeader without the project, recipient and sample
    /// rows. The coordinates are repeated, so a layout change must be made in both methods.
    /// </summary>
    public static PageHeaderBand BuildPageHeader(
        ApplicationSettingsSO applicationSettingsSO, ApplicationConfiguration applicationConfig, string title)
    {
        var pageHeaderBand = new PageHeaderBand();

        var appSmallTextSize = new SizeF(330, 23.875f);
        var appTextSize = new SizeF(336.7917f, 23.875f);

        var appNameLabel = ReportCellFactory.CreateLabel(applicationConfig.ApplicationName, ReportTheme.SegoeUi12Regular, appSmallTextSize,
            new PointFloat(0, 0));
        var appFunctionNameLabel = ReportCellFactory.CreateLabel(title, ReportTheme.SegoeUi12Regular, appSmallTextSize,
            new PointFloat(0, 25));
        var appDateLabel = ReportCellFactory.CreateLabel(FormatCurrentDate(applicationSettingsSO.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi12Bold,
            appSmallTextSize, new PointFloat(0, 50));
         
        var instituteTextLabel = ReportCellFactory.CreateLabel(((OrganizationSettings)applicationSettingsSO.OrganizationSettings).InstituteName, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 0));
        var departmentTextLabel = ReportCellFactory.CreateLabel(((OrganizationSettings)applicationSettingsSO.OrganizationSettings).DepartmentName, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 25));
        var addressTextLabel = ReportCellFactory.CreateLabel(applicationSettingsSO.OrganizationSettings.Address, ReportTheme.SegoeUi12Regular, appTextSize, new PointFloat(390, 50));

        var appDateFormatLabel = ReportCellFactory.CreateLabel(applicationSettingsSO.CultureSettings.SelectedDateFormat.SelectedDateFormatInParenthesis(), ReportTheme.SegoeUi10Regular, appSmallTextSize, new PointFloat(0, 65));

        var projectIdLine = ReportCellFactory.CreateLine(90, 0, 720, 2);

        pageHeaderBand.Controls.AddRange(new XRControl[]
        {
            instituteTextLabel,
            departmentTextLabel,
            addressTextLabel,
            appDateLabel,
            appFunctionNameLabel,
            appNameLabel,
            appDateFormatLabel,
            projectIdLine,
        });

        // A height of 100 leaves room just past the divider at 90, and nothing sits below it in
        // this variant.
        pageHeaderBand.HeightF = 100;
        pageHeaderBand.Name = "PageHeader";

        return pageHeaderBand;
    }

    /// <summary>
    /// Takes DateTime.Now.Date, so the time of day is dropped and the date comes from the machine's
    /// local clock. The string argument is the selected date format, handed on to ToEvreraDate.
    /// </summary>
    internal static string FormatCurrentDate(string sampleLabelString)
    {
        var dateTime = DateTime.Now;
        return dateTime.Date.ToEvreraDate(sampleLabelString);
    }
}
