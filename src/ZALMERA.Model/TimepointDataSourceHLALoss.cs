/*
 * Holds the HLALoss variants of the project info, screening profile and timepoint info, plus a
 * list of HLALoss sample summaries, each as a plain property over a private field. XmlSerializer
 * writes it under a TimepointExport root. The SO variant declares the same root name, so the
 * element name alone does not show which type a file came from.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    [XmlRoot("TimepointExport")]
    public class TimepointDataSourceHLALoss
    {
        GeneralProjectInfoHLALoss _GeneralProjectInfo;
        public GeneralProjectInfoHLALoss GeneralProjectInfo
        {
            get { return _GeneralProjectInfo; }
            set { _GeneralProjectInfo = value; }
        }
        ScreeningProfileInfoHLALoss _ScreeningProfileInfo;
        public ScreeningProfileInfoHLALoss ScreeningProfileInfo
        {
            get { return _ScreeningProfileInfo; }
            set { _ScreeningProfileInfo = value; }
        }
        GeneralTimepointInfoHLALoss _GeneralTimepointInfo;
        public GeneralTimepointInfoHLALoss GeneralTimepointInfo
        {
            get { return _GeneralTimepointInfo; }
            set { _GeneralTimepointInfo = value; }
        }
        List<SampleSummaryHLALoss> _SampleSummaries;
        public List<SampleSummaryHLALoss> SampleSummaries
        {
            get { return _SampleSummaries; }
            set { _SampleSummaries = value; }
        }
    }
}
