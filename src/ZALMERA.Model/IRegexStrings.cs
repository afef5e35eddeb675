 namespace ZALMERA.Model;

/// <summary>
/// Each property returns a regex pattern that checks one free-text input field of the information
/// stage.
/// </summary>
public interface IRegexStrings
{

    #region Information_Stage_Models
    string CELL_TYPE_DESCRIPTION_REGEX { get; }
    string DNA_SOURCE_DESCRIPTION_REGEX { get; }
    string INFO_FULL_NAME_REGEX { get; }
    string ORGANIZATION_INFO_REGEX { get; }
    string PROJECT_COMMENT_REGEX { get; }
    string TIMEPOINT_COMMENT_REGEX { get; }
    string TRANSPLANTATION_TYPE_DESCRIPTION_REGEX { get; }
    #endregion
}
