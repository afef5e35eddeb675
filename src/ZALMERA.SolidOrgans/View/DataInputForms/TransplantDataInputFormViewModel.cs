/*
 * View model for a form that enters or edits one transplant record. The constructor reads the
 * input DTO and either prefills the fields from an existing transplant or defaults the two lookup
 * selections to the first entries from the settings repository. Browse asks the shared data-input
 * helper for a screening sample. Submit builds a TransplantSO only while CanSubmit holds. The host
 * reads the outcome back through the IDataInputViewModel methods, and SampleFileEdited reports
 * whether a sample was picked or the date was changed.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using static ZALMERA.SolidOrgans.Extensions.Mapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public class TransplantDataInputFormViewModel : CommonBase, IDataInputViewModel
    {
        private readonly ISettingsRepositorySO settingsRepository;
        private readonly IDataInputCommon dataInputCommon;
        /// <summary>
        /// Becomes true when Browse picks a sample or when the transplantation date is changed
        /// after it already held a value. It is never reset to false within this class.
        /// </summary>
        public bool SampleFileEdited = false;
        #region ViewModelProperties

        public IEnumerable<string> InUseSampleFilePaths { get; }
        public TransplantSO PreviousTransplantInProject { get; set; }
        public PersonTypesSO CurrentPersonType { get; set; }

        protected string id;
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                base.RaisePropertyChanged("ID");
            }
        }
        protected string fullName;
        public string FullName
        {
            get { return fullName; }
            set
            {
                fullName = value;
                base.RaisePropertyChanged("FullName");
            }
        }
        protected string moreInfo;
        public string MoreInfo
        {
            get { return moreInfo; }
            set
            {
                moreInfo = value;
                base.RaisePropertyChanged("MoreInfo");
            }
        }

        protected DNASource dNASource;
        public DNASource DNASource
        {
            get { return dNASource; }
            set
            {
                dNASource = value;
                base.RaisePropertyChanged("DNASource");
            }
        }

        protected ScreeningSampleSO screeningSample;
        public ScreeningSampleSO ScreeningSample
        {
            get { return screeningSample; }
            set
            {
                screeningSample = value;
                base.RaisePropertyChanged("ScreeningSample");
            }
        }

        protected bool related;
        public bool Related
        {
            get { return related; }
            set
            {
                related = value;
                base.RaisePropertyChanged("Related");
            }
        }

        protected TransplantationType transplantationType;
        public TransplantationType TransplantationType
        {
            get { return transplantationType; }
            set
            {
                transplantationType = value;
                base.RaisePropertyChanged("TransplantationType");
            }
        }

        protected DateTime transplantationDate;
        /// <summary>
        /// Year 1 is the value of a default DateTime. On a new form the first read replaces it with
        /// the current time by writing the backing field directly, so that read raises no change
        /// notification and does not set SampleFileEdited.
        /// </summary>
        public DateTime TransplantationDate
        {
            get
            {
                if (transplantationDate.Year == 1)
                    transplantationDate = DateTime.Now;
                return transplantationDate;
            }
            set
            {
                if (transplantationDate != value)
                {
                    // The first assignment, made while the field still holds the default, is not
                    // counted as an edit. So prefilling from EditTransplant leaves
                    // SampleFileEdited false, while a later user change sets it.
                    if (transplantationDate.Year != 1)
                        SampleFileEdited = true;
                    transplantationDate = value;
                    base.RaisePropertyChanged("TransplantationDate");
                }
            }
        }
        protected List<DNASource> dNASourceList;
        public List<DNASource> DNASourceList
        {
            get { return dNASourceList; }
            set
            {
                dNASourceList = value;
                base.RaisePropertyChanged("DNASourceList");
            }
        }

        protected List<TransplantationType> transplantationTypeList;
        public List<TransplantationType> TransplantationTypeList
        {
            get { return transplantationTypeList; }
            set
            {
                transplantationTypeList = value;
                base.RaisePropertyChanged("TransplantationTypeList");
            }
        }
        /// <summary>
        /// Recomputed on every read, but bindings only refresh when a "CanSubmit" change is raised,
        /// which in this class happens only in Browse_Click.
        /// </summary>
        public bool CanSubmit => CheckDateAgainstExistingTransplant();

        /// <summary>
        /// Queried from the settings repository on every read rather than cached.
        /// </summary>
        public string SelectedDateFormat => settingsRepository.GetSelectedDateFormat();

        protected string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                base.RaisePropertyChanged("ErrorMessage");
            }
        }

        public TransplantSO transplantResult { get; set; }

        public RelayCommand Submit { get; set; }
        public RelayCommand Browse { get; set; }
        #endregion

        public TransplantDataInputFormViewModel(
            ISettingsRepositorySO settingRepository, TransplantInputDTO transplantInputDTO)
        {
            this.settingsRepository = settingRepository;
            this.dataInputCommon = new DataInputCommon(this);
            // A null path list is replaced by an empty sequence, so readers of
            // InUseSampleFilePaths can always enumerate it.
            if (transplantInputDTO.InUseSampleFilePaths != null)
                InUseSampleFilePaths = transplantInputDTO.InUseSampleFilePaths;
            else
                InUseSampleFilePaths = Enumerable.Empty<string>();
            PreviousTransplantInProject = transplantInputDTO.PreviousTransplantInProject;
            CurrentPersonType = transplantInputDTO.CurrentPersonType;
            Submit = new RelayCommand(this.Submit_Click);
            Browse = new RelayCommand(this.Browse_Click);
            // A non-null TransplantToBeEdited selects edit mode; otherwise the form starts with
            // defaults.
            if (transplantInputDTO.TransplantToBeEdited != null)
            {
                EditTransplant(transplantInputDTO.TransplantToBeEdited);
            }
            else
                NewTransplant();

        }
        private void NewTransplant()
        {
            DNASourceList = settingsRepository.GetDNASource().ToClonedList();
            // The selection is a new object copied from the first list entry, not the entry
            // itself. First() throws if the repository returns no DNA sources, and the same holds
            // for transplantation types below.
            DNASource = new DNASource()
            {
                ID = DNASourceList.First().ID,
                description = DNASourceList.First().description,
            };
            TransplantationTypeList = settingsRepository.GetTransplantationTypes().ToClonedList();
            TransplantationType = new TransplantationType
            {
                ID = TransplantationTypeList.First().ID,
                description = TransplantationTypeList.First().description,
            };
        }
        private void EditTransplant(TransplantSO transplant)
        {
            this.ID = transplant.ID;
            this.MoreInfo = transplant.MoreInfo;
            this.FullName = transplant.FullName;
            this.ScreeningSample = transplant.ScreeningSample;
            // Assigned while the backing date is still the default, so the setter does not mark
            // the form as edited.
            this.TransplantationDate = transplant.TransplantationDate;
            this.Related = transplant.Related;
            DNASourceList = settingsRepository.GetDNASource().ToClonedList();
            // Copies the stored ID and description into a new object instead of reusing the
            // transplant's own instance.
            this.DNASource = new DNASource()
            {
                ID = transplant.DNASource.ID,
                description = transplant.DNASource.description,
            };
            TransplantationTypeList = settingsRepository.GetTransplantationTypes().ToClonedList();
            TransplantationType = new TransplantationType
            {
                ID = transplant.TransplantationType.ID,
                description = transplant.TransplantationType.description,
            };
            // If the stored value's ID is no longer offered by the repository, the stored object
            // is appended so the current selection still has a matching list entry. For example, a
            // stored ID of 7 against repository IDs 1–3 grows the list to four entries.
            if (!DNASourceList.Any(a => a.ID == transplant.DNASource.ID))
                DNASourceList.Add(transplant.DNASource);
            if (!TransplantationTypeList.Any(a => a.ID == transplant.TransplantationType.ID))
                TransplantationTypeList.Add(transplant.TransplantationType);
        }
        private void Browse_Click()
        {
            // Only this exact duplicate-sample message is cleared before a new pick; any other
            // error message stays in place.
            if (ErrorMessage == "Sample file already used by another individual.")
            {
                ErrorMessage = string.Empty;
                base.RaisePropertyChanged("ErrorMessage");
            }
            var result = dataInputCommon.GetScreeningSampleFromDialog();
            // A null result means no sample came back from the dialog, so the sample, the edit
            // flag and CanSubmit stay unchanged.
            if (result != null)
            {
                ScreeningSample = result;
                SampleFileEdited = true;
                base.RaisePropertyChanged("CanSubmit");
            }
        }

        private void Submit_Click()
        {
            // When validation fails, transplantResult keeps its earlier value, which is null if
            // nothing was ever submitted.
            if (CanSubmit)
            {
                // The result holds the same DNASource, TransplantationType and ScreeningSample
                // instances that the view model holds.
                transplantResult = new TransplantSO()
                {
                    ID = ID,
                    MoreInfo = MoreInfo,
                    FullName = FullName,
                    DNASource = DNASource,
                    Related = Related,
                    TransplantationDate = TransplantationDate,
                    TransplantationType = TransplantationType,
                    ScreeningSample = ScreeningSample
                };
            }
        }

        #region IDataInputViewModel
        public void SetErrorMessage(string message)
        {
            ErrorMessage = message;
        }
        public string GetID()
        {
            return ID;
        }
        public bool HasBeenUpdated()
        {
            // Stays true after any browse or date change, even if the date is later set back to
            // its original value.
            return SampleFileEdited;
        }
        public object GetResult()
        {
            return transplantResult;
        }

        public bool GetCanSubmit()
        {
            return CanSubmit;
        }

        public bool CheckDateAgainstExistingTransplant()
        {
            // The date check against the previous transplant runs first. If it fails, the method
            // returns false without calling CheckValidity. With no previous transplant,
            // CheckValidity alone decides.
            if (PreviousTransplantInProject != null
                && !dataInputCommon.VerifyTransplantationDates(PreviousTransplantInProject, TransplantationDate, CurrentPersonType))
                return false;
            return dataInputCommon.CheckValidity();
        }
        public string GetFullName()
        {
            return FullName;
        }
        public string GetMoreInfo()
        {
            return MoreInfo;
        }
        #endregion

    }
}
