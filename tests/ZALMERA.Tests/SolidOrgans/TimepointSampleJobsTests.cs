using System.Collections.ObjectModel;
using Xunit;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Converter;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.ModelV3;
using ZALMERA.SolidOrgans.Extensions;
using ZALMERA.SolidOrgans.View.MonitoringSample;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.Traceability.Models.LogTypes;

namespace ZALMERA.Tests.SolidOrgans;

public class TimepointSampleJobsTests : IDisposable
{
    private const string DateFormat = "dd/MM/yyyy";

    private readonly string workFolder = Directory.CreateTempSubdirectory("ZALMERA.Tests.TimepointSampleJobs").FullName;

    // ALT reads out of 1000 for the donor and the recipient: M1 and M2 are informative for the
    // donor (+/+ against -/-), M3 is not (+/- both).
    private static readonly (string Id, int DonorAlt, int RecipientAlt)[] Screening = [("M1", 0, 1000), ("M2", 0, 1000), ("M3", 500, 500)];

    public void Dispose()
    {
        Directory.Delete(workFolder, true);
    }

    private static ScreeningSampleSO ScreeningSample(Func<(string Id, int DonorAlt, int RecipientAlt), int> alt)
    {
        return new ScreeningSampleSO
        {
            Markers = Screening.Select(m => new ScreeningSampleMarkerSO
            {
                SNPID = m.Id, TOT_HITS = "1000", ALT_HITS = alt(m).ToString(), REF_HITS = (1000 - alt(m)).ToString(), UNK_HITS = "0", CONFL_HITS = "0"
            }).ToList()
        };
    }

    // A project transplanted on 10 January 2023, shown for the recipient unless another subject is given.
    private static ProjectViewModel ProjectViewModel(string selectedIndividual = nameof(SelectedIndividual.Recipient))
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        project.AddEditRecipient(new RecipientSO { ScreeningSample = ScreeningSample(m => m.RecipientAlt) }, false);
        project.AddEditTransplant1(new TransplantSO { TransplantationDate = new DateTime(2023, 1, 10), ScreeningSample = ScreeningSample(m => m.DonorAlt) }, false);
        new SettingsRepositorySO().SetDonorRecipientSelection(selectedIndividual);
        return new ProjectViewModel(null, new SettingsRepositorySO(), null, true, null, null) { ProjectSO = project };
    }

    // The conversion report of a sample with donor cfDNA of 10 % on M1 and 14 % on M2, and the
    // GAPDH control row the reader drops.
    private async Task<string> ConversionReport(string sampleName)
    {
        var results = new ConversionResultsType1
        {
            haplotypes = new Dictionary<string, int[]>
            {
                ["M1"] = [1000, 100, 900, 0, 0],
                ["M2"] = [1000, 140, 860, 0, 0],
                ["GAPDH"] = [500, 500, 0, 0, 0],
                ["M3"] = [1000, 500, 500, 0, 0],
            },
        };
        var sample = new SampleInFastq(sampleName, 0, sampleName + "_R1.fastq.gz", sampleName + "_R2.fastq.gz", "", "");
        Assert.True(await new ConversionReportRepository().ReportResults(results, sample, workFolder, OutputFormats.txt, new VersionLine("1.0", "2.0", DateFormat)));
        return Path.Combine(workFolder, sampleName + ".txt");
    }

    // The automatic import as the program joins it: the dialog parses each picked file name, the
    // import form reads the valid ones, and the project view model adds them to their timepoints.
    private static (ObservableCollection<SampleFileNameDetailSO>, bool, List<IBaseLog>) Import(ProjectViewModel projectViewModel, params string[] files)
    {
        var details = new ObservableCollection<SampleFileNameDetailSO>();
        foreach (var file in files)
        {
            details.Add(file.ToSampleDetails(projectViewModel.ProjectSO, DateFormat, details));
        }
        SampleReaderSO.SetNumberOfMarkers(4);
        foreach (var detail in details.Where(d => d.IsValid))
        {
            detail.InitSample(SampleReaderSO.GetMonitoringSampleSO(detail.FilePath));
        }
        var (added, logs) = projectViewModel.InsertMonitoringSamplesAutomatically(details);
        return (details, added, logs);
    }

    [Fact]
    public async Task ImportAddsTheValidConversionReportToItsTimepointAndRefusesADateBeforeTheTransplant()
    {
        var projectViewModel = ProjectViewModel();
        string valid = await ConversionReport("P1_T1_PB_CD3_25122023");
        string beforeTransplant = await ConversionReport("P1_T0_PB_CD3_01012023");

        var (details, added, logs) = Import(projectViewModel, valid, beforeTransplant);

        Assert.Equal([InvalidityReason.Valid, InvalidityReason.InvalidDate], details.Select(detail => detail.InvalidityReason));
        Assert.True(added);
        var timepoint = Assert.Single(projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints);
        Assert.Equal(("T1", new DateTime(2023, 12, 25), "PB"), (timepoint.Name, timepoint.Date, timepoint.DNASource.ID));
        var sample = Assert.Single(timepoint.MonitoringSamples);
        Assert.Equal(("P1_T1_PB_CD3_25122023", "CD3", 3), (sample.Name, sample.Category.ID, sample.Markers.Count));
        Assert.Equal(["TimepointLog", "SampleLog"], logs.Select(log => log.GetType().Name));
    }

    // A single-transplant project opens on "Donor"; the window shows that subject's chimerism.
    [Theory]
    [InlineData(nameof(SelectedIndividual.Recipient), "88.0", "86.0")]
    [InlineData(nameof(SelectedIndividual.Donor), "12.0", "14.0")]
    public async Task SwitchingAMarkerOffChangesTheSampleChimerismShown(string selectedIndividual, string shownBefore, string shownAfter)
    {
        var projectViewModel = ProjectViewModel(selectedIndividual);
        Import(projectViewModel, await ConversionReport("P1_T1_PB_CD3_25122023"));
        var sample = projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints[0].MonitoringSamples[0];
        var monitoringSampleViewModel = new MonitoringSampleViewModel(Mapper.MapProjectViewModelToSampleDTO(projectViewModel, sample), projectViewModel, null, null, null);

        Assert.Equal(shownBefore, monitoringSampleViewModel.SampleChimerism);
        // A confirmed change in the sample window switches the sample's own marker.
        sample.Markers.Single(marker => marker.SNPID == "M1").IsUsed = false;

        Assert.Equal(shownAfter, monitoringSampleViewModel.SampleChimerism);
    }
}
