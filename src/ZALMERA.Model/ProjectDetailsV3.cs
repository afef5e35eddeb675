/*
 * Holds a project's ID, free-text comment and initializing application version as CommonBase
 * properties; ProjectId and Comment raise change notifications when set, and each new ProjectId is
 * passed to ValidateProperty before it is stored.
 */
using ZALMERA.Common;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model;

public class ProjectDetailsV3 : CommonBase
{
    string _projectId;

    /// <summary>
    /// A value meeting all three rules has 1 to 40 ASCII letters or digits, such as ABC123; a
    /// hyphen, space or underscore fails the pattern.
    /// </summary>
    [Required(ErrorMessage = "Project ID can not be empty.")]
    [RegularExpression("^[A-Za-z0-9]+$", ErrorMessage = "Special characters are not allowed in the Project ID.")]
    [StringLength(40, ErrorMessage = "Project ID cannot be longer than 40 characters.")]
    public string ProjectId 
    { 
        get => _projectId;
        set 
        {
                ValidateProperty(value, nameof(ProjectId));             
                _projectId = value;
            RaisePropertyChanged(nameof(ProjectId));
        }
    }

    string _comment;
    public string Comment 
    { 
        get => _comment; 
        set 
        {
            _comment = value;
            RaisePropertyChanged(nameof(Comment));
        }
    }

    System.Version _intializingApplicationVersion;
    public System.Version IntializingApplicationVersion 
    { 
        get => _intializingApplicationVersion;
        set
        { 
            _intializingApplicationVersion = value;
            
        }
    }
}
