// Stand-in for DevExpress's PrintableControlLink (DevExpress WPF is not served here): the page
// settings for printing one control, which PrintHelper hands to WPF's PrintDialog.
using System.Windows;

namespace DevExpress.Xpf.Printing
{
    public class PrintableControlLink
    {
        public PrintableControlLink(FrameworkElement control)
        {
            Control = control;
        }

        internal FrameworkElement Control { get; }

        /// <summary>Name of the print job.</summary>
        public string DocumentName { get; set; }

        public bool Landscape { get; set; }

        /// <summary>Page margins in hundredths of an inch.</summary>
        public System.Drawing.Printing.Margins Margins { get; set; }

        /// <summary>
        /// The paper kind, a DevExpress.Drawing.Printing.DXPaperKind value (that type belongs to the
        /// report library's stand-in); A4 is applied, other kinds leave the printer's paper.
        /// </summary>
        public Enum PaperKind { get; set; }
    }
}
