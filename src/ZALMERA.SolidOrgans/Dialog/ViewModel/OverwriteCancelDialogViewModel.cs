/*
 * Supplies the bindable text for a dialog that asks whether to overwrite, with Overwrite and
 * Cancel labels, a message set by the constructor and the configured application name as the
 * title.
 */
using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    /// <summary>
    /// Declared public, unlike the other dialog view models here, which are internal.
    /// </summary>
    public class OverwriteCancelDialogViewModel : OkCancelDialog
    {
        private string _dialogMessage;

        public string OkText => "Overwrite";

        public string CancelText => "Cancel";

        public string WindowTitle => ConfigurationProvider.GetApplicationConfguration().ApplicationName;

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

        public OverwriteCancelDialogViewModel(string message)
        {
            this.DialogMessage = message;
        }
    }
}
