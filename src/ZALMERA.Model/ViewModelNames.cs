/*
 * Keeps view model names as string constants, so other code can refer to a view model through one
 * shared value instead of repeating the literal. Each value is a bare class name with no
 * namespace.
 */
namespace ZALMERA.Model
{
    public class ViewModelNames
    {
        public const string RECENTLY_OPENED_FILES_PAGE_VIEWMODEL = "RecentlyOpenedFilesPageViewModel";
        public const string NEW_PROJECT_VIEWMODEL = "NewProjectPageViewModel";
        public const string PROJECT_VIEWMODEL = "ProjectViewModel";
        public const string CONVERTER_PAGE_VIEWMODEL = "ConverterPageViewModel";
        public const string SAMPLESHEET_PAGE_VIEWMODEL = "SampleSheetPageViewModel";
        public const string NOTICES_VIEWMODEL = "NoticesViewModel";
        public const string SETTINGS_PAGE_VIEWMODEL = "SettingsPageViewModel";
        public const string LANDING_PAGE_VIEWMODEL = "LandingPageViewModel";
    }
}
