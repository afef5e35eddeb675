using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    /// <summary>
    /// Save, Don't save and Cancel, shown through the Yes/No/Cancel view, so Save arrives as Yes
    /// and Don't save as No.
    /// </summary>
    internal class SaveDontsaveCancelDialogViewModel
    {
        private string _dialogMessage;

        public string YesText => "Save";

        public string NoText => "Don't save";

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

        public string WindowTitle => ConfigurationProvider.GetApplicationConfguration().ApplicationName;

        public SaveDontsaveCancelDialogViewModel(string message)
        {
            this.DialogMessage = message;
        }
    }
}
