/*
 * Edits a CellType in a modal dialog with CellTypeInputFormViewModel as its data context. Submit
 * closes with DialogResult true only if validation passes, cancel closes with false, and callers
 * then read the edited object from CellType.
 */
using ZALMERA.Model.OtherModels;
using System.Windows;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for CellTypeInputForm.xaml
    /// </summary>
    public partial class CellTypeInputForm : ZalmeraDialogWindow
    {
        private CellTypeInputFormViewModel vm { get; set; }

        public CellTypeInputForm(CellType cellType)
        {
            vm = new CellTypeInputFormViewModel(cellType);
            DataContext = vm;
            InitializeComponent();
        }

        public CellType CellType
        {
            get { return vm.CellType; }
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // Reading CanSubmit reruns validation and updates ErrorMessage, so a rejected submit
            // keeps the dialog open.
            if(vm.CanSubmit)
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
