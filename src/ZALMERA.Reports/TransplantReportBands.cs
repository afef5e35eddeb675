/*
 * Builds DevExpress detail report bands that show a transplant project's recipient and donor
 * details, one layout for a single donor and one for two donors. Both methods place caption and
 * value labels from ReportCellFactory on a fixed grid of three columns and 35-unit rows: a regular
 * caption sits on one row and its bold value on the row below. Values come from project.Screening,
 * and dates are formatted with settings.CultureSettings.SelectedDateFormat. The methods share no
 * state; each call returns a new band holding one DetailBand named "Detail22".
 */
using System;
using System.Drawing;
using System.Linq.Expressions;

using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Model;
using ZALMERA.Model.Enums;

/// <summary>
/// Static factory methods only; nothing is stored between calls, so the caller adds the returned
/// band to a report.
/// </summary>
class TransplantReportBands
{
    /// <summary>
    /// Recipient and Donor1 are cast to PersonChimPlus and dereferenced with no null check, so both
    /// must be present and of that type. Otherwise the cast throws InvalidCastException or the
    /// member access throws NullReferenceException before any band exists.
    /// </summary>
    public static DevExpress.XtraReports.UI.DetailReportBand CreateSingleDonorDetailBand(ZALMERA.Model.ModelChimPlus.ProjectChimPlus project, ZALMERA.Model.ApplicationSettingsChimPlus settings)
    {
        // Row n is placed at y = n * 35. With 20-unit-high labels, row 5 spans y 175 to 195, which
        // leaves 15 units between rows.
        float rowPitch = 35f;
        // Left column holds the recipient and donor identity rows 0 to 5.
        float leftColumnX = 0;
        // A 330-wide label at x 0 ends at 330, leaving a 30-unit gap before this column.
        float middleColumnX = 360;
        // A 100-wide label at x 360 ends at 460, well clear of this column.
        float rightColumnX = 570;

        // Width 330 is used for every left-column label, so long names or disease text wrap or
        // clip within that width.
        SizeF QS100 = new SizeF(330, 20);
        // Width 100 is used for the Mode, date value and Type cells.
        SizeF QS50 = new SizeF(100, 20);
        // Width 200 is used only for the "Transplantation date" caption. Starting at x 360 it ends
        // at 560, 10 units short of the right column.
        SizeF QS = new SizeF(200, 20);


        // The collection initializer adds a single DetailBand whose Controls and height are set
        // inline.
        var Lreportband2 = new DetailReportBand()
        {
            Bands = { new DetailBand() {
               // Left column: recipient name (rows 0 to 1), disease info (2 to 3), donor ID (4 to
               // 5). Middle column: mode (0 to 1), Donor1 transplantation date (4 to 5). Right
               // column: Donor1 transplantation type (4 to 5). Rows 2 and 3 stay empty in the
               // middle and right columns.
               Controls =
               {
                   ReportCellFactory.CreateLabel( "Recipient name", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 0*rowPitch)),
                   ReportCellFactory.CreateLabel(((PersonChimPlus)project.Screening.Recipient).FullName, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 1*rowPitch)),
                   ReportCellFactory.CreateLabel( "Disease info", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 2*rowPitch)),
                   ReportCellFactory.CreateLabel( ( (PersonChimPlus)project.Screening.Recipient).MoreInfo, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 3*rowPitch)),
                   ReportCellFactory.CreateLabel( "Donor Id", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( ((PersonChimPlus)project.Screening.Donor1).ID, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 5*rowPitch)),

                   ReportCellFactory.CreateLabel( "Mode", ReportTheme.SegoeUi10Regular,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 0*rowPitch)),
                   ReportCellFactory.CreateLabel( DisplayExtensions.DonorModeText( project.Screening.DualDonor), ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 1*rowPitch)),

                   ReportCellFactory.CreateLabel( "Transplantation date", ReportTheme.SegoeUi10Regular,
                        size:                         QS,
                        location:                            new PointFloat(middleColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 5*rowPitch)),

                   ReportCellFactory.CreateLabel( "Type", ReportTheme.SegoeUi10Regular,
                        size:                            QS50,
                        location:                            new PointFloat(rightColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor1.TransplantationType.ID, ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(rightColumnX, 5*rowPitch)),


                   ReportCellFactory.CreateLine( 220, 0, 720, 2), //horizontal line

               },
                HeightF=240,
                Name="Detail22"
            }}
        };
        // The band height of 240 exceeds the last label's bottom edge at 195, so the band keeps 45
        // units below the text.
        return Lreportband2;
    }

    /// <summary>
    /// Uses the same grid as the single-donor band and adds Donor2 on rows 6 and 7. Donor2 is read
    /// through ?. everywhere, so a missing second donor gives null label text instead of an
    /// exception. Recipient and Donor1 are still dereferenced without checks.
    /// </summary>
    public static DevExpress.XtraReports.UI.DetailReportBand CreateDualDonorDetailBand(ZALMERA.Model.ModelChimPlus.ProjectChimPlus project, ZALMERA.Model.ApplicationSettingsChimPlus settings)
    {
        // Same 35-unit pitch. Row 7 is at y 245 and its labels end at 265.
        float rowPitch = 35f;
        // Left column now runs through row 7 to hold the second donor ID.
        float leftColumnX = 0;
        // Middle column x 360, matching the single-donor layout.
        float middleColumnX = 360;
        // Right column x 570. It also sets the date caption width below.
        float rightColumnX = 570;

        // Width 330 for the left-column labels, as in the single-donor band.
        SizeF QS100 = new SizeF(330, 20);
        // Width 100 for the Mode, date and Type cells.
        SizeF QS50 = new SizeF(100, 20);
        // Width is 570 - 360 = 210, so the "Transplantation date" caption reaches exactly to the
        // right column. The single-donor band uses a fixed 200 instead.
        SizeF QSdate = new SizeF(rightColumnX-middleColumnX, 20);


        // Builds one DetailBand again. The height grows from 240 to 310 to fit the two extra rows.
        var Lreportband2 = new DetailReportBand()
        {
            Bands = { new DetailBand() {
               // Donor2 values sit on row 7 in all three columns, but only the left column has a
               // row 6 caption. The Date and Type captions on row 4 cover both donors. When Donor2
               // is null, the ?. chains end early, so the ID, date and type labels get null text.
               Controls =
               {
                   ReportCellFactory.CreateLabel( "Recipient name", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 0*rowPitch)),
                   ReportCellFactory.CreateLabel(((PersonChimPlus)project.Screening.Recipient).FullName, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 1*rowPitch)),

                   ReportCellFactory.CreateLabel( "Disease info", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 2*rowPitch)),
                   ReportCellFactory.CreateLabel( ( (PersonChimPlus)project.Screening.Recipient).MoreInfo, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 3*rowPitch)),
                   ReportCellFactory.CreateLabel( "Donor1 Id", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( ((PersonChimPlus)project.Screening.Donor1).ID, ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 5*rowPitch)),
                   ReportCellFactory.CreateLabel( "Donor2 Id", ReportTheme.SegoeUi10Regular,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 6*rowPitch)),
                   ReportCellFactory.CreateLabel( ((PersonChimPlus)project.Screening.Donor2)?.ID , ReportTheme.SegoeUi10Bold,
                        size:                         QS100,
                        location:                            new PointFloat(leftColumnX, 7*rowPitch)),

                   ReportCellFactory.CreateLabel( "Mode", ReportTheme.SegoeUi10Regular,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 0*rowPitch)),
                   ReportCellFactory.CreateLabel( DisplayExtensions.DonorModeText( project.Screening.DualDonor), ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 1*rowPitch)),

                   ReportCellFactory.CreateLabel( "Transplantation date", ReportTheme.SegoeUi10Regular,
                        size:                         QSdate,
                        location:                            new PointFloat(middleColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 5*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor2?.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(middleColumnX, 7*rowPitch)),

                   ReportCellFactory.CreateLabel( "Type", ReportTheme.SegoeUi10Regular,
                        size:                            QS50,
                        location:                            new PointFloat(rightColumnX, 4*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor1.TransplantationType.ID, ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(rightColumnX, 5*rowPitch)),
                   ReportCellFactory.CreateLabel( project.Screening.Donor2?.TransplantationType.ID, ReportTheme.SegoeUi10Bold,
                        size:                            QS50,
                        location:                            new PointFloat(rightColumnX, 7*rowPitch)),

                   ReportCellFactory.CreateLine( 290, 0, 720, 2), //horizontal line
               },
                HeightF=310,
                Name="Detail22"
            }}
        };
        // The band height of 310 leaves 45 units under the row 7 labels, which end at 265. This is
        // the same margin as the single-donor band.
        return Lreportband2;
    }



}
