/*
 * Holds one exception entry as strings: a marker ID, two sequences, a status text and a case
 * number, each readable and settable through a property.
 */
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Archived_Versions.V3_0
{
    public class ExceptionSequences
    {
        string markerId;
        string sequence1;
        string sequence2;
        string statusText;
        string caseNo;
        public string MarkerID { get { return markerId; } set { markerId = value; } }
        public string Sequence1 { get { return sequence1; } set { sequence1 = value; } }
        public string Sequence2 { get { return sequence2; } set { sequence2 = value; } }
        /// <summary>
        /// The property names status and caseNumber differ from the names of their backing fields.
        /// </summary>
        public string status { get { return statusText; } set { statusText = value; } }
        public string caseNumber { get { return caseNo; } set { caseNo = value; } }
    }
}
