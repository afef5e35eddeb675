/*
 * Code-behind for the timepoint comment view, which keeps the timepoint it is given in a property.
 */
using ZALMERA.Model;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF.Reporting.Reports.TimepointReport
{
    /// <summary>
    /// Interaction logic for TimepointCommentView.xaml
    /// </summary>
    public partial class TimepointCommentView : UserControl
    {
        private Timepoint _currentTimepoint;

        public Timepoint CurrentTimepoint
        {
            get
            {
                return _currentTimepoint;
            }
            set
            {
                _currentTimepoint = value;
            }
        }

        public TimepointCommentView(Timepoint currentTimepoint)
        {
            // The timepoint is stored before InitializeComponent, so it is already set while the
            // XAML loads; it is not assigned as the DataContext here.
            CurrentTimepoint = currentTimepoint;

            InitializeComponent();
        }
    }
}
