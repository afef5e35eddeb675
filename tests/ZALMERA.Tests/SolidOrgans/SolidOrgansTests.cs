using System.Collections.ObjectModel;
using Xunit;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Kit;
using ZALMERA.SolidOrgans;
using ZALMERA.SolidOrgans.Resources;

// The kit test and the DataServices tests set ApplicationDirectoryService's static folder paths, so
// the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALMERA.Tests.SolidOrgans;

public class SolidOrgansTests
{
    private static MonitoringSampleMarkerSO Marker(string id, InformativeForSO informativeFor, float chimerism, string altHits)
    {
        return new MonitoringSampleMarkerSO
        {
            SNPID = id, InformativeFor = informativeFor, Chimerism = chimerism, IsUsed = true,
            TOT_HITS = "1000", ALT_HITS = altHits, REF_HITS = (1000 - int.Parse(altHits)).ToString(), UNK_HITS = "0", CONFL_HITS = "0"
        };
    }

    // A single-transplant timepoint 9 days after the transplant with one sample: M1 informative
    // for the donor at 12 % donor cfDNA, M2 uninformative at a VAF of 50 %.
    private static TimepointSO Timepoint()
    {
        var informativity = new ObservableCollection<InformativitySO>
        {
            new() { MarkerID = "M1", IsInformative = true, InformativeFor = InformativeForSO.Donor1, RecipientStat = "-/-", Donor1Stat = "+/+" },
            new() { MarkerID = "M2", IsInformative = false, InformativeFor = InformativeForSO.Uninformative, RecipientStat = "+/-", Donor1Stat = "+/-" },
        };
        var sample = new MonitoringSampleSO
        {
            Name = "S01",
            Category = new Category { ID = "PL" },
            InformativityTable = informativity,
            Markers = [Marker("M1", InformativeForSO.Donor1, 12f, "120"), Marker("M2", InformativeForSO.Uninformative, 0f, "500")],
        };
        var timepoint = new TimepointSO
        {
            ID = Guid.NewGuid(), Name = "T1", Date = new DateTime(2024, 3, 10), ScreeningDate = new DateTime(2024, 3, 1),
            DNASource = new DNASource { ID = "cfDNA" }, InformativityTable = informativity,
        };
        timepoint.MonitoringSamples.Add(sample);
        return timepoint;
    }

    [Fact]
    public void TimepointInformationServiceMapsATimepointToItsExportRows()
    {
        var settings = new ApplicationSettingsSO { CultureSettings = new CultureSettings { SelectedDateFormat = "yyyy-MM-dd" } };
        var service = new TimepointInformationService(settings, 2, SelectedIndividual.Donor);

        var row = Assert.Single(service.GetTimepointInformations([Timepoint()]));

        Assert.Equal(("T1", "2024-03-10", "Single transplant", "cfDNA"), (row.TimepointName, row.TimepointDate, row.TimepointMode, row.DNASourceId));
        Assert.Equal(("9", "2024-03-01"), (row.DaysAfterTransplantation, row.TransplantationDate));
        var sample = Assert.Single(row.SampleInfos);
        Assert.Equal(("S01", "PL", "12.00", "88.00"), (sample.SampleName, sample.CategoryId, sample.AVGcfDNAForDonor, sample.AVGcfDNAForRecipient));
        var informative = Assert.Single(sample.MarkerInfos.InformativeMarkers);
        Assert.Equal(("M1", "+/+", "12.00", "88.00", "True"), (informative.MarkerId, informative.DonorStat, informative.cfDNADonor, informative.cfDNARecipient, informative.IsUsed));
        var uninformative = Assert.Single(sample.MarkerInfos.UninformativeMarkers);
        Assert.Equal(("M2", "50.00", null), (uninformative.MarkerId, uninformative.Vaf, uninformative.cfDNADonor));
    }

    // The program starts from the configuration embedded in its assembly and the encrypted kit
    // shipped beside it (copied to Kits/ beside the tests); the kit must hold as many markers as
    // the configuration announces, since the sample reader sizes its tables by that number.
    [Fact]
    public async Task ShippedConfigurationAndKitLoadAndAgreeOnTheMarkerCount()
    {
        ApplicationConfigurationSO configuration = ResourceManagerHelper.LoadGlobalResources();
        // The folder made and removed below is the test's own, not the installed program's.
        configuration.AppName = "ZALMERA.Tests." + Guid.NewGuid().ToString("N");
        try
        {
            await ApplicationDirectoryService.CheckForPath(configuration);
            KitObject kit = await new KitRepository().GetKitById(configuration);

            Assert.Equal(configuration.NumberOfMarkers, kit.NumberOfMarkers);
            Assert.Equal(("Accept", "Accept"), (configuration.PipelineName, kit.kitID));
            // The About windows show the program assembly's version, the conversion reports the configuration's.
            Assert.Equal(configuration.ApplicationVersion, typeof(ResourceManagerHelper).Assembly.GetName().Version.ToString());
            Assert.Equal(("300", "30", "900", "false"), (configuration.HybridAuthRuntimeLoginTimeoutSeconds, configuration.HybridAuthRuntimeSessionIdleMinutes, configuration.HybridAuthRuntimeSessionHeartbeatSeconds, configuration.Auth0Enabled));
        }
        finally
        {
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), configuration.AppName), true);
        }
    }
}
