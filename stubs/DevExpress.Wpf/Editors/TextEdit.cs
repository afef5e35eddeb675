// Stand-in for DevExpress's TextEdit (DevExpress WPF is not served here), built on WPF's TextBox:
// Text, CaretIndex and the text input and paste events are the TextBox's own; EditValueChanged
// is raised whenever the text changes.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox
    {
        public event EditValueChangedEventHandler EditValueChanged;

        /// <summary>Whether a null value shows a placeholder text; this stand-in has none to show.</summary>
        public bool ShowNullText { get; set; }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }
    }
}
