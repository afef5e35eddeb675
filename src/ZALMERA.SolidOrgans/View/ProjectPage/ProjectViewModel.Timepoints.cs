/*
 * Runs the project page's timepoint commands: lock or unlock, delete, add or edit, XML export and
 * the report preview. The commands that change data first get a log user through TryGetLogUser and
 * ask for confirmation or input through _dialogService. They then call the matching ProjectSO
 * method, record a TimepointLog with AddTraceLog and finish with MonitoringChange. Delete and add
 * or edit stop early on a locked timepoint through EnsureTimepointIsEditable. Export and report
 * refuse a single-transplant timepoint while Donor2 is selected, and the report adapts the
 * selection through GetSelectedInd before previewing.
 */
using System;
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.Traceability.Models.Constants;
using ZALMERA.Traceability.Models.LogTypes;
using static ZALMERA.Traceability.Models.Constants.ActionDetailTypes;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        /// <summary>
        /// Toggles a timepoint's lock after confirmation; the prompt text is picked from the
        /// current IsOpenToEdit, so an open timepoint is offered locking and a locked one
        /// unlocking.
        /// </summary>
        private void LockUnlockTimepointExecute(TimepointSO testObject)
        {
            // Without a log user nothing is asked, changed or logged.
            if (!TryGetLogUser(out LogUser LogbookUserName))
                return;

            if (testObject is null || ProjectSO is null)
            {
                return;
            }
            if (_dialogService.ShowDialog<OkCancelDialogViewModel>(
                    $"{(testObject.IsOpenToEdit ? "This timepoint will be locked, and samples cannot be changed " +
                                                "until it is unlocked. Lock timepoint?" :
                                                "This timepoint will be unlocked, and samples will become editable again. Unlock timepoint?")}") ==
                System.Windows.MessageBoxResult.OK)
            {
                ProjectSO.LockUnlockTimepoint(testObject);
                // ProjectSO.LockUnlockTimepoint has already flipped the state, so IsOpenToEdit
                // here is the new state: true means it was just unlocked and is logged as
                // TimepointUnlocked.
                if (testObject.IsOpenToEdit)
                {
                    AddTraceLog(new TimepointLog(LogAction.TimepointUnlocked, $"{testObject.Name}"),
                        LogbookUserName);
                }
                else
                {
                    AddTraceLog(new TimepointLog(LogAction.TimepointLocked, $"{testObject.Name}"),
                        LogbookUserName);
                }

                // Reached only after a confirmed toggle, so cancelling reports no change.
                MonitoringChange();
            }

        }

        /// <summary>
        /// Deletes a timepoint after confirmation; a locked timepoint is refused with a
        /// notification before any dialog appears.
        /// </summary>
        private void RemoveTimepointExecute(TimepointSO testObject)
        {
            if (!TryGetLogUser(out var LogbookUsername))
                return;

            if (testObject is null)
            {
                return;
            }

            if (!EnsureTimepointIsEditable(testObject))
                return;

            // ProjectSO is checked only here, after the user answers; with no project, confirming
            // removes and logs nothing.
            if (_dialogService.ShowDialog<DeleteCancelDialogViewModel>($"Delete the timepoint?") ==
                System.Windows.MessageBoxResult.OK && ProjectSO != null)
            {
                ProjectSO.RemoveTimepoint(testObject);
                AddTraceLog(new TimepointLog(LogAction.TimepointDeleted, testObject.Name), LogbookUsername);
                MonitoringChange();
            }
        }

        /// <summary>
        /// Edits a timepoint through the info dialog, then stores the returned timepoint and logs
        /// whether its name changed.
        /// </summary>
        private void AddOrEditTimepointExecute(TimepointSO testObject)
        {
            bool conditionSucceeded;
            if (!TryGetLogUser(out var LogbookUsername))
                return;

            if (testObject is null)
            {
                return;
            }

            if (!EnsureTimepointIsEditable(testObject))
                return;

            // ProjectSO is used here without a null check, and the dialog opens only when this
            // returns true.
            if (!ProjectSO.InitializeProjectIfValid())
                return;

            // The name is kept before the dialog so it can be compared with the returned
            // timepoint's name.
            var oldValue = testObject.Name;
            var returnTuple = _dialogService.AddTimepointInfoDialog(ProjectSO, testObject);
            // Item2 is the dialog outcome and Item1 the timepoint to store; when Item2 is false
            // the command ends with no update and no log entry.
            conditionSucceeded = returnTuple.Item2;

            if (!conditionSucceeded)
                return;

            ProjectSO.UpdateTimepoint(returnTuple.Item1);
            // Example: renaming "T1" to "T2" logs TimepointUpdatedIDChange with "T2" and old value
            // "T1"; keeping "T1" logs TimepointUpdated with just "T1". The comparison is ordinal,
            // so "t1" against "T1" counts as a change.
            bool equals = oldValue.Equals(returnTuple.Item1.Name);
            if (!equals)
            {
                AddTraceLog(
                    new TimepointLog(LogAction.TimepointUpdatedIDChange, returnTuple.Item1.Name,
                        oldValue), LogbookUsername);
            }
            else
            {
                AddTraceLog(new TimepointLog(LogAction.TimepointUpdated, returnTuple.Item1.Name),
                    LogbookUsername);
            }

            MonitoringChange();
        }

        /// <summary>
        /// Exports a timepoint to XML; unlike the editing commands it needs no log user and works
        /// on locked timepoints.
        /// </summary>
        private void ExportTimepointExecute(TimepointSO obj)
        {
            if (obj is null)
            {
                return;
            }

            // A single-transplant timepoint cannot be exported while Donor2 is selected; the
            // message names the Recipient and Donor1 choices instead.
            if (TimepointCommentIsVisible(selectedIndividual, obj))
            {
                _dialogService.ShowDialog<OkDialogViewModel>(
                    "Export for single transplant timepoint cannot be created using "
                    + $"'{SelectedIndividual.Donor2}'. Select '{SelectedIndividual.Recipient}' or '{SelectedIndividual.Donor1}' and try again.");
                return;
            }

            // The bool result only picks which notification text is shown.
            var success = _dialogService.SaveTimepointAsXML(this, obj, _settingsRepository.GetAllSettings(),
                ConfigurationProvider.GetApplicationConfguration());

            string text = success ? "Export saved successfully" : "Save unsuccessful. Please try again.";

            _notificationService.ShowInformation(text);
        }
        /// <summary>
        /// Opens the report preview for a timepoint, passing the current user's name and the latest
        /// log item's DisplayID.
        /// </summary>
        private void TimepointReportExecute(TimepointSO testObject)
        {
            if (testObject is null)
            {
                return;
            }

            if (TimepointCommentIsVisible(selectedIndividual, testObject))
            {
                _dialogService.ShowDialog<OkDialogViewModel>(
                    "Timepoint report for single transplant timepoint cannot be created using "
                    + $"'{SelectedIndividual.Donor2}'. Select '{SelectedIndividual.Recipient}' or '{SelectedIndividual.Donor1}' and try again.");
                return;
            }

            // The log user is requested only after the Donor2 check, so a refused selection never
            // asks for one.
            if (!TryGetLogUser(out LogUser logbookUsername))
                return;

            if (logbookUsername is null)
                return;

            var username = logbookUsername.Username;

            // With no log item, or one whose DisplayID is null, an empty string is passed on.
            var earlierComment = ProjectSO.GetLatestLogItem();
            var earlierCommentString = earlierComment != null ? earlierComment.DisplayID : String.Empty;

            if (earlierCommentString is null)
                earlierCommentString = String.Empty;


            // Example: Donor1 selected on a multi-transplant timepoint reaches the preview as
            // Donor.
            SelectedIndividual selectedInd = GetSelectedInd(selectedIndividual, testObject);


            _dialogService.TimepointReportPreview(ProjectSO, testObject, selectedInd,
                ReportNames.TimepointReport, ConfigurationProvider.GetApplicationConfguration(),
                username, earlierCommentString);
        }

        /// <summary>
        /// Returns false with a "Timepoint is locked." notice when IsOpenToEdit is false, otherwise
        /// true without any message.
        /// </summary>
        private bool EnsureTimepointIsEditable(TimepointSO testObject)
        {
            if (!testObject.IsOpenToEdit)
            {
                _notificationService.ShowInformation("Timepoint is locked.");
                return false;
            }


            bool success = true;

            return success;
        }
        /// <summary>
        /// Fits the selection to the timepoint kind: on a multi-transplant timepoint Donor1 becomes
        /// Donor, which the report shows with the Donor1 values; on a single-transplant timepoint
        /// Donor1AndDonor2 becomes Donor1. Every other selection is returned as it is.
        /// </summary>
        static SelectedIndividual GetSelectedInd(SelectedIndividual selectedInd, TimepointSO obj)
        {
            // Example: a multi-transplant timepoint with Donor1AndDonor2 selected falls through
            // both branches and keeps that selection.
            bool flag = obj.MultiTransplantTimepoint && selectedInd == SelectedIndividual.Donor1;

            var returnValue = selectedInd;
            if (flag)
            {
                returnValue = SelectedIndividual.Donor;
            }
            else if (!obj.MultiTransplantTimepoint && selectedInd == SelectedIndividual.Donor1AndDonor2)
            {
                returnValue = SelectedIndividual.Donor1;
            }

            return returnValue;
        }
        /// <summary>
        /// True only for a single-transplant timepoint with Donor2 selected; export and report both
        /// refuse to run in that case.
        /// </summary>
        static bool TimepointCommentIsVisible(SelectedIndividual selectedInd, TimepointSO obj)
        {
            bool flag = !obj.MultiTransplantTimepoint && selectedInd == SelectedIndividual.Donor2;

            return flag;
        }
    }
}
