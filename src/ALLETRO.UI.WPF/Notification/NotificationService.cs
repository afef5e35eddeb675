using System.Windows;
using ZALMERA.Model.Interface;

namespace ALLETRO.UI.WPF.Notification
{
    /// <summary>
    /// Shows a short message to the user in a modal WarningNotificationDialog with an OK button.
    /// </summary>
    public class NotificationService : INotificationService
    {
        public void ShowInformation(string header)
        {
            WarningNotificationDialog dialog = new WarningNotificationDialog(header);

            // A window can only own the dialog once it has been shown.
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null && mainWindow.IsLoaded)
            {
                dialog.Owner = mainWindow;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            dialog.ShowDialog();
        }
    }
}
