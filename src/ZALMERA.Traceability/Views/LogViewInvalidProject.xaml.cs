/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace ZALMERA.Traceability.Views
{
    /// <summary>
    /// Interaction logic for LogViewInvalidProject.xaml
    /// </summary>
    public partial class LogViewInvalidProject : UserControl
    {
        public LogViewInvalidProject()
        {
            InitializeComponent();
        }
    }
}
