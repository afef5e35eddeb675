/*
 * Collects the message names passed to the broker. Every subscriber receives every message, so
 * handlers can tell messages apart only by comparing MessageName with these strings. Sender and
 * receiver must agree on the string value, not on the constant's name, and no two entries should
 * share a value.
 */
namespace ZALMERA.Common
{
    public class MessageBrokerMessages
    {
        //Base
        public const string DISPLAY_STATUS_MESSAGE = "DisplayStatusMessage";
        /// <summary>
        /// Const values are copied into each calling assembly at compile time, so a change here
        /// takes effect elsewhere only after those assemblies are rebuilt.
        /// </summary>
        public const string DISPLAY_CONVERTER_BUSY = "DisplayConverterBusy";
        public const string DISPLAY_CONVERTER_FREE = "DisplayCOnverterFree";
        public const string LOCK_IS_EXPIRED = "LockIsExpired";
        //GUI
        public const string GO_TO_PROJECT_VIEW = "GoToProjectView";
        public const string OPEN_PROJECT_FROM_PATH = "OpenProjectFromPath";
        public const string GO_TO_LANDING_PAGE_VIEW = "GoToLandingPageView";
        public const string APPLICATION_IS_CLOSING = "ApplicationIsClosing";
        public const string APPLICATION_IS_LOADED = "ApplicationIsLoaded";
        public const string APPLICATION_IS_LOADED_WITH_ARGUMENT = "ApplicationIsLoadedwithargument";
        /// <summary>
        /// The value differs from the constant name: a sender using the literal "MainMenuIsOpen"
        /// matches this entry.
        /// </summary>
        public const string GO_TO_MAIN_MENU_OPEN_STATE = "MainMenuIsOpen";
        public const string GO_TO_MAIN_MENU_CLOSE_STATE = "MainMenuIsClose";
        /// <summary>
        /// Names may contain spaces, since the broker only passes the string through.
        /// </summary>
        public const string SHOW_BUSY_INDICATOR = "Show busy indicator";
        public const string HIDE_BUSY_INDICATOR = "Hide busy indicator";
        public const string DISPLAY_TIMEOUT_INFO_MESSAGE = "DisplayTimeoutInfoMessage";
        public const string DISPLAY_TIMEOUT_INFO_MESSAGE_TITLE = "DisplayTimeoutInfoMessageTitle";
        public const string CLOSE_USER_CONTROL = "CloseUserControl";
        public const string OPEN_USER_CONTROL = "OpenUserControl";
        public const string REFRESH_PAGE = "RefreshPage";
        public const string REFRESH_SETTINGS_PAGE = "RefreshSettingsPage";
        public const string REFRESH_SAMPLESHEET_PAGE = "RefreshSamplesheetPage";
        //StudyMonitoring
        public const string REFRESH_REPORT = "RefereshReport";
        public const string REFRESH_GRAPH = "RefereshGraph";
        public const string REFRESH_PROJECT_VIEW = "RefreshProjectView";
        public const string TIMEPOINT_DESELECTION_TRIGGERED = "TIMEPOINT_DESELECTION_TRIGGERED";
        // Common
        public const string SELECTED_INDIVIDUAL_CHANGED = "Selected individual has changed";
        public const string PROJECT_HAS_BEEN_MODIFIED = "PROJECT_HAS_BEEN_MODIFIED";
        public const string SCREENING_HAS_BEEN_MODIFIED = "SCREENING_HAS_BEEN_MODIFIED";
        public const string MONITORING_HAS_BEEN_MODIFIED = "MONITORING_HAS_BEEN_MODIFIED";
        // GUI Monitoring
        public const string TIMEPOINT_SELECTION_CHANGED = "TIMEPOINT_SELECTION_CHANGED";
        // Login maintain
        public const string LOGIN_SUCCESS = "LoginSuccess";
        public const string LOGIN_FAIL = "LoginFail";
        public const string LOGOUT = "Logout";

        //Close Application
        public static string CLOSE_APPLICATION_COMMAND_CANCELED = "CloseApplicationCommandCancled";
        //Quickaccess to other Views
        public const string NEW_PROJECT_QUICK_ACCESS = "NewProjectQuickAccess";
        public const string OPEN_PROJECT_QUICK_ACCESS = "OpenProjectQuickAccess";
        public const string CONVERTER_QUICK_ACCESS = "ConverterQuickAccess";

        public const string CELLTYPE_SELECTION_CHANGED = "CelltypeSelectionChanged";

        public const string DESELECTED_ALL_TIMEPOINTS = "DESELECTED_ALL_TIMEPOINTS";

        public const string SHOW_NOTIFICATION = "SHOW_NOTIFICATION";

        public const string NEW_PROJECT_RELOAD_VIEW = "NEW_PROJECT_RELOAD_VIEW";

        /// <summary>
        /// Here too the value does not follow the constant name, so code comparing with a literal
        /// must use the PROJECT_HAS_BEEN_CHANGED_LOG string.
        /// </summary>
        public const string PROJECT_CHANGE_TO_BE_LOGGED = "PROJECT_HAS_BEEN_CHANGED_LOG";

        public const string PROJECT_CHANGE_SAVE = "PROJECT_CHANGE_SAVE";

    }
}
