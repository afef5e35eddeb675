/*
 * Backs a form that creates or edits one monitoring timepoint of a project. The constructor fills
 * a private TimepointSO either by copying an existing timepoint through Initialize or with
 * defaults through LoadData. Each bound property setter writes into that object and raises
 * notifications for itself and CanSubmit, so every edit reruns IsValidInput. IsValidInput checks
 * the name, uniqueness against the project's other timepoints, the date against a transplantation
 * date, and the comments, and puts the first failure in ErrorMessage. Submit stores the object as
 * the result, which the host reads through GetResult and HasBeenUpdated.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALMERA.SolidOrgans.Container;


namespace ZALMERA.SolidOrgans.View.DataInputForms.Timepoint
{
    public class TimepointInputFormViewModel : CommonBase, IDataInputViewModel
    {
        private readonly ISettingsRepositorySO _settingsRepository;
        private ProjectSO _projectSO;
        private TimepointSO _timepointSO;

        /// <summary>
        /// Holds the name the timepoint had when it was loaded for editing. It stays null for a new
        /// timepoint, and IsTimepointNameChanged compares the current name against it.
        /// </summary>
        private string timepointName { get; set; }

        private TimepointSO timepointResult { get; set; }

        /// <summary>
        /// Set only by Initialize. When it is null, IsValidInput falls back to the project's
        /// current transplantation date.
        /// </summary>
        private DateTime? _latestTransplantationDate;

        public string SelectedDateFormat => _settingsRepository.GetSelectedDateFormat();

        /// <summary>
        /// These setters also raise CanSubmit because reading CanSubmit reruns validation, and that
        /// refreshes ErrorMessage.
        /// </summary>
        public Guid ID { get { return _timepointSO.ID; } set { _timepointSO.ID = value; RaisePropertyChanged(); RaisePropertyChanged("CanSubmit"); } }
        public string Name { get { return _timepointSO.Name; } set { _timepointSO.Name = value; RaisePropertyChanged(); RaisePropertyChanged("CanSubmit"); } }
        public DateTime Date { get { return _timepointSO.Date; } set { _timepointSO.Date = value; RaisePropertyChanged(); RaisePropertyChanged("CanSubmit"); } }
        public string Comments { get { return _timepointSO.Comments; } set { _timepointSO.Comments = value; RaisePropertyChanged(); RaisePropertyChanged("CanSubmit"); } }
        public DNASource DNASource { get { return _timepointSO.DNASource; } set { _timepointSO.DNASource = value; RaisePropertyChanged(); RaisePropertyChanged("CanSubmit"); } }

        /// <summary>
        /// Unlike the other wrapped properties, this raises no notification and takes no part in
        /// validation.
        /// </summary>
        public bool IsOpenToEdit { get { return _timepointSO.IsOpenToEdit; } set { _timepointSO.IsOpenToEdit = value; } }

        private string _ErrorMessage;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set
            {
                _ErrorMessage = value;
                RaisePropertyChanged();
            }
        }

        private List<DNASource> _DNASourceList;
        public List<DNASource> DNASourceList
        {
            get { return _DNASourceList; }
            set { _DNASourceList = value; RaisePropertyChanged(); }
        }

        private bool _hasBeenUpdated = false;

        /// <summary>
        /// No value is stored here. Each read calls IsValidInput, so reading it also rewrites
        /// ErrorMessage.
        /// </summary>
        public bool CanSubmit
        { 
            get { return IsValidInput(); }
        }

        private RelayCommand _Submit;
        public RelayCommand Submit { get { return _Submit; } set { _Submit = value; } }
        /// <summary>
        /// The passed timepoint is never stored. Its values are copied into a new TimepointSO, so
        /// edits leave the caller's object untouched.
        /// </summary>
        public TimepointInputFormViewModel(ISettingsRepositorySO settingsRepository , ProjectSO projectSO, TimepointSO? timepoint)
        {
            Submit = new RelayCommand(OnSubmit);
            _settingsRepository = settingsRepository;
            _projectSO = projectSO;
            _timepointSO = new TimepointSO();
            
            if (timepoint != null)
            {
                Initialize(timepoint);
            }
            else
            {
                LoadData();
            }
        }
        

        /// <summary>
        /// On failure nothing is stored and ErrorMessage keeps the reason. On success the result
        /// refers to the edited object itself, not a copy.
        /// </summary>
        private void OnSubmit()
        {
            if( CanSubmit)
            {
                timepointResult = _timepointSO;
                _hasBeenUpdated = true;
            }
        }
        private void LoadData()
        {
            DNASourceList = _settingsRepository.GetDNASource().ToClonedList<DNASource>();
            // The default DNA source is a new object copying the first entry's ID and description.
            // First throws if the repository returns no sources.
            DNASource = new DNASource() { ID = (DNASourceList.First()).ID, description = (DNASourceList.First()).description };
            Date = DateTime.Now;
            ID = Guid.NewGuid();
            IsOpenToEdit = true;
        }

        private void Initialize(TimepointSO timepoint)
        {
            if (timepoint != null)
            {
                ID = timepoint.ID;
                timepointName = Name = timepoint.Name;
                Date = timepoint.Date;
                Comments = timepoint.Comments;
                IsOpenToEdit = timepoint.IsOpenToEdit;
                DNASourceList = _settingsRepository.GetDNASource().ToClonedList<DNASource>();
                // A new object is built here, so the check below matches sources by ID and not by
                // reference.
                DNASource = new DNASource() { ID = timepoint.DNASource.ID, description = timepoint.DNASource.description };
                // A multi-transplant timepoint is checked against the second transplant's date,
                // any other against the first. A missing profile or transplant leaves null.
                _latestTransplantationDate = timepoint.MultiTransplantTimepoint ? timepoint.ScreeningProfile?.Transplant2?.TransplantationDate : timepoint.ScreeningProfile?.Transplant1?.TransplantationDate;


                // If the timepoint's DNA source ID is not among the repository's sources, its own
                // source object is appended so the list can still show it.
                var dnaSourceExists = DNASourceList.Any(d => d.ID == DNASource.ID);
                if (!dnaSourceExists)
                {
                    DNASourceList.Add(timepoint.DNASource);
                }
            }
        }

        private bool IsTimepointNameChanged(string input, string dnaSource)
        {
            // True only when the name differs from the loaded one and the project reports a
            // timepoint with this name and DNA source ID. For a new timepoint the loaded name is
            // null, so any non-empty name counts as changed.
            return timepointName != Name && _projectSO.HasTimepointWithNameAndDnaSource(input, dnaSource);
        }

        private bool HasTimepointWithName(string input)
        {
            // Skips the timepoint with this form's ID, so saving an edit without renaming does not
            // count as a duplicate.
            return _projectSO.Monitoring.MonitoringTimepoints.Any(t => t.Name == input && t.ID != ID);
        }

        private bool HasTimepointWithDateAndDnaSource(DateTime input, string dnaSourceId)
        {
            // Only calendar dates are compared. For example, 09:00 and 17:30 on the same day with
            // the same source collide.
            return _projectSO.Monitoring.MonitoringTimepoints.Any(t => t.DNASource.ID == dnaSourceId && t.Date.Date == input.Date && t.ID != ID);
        }

        private bool IsValidInput()
        {
            // Accepts only ASCII letters and digits, with at least one character.
            var timepointNamePattern = new Regex("^[A-Za-z0-9]+$");
            var commentsPattern = new Regex(RegexProvider.Instance.TIMEPOINT_COMMENT_REGEX);

            DateTime latestTransplantationDate;
            if (_latestTransplantationDate.HasValue)
            {
                latestTransplantationDate = _latestTransplantationDate.Value;
            }
            else
            {
                var currentTransplantationDate = _projectSO.GetCurrentTransplantationDate();
                if (!currentTransplantationDate.HasValue)
                {
                    // Returns false without touching ErrorMessage, so the previous message stays
                    // shown.
                    return false;
                }
                latestTransplantationDate = currentTransplantationDate.Value;
            }

            bool tc = false;

            // The checks run in order and only the first failure is reported. The whitespace check
            // catches only all-blank names. For example, "A 1" reaches the pattern and gets the
            // special-characters message.
            if (String.IsNullOrEmpty(Name))
            {
                ErrorMessage = "Id is required to submit";
                tc = false;
            }
            else if (String.IsNullOrWhiteSpace(Name))
            {
                ErrorMessage = "Id cannot contain white spaces";
                tc = false;
            }
            else if (Name.Length > 40)
            {
                ErrorMessage = "Id cannot be longer than 40 characters";
                tc = false;
            }
            else if (!timepointNamePattern.IsMatch(Name))
            {
                ErrorMessage = "Id cannot contain special characters";
                tc = false;
            }
            else if (HasTimepointWithName(Name))
            {
                ErrorMessage = "There is already a timepoint with the same Id.";
                tc = false;
            }
            else if (IsTimepointNameChanged(Name, DNASource.ID))
            {
                ErrorMessage = "There is a timepoint with the same name and DNA source in the list";
                tc = false;
            }
            else if (DateTimeComparisonHelper.CompareDateTimesByDateOnly(Date, latestTransplantationDate))
            {
                ErrorMessage = "Date cannot be earlier than latest transplantation";
                tc = false;
            }
            else if (HasTimepointWithDateAndDnaSource(Date, DNASource.ID))
            {
                ErrorMessage = "There is already a timepoint with the same DNA source on this date.";
                tc = false;
            }
            else if (!string.IsNullOrEmpty(Comments) && !commentsPattern.IsMatch(Comments))
            {
                ErrorMessage = "Comments cannot contain special characters";
                tc = false;
            }
            else
            {
                ErrorMessage = string.Empty;
                tc = true;
            }
            return tc;
        }

        /// <summary>
        /// Returns null until a submit has passed validation.
        /// </summary>
        public object GetResult()
        {
            return timepointResult;
        }

        public bool GetCanSubmit()
        {
            return CanSubmit;
        }

        /// <summary>
        /// The timepoint's name serves as its identifier for the host.
        /// </summary>
        public string GetID()
        {
            return Name;
        }

        public bool HasBeenUpdated()
        {
            return _hasBeenUpdated;
        }

        public void SetErrorMessage(string message)
        {
            ErrorMessage = message;
        }

        /// <summary>
        /// A timepoint uses no sample files, so this is always an empty sequence.
        /// </summary>
        public IEnumerable<string> InUseSampleFilePaths => Enumerable.Empty<string>();

        /// <summary>
        /// A timepoint takes no screening sample; the form neither reads nor sets one.
        /// </summary>
        public ScreeningSampleSO ScreeningSample { get; set; }

        /// <summary>
        /// Both text getters return an empty string for a timepoint.
        /// </summary>
        public string GetFullName()
        {
            return "";
        }

        public string GetMoreInfo()
        {
            return "";
        }
    }
}
