/*
 * Holds one header row of a timepoint details grid: per-marker text fields plus a collection of
 * header cells that starts empty.
 */
using System.Collections.ObjectModel;

namespace ZALMERA.Model.TimepointGridModels
{
    public class TimepointDetailsHeaderRow
    {
        public ObservableCollection<TimepointHeaderCell> Cells { get; set; }
        public string MarkerID { get; set; }
        public string Chromosome { get; set; }
        public string RecipientStat { get; set; }
        public string Donor1Stat { get; set; }
        public string Donor2Stat { get; set; }
        public string InformativeFor { get; set; }

        public TimepointDetailsHeaderRow()
        {
            // Created here so a newly constructed row never has a null Cells, although the public
            // setter can still replace it.
            Cells = new ObservableCollection<TimepointHeaderCell>();
        }
    }
}
