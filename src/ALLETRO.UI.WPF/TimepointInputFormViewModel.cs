/*
 * Backs a form for editing a Timepoint's name, date, DNA source and comments. The constructor
 * copies the timepoint's values into bindable properties. Each edit also raises change
 * notification for CanSubmit, whose getter runs Validate and sets ErrorMessage to the first rule
 * that fails. Submit writes the values back only when validation passes, and the duplicate and
 * date rules query the given ProjectV3.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using System;
using System.Text.RegularExpressions;

namespace ALLETRO.UI.WPF;

public class TimepointInputFormViewModel : CommonBase
{
    /// <summary>
    /// Project queried for duplicate timepoints and for the earliest transplant date during
    /// validation.
    /// </summary>
    private ProjectV3 _projectV3 { get; set; }

    private string _name;
    public string Name
    {
        get { return _name; }
        // Raising CanSubmit as well makes bound controls re-run Validate, which refreshes
        // ErrorMessage after each edit.
        set { _name = value; RaisePropertyChanged(nameof(Name)); RaisePropertyChanged(nameof(CanSubmit)); }
    }

    private DNASource _dNASource;
    public DNASource DNASource
    {
        get { return _dNASource; }
        set { _dNASource = value; RaisePropertyChanged(nameof(DNASource)); RaisePropertyChanged(nameof(CanSubmit)); }
    }

    private DateTime _date;
    public DateTime Date
    {
        get { return _date; }
        set { _date = value; RaisePropertyChanged(nameof(Date)); RaisePropertyChanged(nameof(CanSubmit)); }
    }

    private string _comments;
    public string Comments
    {
        get { return _comments; }
        set { _comments = value; RaisePropertyChanged(nameof(Comments)); RaisePropertyChanged(nameof(CanSubmit)); }
    }

    private Timepoint _timepoint;
    public Timepoint Timepoint
    {
        get { return _timepoint; }
        set { _timepoint = value; RaisePropertyChanged(nameof(Timepoint)); }
    }
    /// <summary>
    /// Reading this has a side effect, because Validate sets ErrorMessage.
    /// </summary>
    public bool CanSubmit => Validate();
    private string _errorMessage;
    public string ErrorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; RaisePropertyChanged(nameof(ErrorMessage)); }
    }

    private RelayCommand _submit;
    public RelayCommand Submit 
    { 
        get => _submit; 
        set => _submit = value; 
    }

    public TimepointInputFormViewModel(Timepoint timepoint, ProjectV3 projectV3)
    {
        _projectV3 = projectV3;
        Timepoint = timepoint;
        Name = Timepoint.Name;
        Date = Timepoint.Date;
        DNASource = Timepoint.DNASource;
        Comments = Timepoint.Comments;
        
        // Validity is checked again when the command runs; if invalid, it does nothing and the
        // timepoint keeps its old values.
        Submit = new RelayCommand(() =>
        {
            if (CanSubmit)
            {
                Timepoint.Name = Name;
                Timepoint.Date = Date; 
                Timepoint.DNASource = DNASource;
                Timepoint.Comments = Comments;
            }
        });
    }

    /// <summary>
    /// Returns false when the entered name equals the timepoint's current name, so a timepoint that
    /// was not renamed is not reported as its own duplicate; otherwise the project decides.
    /// </summary>
    private bool HasTimepointWithNameAndDnaSource(string name, string dnaSourceId)
    {
        return 
            (this.Timepoint.Name == this.Name)
            ?
            false
            :
            this._projectV3.HasTimepointWithNameAndDnaSource(name, dnaSourceId);
    }

    private bool Validate()
    {
        Regex regex = new Regex(@"^[A-Za-z0-9]+$");
        if (string.IsNullOrEmpty(this.Name))
        {
            ErrorMessage = "Id is required to submit";
            return false;
        }

        // Only non-empty names reach this check, so it catches all-whitespace names such as "  ";
        // names with interior spaces are rejected by the regex check instead.
        if (string.IsNullOrWhiteSpace(this.Name))
        {
            ErrorMessage = "Id can not contain white spaces";
            return false;
        }

        if (this.Name.Length > 40)
        {
            ErrorMessage = "Id cannot be longer than 40 characters";
            return false;
        }

        // Only ASCII letters and digits are allowed: "T1a" passes, while "T-1" or "T 1" fails.
        if (!regex.IsMatch(this.Name))
        {
            ErrorMessage = "Id cannot contain special characters";
            return false;
        }

        bool hasTimepointWithNameAndDnaSource = this.HasTimepointWithNameAndDnaSource(this.Name, DNASource.ID);
        if (hasTimepointWithNameAndDnaSource)
        {
            ErrorMessage = "There is a timepoint with the same name and DNA source in the list";
            return false;
        }

        // True when Date is before the earliest transplant date; an equal date passes.
        bool later = DateTime.Compare(this.Date, this._projectV3.GetEarliestTransplantDate()) < 0;
        if (later)
        {
            ErrorMessage = "Date can not be earlier than first transplantation";
            return false;
        }
        
        ErrorMessage = string.Empty;
        return true;
    }
}
