/*
 * Holds the data of a saved project: general project info plus five DataTables for screening and
 * monitoring results. Monitoring rows carry a name, DNA source, date, days-after value and a list
 * of header/value cells. VersionLine builds a tab-separated header line from two version strings
 * and the current date and time. Every type here is a plain container with pass-through
 * properties, so it does no checking or copying of values.
 */
using ZALMERA.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;


namespace ZALMERA.Model.ModelV3
{
    /// <summary>
    /// A project snapshot: one GeneralProjectInfo and five tables. Fields start null and stay null
    /// until their setter is called.
    /// </summary>
    public class SerializeableProjectV31
    {
        #region Variables

        private GeneralProjectInfo generalProjectInfo;

        private DataTable screening_Profile;

        private DataTable screening_Details_Table;

        private DataTable monitoring_Summary_Table;

        private DataTable monitoring_Details_Informative_Table;

        private DataTable monitoring_Details_Uninformative_Table;
        #endregion
        #region Properties

        public GeneralProjectInfo GeneralProjectInfo { get => generalProjectInfo; set => generalProjectInfo = value; }
        public DataTable Screening_Profile { get => screening_Profile; set => screening_Profile = value; }
        public DataTable Screening_Details_Table { get => screening_Details_Table; set => screening_Details_Table = value; }
        public DataTable Monitoring_Summary_Table { get => monitoring_Summary_Table; set => monitoring_Summary_Table = value; }
        public DataTable Monitoring_Details_Informative_Table { get => monitoring_Details_Informative_Table; set => monitoring_Details_Informative_Table = value; }
        public DataTable Monitoring_Details_Uninformative_Table { get => monitoring_Details_Uninformative_Table; set => monitoring_Details_Uninformative_Table = value; }

        #endregion
    }

    /// <summary>
    /// One header/value pair, both kept as strings, so numbers or dates stored here are not parsed.
    /// </summary>
    public class MonitoringCellValue
    {
        #region Variables

        private string header;

        private string cellValue;

        #endregion
        #region Properties

        public string Header { get => header; set => header = value; }

        public string CellValue { get => cellValue; set => cellValue = value; }

        #endregion




    }

    /// <summary>
    /// One monitoring row: fixed descriptive fields as strings, then a variable number of
    /// header/value cells.
    /// </summary>
    public class MonitoringDataTableRow
    {
        #region Variables

        private string name;

        private string dnaSource;

        private string date;

        private string daysAfter;

        private List<MonitoringCellValue> cellValues;

        #endregion
        #region Properties

        public string Name { get => name; set => name = value; }

        public string DNASource { get => dnaSource; set => dnaSource = value; }

        public string Date { get => date; set => date = value; }

        public string DaysAfter { get => daysAfter; set => daysAfter = value; }

        public List<MonitoringCellValue> CellValues { get => cellValues; set => cellValues = value; }

        #endregion

        /// <summary>
        /// Starts CellValues as an empty list so callers can add cells at once; the setter can
        /// still replace it with null.
        /// </summary>
        public MonitoringDataTableRow()
        {
            CellValues = new List<MonitoringCellValue>();
        }


    }

    /// <summary>
    /// Adds no members, so a Recipient holds exactly the data of PersonV3.
    /// </summary>
    public class Recipient:PersonV3
    {

    }

    public class VersionLine
    {
        #region Variables

        private string appVersion;

        private string fastqConverterVersion;

        private string dateFormat;

        #endregion

        public VersionLine(string appVersion, string fastqConverterVersion, string dateFormat)
        {
            this.appVersion = appVersion;
            this.fastqConverterVersion = fastqConverterVersion;
            this.dateFormat = dateFormat;
        }

        /// <summary>
        /// Built anew on each read, so every read stamps the current local date and time. The
        /// result is '#', app version, tab, converter version, tab, date in dateFormat with the
        /// invariant culture, tab, time as hh:mm:ss.
        /// </summary>
        public string GetVersionLine
        {
            get => $"#{appVersion}\t{fastqConverterVersion}\t{DateTime.Now.Date.ToEvreraDate(dateFormat, CultureInfo.InvariantCulture)}\t{DateTime.Now.ToString("hh:mm:ss")}";

        }
    }
}
