/*
 * Builds a DevExpress banded grid from the view model's displayed timepoints when the control
 * loads. It first adds a marker band and a static band, chosen by the multi-transplant flag, then
 * one band per timepoint with one decimal column per sample, keyed by its SampleID string. Each
 * sample column gets a custom total summary; when the grid finalizes that summary, the sample is
 * found again by SampleID and shown as "SMU: Yes" or "SMU: No". If the DataContext is not this
 * view model when Loaded fires, the grid is left empty.
 */
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
	public partial class MonitoringDetailsTableUninformative : UserControl
	{
		private MonitoringDetailsViewModel _ViewModel;

		/// <summary>
		/// One settings instance, centring cell content, is shared by every generated column and by
		/// both static bands.
		/// </summary>
		private TextEditSettings textEditSettings { get; set; }

		public MonitoringDetailsTableUninformative()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_ViewModel = (base.DataContext as MonitoringDetailsViewModel);
			textEditSettings = new TextEditSettings
			{
				HorizontalContentAlignment = EditSettingsHorizontalAlignment.Center
			};
			// Clearing the bands and summaries first keeps a repeated Loaded event from adding
			// duplicate bands and summary items.
			GridControl1.Bands.Clear();
			GridControl1.TotalSummary.Clear();
			BuildGrid();
		}

		private void BuildGrid()
		{
			if (!HasTimepoints())
			{
				return;
			}
			if (_ViewModel.MultiTransplantTimepoint)
			{
				AddMultiTransplantBands();
			}
			else
			{
				AddSingleTransplantBands();
			}
			foreach (TimepointSO timepoint in _ViewModel.DisplayedTimepoints)
			{
				GridControlBand gridControlBand = new GridControlBand
				{
					Name = ("TP" + timepoint.Name),
					Header = timepoint.Name,
					HorizontalHeaderContentAlignment = HorizontalAlignment.Center
				};
				foreach (MonitoringSampleSO sample in timepoint.MonitoringSamples)
				{
					// FieldName is the SampleID string, and the summary item below and FindSample
					// match on that same string, so all three must use the same format.
					GridColumn item = new GridColumn
					{
						FieldName = sample.SampleID.ToString(),
						Header = sample.Category.ID,
						UnboundType = UnboundColumnType.Decimal,
						IsSmart = true,
						HorizontalHeaderContentAlignment = HorizontalAlignment.Center,
						EditSettings = textEditSettings
					};
					gridControlBand.Columns.Add(item);
					GridSummaryItemCollection totalSummary = GridControl1.TotalSummary;
					GridSummaryItem gridSummaryItem = new GridSummaryItem
					{
						SummaryType = SummaryItemType.Custom,
						Tag = "SMU",
						FieldName = sample.SampleID.ToString()
					};
					totalSummary.Add(gridSummaryItem);
				}
				GridControl1.Bands.Add(gridControlBand);
			}
		}

		private bool HasTimepoints()
		{
			if (_ViewModel == null)
			{
				return false;
			}
			if (_ViewModel.DisplayedTimepoints == null)
			{
				return false;
			}
			return _ViewModel.DisplayedTimepoints.Count != 0;
		}

		private void AddSingleTransplantBands()
		{
			GridControl1.Bands.Add(GridColumnGenerator.GenerateMarkerBand(textEditSettings));
			GridControl1.Bands.Add(GridColumnGenerator.GenerateStaticColumnsForSingleTransplant(textEditSettings));
		}

		private void AddMultiTransplantBands()
		{
			GridControl1.Bands.Add(GridColumnGenerator.GenerateMarkerBand(textEditSettings));
			GridControl1.Bands.Add(GridColumnGenerator.GenerateStaticColumnsForMultiTransplant(textEditSettings));
		}

		private void OnCustomSummary(object sender, CustomSummaryEventArgs e)
		{
			string fieldName = ((GridSummaryItem)e.Item).FieldName;
			GeteSampleMixup(e, fieldName);
		}

		private void GeteSampleMixup(CustomSummaryEventArgs e, string fieldName)
		{
			// Only the Finalize step sets a value; the total comes from the sample's flag, not
			// from the row values.
			if (e.SummaryProcess != CustomSummaryProcess.Finalize)
			{
				return;
			}
			MonitoringSampleSO monitoringSampleSO = FindSample(fieldName);
			if (monitoringSampleSO != null)
			{
				e.TotalValue = ((!monitoringSampleSO.HasPossibleMixup.Value) ? "SMU: No" : "SMU: Yes");
			}
		}

		/// <summary>
		/// Scans every timepoint's samples in order and returns the first SampleID match, or null
		/// when none matches or the scan throws; on null the summary stays unset.
		/// </summary>
		private MonitoringSampleSO FindSample(string sampleId)
		{
			try
			{
				foreach (TimepointSO timepoint in _ViewModel.DisplayedTimepoints)
				{
					foreach (MonitoringSampleSO sample in timepoint.MonitoringSamples)
					{
						if (sample.SampleID.ToString() == sampleId)
						{
							return sample;
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}
	}
}
