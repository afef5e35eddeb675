/*
 * Builds the left-fixed DevExpress grid bands for the monitoring-details grid: a band holding the
 * MarkerID column, and a genotype band with Recipient and Donor columns for one donor, or
 * Recipient, Donor1 and Donor2 columns for two. Each method creates a new band with its columns
 * already added. The caller's TextEditSettings object is assigned to every column built from it,
 * and all headers use one centered alignment.
 */
using System.Windows;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails
{
  public class GridColumnGenerator
  {
    /// <summary>
    /// Used for every band and column header here, so changing it realigns all headers built by
    /// this class at once.
    /// </summary>
    private const HorizontalAlignment cHorizontalHeaderContentAlignment = HorizontalAlignment.Center;
    /// <summary>
    /// Returns a one-column band bound to the MarkerID field; the same settings object passed in is
    /// assigned to its column.
    /// </summary>
    public static GridControlBand GenerateMarkerBand(TextEditSettings textEditSettings)
    {
      // The band header is empty and OverlayHeaderByChildren is set, so the MarkerID column header
      // fills the band's header area instead of a blank caption; fixed left keeps it in view
      // during horizontal scrolling.
      var markerBand = new GridControlBand
      {
        Name = "MarkerBand",
        Header = string.Empty,
        Fixed = FixedStyle.Left,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment,
        OverlayHeaderByChildren = true,
      };

      var markerIDColumn = new GridColumn
      {
        FieldName = "MarkerID",
        Header = "Marker Id",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment,
      };

      markerBand.Columns.Add(markerIDColumn);
      return markerBand;
    }
    /// <summary>
    /// Both genotype methods give the band Name "Type" and Header "Genotype" and differ only in the
    /// donor columns; this one binds RecipientGenotype and DonorGenotype.
    /// </summary>
    public static GridControlBand GenerateStaticColumnsForSingleTransplant(TextEditSettings textEditSettings)
    {
      var staticBand = new GridControlBand
      {
        Name = "Type",
        Header = "Genotype",
        Fixed = FixedStyle.Left,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };

      var recipientColumn = new GridColumn
      {
        FieldName = "RecipientGenotype",
        Header = "Recipient",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };

      var donorColumn = new GridColumn
      {
        FieldName = "DonorGenotype",
        Header = "Donor",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };
      // Columns are added Recipient first, then Donor, and are listed in the band in that order.
      staticBand.Columns.Add(recipientColumn);
      staticBand.Columns.Add(donorColumn);
      return staticBand;
    }
    /// <summary>
    /// Same band as the single-transplant form, but DonorGenotype is replaced by two columns bound
    /// to Donor1Genotype and Donor2Genotype.
    /// </summary>
    public static GridControlBand GenerateStaticColumnsForMultiTransplant(TextEditSettings textEditSettings)
    {
      var staticBand = new GridControlBand
      {
        Name = "Type",
        Header = "Genotype",
        Fixed = FixedStyle.Left,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };

      var recipientColumn = new GridColumn
      {
        FieldName = "RecipientGenotype",
        Header = "Recipient",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };

      var donorColumn1 = new GridColumn
      {
        FieldName = "Donor1Genotype",
        Header = "Donor1",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };

      var donorColumn2 = new GridColumn
      {
        FieldName = "Donor2Genotype",
        Header = "Donor2",
        EditSettings = textEditSettings,
        HorizontalHeaderContentAlignment = cHorizontalHeaderContentAlignment
      };
      staticBand.Columns.Add(recipientColumn);
      staticBand.Columns.Add(donorColumn1);
      staticBand.Columns.Add(donorColumn2);
      return staticBand;
    }
  }
}
