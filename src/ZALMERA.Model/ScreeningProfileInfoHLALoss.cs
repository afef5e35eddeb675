/*
 * Carries disease information, an uninformative-marker count held as a string, and a list of
 * per-individual records. Every property reads and writes its field unchanged, so values keep
 * whatever form was supplied.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class ScreeningProfileInfoHLALoss
    {
        private string disease;
        private string notInformMarkers;
        private List<IndividualInformation> iI;
        public string DiseaseInfo
        {
            get
            {
                return disease;
            }

            set
            {
                disease = value;
            }
        }

        public string NumberOfUninformativeMarkers
        {
            get
            {
                return notInformMarkers;
            }

            set
            {
                notInformMarkers = value;
            }
        }

        public List<IndividualInformation> IndividualInformation
        {
            get
            {
                return iI;
            }

            set
            {
                iI = value;
            }
        }

        /// <summary>
        /// The list starts empty, so reading IndividualInformation right after construction never
        /// yields null unless a caller assigns null.
        /// </summary>
        public ScreeningProfileInfoHLALoss()
        {
            iI = new List<IndividualInformation>();
        }
    }
}
