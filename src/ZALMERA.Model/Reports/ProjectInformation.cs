/*
 * Groups a project's descriptive values as strings: the patient, the disease, the project, the
 * recipient and two donor identifiers, and the transplantation mode, type and two dates. Each
 * property reads and writes its own backing field directly, with no parsing, trimming or
 * validation, so any field that is never assigned stays null.
 */
namespace ZALMERA.Model.Reports
{
    public class ProjectInformation
    {
        #region Properties

        /// <summary>
        /// PatientName is stored exactly as given; nothing here masks or shortens it.
        /// </summary>
        private string patientName;
        public string PatientName
        {
            get
            {
                return patientName;
            }
            set
            {
                patientName = value;
            }
        }

        private string diseaseInfo;
        public string DiseaseInfo
        {
            get
            {
                return diseaseInfo;
            }
            set
            {
                diseaseInfo = value;
            }
        }

        private string projectId;
        public string ProjectId
        {
            get
            {
                return projectId;
            }
            set
            {
                projectId = value;
            }
        }

        private string recipientId;
        public string RecipientId
        {
            get
            {
                return recipientId;
            }
            set
            {
                recipientId = value;
            }
        }

        /// <summary>
        /// DonorId and Donor2Id are independent, so setting one neither fills nor clears the other,
        /// and Donor2Id stays null unless it is assigned.
        /// </summary>
        private string donorId;
        public string DonorId
        {
            get
            {
                return donorId;
            }
            set
            {
                donorId = value;
            }
        }

        private string donor2Id;
        public string Donor2Id
        {
            get
            {
                return donor2Id;
            }
            set
            {
                donor2Id = value;
            }
        }

        /// <summary>
        /// Mode and type are free strings, and no list of allowed values is checked here.
        /// </summary>
        private string transplantaionMode;
        public string TransplantaionMode
        {
            get
            {
                return transplantaionMode;
            }
            set
            {
                transplantaionMode = value;
            }
        }

        private string transplantationType;
        public string TransplantationType
        {
            get
            {
                return transplantationType;
            }
            set
            {
                transplantationType = value;
            }
        }

        /// <summary>
        /// The dates are kept as text, so their format is whatever the caller assigns, and no order
        /// between TransplantationDate and TransplantationDate2 is enforced.
        /// </summary>
        private string transplantationDate;
        public string TransplantationDate
        {
            get
            {
                return transplantationDate;
            }
            set
            {
                transplantationDate = value;
            }
        }

        private string transplantationDate2;
        public string TransplantationDate2
        {
            get
            {
                return transplantationDate2;
            }
            set
            {
                transplantationDate2 = value;
            }
        }

        #endregion Properties
    }
}
