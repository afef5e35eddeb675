using System.Collections.ObjectModel;
using System.Linq;
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;

namespace ZALMERA.SolidOrgans.View.DataInputForms.AutomaticMonitoringSample;

public class AutomaticMonitoringSampleInputFormViewModel : CommonBase
{
	private readonly IDialogService _dialog;
	private readonly ISettingsRepositorySO _settingsRepository;

	private ProjectSO _projectSO { get; set; }
	private ObservableCollection<SampleFileNameDetailSO> _SamplesToBeImported;
	public ObservableCollection<SampleFileNameDetailSO> SamplesToBeImported
	{
		get => _SamplesToBeImported;
		set
		{
			_SamplesToBeImported = value;
			RaisePropertyChanged("SamplesToBeImported");
		}
	}
	
	public RelayCommand<SampleFileNameDetailSO> RemoveSample { get; set; }
	public RelayCommand Browse { get; set; }

	public AutomaticMonitoringSampleInputFormViewModel(ISettingsRepositorySO settingsRepository, ProjectSO project)
	{
		_projectSO = project;
		_settingsRepository = settingsRepository;

		_dialog = new DialogService();

		Browse = new RelayCommand(BrowseSampleToOpenButton_Click);
		RemoveSample = new RelayCommand<SampleFileNameDetailSO>(RemoveSample_Click);
	}

	private void BrowseSampleToOpenButton_Click()
	{
		// Each browse replaces the whole list, so entries picked earlier are dropped; a null
		// result leaves the list null.
		SamplesToBeImported = _dialog.GetFileNameDetails(_projectSO, _settingsRepository.GetSelectedDateFormat());
		if (SamplesToBeImported != null)
		{

			// The property is assigned again so the setter raises its change notice after the
			// samples have been read.
			SamplesToBeImported = GetMonitoredOrganFromMonitoringSampleSO(SamplesToBeImported);
		}
	}

	private void RemoveSample_Click(SampleFileNameDetailSO sample)
	{
		// Removal is ignored until a browse has produced a list.
		if (SamplesToBeImported == null) return;
		SamplesToBeImported.Remove(sample);
	}

	private ObservableCollection<SampleFileNameDetailSO> GetMonitoredOrganFromMonitoringSampleSO(ObservableCollection<SampleFileNameDetailSO> samples)
	{
		if (samples == null) return null;
		// Only entries still marked valid are read; an entry that cannot be read is marked invalid
		// here and keeps its place in the list.
		foreach (var sample in samples.Where(static s => s.IsValid))
		{
			var monitoringSample = SampleReaderSO.GetMonitoringSampleSO(sample.FilePath);
			if (monitoringSample != null)
			{
				sample.InitSample(monitoringSample);
			}
			else
			{
				sample.IsValid = false;
				sample.InvalidityReason = InvalidityReason.InvalidContent;
			}
		}
		// The same collection is returned after being changed in place, not a copy.
		return samples;
	}
}
