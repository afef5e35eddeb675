/*
 * Builds the single patient card from its markup and binds the whole control to the supplied
 * project.
 */
using ZALMERA.Model;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.PatientCard
{
    /// <summary>
    /// Interaction logic for PatientCardSingle.xaml
    /// </summary>
    public partial class PatientCardSingle : UserControl
    {
        // Constructor
        public PatientCardSingle(ProjectSO projectSO)
        {
            InitializeComponent();
            // Set after the markup is loaded, so child bindings inherit this project as their
            // source.
            this.DataContext = projectSO;
        }
    }
}
