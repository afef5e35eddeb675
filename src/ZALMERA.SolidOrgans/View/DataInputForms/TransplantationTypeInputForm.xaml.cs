/*
 * Code-behind for a modal dialog that edits a TransplantationType through its view model. It
 * closes with DialogResult true only when the view model reports the data as submittable, and
 * callers then read the result from the TransplantationType property.
 */
using ZALMERA.Model;
using ALLETRO.UI.WPF;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public partial class TransplantationTypeInputForm : ZalmeraDialogWindow
    {
        private TransplantationTypeInputFormViewModel vm { get; set; }

        public TransplantationTypeInputForm(TransplantationType transplantationType)
        {
            vm = new TransplantationTypeInputFormViewModel(transplantationType);
            // DataContext is set before InitializeComponent so that bindings created while the
            // XAML loads resolve against the view model.
            DataContext = vm;
            InitializeComponent();
        }

        public TransplantationType TransplantationType => vm.TransplantationType;

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            if (vm.CanSubmit)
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
