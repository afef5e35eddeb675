/*
 * Holds the details of one individual as plain text: every property reads and writes its own
 * private field with no checks or conversion. It carries the same six fields as SubjectInformation
 * plus DNA source, extra information and a related entry, so any parsing or validation is left to
 * the code that fills or reads it.
 */
namespace ZALMERA.Model
{
    public class IndividualInformation
    {
        private string _id;
        private string _name;
        private string _dnaSource;
        private string _moreInfo;
        private string _related;
        private string _sampleName;
        /// <summary>
        /// The date is a string with no format imposed, so whatever text is assigned, including
        /// null, is stored and returned unchanged.
        /// </summary>
        private string _transplantationDate;
        private string _transplantationType;
        /// <summary>
        /// This count is a string, so a non-numeric value or null passes through here; callers must
        /// parse it themselves.
        /// </summary>
        private string _numberOfInformativeMarkers;

        public string Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string DNASource { get => _dnaSource; set => _dnaSource = value; }
        public string MoreInfo { get => _moreInfo; set => _moreInfo = value; }
        public string Related { get => _related; set => _related = value; }
        public string SampleName { get => _sampleName; set => _sampleName = value; }
        public string TransplantationDate { get => _transplantationDate; set => _transplantationDate = value; }
        public string TransplantationType { get => _transplantationType; set => _transplantationType = value; }
        public string NumberOfInformativeMarkers { get => _numberOfInformativeMarkers; set => _numberOfInformativeMarkers = value; }
    }
}
