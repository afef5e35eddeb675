/*
 * Holds one subject's identity, sample, transplantation details and count of informative markers
 * as strings.
 */
namespace ZALMERA.Model
{
    public class SubjectInformation
    {
        private string _id;
        private string _name;
        private string _sampleName;
        private string _transplantationDate;
        private string _transplantationType;
        /// <summary>
        /// The marker count is plain text, like the date above, so no range or number check happens
        /// here.
        /// </summary>
        private string _numberOfInformativeMarkers;

        public string Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string SampleName { get => _sampleName; set => _sampleName = value; }
        public string TransplantationDate { get => _transplantationDate; set => _transplantationDate = value; }
        public string TransplantationType { get => _transplantationType; set => _transplantationType = value; }
        public string NumberOfInformativeMarkers { get => _numberOfInformativeMarkers; set => _numberOfInformativeMarkers = value; }
    }
}
