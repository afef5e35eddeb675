/*
 * Deletes, prints and opens monitoring samples of the current project, with checks before each
 * action and trace log entries for deletions. Deletion and printing get a log user through
 * TryGetLogUser. It reuses an active session or asks the login manager to authenticate, and shuts
 * the application down if that fails. Deletion then checks the timepoint is editable, asks for
 * confirmation, removes the sample from ProjectSO, writes a SampleLog and calls MonitoringChange,
 * in that order. Printing and viewing refuse a single-transplant sample when Donor2 is the
 * selected individual.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Extensions;
using static ZALMERA.Traceability.Models.Constants.ActionDetailTypes;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Services;
using HybridAuth;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        #region Private Methods

        private void RemoveSampleExecute(object obj)
        {
            // The parameter must be an object array with the sample at index 0 and its timepoint
            // at index 1; any other type makes this cast throw.
            object[] args = (object[])obj;

            LogUser logUser;
            // The user is resolved before the arguments are checked, so a login prompt can appear
            // even when the command then returns early.
            if (!TryGetLogUser(out logUser))
            {
                return;
            }

            var sample = args[0] as MonitoringSampleSO;
            var timepoint = args[1] as TimepointSO;

            if (sample == null || timepoint == null || ProjectSO == null)
            {
                return;
            }

            if (!EnsureTimepointIsEditable(timepoint))
            {
                return;
            }

            var result = _dialogService.ShowDialog<DeleteCancelDialogViewModel>("Delete the sample?");
            // Only OK counts as confirmation; any other result leaves the project unchanged.
            bool confirmDelete = (result == MessageBoxResult.OK);

            if (!confirmDelete)
            {
                return;
            }

            ProjectSO.RemoveSample(sample);

            // The entry records the timepoint and sample names and is added only after the sample
            // has been removed.
            AddTraceLog(new SampleLog(LogAction.SampleDeleted, timepoint.Name, sample.Name), logUser);

            MonitoringChange();
        }

        /// <summary>
        /// Only Donor2 paired with a sample whose MultiTransplantSample is false fails. For
        /// example, Recipient with a single-transplant sample passes, and so does Donor2 with a
        /// multi-transplant sample.
        /// </summary>
        private static bool IsValidSampleDataset(SelectedIndividual selectedIndividual, MonitoringSampleSO sample)
        {
            bool isValid = true;

            if (selectedIndividual == SelectedIndividual.Donor2 && !sample.MultiTransplantSample)
            {
                isValid = false;
            }

            return isValid;
        }

        private static void RemoveSamplesFromTimepoint(TimepointSO timepoint, List<MonitoringSampleSO> samples)
        {
            foreach (var sample in samples)
            {
                timepoint.RemoveSample(sample);
            }
        }

        /// <summary>
        /// Each pair names the timepoint its sample belongs to, so samples spread over several
        /// timepoints are removed in one pass, in list order.
        /// </summary>
        private static void RemoveSamples(List<(TimepointSO Timepoint, MonitoringSampleSO Sample)> samples)
        {
            foreach (var entry in samples)
            {
                entry.Timepoint.RemoveSample(entry.Sample);
            }
        }

        private void RemoveTimepoints(List<TimepointSO> timepoints)
        {
            foreach (var timepoint in timepoints)
            {
                ProjectSO.RemoveTimepoint(timepoint);
            }
        }

        private void ViewLogDetailsExecute(LogItem log)
        {
            _dialogService.ViewLogDetails(log);
        }

        private bool TryGetLogUser(out LogUser logUser)
        {
            var session = EnsureAuthenticatedSession();

            if (session is null)
            {
                logUser = null;
                return false;
            }

            logUser = CreateLogUser(session);
            return true;
        }

        private SessionContext EnsureAuthenticatedSession()
        {
            // An active session skips the login step. If authentication is refused, the
            // application is shut down and null is returned so callers stop.
            if (SessionService.TryGetActiveSession() is null)
            {
                if (!_loginManager.EnsureAuthenticated())
                {
                    Application.Current.Shutdown();
                    return null;
                }
            }

            return _loginManager.GetCurrentSession();
        }

        private static LogUser CreateLogUser(SessionContext session)
        {
            var logUser = Mapper.MapSessionToLogUser(session);

            return logUser;
        }

        private void AddTraceLog(IBaseLog log, LogUser logUser)
        {
            _traceLogService.AddLog(log, ProjectSO, logUser);
        }

        #endregion Private Methods

        #region Command Methods
        public void OnPrintSample(MonitoringSampleSO sample)
        {
            if (sample == null)
            {
                return;
            }

            if (!IsValidSampleDataset(selectedIndividual, sample))
            {
                _dialogService.ShowDialog<OkDialogViewModel>("Sample report for single transplant sample cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.");
                return;
            }

            LogUser logUser;
            // The extra null check also stops printing when mapping the session yields no user.
            if (!TryGetLogUser(out logUser) || logUser == null)
            {
                return;
            }

            var userName = logUser.Username;

            var log = ProjectSO.GetLatestLogItem();
            // A project without a latest log item passes an empty ID to the print dialog.
            var latestLogId = log?.DisplayID ?? string.Empty;

            _dialogService.PrintSample(ProjectSO, sample, selectedIndividual, ConfigurationProvider.GetApplicationConfguration(), userName, latestLogId);
        }

        private void OnViewSampleExecute(MonitoringSampleSO sample)
        {
            if (sample == null)
            {
                return;
            }

            if (!IsValidSampleDataset(selectedIndividual, sample))
            {
                _dialogService.ShowDialog<OkDialogViewModel>("Single transplant sample cannot be viewed using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.");
                return;
            }

            // The edit dialog gets a DTO built from this view model and the sample, together with
            // the login manager and the trace log service.
            _dialogService.EditMonitoringSample(Mapper.MapProjectViewModelToSampleDTO(this, sample), this, _loginManager, _traceLogService);
        }
        #endregion Command Methods

        #region Interface Methods

        string IPageViewModel.GetViewModelName()
        {
            return base.GetViewModelName();
        }

        #endregion Interface Methods
        
    }
}
