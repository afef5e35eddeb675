/*
 * Checks typed and pasted input in DevExpress TextEdit fields before it is applied, by building
 * the text the field would hold and running it through OrganizationInfoValidationRule. Rejected
 * input is blocked, and the rule's error text goes into the view model's CommentErrorMessage.
 * Accepted input clears that message. Both handlers rely on FindTextSelection to get the current
 * text and a caret position that is safe to insert at. Neither handler does anything unless
 * DataContext is a SettingsViewModel.
 */
namespace ZALMERA.SolidOrgans.Settings;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALMERA.SolidOrgans.Validations;
using DevExpress.Xpf.Editors;

public partial class ReportSettingsView : UserControl
{
    public ReportSettingsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// This is null when DataContext is unset or is another type, and both handlers then return
    /// without checking anything.
    /// </summary>
    private SettingsViewModel ViewModel => this.DataContext as SettingsViewModel;

    private void TextEdit_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        if (this.ViewModel == null)
        {
            return;
        }

        TextEdit textEdit = sender as TextEdit;
        bool isEditAllowed = textEdit != null;

        if (!isEditAllowed)
        {
            return;
        }
        else
        {
            //create the text this field will contain after the text has been added
            FindTextSelection(textEdit, out string text, out int selectionStart);

            // For example, the text "Ab" with the caret at 1 and the typed "x" becomes "Axb".
            string updatedText = text.Insert(selectionStart, e.Text);
            OrganizationInfoValidationRule validationRule = new OrganizationInfoValidationRule();

            // Validate the updated organization info text
            ValidationResult validationResult = validationRule.Validate(updatedText, null);
            isEditAllowed = validationResult.IsValid;

            if (isEditAllowed == false)
            {
                ViewModel.CommentErrorMessage = validationResult.ErrorContent?.ToString() ?? string.Empty;
                // Marking the event handled stops the character from reaching the control, so the
                // field keeps its previous text.
                e.Handled = true;
            }
            else
            {
                ViewModel.CommentErrorMessage = string.Empty;
            }
        }
    }

    //this is a helper method to find the current text and the caret position within it
    private static void FindTextSelection(TextEdit textEdit, out string text, out int selectionStart)
    {
        text = textEdit.Text ?? string.Empty;

        // The caret is clamped into 0..text.Length because string.Insert throws for any index
        // outside that range, so a caret of 7 in a 5-character text becomes 5.
        selectionStart = textEdit.CaretIndex;

        if (selectionStart < 0)
        {
            selectionStart = 0;
        }

        if (selectionStart > text.Length)
        {
            selectionStart = text.Length;
        }
    }

    private void TextEdit_Pasting(object sender, DataObjectPastingEventArgs e)
    {
        if (this.ViewModel == null)
        {
            return;
        }

        TextEdit textEdit = sender as TextEdit;
        bool isEditAllowed = textEdit != null;

        if (!isEditAllowed)
        {
            return;
        }
        else
        {
            // Pastes without Unicode text skip validation and leave the error message unchanged.
            if (!e.DataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                return;
            }

            // Get the pasted text
            string pastedText = e.DataObject.GetData(DataFormats.UnicodeText) as string;
            if (pastedText == null)
            {
                pastedText = string.Empty;
            }
            // Calculate the updated text after paste
            FindTextSelection(textEdit, out string text, out int selectionStart);

            string updatedText = text.Insert(selectionStart, pastedText);

            // Validate the updated text
            var validationRule = new OrganizationInfoValidationRule();
            ValidationResult validationResult = validationRule.Validate(updatedText, null);
            isEditAllowed = validationResult.IsValid;

            if (isEditAllowed == false)
            {
                ViewModel.CommentErrorMessage = validationResult.ErrorContent?.ToString() ?? string.Empty;
                // This cancels the paste, so the field keeps its previous content.
                e.CancelCommand();
                // The null-text display is turned off after every Unicode text paste, whether it
                // is accepted or rejected.
                textEdit.ShowNullText = false;
            }
            else
            {
                ViewModel.CommentErrorMessage = string.Empty;
                textEdit.ShowNullText = false;
            }
        }
    }
}
