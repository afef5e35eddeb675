/*
 * Builds DevExpress report elements with fixed fonts, sizes and colours: table cells holding text,
 * pictures or check boxes, plus labels, lines and page info. Picture and check box cells work out
 * an offset from the cell's width and height, move the given control there, and add it to the new
 * cell's controls, so the caller's control is changed and now belongs to that cell. Any method
 * taking a BorderSides argument passes it through ToBorderSide before it reaches a cell or label.
 * Labels show "-" for null or empty text, and their names are built from the text with whitespace
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZALMERA.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

// ReSharper disable once CheckNamespace
internal class ReportCellFactory
{
    /// <summary>
    /// Makes a cell 16 units high and centres the picture vertically, using y = 8 - height/2.
    /// Horizontally it subtracts a quarter of the picture width from the cell's midpoint. With
    /// width 40 and a 16x12 picture, x = 20 - 4 = 16 and y = 8 - 6 = 2.
    /// </summary>
    internal static XRTableCell CreatePictureCell(XRPictureBox pcb, float width, BorderSides borders = BorderSides.Default)
    {
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        var xrTableCell = new XRTableCell()
        {
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.AvenirNext10Regular,
            HeightF = 16f,
            Borders = borderSide
        };

        float x = (float)((width / 2.0) - ((double)pcb.WidthF / 4.0));
        float y = (float)(8.0 - ((double)pcb.HeightF / 2.0));
        pcb.LocationF = (PointF)new PointFloat(x, y);
        xrTableCell.Controls.Add( pcb );
        return xrTableCell;
    }

    /// <summary>
    /// Centres the picture on both axes within the given height. With width 40, height 30 and a
    /// 16x12 picture, x = 20 - 8 = 12 and y = 15 - 6 = 9. A picture larger than the cell gets
    /// negative offsets.
    /// </summary>
    internal static XRTableCell CreateSizedPictureCell(XRPictureBox pcb, float width, float height, BorderSides borders = BorderSides.Default)
    {
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        var xrTableCell = new XRTableCell()
        {
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.AvenirNext10Regular,
            HeightF = height,
            Borders = borderSide
        };

        float x = (float)((width / 2.0) - ((double)pcb.WidthF / 2.0));
        float y = (float)((height / 2.0) - ((double)pcb.HeightF / 2.0));
        pcb.LocationF = (PointF)new PointFloat(x, y);
        xrTableCell.Controls.Add( pcb );
        return xrTableCell;
    }

    /// <summary>
    /// Uses the same fixed 16-unit height and quarter-width horizontal offset as CreatePictureCell.
    /// With width 30 and a 12x12 check box, x = 15 - 3 = 12 and y = 8 - 6 = 2.
    /// </summary>
    internal static XRTableCell CreateCheckBoxCell(XRCheckBox check, float width, BorderSides borders = BorderSides.Default)
    {
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        var xrTableCell = new XRTableCell()
        {
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.AvenirNext10Regular,
            HeightF = 16f,
            Borders = borderSide
        };

        float x = (float)((width / 2.0) - ((double)check.WidthF / 4.0));
        float y = (float)(8.0 - ((double)check.HeightF / 2.0));
        check.LocationF = (PointF)new PointFloat(x, y);
        xrTableCell.Controls.Add( check );
        return xrTableCell;
    }

    /// <summary>
    /// Centres vertically within the given height, but horizontally still subtracts only a quarter
    /// of the check box width. With width 30, height 20 and a 12x12 box, x = 12 and y = 4.
    /// </summary>
    internal static XRTableCell CreateSizedCheckBoxCell(XRCheckBox check, float width, float height, BorderSides borders = BorderSides.Default)
    {
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        var xrTableCell = new XRTableCell()
        {
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.AvenirNext10Regular,
            HeightF = height,
            Borders = borderSide
        };

        float x = (float)((width / 2.0) - ((double)check.WidthF / 4.0));
        float y = (float)((height / 2.0) - ((double)check.HeightF / 2.0));
        check.LocationF = (PointF)new PointFloat(x, y);
        xrTableCell.Controls.Add( check );
        return xrTableCell;
    }

    internal static XRTableCell CreateTextCell(
        string text,
        float width,
        string fontFamily = "AvenirNext LT Pro Regular",
        float fontSize = 10f,
        FontStyle fontStyle = FontStyle.Regular,
        DevExpress.XtraPrinting.TextAlignment textAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
        float height = 16f,
        BorderSides borders = BorderSides.Default,
        int paddingRight = 0)
    {
        // Only right padding is applied. The last argument gives padding in units at 100 dpi,
        // matching the report's measurement scale.
        var padding = new DevExpress.XtraPrinting.PaddingInfo(0f, (float)paddingRight, 0f, 0f, 100f);
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        // Each call builds its own Font from the family name instead of sharing a ReportTheme
        // font. GraphicsUnit.Point makes fontSize a size in points, and the byte 0 is the GDI
        // character set.
        var font = new Font(fontFamily, fontSize, fontStyle, GraphicsUnit.Point, (byte)0);
        return new XRTableCell()
        {
            Text = text,
            WidthF = width,
            TextAlignment = textAlignment,
            Padding = padding,
            Font = font,
            HeightF = height,
            Borders = borderSide
        };
    }

    /// <summary>
    /// A text cell with the default font, alignment and height and the given borders.
    /// </summary>
    internal static XRTableCell CreateTextCell(string text, float width, BorderSides borders)
    {
        // Names the default family explicitly so that borders can be passed by name. Every other
        // setting keeps its default: 10 pt Regular, MiddleLeft, height 16 and no padding.
        return CreateTextCell(text, width, "AvenirNext LT Pro Regular", borders: borders);
    }

    /// <summary>
    /// Always draws a bottom border only, because it takes no borders argument and sets the
    /// printing flag directly.
    /// </summary>
    internal static XRTableCell CreateTitleCell(string text, float width)
    {
        return new XRTableCell()
        {
            Text = text,
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.AvenirNext10Regular,
            HeightF = 16f,
            Borders = DevExpress.XtraPrinting.BorderSide.Bottom
        };
    }

    /// <summary>
    /// Works like CreateTitleCell, but with left alignment and the SegoeUi9RegularAlt theme font.
    /// </summary>
    internal static XRTableCell CreateLeftTextCell(string text, float width)
    {
        return new XRTableCell()
        {
            Text = text,
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
            Font = ReportTheme.SegoeUi9RegularAlt,
            HeightF = 16f,
            Borders = DevExpress.XtraPrinting.BorderSide.Bottom
        };
    }

    /// <summary>
    /// Matches CreateLeftTextCell, except the text is centred.
    /// </summary>
    internal static XRTableCell CreateCenterCell(string text, float width)
    {
        return new XRTableCell()
        {
            Text = text,
            WidthF = width,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            Font = ReportTheme.SegoeUi9RegularAlt,
            HeightF = 16f,
            Borders = DevExpress.XtraPrinting.BorderSide.Bottom
        };
    }

    /// <summary>
    /// A fixed form of CreateLabel: 45-degree angle, right and bottom borders, and MiddleLeft text.
    /// CanGrow false keeps the label at the given size whatever the text length.
    /// </summary>
    internal static XRLabel CreateRotatedLabel(
        string label,
        Font font,
        SizeF size,
        PointFloat location)
    {
        string text = string.IsNullOrEmpty(label) ? "-" : label;
        return new XRLabel()
        {
            Font = font,
            LocationFloat = location,
            Multiline = true,
            Name = "label" + ReportCellFactory.GetReadableString(text),
            Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0.0f, 0.0f, 100f),
            SizeF = size,
            Angle = 45f,
            Text = text,
            CanGrow = false,
            Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
            StylePriority = {
                UseFont = false,
                UseTextAlignment = false
            }
        };
    }

    /// <summary>
    /// Changes the given picture box in place and returns that same instance, so the call can be
    /// used inline when building a cell.
    /// </summary>
    public static XRPictureBox PlacePicture(XRPictureBox pb, SizeF size, PointFloat location)
    {
        pb.LocationF = (PointF)location;
        pb.SizeF = size;
        return pb;
    }

    /// <summary>
    /// Maps the model's border choice onto the printing border flags. Default means a bottom border
    /// only; every other value draws each side it holds, so the corner pairs, All and values
    /// combined with | get all their sides.
    /// </summary>
    private static DevExpress.XtraPrinting.BorderSide ToBorderSide(BorderSides borders = BorderSides.Default)
    {
        if (borders == BorderSides.Default)
            return DevExpress.XtraPrinting.BorderSide.Bottom;

        // Starting from None means a value holding none of the four sides gives no border. For
        // example, Left | Top gives exactly the printing Left | Top.
        var sides = DevExpress.XtraPrinting.BorderSide.None;
        if (borders.HasFlag(BorderSides.Left))
            sides |= DevExpress.XtraPrinting.BorderSide.Left;
        if (borders.HasFlag(BorderSides.Top))
            sides |= DevExpress.XtraPrinting.BorderSide.Top;
        if (borders.HasFlag(BorderSides.Right))
            sides |= DevExpress.XtraPrinting.BorderSide.Right;
        if (borders.HasFlag(BorderSides.Bottom))
            sides |= DevExpress.XtraPrinting.BorderSide.Bottom;
        return sides;
    }

    /// <summary>
    /// Labels made here go through ToBorderSide, so passing Default gives a bottom border rather
    /// than none. Empty text becomes "-" before both the Text and the Name are set, so an empty
    /// label is named "label-".
    /// </summary>
    internal static XRLabel CreateLabel(
        string label,
        Font font,
        SizeF size,
        PointFloat location,
        float angle = 0.0f,
        BorderSides borders = BorderSides.None,
        DevExpress.XtraPrinting.TextAlignment textAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft)
    {
        string text = string.IsNullOrEmpty(label) ? "-" : label;
        var borderSide = ReportCellFactory.ToBorderSide(borders);
        return new XRLabel()
        {
            Font = font,
            LocationFloat = location,
            Multiline = true,
            Name = "label" + ReportCellFactory.GetReadableString(text),
            Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0.0f, 0.0f, 100f),
            SizeF = size,
            Angle = angle,
            Text = text,
            CanGrow = false,
            Borders = borderSide,
            TextAlignment = textAlignment,
            StylePriority = {
                UseFont = false,
                UseTextAlignment = false
            }
        };
    }

    private static string GetReadableString(string label)
    {
        // Strips every character that char.IsWhiteSpace accepts, including tabs and line breaks.
        // "Due Date" becomes "DueDate", and the label name becomes "labelDueDate".
        return new string(((IEnumerable<char>)label).Where<char>((Func<char, bool>)(x => !char.IsWhiteSpace(x))).ToArray<char>());
    }

    internal static XRLine CreateLine(
        float top,
        float left = 0.0f,
        float width = 720f,
        float height = 2f)
    {
        // Draws a gray line at the given top offset, by default 720 wide and 2 high. The name
        // comes from top.ToString() in the current culture, so top 120 gives "xrLine120".
        return new XRLine()
        {
            ForeColor = Color.Gray,
            LocationFloat = new PointFloat(left, top),
            Name = "xrLine" + top.ToString(),
            SizeF = new SizeF(width, height),
            StylePriority = {
                UseForeColor = false
            }
        };
    }

    internal static XRPageInfo CreatePageInfo(Font font, PointFloat location, SizeF size)
    {
        // The format string has two placeholders that the page info control fills when the report
        // is printed. Every instance gets the same fixed name.
        return new XRPageInfo()
        {
            Font = font,
            LocationFloat = location,
            Name = "xrPageInfo",
            Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0.0f, 0.0f, 100f),
            SizeF = size,
            TextFormatString = "Page {0} ({1})"
        };
    }

    internal static XRTableCell CreatePictureOrBlankCell(XRPictureBox pcb, float width, float height, BorderSides borders = BorderSides.Default)
    {
        // With no picture, an empty centred text cell stands in for it. That cell uses the
        // SegoeUi9Regular family name at 9 pt and keeps the same width, height and borders, so the
        // row keeps its layout.
        if (pcb == null)
        {
            var xrTableCell1 = ReportCellFactory.CreateTextCell(string.Empty, width, ReportTheme.SegoeUi9Regular.Name, 9f, FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleCenter, height, borders, 0);
            return xrTableCell1;
        }

        var xrTableCell2 = ReportCellFactory.CreateSizedPictureCell(pcb, width, height, borders);
        return xrTableCell2;
    }

    internal static XRTableCell CreatePictureCellWithRules(XRPictureBox pcb, float width, float height, BorderSides borders = BorderSides.Default)
    {
        XRTableCell xrTableCell;
        // The rule lines reach 6 units below the cell height and start at top 0. The second line
        // sits 1.5 units in from the right edge. With width 40 and height 30, the lines sit at x 0
        // and 38.5 and are 36 high.
        float lineHeight = height + 6f;
        var arg = width - 1.5f;
        if (pcb != null)
        {
            xrTableCell = ReportCellFactory.CreateSizedPictureCell(pcb, width, height, borders);
        }
        else
        {
            xrTableCell = ReportCellFactory.CreateTextCell(string.Empty, width, ReportTheme.SegoeUi9Regular.Name, 9f, FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleCenter, height, borders, 0);
        }

        // The rules are added after the cell is built, so they appear whether the cell holds a
        // picture or is a blank text cell.
        xrTableCell.Controls.Add(
            ReportCellFactory.CreateGridLine(0.0f, 0.0f, lineHeight));
        xrTableCell.Controls.Add(
            ReportCellFactory.CreateGridLine(arg, 0.0f, lineHeight));
        return xrTableCell;
    }

    internal static XRLine CreateGridLine(float left, float top, float height)
    {
        // The BackSlant line runs diagonally across a box only 1 unit wide, so over a tall height
        // it draws as a thin, nearly vertical light gray rule 0.5 wide.
        var xrLine = new XRLine()
        {
            LineDirection = LineDirection.BackSlant,
            ForeColor = Color.LightGray,
            LineWidth = 0.5f,
            LocationF = (PointF)new PointFloat(left, top),
            SizeF = new SizeF(1f, height)
        };
        return xrLine;
    }
}
