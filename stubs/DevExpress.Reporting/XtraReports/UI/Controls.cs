// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI controls): labels, tables, pictures,
// lines, check boxes, page numbers and bar codes, holding what the builders set. Nothing is drawn.
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public float Angle { get; set; }

        public TextFitMode TextFitMode { get; set; }
    }

    public class XRTableCell : XRLabel
    {
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells { get; }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Sizes the table to its rows: as high as the rows together, as wide as the widest row.
        /// </summary>
        public void AdjustSize()
        {
            float width = 0f;
            float height = 0f;
            foreach (var row in Rows)
            {
                width = Math.Max(width, row.Cells.Sum(cell => cell.WidthF));
                height += row.HeightF;
            }
            SizeF = new System.Drawing.SizeF(width, height);
        }
    }

    public class XRPictureBox : XRControl
    {
        public ImageSource ImageSource { get; set; }

        public ImageSizeMode Sizing { get; set; }
    }

    public class XRLine : XRControl
    {
        public LineDirection LineDirection { get; set; }

        public float LineWidth { get; set; }
    }

    public class XRCheckBox : XRControl
    {
        public bool Checked { get; set; }

        public CheckBoxState CheckBoxState { get; set; }
    }

    public class XRPageInfo : XRControl
    {
        public string TextFormatString { get; set; }
    }

    public class XRBarCode : XRControl
    {
        public float Module { get; set; }

        public bool ShowText { get; set; }

        public BarCodeGeneratorBase Symbology { get; set; }
    }
}
