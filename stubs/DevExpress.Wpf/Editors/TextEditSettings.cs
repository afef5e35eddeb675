// Stand-in for DevExpress's in-grid editor settings (DevExpress WPF is not served here): the
// grid stand-in aligns the cells of a column by its settings' HorizontalContentAlignment.
namespace DevExpress.Xpf.Editors.Settings
{
    public enum EditSettingsHorizontalAlignment
    {
        Center,
    }

    public class TextEditSettings
    {
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
    }
}
