/*
 * Bundles the data for one project into a single object: general project info, screening profile
 * info, and two DataTables for screening details and the monitoring summary. The properties hand
 * out the stored references directly, without copying or checks. Callers therefore share the same
 * instances, and any of them may be null until it is assigned.
 */
using System.Data;

namespace ZALMERA.Model
{
   public class FullProjectDataSource
    {
        private GeneralProjectInfo generalProjectInfo;


        private ScreeningProfileInfo screeningProfileInfo;

        private DataTable screeningDetailsTable;
        private DataTable monitoringSummaryTable;

        public GeneralProjectInfo GeneralProjectInfo
        {
            get
            {
                return this.generalProjectInfo;
            }
            set
            {
                this.generalProjectInfo = value;
            }
        }

        public ScreeningProfileInfo ScreeningProfileInfo
        {
            get
            {
                return this.screeningProfileInfo;
            }
            set
            {
                this.screeningProfileInfo = value;
            }
        }

        /// <summary>
        /// The public names Screening_Details_Table and Monitoring_Summary_Table use underscores,
        /// unlike their fields. Code that refers to them by name must use these spellings.
        /// </summary>
        public DataTable Screening_Details_Table
        {
            get
            {
                return this.screeningDetailsTable;
            }
            set
            {
                this.screeningDetailsTable = value;
            }
        }
        public DataTable Monitoring_Summary_Table
        {
            get
            {
                return this.monitoringSummaryTable;
            }
            set
            {
                this.monitoringSummaryTable = value;
            }
        }
    }
}
