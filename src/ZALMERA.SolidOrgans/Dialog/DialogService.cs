/*
 * Opens the application's modal windows and file dialogs and hands their results back to callers.
 * Each window is owned by the main window, shown modally, and its outcome is read after ShowDialog
 * returns. A cancelled dialog yields null, false or an empty tuple instead of an exception.
 * Generic message dialogs are built from a static view-model-to-view map filled through
 * RegisterTypes, and ShowDialog<TViewModel> looks each one up there. The XML export methods turn
 * project data into serializable objects, name the file with ExportFileNameGenerator, and write it
 * through a shared save-as helper. Report previews and input forms get their settings from one
 * settings repository created with the service.
 */
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Dialog.Views;
using ZALMERA.SolidOrgans.Export;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.View;
using ZALMERA.SolidOrgans.View.DataInputForms;
using ZALMERA.SolidOrgans.View.DataInputForms.AutomaticMonitoringSample;
using ZALMERA.SolidOrgans.View.DataInputForms.ManualMonitoringSample;
using ZALMERA.SolidOrgans.View.DataInputForms.Timepoint;
using ZALMERA.SolidOrgans.View.MonitoringSample;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.SolidOrgans.View.Report;
using ZALMERA.Traceability.Services;
using ZALMERA.Traceability.Views;
using HybridAuth;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Ninject.Parameters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace ZALMERA.SolidOrgans.Dialog
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Builds default export file names from a fixed prefix plus the project id. For example,
        /// project id "P1" with timepoint "T2" gives "Timepoint_Export_P1_T2", and the full project
        /// export gives "Project_Export_P1". No extension is added here; the save dialog in
        /// SaveAsXml supplies it.
        /// </summary>
        public class ExportFileNameGenerator
        {
            public const string TimepointExportFileName = "Timepoint_Export_";
            public const string ProjectExportFileName = "Project_Export_";
            public const string MonitoringDetailsExportFileName = "Monitoring_Details_Export_";
            public const string SampleSheetExportFileName = "SampleNames.txt";

            public static string GetFullProjectExportFileName(ProjectViewModel projectViewModel)
            {
                return ProjectExportFileName + projectViewModel.ProjectSO.GetProjectId();
            }

            public static string GetTimepointExportFileName(ProjectViewModel projectViewModel, TimepointSO timepoint)
            {
                return TimepointExportFileName + projectViewModel.ProjectSO.GetProjectId() + "_" + timepoint.Name;
            }

            public static string GetMonitoringDetailsExportFileName(ProjectViewModel projectViewModel)
            {
                return MonitoringDetailsExportFileName + projectViewModel.ProjectSO.GetProjectId();
            }
        }

        /// <summary>
        /// Created once in the constructor and reused by every form, report preview and log window
        /// that this instance opens.
        /// </summary>
        private ISettingsRepositorySO _settingsRepositorySo;
        /// <summary>
        /// Static, so registrations are shared by every DialogService instance and last for the
        /// life of the process.
        /// </summary>
        private static Dictionary<Type, Type> mappings = new Dictionary<Type, Type>();

        /// <summary>
        /// Maps a view-model type to the view type that ShowDialog&lt;TViewModel&gt; creates for
        /// it. Dictionary.Add throws ArgumentException if the same view model is registered twice.
        /// </summary>
        public static void RegisterTypes<TViewModel, TView>()
        {
            mappings.Add(typeof(TViewModel), typeof(TView));
        }

        public DialogService()
        {
            _settingsRepositorySo = new SettingsRepositorySO();
        }

        /// <summary>
        /// Asks for a path for a new project file and returns it, or null if the user cancels. The
        /// dialog's own overwrite prompt is turned off because existing files are rejected
        /// outright. The dialog starts in projectPath when one is given, otherwise in the user's
        /// Documents folder.
        /// </summary>
        public string SaveProjectFileDialog(string defaultFileName, string projectPath)
        {
            var val = true;
            string result = null;

            var saveFileDialog = new SaveFileDialog();
            var myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (!string.IsNullOrEmpty(projectPath))
            {
                saveFileDialog.InitialDirectory = projectPath;
            }
            else
            {
                saveFileDialog.InitialDirectory = myDocuments;
            }

            var defaultExtension = ConfigurationProvider.GetApplicationConfguration().DefaultExtension;

            saveFileDialog.DefaultExt = defaultExtension;
            // With a configured extension of, for example, "abc", the filter label reads "abc
            // Project Files (.abc)" and the pattern matches *.abc files.
            saveFileDialog.Filter = $"{defaultExtension} Project Files (.{defaultExtension}) | *.{defaultExtension}";
            saveFileDialog.FileName = defaultFileName;
            saveFileDialog.OverwritePrompt = false;

            // The loop shows the dialog again until the user picks a name that does not exist yet
            // or cancels. Choosing an existing file shows a message and resets the name box to
            // defaultFileName before the next round.
            while(val)
            {
                if (saveFileDialog.ShowDialog() == true)
                {
                    var text = saveFileDialog.FileName;
                    var projfileexists = File.Exists(text);
                    if (projfileexists)
                    {
                        // Uses the registered OkDialogViewModel mapping, so that type must have
                        // been passed to RegisterTypes before this path is reached.
                        ShowDialog<OkDialogViewModel>("A project file with this name already exists in this folder. Please choose a different name.");
                        saveFileDialog.FileName = defaultFileName;
                        continue;
                    }

                    result = text;
                    val = false;
                }
                else
                {
                    val = false;
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the view registered for TViewModel and puts it inside a DialogWindow resolved
        /// from the container. The view model is resolved with message passed as its "message"
        /// constructor argument. The lookup throws KeyNotFoundException if TViewModel was never
        /// registered. The value returned is whatever the window stored in its result field by the
        /// time it closed.
        /// </summary>
        public MessageBoxResult ShowDialog<TViewModel>(string message = null)
        {
            var type = mappings[typeof(TViewModel)];
            var content = Activator.CreateInstance(type);
            var window = ContainerHelper.GetIt<DialogWindow>();

            // Application.Current.MainWindow must exist here; the window is centred on it and
            // stays modal to it.
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Content = content;
            window.DataContext = ContainerHelper.GetIt<TViewModel>(new ConstructorArgument("message", message));

            window.ShowDialog();

            return window.result;
        }

        /// <summary>
        /// Returns (null, false) when the form is cancelled or closed without a true dialog result.
        /// Otherwise it returns the form's recipient together with its HasBeenUpdated flag.
        /// </summary>
        public (RecipientSO, bool) AddEditRecipientFromWindow(Extensions.Mapper.RecipientInputDTO recipientInputDTO)
        {
            RecipientDataInputForm recipientDataInputForm = new(_settingsRepositorySo, recipientInputDTO);

            recipientDataInputForm.Owner = Application.Current.MainWindow;
            recipientDataInputForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // ShowDialog returns a nullable bool; a null result is treated the same as a cancel.
            var hasBeenSaved = recipientDataInputForm.ShowDialog() ?? false;

            if (!hasBeenSaved)
            {
                return (null, false);
            }

            return (recipientDataInputForm.Recipient, recipientDataInputForm.HasBeenUpdated);
        }

        /// <summary>
        /// Works the same way as AddEditRecipientFromWindow but for transplants: (null, false) on
        /// cancel, otherwise the form's transplant and HasBeenUpdated flag.
        /// </summary>
        public (TransplantSO, bool) AddEditTransplantFromWindow(Extensions.Mapper.TransplantInputDTO transplantInputDTO)
        {
            TransplantDataInputForm transplantDataInputForm = new(_settingsRepositorySo, transplantInputDTO);

            transplantDataInputForm.Owner = Application.Current.MainWindow;
            transplantDataInputForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            var hasBeenSaved = transplantDataInputForm.ShowDialog() ?? false;

            if (!hasBeenSaved)
            {
                return (null, false);
            }

            return (transplantDataInputForm.Transplant, transplantDataInputForm.HasBeenUpdated);
        }

        /// <summary>
        /// Returns the form's TransplantationType only when the dialog result is true, and null
        /// otherwise, so callers must treat null as a cancel.
        /// </summary>
        public TransplantationType AddEditTransplantationTypeFromWindow(TransplantationType transplantationType)
        {
            TransplantationType result = null;
            var transplantationTypeInputForm = new TransplantationTypeInputForm(transplantationType);
            transplantationTypeInputForm.Owner = Application.Current.MainWindow;
            transplantationTypeInputForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            var b = transplantationTypeInputForm.ShowDialog() ?? false;


            if (!b)
            {
                return result;
            }

            result = transplantationTypeInputForm.TransplantationType;

            return result;
        }

        /// <summary>
        /// Same pattern as AddEditTransplantationTypeFromWindow: the edited DNASource on a true
        /// result, null on cancel.
        /// </summary>
        public DNASource AddEditDNASourceFromWindow(DNASource dNASource)
        {
            DNASource result = null;
            var dnaSourceInputForm = new DNASourceInputForm(dNASource);
            dnaSourceInputForm.Owner = Application.Current.MainWindow;
            dnaSourceInputForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            var b = dnaSourceInputForm.ShowDialog() ?? false;


            if (!b)
            {
                return result;
            }

            result = dnaSourceInputForm.DNASource;

            return result;
        }

        /// <summary>
        /// Opens the sample window and passes this service into it, so the window can open further
        /// dialogs itself. Nothing is returned; any changes are made by the window on the objects
        /// it was given.
        /// </summary>
        public void EditMonitoringSample(Extensions.Mapper.SampleEditDTO sampleDTO, ProjectViewModel projectViewModel, ILoginManager loginManager, ITraceLogService traceLogService)
        {

            MonitoringSampleWindow monitoringSampleWindow = new MonitoringSampleWindow(sampleDTO, projectViewModel, this, loginManager, traceLogService)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            monitoringSampleWindow.ShowDialog();
        }

        /// <summary>
        /// Returns the edited Category on a true dialog result, and null on cancel or close.
        /// </summary>
        public Category AddEditCategoryFromWindow(Category category)
        {
            Category result = null;
            var categoryInputForm = new CategoryInputForm(category);
            categoryInputForm.Owner = Application.Current.MainWindow;
            categoryInputForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            var boolean = categoryInputForm.ShowDialog() ?? false;


            if (!boolean)
            {
                return result;
            }

            result = categoryInputForm.Category;

            return result;
        }

        /// <summary>
        /// Lets the user pick one or more gzipped FASTQ files. It returns their full paths, or null
        /// if the dialog is cancelled.
        /// </summary>
        public IEnumerable<string> GetFASTQFileNamesDialog()
        {
            var openFileDialog = new OpenFileDialog()
            {
                Filter = "fastq files (*.fastq.gz)|*.fastq.gz",
                Multiselect = true
            };
            var val = openFileDialog.ShowDialog() ?? false;

            if (!val)
            {
                return null;
            }

            return openFileDialog.FileNames;
        }

        /// <summary>
        /// Shows a folder picker and returns the chosen folder path, or null for anything other
        /// than Ok.
        /// </summary>
        public string GetDirectoryFromDialog()
        {
            var commonOpenFileDialog = new CommonOpenFileDialog()
            {
                IsFolderPicker = true
            };
            var val = CommonFileDialogResult.Ok == commonOpenFileDialog.ShowDialog();

            if (!val)
            {
                return null;
            }

            return commonOpenFileDialog.FileName;
        }

        /// <summary>
        /// Any exception raised while building or showing the preview is written to the console and
        /// swallowed. The caller therefore gets no sign that the preview failed.
        /// </summary>
        public void FastqConverterReportPreview(List<SampleInFastq> sampleList, ApplicationConfiguration appConfig, string userName)
        {
            try
            {
                var pm = new DialogReportView(_settingsRepositorySo.GetAllSettings(), appConfig)
                {
                    ShowInTaskbar = false,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                pm.LoadFastqConverterPrintPreview(sampleList, userName);
                pm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick one existing project file, filtered on the configured extension. It
        /// returns the path, or null if the dialog is not confirmed. Exceptions, including any from
        /// reading the configuration, reach the caller.
        /// </summary>
        public string GetProjectFilePathWithNameFromDialog()
        {
            string result = default;
            try
            {
                var pe = ConfigurationProvider.GetApplicationConfguration().DefaultExtension;
                var commonOpenFileDialog = new CommonOpenFileDialog();
                commonOpenFileDialog.Filters.Add(new CommonFileDialogFilter(pe + " files (*." + pe + ")", "*." + pe));

                if (CommonFileDialogResult.Ok == commonOpenFileDialog.ShowDialog())
                {
                    result = commonOpenFileDialog.FileName;
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Passing null for timepoint opens the form empty; otherwise the form is given that
        /// timepoint. It returns (null, false) on cancel, else the form's timepoint and its
        /// HasBeenUpdated flag.
        /// </summary>
        public (TimepointSO, bool) AddTimepointInfoDialog(ProjectSO projectSO, TimepointSO timepoint = null)
        {
            var timepointInputForm = new TimepointInputForm(_settingsRepositorySo, projectSO, timepoint)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            var val = timepointInputForm.ShowDialog() ?? false;

            if (!val)
            {
                return (null, false);
            }

            return (timepointInputForm.Timepoint, timepointInputForm.HasBeenUpdated);
        }

        /// <summary>
        /// The form is given the category list read from settings when this method is called. It
        /// returns null on cancel, else the samples the user entered.
        /// </summary>
        public ObservableCollection<MonitoringSampleSO> AddSamplesToTimepointInfoDialog()
        {
            var manualMonitoringSampleInputForm = new ManualMonitoringSampleInputForm(_settingsRepositorySo.GetCategories().ToList())
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            var boolean = manualMonitoringSampleInputForm.ShowDialog() ?? false;

            if (!boolean)
            {
                return null;
            }

            return manualMonitoringSampleInputForm.Samples;
        }

        /// <summary>
        /// Returns null on cancel, otherwise the sample list the form built for the given project.
        /// </summary>
        public ObservableCollection<SampleFileNameDetailSO> AutomaticImport(ProjectSO project)
        {
            var automaticMonitoringSampleInputForm = new AutomaticMonitoringSampleInputForm(_settingsRepositorySo, project)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            var val = automaticMonitoringSampleInputForm.ShowDialog() ?? false;

            if (!val)
            {
                return null;
            }

            return automaticMonitoringSampleInputForm.SampleList;
        }

        /// <summary>
        /// Unlike GetFASTQFileNamesDialog, this dialog has no filter, so any files can be chosen.
        /// It returns null unless the result is Ok.
        /// </summary>
        public IEnumerable<string> GetFileNamesDialog()
        {
            var commonOpenFileDialog = new CommonOpenFileDialog
            {
                Multiselect = true
            };
            var val = commonOpenFileDialog.ShowDialog() == CommonFileDialogResult.Ok;

            if (!val)
            {
                return null;
            }

            return commonOpenFileDialog.FileNames;
        }

        /// <summary>
        /// Turns each chosen file name into a SampleFileNameDetailSO using the project and date
        /// format. It returns null when the file dialog is cancelled, so callers must tell null
        /// apart from a filled collection.
        /// </summary>
        public ObservableCollection<SampleFileNameDetailSO> GetFileNameDetails(ProjectSO projectSO, string selectedDateFormat)
        {
            var sampleFileNameSoCollection = new ObservableCollection<SampleFileNameDetailSO>();

            var fileNameSoTmp = GetFileNamesDialog(); 
            if (fileNameSoTmp == null)
            {
                return null;
            }

            foreach (var text in fileNameSoTmp)
            {
                // The collection built so far is passed into each conversion. Each file is
                // therefore converted with the entries from the files before it already present.
                // Results keep the order in which the dialog returned the files.
                sampleFileNameSoCollection.Add(text.ToSampleDetails(projectSO, selectedDateFormat, sampleFileNameSoCollection));
            }

            return sampleFileNameSoCollection;
        }

        /// <summary>
        /// Reads the application configuration itself instead of taking it as a parameter. Failures
        /// are written to the console and not passed on.
        /// </summary>
        public void PrintPreviewFinalReportDialog(ProjectSO projectSO, SelectedIndividual selectedIndividual, string userName, string latestLogId)
        {
            try
            {
                var pm = new DialogReportView(_settingsRepositorySo.GetAllSettings(), ConfigurationProvider.GetApplicationConfguration())
                {
                    ShowInTaskbar = false,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                pm.LoadFullProjectPrintPreview(projectSO, selectedIndividual, userName, latestLogId);
                pm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds and shows a timepoint summary preview with the configuration supplied by the
        /// caller. Exceptions are logged to the console and swallowed.
        /// </summary>
        public void TimepointReportPreview(ProjectSO project, TimepointSO timepoint, SelectedIndividual selectedIndividual, ReportNames reportName, ApplicationConfiguration appConfig, string userName, string latestLogId)
        {
            try
            {
                var pm = new DialogReportView(_settingsRepositorySo.GetAllSettings(), appConfig)
                {
                    ShowInTaskbar = false,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                pm.LoadTimepointSummaryPrintPreview(project, timepoint, selectedIndividual, userName, latestLogId);
                pm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows a preview of the reshaped screening details for the selected individual. The
        /// configuration comes from ConfigurationProvider, and errors are only written to the
        /// console.
        /// </summary>
        public void PrintPreviewScreeningDetails(ProjectSO projectSO, SelectedIndividual selectedIndividual, List<ScreeningDetailReShaperSO> reshapedScreeningList, string userName, string latestLogId)
        {
            try
            {
                var pm = new DialogReportView(_settingsRepositorySo.GetAllSettings(), ConfigurationProvider.GetApplicationConfguration())
                {
                    ShowInTaskbar = false,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                pm.LoadScreeningDetailsPrintPreview(projectSO, selectedIndividual, reshapedScreeningList, userName, latestLogId);
                pm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows a print preview for a single monitoring sample. Errors are written to the console,
        /// so the method always returns normally.
        /// </summary>
        public void PrintSample(ProjectSO projectSO, MonitoringSampleSO sample, SelectedIndividual selectedIndividual, ApplicationConfiguration appConfig, string userName, string latestLogId)
        {
            try
            {
                var pm = new DialogReportView(_settingsRepositorySo.GetAllSettings(), appConfig)
                {
                    ShowInTaskbar = false,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                pm.LoadMonitoringSamplePrintPreview(projectSO, sample, selectedIndividual, userName, latestLogId);
                pm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only after the full-project XML has been written. It returns false both
        /// when the user cancels the save dialog and when mapping, file creation or serialization
        /// throws, so callers cannot tell the two apart.
        /// </summary>
        public bool SaveProjectAsXML(ProjectViewModel projectViewModel, ApplicationSettingsSO settings, ApplicationConfiguration appConfig)
        {
            try
            {
                return SaveAsXml(new MapProjectToExportableDataSource(settings, appConfig).GetFullProjectSerializableObject(projectViewModel), ExportFileNameGenerator.GetFullProjectExportFileName(projectViewModel));
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Same contract as SaveProjectAsXML, but only the given timepoint is mapped, and the
        /// default file name includes the timepoint name.
        /// </summary>
        public bool SaveTimepointAsXML(ProjectViewModel projectViewModel, TimepointSO timepoint, ApplicationSettingsSO settings, ApplicationConfiguration appConfig)
        {
            try
            {
                return SaveAsXml(new MapProjectToExportableDataSource(settings, appConfig).GetTimepointSerializableObject(projectViewModel, timepoint), ExportFileNameGenerator.GetTimepointExportFileName(projectViewModel, timepoint));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the displayed timepoints and the two tables into one serializable object before the
        /// save dialog opens. Cancel and any exception both give false.
        /// </summary>
        public bool SaveMonitoringDetailsAsXML(ProjectViewModel projectViewModel, ApplicationSettingsSO settings, ApplicationConfiguration appConfig, ObservableCollection<TimepointSO> displayedTimepoints, DataTable informatives, DataTable uninformatives)
        {
            try
            {
                return SaveAsXml(new MapProjectToExportableDataSource(settings, appConfig)
                    .GetMonitoringDetailsSerializableObject(projectViewModel, displayedTimepoints, informatives, uninformatives),
                    ExportFileNameGenerator.GetMonitoringDetailsExportFileName(projectViewModel));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shared save step for all XML exports: it shows a save dialog with the generated name as
        /// the default, then serializes dataSource to the chosen path. It returns false on cancel
        /// and true after writing. Exceptions from serialization or file access reach the caller.
        /// </summary>
        private static bool SaveAsXml<T>(T dataSource, string fileName)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "XML files (*.XML)|*.XML|Text files (*.txt)|*.txt",
                DefaultExt = ".XML",
                FileName = fileName
            };
            var value = saveFileDialog.ShowDialog() ?? false;

            if (!value)
            {
                return false;
            }

            // The serializer is built from the static type T, which is the type returned by the
            // mapping method the caller used.
            var xmlSerializer = new XmlSerializer(typeof(T));
            // File.Create replaces an existing file at that path. The WPF save dialog asks before
            // overwriting, because its overwrite prompt is on by default.
            var fileStream = File.Create(saveFileDialog.FileName);
            xmlSerializer.Serialize(fileStream, dataSource);
            fileStream.Close();

            return true;
        }

        /// <summary>
        /// Writes one sample name per line to a file the user picks. A null list returns before any
        /// dialog opens. An empty list still writes an empty file if the user confirms.
        /// </summary>
        public void SaveSampleNameListToFile(List<string> sampleNames)
        {
            if (sampleNames == null)
            {
                return;
            }

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "SampleNames.txt";
            saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            var boolean = saveFileDialog.ShowDialog() ?? false;

            if (!boolean)
            {
                return;
            }

            // The using block disposes the writer, which flushes and closes the file even if a
            // write throws.
            using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
            {
                foreach (var val in sampleNames)
                {
                    streamWriter.WriteLine(val);
                }
            }
        }

        /// <summary>
        /// The log item is shown with the date format currently selected in settings.
        /// </summary>
        public void ViewLogDetails(LogItem logItem)
        {
            var logDetailsWindow = new LogDetailsWindow(logItem, _settingsRepositorySo.GetSelectedDateFormat())
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            logDetailsWindow.ShowDialog();
        }

        /// <summary>
        /// Opens the new-project window with the given services. The outcome is left to that
        /// window, and nothing is returned here.
        /// </summary>
        public void NewProjectWindow(IProjectRepository projectRepository, INotificationService notificationService, ILoginManager loginManager, ITraceLogService traceLogService)
        {
            NewProjectWindow newProjectWindow = new(projectRepository, notificationService, loginManager, traceLogService)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            newProjectWindow.ShowDialog();
        }
        /// <summary>
        /// Opens the comment form filled with the project's current comment. It returns null on
        /// cancel and otherwise the form's newProjectComment. A cancel (null) is thus kept apart
        /// from any comment text the user confirmed.
        /// </summary>
        public string AddEditProjectCommentWindow(ProjectSO project)
        {
            var projectCommentInputFormWindow = new ProjectCommentInputFormWindow(project.ProjectDetails.Comment)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            var boolean = projectCommentInputFormWindow.ShowDialog() ?? false;


            if (!boolean)
            {
                return null;
            }

            return projectCommentInputFormWindow.newProjectComment;
        }
    }
}
