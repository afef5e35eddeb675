/*
 * Supplies the bindable text for a confirmation dialog whose buttons read Delete and Cancel, with
 * the message passed to the constructor.
 */
using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    internal class DeleteCancelDialogViewModel : OkCancelDialog
    {
        private string _dialogMessage;

        public string OkText => "Delete";

        public string CancelText => "Cancel";

        public string DialogMessage
        {
            get
            {
                return this._dialogMessage;
            }
            set
            {
                this._dialogMessage = value;
            }
        }

        /// <summary>
        /// The title is read from the application configuration on every access, so it follows the
        /// configured application name.
        /// </summary>
        public string WindowTitle => ConfigurationProvider.GetApplicationConfguration().ApplicationName;

        public DeleteCancelDialogViewModel(string message)
        {
            this.DialogMessage = message;
        }
    }
}
