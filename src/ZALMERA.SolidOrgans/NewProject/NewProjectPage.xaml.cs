/*
 * Code-behind for a WPF page with no logic of its own; the constructor only builds the
 * XAML-declared content.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.NewProject
{
    /// <summary>
    /// Interaktionslogik für NewProjectPage.xaml
    /// </summary>
    public partial class NewProjectPage : Page
    {
        public NewProjectPage()
        {
            InitializeComponent();
        }
    }
}
