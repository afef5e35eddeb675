/*
 * Holds the code and read error shown in the input dialog, and derives InputCodeID by appending
 * the configured edition id to the input code, so that the Copy command can put the result on the
 * clipboard.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using System.Windows;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class InputViewModel : ViewModelBase
    {
        private readonly ApplicationConfiguration _config;

        private string _inputCode;
        public string InputCode
        {
            get { return _inputCode; }
            set { _inputCode = value; RaisePropertyChanged("InputCode"); }
        }

        private string _readError;
        public string ReadError
        {
            get { return _readError; }
            set { _readError = value; RaisePropertyChanged("ReadError"); }
        }

        private string _outputCode;
        public string OutputCode
        {
            get { return _outputCode; }
            set { _outputCode = value; RaisePropertyChanged("OutputCode"); }
        }


        private string _inputCodeID;
        public string InputCodeID
        {
            get { return _inputCodeID; }
            set { _inputCodeID = value; RaisePropertyChanged("InputCodeID"); }
        }

        private RelayCommand _Copy;
        public RelayCommand Copy
        {
            get { return _Copy; }
            set { _Copy = value; }
        }

        /// <summary>
        /// The configuration must be loaded and InputCode set before SetOutputCode runs, because
        /// SetOutputCode reads both.
        /// </summary>
        public InputViewModel(string inputCode, string readError)
        {
            _config = ConfigurationProvider.GetApplicationConfguration();
            Copy = new RelayCommand(CopyExecute);
            InputCode = inputCode;
            ReadError = readError;
            SetOutputCode();
        }

        private void SetOutputCode()
        {
            // For example, an InputCode of ABC with an edition id of 7 gives ABC7; a null
            // InputCode adds nothing, which leaves just the edition id.
            this.InputCodeID = InputCode + this._config.ApplicationEditionId;
        }

        private void CopyExecute()
        {
            // Skips the clipboard when there is nothing to copy.
            if (!string.IsNullOrEmpty(this.InputCodeID))
                Clipboard.SetText(this.InputCodeID);
        }
    }
}
