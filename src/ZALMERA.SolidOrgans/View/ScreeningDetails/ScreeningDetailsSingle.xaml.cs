/*
 * Hosts the screening details grid and lets a combo box choose how its row details are shown. The
 * selected item's text is compared against the SelectedRow, All and None strings from application
 * resources. These map to VisibleWhenSelected, Visible and Collapsed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ScreeningDetails
{
    public partial class ScreeningDetailsSingle : UserControl
    {
        public ScreeningDetailsSingle()
        {
            InitializeComponent();
        }

   
        private void cbRowDetailsVis_SelectionChanged(object sender, RoutedEventArgs e)
        {
            ComboBox typeBox = sender as ComboBox;
            ComboBoxItem item = typeBox.SelectedItem as ComboBoxItem;
            // The grid field can still be null if the combo box raises SelectionChanged while
            // InitializeComponent runs, so the change is ignored until the grid exists.
            if (ScreeningDetailsDataGrid != null)
            {
                bool IsSelectedRow = item.Content.ToString() == (string)Application.Current.Resources["SelectedRow"];
                bool IsAll = item.Content.ToString() == (string)Application.Current.Resources["All"];
                bool IsNone = item.Content.ToString() == (string)Application.Current.Resources["None"];
                if (IsAll == true)
                {
                    ScreeningDetailsDataGrid.RowDetailsVisibilityMode =
                        DataGridRowDetailsVisibilityMode.Visible;
                }
                else
                {
                    if (IsSelectedRow == true)
                    {
                        ScreeningDetailsDataGrid.RowDetailsVisibilityMode =
                            DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                    }
                    else
                    {
                        // Text that matches none of the three resources leaves the current mode
                        // unchanged.
                        if (IsNone == true)
                        {
                            ScreeningDetailsDataGrid.RowDetailsVisibilityMode =
                                DataGridRowDetailsVisibilityMode.Collapsed;
                        }
                    }
                }
            }
        }

    }
}
