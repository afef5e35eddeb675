// Stand-in for DevExpress's DateEdit (DevExpress WPF is not served here), built on WPF's
// DatePicker: EditValue is the picked date (a DateTime, or null when none is picked), and
// EditValueChanged is raised whenever it changes.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class DateEdit : DatePicker
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            nameof(EditValue), typeof(object), typeof(DateEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public event EditValueChangedEventHandler EditValueChanged;

        public object EditValue
        {
            get => GetValue(EditValueProperty);
            set => SetValue(EditValueProperty, value);
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            EditValue = SelectedDate;
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dateEdit = (DateEdit)d;
            dateEdit.SelectedDate = e.NewValue as DateTime?;
            dateEdit.EditValueChanged?.Invoke(dateEdit, new EditValueChangedEventArgs());
        }
    }
}
