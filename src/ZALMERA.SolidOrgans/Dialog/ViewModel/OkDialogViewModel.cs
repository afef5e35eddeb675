/*
 * Supplies the text for a single-button information dialog: an Ok label, a message given at
 * construction, and the configured application name as the title.
 */
using ZALMERA.Common;
using System;


namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    /// <summary>
    /// Derives directly from ViewModelBase rather than OkCancelDialog and offers no cancel label.
    /// </summary>
    internal class OkDialogViewModel : ViewModelBase
    {
        private string _dialogMessage;

        public String WindowTitle
        {
            get { return ConfigurationProvider.GetApplicationConfguration().ApplicationName; }
        }

        public String OkText
        {
            get { return "Ok"; }
        }

        public String DialogMessage
        {
            get { return _dialogMessage; }
            set { _dialogMessage = value; }
        }

        public OkDialogViewModel(String message)
        {
            this.DialogMessage = message;
        }
    }
}
