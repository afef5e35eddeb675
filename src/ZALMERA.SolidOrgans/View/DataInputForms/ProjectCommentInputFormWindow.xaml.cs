/*
 * Lets the user edit a project comment in a dialog. The constructor wraps the given text in a
 * ProjectCommentViewModel and binds it. Save closes the window with a true result only when the
 * view model's validation passes. Cancel always closes it with false. newProjectComment reads the
 * view model's current text, which still holds edits after a cancel, so callers should check
 * DialogResult first.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using ALLETRO.UI.WPF;



namespace ZALMERA.SolidOrgans.View.DataInputForms;

/// <summary>
/// Interaction logic for ProjectCommentInputFormWindow.xaml
/// </summary>
public partial class ProjectCommentInputFormWindow : ZalmeraDialogWindow
{
    private ProjectCommentViewModel _viewModel;

    public string newProjectComment
    {
        get
        {
            return _viewModel.Comments;
        }
    }

    public ProjectCommentInputFormWindow(string projectComment)
    {
        _viewModel = new ProjectCommentViewModel(projectComment);
        // The view model is bound before the XAML loads, so bindings resolve against it from the
        // start.
        this.DataContext = _viewModel;

        this.InitializeComponent();
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
        // Running validation also refreshes ErrorMessage; when it fails, the window stays open.
        bool canSubmit = _viewModel.GetCanSubmit();
        if (canSubmit)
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
