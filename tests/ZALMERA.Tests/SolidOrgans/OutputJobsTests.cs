using System.Data;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans.Export;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.View.MonitoringDetails;
using ZALMERA.SolidOrgans.View.ProjectPage;

namespace ZALMERA.Tests.SolidOrgans;

// The export, print and monitoring-details jobs of the project page, from the project view model the
// page binds to. The save dialogs and previews are WPF; the data they write or show is built here.
public class OutputJobsTests : IDisposable
{
    // Genotypes by ALT reads out of 1000: the donor is informative on M1, M2 and M4, M3 is uninformative.
    private static readonly (string Id, string DonorAlt, string RecipientAlt)[] Screening =
        [("M1", "0", "1000"), ("M2", "500", "1000"), ("M3", "500", "500"), ("M4", "0", "1000")];

    private readonly ApplicationSettingsSO previousSettings = SettingsRepositorySO.appSettings;

    private static readonly ApplicationConfiguration Configuration = new() { ApplicationVersion = "1.0" };

    public OutputJobsTests()
    {
        // The single-transplant defaults of the shipped configuration: the donor is selected.
        SettingsRepositorySO.appSettings = new ApplicationSettingsSO
        {
            SelectedNumberOfDecimalPoints = 2,
            DonorRecipientSelected = "Donor",
            CultureSettings = { SelectedDateFormat = "yyyy-MM-dd" },
        };
    }

    public void Dispose()
    {
        SettingsRepositorySO.appSettings = previousSettings;
        ProjectManagementService.SetProject(null);
    }

    private static T Marker<T>(string id, string alt) where T : SampleMarkerSO, new()
    {
        return new T { SNPID = id, TOT_HITS = "1000", ALT_HITS = alt, REF_HITS = (1000 - int.Parse(alt)).ToString(), UNK_HITS = "0", CONFL_HITS = "0" };
    }

    private static ScreeningSampleSO ScreeningSample(Func<(string Id, string DonorAlt, string RecipientAlt), string> alt)
    {
        return new ScreeningSampleSO { SampleName = "Screening", Markers = Screening.Select(m => Marker<ScreeningSampleMarkerSO>(m.Id, alt(m))).ToList() };
    }

    // A single-transplant project with one sample per timepoint: in T1 the donor has 12 % (M1 10 %,
    // M2 12 %, M4 14 %), the recipient 88 %.
    private static ProjectViewModel ProjectPage(params string[] timepointNames)
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        project.AddEditRecipient(new RecipientSO { ID = "R1", DNASource = new DNASource { ID = "PB" }, ScreeningSample = ScreeningSample(m => m.RecipientAlt) }, false);
        project.AddEditTransplant1(new TransplantSO
        {
            ID = "D1", DNASource = new DNASource { ID = "PB" }, TransplantationType = new TransplantationType { ID = "Kidney" },
            TransplantationDate = new DateTime(2023, 1, 10), ScreeningSample = ScreeningSample(m => m.DonorAlt)
        }, false);
        for (int index = 0; index < timepointNames.Length; index++)
        {
            var timepoint = new TimepointSO { ID = Guid.NewGuid(), Name = timepointNames[index], Date = new DateTime(2023, 3, 1 + index), DNASource = new DNASource { ID = "PB" } };
            project.AddTimepoint(timepoint);
            project.AddSampleToTimepoint(timepoint, new MonitoringSampleSO
            {
                Name = "S" + index,
                Category = new Category { ID = "CD3" },
                Markers = [Marker<MonitoringSampleMarkerSO>("M1", "900"), Marker<MonitoringSampleMarkerSO>("M2", "940"), Marker<MonitoringSampleMarkerSO>("M3", "500"), Marker<MonitoringSampleMarkerSO>("M4", "860")]
            });
        }
        ProjectManagementService.SetProject(project);
        return new ProjectViewModel(null, new SettingsRepositorySO(), null, true, null, null);
    }

    // DialogService.SaveAsXml writes the mapped object with an XmlSerializer for its type.
    private static XDocument Xml<T>(T dataSource)
    {
        using var writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, dataSource);
        return XDocument.Parse(writer.ToString());
    }

    private static List<string> Values(XDocument document, string name) => document.Descendants(name).Select(element => element.Value).ToList();

    [Fact]
    public void ProjectExportHoldsTheSampleChimerismAndTheMarkerRows()
    {
        var page = ProjectPage("T1");

        var xml = Xml(new MapProjectToExportableDataSource(SettingsRepositorySO.appSettings, Configuration).GetFullProjectSerializableObject(page));

        Assert.Equal(["M1", "M2", "M3", "M4"], Values(xml, "MarkerId"));
        Assert.Equal(["12.00"], Values(xml, "cfDNADonor1"));
        Assert.Equal(["88.00"], Values(xml, "cfDNARecipient"));
        Assert.Equal(["T1"], Values(xml, "TimepointId").Distinct());
    }

    [Fact]
    public void TimepointExportHoldsOnlyThatTimepoint()
    {
        var page = ProjectPage("T1", "T2");
        var timepoint = page.ProjectSO.Monitoring.MonitoringTimepoints.Single(t => t.Name == "T1");

        var xml = Xml(new MapProjectToExportableDataSource(SettingsRepositorySO.appSettings, Configuration).GetTimepointSerializableObject(page, timepoint));

        Assert.Equal("T1", xml.Descendants("GeneralTimepointInfo").Single().Element("Id").Value);
        var sample = Assert.Single(xml.Descendants("SampleSummaries").Elements());
        Assert.Equal(("S0", "12.00"), (sample.Element("Name").Value, sample.Element("cfDNADonor1").Value));
        Assert.DoesNotContain("T2", xml.ToString());
    }

    // The tab opens on the latest timepoint with samples; its informative table has a row per
    // informative marker with the donor chimerism of each shown sample, the uninformative one the VAF.
    [Theory]
    [InlineData("Donor", new[] { "10.00", "12.00", "14.00" })]
    [InlineData("Recipient", new[] { "90.00", "88.00", "86.00" })]
    public void MonitoringDetailsRowsMatchTheProject(string selectedIndividual, string[] chimerism)
    {
        SettingsRepositorySO.appSettings.DonorRecipientSelected = selectedIndividual;
        var page = ProjectPage("T1", "T2");

        var monitoringDetails = new MonitoringDetailsViewModel(new SettingsRepositorySO(), null, page, null);

        var sample = Assert.Single(Assert.Single(monitoringDetails.DisplayedTimepoints).MonitoringSamples);
        Assert.Equal("S1", sample.Name);
        var informative = monitoringDetails.InformativeDataTable.Rows.Cast<DataRow>();
        Assert.Equal(["M1", "M2", "M4"], informative.Select(row => row["MarkerID"]));
        Assert.Equal(chimerism, informative.Select(row => row[sample.SampleID.ToString()]));
        var uninformative = Assert.Single(monitoringDetails.UninformativeDataTable.Rows.Cast<DataRow>());
        Assert.Equal(("M3", "50.00"), (uninformative["MarkerID"], uninformative[sample.SampleID.ToString()]));
    }

    // The picked end date covers its whole day, so a timepoint taken that afternoon stays shown.
    [Fact]
    public void MonitoringDetailsEndDateKeepsTheWholeDay()
    {
        var page = ProjectPage("T1", "T2");
        var monitoringDetails = new MonitoringDetailsViewModel(new SettingsRepositorySO(), null, page, null);
        page.ProjectSO.GetLatestTimepoint().Date = new DateTime(2023, 3, 2, 14, 0, 0);

        monitoringDetails.ToDate = new DateTime(2023, 3, 2);
        ((ICommand)monitoringDetails.ApplyFilters).Execute(null);

        Assert.Contains("T2", monitoringDetails.DisplayedTimepoints.Select(timepoint => timepoint.Name));
    }

    // The tab's export writes the shown timepoints and the marker tables with export column names.
    [Fact]
    public void MonitoringDetailsExportHoldsTheShownTimepointAndItsMarkerRows()
    {
        var page = ProjectPage("T1", "T2");
        var monitoringDetails = new MonitoringDetailsViewModel(new SettingsRepositorySO(), null, page, null);
        monitoringDetails.CreateDataTableForExport();

        var xml = Xml(new MapProjectToExportableDataSource(SettingsRepositorySO.appSettings, Configuration).GetMonitoringDetailsSerializableObject(
            page, monitoringDetails.DisplayedTimepoints, monitoringDetails.InformativeDataTableForExport, monitoringDetails.UninformativeDataTableForExport));

        Assert.Equal(["T2"], Values(xml, "TimepointName"));
        var informative = xml.Descendants("MonitoringDetailsInformativeMarker").ToList();
        Assert.Equal(["M1", "M2", "M4"], informative.Select(row => row.Element("MarkerID").Value));
        Assert.Equal(["10.00", "12.00", "14.00"], informative.Select(row => row.Element(XmlConvert.EncodeLocalName("T2@CD3@S1")).Value));
    }
}
