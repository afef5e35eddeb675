using ZALMERA.Model;
using ZALMERA.Reports.Mocks;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

internal class ReportFooterFactory3 {
    public static ReportFooterBand CreateReportFooter(ApplicationConfiguration configuration) {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoBrandedPageFooter));
        ReportFooterBand ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
        XRLabel xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
        XRPageInfo xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
        XRLabel xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
        XRLine xrLine6 = new DevExpress.XtraReports.UI.XRLine();
        XRLine xrLine7 = new DevExpress.XtraReports.UI.XRLine();
        XRLine xrLine8 = new DevExpress.XtraReports.UI.XRLine();
        XRLine xrLine9 = new DevExpress.XtraReports.UI.XRLine();
        XRLabel xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
        XRLine xrLine5 = new DevExpress.XtraReports.UI.XRLine();
        XRLabel xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
        XRLabel xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
        XRPictureBox xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
        XRPictureBox xrPictureBox2 = new DevExpress.XtraReports.UI.XRPictureBox();
        XRPictureBox xrPictureBox3 = new DevExpress.XtraReports.UI.XRPictureBox();
        XRPictureBox xrPictureBox4 = new DevExpress.XtraReports.UI.XRPictureBox();
        // 
        // ReportFooter
        // 
        ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
        xrLabel36,
        xrPageInfo2,
        xrPictureBox4,
        xrLine9,
        xrLabel50,
        xrLabel57,
        xrLabel37,
        xrLine6,
        xrLine7,
        xrLine8,
        xrLabel40,
        xrLabel41,
        xrLabel43,
        xrLabel47,
        xrLabel49,
        xrLine5,
        xrLabel51,
        xrLabel53,
        xrLabel52,
        xrLabel56,
        xrLabel55,
        xrLabel54,
        xrPictureBox1,
        xrPictureBox2,
        xrPictureBox3});
        ReportFooter.PrintAtBottom = true;
        ReportFooter.HeightF = 266.1744F;
        ReportFooter.KeepTogether = true;
        ReportFooter.Name = "ReportFooter";
        // 
        // xrLabel36
        // 
        xrLabel36.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrLabel36.Multiline = true;
        xrLabel36.Name = "xrLabel36";
        xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel36.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel36.StylePriority.UseFont = false;
        xrLabel36.StylePriority.UseTextAlignment = false;
        xrLabel36.Text = "Approved by:";
        xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrPageInfo2
        // 
        xrPageInfo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(285.511F, 233.1745F);
        xrPageInfo2.Name = "xrPageInfo2";
        xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrPageInfo2.SizeF = new System.Drawing.SizeF(100F, 23F);
        xrPageInfo2.StylePriority.UseFont = false;
        xrPageInfo2.TextFormatString = "Page {0} ({1})";
        // 
        // xrPictureBox4
        // 
        xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
        xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(475F, 221.5173F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
        xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrLine9
        // 
        xrLine9.ForeColor = System.Drawing.Color.Gray;
        xrLine9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 209.5173F);
        xrLine9.Name = "xrLine9";
        xrLine9.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine9.StylePriority.UseForeColor = false;
        // 
        // xrLabel50
        // 
        xrLabel50.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(0F, 177.2839F);
        xrLabel50.Multiline = true;
        xrLabel50.Name = "xrLabel50";
        xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel50.SizeF = new System.Drawing.SizeF(350F, 19.87512F);
        xrLabel50.StylePriority.UseFont = false;
        xrLabel50.StylePriority.UseTextAlignment = false;
        xrLabel50.Text = "SMU = Sample mix up, Rec = Recipient, Don = Donor";
        xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel57
        // 
        xrLabel57.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(0F, 236.2993F);
        xrLabel57.Multiline = true;
        xrLabel57.Name = "xrLabel57";
        xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel57.SizeF = new System.Drawing.SizeF(250F, 19.87515F);
        xrLabel57.StylePriority.UseFont = false;
        xrLabel57.StylePriority.UseTextAlignment = false;
        xrLabel57.Text = configuration.ApplicationVersion;
        xrLabel57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel37
        // 
        xrLabel37.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.45457F);
        xrLabel37.Multiline = true;
        xrLabel37.Name = "xrLabel37";
        xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel37.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel37.StylePriority.UseFont = false;
        xrLabel37.StylePriority.UseTextAlignment = false;
        xrLabel37.Text = "Warnings and thresholds";
        xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel40
        // 
        xrLabel40.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(99.21579F, 82.92796F);
        xrLabel40.Multiline = true;
        xrLabel40.Name = "xrLabel40";
        xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel40.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel40.StylePriority.UseFont = false;
        xrLabel40.StylePriority.UseTextAlignment = false;
        xrLabel40.Text = "Value is within the recommended threshold";
        xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine6
        // 
        xrLine6.ForeColor = System.Drawing.Color.Gray;
        xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(1.45998F, 103.6742F);
        xrLine6.Name = "xrLine6";
        xrLine6.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine6.StylePriority.UseForeColor = false;
        // 
        // xrLine7
        // 
        xrLine7.ForeColor = System.Drawing.Color.Gray;
        xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(1.45998F, 130.6742F);
        xrLine7.Name = "xrLine7";
        xrLine7.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine7.StylePriority.UseForeColor = false;
        // 
        // xrLine8
        // 
        xrLine8.ForeColor = System.Drawing.Color.Gray;
        xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 157.6741F);
        xrLine8.Name = "xrLine8";
        xrLine8.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine8.StylePriority.UseForeColor = false;
        // 
        // xrLabel41
        // 
        xrLabel41.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(100.68F, 106.6742F);
        xrLabel41.Multiline = true;
        xrLabel41.Name = "xrLabel41";
        xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel41.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel41.StylePriority.UseFont = false;
        xrLabel41.StylePriority.UseTextAlignment = false;
        xrLabel41.Text = "Value is in the warning range ";
        xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel43
        // 
        xrLabel43.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(99.21999F, 133.6742F);
        xrLabel43.Multiline = true;
        xrLabel43.Name = "xrLabel43";
        xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel43.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel43.StylePriority.UseFont = false;
        xrLabel43.StylePriority.UseTextAlignment = false;
        xrLabel43.Text = "Value is below recommended threshold";
        xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel47
        // 
        xrLabel47.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(447.22F, 107.5492F);
        xrLabel47.Multiline = true;
        xrLabel47.Name = "xrLabel47";
        xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel47.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel47.StylePriority.UseFont = false;
        xrLabel47.StylePriority.UseTextAlignment = false;
        xrLabel47.Text = "1,000-10,000X";
        xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel49
        // 
        xrLabel49.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(598.9348F, 56.41282F);
        xrLabel49.Multiline = true;
        xrLabel49.Name = "xrLabel49";
        xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel49.SizeF = new System.Drawing.SizeF(114.6775F, 19.87512F);
        xrLabel49.StylePriority.UseFont = false;
        xrLabel49.StylePriority.UseTextAlignment = false;
        xrLabel49.Text = "Noise";
        xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine5
        // 
        xrLine5.ForeColor = System.Drawing.Color.Gray;
        xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(1.45998F, 76.67414F);
        xrLine5.Name = "xrLine5";
        xrLine5.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine5.StylePriority.UseForeColor = false;
        // 
        // xrLabel51
        // 
        xrLabel51.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(447.22F, 133.6742F);
        xrLabel51.Multiline = true;
        xrLabel51.Name = "xrLabel51";
        xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel51.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel51.StylePriority.UseFont = false;
        xrLabel51.StylePriority.UseTextAlignment = false;
        xrLabel51.Text = "Below 1,000X";
        xrLabel51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel53
        // 
        xrLabel53.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(447.22F, 80.28793F);
        xrLabel53.Multiline = true;
        xrLabel53.Name = "xrLabel53";
        xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel53.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel53.StylePriority.UseFont = false;
        xrLabel53.StylePriority.UseTextAlignment = false;
        xrLabel53.Text = "Above 10,000X";
        xrLabel53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel52
        // 
        xrLabel52.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(447.22F, 56.41279F);
        xrLabel52.Multiline = true;
        xrLabel52.Name = "xrLabel52";
        xrLabel52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel52.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel52.StylePriority.UseFont = false;
        xrLabel52.StylePriority.UseTextAlignment = false;
        xrLabel52.Text = "Coverage";
        xrLabel52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel56
        // 
        xrLabel56.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(598.93F, 133.6742F);
        xrLabel56.Multiline = true;
        xrLabel56.Name = "xrLabel56";
        xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel56.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel56.StylePriority.UseFont = false;
        xrLabel56.StylePriority.UseTextAlignment = false;
        xrLabel56.Text = "Above 2%";
        xrLabel56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel55
        // 
        xrLabel55.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(598.9349F, 80.28793F);
        xrLabel55.Multiline = true;
        xrLabel55.Name = "xrLabel55";
        xrLabel55.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel55.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel55.StylePriority.UseFont = false;
        xrLabel55.StylePriority.UseTextAlignment = false;
        xrLabel55.Text = "Below 1%";
        xrLabel55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel54
        // 
        xrLabel54.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(598.9349F, 107.5492F);
        xrLabel54.Multiline = true;
        xrLabel54.Name = "xrLabel54";
        xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel54.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel54.StylePriority.UseFont = false;
        xrLabel54.StylePriority.UseTextAlignment = false;
        xrLabel54.Text = "1-2%";
        xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrPictureBox1
        // 
        xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
        xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(20.2102F, 78.80296F);
        xrPictureBox1.Name = "xrPictureBox1";
        xrPictureBox1.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPictureBox2
        // 
        xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox4.ImageSource"));
        xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(20.20998F, 106.6742F);
        xrPictureBox2.Name = "xrPictureBox2";
        xrPictureBox2.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPictureBox3
        // 
        xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource"));
        xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(20.20998F, 133.6742F);
        xrPictureBox3.Name = "xrPictureBox3";
        xrPictureBox3.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        return ReportFooter;
    }
}
