/*
 * Holds the product code and activation key for the activation dialog, raising a property-changed
 * notification through ViewModelBase whenever either is set so bound controls refresh.
 */
using ZALMERA.Common;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Provides property backing for the ACT custom control
    /// </summary>
    public class ACTViewModel : ViewModelBase
    {
        public ACTViewModel(string productCode)
        {
            this.ProductCode = productCode;
        }

        #region Properties

        private string _productCode;
        public string ProductCode
        {
            get
            {
                return _productCode;
            }
            set
            {
                _productCode = value;
                // Raised on every set, even when the value is unchanged.
                RaisePropertyChanged("ProductCode");
            }
        }
        private string _activationKey;
        public string ActivationKey
        {
            get
            {
                return _activationKey;
            }
            set
            {
                // Notifying here lets a key assigned in code reach the bound view.
                _activationKey = value;
                RaisePropertyChanged("ActivationKey");
            }
        }

        #endregion
    }
}
