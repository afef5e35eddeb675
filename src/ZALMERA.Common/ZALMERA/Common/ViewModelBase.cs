namespace ZALMERA.Common;

/// <summary>Base of the page and dialog view models: a bindable object that carries its page name.</summary>
public class ViewModelBase : CommonBase
{
    public string VMName { get; set; }

    public virtual string GetViewModelName()
    {
        return VMName;
    }
}
