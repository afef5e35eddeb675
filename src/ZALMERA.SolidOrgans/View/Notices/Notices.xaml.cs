/*
 * Code-behind for the notices page; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.Notices;

public partial class Notices : Page
{
    public Notices()
    {
        InitializeComponent();
    }
}
