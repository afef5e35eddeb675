/*
 * Drives the project page's donor/recipient choice lists, collects other persons' screening sample
 * paths, and handles the commands that edit the project comment or add a monitoring timepoint.
 * Each command handler first calls CheckIfLogUserExist, which refuses in read-only mode and
 * otherwise obtains the acting log user. After a change succeeds, the handler writes a trace log
 * for that user and broadcasts modification messages through MessageBroker. Multi-transplant
 * settings apply when screening is flagged MultiTransplant or any monitoring timepoint is
 * multi-transplant.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using static ZALMERA.Traceability.Models.Constants.ActionDetailTypes;
using ZALMERA.Traceability.Models.LogTypes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        #region DOnor RECIPIENT
        /// <summary>
        /// Picks which option list backs the individual selector; with no project loaded it falls
        /// back to the single-transplant defaults.
        /// </summary>
        private ObservableCollection<string> GetListOfIndividuals()
        {
            if (ProjectSO == null)
            {
                return _settingsRepository.GetDonorRecipientSelectionDefaultValues();
            }
            else if (ProjectSO.Screening.MultiTransplant)
            {
                return _settingsRepository.GetDonorRecipientSelectionMultiTransplantDefaultValues();
            }
            else
            {
                // Screening that is not multi-transplant still needs the multi-transplant options
                // once any monitoring timepoint is multi-transplant.
                return ProjectSO.Monitoring.HasAnyMultiTransplantTimepoints() ? _settingsRepository.GetDonorRecipientSelectionMultiTransplantDefaultValues() : _settingsRepository.GetDonorRecipientSelectionDefaultValues();
            }
        }

        /// <summary>
        /// Uses the same condition as GetListOfIndividuals but dereferences ProjectSO without a
        /// null check, so a project must be loaded. The stored setting text must match a
        /// SelectedIndividual member name, or Enum.Parse throws.
        /// </summary>
        private SelectedIndividual SetDonorRecipientCB()
        {
            if (ProjectSO.Screening.MultiTransplant || ProjectSO.Monitoring.HasAnyMultiTransplantTimepoints())
            {
                return (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), _settingsRepository.GetDonorRecipientSelectionMultiTransplant());
            }
            return (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), _settingsRepository.GetDonorRecipientSelection());
        }
        #endregion

        #region Methods
        #region Get
        /// <summary>
        /// Gathers the screening sample paths of every person except the one passed in, skipping
        /// any missing person, sample or path. For Transplant1 with all three paths set, the result
        /// is the Recipient path followed by the Transplant2 path.
        /// </summary>
        private IEnumerable<string> GetSamplesPath(PersonTypesSO person)
        {
            List<string> samplespath = new();

            bool existsSampleRecipient = person != PersonTypesSO.Recipient && ProjectSO.Screening.Recipient?.ScreeningSample?.Path != null;
            if (existsSampleRecipient)
            {
                samplespath.Add(ProjectSO.Screening.Recipient.ScreeningSample.Path);
            }

            bool existsSampleTransplant1 = person != PersonTypesSO.Transplant1 && ProjectSO.Screening.Transplant1?.ScreeningSample?.Path != null;
            if (existsSampleTransplant1)
            {
                samplespath.Add(ProjectSO.Screening.Transplant1.ScreeningSample.Path);
            }

            bool existsSampleTransplant2 = person != PersonTypesSO.Transplant2 && ProjectSO.Screening.Transplant2?.ScreeningSample?.Path != null;
            if (existsSampleTransplant2)
            {
                samplespath.Add(ProjectSO.Screening.Transplant2.ScreeningSample.Path);
            }

            return samplespath;
        }

        #endregion

        #region Change Funcions
        /// <summary>
        /// Unlike MonitoringChange, this also raises IsProjectValid so bindings re-check validity
        /// after screening data changes.
        /// </summary>
        private void ScreeningChange()
        {
            MessageBroker.Instance.SendMessage("PROJECT_HAS_BEEN_MODIFIED");
            MessageBroker.Instance.SendMessage("PROJECT_CHANGE_SAVE");
            MessageBroker.Instance.SendMessage("SCREENING_HAS_BEEN_MODIFIED");
            RaisePropertyChanged("IsProjectValid");
        }

        internal void MonitoringChange()
        {
            MessageBroker.Instance.SendMessage("PROJECT_HAS_BEEN_MODIFIED");
            MessageBroker.Instance.SendMessage("PROJECT_CHANGE_SAVE");
            MessageBroker.Instance.SendMessage("MONITORING_HAS_BEEN_MODIFIED");
        }
        #endregion

        #region Commands Methods
        private void OwnChangeProjectComment()
        {
            if (CheckIfLogUserExist(out LogUser user))
            {
                string result = _dialogService.AddEditProjectCommentWindow(ProjectSO);

                // A null result means the dialog was cancelled, so nothing is edited, logged or
                // broadcast; an empty string is not null and would still be applied.
                if (result == null)
                {
                    return;
                }

                ProjectSO.AddEditComment(result);
                AddTraceLog(new ProjectLog(LogAction.ProjectComment), user);
                ScreeningChange();
            }

        }

        /// <summary>
        /// Shows the read-only notice as a side effect, so callers should not notify the user again
        /// when this returns true.
        /// </summary>
        private bool IsOnReadOnlyMode()
        {
            if (!IsInOwnerMode)
            {
                _notificationService.ShowInformation("Project is in Read-Only mode!");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false with a null user in read-only mode; otherwise the outcome and user come
        /// from TryGetLogUser.
        /// </summary>
        private bool CheckIfLogUserExist(out LogUser logUser)
        {
            
            if (IsOnReadOnlyMode())
            {
                logUser = null;
                return false;
                
            }
            else
            {
                return TryGetLogUser(out logUser);
            }
        }

        /// <summary>
        /// Returns whether the new value may be applied. Confirmation is only requested when
        /// enabling the option on a project that already has monitoring timepoints, and Cancel
        /// yields false.
        /// </summary>
        private bool OwnChangeValidationSampleType(bool newValue)
        {
            bool confirmed = true;

            if (ProjectHasMonitoringTimepoints && newValue)
            {
                MessageBoxResult result = _dialogService.ShowDialog<OkCancelDialogViewModel>($"The changes will be applied only to future timepoints, while the current ones will remain unchanged.");
                confirmed = result == MessageBoxResult.OK ? true : false;
            }
            return confirmed;
        }

        private void OwnOrganChange()
        {
            // The selection is recomputed before ListOfIndividuals is raised, so the refreshed
            // list and the chosen individual reflect the same organ setting.
            OwnDonorRecipientChange();
            RaisePropertyChanged("ListOfIndividuals");
        }

        private void OwnDonorRecipientChange()
        {
            // Writes the backing field directly, so this assignment raises no change notification
            // for the selected individual.
            selectedIndividual = SetDonorRecipientCB();
        }

        private void OwnAddTimepoint()
        {
            if (!CheckIfLogUserExist(out LogUser user))
            {
                return;
            }
            // Initialization must succeed before the dialog opens; otherwise the command silently
            // stops.
            if (!ProjectSO.InitializeProjectIfValid())
            {
                return;
            }
            (TimepointSO, bool) infoTimepoint = _dialogService.AddTimepointInfoDialog(ProjectSO, null);
            // A null timepoint means the dialog was dismissed; the tuple's second value is not
            // used here.
            if (infoTimepoint.Item1 != null)
            {
                // Logging and the monitoring broadcast happen only when the project accepts the
                // new timepoint.
                if (ProjectSO.AddTimepoint(infoTimepoint.Item1))
                {
                    AddTraceLog(new TimepointLog(LogAction.TimepointCreated, infoTimepoint.Item1.Name), user);
                    MonitoringChange();
                }
            }
        }
        #endregion
        #endregion
    }
}
