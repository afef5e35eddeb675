/*
 * Dialog window for creating or editing a timepoint. The constructor builds a
 * TimepointInputFormViewModel from the settings repository, the project and an optional existing
 * timepoint, then makes it the binding source. Callers read the result and the update flag through
 * the IDataInputViewModel interface after the dialog closes. Submit closes with a true
 * DialogResult only when the view model allows it, and Cancel always closes with false.
 */
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.View.DataInputForms.Timepoint;
using ALLETRO.UI.WPF;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.DataInputForms.Timepoint
{
    /// <summary>
    /// Interaction logic for TimepointInputForm.xaml
    /// </summary>
    public partial class TimepointInputForm : ZalmeraDialogWindow
    {
        private readonly IDataInputViewModel _viewModel;

        public TimepointSO? Timepoint
        {
            // The "as" cast yields null when the view model's result is null or is not a
            // TimepointSO.
            get => this._viewModel.GetResult() as TimepointSO;
        }

        public bool HasBeenUpdated
        {
            get => this._viewModel.HasBeenUpdated();
        }

        public TimepointInputForm(ISettingsRepositorySO settingRepository, ProjectSO projectSO, TimepointSO? timepoint)
        {
            this._viewModel = new TimepointInputFormViewModel(settingRepository, projectSO, timepoint);
            // Assigned before InitializeComponent so XAML bindings find the view model when the
            // markup loads.
            this.DataContext = this._viewModel;

            this.InitializeComponent();
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // When submission is refused the window stays open and DialogResult is left unset.
            if (this._viewModel.GetCanSubmit())
            {
                Window.GetWindow(this).DialogResult = true;
                Window.GetWindow(this).Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }
    }
}
