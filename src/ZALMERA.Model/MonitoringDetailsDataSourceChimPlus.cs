/*
 * Bundles project info, a screening profile, a list of selected timepoints and two DataTable
 * properties, which XmlSerializer writes under a MonitoringDetailsExport root element. Each
 * property reads and writes its own private field with no checks or copying, so the object holds
 * exactly the references callers assign, and every field is null until set.
 */
using ZALMERA.Model.Exports;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    [XmlRoot("MonitoringDetailsExport")]
    public class MonitoringDetailsDataSourceChimPlus
    {
        GeneralProjectInfo _GeneralProjectInfo;
        public GeneralProjectInfo GeneralProjectInfo
        {
            get { return _GeneralProjectInfo; }
            set { _GeneralProjectInfo = value; }
        }

        ScreeningProfileInfoChimPlus _ScreeningProfileInfo;
        public ScreeningProfileInfoChimPlus ScreeningProfileInfo
        {
            get { return _ScreeningProfileInfo; }
            set { _ScreeningProfileInfo = value; }
        }

        List<TimepointInformationChimPlus> _SelectedTimepoints;
        public List<TimepointInformationChimPlus> SelectedTimepoints
        {
            get { return _SelectedTimepoints; }
            set { _SelectedTimepoints = value; }
        }

        /// <summary>
        /// DataTable implements IXmlSerializable, so XmlSerializer writes each table's schema and
        /// rows itself; a table with no TableName set makes serialization throw.
        /// </summary>
        DataTable _Monitoring_Details_Informative_Table;
        public DataTable Monitoring_Details_Informative_Table
        {
            get
            {
                return _Monitoring_Details_Informative_Table;
            }

            set
            {
                _Monitoring_Details_Informative_Table = value;
            }
        }

        DataTable _Monitoring_Details_Uninformative_Table;
        public DataTable Monitoring_Details_Uninformative_Table
        {
            get
            {
                return _Monitoring_Details_Uninformative_Table;
            }

            set
            {
                _Monitoring_Details_Uninformative_Table = value;
            }
        }
    }
}
