/*
 * Holds one marker row: CHR, Start, Stop, SNP_name, the two primer_lenght values and the
 * Forward_primer and Reverse_primer values. Every field is a string with no checks on set, so
 * callers must parse the numeric ones themselves.
 */
namespace ZALMERA.Model
{
    public class MarkerLine
    {
        
        private string _CHR;
        public string CHR
        {
            get { return _CHR; }
            set { _CHR = value; }

        }

        /// <summary>
        /// Start and Stop are strings, so comparing or sorting them goes by text rather than by
        /// number: "100" sorts before "20".
        /// </summary>
        private string _Start;
        public string Start
        {
            get { return _Start; }
            set { _Start = value; }

        }

        private string _Stop;
        public string Stop
        {
            get { return _Stop; }
            set { _Stop = value; }

        }
        /// <summary>
        /// KitObject.GetChromID matches this value against the caller's ID using ==, which compares
        /// strings ordinally and case-sensitively.
        /// </summary>
        private string _SNP_name;
        public string SNP_name
        {
            get { return _SNP_name; }
            set { _SNP_name = value; }

        }
        private string _primer_1_lenght;
        public string primer_1_lenght
        {
            get { return _primer_1_lenght; }
            set { _primer_1_lenght = value; }

        }
        private string _primer_2_lenght;
        public string primer_2_lenght
        {
            get { return _primer_2_lenght; }
            set { _primer_2_lenght = value; }

        }
        private string _Forward_primer;
        public string Forward_primer
        {
            get { return _Forward_primer; }
            set { _Forward_primer = value; }

        }
        private string _Reverse_primer;
        public string Reverse_primer
        {
            get { return _Reverse_primer; }
            set { _Reverse_primer = value; }

        }
    }
}
