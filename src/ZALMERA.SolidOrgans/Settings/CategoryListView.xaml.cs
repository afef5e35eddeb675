/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
namespace ZALMERA.SolidOrgans.Settings;

using System.Windows.Controls;

public partial class CategoryListView : UserControl
{
    public CategoryListView()
    {
        InitializeComponent();
    }
}
