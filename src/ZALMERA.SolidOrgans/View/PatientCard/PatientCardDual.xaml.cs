/*
 * Builds the dual patient card from its markup and binds the whole control to the project passed
 * in.
 */
using ZALMERA.Model;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.PatientCard
{
    /// <summary>
    /// Interaction logic for PatientCardDual.xaml
    /// </summary>
    public partial class PatientCardDual : UserControl
    {
        // Constructor
        public PatientCardDual(ProjectSO projectSO)
        {
            InitializeComponent();
            // Markup bindings without their own source resolve against this project.
            this.DataContext = projectSO;
        }
    }
}
