using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Settings;

/// <summary>
/// Interaction logic for SettingsPage.xaml: hosts the settings views over one SettingsViewModel.
/// </summary>
public partial class SettingsPage : Page
{
    public SettingsPage()
    {
        InitializeComponent();
    }
}
