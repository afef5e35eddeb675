/*
 * Holds a project comment and its validation state for a dialog. Each Comments change raises
 * notifications for Comments and CanSubmit, so bound controls re-read CanSubmit. Each read of
 * CanSubmit runs CommentsValid, which also rewrites ErrorMessage. The constructor writes the
 * backing field directly, so its starting value raises no notifications.
 */
using ZALMERA.Common;
using ZALMERA.SolidOrgans.Container;
using System.Text.RegularExpressions;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public class ProjectCommentViewModel : CommonBase
    {
        /// <summary>
        /// Returns true only for a non-empty comment made wholly of the characters the pattern
        /// allows, and sets ErrorMessage as a side effect either way.
        /// </summary>
        private bool CommentsValid()
        {
            bool result = false;
            if (string.IsNullOrEmpty(this.Comments))
            {
                this.ErrorMessage = "Comments cannot be empty";
                result = false;
            }
            else
            {
                // A new Regex is built from the shared pattern string on every validation call.
                var tester = new Regex(RegexProvider.Instance.PROJECT_COMMENT_REGEX);
                // The pattern lists the allowed characters and must match the whole comment, so a
                // single other character rejects it.
                bool noRestrictedChars = tester.IsMatch(this.Comments);
                if (noRestrictedChars)
                {
                    this.ErrorMessage = "";
                    result = true;
                }
                else
                {
                    this.ErrorMessage="Comments cannot contain special characters";
                    result = false;
                }
            }
            return result;
        }

        private string _ErrorMessage;
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
                base.RaisePropertyChanged("ErrorMessage");
            }
        }

        private string _Comments;
        public string Comments
        {
            get
            {
                return _Comments;
            }
            set
            {
                _Comments = value;
                base.RaisePropertyChanged("Comments");
                // Notifying CanSubmit makes bindings re-read it, which re-runs validation and
                // updates ErrorMessage on each edit.
                base.RaisePropertyChanged("CanSubmit");
            }
        }

        public bool CanSubmit
        {
            get
            {
                // Reading this property is not free of side effects, since validation rewrites
                // ErrorMessage on every read.
                return this.CommentsValid();
            }
        }

        public ProjectCommentViewModel(string projectComment)
        {
            if (null != projectComment)
            {
                // A null argument leaves Comments null, which CommentsValid treats as empty and
                // rejects.
                this._Comments = projectComment;
            }
        }

        /// <summary>
        /// Gives code-behind a method call that yields the same validated result as the CanSubmit
        /// property.
        /// </summary>
        public bool GetCanSubmit()
        {
            return this.CanSubmit;
        }
    }
}
