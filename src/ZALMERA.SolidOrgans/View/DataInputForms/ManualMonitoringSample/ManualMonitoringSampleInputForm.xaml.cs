using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ALLETRO.UI.WPF;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.DataInputForms.ManualMonitoringSample
{
    /// <summary>
    /// Interaction logic for ManualMonitoringSampleInputForm.xaml
    /// </summary>
    public partial class ManualMonitoringSampleInputForm : ZalmeraDialogWindow
    {
        private ManualMonitoringSampleInputFormViewModel vm { get; set; }

        public ManualMonitoringSampleInputForm(List<Category> categories)
        {
            vm = new ManualMonitoringSampleInputFormViewModel(categories);
            // Every loaded sample takes the chosen category, so the choice starts on the first one.
            vm.Category = categories.FirstOrDefault();
            DataContext = vm;

            InitializeComponent();
        }

        /// <summary>
        /// The loaded samples, each with the category chosen in the form.
        /// </summary>
        public ObservableCollection<MonitoringSampleSO> Samples => vm.Samples;

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            if (vm.CanSubmit)
            {
                foreach (MonitoringSampleSO sample in vm.Samples)
                {
                    sample.Category = vm.Category;
                }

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
