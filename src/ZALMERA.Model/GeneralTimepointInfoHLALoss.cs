/*
 * Holds one timepoint's values as plain strings. Each property reads and writes its own backing
 * field with no validation or conversion, so callers must do any parsing and consistency checks.
 */
namespace ZALMERA.Model
{
    public class GeneralTimepointInfoHLALoss
    {
        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string date;
        /// <summary>
        /// Kept as text, so no date format is enforced, and whatever is set comes back unchanged.
        /// </summary>
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string dnaSourceId;
        public string DNASourceId
        {
            get { return this.dnaSourceId; }
            set { this.dnaSourceId = value; }
        }

        private string id;
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private string daysAfterTransplantation;
        /// <summary>
        /// A string rather than a number, so empty or non-numeric text is accepted as is.
        /// </summary>
        public string DaysAfterTransplantation
        {
            get { return this.daysAfterTransplantation; }
            set { this.daysAfterTransplantation = value; }
        }

        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        private string correctionDatasetInfo;
        public string CorrectionDatasetInfo
        {
            get { return correctionDatasetInfo; }
            set { correctionDatasetInfo = value; }
        }
    }
}
