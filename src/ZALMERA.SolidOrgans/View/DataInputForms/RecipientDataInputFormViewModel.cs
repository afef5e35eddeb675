/*
 * Backs a form for adding or editing a recipient. The constructor reads a DTO and either prefills
 * the fields from an existing recipient or starts blank with the first DNA source from the
 * settings repository preselected. Bindable properties raise change notifications, while validity
 * checks and the sample file dialog are handed to a DataInputCommon helper built around this view
 * model. Browsing replaces the screening sample and marks it edited, and submitting copies the
 * current field values into a new RecipientSO only when CanSubmit holds, which GetResult then
 * returns.
 */
namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    using ZALMERA.Common;
    using ZALMERA.DataServices;
    using ZALMERA.Model.OtherModels;
    using ZALMERA.Model.ModelSolidOrgans;
    using static ZALMERA.SolidOrgans.Extensions.Mapper;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    public class RecipientDataInputFormViewModel : CommonBase, IDataInputViewModel
    {
        private readonly ISettingsRepositorySO mSettingRepository;
        private readonly IDataInputCommon mCommon;
        /// <summary>
        /// Never null once the constructor has run, because a null list in the DTO is replaced by
        /// an empty sequence.
        /// </summary>
        private readonly IEnumerable<string> mInUseSampleFilePaths;
        private string mErrorMessage;
        private string mRecipientID;
        private string mRecipientName;
        private string mRecipientMoreInfo;
        private DNASource mRecipientDNASource;
        private List<DNASource> mDNASourceList;
        private ScreeningSampleSO mScreeningSample;
        /// <summary>
        /// Stays null until a submit passes CanSubmit, so GetResult returns null for a form that
        /// was closed without a valid submit.
        /// </summary>
        private RecipientSO mRecipientResult;
        private RelayCommand mSubmit;
        private RelayCommand mBrowse;

        /// <summary> ViewModel for RecipientDataInputForm. </summary>
        /// <param name="settingRepository"> The setting repository. </param>
        /// <param name="recipientInputDTO"> The recipient input dto.</param>
        public RecipientDataInputFormViewModel(ISettingsRepositorySO settingRepository, RecipientInputDTO recipientInputDTO)
        {
            this.Submit = new RelayCommand(this.Submit_Execute);
            this.Browse = new RelayCommand(this.Browse_Execute);
            // The helper gets this instance so its validity check and dialog can read the form
            // state.
            this.mCommon = new DataInputCommon(this);
            // Must be assigned before either Initialize method runs, since both read DNA sources
            // from the repository.
            this.mSettingRepository = settingRepository;

            var inUseSampleFilePaths = recipientInputDTO.InUseSampleFilePaths;
            if (inUseSampleFilePaths == null)
            {
                inUseSampleFilePaths = Enumerable.Empty<string>(); // Default to empty 
            }

            this.mInUseSampleFilePaths = inUseSampleFilePaths;

            // A null recipient selects add mode and any other value selects edit mode, so the DTO
            // alone decides which fields get prefilled.
            if (recipientInputDTO.RecipientToBeEdited == null)
            {
                this.InitializeFormForAdd();
            }
            else
            {
                this.InitializeFormForUpdate(recipientInputDTO.RecipientToBeEdited);
            }
        }

        public IEnumerable<string> InUseSampleFilePaths => this.mInUseSampleFilePaths;

        /// <summary> Checks validity. </summary>
        /// <value> The can submit. </value>
        public bool CanSubmit => this.mCommon.CheckValidity();

        public string ErrorMessage
        {
            get { return this.mErrorMessage; }
            // Raises a notification on every assignment, even when the value is unchanged; the
            // other bindable setters do the same.
            set
            {
                this.mErrorMessage = value;
                this.RaisePropertyChanged(nameof(this.ErrorMessage));
            }
        }

        public string ID
        {
            get
            {
                return this.mRecipientID;
            }

            set
            {
                this.mRecipientID = value;
                this.RaisePropertyChanged(nameof(this.ID));
            }
        }

        public string FullName
        {
            get { return this.mRecipientName; }
            set
            {
                this.mRecipientName = value;
                this.RaisePropertyChanged(nameof(this.FullName));
            }
        }

        public string MoreInfo
        {
            get { return mRecipientMoreInfo; }
            set
            {
                this.mRecipientMoreInfo = value;
                this.RaisePropertyChanged(nameof(this.MoreInfo));
            }
        }

        public DNASource DNASource
        {
            get { return this.mRecipientDNASource; }
            set
            {
                this.mRecipientDNASource = value;
                this.RaisePropertyChanged(nameof(this.DNASource));
            }
        }

        public List<DNASource> DNASourceList
        {
            get { return this.mDNASourceList; }
            set
            {
                this.mDNASourceList = value;
                this.RaisePropertyChanged(nameof(this.DNASourceList));
            }
        }

        public ScreeningSampleSO ScreeningSample
        {
            get { return this.mScreeningSample; }
            set
            {
                this.mScreeningSample = value;
                this.RaisePropertyChanged(nameof(this.ScreeningSample));
            }
        }

        /// <summary>
        /// Its setter raises no notification, unlike the bindable fields above, so views are not
        /// told when a result is produced.
        /// </summary>
        public RecipientSO recipientResult
        {
            get { return this.mRecipientResult; }
            set { this.mRecipientResult = value; }
        }

        /// <summary> Gets the submit command. </summary>
        /// <value> The submit command. </value>
        public RelayCommand Submit
        {
            get { return this.mSubmit; }
            set { this.mSubmit = value; }
        }

        public RelayCommand Browse
        {
            get { return this.mBrowse; }
            set { this.mBrowse = value; }
        }

        /// <summary> Returns the result of the form (if any). </summary>
        /// <returns> The result. </returns>
        public object GetResult()
        {
            return this.recipientResult;
        }

        /// <summary> Returns the value of CanSubmit. </summary>
        /// <returns> CanSubmit. </returns>
        public bool GetCanSubmit()
        {
            return this.CanSubmit;
        }

        /// <summary> Returns the value of ID. </summary>
        /// <returns> ID. </returns>
        public string GetID()
        {
            return this.ID;
        }

        public bool SampleFileEdited = false;
        /// <summary>
        /// True only after a sample file has been picked through Browse; editing ID, name or notes
        /// leaves it false.
        /// </summary>
        public bool HasBeenUpdated()
        {
            return this.SampleFileEdited;
        }

        /// <summary> Sets the value of ErrorMessage. </summary>
        public void SetErrorMessage(string message)
        {
            this.ErrorMessage = message;
        }

        /// <summary> Gets the value of FullName. </summary>
        public string GetFullName()
        {
            return this.FullName;
        }

        /// <summary> Gets the value of MoreInfo. </summary>
        public string GetMoreInfo()
        {
            return this.MoreInfo;
        }

        /// <summary>Initializes the form for adding a recipient.</summary>
        private void InitializeFormForAdd()
        {
            // First() throws on an empty sequence, so add mode needs the repository to supply at
            // least one DNA source.
            this.DNASourceList = this.mSettingRepository.GetDNASource().ToClonedList();

            // A new object copying the first entry's ID and description is selected, not the list
            // item itself.
            this.DNASource = new DNASource
            {
                ID = this.DNASourceList.First().ID,
                description = this.DNASourceList.First().description,
            };
        }

        /// <summary>Initializes the form for updating an existing recipient.</summary>
        private void InitializeFormForUpdate(RecipientSO recipientToBeEdited)
        {
            this.ID = recipientToBeEdited.ID;
            this.MoreInfo = recipientToBeEdited.MoreInfo;
            this.FullName = recipientToBeEdited.FullName;
            this.ScreeningSample = recipientToBeEdited.ScreeningSample;

            this.DNASourceList = this.mSettingRepository.GetDNASource().ToClonedList();
            // The selected source is a copy of the recipient's own source, so edits to it leave
            // the original recipient untouched.
            this.DNASource = new DNASource() { ID = recipientToBeEdited.DNASource.ID, description = recipientToBeEdited.DNASource.description };

            // Add old source if it is not in the list
            if (!this.DNASourceList.Any(x => x.ID == recipientToBeEdited.DNASource.ID))
            {
                this.DNASourceList.Add(recipientToBeEdited.DNASource);
            }

        }

        private void Browse_Execute()
        {
            // Only this exact message is cleared when browsing starts; any other error text stays
            // shown.
            if (this.ErrorMessage == "Sample file already used by another individual.")
            {
                this.ErrorMessage = string.Empty; 
                RaisePropertyChanged(nameof(this.ErrorMessage));
            }

            var sampleFile = this.mCommon.GetScreeningSampleFromDialog();

            // A null result means no sample was picked, so the current sample and the edited flag
            // stay as they were.
            if (sampleFile == null)
            {
                return;
            }

            this.ScreeningSample = sampleFile;
            this.SampleFileEdited = true;
            // Validity may depend on the sample, so listeners are told to read CanSubmit again.
            RaisePropertyChanged(nameof(this.CanSubmit));
        }

        /// <summary> Submits this object. </summary>
        private void Submit_Execute()
        {
            // When the check fails nothing happens, and any result from an earlier valid submit is
            // kept.
            if (this.CanSubmit)
            {
                // The result holds references to the form's current DNASource and ScreeningSample
                // objects rather than copies of them.
                this.recipientResult = new RecipientSO()
                {
                    ID = this.ID,
                    MoreInfo = this.MoreInfo,
                    FullName = this.FullName,
                    DNASource = this.DNASource,
                    ScreeningSample = this.ScreeningSample
                };
            }
        }
    }
}
