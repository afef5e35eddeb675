/*
 * Holds the user-facing validation and status messages as compile-time string constants that
 * callers refer to by name. Because they are const, their text is copied into each calling
 * assembly when that assembly is compiled. A changed message therefore only appears once the
 * dependent code is rebuilt.
 */
namespace ZALMERA.Model
{
	
	public class ErrorMessages
    {
        #region Whitespace
        
        /// <summary>
        /// The three duplication messages tell apart which key collided: name plus DNA source, DNA
        /// source plus date, or Id alone.
        /// </summary>
        public const string NAME_DUPLICATION = "There is a timepoint with the same name and DNA source in the list";
        public const string DNA_SOURCE_DATE_DUPLICATION = "There is already a timepoint with the same DNA source on this date.";
        public const string ID_DUPLICATION = "There is already a timepoint with the same Id.";

        /// <summary>
        /// INVALID_DATE is measured against the first transplantation, and INVALID_DATE_LATEST
        /// against the latest one.
        /// </summary>
        public const string INVALID_DATE = "Date can not be earlier than first transplantation";

        public const string INVALID_DATE_LATEST = "Date cannot be earlier than latest transplantation";

        public const string SCREENING_SAMPLE_REQUIRED = "Screening sample is required to submit";

        public const string ID_CAN_NOT_HAVE_WHITESPACE = "Id can not contain white spaces";
        public const string ID_REQUIRED = "Id is required to submit";

        /// <summary>
        /// Each length message states its limit (6 or 40) in its own text, so changing a limit
        /// means editing the string as well.
        /// </summary>
        public const string ID_MAX_LENGTH_6 = "Id cannot be longer than 6 characters";

        public const string ID_MAX_LENGTH_40 = "Id cannot be longer than 40 characters";

        public const string ID_REGEX = "Id cannot contain special characters";

        public const string ID_EXISTS = "Id already exists";

        public const string SAMPLE_HAS_NO_USED_MARKER = "Sample has no used marker";
        public const string SAMPLE_HAS_ERROR = "Sample has errors";

        public const string FULLNAME_CANNOT_HAVE_SPECIAL_CHARACTERS = "Full name cannot contain special characters";

        public const string INFO_CANNOT_HAVE_SPECIAL_CHARACTERS = "Info cannot contain special characters";

        public const string SPECIAL_CHARACTERS_NOT_ALLOWED = "Special characters are not allowed";

        public const string SAMPLE_HAS_WARNING = "Sample has warnings";

        public const string DUPLICATE_SAMPLE_FILE = "Sample file already used by another individual.";
        /// <summary>
        /// This is a success message, not an error, even though it sits among the error texts.
        /// </summary>
        public const string SAMPLE_QUALITY_IS_PASSED = "Sample quality ok";

        /// <summary>
        /// It has the same wording as INVALID_DATE, and the next line matches
        /// ID_CAN_NOT_HAVE_WHITESPACE except for "cannot". They are separate constants, so editing
        /// one leaves the other unchanged.
        /// </summary>
        public const string INVALID_TIMEPOINT_DATE = "Date cannot be earlier than first transplantation";
        public const string ID_CANNOT_HAVE_WHITESPACE = "Id cannot contain white spaces";

        public const string INVALID_PRODUCT_KEY = "Invalid product key!";
        public const string COMMENTS_CANNOT_HAVE_SPECIAL_CHARACTERS = "Comments cannot contain special characters";
        public const string DESCRIPTION_CANNOT_HAVE_SPECIAL_CHARACTERS = "Description cannot contain special characters";
        public const string ORGANIZATION_CANNOT_HAVE_SPECIAL_CHARACTERS = "Special characters are not allowed in the organization name";
        public const string DEPARTMENT_CANNOT_HAVE_SPECIAL_CHARACTERS = "Special characters are not allowed in the department name";
        public const string ADDRESS_CANNOT_HAVE_SPECIAL_CHARACTERS = "Special characters are not allowed in the address";

        /// <summary>
        /// Together these two messages bound a date between the Donor1 and Donor2 transplantation
        /// dates. The _SO pair below gives the same bound, worded for Transplant1 and Transplant2.
        /// </summary>
        public const string INVALID_TRANSPLANTATION_DATE_EARLIER = "Date cannot be earlier than Transplantation Date for Donor1";
        public const string INVALID_TRANSPLANTATION_DATE_LATER = "Date cannot be later than Transplantation Date for Donor2";

        public const string UNEXPECTED_PERSON_TYPE = "Unexpected person type for transplantation date verification";

        public const string INVALID_TRANSPLANTATION_DATE_EARLIER_SO = "Date cannot be earlier than Transplantation Date for Transplant1";
        public const string INVALID_TRANSPLANTATION_DATE_LATER_SO = "Date cannot be later than Transplantation Date for Transplant2";


        /// <summary>
        /// The message reports both the failed upload and the fallback to the global dataset.
        /// </summary>
        public const string CORRECTIONARRAY_UPLOAD_FAILED = "Upload failed. Global dataset will be used.";
        #endregion
    }
}
