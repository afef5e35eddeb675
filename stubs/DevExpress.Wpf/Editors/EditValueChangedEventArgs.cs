// Stand-in for DevExpress's editor EditValueChanged event data (DevExpress WPF is not served
// here); the program's handlers read the editor itself, not the event data.
namespace DevExpress.Xpf.Editors
{
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class EditValueChangedEventArgs : EventArgs
    {
    }
}
