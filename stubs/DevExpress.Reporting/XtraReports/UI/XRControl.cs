// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI.XRControl): the base of every report
// control and band, holding what the report builders set on it. Nothing is drawn.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public DXFont Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderDashStyle BorderDashStyle { get; set; }

        public float BorderWidth { get; set; }

        public BorderSide Borders { get; set; }

        public PaddingInfo Padding { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public PointFloat LocationFloat { get; set; }

        public PointF LocationF
        {
            get => LocationFloat;
            set => LocationFloat = value;
        }

        public SizeF SizeF { get; set; }

        public float WidthF
        {
            get => SizeF.Width;
            set => SizeF = new SizeF(value, SizeF.Height);
        }

        public float HeightF
        {
            get => SizeF.Height;
            set => SizeF = new SizeF(SizeF.Width, value);
        }

        public int Height => (int)Math.Round(HeightF);

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public bool Multiline { get; set; }

        public bool WordWrap { get; set; }

        public bool KeepTogether { get; set; }

        public double Weight { get; set; }

        public StyleFlags StylePriority { get; } = new StyleFlags();

        public XRControlCollection Controls { get; }

        internal XRControl Parent { get; set; }

        /// <summary>
        /// Puts this control first among its parent's controls, behind the others.
        /// </summary>
        public void SendToBack()
        {
            var parent = Parent;
            if (parent != null && parent.Controls.Remove(this))
                parent.Controls.Insert(0, this);
        }
    }

    public class StyleFlags
    {
        public bool UseFont { get; set; } = true;

        public bool UseTextAlignment { get; set; } = true;

        public bool UseForeColor { get; set; } = true;

        public bool UseBorders { get; set; } = true;

        public bool UseBackColor { get; set; } = true;

        public bool UseBorderColor { get; set; } = true;

        public bool UseBorderDashStyle { get; set; } = true;

        public bool UseBorderWidth { get; set; } = true;

        public bool UsePadding { get; set; } = true;
    }
}
