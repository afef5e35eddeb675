/*
 * Lets a user pick one or more files through an open-file dialog, reads each into a
 * MonitoringSampleSO via SampleReaderSO, and exposes the resulting samples and a category choice
 * for binding. The Browse command runs BrowseExec, which calls GetMonitoringSampleFromDialog,
 * which in turn calls GetFileFullPathWithNameFromDialog; a null result at any step leaves the
 * current Samples untouched. The Remove command drops one sample. CanSubmit is recomputed on each
 * read, so each path in this class that changes Samples raises a notification for it.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.SolidOrgans.View.DataInputForms.ManualMonitoringSample {
    public class ManualMonitoringSampleInputFormViewModel : CommonBase {
        #region fields

        Category categoryField;
        List<Category> categoriesField;
        ObservableCollection<MonitoringSampleSO> samplesField;
        #endregion

        #region properties
        public Category Category {
            get { return this.categoryField; }
            set {
                this.categoryField = value;
                this.RaisePropertyChanged("Category");
                this.RaisePropertyChanged("CanSubmit");
            }
        }

        public List<Category> Categories {
            get { return this.categoriesField; }
            set { 
                this.categoriesField = value;
                this.RaisePropertyChanged("Categories");
            }
        }

        public ObservableCollection<MonitoringSampleSO> Samples {
            get { return this.samplesField; }
            set {
                this.samplesField = value;
                this.RaisePropertyChanged("Samples");
                this.RaisePropertyChanged("CanSubmit");
            }
        }

        RelayCommand browseField;
        public RelayCommand Browse {
            get { return this.browseField; }
            set { this.browseField = value; }
        }

        RelayCommand<MonitoringSampleSO> removeField;
        public RelayCommand<MonitoringSampleSO> Remove {
            get { return this.removeField; }
            set { this.removeField = value; }
        }

        /// <summary>
        /// True only when Samples is non-null and holds at least one sample; bound views learn of
        /// changes only through the explicit CanSubmit notifications.
        /// </summary>
        public bool CanSubmit {
            get { return this.CanSubmitExec(); }
        }
        #endregion

        #region constructor

        /// <summary>
        /// The categories list is stored as given; Samples starts empty, so CanSubmit begins false.
        /// </summary>
        public ManualMonitoringSampleInputFormViewModel(List<Category> categories) {
            this.Categories = categories;
            this.Samples = new ObservableCollection<MonitoringSampleSO>();
            this.Remove = new RelayCommand<MonitoringSampleSO>(new Action<MonitoringSampleSO>(this.RemoveExec));
            this.Browse = new RelayCommand(new Action(this.BrowseExec));
        }
        #endregion

        #region methods

        bool CanSubmitExec() {
            return (Samples != null) ? Samples.Count != 0 : false;
        } // private bool CanSubmitExec()

        private void RemoveExec(MonitoringSampleSO sample) {
            // Removing an item not in the list leaves it unchanged. The notifications are raised
            // by hand because the Samples instance stays the same, so its setter does not run.
            this.Samples.Remove(sample);
            this.RaisePropertyChanged("Samples");
            this.RaisePropertyChanged("CanSubmit");
        } // private void RemoveExec(MonitoringSampleSO sample)

        void BrowseExec() {
            ObservableCollection<MonitoringSampleSO> monitoringSamples = this.GetMonitoringSampleFromDialog();
            if (monitoringSamples != null) {
                // Replaces the whole list, so earlier samples are discarded rather than merged.
                this.Samples = monitoringSamples;
                this.RaisePropertyChanged("Samples");
                this.RaisePropertyChanged("CanSubmit");
            }
        }  // private void BrowseExec()
 
        /// <summary>
        /// Returns null on dialog cancel, on an empty selection, or when no file yields a sample. A
        /// file whose read throws is logged to the console and skipped, and a null read is dropped.
        /// For example, picking three files where one throws and one reads as null gives a
        /// collection of one.
        /// </summary>
        public ObservableCollection<MonitoringSampleSO> GetMonitoringSampleFromDialog() {
            ObservableCollection<MonitoringSampleSO> monitoringSamples = new ObservableCollection<MonitoringSampleSO>();

            List<String> names = this.GetFileFullPathWithNameFromDialog();
            if (names != null) {
                List<String> nameList = names.ToList();

                if (nameList.Count == 0) return null;

                foreach (String name in nameList) {
                    try {
                        MonitoringSampleSO foundMonitoringSample = SampleReaderSO.GetMonitoringSampleSO(name);
                        if (foundMonitoringSample != null) monitoringSamples.Add(foundMonitoringSample);
                    } catch (Exception e) {
                        System.Console.WriteLine(e.Message);
                        continue;
                    }
                }

                // Null instead of an empty collection keeps BrowseExec from clearing the existing
                // samples.
                if (monitoringSamples.Count == 0) return null;

            } else return null;

            return monitoringSamples;
        }

        public List<String> GetFileFullPathWithNameFromDialog() {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog {
                Multiselect = true
            };
            // Any result other than Ok, such as a cancel, returns null.
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok) {
                List<String> names = dialog.FileNames.ToList();
                return names;
            } else return null;
        }
        #endregion
    }
}
