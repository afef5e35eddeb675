/*
 * Carries a project's identifier, a free-text comment, and version stamps for the application and
 * the file format. The ProjectId setter runs the inherited ValidateProperty on the incoming value,
 * stores it, then raises a change notification. Comment also notifies, while the three version
 * properties are plain fields that notify nothing.
 */
using System;
using ZALMERA.Common;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model
{
    public class ProjectDetailsSO : CommonBase
    {
        private string _projectId;
        /// <summary>
        /// Together these allow 1 to 40 ASCII letters or digits: "Proj42" passes, while "Proj-42"
        /// or "Proj 42" fails the pattern.
        /// </summary>
        [Required(ErrorMessage = "Project ID cannot be empty.")]
        [StringLength(40, ErrorMessage = "Project ID cannot be longer than 40 characters.")]

        // Disallow special characters
        [RegularExpression(@"^[A-Za-z0-9]+$", ErrorMessage = "Special characters are not allowed in the Project ID.")]

        public string ProjectId
        {
            get => _projectId;
            set
            {
                // If validation throws, the field keeps its old value and no notification is
                // raised.
                ValidateProperty(value, nameof(ProjectId));
                _projectId = value;
                RaisePropertyChanged(nameof(ProjectId));
            }
        }

        private string _comments;
        public string Comment
        {
            get => _comments;
            set
            {
                _comments = value;
                RaisePropertyChanged(nameof(Comment));

            }
        }
       
        private Version _initializingAppVersion;
        public Version IntializingApplicationVersion2
        {
            get { return _initializingAppVersion; }
            set { _initializingAppVersion = value; }
        }

        private Version _lastSavedApplicationVersion;
        public Version LastSavedApplicationVersion
        {
            get { return _lastSavedApplicationVersion; }
            set { _lastSavedApplicationVersion = value; }
        }

        /// <summary>
        /// New instances start at file version 2 until the setter overwrites it.
        /// </summary>
        private int _projectFileVersion = 2;

        public int ProjectFileVersion
        {
            get { return _projectFileVersion; }
            set { _projectFileVersion = value; }
        }
    }
}
