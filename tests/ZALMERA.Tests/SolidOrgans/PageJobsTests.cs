using System.Collections.ObjectModel;
using System.IO.Compression;
using System.Resources;
using System.Windows.Input;
using Xunit;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Kit;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans;
using ZALMERA.SolidOrgans.Resources;
using ZALMERA.SolidOrgans.View.Converter;
using ZALMERA.SolidOrgans.View.Notices.Resources;
using ZALMERA.SolidOrgans.View.SampleSheet;

namespace ZALMERA.Tests.SolidOrgans;

// The jobs behind the converter, settings, sample sheet and notices pages, on the shipped
// configuration, kit and default settings.
public class PageJobsTests : IDisposable
{
    private readonly ApplicationConfigurationSO configuration = WithOwnFolder(ResourceManagerHelper.LoadGlobalResources());

    // The tests keep their user data under a folder of their own, never the program's.
    private static ApplicationConfigurationSO WithOwnFolder(ApplicationConfigurationSO configuration)
    {
        configuration.AppName = "ZALMERA.Tests." + Guid.NewGuid().ToString("N");
        return configuration;
    }

    private readonly string workFolder = Directory.CreateTempSubdirectory("ZALMERA.Tests.PageJobs").FullName;

    public void Dispose()
    {
        Directory.Delete(workFolder, true);
        string applicationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), configuration.AppName);
        if (Directory.Exists(applicationFolder)) Directory.Delete(applicationFolder, true);
    }

    private SettingsRepositorySO ShippedSettings()
    {
        var repository = new SettingsRepositorySO();
        repository.InitializeSetting(configuration);
        return repository;
    }

    private static string ReverseComplement(string sequence)
    {
        return new string(sequence.Reverse().Select(b => "ACGT"["TGCA".IndexOf(b)]).ToArray());
    }

    // One read pair per kit amplicon, named as the sequencer names a sample's R1/R2 files.
    private string WriteFastq(string sample, string read, IEnumerable<string> sequences)
    {
        string path = Path.Combine(workFolder, $"{sample}_S1_L001_{read}_001.fastq.gz");
        using var writer = new StreamWriter(new GZipStream(File.Create(path), CompressionLevel.Fastest));
        foreach (string sequence in sequences)
        {
            writer.Write($"@read\n{sequence}\n+\n{new string('I', sequence.Length)}\n");
        }
        return path;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task ConverterRepositoryWritesAReportPerSampleAndFailsASampleWhoseFilesAreMissing(bool multiThreadConversion)
    {
        await ApplicationDirectoryService.CheckForPath(configuration);
        KitObject kit = await new KitRepository().GetKitById(configuration);
        List<string> amplicons = kit.GetFastaLines().Select(line => line.Fasta).ToList();
        var files = new List<string>();
        foreach (string sample in new[] { "S1", "S2" })
        {
            files.Add(WriteFastq(sample, "R1", amplicons));
            files.Add(WriteFastq(sample, "R2", amplicons.Select(ReverseComplement)));
        }
        List<SampleInFastq> samples = SampleInFastq.GetSamplesFromFASQFolder(files);
        samples.Add(new SampleInFastq("S3", 0, Path.Combine(workFolder, "S3_R1.fastq.gz"), Path.Combine(workFolder, "S3_R2.fastq.gz"), "", ""));
        string destination = Directory.CreateDirectory(Path.Combine(workFolder, "Reports")).FullName;
        var settings = new ApplicationSettingsSO
        {
            SoftwareSettings = new SoftwareSettingsSO { MultiThreadConversion = multiThreadConversion },
            CultureSettings = new CultureSettings { SelectedDateFormat = "dd/MM/yyyy" },
        };

        await new ConverterRepository().ConvertFastq(samples, destination, CancellationToken.None, configuration, settings, kit);

        Assert.Equal([ConversionStatus.Converted, ConversionStatus.Converted, ConversionStatus.Failed], samples.Select(sample => sample.ConversionStatus));
        Assert.Equal(["S1.txt", "S1_stats.txt", "S2.txt", "S2_stats.txt"], Directory.GetFiles(destination).Select(Path.GetFileName).Order(StringComparer.Ordinal));
        Assert.Contains("Marker1\t1\t1\t0\t0\t0", File.ReadAllLines(Path.Combine(destination, "S2.txt")));
        Assert.Equal(100f, samples[0].QC_passed);

        List<SampleInFastq> unreported = SampleInFastq.GetSamplesFromFASQFolder(files);
        await new ConverterRepository().ConvertFastq(unreported, Path.Combine(workFolder, "Removed"), CancellationToken.None, configuration, settings, kit);
        Assert.All(unreported, sample => Assert.Equal(ConversionStatus.Failed, sample.ConversionStatus));
    }

    [Fact]
    public void SettingsStoredByTheSettingsViewModelLoadBackOnTheNextStart()
    {
        var viewModel = new SettingsViewModel(ShippedSettings(), null, null)
        {
            SelectedNumberOfDecimalPoints = 3,
            SelectedDateFormat = "yyyy-MM-dd",
            InstituteName = "Transplant laboratory",
            MultiThreadConversion = false,
        };
        viewModel.CategoriesList.Add(new Category { ID = "BM", description = "Bone marrow" });
        viewModel.DNASourceList[0] = new DNASource { ID = "cfDNA", description = "Plasma" };
        viewModel.TransplantationTypeList.Move(3, 0);

        viewModel.StoreSettings();
        SettingsRepositorySO restarted = ShippedSettings();

        Assert.Equal((3, "yyyy-MM-dd", "Transplant laboratory", false), (restarted.GetDecimalPointValue(), restarted.GetSelectedDateFormat(), restarted.GetInstituteName(), restarted.GetMultiThreadSelection()));
        Assert.Equal(["PL", "WB", "BM"], restarted.GetCategories().Select(category => category.ID));
        Assert.Equal("Plasma", restarted.GetDNASource().Single(source => source.ID == "cfDNA").description);
        Assert.Equal(["Heart", "Kidney", "Liver", "Lung"], restarted.GetTransplantationTypes().Select(type => type.ID));
    }

    // The sample names are what the converter's report files are named after, so the import reads
    // each one back into the project, timepoint, DNA source, category and date it was built from.
    [Theory]
    [InlineData("dd/MM/yyyy")]
    [InlineData("MM/dd/yyyy")]
    [InlineData("yyyy-MM-dd")]
    public void SampleNamesBuiltForAProjectAreAcceptedByTheImportParser(string dateFormat)
    {
        SettingsRepositorySO settings = ShippedSettings();
        settings.SetSelectedDateFormat(dateFormat);
        var viewModel = new SampleSheetViewModel(null, settings) { ProjectId = "P1", TimepointId = "T1", TPDate = new DateTime(2024, 3, 10) };
        viewModel.DNASource = viewModel.DNASources[0];
        foreach (CategoryItem category in viewModel.CategoryList) category.IsSelected = true;
        var project = new ProjectSO();
        project.SetProjectId("P1");
        project.AddEditTransplant1(new TransplantSO { TransplantationDate = new DateTime(2024, 1, 5) }, false);

        ((ICommand)viewModel.BuildSampleNames).Execute(null);
        var details = new ObservableCollection<SampleFileNameDetailSO>();
        foreach (string name in viewModel.ListOfSampleNames) details.Add((name + ".txt").ToSampleDetails(project, dateFormat, details));

        Assert.All(details, detail => Assert.Equal(InvalidityReason.Valid, detail.InvalidityReason));
        Assert.Equal([("T1", "cfDNA", "PL", new DateTime(2024, 3, 10)), ("T1", "cfDNA", "WB", new DateTime(2024, 3, 10))],
            details.Select(detail => (detail.TimePointName, detail.DNASourceID, detail.CategoryID, detail.TimepointDate)));
    }

    // A sample name carries the DNA source, so without one the Build button builds nothing.
    [Fact]
    public void SampleNamesAreNotBuiltWithoutADNASource()
    {
        var viewModel = new SampleSheetViewModel(null, ShippedSettings()) { ProjectId = "P1", TimepointId = "T1", TPDate = new DateTime(2024, 3, 10) };
        foreach (CategoryItem category in viewModel.CategoryList) category.IsSelected = true;

        ((ICommand)viewModel.BuildSampleNames).Execute(null);

        Assert.False(viewModel.CanBuildSamples);
        Assert.Empty(viewModel.ListOfSampleNames);
    }

    // The notices page reads the file at its pack URI from the program's WPF resources and splits
    // it into notices at each header tag, each one a heading and its text.
    [Fact]
    public void ShippedNoticesFileSplitsIntoHeadedNotices()
    {
        string resourceName = NoticesStrings.NOTICES_TEXT_FILE_PATH.Split(",,,/")[1].ToLowerInvariant();
        using var reader = new StreamReader(new ResourceManager("ZALMERA.SolidOrgans.g", typeof(NoticesStrings).Assembly).GetStream(resourceName));

        string[] notices = reader.ReadToEnd().Trim().Split(NoticesStrings.NOTICES_PARAGRAPH_DELIMITER, StringSplitOptions.RemoveEmptyEntries);

        Assert.NotEmpty(notices);
        Assert.All(notices.Select(notice => notice.Split(NoticesStrings.NOTICES_LAYOUT_ELEMENTS_DELIMITER)), parts =>
        {
            Assert.Equal(2, parts.Length);
            Assert.False(string.IsNullOrWhiteSpace(parts[0]) || string.IsNullOrWhiteSpace(parts[1]));
        });
    }
}
