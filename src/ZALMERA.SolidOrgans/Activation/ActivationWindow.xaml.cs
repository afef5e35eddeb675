/*
 * Code-behind for the activation dialog. The constructor builds an ActivationViewModel from the
 * product code and error message and makes it the DataContext. After the dialog closes, callers
 * read the entered key through activationKey. Exit sets the hosting window's DialogResult to false
 * and Activate sets it to true, and each then closes the window. Pressing Enter anywhere in the
 * window acts as Activate.
 */
using ALLETRO.UI.WPF;
using System.Windows;
using System.Windows.Input;

namespace ZALMERA.SolidOrgans.Activation;

/// <summary>
/// Interaction logic for ActivationWindow.xaml
/// </summary>
public partial class ActivationWindow : ZalmeraDialogWindow
{
    public string activationKey { get { return vm.ActivationKey; } }

    ActivationViewModel _vm;
    private ActivationViewModel vm
    {
        get
        {
            return _vm;
        }
        set
        {
            _vm = value;
        }
    }

    public ActivationWindow(string productCode, string ValidationErrorMessage)
    {
        InitializeComponent();
        vm = new ActivationViewModel(productCode, ValidationErrorMessage);
        DataContext = vm;
    }


    private void btnExit_Click(object sender, RoutedEventArgs e)
    {
        // GetWindow finds the window that hosts this control, so the result is set on that window
        // before it closes.
        Window.GetWindow(this).DialogResult = false;
        Window.GetWindow(this).Close();
    }

    private void btnActivate_Click(object sender, RoutedEventArgs e)
    {
        Window.GetWindow(this).DialogResult = true;
        Window.GetWindow(this).Close();
    }

    /// <summary>
    /// Hidden-string call of the protection runtime.
    /// </summary>
    public static string DecodeValue(string encoded, int seed, string context)
    {
        // Passes all three arguments through unchanged and returns the native result as is.
        return GardaVia.SoS.Runtime.NativeMethods.b(encoded, seed, context);
    }

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            // Returning here ends the handling of Enter; any other key passes through untouched.
            btnActivate_Click(sender, e);
            return;
        }
    }
}
