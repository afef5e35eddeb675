// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI.XtraReport): the report document as
// the builders assemble it, handed to the preview control. Nothing is rendered.
using System.ComponentModel;
using DevExpress.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        /// <summary>
        /// A Letter page, 8.5 inches in hundredths of an inch: the width the builders' layouts
        /// are measured against.
        /// </summary>
        private const int LetterPageWidth = 850;

        public string DisplayName { get; set; }

        public DXMargins Margins { get; set; }

        public int PageWidth => LetterPageWidth;

        public string Version { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
