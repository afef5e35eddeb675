/*
 * Holds the fixed text for trace log entries. ActionStrings gives short labels for what happened
 * to a project, timepoint or sample, and DetailsStrings gives the matching longer sentences. The
 * project sentences are plain text. The timepoint and sample sentences are composite format
 * strings whose placeholders the caller fills in the order the comment above each one gives.
 */
using System.Linq;

namespace ZALMERA.Traceability.Models.Constants
{
    public class LogStrings
    {
       /// <summary>
       /// Most labels share a name with their DetailsStrings sentence. The exceptions are
       /// NEW_PROJECT, which pairs with CURRENT_PROJECT_CREATED, and the Id-change labels, which
       /// end in ID_CHANGE here but ID_CHANGED there.
       /// </summary>
       public static class ActionStrings
        {
            //Project
            public const string NEW_PROJECT = "New Project";
            public const string SCREENING_PROFILE_UPDATE_ID_CHANGE = "Screening profile update - Id change";
            public const string SCREENING_PROFILE_UPDATE_NO_ID_CHANGE = "Screening profile update - No Id change";
            public const string PROJECT_COMMENT_UPDATED = "Project Comment Updated";
            public const string PROJECT_MIGRATED = "Project Migrated";

            //Timepoint
            public const string TIMEPOINT_CREATED = "Timepoint Created";
            public const string TIMEPOINT_UPDATED = "Timepoint Updated";
            /// <summary>
            /// The matching details sentence puts the new Id in {0} and the old Id in {1}. For
            /// example, new "T2" and old "T1" give "Timepoint: 'T2' updated. Timepoint Id was
            /// changed from 'T1' to 'T2'."
            /// </summary>
            public const string TIMEPOINT_UPDATED_ID_CHANGE = "Timepoint Updated - Id change";
            public const string TIMEPOINT_LOCKED = "Timepoint Locked";
            public const string TIMEPOINT_UNLOCKED = "Timepoint Unlocked";
            public const string TIMEPOINT_DELETED = "Timepoint Deleted";

            //Sample
            public const string SAMPLE_ADDED = "Sample Added";
            public const string SAMPLE_DELETED = "Sample Deleted";
            public const string SAMPLE_UPDATED = "Sample Updated";
        }

        /// <summary>
        /// The sentences for timepoints and samples need string.Format with the listed arguments,
        /// while the project sentences are used as they are.
        /// </summary>
        public static class DetailsStrings
        {
            //Project
            public const string CURRENT_PROJECT_CREATED = "Current project created.";
            public const string SCREENING_PROFILE_UPDATED_ID_CHANGED = "The screening profile has been updated, the screening profile Id has been changed.";
            public const string SCREENING_PROFILE_UPDATED = "The screening profile has been updated.";
            public const string PROJECT_COMMENT_UPDATED = "The Project comment has been updated.";
            public const string PROJECT_MIGRATED = "The project has been migrated to the current project format.";

            //[Timepoint Id]
            public const string TIMEPOINT_CREATED = "Timepoint: '{0}' created.";
            //[Timepoint Id]
            public const string TIMEPOINT_UPDATED = "Timepoint: '{0}' updated.";
            //[New Timepoint Id, Old Timepoint Id]
            public const string TIMEPOINT_UPDATED_ID_CHANGED = "Timepoint: '{0}' updated. Timepoint Id was changed from '{1}' to '{0}'.";
            //[Timepoint Id]
            public const string TIMEPOINT_LOCKED = "Timepoint: '{0}' has been locked.";
            //[Timepoint Id]
            public const string TIMEPOINT_UNLOCKED = "Timepoint: '{0}' has been unlocked.";
            //[Timepoint Id]
            public const string TIMEPOINT_DELETED = "Timepoint: '{0}' has been deleted.";

            //[Sample Name, Timepoint Id]
            public const string SAMPLE_ADDED = "Sample: '{0}' has been added to timepoint: '{1}'.";
            //[Sample Name, Timepoint Id]
            public const string SAMPLE_DELETED = "Sample: '{0}' in timepoint: '{1}' has been deleted.";
            //[Property, Value, Sample Name, Timepoint Id]
            public const string SAMPLE_UPDATED = "{0} set to {1} in sample: '{2}' in timepoint: '{3}'.";
        }
    }
}
