using System.Windows;
using System.Windows.Controls;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ALLETRO.UI.WPF;

namespace ZALMERA.SolidOrgans.View.DataInputForms.AutomaticMonitoringSample;

public partial class AutomaticMonitoringSampleInputForm : ZalmeraDialogWindow
{
	private ProjectSO _project;
	
	public System.Collections.ObjectModel.ObservableCollection<SampleFileNameDetailSO> SampleList => vm.SamplesToBeImported;

	public AutomaticMonitoringSampleInputFormViewModel vm { get; set; }
	
	public AutomaticMonitoringSampleInputForm(ISettingsRepositorySO settingsRepository, ProjectSO project)
	{
		// The view model is created and set as DataContext before InitializeComponent, so the
		// Browse binding resolves against it as soon as the XAML loads.
		vm = new AutomaticMonitoringSampleInputFormViewModel(settingsRepository, project);
		DataContext = vm;
		
		InitializeComponent();
	}
	
	private void SubmitButton_Click(object sender, RoutedEventArgs e)
	{
		// Both handlers close the window that hosts this control, so the result set here is what
		// the caller reads back from ShowDialog.
		var parentWindow = Window.GetWindow(this);
		parentWindow.DialogResult = true;
		parentWindow.Close();
	}

	private void CancelButton_Click(object sender, RoutedEventArgs e)
	{
		var parentWindow = Window.GetWindow(this);
		parentWindow.DialogResult = false;
		parentWindow.Close();
	}
}
