/*
 * Groups the project info, screening profile, timepoint info and per-sample summaries for one
 * timepoint, each as a plain read/write property over a private field. With no XmlRoot attribute,
 * XmlSerializer names the root element after the class.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class TimepointDataSource
    {
        private GeneralProjectInfo _GeneralProjectInfo;
        public GeneralProjectInfo GeneralProjectInfo
        {
            get { return _GeneralProjectInfo; }
            set { _GeneralProjectInfo = value; }
        }
        private ScreeningProfileInfo _ScreeningProfileInfo;
        public ScreeningProfileInfo ScreeningProfileInfo
        {
            get { return _ScreeningProfileInfo; }
            set { _ScreeningProfileInfo = value; }
        }
        private GeneralTimepointInfo _GeneralTimepointInfo;
        public GeneralTimepointInfo GeneralTimepointInfo
        {
            get { return _GeneralTimepointInfo; }
            set { _GeneralTimepointInfo = value; }
        }
        /// <summary>
        /// Starts null, so readers must assign a list or null-check it before enumerating.
        /// </summary>
        private List<SampleSummary> _SampleSummaries;
        public List<SampleSummary> SampleSummaries
        {
            get { return _SampleSummaries; }
            set { _SampleSummaries = value; }
        }
    }
}
