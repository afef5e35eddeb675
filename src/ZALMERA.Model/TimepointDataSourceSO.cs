/*
 * Has the same layout as the HLALoss timepoint export, with the SO variants of each part: project
 * info, screening profile, timepoint info and a list of sample summaries. Its root element is also
 * TimepointExport. All fields begin null, and the setters store the references they are given
 * unchanged.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    [XmlRoot("TimepointExport")]
    public class TimepointDataSourceSO
    {
        GeneralProjectInfoSO _GeneralProjectInfo;
        public GeneralProjectInfoSO GeneralProjectInfo
        {
            get { return _GeneralProjectInfo; }
            set { _GeneralProjectInfo = value; }
        }
        ScreeningProfileInfoSO _ScreeningProfileInfo;
        public ScreeningProfileInfoSO ScreeningProfileInfo
        {
            get { return _ScreeningProfileInfo; }
            set { _ScreeningProfileInfo = value; }
        }
        GeneralTimepointInfoSO _GeneralTimepointInfo;
        public GeneralTimepointInfoSO GeneralTimepointInfo
        {
            get { return _GeneralTimepointInfo; }
            set { _GeneralTimepointInfo = value; }
        }
        List<SampleSummarySO> _SampleSummaries;
        public List<SampleSummarySO> SampleSummaries
        {
            get { return _SampleSummaries; }
            set { _SampleSummaries = value; }
        }
    }
}
