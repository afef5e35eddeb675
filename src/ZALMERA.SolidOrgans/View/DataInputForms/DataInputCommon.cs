/*
 * Validates a data-input form through the IDataInputViewModel it wraps, writing any error text
 * back into that view model rather than throwing. CheckValidity runs its checks in a fixed order
 * and stops at the first failure, so only one message shows at a time and a full pass clears it.
 * The dialog methods let the user pick a file and turn its path into a screening sample, returning
 * null on cancel. VerifyTransplantationDates compares a selected date with a previous transplant's
 * date in a direction chosen by the person type.
 */
namespace ZALMERA.SolidOrgans.View.DataInputForms;

using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.WindowsAPICodePack.Dialogs;
using Model.ModelSolidOrgans;
using Model;
using Model.Extensions;

public class DataInputCommon : IDataInputCommon
{
    private readonly IDataInputViewModel _viewModel;

    public DataInputCommon(IDataInputViewModel viewModel) => _viewModel = viewModel;

    public bool CheckValidity()
    {
        // Anchored at both ends with +, so the whole ID must consist of the listed characters:
        // "abc_1" matches, while "abc 1" and "a.b" do not.
        const string idPattern = "^[A-Za-z0-9-_]+$";
        string infoPattern = Container.RegexProvider.Instance.INFO_FULL_NAME_REGEX;

        var regexID = new Regex(idPattern);
        var regexInfoFullname = new Regex(infoPattern);

        var fullName = _viewModel.GetFullName();
        var moreInfo = _viewModel.GetMoreInfo();
        // api is true when no screening sample is selected; this check must stay first, because
        // the next branch reads ScreeningSample.Path.
        var api = _viewModel.ScreeningSample is null;

        bool isValid;

        if (api)
        {
            _viewModel.SetErrorMessage("Screening sample is required to submit");
            isValid = false;
        }
        else if (_viewModel.InUseSampleFilePaths != null &&
                 _viewModel.InUseSampleFilePaths.Any(path => string.Equals(path, _viewModel.ScreeningSample.Path, StringComparison.OrdinalIgnoreCase)))
        {
            // Paths are compared ignoring case, so "C:\S\a.txt" clashes with "c:\s\A.TXT"; a null
            // InUseSampleFilePaths skips this check.
            _viewModel.SetErrorMessage("Sample file already used by another individual.");
            isValid = false;
        }
        else if (string.IsNullOrEmpty(_viewModel.GetID()))
        {
            _viewModel.SetErrorMessage("Id is required to submit");
            isValid = false;
        }
        else if (_viewModel.GetID().Length > 40)
        {
            // Checked before the pattern: 40 characters passes, 41 fails here.
            _viewModel.SetErrorMessage("Id cannot be longer than 40 characters");
            isValid = false;
        }
        else if (!regexID.IsMatch(_viewModel.GetID()))
        {
            _viewModel.SetErrorMessage("Id cannot contain special characters");
            isValid = false;
        }
        else if (!string.IsNullOrEmpty(fullName) && !regexInfoFullname.IsMatch(fullName))
        {
            // Full name and info are optional: null or empty skips the pattern, and only non-empty
            // text must match it.
            _viewModel.SetErrorMessage("Full name cannot contain special characters");
            isValid = false;
        }
        else if (!string.IsNullOrEmpty(moreInfo) && !regexInfoFullname.IsMatch(moreInfo))
        {
            _viewModel.SetErrorMessage("Info cannot contain special characters");
            isValid = false;
        }
        else
        {
            // A full pass clears any message left by an earlier failed call.
            _viewModel.SetErrorMessage(string.Empty);
            isValid = true;
        }

        return isValid;
    }

    public ScreeningSampleSO? GetScreeningSampleFromDialog()
    {
        var fullPath = GetFileFullPathWithNameFromDialog();
        // A cancelled dialog yields null without calling the sample reader.
        return fullPath != null ? SampleReaderSO.GetScreeningSampleSO(fullPath) : null;
    }

    public string? GetFileFullPathWithNameFromDialog()
    {
        var dialog = new CommonOpenFileDialog();

        return dialog.ShowDialog() == CommonFileDialogResult.Ok ? dialog.FileName : null;
    }

    /// <summary>
    /// On success the error message is left as it was, not cleared. The two branches differ only in
    /// argument order: Transplant1 passes the previous date first, Transplant2 the selected date first.
    /// </summary>
    public bool VerifyTransplantationDates(TransplantSO previousTransplant, DateTime selectedDate, PersonTypesSO currentPersonType)
    {
        bool isFieldSelectedOk;
        PersonTypesSO personType = currentPersonType;

        switch (personType)
        {
            case PersonTypesSO.Transplant1:
            {
                var isIncoherentDate = DateTimeComparisonHelper.CompareDateTimesByDateOnly(previousTransplant.TransplantationDate, selectedDate);
                if (isIncoherentDate)
                {
                    _viewModel.SetErrorMessage("Date cannot be later than Transplantation Date for Transplant2");
                    isFieldSelectedOk = false;
                }
                else
                {
                    isFieldSelectedOk = true;
                }
                break;
            }

            case PersonTypesSO.Transplant2:
            {
                var isIncoherentDate = DateTimeComparisonHelper.CompareDateTimesByDateOnly(selectedDate, previousTransplant.TransplantationDate);
                if (isIncoherentDate)
                {
                    _viewModel.SetErrorMessage("Date cannot be earlier than Transplantation Date for Transplant1");
                    isFieldSelectedOk = false;
                }
                else
                {
                    isFieldSelectedOk = true;
                }
                break;
            }

            default:
            {
                // Any person type other than Transplant1 or Transplant2 fails and sets this
                // message.
                _viewModel.SetErrorMessage("Unexpected person type for transplantation date verification");
                isFieldSelectedOk = false;
                break;
            }
        }

        return isFieldSelectedOk;
    }
}
