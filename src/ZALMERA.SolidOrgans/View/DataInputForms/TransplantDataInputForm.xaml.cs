/*
 * Runs a modal dialog for entering transplant data. The constructor builds a view model from the
 * settings repository and input DTO and binds it before the XAML loads. After the dialog closes,
 * the caller reads the result and the updated flag from that view model. Submit closes the dialog
 * with a true result only when the view model allows it. Cancel closes it with a false result.
 */
using ZALMERA.DataServices;
using ZALMERA.Model.ModelSolidOrgans;
using static ZALMERA.SolidOrgans.Extensions.Mapper;
using ALLETRO.UI.WPF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public partial class TransplantDataInputForm : ZalmeraDialogWindow
    {
        private IDataInputViewModel _viewModel;

        private IDataInputViewModel _vm
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = value;
            }
        }

        public TransplantSO? Transplant
        {
            get
            {
                // Null when the view model's result is not a TransplantSO.
                return _vm.GetResult() as TransplantSO;
            }
        }

        public bool HasBeenUpdated
        {
            get
            {
                return _vm.HasBeenUpdated();
            }
        }

        public TransplantDataInputForm(ISettingsRepositorySO settingsRepository, TransplantInputDTO transplantInputDTO)
        {
            _vm = new TransplantDataInputFormViewModel(settingsRepository, transplantInputDTO);
            // Set before InitializeComponent, so bindings declared in XAML resolve against the
            // view model as it loads.
            DataContext = _vm;
            InitializeComponent();
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // When submission is not allowed, the click does nothing and the dialog stays open.
            if (_vm.GetCanSubmit())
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
