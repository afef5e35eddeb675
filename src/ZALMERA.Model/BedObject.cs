/*
 * Holds an ID string and a list of MarkerLine rows that the constructor starts empty, so the list
 * can be added to or counted without a null check.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class BedObject
    {

        private string _ID;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private List<MarkerLine> _Markers;

        public List<MarkerLine> Markers
        {
            get { return _Markers; }
            set { _Markers = value; }
        }
        public BedObject()
        {
            this._Markers = new List<MarkerLine>();
        }
    }
}
