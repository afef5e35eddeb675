#nullable enable
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Reports;
using ZALMERA.Reports.Mocks;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using BorderSides = ZALMERA.Model.Enums.BorderSides;

internal static class ReportFooterFactory2
{
    private const float IconSize = 24f;
    private static readonly SizeF HeaderSize = new(302f, 20f);
    private static readonly SizeF MessageSize = new(300f, 20f);
    private static readonly SizeF RangeSize = new(170f, 20f);
    private static readonly SizeF ThresholdSize = new(100f, 20f);
    private static readonly SizeF FooterLineSize = new(300f, 16f);
    private static readonly Font FooterFont = new("AvenirNext LT Pro Regular", 8.25f);

    public static ReportFooterBand CreateReportFooter(ApplicationConfiguration configuration, string userName, string logId)
    {
        var footer = new ReportFooterBand
        {
            Name = "ReportFooter",
            HeightF = 300,
            PrintAtBottom = true,
            KeepTogether = true,
        };
        footer.Controls.AddRange(new XRControl[]
        {
            Line(100), Line(130), Line(160), Line(190), Line(240),

            TitleLabel("Approved by:", 0),
            SubtitleLabel(),

            DisclaimerLabel("Coverage", 400),
            DisclaimerLabel("Noise", 600),

            StatusIcon(ThresholdStatus.Acceptable, 105),
            MessageLabel("Value is within the recommended threshold", 105),
            WarningLabel("≥ 10,000 X", 105),
            ThresholdLabel("≤ 1%", 105),

            StatusIcon(ThresholdStatus.Warning, 135),
            MessageLabel("Value is in the warning range", 135),
            WarningLabel("≥ 1,000 X and < 10,000 X", 135),
            ThresholdLabel("> 1 and ≤ 2%", 135),

            StatusIcon(ThresholdStatus.Critical, 165),
            MessageLabel("Value is outside recommended threshold", 165),
            WarningLabel("< 1,000 X", 165),
            ThresholdLabel("> 2%", 165),

            Legend(),

            Summary(configuration.ApplicationVersion),
            UserNameLabel(userName),
            LogIdLabel(logId),

            PageInfo(),
            PictureBox(new ComponentResourceManager(typeof(CoBrandedPageFooter))),
        });
        return footer;
    }

    private static XRLine Line(float y) => ReportCellFactory.CreateLine(y, 0f, 720f, 2f);

    private static XRLabel TitleLabel(string text, float y) =>
        ReportCellFactory.CreateLabel(text, ReportTheme.SegoeUi10Regular, HeaderSize, new PointFloat(0, y), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel DisclaimerLabel(string text, float x) =>
        ReportCellFactory.CreateLabel(text, ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(x, 80), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel WarningLabel(string text, float y) =>
        ReportCellFactory.CreateLabel(text, ReportTheme.SegoeUi10Regular, RangeSize, new PointFloat(400, y), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel MessageLabel(string text, float y) =>
        ReportCellFactory.CreateLabel(text, ReportTheme.SegoeUi10Regular, MessageSize, new PointFloat(100, y), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel ThresholdLabel(string text, float y) =>
        ReportCellFactory.CreateLabel(text, ReportTheme.SegoeUi10Regular, ThresholdSize, new PointFloat(600, y), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel SubtitleLabel() =>
        ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, HeaderSize, new PointFloat(0, 75), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel Legend() =>
        ReportCellFactory.CreateLabel(
            "SMU = Sample mix up, Rec = Recipient, Don = Donor, U = User-excluded, S = System-excluded",
            ReportTheme.SegoeUi10Regular,
            new SizeF(718, 20),
            new PointFloat(0, 220),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);

    private static XRLabel Summary(string text) =>
        ReportCellFactory.CreateLabel(text, FooterFont, new SizeF(250, 20), new PointFloat(1, 245), 0f, BorderSides.None, TextAlignment.MiddleLeft);

    private static XRLabel UserNameLabel(string text)
    {
        var label = ReportCellFactory.CreateLabel($"User name: {text}", FooterFont, FooterLineSize, new PointFloat(1, 265), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        label.WordWrap = false;
        return label;
    }

    private static XRLabel LogIdLabel(string text)
    {
        var label = ReportCellFactory.CreateLabel($"Log Id: {text}", FooterFont, FooterLineSize, new PointFloat(1, 281), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        label.WordWrap = false;
        return label;
    }

    private static XRPageInfo PageInfo()
    {
        var pageInfo = ReportCellFactory.CreatePageInfo(FooterFont, new PointFloat(296.971f, 268), new SizeF(100, 23));
        pageInfo.ForeColor = Color.Gray;
        return pageInfo;
    }

    private static XRPictureBox PictureBox(ComponentResourceManager resources)
    {
        return new()
        {
            ImageSource = new ImageSource("img", resources.GetString("xrPictureBox2.ImageSource")),
            LocationFloat = new PointFloat(475f, 245.75f),
            Name = "xrPictureBox4",
            SizeF = new SizeF(235.8333f, 47.5f),
            Sizing = ImageSizeMode.ZoomImage
        };
    }

    private static XRPictureBox StatusIcon(ThresholdStatus status, float y)
    {
        var icon = status switch
        {
            ThresholdStatus.Acceptable => Resources.CreatePassIcon(IconSize, IconSize),
            ThresholdStatus.Warning => Resources.CreateWarningIcon(IconSize, IconSize),
            ThresholdStatus.Critical => Resources.CreateErrorIcon(IconSize, IconSize),
            _ => Resources.CreatePassIcon(IconSize, IconSize),
        };
        icon.LocationF = new PointF(0, y);
        return icon;
    }

    private enum ThresholdStatus
    {
        Acceptable = 0,
        Warning = 1,
        Critical = 2,
    }
}
