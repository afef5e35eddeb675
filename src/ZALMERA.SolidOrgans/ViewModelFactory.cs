/*
 * Creates page view models by name and hands each one the injected services it needs. GetView is
 * the entry point. It remembers the last converter page view model it was given and returns that
 * same instance whenever the converter page is requested again. Every other name builds a new
 * instance through CreateViewModel, and unknown names fall back to a landing page.
 */
using ZALMERA.Common;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.View.LandingPage;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.SolidOrgans.View.SampleSheet;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.DataServices;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.View.Converter;
using ZALMERA.DataServices.Kit;
using ZALMERA.DataServices.Converter;
using ZALMERA.DataServices.IO;
using ZALMERA.SolidOrgans.View.Notices;
using ZALMERA.SolidOrgans.View.Notices.Resources;
using HybridAuth;
using ZALMERA.Traceability.Services;

namespace ZALMERA.SolidOrgans;

internal class ViewModelFactory : IViewModelFactory
{
    private readonly IDialogService _dialogService;
    private readonly IProjectRepository _projectRepository;
    private ISettingsRepositorySO _settingsRepository;
    /// <summary>
    /// Set only in GetView and never reset here, so once it is set, every later converter request
    /// returns this instance.
    /// </summary>
    private IPageViewModel _LastActiveItem;
    private INotificationService _notificationService;
    private IKitRepository _kitRepository;
    private IConversionReportRepository _conversionReportRepository;
    private IFileServiceNonStatic _fileService;
    private INoticesFileParserService _noticesFileParserService;
    private ILoginManager _loginManager;
    private ITraceLogService _traceLogService;

    public ViewModelFactory(
        IDialogService dialogService,
        IProjectRepository projectRepository,
        ISettingsRepositorySO settingsRepository,
        INotificationService notificationService,
        IKitRepository kitRepository,
        IConversionReportRepository conversionReportRepository,
        IFileServiceNonStatic fileService,
        INoticesFileParserService noticesFileParserService,
        ILoginManager loginManager,
        ITraceLogService traceLogService)
    {
        _dialogService = dialogService;
        _projectRepository = projectRepository;
        _settingsRepository = settingsRepository;
        _notificationService = notificationService;
        _kitRepository = kitRepository;
        _conversionReportRepository = conversionReportRepository;
        _fileService = fileService;
        _noticesFileParserService = noticesFileParserService;
        _loginManager = loginManager;
        _traceLogService = traceLogService;
    }

    /// <summary>
    /// Each case sets VMName to the same string as its label; GetView matches the converter by that
    /// name. isInOwnerMode is used only by ProjectViewModel.
    /// </summary>
    private IPageViewModel CreateViewModel(string viewModelName, bool isInOwnerMode = true)
    {
        IPageViewModel newViewModel;
        switch (viewModelName)
        {
            case "SettingsPageViewModel":
                newViewModel = new SettingsViewModel(_settingsRepository, _dialogService, _notificationService)
                { VMName = "SettingsPageViewModel" };
                break;
            case "LandingPageViewModel":
                newViewModel = new LandingPageViewModel { VMName = "LandingPageViewModel" };
                break;
            case "ProjectViewModel":
                newViewModel = new ProjectViewModel(_dialogService, _settingsRepository, _notificationService, isInOwnerMode, _loginManager, _traceLogService)
                { VMName = "ProjectViewModel" };
                break;
            case "ConverterPageViewModel":
                newViewModel = new ConverterViewModel(_dialogService, _conversionReportRepository,
                    _fileService)
                { VMName = "ConverterPageViewModel" };
                break;
            case "NoticesViewModel":
                newViewModel = new NoticesViewModel(_noticesFileParserService) { VMName = "NoticesViewModel" };
                break;
            case "SampleSheetPageViewModel":
                newViewModel = new SampleSheetViewModel(_dialogService, _settingsRepository) { VMName = "SampleSheetPageViewModel" };
                break;
            default:
                // Unlike the "LandingPageViewModel" case, this fallback sets no VMName.
                newViewModel = new LandingPageViewModel();
                break;
        }

        return newViewModel;
    }

    public IPageViewModel GetView(IPageViewModel currentViewModel, string viewModelName, bool isInOwnerMode = true)
    {
        // The outgoing view model is captured before navigating away. Example: the converter view
        // model A is current and settings is requested, so A is stored and a new settings view
        // model is returned; a later converter request then gets A back.
        if (currentViewModel != null && currentViewModel.GetViewModelName() == "ConverterPageViewModel")
        {
            _LastActiveItem = currentViewModel;
        }

        // The first converter request creates a new instance, because the cache is filled only
        // after that instance is passed back in as currentViewModel.
        if (viewModelName == "ConverterPageViewModel" && _LastActiveItem != null)
            return _LastActiveItem; // don't recreate a converter view model as it will erase all loaded assays

        return CreateViewModel(viewModelName, isInOwnerMode);
    }
}
