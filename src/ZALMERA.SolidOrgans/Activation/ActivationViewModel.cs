/*
 * Holds what the activation dialog shows: the product code and validation error given at
 * construction, and the activation key the user types in through binding. Each settable text
 * property raises a change notice under its own name, so bound controls refresh. The Copy command
 * puts the product code on the clipboard.
 */
using ZALMERA.Common;
using System.Windows;

namespace ZALMERA.SolidOrgans.Activation;

public class ActivationViewModel : ViewModelBase
{
    private string _ProductCode;
    public string ProductCode
    {
        get { return _ProductCode; }
        set
        {
            _ProductCode = value;
            RaisePropertyChanged("ProductCode");
        }
    }

    private string _ValidationError;
    public string ValidationError
    {
        get { return _ValidationError; }
        set
        {
            _ValidationError = value;
            RaisePropertyChanged("ValidationError");
        }
    }

    private string _ActivationKey;
    public string ActivationKey
    {
        get { return _ActivationKey; }
        set
        {
            _ActivationKey = value;
            RaisePropertyChanged("ActivationKey");
        }
    }

    private RelayCommand _Copy;
    public RelayCommand Copy
    {
        get { return _Copy; }
        set
        {
            // Assigning Copy raises no change notice, so a command swapped in after binding would
            // not reach the view.
            _Copy = value;
        }
    }

    public ActivationViewModel(string productCode, string validationError)
    {
        Copy = new RelayCommand(CopyAction);

        this.ProductCode = productCode;
        this.ValidationError = validationError;
    }


    private void CopyAction()
    {
        // A null or empty code makes Copy do nothing, so SetText is never called without text.
        if (!string.IsNullOrEmpty(ProductCode))
        {
            Clipboard.SetText(ProductCode);
        }
    }
}
