/*
 * Edits a Category in a dialog: the constructor wraps it in a view model set as DataContext, and
 * callers read Category back afterwards. Submit closes with DialogResult true only when the view
 * model allows it; otherwise the dialog stays open. Cancel always closes with false.
 */
namespace ZALMERA.SolidOrgans.View.DataInputForms;

using System.Windows;
using System.Windows.Controls;
using ALLETRO.UI.WPF;
using Model;

/// <summary>
/// Interaction logic for CategoryInputForm.xaml
/// </summary>
public partial class CategoryInputForm : ZalmeraDialogWindow
{
    private CategoryInputFormViewModel vm { get; set; }

    public CategoryInputForm(Category category)
    {
        vm = new CategoryInputFormViewModel(category);
        DataContext = vm;

        InitializeComponent();
    }

    public Category? Category => vm.Category;

    private void SubmitButton_Click(object sender, RoutedEventArgs e)
    {
        if (vm.CanSubmit)
        {
            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        Window.GetWindow(this).DialogResult = false;
        Window.GetWindow(this).Close();
    }
}
