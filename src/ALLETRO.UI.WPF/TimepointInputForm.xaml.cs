/*
 * Dialog for editing a timepoint. The constructor wraps the timepoint and project in a view model
 * and binds it as DataContext. Submit and Cancel close the window with a true or false
 * DialogResult, and Timepoint exposes the view model's timepoint for reading afterwards.
 */
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for TimepointInputForm.xaml
    /// </summary>
    public partial class TimepointInputForm : ZalmeraDialogWindow
    {
        private TimepointInputFormViewModel vm { get; set; }

        public TimepointInputForm(List<DNASource> dNASources, Timepoint timepoint, ProjectV3 projectV3)
        {
            DNASources = dNASources;
            vm = new TimepointInputFormViewModel(timepoint, projectV3);            
            // DataContext is set before InitializeComponent, so bindings resolve against the view
            // model while the XAML loads.
            this.DataContext = vm;
            InitializeComponent();
        }

        public Timepoint Timepoint
        {
            get
            {
                return vm.Timepoint;
            }
        }

        public List<DNASource> DNASources { get; set; }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // An invalid form leaves the dialog open with no result set.
            if (!vm.CanSubmit)
            {
                return;
            }
            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }
    }
}
