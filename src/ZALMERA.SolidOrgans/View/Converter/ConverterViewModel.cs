/*
 * Drives a FASTQ conversion screen where the user picks FASTQ files, which become a list of
 * samples, then picks a destination folder, and converts the samples flagged for conversion. Each
 * user step goes through a RelayCommand and then calls the mode methods inherited from
 * ConversionStatusViewModel, moving the view between browse, ready-to-convert, converting,
 * stopping and stopped. The conversion itself runs in ConverterRepository.ConvertFastq. One
 * CancellationTokenSource is shared by RunConversion, which reads its token, and InitiateStop,
 * which cancels it; a fresh source replaces it after every run.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Converter;
using ZALMERA.DataServices.IO;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Session;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.Converter
{
    /// <summary>
    /// Viewmodel for FASTQConverterView
    /// </summary>
    public class ConverterViewModel : ConversionStatusViewModel, IPageViewModel
    {
        /// <summary>
        /// Replaced in RunConversion's finally block, so a Stop during one run never leaves the
        /// next run already cancelled.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        #region ===========COMMAND OBJECT============
        private IDialogService dialogService;
        private IFileServiceNonStatic fileService;
        /// <summary>
        /// An empty string means no destination has been chosen, and the readiness checks test for
        /// exactly that value.
        /// </summary>
        private string _pathToDestination = string.Empty;
        public string PathToDestination
        {
            get
            {
                return _pathToDestination;
            }
            set
            {
                // Non-empty paths that do not exist are dropped without notice, so the old value
                // stays; null is dropped too, because Directory.Exists(null) is false. Empty is
                // accepted so that a reset can clear the path.
                if (Directory.Exists(value) || value == string.Empty)
                {
                    _pathToDestination = value;
                    RaisePropertyChanged("PathToDestination");
                    // Readiness is checked again on every accepted change, including clearing the
                    // path.
                    SetViewToReadyToConvertMode();
                }
            }
        }

        private RelayCommand<object> _fASTQBrowse;
        public RelayCommand<object> FASTQBrowse
        {
            get
            {
                return _fASTQBrowse;
            }
            set
            {
                _fASTQBrowse = value;
            }
        }

        private RelayCommand<object> _DestinationBrowse;
        public RelayCommand<object> DestinationBrowse
        {
            get
            {
                return _DestinationBrowse;
            }
            set
            {
                _DestinationBrowse = value;
            }
        }

        private RelayCommand _OpenDestination;
        public RelayCommand OpenDestination
        {
            get
            {
                return _OpenDestination;
            }
            private set
            {
                _OpenDestination = value;
            }
        }

        private RelayCommand<SampleInFastq> _DeSelectFastqFiles;
        public RelayCommand<SampleInFastq> DeSelectFastqFiles
        {
            get
            {
                return _DeSelectFastqFiles;
            }
            private set
            {
                _DeSelectFastqFiles = value;
            }
        }

        private RelayCommand _convert;
        public RelayCommand Convert
        {
            get
            {
                return _convert;
            }
            private set
            {
                _convert = value;
            }
        }

        private RelayCommand _stop;
        public RelayCommand Stop
        {
            get
            {
                return _stop;
            }
            private set
            {
                _stop = value;
            }
        }

        private RelayCommand _printReport;
        public RelayCommand PrintReport
        {
            get
            {
                return _printReport;
            }
            private set
            {
                _printReport = value;
            }
        }

        private RelayCommand _Reset;
        public RelayCommand Reset
        {
            get
            {
                return _Reset;
            }
            private set
            {
                _Reset = value;
            }
        }

        private SampleInFastq _selectedSample;
        public SampleInFastq SelectedSample
        {
            get
            {
                return _selectedSample;
            }
            set
            {
                _selectedSample = value;
                RaisePropertyChanged("SelectedSample");
            }
        }
        private List<SampleInFastq> _sampleNamesList;
        public List<SampleInFastq> SampleNamesList
        {
            get
            {
                // Returns a new empty list while the backing field is null, so callers never get
                // null; items added to that temporary list are lost.
                if (_sampleNamesList == null)
                {
                    return new List<SampleInFastq>();
                }
                return _sampleNamesList;
            }
            set
            {
                _sampleNamesList = value;
                RaisePropertyChanged("SampleNamesList");
                // SelectedFilesCount is computed from this list, so it must be raised here as
                // well.
                RaisePropertyChanged("SelectedFilesCount");
            }
        }

        public int SelectedFilesCount
        {
            get
            {
                // Counts samples whose sampleToBeConverted flag is set; for example, four samples
                // with three flagged gives 3. Changing a flag does not raise this property on its
                // own.
                return SampleNamesList.Count(sample => sample.sampleToBeConverted);
            }
        }

        #endregion
        #region ============Constructor============
        /// <summary>
        /// ViewModel of FASTQConverterView
        /// </summary>
        /// <param name="dialogService">Dialogservice to launch dialogs from</param>
        /// <param name="conversionReportRepository">DataService to handle conversion reports</param>
        /// <param name="fileService">FileService to validate destination folders</param>
        public ConverterViewModel(IDialogService dialogService, IConversionReportRepository conversionReportRepository, IFileServiceNonStatic fileService)
        {
            cancellationTokenSource = new CancellationTokenSource();
            this.dialogService = dialogService;
            this.fileService = fileService;
            FASTQBrowse = new RelayCommand<object>(Browse);
            DestinationBrowse = new RelayCommand<object>(BrowseToDestination);
            OpenDestination = new RelayCommand(OpenDestinationFolder);
            DeSelectFastqFiles = new RelayCommand<SampleInFastq>(DeSelectFastqFile);
            Convert = new RelayCommand(ConvertFastq);
            Stop = new RelayCommand(InitiateStop);
            PrintReport = new RelayCommand(ShowConversionReport);
            Reset = new RelayCommand(ResetView);
            // The view starts in FASTQ browse mode with no samples and no destination.
            BeginFASTQBrowseMode();
        }
        #endregion

        #region =============Browse===============
        private void Browse(object obj)
        {
            try
            {
                // A null or empty result is treated as a cancelled dialog, and the current sample
                // list is left as it is.
                IEnumerable<string> fastqFilesPaths = dialogService.GetFASTQFileNamesDialog();
                if (fastqFilesPaths == null) { return; }
                List<string> selectedFileList = fastqFilesPaths.ToList();
                if (selectedFileList.Count == 0)
                {
                    return;
                }

                // Replaces the whole list; the setter raises both the list and the count.
                SampleNamesList = SampleInFastq.GetSamplesFromFASQFolder(selectedFileList);
                SetViewAfterFastqSelection();
            }
            catch (Exception ex)
            {
                // Failures are only written to the console, and the view mode does not change.
                Console.WriteLine("Failed to get FASTQ files: " + ex.Message);
            }
        }
        private void BrowseToDestination(object obj)
        {
            // The dialog result goes through the PathToDestination setter, so a path that does not
            // exist is ignored.
            PathToDestination = dialogService.GetDirectoryFromDialog();
            // Runs even when the setter rejected the value, so readiness is still checked.
            SetViewToReadyToConvertMode();
        }

        private void OpenDestinationFolder()
        {
            try
            {
                // The path is wrapped in quotes so that folders with spaces reach explorer as one
                // argument.
                Process.Start("explorer.exe", "\"" + PathToDestination + "\"");

            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to open Destination folder: " + ex.Message);
            }
            return;
        }

        private void DeSelectFastqFile(SampleInFastq deleteSample)
        {
            // Raises the count so bindings read it again, then checks again whether conversion is
            // possible, because the flagged set may now be empty.
            RaisePropertyChanged("SelectedFilesCount");
            SetViewToReadyToConvertMode();
        }

        #endregion
        #region ============Convert==============
        /// <summary>
        /// async void because it is a command handler, so exceptions must be caught here.
        /// EndConvertMode runs after a normal finish and after a failure.
        /// </summary>
        private async void ConvertFastq()
        {
            try
            {
                // Clicks outside ready-to-convert mode, for example during a running conversion,
                // do nothing.
                if (IsInReadyToConvertMode)
                {
                    BeginConvertingMode();
                    await RunConversion();
                    EndConvertMode();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Conversion failed: " + ex.Message);
                EndConvertMode();
            }
        }

        private async Task RunConversion()
        {
            try
            {
                ConverterRepository converterRepository = new ConverterRepository();
                // The token is taken once, so this run keeps watching this source even after
                // finally replaces it.
                CancellationToken cancellationToken = cancellationTokenSource.Token;
                // The folder is checked again at run time because it may have been removed after
                // it was selected. The early return still passes through finally, and ConvertFastq
                // then calls EndConvertMode.
                if (!fileService.CheckIfDirectoryExist(PathToDestination))
                {
                    dialogService.ShowDialog<OkDialogViewModel>("Selected destination directory doesn't exist");
                    return;
                }
                DisplayConverterBusy(true);
                // Only flagged samples are sent; for example, five samples with two unflagged
                // sends three.
                await converterRepository.ConvertFastq(SampleNamesList.Where(sample => sample.sampleToBeConverted).ToList(), PathToDestination, cancellationToken);
                // A repository call that finishes normally after cancellation leads to stopped
                // mode; DisplayConverterFree is still called afterwards.
                if (cancellationToken.IsCancellationRequested)
                {
                    GoToStoppedMode();
                }
                DisplayConverterFree(true);
            }
            catch (OperationCanceledException)
            {
                // When the repository throws on cancellation instead, any samples still waiting
                // are marked here, and DisplayConverterFree is not called on this path.
                MarkWaitingSamplesAsStopped();
            }
            finally //reset token
            {
                cancellationTokenSource = new CancellationTokenSource();
            }
        }

        private void InitiateStop()
        {
            // Stop only applies while a conversion is running.
            if (!IsInConvertingMode)
            {
                return;
            }
            MessageBoxResult result = dialogService.ShowDialog<StopCancelDialogViewModel>("Stop the conversion?\n" +
                "Note: Conversion will continue running until all samples currently being processed have been converted.");
            if (result == MessageBoxResult.OK)
            {
                // Cancelling the token does not halt samples already in progress. Samples still
                // marked ToBeConverted are set to Stopped straight away so the list shows them as
                // not going to run.
                cancellationTokenSource.Cancel();
                MarkWaitingSamplesAsStopped();
                BeginStoppingMode();
            }
            return;
        }

        private void MarkWaitingSamplesAsStopped()
        {
            // FindAll builds a separate list, so status changes inside the loop do not affect the
            // iteration.
            foreach (SampleInFastq sample in SampleNamesList.FindAll(sample => sample.ConversionStatus == ConversionStatus.ToBeConverted).ToList())
            {
                sample.ConversionStatus = ConversionStatus.Stopped;
            }
        }

        private void ShowConversionReport()
        {
            LogUser user = null;
            // The report is shown only when the session holds a non-null logged-in user; otherwise
            // nothing happens.
            if (ApplicationSessionContext.TryGetLogUserFromSession(out user) && user != null)
            {
                ShowConversionReport(user.Username);
            }
        }
        private void ShowConversionReport(string username)
        {
            // The full sample list is passed, including unflagged samples, together with the
            // application configuration and the username.
            dialogService.FastqConverterReportPreview(SampleNamesList, ConfigurationProvider.GetApplicationConfguration(), username);
        }

        private void ResetView()
        {
            // Reset is refused while a conversion is running or stopping, so the list being
            // converted is not swapped out.
            if (IsInConvertingMode || IsInStoppingMode)
            {
                return;
            }
            BeginFASTQBrowseMode();
            // Runs after browse mode is set. Clearing the path goes through its setter, whose
            // readiness check does nothing because the path is now empty.
            ResetFASTQSelection();
        }
        #endregion
        #region =========Enable/Disable==============
        private void SetViewToReadyToConvertMode()
        {
            // Needs both a sample list and a destination. With none flagged the view goes to
            // invalid-files mode, with at least one it leaves browse mode, and otherwise the mode
            // is unchanged.
            if (SampleNamesList != null && PathToDestination != string.Empty)
            {
                if (SelectedFilesCount > 0)
                {
                    EndBrowseMode();
                    return;
                }
                InvalidFilesMode();
                return;
            }
            return;
        }

        private void SetViewAfterFastqSelection()
        {
            // Without a destination, the next step is to ask for one.
            if (PathToDestination != string.Empty)
            {
                SetViewToReadyToConvertMode();
                return;
            }
            BeginDestinationBrowseMode();
        }

        #endregion
        #region ============Reset========================
        private void ResetFASTQSelection()
        {
            PathToDestination = string.Empty;
            SampleNamesList = new List<SampleInFastq>();
        }
        #endregion
        string IPageViewModel.GetViewModelName()
        {
            // The interface member forwards to the base class name.
            return base.GetViewModelName();
        }

        private new void DisplayConverterBusy(bool displayBusy = true)
        {
            // Hides the base method with new and forwards to it unchanged.
            base.DisplayConverterBusy(displayBusy);
        }
    }
}
