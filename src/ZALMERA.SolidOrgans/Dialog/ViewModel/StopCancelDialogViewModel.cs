using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    /// <summary>
    /// Offers Stop in place of Ok through the OkCancelDialog shape, so a confirmed stop arrives as
    /// the Ok choice.
    /// </summary>
    internal class StopCancelDialogViewModel : OkCancelDialog
    {
        private string _dialogMessage;

        public string OkText => "Stop";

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

        public StopCancelDialogViewModel(string message)
        {
            this.DialogMessage = message;
        }
    }
}
