/*
 * Provides the IRegexStrings patterns for one setup: both comment patterns accept any non-empty
 * text without =, > or <, and the other fields accept only a restricted set of letters, digits and
 * a few separators.
 */
namespace ZALMERA.Model
{
    public class RUORegexStrings : IRegexStrings
    {
        public string PROJECT_COMMENT_REGEX => @"^[^=><]+$";
        public string TIMEPOINT_COMMENT_REGEX => @"^[^=><]+$";
        public string INFO_FULL_NAME_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string ORGANIZATION_INFO_REGEX => @"^[A-Za-z0-9-\p{L}.,' ]+$";
        public string CELL_TYPE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string DNA_SOURCE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
        public string TRANSPLANTATION_TYPE_DESCRIPTION_REGEX => @"^[A-Za-z0-9-\p{L}' ]+$";
    }
}
