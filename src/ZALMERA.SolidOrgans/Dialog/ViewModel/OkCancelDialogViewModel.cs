/*
 * Supplies the bindable text for a generic two-button dialog labelled Ok and Cancel. It has the
 * same shape as the delete and overwrite variants and differs only in the confirm label.
 */
using ZALMERA.Common;
using System;


namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    internal class OkCancelDialogViewModel : OkCancelDialog
    {
        private string _dialogMessage;

        public String OkText
        {
            get { return "Ok"; }
        }

        public String CancelText
        {
            get { return "Cancel"; }
        }

        public String DialogMessage
        {
            get { return _dialogMessage; }
            // A plain setter that raises no change notification.
            set { _dialogMessage = value; }
        }
        public String WindowTitle
        {
            get { return ConfigurationProvider.GetApplicationConfguration().ApplicationName; }
        }

        public OkCancelDialogViewModel(String message)
        {
            this.DialogMessage = message;
        }

    }
}
