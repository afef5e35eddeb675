/*
 * Provides the IRegexStrings patterns using one rule for all seven properties here: at least one
 * character and none of =, > or <, so newlines and punctuation pass and an empty string fails.
 */
namespace ZALMERA.Model
{
    public class RUORegexStringsSO : IRegexStrings
    {
        public string PROJECT_COMMENT_REGEX => @"^[^=><]+$";
        public string TIMEPOINT_COMMENT_REGEX => @"^[^=><]+$";
        public string INFO_FULL_NAME_REGEX => @"^[^=><]+$";
        public string ORGANIZATION_INFO_REGEX => @"^[^=><]+$";
        public string CELL_TYPE_DESCRIPTION_REGEX => @"^[^=><]+$";
        public string DNA_SOURCE_DESCRIPTION_REGEX => @"^[^=><]+$";
        public string TRANSPLANTATION_TYPE_DESCRIPTION_REGEX => @"^[^=><]+$";
    }
}
