/*
 * Shows a dialog for entering recipient data. The view model is built from a settings repository
 * and an input DTO, and code-behind reaches it only through IDataInputViewModel. Submit closes
 * with a true result only when the view model allows it; cancel closes with false. Callers then
 * read Recipient and HasBeenUpdated, which both forward to the view model.
 */
using System.Windows;
using ZALMERA.DataServices;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Container;
using static ZALMERA.SolidOrgans.Extensions.Mapper;
using ALLETRO.UI.WPF;

namespace ZALMERA.SolidOrgans.View.DataInputForms;

/// <summary>
///     Interaction logic for RecipientDataInputForm.xaml
/// </summary>
public partial class RecipientDataInputForm : ZalmeraDialogWindow
{
    private readonly IDataInputViewModel _viewModel;


    /// <summary>
    /// The as cast yields null when the view model's result is null or not a RecipientSO.
    /// </summary>
    public RecipientSO? Recipient => _viewModel.GetResult() as RecipientSO;

    public bool HasBeenUpdated => _viewModel.HasBeenUpdated();


    public RecipientDataInputForm(ISettingsRepositorySO settingRepository, RecipientInputDTO recipientInputDTO)
    {
        _viewModel = new RecipientDataInputFormViewModel(settingRepository, recipientInputDTO);
        DataContext = _viewModel;
        InitializeComponent();
    }

    private void SubmitButton_Click(object sender, RoutedEventArgs e)
    {
        // When the view model refuses, the dialog stays open and nothing is returned.
        var canSubmit = _viewModel.GetCanSubmit();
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
