/*
 * Builds one display row for each informativity entry of the project's screening. Each row pairs
 * the entry with the matching marker from the recipient's and first transplant's screening
 * samples, and from the second transplant's only in multi-transplant screenings. The rows are
 * returned ordered by InformativeFor. The project is kept from construction and read again on each
 * call, so repeated calls follow its current screening.
 */
using System.Collections.Generic;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.ModelReShapers;

namespace ZALMERA.SolidOrgans.View.ScreeningDetails
{
    public class ScreeningDetailsReshaperViewModel
    {
        #region private variables and constructor

        private readonly ProjectSO mProject;
        
        public ScreeningDetailsReshaperViewModel(ProjectSO project)
        {
            mProject = project;
        }

        #endregion

        #region public methods

        public List<ScreeningDetailReShaperSO> GetScreeningDetailsList()
        {
            List<ScreeningDetailReShaperSO> screeningDetails = new List<ScreeningDetailReShaperSO>();

            foreach (InformativitySO informativityRow in mProject.Screening.InformativityTable)
            {
                string markerID = informativityRow.MarkerID;
                bool isInformative = informativityRow.IsInformative;
                string combinedStatus = getInformativityStatus(informativityRow);
                InformativeForSO informativeFor = informativityRow.InformativeFor;
                
                // Markers are matched by SNPID against the row's MarkerID. List.Find returns null
                // when a sample has no such marker, so any marker slot in a row can be null.
                ScreeningSampleMarkerSO recipientMarker = ((Subject)mProject.Screening.Recipient)
                    .ScreeningSample.Markers.Find(x => x.SNPID == informativityRow.MarkerID);

                ScreeningSampleMarkerSO transplant1Marker = ((Subject)mProject.Screening.Transplant1)
                    .ScreeningSample.Markers.Find(x => x.SNPID == informativityRow.MarkerID);
                
                ScreeningSampleMarkerSO transplant2Marker;
                // Without multi-transplant, Transplant2 is never read and its slot stays null.
                if (mProject.Screening.MultiTransplant)
                    transplant2Marker = ((Subject)mProject.Screening.Transplant2)
                        .ScreeningSample.Markers.Find(x => x.SNPID == informativityRow.MarkerID);
                else
                    transplant2Marker = null;

                screeningDetails.Add(new ScreeningDetailReShaperSO(markerID, isInformative,
                    informativeFor, combinedStatus, recipientMarker, transplant1Marker, transplant2Marker));
            }

            // OrderBy is stable, so rows with equal InformativeFor keep their informativity-table
            // order.
            List<ScreeningDetailReShaperSO> sorted = screeningDetails.OrderBy(detail => detail.InformativeFor).ToList();

            return sorted;
        }


        #endregion

        #region private methods

        /// <summary>
        /// A row with IsInformative false gets "-" whatever its CombinedStat holds.
        /// </summary>
        private string getInformativityStatus(InformativitySO informativityRow)
        {

            string strInfStatus;

            if (informativityRow.IsInformative)
            {
                strInfStatus = informativityRow.CombinedStat;
            }
            else
            {
                strInfStatus = "-";
            }
            return strInfStatus;
        }
        #endregion

    }
}
