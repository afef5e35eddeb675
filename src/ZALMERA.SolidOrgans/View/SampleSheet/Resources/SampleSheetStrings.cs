/*
 * Holds fixed warning texts for sample sheet input checks: special characters and emptiness for
 * timepoint and project ids, id length, and an empty date.
 */
namespace ZALMERA.SolidOrgans.View.SampleSheet.Resources
{
    public class SampleSheetStrings
    {
        public const string TimepointIdSpecialCharactersWarning = "Special characters are not allowed in the Timepoint Id.";
        public const string TimepointIdEmptyWarning = "Timepoint Id cannot be empty.";
        /// <summary>
        /// Unlike the other id warnings, this one names no id kind, so it serves both ids; the 40
        /// limit exists here only as text.
        /// </summary>
        public const string IdTooManyCharsWarning = "Id cannot be longer than 40 characters.";
        public const string ProjectIdSpecialCharactersWarning = "Special characters are not allowed in the Project Id.";
        public const string ProjectIdEmptyWarning = "Project Id cannot be empty.";
        public const string DateEmptyWarning = "Date cannot be empty.";
    }
}
