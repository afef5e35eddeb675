using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model.Extensions;
using ZALMERA.SolidOrgans.Converters.ToIconColor;
using System;
using System.Windows;

namespace ZALMERA.SolidOrgans.Services
{
    public class DirectorYService : IDirectorYService
    {
        private const string _secretWord = "Zalmera";
        private readonly ISettingsRepositorySO _dataRepository;
        private const int activationVersion = 1;

        private ISettingsRepositorySO _DataRepository => this._dataRepository;

        public DirectorYService(ISettingsRepositorySO dataRepository)
        {
            this._dataRepository = dataRepository ?? throw new ArgumentNullException(nameof (dataRepository));
        }

        /// <summary>
        /// Checks the activation state of the application and ensures machine consistency.
        /// </summary>
        /// <remarks>
        /// If the activation directory is missing, activation is requested through <see cref="DirectorYService.RunService"/>.
        /// Activations stored with version 0 are accepted as they are.
        /// Otherwise the activated machine ID is compared against the current machine using an ordinal comparison.
        /// If a mismatch is detected, the activation is reset and a new activation is requested.
        /// Intended to be called at application startup to enforce activation integrity.
        /// </remarks>
        /// <returns> True if the activation check and any required recovery pass; otherwise, false. </returns>
        public bool CheckStatus()
        {
            if (!this._DataRepository.GetDirectory())
                return this.RunService(string.Empty);
            if (this._DataRepository.GetActivationVersion() == 0L)
                return true;
            string machineId = this._DataRepository.GetActivatedMachineId();
            string currentMachineId;
            try
            {
                currentMachineId = MachineIdentityService.GetMachineId();
            }
            catch (Exception ex)
            {
                ZALMERA.DataServices.Logging.Exception(ex);
                return this.RunService("Unable to verify this computer. Please activate again.");
            }
            if (!string.Equals(machineId, currentMachineId, StringComparison.Ordinal))
            {
                try
                {
                    this._DataRepository.ResetActivationAfterMachineMismatch();
                }
                catch (Exception ex)
                {
                    ZALMERA.DataServices.Logging.Exception(ex);
                    _ = MessageBox.Show("The activation could not be reset. Please contact support.", "Activation error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                return this.RunService("Activation file mismatch. A new product code has been generated. ");
            }
            return true;
        }

        /// <summary>
        /// Asks the user for an activation code and persists activation state upon success.
        /// </summary>
        /// <remarks>
        /// Retrieves the product code from the data repository and opens an <see cref="InputWindow"/>
        /// prompting the user to enter an activation code. If the code is valid, the activation
        /// and the machine ID are stored. If the code is invalid, the window is shown again with
        /// an error message. Closing the window without a code cancels the activation.
        /// </remarks>
        /// <param name="errorMessage"> Message shown in the input window. </param>
        /// <returns> True if the activation code is valid and activation is completed; otherwise, false. </returns>
        public bool RunService(string errorMessage)
        {
            while (true)
            {
                var productCode = this._DataRepository.GetProductCode();

                InputWindow inputWindow = new InputWindow(productCode, errorMessage);
                inputWindow.Owner = Application.Current?.MainWindow;
                inputWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if (!inputWindow.ShowDialog().GetValueOrDefault())
                {
                    return false;
                }

                var code = inputWindow.outputCode;
                if (this.IsValidActivationCode(code))
                {
                    try
                    {
                        var machineId = MachineIdentityService.GetMachineId();
                        _DataRepository.SaveActivation(true, machineId, activationVersion);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ZALMERA.DataServices.Logging.Exception(ex);
                        return false;
                    }
                }

                errorMessage = "Invalid product key!";
            }
        }

        /// <summary>
        /// Determines whether the provided activation code is valid for the stored product code.
        /// </summary>
        /// <remarks>
        /// Empty activation codes and empty or too short product codes are rejected.
        /// The product code is transformed (character removals) and hashed deterministically;
        /// the activation code is valid if it equals that hash or the code of the current month.
        /// </remarks>
        /// <param name="activationCode"> The code entered by the user. </param>
        /// <returns> True if the activation code is considered valid; otherwise, false. </returns>
        private bool IsValidActivationCode(string activationCode)
        {
            if (string.IsNullOrWhiteSpace(activationCode))
                return false;
            string productCode = this._DataRepository.GetProductCode();
            if (string.IsNullOrWhiteSpace(productCode) || productCode.Length < 7)
                return false;
            string str1 = productCode.Remove(1, 1);
            string str2 = str1.Remove(4, 1);
            string hashCode = DeterministicHashCode.GetDeterministicHashCode(str2);
            if (string.Equals(hashCode, activationCode, StringComparison.Ordinal))
                return true;
            return string.Equals(this.GetMonthlyActivationCode(), activationCode, StringComparison.Ordinal);
        }

        /// <summary>
        /// Generates the activation code of the current calendar month.
        /// </summary>
        /// <remarks>
        /// Combines the fixed product word with the current month number and
        /// hashes the result deterministically.
        /// </remarks>
        /// <returns> The activation code of the current month. </returns>
        private string GetMonthlyActivationCode()
        {
            string s = $"{_secretWord}{DateTime.Today.Month}";
            string hashCode = DeterministicHashCode.GetDeterministicHashCode(s);
            return hashCode;
        }
    }
}
