// Stand-in for MaterialDesignThemes.Wpf (not served here): maps its XAML namespace URL to the
// stand-in's CLR namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
