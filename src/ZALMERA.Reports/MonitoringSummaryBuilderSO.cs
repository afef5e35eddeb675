/*
 * Builds the timepoint summary section of a DevExpress report. The section has a heading band and
 * a table with one header row plus one row per monitoring sample of the given timepoint. Each
 * sample row shows the category, the average chimerism text for the selected individual and three
 * status icons. CreateMonitoringSummaryReport is the entry point and asks
 * BuildMonitoringTimepointSummaryTableBySO for the table. That method calls
 * MonitoringSummaryAverageChimerismCalculationSO once per sample and the icon converters three
 * times per sample. The selected individual decides both the header texts and which average is
 * shown, and every call works only from its arguments and returns newly created bands and cells.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports.BuildersSO;

/// <summary>
/// Holds only static methods and no fields, so nothing carries over from one report to the next.
/// Only CreateMonitoringSummaryReport is public, so code outside the class reaches the table
/// builder and the chimerism formatter only through it. That method builds the heading band first
/// and the table second, then adds them to the DetailReportBand as the group header followed by the
/// detail band. The heading band is 40 high and holds a label 390 by 25 placed at a top of 10, so
/// the label ends at 35 and leaves 5 below it before the table starts.
/// </summary>
internal class
    MonitoringSummaryReportBuilder
{
    /// <summary>
    /// Returns a DetailReportBand whose group header is marked RepeatEveryPage, so the "Timepoint
    /// summary" heading is printed again on each page the table spills onto. bandWidth is passed
    /// through unchanged and becomes both the table width and the basis for the column widths. The
    /// table is built once here, so the band reflects timepoint as it is at call time.
    /// </summary>
    public static DetailReportBand
        CreateMonitoringSummaryReport ( TimepointSO           timepoint
                                      , ApplicationSettingsSO settings
                                      , SelectedIndividual    selectedIndividual
                                      , float                 bandWidth   ) { var groupHeader           = new GroupHeaderBand { Name      = "GroupHeaderMonitoringSummary",
                                                                                                                                HeightF    = 40f };
                                                                                       //
                                                                                       groupHeader.Controls.Add ( ReportCellFactory.CreateLabel ( "Timepoint summary",
                                                                                                                                                  ReportTheme.SegoeUi12Bold,
                                                                                                                                                  new SizeF ( 390f, 25f ),
                                                                                                                                                  new PointFloat ( 0f, 10f ),
                                                                                                                                                  0f,
                                                                                                                                                  BorderSides.None,
                                                                                                                                                  TextAlignment.MiddleLeft ));
                                                                                       //
                                                                                       groupHeader.RepeatEveryPage = true;
                                                                                       //
                                                                                       var detailMonitoringTimepointSummaryTable = new DetailBand { Name = "DetailMonitoringSummaryTable" };
                                                                                       //
                                                                                       detailMonitoringTimepointSummaryTable.Controls.Add ( BuildMonitoringTimepointSummaryTableBySO ( timepoint,
                                                                                                                                                                                       settings,
                                                                                                                                                                                       selectedIndividual,
                                                                                                                                                                                       bandWidth ));
                                                                                       //
                                                                                       var reportMonitoringSummary = new DetailReportBand { Name = "DetailReportMonitoringSummary" };
                                                                                       //
                                                                                       reportMonitoringSummary.Bands.AddRange ( new Band[] { groupHeader, detailMonitoringTimepointSummaryTable } );
                                                                                       //
                                                                                       return reportMonitoringSummary; }  static XRTable
        BuildMonitoringTimepointSummaryTableBySO ( TimepointSO           timepoint
                                                 , ApplicationSettingsSO settings
                                                 , SelectedIndividual    selectedIndividual
                                                 , float                 bandWidth   ) { var headers = ReportStrings.GetTimepointSummaryTableHeadersSO ( selectedIndividual );
                                                                                         //
                                                                                         var cellWidth = bandWidth / 5;
                                                                                         //
                                                                                         var timepointSummaryTable = new XRTable ();
                                                                                         //
                                                                                         timepointSummaryTable.BeginInit ();
                                                                                         // 
                                                                                         timepointSummaryTable.LocationF = new PointFloat ( 0f, 0f );
                                                                                         //
                                                                                         timepointSummaryTable.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
                                                                                         //
                                                                                         var tableHeaderRow = new XRTableRow { };
                                                                                         //
                                                                                         foreach ( var header in headers )
                                                                                         {
                                                                                             // Declared without a value because the two branches
                                                                                             // below build the cell in different ways. C#
                                                                                             // requires it to be assigned on every path before
                                                                                             // the Cells.Add call, so any new branch added to
                                                                                             // this if must also assign headerCell or the method
                                                                                             // will not compile. One cell is created per header
                                                                                             // string, so the header row has as many cells as
                                                                                             // headers holds. Each cell is still cellWidth, a
                                                                                             // fifth of bandWidth, whatever that count is, and
                                                                                             // the table's WidthF is set to bandWidth only after
                                                                                             // all rows are added, before EndInit closes the
                                                                                             // BeginInit call made above.
                                                                                             XRTableCell  headerCell;
                                                                                             // The test uses C# string equality, which is ordinal
                                                                                             // and case-sensitive. Only a header that is exactly
                                                                                             // Category takes this branch, and a header spelled
                                                                                             // category or given in other text falls through to
                                                                                             // CreateTitleCell instead. The matching header gets
                                                                                             // a text cell with the same font name, size, left
                                                                                             // alignment, height of 16 and right border that each
                                                                                             // sample row uses for its category cell. That way
                                                                                             // the first column's heading and its values share
                                                                                             // one look, which the other headings do not.
                                                                                             if ( header == "Category" )
                                                                                             {
                                                                                                 // The arguments match those of the category cell in
                                                                                                 // each sample row below, apart from the text. The
                                                                                                 // padding set just after this call is 3 on the left
                                                                                                 // at 96 dpi, while the sample category cells get 5,
                                                                                                 // so the heading text starts slightly further left
                                                                                                 // than the category IDs under it. The trailing 0 is
                                                                                                 // passed the same way in every CreateTextCell call
                                                                                                 // in this file.
                                                                                                 headerCell = ReportCellFactory.CreateTextCell ( header,
                                                                                                                                                 cellWidth,
                                                                                                                                                 "AvenirNext LT Pro Regular",
                                                                                                                                                 10f,
                                                                                                                                                 FontStyle.Regular,
                                                                                                                                                 TextAlignment.MiddleLeft,
                                                                                                                                                 16f,
                                                                                                                                                 BorderSides.Right,
                                                                                                                                                 0 );
                                                                                                 //
                                                                                                 headerCell.Padding = new PaddingInfo ( 3f, 0f, 0f, 0f, 96f );
                                                                                             }
                                                                                             else
                                                                                             {
                                                                                                 // Every header other than exactly Category goes
                                                                                                 // here. Only the text and cellWidth are passed, so
                                                                                                 // the font, height and borders of these headings are
                                                                                                 // decided inside CreateTitleCell and not in this
                                                                                                 // file. A change to how these headings look
                                                                                                 // therefore has to be made there, while a change to
                                                                                                 // the Category heading has to be made in the branch
                                                                                                 // above.
                                                                                                 headerCell = ReportCellFactory.CreateTitleCell ( header, cellWidth );
                                                                                             }
                                                                                             //
                                                                                             tableHeaderRow.Cells.Add ( headerCell );
                                                                                         }
                                                                                         //
                                                                                         timepointSummaryTable.Rows.Add ( tableHeaderRow );
                                                                                         //
                                                                                         foreach ( var monitoringSample in timepoint.MonitoringSamples )
                                                                                         {
                                                                                             // Cells are added in a fixed order: category,
                                                                                             // average chimerism, mix-up icon, noise icon,
                                                                                             // clean-reads icon. This order has to match the
                                                                                             // header order returned for selectedIndividual, or
                                                                                             // values end up under the wrong heading. Each cell
                                                                                             // is cellWidth wide, which is bandWidth / 5. For
                                                                                             // example, a band width of 650 gives five columns of
                                                                                             // 130. If timepoint has no monitoring samples, the
                                                                                             // table holds only the header row.
                                                                                             var tableSampleRow = new XRTableRow ();
                                                                                             //
                                                                                             var categoryIDCell = ReportCellFactory.CreateTextCell ( monitoringSample.Category.ID,
                                                                                                                                                     cellWidth,
                                                                                                                                                     "AvenirNext LT Pro Regular",
                                                                                                                                                     10f,
                                                                                                                                                     FontStyle.Regular,
                                                                                                                                                     TextAlignment.MiddleLeft,
                                                                                                                                                     16f,
                                                                                                                                                     BorderSides.Right,
                                                                                                                                                     0 );
                                                                                             //
                                                                                             categoryIDCell.Padding = new PaddingInfo ( 5f, 0f, 0f, 0f, 96f );
                                                                                             //
                                                                                             tableSampleRow.Cells.Add ( categoryIDCell );
                                                                                             //
                                                                                             var averageChimerism = MonitoringSummaryAverageChimerismCalculationSO ( settings,
                                                                                                                                                                     selectedIndividual,
                                                                                                                                                                     monitoringSample );
                                                                                             //
                                                                                             var averageChimerismCell = ReportCellFactory.CreateTextCell ( averageChimerism,
                                                                                                                                                           cellWidth,
                                                                                                                                                           ReportTheme.SegoeUi10Bold.Name,
                                                                                                                                                           ReportTheme.SegoeUi10Bold.Size,
                                                                                                                                                           ReportTheme.SegoeUi10Bold.Style,
                                                                                                                                                           TextAlignment.MiddleCenter,
                                                                                                                                                           16f,
                                                                                                                                                           BorderSides.Right,
                                                                                                                                                           0 );
                                                                                             //
                                                                                             tableSampleRow.Cells.Add ( averageChimerismCell );
                                                                                             //
                                                                                             var mixupIcon = SampleIconConverters.ConvertSampleHasPossibleMixupToIcon ( monitoringSample );
                                                                                             //
                                                                                             if ( mixupIcon.ImageSource == null )
                                                                                                 mixupIcon = null;
                                                                                             //
                                                                                             var tableSampleCellMixup = ReportCellFactory.CreatePictureOrBlankCell ( mixupIcon,
                                                                                                                                                                     cellWidth,
                                                                                                                                                                     16f,
                                                                                                                                                                     BorderSides.Right );
                                                                                             //
                                                                                             tableSampleRow.Cells.Add ( tableSampleCellMixup );
                                                                                             //
                                                                                             var monitorIconTimePointNoise = SampleIconConverters.ConvertAverageNoiseToIcon ( monitoringSample,
                                                                                                                                                                              selectedIndividual ); 
                                                                                             //
                                                                                             if ( monitorIconTimePointNoise.ImageSource == null )
                                                                                                 monitorIconTimePointNoise = null;
                                                                                             //
                                                                                             var monitorIconTimePointNoiseCell = ReportCellFactory.CreatePictureOrBlankCell ( monitorIconTimePointNoise,
                                                                                                                                                                              cellWidth,
                                                                                                                                                                              16f,
                                                                                                                                                                              BorderSides.Right );
                                                                                             //
                                                                                             tableSampleRow.Cells.Add ( monitorIconTimePointNoiseCell );
                                                                                             //
                                                                                             var monitorIconTimePointCleanReads = SampleIconConverters.ConvertAverageCleanReadsToIcon ( monitoringSample,
                                                                                                                                                                                        selectedIndividual ); 
                                                                                             //
                                                                                             if ( monitorIconTimePointCleanReads.ImageSource == null )
                                                                                                 monitorIconTimePointCleanReads = null;
                                                                                             //
                                                                                             var monitorIconTimePointCleanReadsCell = ReportCellFactory.CreatePictureOrBlankCell ( monitorIconTimePointCleanReads,
                                                                                                                                                                                   cellWidth,
                                                                                                                                                                                   16f,
                                                                                                                                                                                   BorderSides.Right );
                                                                                             //
                                                                                             tableSampleRow.Cells.Add ( monitorIconTimePointCleanReadsCell );
                                                                                             //
                                                                                             timepointSummaryTable.Rows.Add ( tableSampleRow );
                                                                                         }
                                                                                         //
                                                                                         timepointSummaryTable.WidthF = bandWidth;
                                                                                         //
                                                                                         timepointSummaryTable.EndInit();
                                                                                         //
                                                                                         return timepointSummaryTable;
                                                                                     }
    /// <summary>
    /// Returns the average chimerism for the selected individual as display text, formatted to the
    /// number of decimals set in settings. Every branch yields a string, so the table cell never
    /// receives null from here.
    /// </summary>
    static string
        MonitoringSummaryAverageChimerismCalculationSO ( ApplicationSettingsSO settings
                                                       , SelectedIndividual    individual
                                                       , MonitoringSampleSO    sample   )  { float average;
                                                                                             //
                                                                                             switch ( individual )
                                                                                             {
                                                                                                 // Donor1 has no body of its own and falls through to
                                                                                                 // the Donor case, so both values read
                                                                                                 // AVGChimerismForDonor1 and give the same text for a
                                                                                                 // given sample. Either one reports the first donor's
                                                                                                 // average, formatted with
                                                                                                 // SelectedNumberOfDecimalPoints from settings. For
                                                                                                 // example, with that setting at 2, choosing Donor or
                                                                                                 // Donor1 yields the same string for the same sample,
                                                                                                 // whatever ToEvreraFloat makes of that number.
                                                                                                 case SelectedIndividual.Donor1:
                                                                                                 // Shares its return with Donor1. Unlike the Donor2
                                                                                                 // case, the property goes straight to ToEvreraFloat
                                                                                                 // with no ?? step first, so any handling of a
                                                                                                 // special value happens inside that call and not
                                                                                                 // here.
                                                                                                 case SelectedIndividual.Donor:
                                                                                                     // This returns directly, without using the local
                                                                                                     // average, so the shared formatting call at the end
                                                                                                     // only runs for the Donor2 case.
                                                                                                     return sample.AVGChimerismForDonor1.ToEvreraFloat ( settings.SelectedNumberOfDecimalPoints );
            
                                                                                                 // This is the only case that leaves the switch
                                                                                                 // instead of returning, so it is the only one that
                                                                                                 // reaches the shared return at the end of the
                                                                                                 // method. For example, if AVGChimerismForDonor2
                                                                                                 // holds 12.5, average becomes 12.5, and if it holds
                                                                                                 // null, average becomes NaN. In both cases the float
                                                                                                 // then goes through ToEvreraFloat with the same
                                                                                                 // decimal setting as the other donor cases.
                                                                                                 case SelectedIndividual.Donor2:
                                                                                                     // A missing value becomes NaN. That way the nullable
                                                                                                     // is turned into a plain float before the shared
                                                                                                     // ToEvreraFloat call, instead of being passed on
                                                                                                     // as null.
                                                                                                     average = sample.AVGChimerismForDonor2 ?? float.NaN;
                                                                                                     // Leaving the switch here is what lets the final
                                                                                                     // return run. C# definite assignment accepts the use
                                                                                                     // of average there only because every path that
                                                                                                     // reaches it passes through this case, which sets
                                                                                                     // it. A new case that breaks instead of returning
                                                                                                     // must also assign average, or the method stops
                                                                                                     // compiling.
                                                                                                     break;
            
                                                                                                 // The recipient's average is read from its own
                                                                                                 // property and formatted at once, in the same way as
                                                                                                 // the donor cases that return early. There is no
                                                                                                 // fallback to NaN in this branch, so the text
                                                                                                 // depends only on that property's value and the
                                                                                                 // decimal setting.
                                                                                                 case SelectedIndividual.Recipient:
                                                                                                     // Returning here skips the local average entirely,
                                                                                                     // so this value never goes through the NaN
                                                                                                     // substitution used for Donor2. Here, as in every
                                                                                                     // ToEvreraFloat call in this method, settings is
                                                                                                     // read only for SelectedNumberOfDecimalPoints.
                                                                                                     return sample.AVGChimerismForRecipient.ToEvreraFloat ( settings.SelectedNumberOfDecimalPoints );
            
                                                                                                 // Catches every SelectedIndividual value not named
                                                                                                 // above, including an integer cast to the enum that
                                                                                                 // matches no member. Such a value still yields a
                                                                                                 // string, so the table shows NaN text instead of
                                                                                                 // stopping the report. That text does not depend on
                                                                                                 // the sample, so every sample row of the timepoint
                                                                                                 // shows the same value in its average column.
                                                                                                 default:
                                                                                                     // This uses plain ToString, not ToEvreraFloat, so
                                                                                                     // the decimal-places setting does not apply. The
                                                                                                     // text comes from the current culture's NaN symbol.
                                                                                                     return float.NaN.ToString ();
                                                                                             }
                                                                                             //
                                                                                             return average.ToEvreraFloat ( settings.SelectedNumberOfDecimalPoints ); }
}
