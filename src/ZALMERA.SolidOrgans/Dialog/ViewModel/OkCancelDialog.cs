/*
 * Internal contract for dialog view models: button texts, window title and a settable message.
 */
namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    interface OkCancelDialog
    {
        string OkText { get; }
        string CancelText { get; }
        string DialogMessage { get; set; }
        string WindowTitle { get; }
    }
}
