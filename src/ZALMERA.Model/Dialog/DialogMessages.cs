/*
 * Collects the fixed user-facing texts for prompts, confirmations, button captions and status
 * notices in one place, grouped by area into nested classes. Every member is a compile-time string
 * constant, so callers read values such as DialogMessages.Save or
 * DialogMessages.TimepointMessages.TIMEPOINT_IS_LOCKED without creating any instance, and no
 * shared state or call order is involved. Because const values are copied into each referencing
 * assembly when it is compiled, a changed text only reaches other assemblies after they are
 * rebuilt.
 */
namespace ZALMERA.Model.Dialog
{
    public class DialogMessages
    {
        public const string DoYouWantToSaveChanges = "Do you want to save changes?";
        public const string Save = "Save";
        public const string DoNotSave = "Don't save";
        public const string Cancel = "Cancel";
        public const string Stop = "Stop";
        public const string Ok = "Ok";
        public const string Delete = "Delete";
        public const string Overwrite = "Overwrite";
        public const string SAVE_UNSUCCESSFUL_PLEASE_TRY_AGAIN = "Save unsuccessful. Please try again.";
        /// <summary>
        /// The \n\n pair splits the text into two paragraphs in any control that honours line
        /// breaks: the first says why migration is needed, the second that it cannot be undone.
        /// </summary>
        public const string ProjectMigrationMessage = "This project was created with ZALMERA version 1. To edit it in ZALMERA version 2, you must migrate it.\n\nMigration cannot be undone. After migration, the project can no longer be opened in ZALMERA version 1.";
        /// <summary>
        /// Worded as a first-person statement rather than a question, and it repeats the
        /// irreversibility stated in ProjectMigrationMessage, so an edit to that wording needs a
        /// matching edit here.
        /// </summary>
        public const string ProjectMigrationConfirmation = "I understand that migration cannot be undone and that the project can no longer be opened in ZALMERA version 1.";
        public const string Migrate = "Migrate";
        public const string OpenReadOnly = "Open read-only";
        /// <summary>
        /// Texts about timepoints: duplicate checks, locking and screening-profile selection.
        /// </summary>
        public class TimepointMessages
        {
            public const string UNSELECT_TIMEPOINTS = "Unselect all timepoints to select the other screening profile";
            /// <summary>
            /// Despite its name, this text does not mention the timepoint; the text that says "in
            /// timepoint" is SAME_CATEGORY_EXISTS_AUTO_IMPORT.
            /// </summary>
            public const string SAME_CATEGORY_EXISTS_IN_TIMEPOINT = "Same category already exists.";
            public const string TIMEPOINT_IS_LOCKED = "Timepoint is locked.";
            public const string SAME_TIMEPOINT_EXISTS_IN_PROJECT = "Same timepoint already exists in project.";
            public const string SAME_CATEGORY_EXISTS_AUTO_IMPORT = "Same category already exists in timepoint.";
            /// <summary>
            /// The lock and unlock texts mirror each other: each states the effect on sample
            /// editing and ends with the question.
            /// </summary>
            public const string LOCK_TIMEPOINT_CONFIRMATION = "This timepoint will be locked, and samples cannot be changed until it is unlocked. Lock timepoint?";
            public const string UNLOCK_TIMEPOINT_CONFIRMATION = "This timepoint will be unlocked, and samples will become editable again. Unlock timepoint?";
        }

        /// <summary>
        /// Status and error texts for creating, loading and saving projects.
        /// </summary>
        public class LoadSaveProjectMessages
        {
            public const string PROJECT_SAVED_SUCCESSFULLY = "Project was saved successfully";
            public const string PROJECT_CREATED_SUCCESSFULLY = "New project created successfully";
            public const string FAILED_TO_SAVE_PROJECT = "Failed to save the project!";
            public const string SUCCESSFULLY_PROJECT_LOADED = "Project loaded successfully";
            public const string FAILED_TO_LOAD_PROJECT = "Failed to load the project!";
            public const string SAVE_CHANGES_BEFORE_LEAVING = "Save changes before leaving?";
            /// <summary>
            /// The only text in this group that tells the user what to do next.
            /// </summary>
            public const string PROJECT_FILE_ALREADY_EXISTS = "A project file with this name already exists in this folder. Please choose a different name.";
            public const string OPERATION_CANCELED = "Operation was canceled!";
        }

        public class SettingsMessages
        {
            /// <summary>
            /// The name FAILED_TO_SETTINGS has no verb, but its text reports a failure to save,
            /// pairing with FAILED_TO_LOAD_SETTINGS below.
            /// </summary>
            public const string SETTINGS_SAVED_SUCCESSFULLY = "Setting was saved successfully";
            public const string FAILED_TO_SETTINGS = "Failed to save settings!";
            public const string FAILED_TO_LOAD_SETTINGS = "Failed to load settings!";
            public const string OVERWRITE_CATEGORY = "Overwrite existing category?";
            public const string OVERWRITE_DNASOURCE = "Overwrite existing DNA source?";
            public const string OVERWRITE_TRANSPLANTATIONTYPE = "Overwrite existing transplantation type?";
            /// <summary>
            /// Despite the CANNOT_REMOVE names, these texts say that a list cannot be left empty,
            /// so they match removing the last remaining entry.
            /// </summary>
            public const string CANNOT_REMOVE_CATEGORY = "Categories cannot be empty.";
            public const string CANNOT_REMOVE_DNASOURCE = "DNA sources cannot be empty.";
            public const string CANNOT_REMOVE_TRANSPLANTATIONTYPE = "Transplantation types cannot be empty.";
            public const string USER_CONFIRMS_DELETE_CATEGORY = "Delete the category?";
            public const string USER_CONFIRMS_DELETE_DNA_SOURCE = "Delete the DNA source?";
            public const string USER_CONFIRMS_DELETE_TRANSPLANTATION_TYPE = "Delete the transplantation type?";
        }


        /// <summary>
        /// Deletion prompts for the recipient, the donors and the transplants, numbered 1 and 2 in
        /// both the names and the text.
        /// </summary>
        public class RecipientDonorMessages
        {
            public const string REMOVE_DONOR_2 = "Delete the donor 2?";
            public const string REMOVE_DONOR_1 = "Delete the donor 1?";
            public const string REMOVE_TRANSPLANT_2 = "Delete transplant 2?";
            public const string REMOVE_TRANSPLANT_1 = "Delete transplant 1?";
            public const string REMOVE_RECIPIENT = "Delete the recipient?";
            public const string DONOR_INFO_MISSING = "Donor information is missing!";
            public const string CHANGES_APPLY_FUTURE_NOT_CURRENT = "The changes will be applied only to future timepoints, while the current ones will remain unchanged.";
        }

        public class ProjectMessages
        {
            public const string READ_ONLY_MODE = "Project is in Read-Only mode!";
            public const string PROJECT_IS_NOT_VALID = "Project is not valid!";
        }

        public class UserConfirmationMessages
        {
            /// <summary>
            /// The generic name hides a specific text: it asks about removing a sample from a list,
            /// which is separate from deleting a sample two lines below.
            /// </summary>
            public const string USER_CONFIRMATION_REQUEST = "Remove sample from list?";
            public const string USER_CONFIRMS_ADD_SAMPLES = "Add sample?";
            public const string USER_CONFIRMS_DELETE_SAMPLE = "Delete the sample?";
            public const string USER_CONFIRMS_DELETE_TIMEPOINT = "Delete the timepoint?";
            public const string USER_CONFIRMS_REFRESH_SAMPLESHEET = "Do you want to remove the sample names?";
            /// <summary>
            /// The \n puts the note on its own line; the note says that samples already being
            /// processed are still converted after stopping.
            /// </summary>
            public const string USER_STOPS_CONVERSION = "Stop the conversion?\nNote: Conversion will continue running until all samples currently being processed have been converted.";
            public const string USER_CONFIRMS_CHANGE_MARKER_SELECTION = "Changing the marker status will impact cfDNA results. Save the change?";
        }

        /// <summary>
        /// Report texts; the two *_FOR_SELECTED_INDIVIDUAL texts here, and similar ones in Samples
        /// and Exports, share the rule that single-transplant items cannot use Donor2 and name
        /// Recipient or Donor1 as the options.
        /// </summary>
        public class Reports
        {
            public const string REPORT_SAVED_SUCCESSFULLY = "Report saved successfully";
            /// <summary>
            /// One text covers both failure and cancellation, so the two cases can be reported
            /// without telling them apart.
            /// </summary>
            public const string REPORT_SAVE_FAILED = "Report save failed/canceled";
            public const string TIMEPOINT_REPORT_CANNOT_BE_CREATED_FOR_SELECTED_INDIVIDUAL = "Timepoint report for single transplant timepoint cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.";
            public const string SAMPLE_REPORT_CANNOT_BE_CREATED_FOR_SELECTED_INDIVIDUAL = "Sample report for single transplant sample cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.";
        }

        public class Directories
        {
            public const string INVALID_DESTINATION = "Selected destination directory doesn't exist";
        }

        public class MonitoringMessages
        {
            public const string SELECTED_TIMEPOINT_HAS_NO_MONITORING_SAMPLE = "Selected timepoint has no monitoring sample";
            public const string NO_SELECTED_TIMEPOINTS_EXPORT = "Select at least one timepoint to export.";
        }

        public class Samples
        {
            public const string SAMPLE_CANNOT_BE_VIEWED_FOR_SELECTED_INDIVIDUAL = "Single transplant sample cannot be viewed using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.";
        }

        public class Exports
        {
            public const string EXPORT_SAVED_SUCCESSFULLY = "Export saved successfully";
            /// <summary>
            /// Same Donor2 wording as in Reports and Samples; if the allowed choices change, all
            /// four texts need updating together.
            /// </summary>
            public const string EXPORT_CANNOT_BE_CREATED_FOR_SELECTED_INDIVIDUAL = "Export for single transplant timepoint cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.";
        }
    }
}
