using System.Collections.ObjectModel;
using System.Globalization;
using Xunit;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Tests.Model;

public class ModelTests
{
    // Genotypes by ALT reads out of 1000: 0 gives "+/+", 500 "+/-", 1000 "-/-".
    // M1 and M4 are informative for the donor (+/+ against -/-), M2 too (+/- against -/-), M3 is not (+/- both).
    private static readonly (string Id, string DonorAlt, string RecipientAlt)[] Screening =
        [("M1", "0", "1000"), ("M2", "500", "1000"), ("M3", "500", "500"), ("M4", "0", "1000")];

    private static ScreeningSampleSO ScreeningSample(Func<(string Id, string DonorAlt, string RecipientAlt), string> alt)
    {
        return new ScreeningSampleSO { Markers = Screening.Select(m => Marker<ScreeningSampleMarkerSO>(m.Id, alt(m))).ToList() };
    }

    private static T Marker<T>(string id, string alt) where T : SampleMarkerSO, new()
    {
        return new T { SNPID = id, TOT_HITS = "1000", ALT_HITS = alt, REF_HITS = (1000 - int.Parse(alt)).ToString(), UNK_HITS = "0", CONFL_HITS = "0" };
    }

    private static ProjectSO Project()
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        project.AddEditRecipient(new RecipientSO { ScreeningSample = ScreeningSample(m => m.RecipientAlt) }, false);
        project.AddEditTransplant1(new TransplantSO { TransplantationDate = new DateTime(2023, 1, 10), ScreeningSample = ScreeningSample(m => m.DonorAlt) }, false);
        return project;
    }

    // Donor chimerism in the sample: M1 10 %, M2 12 %, M4 14 %.
    private static MonitoringSampleSO Sample()
    {
        return new MonitoringSampleSO
        {
            Category = new Category { ID = "CD3" },
            Markers = [Marker<MonitoringSampleMarkerSO>("M1", "900"), Marker<MonitoringSampleMarkerSO>("M2", "940"), Marker<MonitoringSampleMarkerSO>("M3", "500"), Marker<MonitoringSampleMarkerSO>("M4", "860")]
        };
    }

    private static TimepointSO Timepoint(DateTime date)
    {
        return new TimepointSO { ID = Guid.NewGuid(), Name = "T1", Date = date, DNASource = new DNASource { ID = "PB" } };
    }

    [Fact]
    public void ToEvreraDateFormatsWithTheSelectedFormat()
    {
        Assert.Equal("25.12.2023", new DateTime(2023, 12, 25).ToEvreraDate("dd.MM.yyyy", CultureInfo.InvariantCulture));
    }

    [Theory]
    [InlineData("dd/MM/yyyy", "25122023", true)]
    [InlineData("dd/MM/yyyy", "251223", true)]
    [InlineData("MM/dd/yyyy", "122523", false)]
    [InlineData("dd/MM/yyyy", "31022023", false)]
    public void ParseTimepointDateReadsEightAndSixDigitDates(string format, string text, bool valid)
    {
        Assert.Equal(valid, format.IsDateValid(text));
        Assert.Equal(valid ? new DateTime(2023, 12, 25) : default, format.ParseTimepointDate(text));
    }

    [Fact]
    public void ToSampleDetailsSplitsAValidFileName()
    {
        var detail = "P1_T1_PB_CD3_25122023.txt".ToSampleDetails(Project(), "dd/MM/yyyy", []);

        Assert.True(detail.IsValid);
        Assert.Equal(InvalidityReason.Valid, detail.InvalidityReason);
        Assert.Equal(("P1", "T1", "PB", "CD3", new DateTime(2023, 12, 25)), (detail.ProjectID, detail.TimePointName, detail.DNASourceID, detail.CategoryID, detail.TimepointDate));
    }

    [Theory]
    [InlineData("P2_T1_PB_CD3_25122023.txt", InvalidityReason.InvalidProjectId)]
    [InlineData("P1_T1_PB_CD3_01012023.txt", InvalidityReason.InvalidDate)]
    [InlineData("P1_T1_PB_CD3.txt", InvalidityReason.PatternMisMatch)]
    public void ToSampleDetailsGivesTheInvalidityReason(string fileName, InvalidityReason reason)
    {
        var detail = fileName.ToSampleDetails(Project(), "dd/MM/yyyy", new ObservableCollection<SampleFileNameDetailSO>());

        Assert.False(detail.IsValid);
        Assert.Equal(reason, detail.InvalidityReason);
    }

    [Fact]
    public void InitializeInformativityTableMarksDonorInformativeMarkers()
    {
        var table = Project().Screening.InitializeInformativityTable();

        Assert.Equal(
            ["M1 Donor1 +/+%-/-", "M2 Donor1 +/-%-/-", "M3 Uninformative ", "M4 Donor1 +/+%-/-"],
            table.Select(i => $"{i.MarkerID} {i.InformativeFor} {i.CombinedStat}"));
        Assert.Equal(("-/-", "+/-"), (table[1].RecipientStat, table[1].Donor1Stat));
    }

    [Fact]
    public void MonitoringSampleGivesRecipientAverageDeviationAndVariation()
    {
        var project = Project();
        var timepoint = Timepoint(new DateTime(2023, 3, 1));
        var sample = Sample();
        project.AddTimepoint(timepoint);
        project.AddSampleToTimepoint(timepoint, sample);

        Assert.Equal(88f, sample.AVGChimerismForRecipient, 3);
        Assert.Equal(2f, sample.SDChimerismForRecipient, 3);
        Assert.Equal(200f / 88f, sample.CVChimerismForRecipient, 3);
        Assert.False(sample.Markers.Single(m => m.SNPID == "M3").IsUsed);
    }

    [Fact]
    public void ProjectAddsTimepointAndSample()
    {
        var project = Project();
        var timepoint = Timepoint(new DateTime(2023, 3, 1));
        var later = Timepoint(new DateTime(2023, 4, 1));
        var sample = Sample();

        Assert.True(project.AddTimepoint(timepoint));
        project.AddSampleToTimepoint(timepoint, sample);
        project.AddTimepoint(later);
        project.AddSampleToTimepoint(later, Sample());

        Assert.Same(timepoint, project.FindTimepointBySampleID(sample.SampleID));
        Assert.Equal(2, project.GetNumberOfSamples());
        Assert.Equal(4, timepoint.InformativityTable.Count);
        // The monitoring details date range runs from the first to the latest timepoint.
        Assert.Equal((timepoint, later), (project.GetFirstTimepoint(), project.GetLatestTimepoint()));
    }

    [Fact]
    public void ProjectRefusesTimepointBeforeTransplantation()
    {
        var project = Project();

        Assert.False(project.AddTimepoint(Timepoint(new DateTime(2023, 1, 9))));
        Assert.Empty(project.GetAllTimepoints());
    }
}
