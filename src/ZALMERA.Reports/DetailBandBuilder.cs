/*
 * Builds DevExpress detail report bands that show Chimerism+ screening marker counts as a fixed
 * grid of labels, one band for each call. Each of the four static methods creates one DetailBand,
 * wraps it in a DetailReportBand, and places every XRLabel at an absolute position worked out from
 * a row pitch and a set of column widths. Every label comes from ReportCellFactory.CreateLabel,
 * with fonts from ReportTheme. The project and timepoint pairs differ only in where they read
 * data: projects read project.Screening, and timepoints read ScreeningProfile and
 * ScreeningProfileDisplayID. Each pair has a short summary band and a longer band that splits
 * informative counts by recipient, Donor1 and Donor2. No state is kept between calls, so each call
 * builds new controls.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;

/// <summary>
/// Holds only static factory methods, so callers need no instance and the order of calls does not
/// matter.
/// </summary>
internal class DetailBandBuilder
{
    #region Chimerism+ Screening

    /// <summary>
    /// Informatives for the Chimerism+ project report
    /// </summary>
    /// <param name="project">Project</param>
    /// <returns>Detail report object for the informatives</returns>
    public static DetailReportBand CreateProjectScreeningBand(ProjectChimPlus project, ApplicationConfiguration ApplicationConfiguration)
    {
        // Vertical pitch between rows, where row n sits at n * y; with 35 the rows start at 0, 35,
        // 70 and 105, and each 20-high label leaves a 15-unit gap below it.
        var y = 35F;
        // Column widths set the x positions: the west column runs from 0 to 355, the middle column
        // from 355 to 541, and the third column starts at 541.
        var width1 = 355F;
        var width2 = 186F;
        var westSize = new SizeF(width1, 20);
        var eastSize = new SizeF(width2, 20);

        var detail = new DetailBand();

        // The Bands initializer adds detail to the wrapper, so labels added to detail later still
        // appear in the returned report.
        DetailReportBand detailReport = new DetailReportBand()
        {
            Name = "DetailReport",
            Bands = { detail },
        };

        XRLabel infoHeaderText = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, westSize,
            new PointFloat(0, 0), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The left column puts a caption on row 1 and its value on row 2; the middle and right
        // columns follow the same caption-above-value pattern.
        XRLabel screeningIdDescriptionText = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // project.Screening is dereferenced without a check, so it must be non-null or this line
        // throws a NullReferenceException.
        XRLabel screeningIdText = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, westSize,
            new PointFloat(0, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel availableInformativesHeader = ReportCellFactory.CreateLabel("Available Informative markers", ReportTheme.SegoeUi10Regular, eastSize,
            new PointFloat(width1, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Counts become text through ToString with the current culture, so no extra formatting or
        // padding is applied.
        XRLabel availableInformativesMarkers = ReportCellFactory.CreateLabel(project.Screening.TotalInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel additionalInformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, eastSize,
            new PointFloat(width1 + width2, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The value sits at x = 355 + 186 + 3 = 544, which is 3 units to the right of its caption
        // at 541.
        XRLabel additionalInformativeText = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1 + width2 + 3, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The kit name from the configuration takes row 3 (y = 105), under the screening id block.
        XRLabel usedProcessText = ReportCellFactory.CreateLabel($"Used kit: {ApplicationConfiguration.UsedKit}", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Name = "Detail";
        detail.Controls.AddRange([infoHeaderText, screeningIdDescriptionText, screeningIdText, availableInformativesHeader,
                                  availableInformativesMarkers, additionalInformative, additionalInformativeText, usedProcessText]);
        // The lowest label ends at 105 + 20 = 125, so a height of 140 leaves 15 units of space
        // below the kit line.
        detail.HeightF = 140;
        detail.Name = "Detail1";

        return detailReport;
    }

    /// <summary>
    /// Informatives for the Chimerism+ project report per recipient and donor
    /// </summary>
    /// <param name="project">Project</param>
    /// <returns>Detail report object for the informatives</returns>
    public static DetailReportBand CreateProjectInformativeBand(ProjectChimPlus project, ApplicationConfiguration ApplicationConfiguration)
    {
        // A tighter pitch of 25 fits six rows (0, 25, 50, 75, 100, 125) for the per-donor
        // breakdown.
        var y = 25F;
        var width1 = 360F;
        var width2 = 100F;
        var width3 = 80F;

        var westSize = new SizeF(width1, 20);
        var eastSize = new SizeF(width2, 20);
        var infoSize = new SizeF(width3, 20);
        // These sums are the x positions of later columns: counts start at 360 + 100 = 460, and
        // the uninformative block starts at 460 + 80 = 540.
        var width1And2 = width1 + width2;
        var width1And2And3 = width1 + width2 + width3;

        // Headers that span a name column and a count column use this width, 100 + 80 = 180.
        var footerWidth = width2 + width3;
        var footerSize = new SizeF(footerWidth, 20);

        var detail = new DetailBand();

        DetailReportBand detailReport = new DetailReportBand()
        {
            Name = "DetailReport",
            Bands = { detail },
        };

        XRLabel infoHeaderText = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, westSize,
            new PointFloat(0, 0), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel screeningIdDescriptionText = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel screeningIdText = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, westSize,
            new PointFloat(0, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // Spans x = 360 to 540, so it sits above both the Recipient/Donor names and their counts.
        XRLabel informativesHeader = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, footerSize,
            new PointFloat(width1, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // Rows 2 to 4 each pair a bold 100-wide name at x = 360 with an 80-wide count at x = 460.
        XRLabel recipientHeader = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel recipientText = ReportCellFactory.CreateLabel(project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel donor1Header = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel donor1Text = ReportCellFactory.CreateLabel(project.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel donor2Header = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 4 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel donor2Text = ReportCellFactory.CreateLabel(project.Screening.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 4 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The uninformative caption and value start at x = 540, right after the count column, and
        // reuse the 180-wide footer size.
        XRLabel additionalInformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, footerSize,
            new PointFloat(width1And2And3, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel additionalInformativeText = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, footerSize,
            new PointFloat(width1And2And3, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);



        // The kit line drops to row 5 (y = 125), below the Donor2 row at 100.
        XRLabel usedProcessText = ReportCellFactory.CreateLabel($"Used kit: {ApplicationConfiguration.UsedKit}", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 5 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Name = "Detail";
        detail.Controls.AddRange([infoHeaderText, screeningIdDescriptionText, screeningIdText, informativesHeader,
                                  recipientHeader, recipientText, donor1Header, donor1Text, donor2Header, donor2Text,
                                  additionalInformative, additionalInformativeText, usedProcessText]);
        // The kit label ends at 125 + 20 = 145, so a height of 165 leaves 20 units below it.
        detail.HeightF = 165;
        detail.Name = "Detail1";

        return detailReport;
    }
    #endregion
    #region Chimerism+ Timepoint

    /// <summary>
    /// Informatives for the Chimerism+ timepoint report
    /// </summary>
    /// <param name="project">Project</param>
    /// <returns>Detail report object for the informatives</returns>
    public static DetailReportBand CreateTimepointScreeningBand(TimepointChimPlus project, ApplicationConfiguration ApplicationConfiguration)
    {
        // Uses the same grid as the project summary band (pitch 35, columns 355 and 186), but it
        // reads a TimepointChimPlus.
        var y = 35F;
        var width1 = 355F;
        var width2 = 186F;
        var westSize = new SizeF(width1, 20);
        var eastSize = new SizeF(width2, 20);

        var detail = new DetailBand();

        DetailReportBand detailReport = new DetailReportBand()
        {
            Name = "DetailReport",
            Bands = { detail },
        };

        XRLabel infoHeaderText = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, westSize,
            new PointFloat(0, 0), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The 1.1 and 2.1 factors give 38.5 and 73.5, so the left column sits 3.5 units lower than
        // the middle and right columns at 35 and 70.
        XRLabel screeningIdDescriptionText = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 1.1F * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The display id comes from its own property on the timepoint, while the counts below come
        // from project.ScreeningProfile.
        XRLabel screeningIdText = ReportCellFactory.CreateLabel(project.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, westSize,
            new PointFloat(0, 2.1F * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel availableInformativesHeader = ReportCellFactory.CreateLabel("Available Informative markers", ReportTheme.SegoeUi10Regular, eastSize,
            new PointFloat(width1, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Turning off wrapping keeps the long caption on one line inside its 186-wide, 20-high
        // cell instead of breaking it onto a second line.
        availableInformativesHeader.WordWrap = false;

        // project.ScreeningProfile must be non-null for this and the later count labels.
        XRLabel availableInformativesMarkers = ReportCellFactory.CreateLabel(project.ScreeningProfile.TotalInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel additionalInformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, eastSize,
            new PointFloat(width1 + width2, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Placed at 544, 3 units right of its caption at 541, as in the project summary band.
        XRLabel additionalInformativeText = ReportCellFactory.CreateLabel(project.ScreeningProfile.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1 + width2 + 3, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Row 3 at y = 105 still clears the shifted screening id, which ends at 73.5 + 20 = 93.5.
        XRLabel usedProcessText = ReportCellFactory.CreateLabel($"Used kit: {ApplicationConfiguration.UsedKit}", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Controls.AddRange([infoHeaderText, screeningIdDescriptionText, screeningIdText, availableInformativesHeader,
                                  availableInformativesMarkers, additionalInformative, additionalInformativeText, usedProcessText]);
        // Matches the project summary band, leaving 15 units below the kit label, which ends at
        // 125.
        detail.HeightF = 140;
        detail.Name = "Detail1";

        return detailReport;
    }

    /// <summary>
    /// Informatives for the Chimerism+ timepoint report per recipient and donor
    /// </summary>
    /// <param name="project">Project</param>
    /// <returns>Detail report object for the informatives</returns>
    public static DetailReportBand CreateTimepointInformativeBand(TimepointChimPlus project, ApplicationConfiguration ApplicationConfiguration)
    {
        // Mirrors the project informative band exactly (pitch 25, columns 360, 100 and 80), with
        // every value read from the timepoint.
        var y = 25F;
        var width1 = 360F;
        var width2 = 100F;
        var width3 = 80F;

        var westSize = new SizeF(width1, 20);
        var eastSize = new SizeF(width2, 20);
        var infoSize = new SizeF(width3, 20);
        // Same derived x positions as the project variant: 460 for counts and 540 for the
        // uninformative block.
        var width1And2 = width1 + width2;
        var width1And2And3 = width1 + width2 + width3;

        var footerWidth = width2 + width3;
        var footerSize = new SizeF(footerWidth, 20);

        var detail = new DetailBand();

        DetailReportBand detailReport = new DetailReportBand()
        {
            Name = "DetailReport",
            Bands = { detail },
        };

        XRLabel infoHeaderText = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, westSize,
            new PointFloat(0, 0), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel screeningIdDescriptionText = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The screening id label uses unshifted rows 1 and 2 here, unlike the summary timepoint
        // band.
        XRLabel screeningIdText = ReportCellFactory.CreateLabel(project.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, westSize,
            new PointFloat(0, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel informativesHeader = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, footerSize,
            new PointFloat(width1, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel recipientHeader = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Recipient, Donor1 and Donor2 counts all come from ScreeningProfile, which must be
        // non-null.
        XRLabel recipientText = ReportCellFactory.CreateLabel(project.ScreeningProfile.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel donor1Header = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel donor1Text = ReportCellFactory.CreateLabel(project.ScreeningProfile.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 3 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        XRLabel donor2Header = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, eastSize,
            new PointFloat(width1, 4 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel donor2Text = ReportCellFactory.CreateLabel(project.ScreeningProfile.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, infoSize,
            new PointFloat(width1And2, 4 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The uninformative caption and value start at x = 540 and span 180 units, ending at 720.
        XRLabel additionalInformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, footerSize,
            new PointFloat(width1And2And3, 1 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        XRLabel additionalInformativeText = ReportCellFactory.CreateLabel(project.ScreeningProfile.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, footerSize,
            new PointFloat(width1And2And3, 2 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);



        // The kit line is on row 5 (y = 125), under the Donor2 row.
        XRLabel usedProcessText = ReportCellFactory.CreateLabel($"Used kit: {ApplicationConfiguration.UsedKit}", ReportTheme.SegoeUi10Regular, westSize,
            new PointFloat(0, 5 * y), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Name = "Detail";
        detail.Controls.AddRange([infoHeaderText, screeningIdDescriptionText, screeningIdText, informativesHeader,
                                  recipientHeader, recipientText, donor1Header, donor1Text, donor2Header, donor2Text,
                                  additionalInformative, additionalInformativeText, usedProcessText]);
        // 165 leaves 20 units under the kit label, which ends at 145.
        detail.HeightF = 165;
        detail.Name = "Detail1";

        return detailReport;
    }
    #endregion
}
