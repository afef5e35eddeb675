/*
 * Plain data holder for one marker's pair of sequences, together with a status and a case number.
 * Each property only reads or writes its backing field without any validation, so every value can
 * be null until it is set.
 */
namespace ZALMERA.Model
{
    public class ExceptionSequences
    {
       private string markerId;

        private string sequence2;

	   private string statusValue;

        private string caseNumberValue;
	   
	   private string sequence1;

        public string MarkerID
        {
            get
            {
                return markerId;
            }
            set
            {
                markerId = value;
            }
        }

        public string Sequence1
        {
            get
            {
                return sequence1;
            }
            set
            {
                sequence1 = value;
            }
        }

	   public string Sequence2
        {
            get
            {
                return sequence2;
            }
            set
            {
                sequence2 = value;
            }
        }

        /// <summary>
        /// status and caseNumber have lower-case names, unlike MarkerID, Sequence1 and Sequence2.
        /// Code that refers to them by name must match that casing.
        /// </summary>
        public string status
        {
            get
            {
                return this.statusValue;
            }
            set
            {
                this.statusValue = value;
            }
        }

        public string caseNumber
        {
            get
            {
                return this.caseNumberValue;
            }
            set
            {
                this.caseNumberValue = value;
            }
        }

    }
	
	
}
