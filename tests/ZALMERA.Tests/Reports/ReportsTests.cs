using System.Reflection;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Xunit;
using ZALMERA.Model;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.Reports;
using ZALMERA.Reports.BuildersSO.FASTQConverter;
using ZALMERA.Reports.BuildersSO.FullProject;
using ZALMERA.Reports.BuildersSO.MonitoringSample;
using ZALMERA.Reports.BuildersSO.ScreeningDetails;
using ZALMERA.Reports.BuildersSO.Timepoint;
using ZALMERA.Reports.Sample;
using ZALMERA.SolidOrgans.View.ProjectPage;

namespace ZALMERA.Tests.Reports;

public class ReportsTests
{
    // Genotypes by ALT reads out of 1000, as in the model tests: the donor is informative on M1, M2 and M4.
    // The second donor differs from the first on M4 only.
    private static readonly (string Id, string DonorAlt, string RecipientAlt)[] Screening =
        [("M1", "0", "1000"), ("M2", "500", "1000"), ("M3", "500", "500"), ("M4", "0", "1000")];

    private static readonly ApplicationSettingsSO Settings = new() { SelectedNumberOfDecimalPoints = 1, CultureSettings = { SelectedDateFormat = "dd.MM.yyyy" } };

    private static readonly ApplicationConfiguration Configuration = new() { ApplicationVersion = "1.0" };

    private static T Marker<T>(string id, string alt) where T : SampleMarkerSO, new()
    {
        return new T { SNPID = id, TOT_HITS = "1000", ALT_HITS = alt, REF_HITS = (1000 - int.Parse(alt)).ToString(), UNK_HITS = "0", CONFL_HITS = "0" };
    }

    private static ScreeningSampleSO ScreeningSample(Func<(string Id, string DonorAlt, string RecipientAlt), string> alt)
    {
        return new ScreeningSampleSO { Markers = Screening.Select(m => Marker<ScreeningSampleMarkerSO>(m.Id, alt(m))).ToList() };
    }

    private static TransplantSO Transplant(string id, Func<(string Id, string DonorAlt, string RecipientAlt), string> alt)
    {
        return new TransplantSO { ID = id, TransplantationType = new TransplantationType { ID = "Kidney" }, TransplantationDate = new DateTime(2023, 1, 10), ScreeningSample = ScreeningSample(alt) };
    }

    // Recipient chimerism in the sample is 88 % on the single-transplant project; donor 1 has 12 % there
    // (M1 10 %, M2 12 %, M4 14 %) and 14 % (M4 alone) on the multi-transplant one.
    private static (ProjectSO Project, TimepointSO Timepoint, MonitoringSampleSO Sample) Project(bool multiTransplant)
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        project.AddEditRecipient(new RecipientSO { ID = "R1", ScreeningSample = ScreeningSample(m => m.RecipientAlt) }, false);
        project.AddEditTransplant1(Transplant("D1", m => m.DonorAlt), false);
        if (multiTransplant)
            project.AddEditTransplant2(Transplant("D2", m => m.Id == "M4" ? "1000" : m.DonorAlt), false);
        var timepoint = new TimepointSO { ID = Guid.NewGuid(), Name = "T1", Date = new DateTime(2023, 3, 1), DNASource = new DNASource { ID = "PB" } };
        var sample = new MonitoringSampleSO
        {
            Name = "S1",
            Category = new Category { ID = "CD3" },
            Markers = [Marker<MonitoringSampleMarkerSO>("M1", "900"), Marker<MonitoringSampleMarkerSO>("M2", "940"), Marker<MonitoringSampleMarkerSO>("M3", "500"), Marker<MonitoringSampleMarkerSO>("M4", "860")]
        };
        project.AddTimepoint(timepoint);
        project.AddSampleToTimepoint(timepoint, sample);
        return (project, timepoint, sample);
    }

    private static List<ScreeningDetailReShaperSO> ScreeningDetails(ProjectSO project)
    {
        var screening = project.Screening;
        return screening.InformativityTable.Select(row => new ScreeningDetailReShaperSO(row.MarkerID, row.IsInformative, row.InformativeFor, row.CombinedStat,
            screening.Recipient.ScreeningSample.Markers.Find(m => m.SNPID == row.MarkerID),
            screening.Transplant1.ScreeningSample.Markers.Find(m => m.SNPID == row.MarkerID),
            screening.Transplant2?.ScreeningSample.Markers.Find(m => m.SNPID == row.MarkerID))).ToList();
    }

    // The builder 004's DialogReportView picks: multi or single by the project's, the timepoint's or the sample's flag,
    // with the individual 004 selects for that kind of transplant.
    private static XtraReport Report(string kind, bool multiTransplant)
    {
        var (project, timepoint, sample) = Project(multiTransplant);
        var individual = multiTransplant ? SelectedIndividual.Donor1 : SelectedIndividual.Donor;
        if (kind == "Timepoint")
        {
            // The project page fits the selection to the timepoint before the preview opens.
            individual = (SelectedIndividual)typeof(ProjectViewModel).GetMethod("GetSelectedInd", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, [individual, timepoint]);
        }
        IReportHelper builder = kind switch
        {
            "FullProject" => project.Screening.MultiTransplant
                ? new FullProjectMultiTransplantReportBuilder(project, individual, Settings, Configuration, "user", "log1")
                : new FullProjectSingleTransplantReportBuilder(project, individual, Settings, Configuration, "user", "log1"),
            "Timepoint" => timepoint.MultiTransplantTimepoint
                ? new TimepointMultiTransplantReportBuilder(project, timepoint, individual, Settings, Configuration, "user", "log1")
                : new TimepointSingleTransplantReportBuilder(project, timepoint, individual, Settings, Configuration, "user", "log1"),
            "ScreeningDetails" => project.Screening.MultiTransplant
                ? new ScreeningDetailsMultiReportBuilder(project, individual, ScreeningDetails(project), Settings, Configuration, "user", "log1")
                : new ScreeningDetailsSingleReportBuilder(project, individual, ScreeningDetails(project), Settings, Configuration, "user", "log1"),
            _ => sample.MultiTransplantSample
                ? new MultiMonitoringSampleReportBuilder(project, sample, individual, Settings, Configuration, "user", "log1")
                : new SingleMonitoringSampleReportBuilder(project, sample, individual, Settings, Configuration, "user", "log1")
        };
        return builder.GetReport();
    }

    private static IEnumerable<XRControl> Controls(XRControl control)
    {
        var children = control.Controls.AsEnumerable()
            .Concat(control is XtraReportBase report ? report.Bands : [])
            .Concat(control is PageHeaderBand header ? header.SubBands : [])
            .Concat(control is XRTable table ? table.Rows : [])
            .Concat(control is XRTableRow row ? row.Cells : []);
        return children.SelectMany(Controls).Prepend(control);
    }

    private static List<string> Texts(XtraReport report) => Controls(report).Select(control => control.Text).Where(text => !string.IsNullOrEmpty(text)).ToList();

    [Theory]
    [InlineData("FullProject", false, "Single transplant", "T1", "12.0")]
    [InlineData("FullProject", true, "Multi transplant", "D2", "T1", "14.0")]
    [InlineData("Timepoint", false, "Single transplant", "T1", "12.0", "10.0", "14.0")]
    [InlineData("Timepoint", true, "Multi transplant", "D2", "T1", "14.0")]
    [InlineData("ScreeningDetails", false, "Single transplant", "M1", "M2", "M3", "M4")]
    [InlineData("ScreeningDetails", true, "Multi transplant", "D2", "Donor2 markers (0)", "M1", "M2", "M3", "M4")]
    [InlineData("MonitoringSample", false, "Single transplant", "S1", "12.0", "Informative markers (3)")]
    [InlineData("MonitoringSample", true, "Multi transplant", "D2", "S1", "14.0", "Donor1 markers (1)")]
    public void SolidOrganReportCarriesTheProjectValues(string kind, bool multiTransplant, params string[] expected)
    {
        var texts = Texts(Report(kind, multiTransplant));

        Assert.Empty(expected.Concat(["P1", "R1", "D1", "User name: user", "Log Id: log1"]).Except(texts));
    }

    [Fact]
    public void ScreeningHeaderCellsGetTheirBorders()
    {
        var labels = Controls(Report("ScreeningDetails", true)).ToList();

        Assert.Equal(BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom, labels.First(label => label.Text == "UV").Borders);
        Assert.Equal(BorderSide.Right, labels.First(label => label.Text == "Marker Id").Borders);
    }

    [Fact]
    public void SampleReportShowsTheDonorIdAndTheMarkerMixupFlag()
    {
        var project = new ProjectV3();
        project.Screening.Recipient = new ZALMERA.Model.ModelV3.Recipient { ID = "R1" };
        project.Screening.Donor1 = new ZALMERA.Model.ModelV3.Donor { ID = "D1" };
        var sample = new MonitoringSampleV3 { Markers = [new MonitoringSampleMarkerV3 { SNPID = "M1", TOT_HITS = "1000", REF_HITS = "900", ALT_HITS = "100", UNK_HITS = "0", CONFL_HITS = "0", IsInformative = true, PossibleSampleMixup = true }] };

        var controls = Controls(new MSampleReport1(project).GetMonitoringSampleReport2(sample)).ToList();

        Assert.Equal("D1", controls.Single(control => control.Name == "xrLabel20").Text);
        Assert.Equal("True", controls.OfType<XRTableRow>().Single(row => row.Cells[0].Text == "M1").Cells[7].Text);
    }

    [Fact]
    public void FastqConverterReportListsEachSample()
    {
        List<SampleInFastq> samples =
        [
            new("S1", 1000, "S1_R1.fastq", "S1_R2.fastq", "S1_I1.fastq", "S1_I2.fastq") { ConversionStatus = ConversionStatus.ToBeConverted, number_pe = 1200, QC_passed = 95 },
            new("S2", 1000, "S2_R1.fastq", "", "", "") { ConversionStatus = ConversionStatus.Not_Valid }
        ];

        var report = new FastqConverterReportBuilderSO(samples, Settings, Configuration, "user").GetReport();
        var texts = Texts(report);

        Assert.Equal("FASTQ_converter_report", report.DisplayName);
        Assert.Empty(new[] { "S1", "Ready for conversion", "1200", "95%", "S2", "Not valid", "User name: user" }.Except(texts));
    }
}
