using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.View.LandingPage;

/// <summary>
/// Navigation page for the start screen; each command only broadcasts a page key, and whoever
/// listens on the broker does the switch.
/// </summary>
public class LandingPageViewModel : ViewModelBase, IPageViewModel
{
    public RelayCommand GoToConvertFASTQPage { get; set; }
    public RelayCommand GoToNewProjectPage { get; set; }
    public RelayCommand GoToOpenProjectPage { get; set; }

    public LandingPageViewModel()
    {
        GoToConvertFASTQPage = new RelayCommand(ExecuteGoToConvertFASTQPage);
        GoToNewProjectPage = new RelayCommand(ExecuteGoToNewProjectPage);
        GoToOpenProjectPage = new RelayCommand(ExecuteGoToOpenProjectPage);
    }

    /// <summary>
    ///  switches to see the converter quick access page.
    /// </summary>
    private void ExecuteGoToConvertFASTQPage()
    {
        // The key string must match what the broker's listener expects, or the page will not
        // change.
        MessageBroker.Instance.SendMessage("ConverterQuickAccess");
    }

    /// <summary>
    /// Switches to see the new project page.
    /// </summary>
    private void ExecuteGoToNewProjectPage()
    {
        MessageBroker.Instance.SendMessage("NewProjectQuickAccess");
    }

    /// <summary>
    /// Switches to see the open project page.
    /// </summary>
    private void ExecuteGoToOpenProjectPage()
    {
        MessageBroker.Instance.SendMessage("OpenProjectQuickAccess");
    }

    /// <summary>
    /// Explicit implementation hands back the base class name unchanged.
    /// </summary>
    string IPageViewModel.GetViewModelName()
    {
        return base.GetViewModelName();
    }
}
