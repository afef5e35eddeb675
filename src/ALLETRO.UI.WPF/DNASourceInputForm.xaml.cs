/*
 * Edits a DNASource in a modal dialog with DNASourceInputFormViewModel as its data context, set
 * before InitializeComponent so the markup's bindings find it. Submit closes with DialogResult
 * true only when CanSubmit holds, cancel closes with false, and callers then read DNASource.
 */
using ZALMERA.Model.OtherModels;
using System.Windows;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for DNASourceInputForm.xaml
    /// </summary>
    public partial class DNASourceInputForm : ZalmeraDialogWindow
    {
        private DNASourceInputFormViewModel vm { get; set; }

        public DNASourceInputForm(DNASource dNASource)
        {
            vm = new DNASourceInputFormViewModel(dNASource);
            DataContext = vm;
            InitializeComponent();
        }

        public DNASource DNASource
        {
            get { return vm.DNASource; }
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // A failed check leaves the dialog open so the input can be corrected.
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
