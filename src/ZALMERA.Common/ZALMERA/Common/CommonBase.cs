using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace ZALMERA.Common;

/// <summary>
/// Base for bindable objects: raises PropertyChanged, validates through data annotations, copies
/// public properties and sends app-wide messages through MessageBroker.Instance.
/// </summary>
public class CommonBase: INotifyPropertyChanged
{
    #region INotifyPropertyChanged

    /// <summary>Event that is fired when any bound property of this object instance changes.</summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>Implements firing the PropertyChanged event for the specified property</summary>
    /// <param name="propertyName">The name of the changed property; defaults to the calling member name if not supplied.</param>
    protected void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The null-conditional call means raising with no subscribers does nothing instead of
        // throwing.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion


    /// <summary>Takes the properties of one object and sets them to another's properties.</summary>
    /// <typeparam name="T">The type of object being cloned.</typeparam>
    /// <param name="original">The original object being cloned.</param>
    /// <param name="cloneTo">The object receiving the clone.</param>
    public void Clone<T>(T original, T cloneTo)
    {
        // A null source or target makes the copy a silent no-op rather than an exception.
        if (original == null) return;
        if (cloneTo == null) return;

        // Properties come from the compile-time T, not the runtime type, so members declared only
        // on a derived type are never copied.
        var props = typeof (T).GetProperties(System.Reflection.BindingFlags.Instance
                                             | System.Reflection.BindingFlags.Public);

        int i = 0;

        while (i < props.Length)
        {
            var pi = props[i];
            var value = pi.GetValue(original, null);
            // SetValue throws on a property without a setter, and any property after it is left
            // uncopied; reference-typed values are shared, not deep-copied.
            pi.SetValue(cloneTo, value, null);
            i++;
        }
    }

    /// <summary>When overridden in a derived class, closes the current control with the cancelled result</summary>
    public virtual void Close(bool wasCancelled = true)
    {
        // Receivers match on the exact message text, so these strings must stay identical on both
        // sides, including their current spelling and casing.
        MessageBroker.Instance.SendMessage("CloseUserControl", wasCancelled);
    }
    
    public virtual void RefreshReport(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("RefereshReport", wasCancelled);
    }  
    
    public virtual void RefreshGraph(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("RefereshGraph", wasCancelled);
    }
    
    public virtual void RefreshPage(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("RefreshPage", wasCancelled);
    }  

    public virtual void RefreshSettingsPage(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("RefreshSettingsPage", wasCancelled);
    }  
    
    public virtual void SelectedIndividualChanged(bool wasCancelled = true)
    {
        // The wasCancelled argument is not sent with this message or the two that follow, so
        // receivers get no payload.
        MessageBroker.Instance.SendMessage("Selected individual has changed");
    }

    public virtual void TimepointSelectionChanged(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("TIMEPOINT_SELECTION_CHANGED");
    }
  
    public virtual void AllTimepointsDeselected(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("DESELECTED_ALL_TIMEPOINTS");
    }
    
    public virtual void RefreshSamplesheetPage(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("RefreshSamplesheetPage", wasCancelled);
    }  

    public virtual void DisplayConverterBusy(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("DisplayConverterBusy", wasCancelled);
    }  
    
    public virtual void DisplayConverterFree(bool wasCancelled = true)
    {
        MessageBroker.Instance.SendMessage("DisplayCOnverterFree", wasCancelled);
    }
 
    
    /// <summary>
    ///  Validates the specified property by using the .NET framework validation attributes on the property.
    /// 
    /// If the property value is not valid, this method will throw a validation exception. 
    /// </summary>
    /// <param name="value">The new value that should be validated.</param>
    /// <param name="propertyName">The name of the property.</param>
    protected virtual void ValidateProperty(object? value, [CallerMemberName] string? propertyName = null)
    {
        // Validation uses the attributes on the property named propertyName; with the default it
        // is the calling setter's name.
        var context = new ValidationContext(this, null, null);
        context.MemberName = propertyName;
        // Throws ValidationException when the value breaks a rule, so callers should validate
        // before assigning the backing field.
        Validator.ValidateProperty(value, context);
    }

}
