/*
 * Code-behind that lets a combo box switch how the screening data grid shows row details. The
 * constructor loads the XAML layout, and the selection handler maps the chosen item's text to a
 * visibility mode.
 */
namespace ZALMERA.SolidOrgans.View.ScreeningDetails;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

/// <summary>Interaction logic for ScreeningDetailsDual.xaml</summary>
public partial class ScreeningDetailsDual : UserControl
{
    public ScreeningDetailsDual() { InitializeComponent(); }

    private void cbRowDetailsVis_SelectionChanged(object sender, RoutedEventArgs e)
    {
        ComboBox comboBox = sender as ComboBox;
        ComboBoxItem selectedItem = comboBox.SelectedItem as ComboBoxItem;
        // Selection events can fire while InitializeComponent is still building the control,
        // before the grid field is set, so the handler does nothing then.
        if (ScreeningDetailsDataGrid == null)
        {
            return;
        }

        // Item text is matched against the SelectedRow, None and All application resources; any
        // other text leaves the current mode unchanged.
        if (selectedItem.Content.ToString() == Application.Current.Resources["SelectedRow"])
        {
            ScreeningDetailsDataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
        }
        else if (selectedItem.Content.ToString() == Application.Current.Resources["None"])
        {
            ScreeningDetailsDataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
        }
        else if (selectedItem.Content.ToString() == Application.Current.Resources["All"])
        {
            ScreeningDetailsDataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
        }
    }
}
