/*
 * Adds monitoring samples to the project, either automatically from a file-based import dialog or
 * manually into one chosen timepoint, and writes trace logs only for a batch that succeeds. Both
 * paths first need a log user, then call an insert routine that returns a success flag with the
 * pending logs, and write each log and call MonitoringChange only when that list is non-empty. If
 * insertion throws, the samples and timepoints recorded as created so far go to removal helpers
 * and the logs are discarded, so the caller writes nothing for that batch.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.Traceability.Models.LogTypes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LogAction = ZALMERA.Traceability.Models.Constants.ActionDetailTypes.LogAction;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        private void ImportSamplesAutomatically()
        {
            // Stays null when the transplantation date is missing, so the insert call below
            // returns failure with no logs and only the notice is shown.
            ObservableCollection<SampleFileNameDetailSO> samples = null;

            if (!TryGetLogUser(out LogUser logUser))
                return;

            // Import project onto ProjectSO
            var isProjectValid = ProjectSO.InitializeProjectIfValid();

            if (!isProjectValid)
                return;

            // Insert the new MonitoringSample and create new Timepoint if the Timepoint doesn't exist.
            // Add sample log and timepoint log.
            if (!ProjectSO.TransplantationDateHasBeenSet())
            {
                _notificationService.ShowInformation("Donor information is missing!");
            }
            else
            {
                samples = _dialogService.AutomaticImport(ProjectSO);
            }

            // Runs even without samples; a null or empty collection gives (false, empty list)
            // rather than an exception.
            var (isAddingSucceeded, logs) = InsertMonitoringSamplesAutomatically(samples);

            if (isAddingSucceeded)
            {
                // A success with no logs, such as when every sample is invalid, skips
                // MonitoringChange.
                if(logs.Count > 0)
                {
                    foreach (var log in logs)
                    {
                        AddTraceLog(log, logUser);
                    }

                    MonitoringChange();
                }
            }
        }

        /// <summary>
        /// Only samples whose InvalidityReason is Valid are used; each is matched by name to an
        /// existing timepoint or else gets a new timepoint. Example: one invalid sample, one for
        /// existing "T1" and one for new "T2" yields SampleAdded T1, TimepointCreated T2,
        /// SampleAdded T2.
        /// </summary>
        public (bool isSucceeded, List<IBaseLog> logs) InsertMonitoringSamplesAutomatically(ObservableCollection<SampleFileNameDetailSO> samples)
        {
            var isEverythingFine = samples != null && samples.Count != 0;
            var logs = new List<IBaseLog>();
            var createdMonitoringSamples = new List<(TimepointSO, MonitoringSampleSO)>();
            var createdTimepoints = new List<TimepointSO>();

            if (isEverythingFine)
            {
                try
                {
                    foreach (var sample in samples.Where(s => s.InvalidityReason == InvalidityReason.Valid))
                    {
                        var timepoint = ProjectSO.Monitoring.MonitoringTimepoints.FirstOrDefault(x => x.Name == sample.TimePointName);

                        // False here is not a failure; it only selects the branch that creates a
                        // timepoint, and the final result does not read this flag.
                        isEverythingFine = timepoint != null;
                        if (isEverythingFine)
                        {
                            isEverythingFine = ProjectSO.AddSampleAutomatically(sample); 
                            if (!isEverythingFine)
                            {
                                throw new Exception($"Failed to add sample {sample.SampleName} to existing timepoint {timepoint.Name}");
                            }

                            // Recorded only after a successful add, so rollback never includes the
                            // sample that failed.
                            createdMonitoringSamples.Add((timepoint, sample.MonitoringSample));
                            logs.Add(new SampleLog(LogAction.SampleAdded, sample.TimePointName, sample.SampleName));
                        }
                        else
                        {
                            var addedTimepoint = ProjectSO.CreateNewTimepointAddSample(sample);
                            if (addedTimepoint == null)
                            {
                                throw new Exception($"Failed to create timepoint {sample.TimePointName} for sample {sample.SampleName}");
                            }

                            // The sample placed in a new timepoint is not listed in
                            // createdMonitoringSamples, so its rollback goes through
                            // RemoveTimepoints.
                            createdTimepoints.Add(addedTimepoint);
                            logs.Add(new TimepointLog(LogAction.TimepointCreated, sample.TimePointName));
                            logs.Add(new SampleLog(LogAction.SampleAdded, sample.TimePointName, sample.SampleName));
                        }
                    }
                }
                catch (Exception)
                {
                    // clean garbage from the process
                    RemoveSamples(createdMonitoringSamples);
                    RemoveTimepoints(createdTimepoints);
                    // Cleared so the caller writes no trace logs for a batch that was rolled back.
                    logs.Clear();

                    return (false, logs);
                }

                return (true, logs);
            }
            else
            {
                return (false, logs);
            }
        }

        /// <summary>
        /// Does nothing without a log user or when the timepoint is null or not editable; the
        /// samples come from a dialog.
        /// </summary>
        private void AddSampleToTimepoint(TimepointSO timepoint)
        {
            if (this.TryGetLogUser(out LogUser logUser))
            {
                if (timepoint == null || !EnsureTimepointIsEditable(timepoint))
                    return;

                var samples = _dialogService.AddSamplesToTimepointInfoDialog();
                // A null result from the dialog stops here; an empty collection passes but the
                // overload below returns failure for it.
                var isEverythingFine = samples != null;
                if (isEverythingFine)
                {
                    var (areAllSamplesAdded, logs) = InsertMonitoringSamplesAutomatically(samples, timepoint);
                    if (areAllSamplesAdded)
                    {
                        if (logs.Count > 0)
                        {
                            foreach (var log in logs)
                            {
                                AddTraceLog(log, logUser);
                            }

                            MonitoringChange();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A sample whose category ID already exists in the timepoint is skipped with a dialog
        /// rather than failing the batch. Example: categories A and B where A exists gives one
        /// dialog, B added, and (true, one log).
        /// </summary>
        private (bool isSucceeded, List<IBaseLog> logEntities) InsertMonitoringSamplesAutomatically(ObservableCollection<MonitoringSampleSO> samples, TimepointSO timepoint)
        {
            var logs = new List<IBaseLog>();
            var createdSamples = new List<MonitoringSampleSO>();

            if (samples == null || samples.Count == 0 || timepoint == null)
                return (false, logs);

            try
            {
                foreach (var sample in samples)
                {
                    var isSameCategorySampleExists = timepoint.MonitoringSamples.Any(ms => ms.Category.ID == sample.Category.ID);
                    if (isSameCategorySampleExists)
                    {
                        _dialogService.ShowDialog<OkDialogViewModel>("Same category already exists.");
                        continue;
                    }

                    timepoint.AddSample(sample);
                    // Added to the list only after AddSample returns, so a sample whose add throws
                    // is not passed to RemoveSamplesFromTimepoint.
                    createdSamples.Add(sample);
                    logs.Add(new SampleLog(LogAction.SampleAdded, timepoint.Name, sample.Name));
                }
            }
            catch (Exception)
            {
                // clean garbage from the process
                RemoveSamplesFromTimepoint(timepoint, createdSamples);
                logs.Clear();

                return (false, logs);
            }

            return (true, logs);
        }
    }
}
