/*
 * Groups a project's details, patient and donor reference files, time points and marker
 * informativity table into one data object, with date, counter and pipeline strings alongside.
 */
using System.Collections.Generic;
using ZALMERA.Model.V2;

namespace ZALMERA.Model
{
    public class ProjectJson
    {
        /// <summary>
        /// Each field starts as an empty instance, so a new object never holds null here.
        /// </summary>
        public ProjectV2 projectDetails = new ProjectV2();

        public List<RefrenceFile> patientRef = new List<RefrenceFile>();
        public List<RefrenceFile> donorRef = new List<RefrenceFile>();
        public List<TimePoint> timePoints = new List<TimePoint>();
        public MarkersInformativityTable markersInformativity = new MarkersInformativityTable();
        public string tpDate { get; set; }
        public int timepointCounter { get; set; }
        public string pipelineVersion { get; set; }


    }
}
