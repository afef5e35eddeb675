/*
 * Builds the "Monitoring overview" section of a DevExpress report as one detail-report band. A
 * header band holds a title and a one-row column-heading table, a detail band holds a single table
 * with one row per monitoring sample, and a footer band holds a footnote and the patient sample
 * count. The heading and body tables read the same static column-width fields, so their columns
 * line up. The static CurrentTimepointName is reset at the start of each build, then read and
 * updated once per body row so that repeated timepoint details appear only on the first row of
 * each run.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports.BuildersSO;

internal class MonitoringReportBuilder2
{
  /// <summary>
  /// Name of the timepoint whose row was built last. It is static, so it is shared by every call in
  /// the process and lives between builds until CreateMonitoringDetailReport resets it.
  /// </summary>
  public static string CurrentTimepointName = string.Empty;
	/// <summary>
	/// Column widths in report units. Each width is used by both the heading cell and the body cell
	/// of its column, so a change moves both together. The ten widths add up to 710.
	/// </summary>
	public static float TimepointIdColumnWidth = 190f;
	public static float ScreeningProfileColumnWidth = 70f;
	public static float DnaSourceColumnWidth = 45f;
	public static float AnalysisDateColumnWidth = 100f;
	public static float DaysAfterColumnWidth = 50f;
	public static float CategoryColumnWidth = 60f;
	public static float ChimerismColumnWidth = 60f;
	public static float SmuColumnWidth = 40f;
	public static float NoiseColumnWidth = 40f;
	public static float CoverageColumnWidth = 55f;
	
  /// <summary>
  /// Builds the header, detail and footer bands, then wraps them in one DetailReportBand that is
  /// returned to the caller.
  /// </summary>
  public static DetailReportBand CreateMonitoringDetailReport(ProjectSO project, ApplicationSettingsSO ApplicationSettings, SelectedIndividual SelectedIndividual, float HeightOfSubreport)
	{
		// This reset makes the first body row of this report always show its timepoint details,
		// even when the previous build ended on a timepoint with the same name.
		MonitoringReportBuilder2.CurrentTimepointName = string.Empty;
		XRLabel label1 = ReportCellFactory.CreateLabel("Monitoring overview", ReportTheme.SegoeUi12Bold, new SizeF(300f, 25f), new DevExpress.Utils.PointFloat(0.0f, 0.0f), 0.0f, BorderSides.None, TextAlignment.MiddleLeft);
		GroupHeaderBand GroupHeaderMonitoringDetails = new GroupHeaderBand();
		GroupHeaderMonitoringDetails.Name = "GroupHeaderMonitoringDetails";
		GroupHeaderMonitoringDetails.HeightF = 40f;
		GroupHeaderBand groupHeaderBand = GroupHeaderMonitoringDetails;
		// The heading table sits at y=30, below the 25-high title, inside the 40-high header band.
		XRTable xrTable = MonitoringReportBuilder2.BuildMonitoringHead(SelectedIndividual);
		groupHeaderBand.Controls.Add(label1);
		groupHeaderBand.Controls.Add( xrTable);
		// The title and column headings are repeated on each page the table runs onto.
		groupHeaderBand.RepeatEveryPage = true;
		DetailBand detailBand2 = new DetailBand();
		detailBand2.Name = "DetailMonitoringDetailsTable";
		DetailBand detailBand3 = detailBand2;
		// All sample rows go into this one table, which is placed in a single detail band.
		XRTable xrTable1 = MonitoringReportBuilder2.BuildMonitoringTable(project, SelectedIndividual, ApplicationSettings);
		detailBand3.Controls.Add( xrTable1);
		XRLabel label2 = ReportCellFactory.CreateLabel("*Single transplant or multi transplant screening profile", ReportTheme.SegoeUi10Regular, new SizeF(350f, 20f), new DevExpress.Utils.PointFloat(0.0f, 0.0f), 0.0f, BorderSides.None, TextAlignment.MiddleLeft);
		// The footnote sits at y=0 and is 20 high. The count sits at y=50, and both fit inside the
		// 80-high footer.
		XRLabel label3 = ReportCellFactory.CreateLabel($"Total number of patient samples: {project.GetNumberOfSamples()}", ReportTheme.SegoeUi10Regular, new SizeF(300f, 20f), new DevExpress.Utils.PointFloat(0.0f, 50f), 0.0f, BorderSides.None, TextAlignment.MiddleLeft);
		GroupFooterBand GroupFooterMonitoringDetails = new GroupFooterBand();
		GroupFooterMonitoringDetails.Name = "GroupHeaderMonitoringDetails";
		GroupFooterMonitoringDetails.HeightF = 80f;
		GroupFooterBand groupFooterBand = GroupFooterMonitoringDetails;
		groupFooterBand.Controls.Add(label2);
		groupFooterBand.Controls.Add(label3);
		DetailReportBand detailReportBand = new DetailReportBand();
		detailReportBand.Name = "DetailReportMonitoringDetails";
		DetailReportBand subreportDetailReport = detailReportBand;
		subreportDetailReport.Bands.AddRange(new Band[2]
		{
		  detailBand3,
		  groupHeaderBand
		});
		subreportDetailReport.Bands.AddRange(new Band[1]
		{
		  groupFooterBand
		});
		return subreportDetailReport;
	}

	/// <summary>
	/// Heading cells are added in the same order as the body cells in BuildMonitoringTable. The
	/// chimerism heading is "%" plus the enum name, so Donor1 gives "%Donor1".
	/// </summary>
	private static XRTable BuildMonitoringHead(SelectedIndividual showMode)
	{
		XRTableRow row = new XRTableRow();
		XRTableCell cell1 = ReportCellFactory.CreateLeftTextCell("Timepoint Id", MonitoringReportBuilder2.TimepointIdColumnWidth);
		// This 3-unit left padding at 96 dpi matches the padding on the body's timepoint cell, so
		// the text in both rows starts at the same x.
		cell1.Padding = new PaddingInfo(3f, 0.0f, 0.0f, 0.0f, 96f);
		XRTableCell cell2 = ReportCellFactory.CreateCenterCell("Screening profile*", MonitoringReportBuilder2.ScreeningProfileColumnWidth);
		XRTableCell cell3 = ReportCellFactory.CreateCenterCell("DNA source", MonitoringReportBuilder2.DnaSourceColumnWidth);
		XRTableCell cell4 = ReportCellFactory.CreateCenterCell("Analysis date", MonitoringReportBuilder2.AnalysisDateColumnWidth);
		XRTableCell tableCell1 = ReportCellFactory.CreateCenterCell("Days after", MonitoringReportBuilder2.DaysAfterColumnWidth);
		XRTableCell tableCell2 = ReportCellFactory.CreateCenterCell("Category", MonitoringReportBuilder2.CategoryColumnWidth);
		XRTableCell cell5 = ReportCellFactory.CreateCenterCell("%" + showMode.ToString(), MonitoringReportBuilder2.ChimerismColumnWidth);
		XRTableCell tableCell3 = ReportCellFactory.CreateCenterCell("SMU", MonitoringReportBuilder2.SmuColumnWidth);
		XRTableCell tableCell4 = ReportCellFactory.CreateCenterCell("Noise", MonitoringReportBuilder2.NoiseColumnWidth);
		XRTableCell tableCell5 = ReportCellFactory.CreateCenterCell("Coverage", MonitoringReportBuilder2.CoverageColumnWidth);
		row.Cells.Add(cell1);
		row.Cells.Add(cell2);
		row.Cells.Add(cell3);
		row.Cells.Add(cell4);
		row.Cells.Add(tableCell1);
		row.Cells.Add(tableCell2);
		row.Cells.Add(cell5);
		row.Cells.Add(tableCell3);
		row.Cells.Add(tableCell4);
		row.Cells.Add(tableCell5);
		XRTable table = new XRTable();
	  table.BeginInit();
		table.LocationF = new DevExpress.Utils.PointFloat(0.0f, 30f);
		table.Borders = BorderSide.Bottom;
		table.Rows.Add(row);
		// AdjustSize fits the table to the widths of its cells before EndInit closes the batch of
		// changes.
		table.AdjustSize();
		table.EndInit();
		return table;
	}

	/// <summary>
	/// Walks every sample of every monitoring timepoint in enumeration order and adds one ten-cell
	/// row per sample. The first five cells describe the timepoint and the last five describe the
	/// sample.
	/// </summary>
	private static XRTable BuildMonitoringTable(
	  ProjectSO project,
	  SelectedIndividual showMode,
	  ApplicationSettingsSO settings)
	{
		XRTable xrTable = new XRTable();
	  xrTable.BeginInit();
		xrTable.LocationF = new DevExpress.Utils.PointFloat(0.0f, 0.0f);
		xrTable.Borders = BorderSide.Bottom;
		using (IEnumerator<TimepointSO> enumerator = project.Monitoring.MonitoringTimepoints.GetEnumerator())
		{
		  while (enumerator.MoveNext())
			{
				TimepointSO timepoint = enumerator.Current;
				using (IEnumerator<MonitoringSampleSO> enumerator1 = timepoint.MonitoringSamples.GetEnumerator())
				{
				  while (enumerator1.MoveNext())
					{
						MonitoringSampleSO monitoringSample = enumerator1.Current;
						XRTableRow row = new XRTableRow();
						// This call is made once for each sample, and each call advances
						// CurrentTimepointName. Only the first row of a run of same-name
						// timepoints gets the timepoint columns.
						if (MonitoringReportBuilder2.IsPatientDisplayed(timepoint))
						{
							XRTableCell nameCell = ReportCellFactory.CreateLeftTextCell(timepoint.Name, MonitoringReportBuilder2.TimepointIdColumnWidth);
							nameCell.Padding = new PaddingInfo(3f, 0.0f, 0.0f, 0.0f, 96f);
							row.Cells.Add(nameCell);
							row.Cells.Add(ReportCellFactory.CreateCenterCell(DisplayExtensions.MultiText(timepoint.MultiTransplantTimepoint), MonitoringReportBuilder2.ScreeningProfileColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(timepoint.DNASource.ID, MonitoringReportBuilder2.DnaSourceColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat, (CultureInfo) null), MonitoringReportBuilder2.AnalysisDateColumnWidth));
							string str;
							// For a multi-transplant timepoint the cell reads "first | second".
							// The second value is the whole days from the second transplant's date
							// to the timepoint date. For example, a timepoint dated 10 March and a
							// second transplant dated 1 March give "… | 9". With no second
							// transplant the cell reads "… | ".
							if (!timepoint.MultiTransplantTimepoint)
							{
								str = timepoint.DaysAfterTranplantation.ToString();
							}
							else
							{
								TransplantSO transplant2 = timepoint.ScreeningProfile?.Transplant2;
								string daysAfterTransplant2 = transplant2 != null
									? (timepoint.Date.Date - timepoint.ScreeningProfile.Transplant2.TransplantationDate.Date).Days.ToString()
									: string.Empty;
								str = $"{timepoint.DaysAfterTranplantation} | {daysAfterTransplant2}";
							}
							row.Cells.Add(ReportCellFactory.CreateCenterCell(str, MonitoringReportBuilder2.DaysAfterColumnWidth));
						}
						else
						{
							// Five empty cells keep the count at ten, so the sample cells that
							// follow still fall under the right headings.
							row.Cells.Add(ReportCellFactory.CreateLeftTextCell(string.Empty, MonitoringReportBuilder2.TimepointIdColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(string.Empty, MonitoringReportBuilder2.ScreeningProfileColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(string.Empty, MonitoringReportBuilder2.DnaSourceColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(string.Empty, MonitoringReportBuilder2.AnalysisDateColumnWidth));
							row.Cells.Add(ReportCellFactory.CreateCenterCell(string.Empty, MonitoringReportBuilder2.DaysAfterColumnWidth));
						}
						row.Cells.Add(ReportCellFactory.CreateCenterCell(monitoringSample.Category.ID, MonitoringReportBuilder2.CategoryColumnWidth));
						// The chimerism value for the selected individual is shown in bold,
						// centered, with a right border.
						row.Cells.Add(ReportCellFactory.CreateTextCell(MonitoringReportBuilder2.SetDecimalPlaces(showMode, settings, monitoringSample), MonitoringReportBuilder2.ChimerismColumnWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style, TextAlignment.MiddleCenter, 16f, BorderSides.Right, 0));
						// The converter returns a picture box even when there is no icon. A box
						// with no ImageSource is swapped for null before it is passed to the cell
						// factory, and the same is done for the noise and coverage icons.
						XRPictureBox mixUpSign = SampleIconConverters.ConvertSampleHasPossibleMixupToIcon(monitoringSample);
						if (mixUpSign.ImageSource == null)
						{
							mixUpSign = null;
						}
						row.Cells.Add(ReportCellFactory.CreatePictureOrBlankCell(mixUpSign, MonitoringReportBuilder2.SmuColumnWidth, 16f, BorderSides.Right));
						XRPictureBox noiseSign = SampleIconConverters.ConvertAverageNoiseToIcon(monitoringSample, showMode);
						if (noiseSign.ImageSource == null)
						{
							noiseSign = null;
						}
						// Only the noise column uses CreatePictureCellWithRules. The SMU and
						// coverage columns use CreatePictureOrBlankCell.
						row.Cells.Add(ReportCellFactory.CreatePictureCellWithRules(noiseSign, MonitoringReportBuilder2.NoiseColumnWidth, 16f, BorderSides.Right));
						XRPictureBox coverageSign = SampleIconConverters.ConvertAverageCleanReadsToIcon(monitoringSample, showMode);
						if (coverageSign.ImageSource == null)
						{
							coverageSign = null;
						}
						row.Cells.Add(ReportCellFactory.CreatePictureOrBlankCell(coverageSign, MonitoringReportBuilder2.CoverageColumnWidth, 16f, BorderSides.Right));
						xrTable.Rows.Add(row);
					}
				}
			}
		}
		xrTable.AdjustSize();
		xrTable.EndInit();
		return xrTable;
	}

	/// <summary>
	/// Returns true when CurrentTimepointName is empty or differs from this timepoint's name, and
	/// false when the two are equal. In every case it then stores this name. For names A, A, B, A
	/// it returns true, false, true, true. The match is by name only, so two different timepoints
	/// with the same name next to each other are shown as one run.
	/// </summary>
	private static bool IsPatientDisplayed(TimepointSO timepoint)
	{
		if (!string.IsNullOrEmpty(MonitoringReportBuilder2.CurrentTimepointName))
		{
	  switch (MonitoringReportBuilder2.CurrentTimepointName != timepoint.Name)
			{
				// false here means the stored name equals this timepoint's name, so this row is a
				// repeat.
				case false:
					MonitoringReportBuilder2.CurrentTimepointName = timepoint.Name;
					return false;
				default:
					MonitoringReportBuilder2.CurrentTimepointName = timepoint.Name;
					return true;
			}
		}
		else
		{
			MonitoringReportBuilder2.CurrentTimepointName = timepoint.Name;
			return true;
		}
	}

	/// <summary>
	/// Returns the average chimerism for the selected individual, formatted with the configured
	/// number of decimal places. Donor and Donor1 both read the Donor1 average, and any other value
	/// falls back to the recipient average.
	/// </summary>
	private static string SetDecimalPlaces(
	  SelectedIndividual showMode,
	  ApplicationSettingsSO settings,
	  MonitoringSampleSO measurement)
	{
		int digitsAfterDecimalPoint = settings.SelectedNumberOfDecimalPoints;
	  switch (showMode)
		{
		  case SelectedIndividual.Recipient:
				return measurement.AVGChimerismForRecipient.ToEvreraFloat(digitsAfterDecimalPoint);
		  case SelectedIndividual.Donor:
				return measurement.AVGChimerismForDonor1.ToEvreraFloat(digitsAfterDecimalPoint);
		  case SelectedIndividual.Donor1:
				return measurement.AVGChimerismForDonor1.ToEvreraFloat(digitsAfterDecimalPoint);
		  case SelectedIndividual.Donor2:
				// AVGChimerismForDonor2 is nullable. Reading .Value when it has no value throws
				// InvalidOperationException, so Donor2 mode expects every sample to carry this
				// average.
				float? nullable = measurement.AVGChimerismForDonor2;
				return nullable.Value.ToEvreraFloat(digitsAfterDecimalPoint);
			default:
				return measurement.AVGChimerismForRecipient.ToEvreraFloat(digitsAfterDecimalPoint);
		}
	}
}
