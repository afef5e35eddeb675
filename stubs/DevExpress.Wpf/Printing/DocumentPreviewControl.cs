// Stand-in for DevExpress's DocumentPreviewControl (DevExpress WPF is not served here). The
// report renderer is not rebuilt: the document source (the report object the program builds) is
// shown as the control's content.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Printing
{
    public class DocumentPreviewControl : ContentControl
    {
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(
            nameof(DocumentSource), typeof(object), typeof(DocumentPreviewControl),
            new PropertyMetadata(null, (d, e) => ((DocumentPreviewControl)d).Content = e.NewValue));

        public object DocumentSource
        {
            get => GetValue(DocumentSourceProperty);
            set => SetValue(DocumentSourceProperty, value);
        }
    }
}
