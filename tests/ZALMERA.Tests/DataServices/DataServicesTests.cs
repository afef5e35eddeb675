using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Xunit;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Converter;
using ZALMERA.DataServices.Kit;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.ModelV3;

namespace ZALMERA.Tests.DataServices;

// One class, so the tests that set ApplicationDirectoryService's static paths and the shared
// settings instance run one after another.
public class DataServicesTests : IDisposable
{
    private readonly string workFolder = Directory.CreateTempSubdirectory("ZALMERA.Tests.DataServices").FullName;

    private readonly ApplicationConfiguration configuration;

    private readonly string configFolder;

    public DataServicesTests()
    {
        string appName = "ZALMERA.Tests." + Guid.NewGuid().ToString("N");
        configuration = new ApplicationConfiguration
        {
            AppName = appName,
            ConfigFolderName = "Configurations",
            DataFolderName = "Data",
            BackupFolderName = "Backup",
            LogFolderName = "Logs",
            LogFileName = "SolidOrgans.log",
            HistoryFileName = "History.json",
            ConfigFileName = "Configuration.xml",
            ArchivedConfigFileName = "ArchivedConfiguration.xml",
            DefaultConfigurationFile = appName + "_Configuration.xml",
            KitsFolderName = appName + "_Kits",
            KitFileName = "Kit.xml",
        };
        configFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appName, "Configurations");
    }

    public void Dispose()
    {
        foreach (string folder in new[] { workFolder, Path.GetDirectoryName(configFolder), Path.Combine(AppContext.BaseDirectory, configuration.KitsFolderName) })
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
        File.Delete(Path.Combine(AppContext.BaseDirectory, configuration.DefaultConfigurationFile));
    }

    // The defaults file ships beside the program as plain JSON.
    private void WriteDefaults(params string[] categoryIds)
    {
        var defaults = new ApplicationSettingsSO
        {
            Categories = new ObservableCollection<Category>(categoryIds.Select(id => new Category { ID = id, description = "default " + id })),
            CultureSettings = new CultureSettings { SelectedDateFormat = "dd/MM/yyyy", SelectedLanguage = "en-GB" },
        };
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, configuration.DefaultConfigurationFile), JsonConvert.SerializeObject(defaults));
    }

    [Fact]
    public void FirstStartTakesTheDefaultsAndARestartMergesTheSavedSettingsWithNewDefaults()
    {
        WriteDefaults("C1", "C2");
        var repository = new SettingsRepositorySO();

        repository.InitializeSetting(configuration);
        string productCode = repository.GetProductCode();
        repository.AddCategory(new Category { ID = "U1", description = "user" });
        repository.SetDecimalPointValue(3);
        repository.Save();

        string saved = FileService.ReadDecryptSync(Path.Combine(configFolder, "Configuration.xml"));
        Assert.Contains(productCode, saved);
        Assert.DoesNotContain(productCode, File.ReadAllText(Path.Combine(configFolder, "Configuration.xml")));

        WriteDefaults("C1", "C2", "C3");
        var restarted = new SettingsRepositorySO();
        restarted.InitializeSetting(configuration);

        Assert.False(string.IsNullOrEmpty(productCode));
        Assert.Equal(productCode, restarted.GetProductCode());
        Assert.Equal(3, restarted.GetDecimalPointValue());
        Assert.Equal(["C1", "C2", "U1", "C3"], restarted.GetCategories().Select(category => category.ID));
        Assert.Equal("en-GB", restarted.GetUserCulture());
    }

    [Fact]
    public async Task FirstStartRestoresActivationAndListsFromTheArchivedConfiguration()
    {
        WriteDefaults("C1");
        var archived = new ApplicationSettingsSO
        {
            ProductCode = "ARC-01",
            IsActivated = true,
            Categories = new ObservableCollection<Category> { new Category { ID = "A1" } },
        };
        await FileService.WriteEncryptAtomic(JsonConvert.SerializeObject(archived), Path.Combine(configFolder, "ArchivedConfiguration.xml"));

        var repository = new SettingsRepositorySO();
        repository.InitializeSetting(configuration);

        Assert.Equal("ARC-01", repository.GetProductCode());
        Assert.True(repository.GetIsActivated());
        Assert.Equal(["A1"], repository.GetCategories().Select(category => category.ID));
        Assert.Equal("dd/MM/yyyy", repository.GetSelectedDateFormat());
    }

    [Fact]
    public async Task ProjectFileWrittenAtomicallyIsEncryptedAndReadsBackAfterAnOverwrite()
    {
        string projectPath = Path.Combine(workFolder, "Project.advx");

        await FileService.WriteEncryptAtomic("{\"Project\":\"first\"}", projectPath);
        await FileService.WriteEncryptAtomic("{\"Project\":\"second\"}", projectPath);

        Assert.Equal("{\"Project\":\"second\"}", await FileService.ReadDecrypt(projectPath));
        Assert.DoesNotContain("second", File.ReadAllText(projectPath));
        Assert.Equal([projectPath], Directory.GetFiles(workFolder));
    }

    [Fact]
    public async Task ProjectLockRefusesASecondInstanceUntilItsOwnerReleasesIt()
    {
        var lockService = new ProjectLockService();
        string projectPath = Path.Combine(workFolder, "Project.advx");
        Guid owner = Guid.NewGuid(), other = Guid.NewGuid();

        Assert.True(await lockService.LockProject(projectPath, owner));
        Assert.True(File.Exists(Path.Combine(workFolder, ".Project")));
        Assert.False(await lockService.LockProject(projectPath, other));
        Assert.False(await lockService.ReleaseFileLock(projectPath, other));

        Assert.True(await lockService.ReleaseFileLock(projectPath, owner));
        Assert.True(await lockService.LockProject(projectPath, other));
    }

    [Theory]
    [InlineData(25, true)]
    [InlineData(1, false)]
    public async Task InactiveLockIsRemovedOnlyOnceOlderThanMaxAge(int hoursSinceLastWrite, bool removed)
    {
        var lockService = new ProjectLockService();
        string projectPath = Path.Combine(workFolder, "Project.advx");
        await lockService.LockProject(projectPath, Guid.NewGuid());
        File.SetLastWriteTimeUtc(Path.Combine(workFolder, ".Project"), DateTime.UtcNow.AddHours(-hoursSinceLastWrite));

        Assert.Equal(removed, await lockService.RemoveInactiveLockIfExpired(projectPath, TimeSpan.FromDays(1)));
        Assert.Equal(removed, !File.Exists(Path.Combine(workFolder, ".Project")));
    }

    [Fact]
    public async Task KitRepositoryLoadsTheEncryptedKitFileBesideTheProgram()
    {
        var kit = new KitObject { kitID = "Accept", Name = "Accept", Version = "1.0" };
        kit.bedObject.Markers.Add(new MarkerLine { CHR = "chr1", Start = "100", Stop = "180", SNP_name = "Marker1", Forward_primer = "ACGTACGT", Reverse_primer = "TTGCAAGC" });
        kit.fastaObject.Fastalines.Add(new FastaLine { ID = "Marker1", Ref = "A", Alt = "G", RelativPosition = "40", GlobalPosition = "140", Fasta = "ACGTACGTAAAAGCTTGCAA" });
        kit.markerAllowances.Markers.Add(("Marker1", 3));
        await ApplicationDirectoryService.CheckForPath(configuration);
        await FileService.WriteEncryptAtomic(JsonConvert.SerializeObject(kit), Path.Combine(AppContext.BaseDirectory, configuration.KitsFolderName, "Kit.xml"));

        KitObject loaded = await new KitRepository().GetKitById(configuration);

        Assert.Equal("Accept", loaded.kitID);
        Assert.Equal(1, loaded.NumberOfMarkers);
        Assert.Equal("TTGCAAGC", loaded.GetBedLines()[0].Reverse_primer);
        Assert.Equal("G", loaded.GetFastaLines()[0].Alt);
        Assert.Equal(("Marker1", 3), loaded.markerAllowances.Markers.Single());
    }

    [Fact]
    public async Task ConversionReportIsReadBackBySampleReader()
    {
        var results = new ConversionResultsType1
        {
            number_pe = 30,
            QC_passed = 28,
            haplotypes = new Dictionary<string, int[]>
            {
                ["Marker1"] = [10, 6, 4, 0, 0],
                ["GAPDH"] = [5, 5, 0, 0, 0],
                ["Marker2"] = [12, 11, 0, 1, 0],
            },
        };
        var sample = new SampleInFastq("S1", 0, "S1_R1.fastq.gz", "S1_R2.fastq.gz", "", "");

        Assert.True(await new ConversionReportRepository().ReportResults(results, sample, workFolder, OutputFormats.txt, new VersionLine("1.0", "2.0", "dd/MM/yyyy")));

        SampleReaderSO.SetNumberOfMarkers(3);
        MonitoringSampleSO read = SampleReaderSO.GetMonitoringSampleSO(Path.Combine(workFolder, "S1.txt"));
        Assert.Equal("S1", read.Name);
        Assert.Equal(["Marker1", "Marker2"], read.Markers.Select(marker => marker.SNPID));
        Assert.Equal(("12", "11", "0", "1", "0"), (read.Markers[1].TOT_HITS, read.Markers[1].REF_HITS, read.Markers[1].ALT_HITS, read.Markers[1].UNK_HITS, read.Markers[1].CONFL_HITS));
        Assert.StartsWith("S1\t30\t28\t", File.ReadAllLines(Path.Combine(workFolder, "S1_stats.txt"))[2]);
    }
}
