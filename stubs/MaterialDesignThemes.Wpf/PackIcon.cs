// Stand-in for MaterialDesignThemes.Wpf's PackIcon (not served here): shows the icon of its
// Kind, drawn by the Material.Icons.WPF stand-in from the served Material.Icons data, in the
// inherited Foreground. Nothing is shown until a Kind is set.
using System.Windows;
using System.Windows.Controls;
using Material.Icons;
using Material.Icons.WPF;

namespace MaterialDesignThemes.Wpf
{
    public class PackIcon : ContentControl
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
            nameof(Kind), typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(default(PackIconKind), OnKindChanged));

        private readonly MaterialIcon icon = new() { Visibility = Visibility.Collapsed };

        public PackIcon()
        {
            Content = icon;
        }

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        private static void OnKindChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var packIcon = (PackIcon)d;
            packIcon.icon.Kind = (MaterialIconKind)(PackIconKind)e.NewValue;
            packIcon.icon.Visibility = Visibility.Visible;
        }
    }
}
