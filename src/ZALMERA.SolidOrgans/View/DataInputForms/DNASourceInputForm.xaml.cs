/*
 * Code-behind for a dialog that edits a DNASource through DNASourceInputFormViewModel. The view
 * model is set as DataContext before InitializeComponent so XAML bindings find it. Submit closes
 * with DialogResult true only when the view model's CanSubmit is true, Cancel closes with false,
 * and the caller reads the result from DNASource.
 */
using ZALMERA.Model.OtherModels;
using ALLETRO.UI.WPF;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    /// <summary>
    /// Interaction logic for DNASourceInputForm.xaml
    /// </summary>
    public partial class DNASourceInputForm : ZalmeraDialogWindow
    {
        private DNASourceInputFormViewModel vm { get; set; }
        public DNASourceInputForm(DNASource dNASource)
        {
            
            this.vm = new DNASourceInputFormViewModel(dNASource);
            DataContext = vm;
            InitializeComponent();
        }
        public DNASource DNASource
        {
            get { return vm.DNASource; }
        }
        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // When CanSubmit is false the window stays open for correction.
            if(vm.CanSubmit == true)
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
