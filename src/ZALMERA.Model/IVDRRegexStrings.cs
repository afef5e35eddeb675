namespace ZALMERA.Model
{
    /// <summary>
    /// Regular expressions for comment strings: <br />
    /// 1.\ Numbers, letterss, \n, \r, \r\n, spaces and language dependent letters (including ß, á, é, í, ó, ś, ń, ż, ź)<br />
    /// 2.\ Numbers, Letters, Hyphen <br />
    /// 3.\ Numbers, Letters, Hyphen, LanguageLetter, Spaces<br />
    /// 4.\ Numbers, Letters, LanguageLetter, Spaces, Punctuation(.,), Hyphen<br />
    /// </summary>
    public class IVDRRegexStrings : IRegexStrings
    {
        /// <summary>
        /// Comments are limited to listed characters plus CR and LF, so line breaks are allowed
        /// while = &lt; &gt; are rejected.
        /// </summary>
        public string PROJECT_COMMENT_REGEX => @"^[A-Za-z0-9-_\p{L}\r\n.?!,' ]+$";
        public string TIMEPOINT_COMMENT_REGEX => @"^[A-Za-z0-9-_\p{L}\r\n.?!,' ]+$";
        public string INFO_FULL_NAME_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string ORGANIZATION_INFO_REGEX => @"^[A-Za-z0-9-\p{L}.,' ]+$";
        public string CELL_TYPE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string DNA_SOURCE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string TRANSPLANTATION_TYPE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
    }
}
