namespace ZALMERA.Model
{
    /// <summary>
    /// Regular expressions for comment strings: <br />
    /// 1.\ Numbers, letters, \n, \r, \r\n, spaces and language dependent letters (including ß, á, é, í, ó, ś, ń, ż, ź)<br />
    /// 2.\ Numbers, Letters, Hyphen <br />
    /// 3.\ Numbers, Letters, Hyphen, LanguageLetter, Spaces<br />
    /// 4.\ Numbers, Letters, LanguageLetter, Spaces, Punctuation(.,), Hyphen<br />
    /// 5. Numbers, Letters, Tabs, Spaces
    /// 6. Pattern for marker names
    /// 7. Pattern for VAF correction string
    /// </summary>
    public class RegexStrings
    {
        /// <summary>
        /// Most patterns are anchored with ^ and $ and use +, so the empty string never matches and
        /// input must match as a whole.
        /// </summary>
        public const string NUMBERS_AND_LETTERS = @"^[A-Za-z0-9]+$";
        public const string NUMBERS_LETTERS_UNDERSCORES_HYPHENS = @"^[A-Za-z0-9-_]+$";
        public const string NUMBERS_LETTERS_TABS_UNDERSCORES_HYPHENS = @"^[A-Za-z0-9-_\t]+$";
        public const string NUMBERS_LETTERS_HYPHENS = @"^[A-Za-z0-9-]+$";
        public const string NUMBERS_LETTERS_TABS = @"^[A-Za-z0-9\t]+$";
        /// <summary>
        /// A hyphen placed right after 0-9 is read as a literal, not a range. \p{L} admits letters
        /// from any script, with apostrophe and space.
        /// </summary>
        public const string NUMBERS_LETTERS_SPACES_LANGUAGE_HYPHENS = @"^[A-Za-z0-9-\p{L}' ]+$";
        public const string NUMBERS_LETTERS_SPACES_LANGUAGE_PUNCTUATION_HYPHENS = @"^[A-Za-z0-9-\p{L}.,' ]+$";
        public const string NUMBERS_LETTERS_SPACES_LANGUAGE_PUNCTUATION_HYPHENS_NEWLINE_UNDERSCORE = @"^[A-Za-z0-9-_\p{L}\r\n.?!,' ]+$";
        /// <summary>
        /// Rejects only =, &lt; and &gt;; any other character, including newlines, is accepted.
        /// </summary>
        public const string EQUALS_ANGLE_BRACKETS = @"^[^=><]+$";
        public const string NUMBERS_LETTERS_TABS_SPACES_PUNCTUATUION = @"^[A-Za-z0-9. \t]+$";
        /// <summary>
        /// The doubled slash only repeats the slash in the class; the escaped hyphen is literal.
        /// </summary>
        public const string NUMBERS_LETTERS_TABS_PUNCTUATION_HASHTAG_COLON_UNDERSCORES_HYPHENS = @"^[A-Za-z0-9.#:\-_ //\t]+$"; 
        /// <summary>
        /// Matches text made only of whitespace, so it can spot blank input.
        /// </summary>
        public const string ONE_OR_MORE_WHITESPACES = @"^\s+$";
        /// <summary>
        /// Requires an uppercase first letter, then at least one letter or digit, ending in one or
        /// two digits; for example Ab12 matches and A1 does not.
        /// </summary>
        public const string MARKER_NAME_PATTERN = @"^[A-Z]{1}[A-Za-z0-9]+[0-9]{1,2}$";
        /// <summary>
        /// One digit 0 or 1, a dot, then one to four digits; for example 0.5 and 1.2345 match,
        /// while 1 and .5 do not.
        /// </summary>
        public const string VAF_CORRECTION_STRING_PATTERN = @"^[0-1]{1}\.[0-9]{1,4}$";

        /// <summary>
        /// Not anchored, and negated, so it finds any character other than a letter, digit or
        /// space.
        /// </summary>
        public const string NUMBERS_AND_LETTERS_AND_SPACES = @"[^0-9A-Za-z ]";
    }
}
