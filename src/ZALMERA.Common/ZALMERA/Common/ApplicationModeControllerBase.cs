/*
 * Keeps UI state as bindable boolean flags. Most come in opposite pairs: application enabled
 * versus activation, open project versus empty app, directory loaded versus empty, and unsaved
 * versus no unsaved changes. One flag switches between owner and read-only mode. Each setter
 * stores its value and calls RaisePropertyChanged without comparing against the old value, so
 * every assignment notifies. The mode methods set both flags of a pair together, and all but the
 * owner-mode pair are virtual so subclasses can extend them.
 */
namespace ZALMERA.Common;

public class ApplicationModeControllerBase : ViewModelBase
{
    /// <summary>
    /// The starting values describe the initial state: not activated, no project open, no
    /// directory, nothing unsaved, owner mode. Each pair starts out as opposites.
    /// </summary>
    private bool isActivationEnabled = true;
    private bool isApplicationEnabled;
    private bool appHasAnOpenProject;
    private bool appIsEmpty = true;
    private bool isDirectoryLoaded;
    private bool isDirectoryEmpty = true;
    private bool hasUnsavedChanges;
    private bool hasNoUnsavedChanges = true;
    private bool isInOwnerMode = true;

    /// <summary>
    /// Assigning this property directly leaves HasNoUnsavedChanges unchanged; only the mode methods
    /// keep the two flags opposite.
    /// </summary>
    public bool HasUnSavedChanges
    {
        get => hasUnsavedChanges;
        set
        {
            hasUnsavedChanges = value;
            RaisePropertyChanged(nameof(HasUnSavedChanges));
        }
    }

    public bool HasNoUnsavedChanges
    {
        get => hasNoUnsavedChanges;
        set
        {
            hasNoUnsavedChanges = value;
            RaisePropertyChanged(nameof(HasNoUnsavedChanges));
        }
    }

    public bool IsActivationEnabled
    {
        get => isActivationEnabled;
        set
        {
            isActivationEnabled = value;
            RaisePropertyChanged(nameof(IsActivationEnabled));
        }
    }

    public bool IsApplicationEnabled
    {
        get => isApplicationEnabled;
        set
        {
            isApplicationEnabled = value;
            RaisePropertyChanged(nameof(IsApplicationEnabled));
        }
    }

    public bool AppHasAnOpenProject
    {
        get => appHasAnOpenProject;
        set
        {
            appHasAnOpenProject = value;
            RaisePropertyChanged(nameof(AppHasAnOpenProject));
        }
    }

    public bool AppIsEmpty
    {
        get => appIsEmpty;
        set
        {
            appIsEmpty = value;
            RaisePropertyChanged(nameof(AppIsEmpty));
        }
    }

    public bool IsDirectoryLoaded
    {
        get => isDirectoryLoaded;
        set
        {
            isDirectoryLoaded = value;
            RaisePropertyChanged(nameof(IsDirectoryLoaded));
        }
    }

    public bool IsDirectoryEmpty
    {
        get => isDirectoryEmpty;
        set
        {
            isDirectoryEmpty = value;
            RaisePropertyChanged(nameof(IsDirectoryEmpty));
        }
    }

    public bool IsInOwnerMode
    {
        get => isInOwnerMode;
        set
        {
            isInOwnerMode = value;
            RaisePropertyChanged(nameof(IsInOwnerMode));
        }
    }

    public virtual void GoToActivatedMode()
    {
        // Notifications fire one at a time, so between these two assignments listeners briefly see
        // both flags true.
        IsApplicationEnabled = true;
        IsActivationEnabled = false;
    }

    public virtual void GoToInactivatedMode()
    {
        IsApplicationEnabled = false;
        IsActivationEnabled = true;
    }

    public virtual void GoToAppIsNotEmptyMode()
    {
        AppHasAnOpenProject = true;
        AppIsEmpty = false;
    }

    /// <summary>
    /// Reverses GoToAppIsNotEmptyMode; calling it when the app is already empty still raises both
    /// notifications.
    /// </summary>
    public virtual void GoToAppIsEmptyMode()
    {
        AppHasAnOpenProject = false;
        AppIsEmpty = true;
    }

    public virtual void SetDirectoryLoaded()
    {
        IsDirectoryLoaded = true;
        IsDirectoryEmpty = false;
    }

    public virtual void SetDirectoryUnloaded()
    {
        IsDirectoryLoaded = false;
        IsDirectoryEmpty = true;
    }

    public virtual void GoToProjectHasUnsavedChanges()
    {
        HasUnSavedChanges = true;
        HasNoUnsavedChanges = false;
    }

    public virtual void BeginNoUnsavedChangesMode()
    {
        HasUnSavedChanges = false;
        HasNoUnsavedChanges = true;
    }

    public void BeginIsInOwnerMode()
    {
        // No separate read-only flag exists; read-only mode is simply IsInOwnerMode set to false.
        IsInOwnerMode = true;
    }

    public void BeginIsInReadOnlyMode()
    {
        IsInOwnerMode = false;
    }
}
