/*
 * Groups a kit's parts: the marker rows in a BedObject, a FastaObject, MarkerAllowances and
 * MarkerReadExceptions. The constructor replaces the instances made by the field initializers, so
 * each kit starts with its own new parts. GetBedLines returns the BedObject's own list rather than
 * a copy, so adding to it changes the kit and NumberOfMarkers. GetChromID looks up a marker's CHR
 * value by its SNP_name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALMERA.Model.V2;

namespace ZALMERA.Model
{
    public class KitObject
    {
        private string _kitID;

        public string kitID { get { return _kitID; } set { _kitID = value; } }

        public readonly int STANDARD_ALLOWANCE = 18;
        public readonly int KMER_LENGTH = 5;
       
        public BedObject bedObject = new BedObject();
        public FastaObject fastaObject = new FastaObject();
        public MarkerAllowances markerAllowances = new MarkerAllowances();
        public MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions();

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name =value; }
        }

        private string _version;

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Counts the list on each call, so the result follows any rows added or removed through
        /// GetBedLines.
        /// </summary>
        public int NumberOfMarkers { get { return bedObject.Markers.Count();} }
    
        public KitObject()
        {
            bedObject = new BedObject();
            fastaObject = new FastaObject();
            markerAllowances = new MarkerAllowances();
            markerExceptionObject = new MarkerReadExceptions();
        }

        public List<FastaLine> GetFastaLines()
        {
            return this.fastaObject.Fastalines;
        }

        public List<MarkerLine> GetBedLines()
        {
            return this.bedObject.Markers;
        }

        public String GetChromID(String SNPID)
        {
            try
            {
                // Find returns the first match, so with duplicate SNP names the earliest row's CHR
                // wins. With no match Find yields null and reading CHR throws, which the catch
                // turns into an empty string.
                String chromID = this.bedObject.Markers.Find(gp => gp.SNP_name == SNPID).CHR;
                return chromID;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
