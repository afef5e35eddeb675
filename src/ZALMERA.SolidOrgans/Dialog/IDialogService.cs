/*
 * Declares the window and file-dialog operations of the application behind one abstraction:
 * picking paths and file names, add/edit windows for model entities, report print previews and XML
 * export of project, timepoint and monitoring data. The parameter types come from the model,
 * traceability, login and project-management namespaces. The interface holds no state and sets no
 * call order, so all behaviour lives in the implementing class.
 */
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.Interface;
using ZALMERA.Model.OtherModels;
using static ZALMERA.SolidOrgans.Extensions.Mapper;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.Traceability.Services;
using HybridAuth;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;

namespace ZALMERA.SolidOrgans.Dialog
{
    public interface IDialogService
    {
        /// <summary>
        /// Takes a suggested file name and a starting project path and returns the chosen path as a
        /// string; the contract does not fix what comes back when nothing is chosen.
        /// </summary>
        string SaveProjectFileDialog(string defaultFileName, string projectPath);
        /// <summary>
        /// Generic over a view-model type; message is optional and defaults to null, and the result
        /// is a WPF MessageBoxResult that callers can branch on.
        /// </summary>
        MessageBoxResult ShowDialog<TViewModel>(string message = null);
        /// <summary>
        /// These add/edit methods take an entity and return one of the same type, while the
        /// recipient and transplant variants below take an input DTO and return the entity with a
        /// hasSaved flag.
        /// </summary>
        TransplantationType AddEditTransplantationTypeFromWindow(TransplantationType transplantationType);
        DNASource AddEditDNASourceFromWindow(DNASource dNASource);
        Category AddEditCategoryFromWindow(Category category);
        (RecipientSO recipient, bool hasSaved) AddEditRecipientFromWindow(RecipientInputDTO recipientInputDTO);
        (TransplantSO transplant, bool hasSaved) AddEditTransplantFromWindow(TransplantInputDTO transplantInputDTO);
        IEnumerable<string> GetFASTQFileNamesDialog();
        void EditMonitoringSample(SampleEditDTO sampleEditDTO, ProjectViewModel projectViewModel, ILoginManager loginManager, ITraceLogService traceLogService);
        string GetDirectoryFromDialog();
        void FastqConverterReportPreview(System.Collections.Generic.List<SampleInFastq> sampleList, ApplicationConfiguration appConfig, string userName);
        string GetProjectFilePathWithNameFromDialog();
        (TimepointSO timepoint, bool hasSaved) AddTimepointInfoDialog(ProjectSO projectSO, TimepointSO timepoint = null);
        ObservableCollection<MonitoringSampleSO> AddSamplesToTimepointInfoDialog();
        ObservableCollection<SampleFileNameDetailSO> AutomaticImport(ProjectSO project);
        IEnumerable<string> GetFileNamesDialog();
        ObservableCollection<SampleFileNameDetailSO> GetFileNameDetails(ProjectSO projectSO, string selectedDateFormat);
        /// <summary>
        /// The three XML savers report their outcome as a bool and share the settings and
        /// configuration arguments; the monitoring variant also takes the displayed timepoints and
        /// two DataTables, one for informatives and one for uninformatives.
        /// </summary>
        bool SaveProjectAsXML(ProjectViewModel projectViewModel, ApplicationSettingsSO settings, ApplicationConfiguration appConfig);
        bool SaveTimepointAsXML(ProjectViewModel projectViewModel, TimepointSO timepoint, ApplicationSettingsSO settings, ApplicationConfiguration appConfig);
        bool SaveMonitoringDetailsAsXML(ProjectViewModel projectViewModel, ApplicationSettingsSO settings, ApplicationConfiguration appConfig,
                ObservableCollection<TimepointSO> displayedTimepoints, DataTable informatives, DataTable uninformatives);
        /// <summary>
        /// The print-preview methods all take userName and latestLogId alongside the project or
        /// sample data they show.
        /// </summary>
        void PrintPreviewFinalReportDialog(ProjectSO projectSO, SelectedIndividual selectedIndividual, string userName, string latestLogId);
        void PrintPreviewScreeningDetails(ProjectSO projectSO, SelectedIndividual selectedIndividual, System.Collections.Generic.List<Model.ModelReShapers.ScreeningDetailReShaperSO> reshapedScreeningList, string userName, string latestLogId);
        void TimepointReportPreview(ProjectSO project, TimepointSO timepoint, SelectedIndividual selectedIndividual, ReportNames reportName, ApplicationConfiguration appConfig, string userName, string latestLogId);
        /// <summary>
        /// Single Sample Print - For Info Icon Click on a Timepoint Sample, we need this print option
        /// </summary>
        /// <param name="projectSO"></param>
        /// <param name="sample"></param>
        /// <param name="selectedIndividual"></param>
        void PrintSample(ProjectSO projectSO, MonitoringSampleSO sample, SelectedIndividual selectedIndividual, ApplicationConfiguration applicationConfiguration, string userName, string latestLogId);
        void SaveSampleNameListToFile(System.Collections.Generic.List<string> sampleNames);
        /// <summary>
        /// The repository, notification, login and trace-log services come in as arguments instead
        /// of being held by the dialog service.
        /// </summary>
        void NewProjectWindow(IProjectRepository projectRepository, INotificationService notificationService, ILoginManager loginManager, ITraceLogService traceLogService);
        string AddEditProjectCommentWindow(ProjectSO project);
        void ViewLogDetails(LogItem logItem);
    }
}
