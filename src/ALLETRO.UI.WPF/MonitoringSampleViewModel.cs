/*
 * Edits a monitoring sample's marker list through per-marker copies, so marker changes stay off
 * the passed sample until a command decides its fate. The constructor stores the sample as both
 * the former and the current sample, then copies each marker into Markers. Submit writes the
 * copied list onto the current sample and places that sample in SampleToBeSentBack. Cancel places
 * the former sample there instead, whose marker list was never replaced.
 */
using System.Collections.Generic;
using System.Windows;
using ZALMERA.Model;
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;

namespace ALLETRO.UI.WPF
{
	#region MonitoringSampleViewModel
	public class MonitoringSampleViewModel : ViewModelBase
	{
		#region Private fields
		/// <summary>
		/// After construction this holds the same object as currentSample. Cancel relies on that
		/// object's Markers list being untouched, not on a separate copy of the sample.
		/// </summary>
		private MonitoringSampleV3 sample;
		private string selectedIndividual;
		private int numberOfDecimalPoints;
		private string name;
		private string path;
		private string comments;
		private bool dualDonorSample;
		private CellType cellType;
		private List<MonitoringSampleMarkerV3> markers;
		private MonitoringSampleV3 currentSample;
		private RelayCommand? cancel;
		private RelayCommand? submit;
		#endregion

		#region Private properties
		private MonitoringSampleV3 FormerSample
		{
			get => sample;
			set => sample = value;
		}
		#endregion

		#region Public properties
		public string SelectedIndividual
		{
			get => selectedIndividual;
			set
			{
				selectedIndividual = value;
				RaisePropertyChanged(nameof(SelectedIndividual));
			}
		}
		public int NumberOfDecimalPoints
		{
			get => numberOfDecimalPoints;
			set
			{
				numberOfDecimalPoints = value;
				RaisePropertyChanged(nameof(NumberOfDecimalPoints));
			}
		}
		public string Name
		{
			get => name;
			set => name = value;
		}
		public string Path
		{
			get => path;
			set => path = value;
		}
		public string Comments
		{
			get => comments;
			set => comments = value;
		}
		public bool DualDonorSample
		{
			get => dualDonorSample;
			set => dualDonorSample = value;
		}
		public CellType CellType
		{
			get => cellType;
			set => cellType = value;
		}
		public List<MonitoringSampleMarkerV3> Markers
		{
			get => markers;
			set => markers = value;
		}
		public MonitoringSampleV3 CurrentSample
		{
			get => currentSample; 
			set
			{
				currentSample = value;
				RaisePropertyChanged(nameof(CurrentSample));
			}
		}
		public RelayCommand? Cancel
		{
			get => cancel;
			set => cancel = value;
		}
		public RelayCommand? Submit
		{
			get => submit;
			set => submit = value;
		}
		public MonitoringSampleV3? SampleToBeSentBack;
		#endregion

		#region Constructor
		public MonitoringSampleViewModel(MonitoringSampleV3 sample, string selectedIndividual, int numberOfDecimalPoints)
		{
			// Set properties
			SelectedIndividual = selectedIndividual;
			NumberOfDecimalPoints = numberOfDecimalPoints;
			Cancel = new RelayCommand(CancelMonitoringSampleChanges);
			Submit = new RelayCommand(SendChangesToMonitoringManager);

			// Gives SampleToBeSentBack a fresh empty sample, so it is not null if neither command
			// runs.
			SampleToBeSentBack = new MonitoringSampleV3();

			FormerSample = sample;

			// Deep copy the markers list
			CopyMonitoringSampleMarkerV3(sample);

			CurrentSample = sample;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds a new list holding a new marker for each source marker, copying every listed
		/// property by assignment. An empty source list gives an empty Markers.
		/// </summary>
		private void CopyMonitoringSampleMarkerV3(MonitoringSampleV3 s)
		{
			Markers = new List<MonitoringSampleMarkerV3>();

			foreach (MonitoringSampleMarkerV3 m in s.Markers)
			{
				Markers.Add(new()
				{
					SNPID = m.SNPID,
					IsUsed = m.IsUsed,
					IsInformative = m.IsInformative,
					InformativeFor = m.InformativeFor,
					BNType= m.BNType,
					Chimerism= m.Chimerism,
					PossibleSampleMixup= m.PossibleSampleMixup,
					CombinedStat= m.CombinedStat,
					TOT_HITS= m.TOT_HITS,
					REF_HITS= m.REF_HITS,
					ALT_HITS= m.ALT_HITS,
					UNK_HITS= m.UNK_HITS,
					CONFL_HITS= m.CONFL_HITS
				});
			}
		}
		private void CancelMonitoringSampleChanges()
		{
			SampleToBeSentBack = FormerSample;
		}
		private void SendChangesToMonitoringManager()
		{
			// Replaces the sample's list with the edited copies, which is the only point where
			// marker edits reach the sample.
			CurrentSample.Markers = Markers;

			SampleToBeSentBack = CurrentSample;
		}
		#endregion
	}
	#endregion
}
