/*
 * Holds six text values for one timepoint, each exposed through a property that passes straight
 * through to its field.
 */
using System;

namespace ZALMERA.Model
{
    public class GeneralTimepointInfo
    {
        private String name;
        private String date;
        private String dNASourceId;
        private String id;
        /// <summary>
        /// Like the date, this count is stored as a string, so nothing checks that it parses as a
        /// number or date.
        /// </summary>
        private String daysAfterTransplantation;
        private String comment;

        public string Name { get => name; set => name = value; }
        public string Date { get => date; set => date = value; }
        public string DNASourceId { get => dNASourceId; set => dNASourceId = value; }
        public string Id { get => id; set => id = value; }
        public string DaysAfterTransplantation { get => daysAfterTransplantation; set => daysAfterTransplantation = value; }
        public string Comment { get => comment; set => comment = value; }
    }
}
