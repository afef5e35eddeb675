using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans;
using ZALMERA.SolidOrgans.Container;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.View.DataInputForms;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Services;
using static ZALMERA.Traceability.Models.Constants.ActionDetailTypes;

namespace ZALMERA.Tests.SolidOrgans;

// ProjectRepository.SaveAs and Save pick the file in a WPF dialog and read the configuration from the
// WPF Application, neither of which runs here, so a project is written as they write it: the
// serializer's document, encrypted by FileService. Opening goes through ProjectRepository itself.
public sealed class ProjectJobsTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("ZALMERA.Tests.ProjectJobs").FullName;
    private readonly TraceLogService traceLogService = new();
    private readonly LogUser logUser = new() { Username = "tester", MachineName = "test" };

    private string ProjectPath => Path.Combine(folder, "P1.advx");

    private async Task WriteAsSaved(ProjectSO project)
    {
        await FileService.WriteEncryptAtomic(new ProjectFileSerializer().SerializeCurrentProject(project), ProjectPath);
    }

    public void Dispose()
    {
        FileService.ReleaseCurrentOpenHandlesAsync(ProjectPath).Wait();
        Directory.Delete(folder, true);
    }

    // A new project logged as NewProjectViewModel does, its recipient and transplant entered and
    // logged as ProjectViewModel does, comes back with them and with a log whose chain still holds.
    [Fact]
    public async Task NewProjectOpensAgainWithItsRecipientTransplantAndLog()
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        traceLogService.CreateInitialProjectLog(new ProjectLog(LogAction.NewProject), project, logUser);
        var dnaSource = new DNASource { ID = "PB", description = "Peripheral blood" };
        project.AddEditRecipient(new RecipientSO { ID = "R1", DNASource = dnaSource, ScreeningSample = new ScreeningSampleSO { Path = "R1.txt" } }, true);
        traceLogService.AddLog(new ProjectLog(LogAction.ScreeningProfileUpdateIDChange), project, logUser);
        project.AddEditTransplant1(new TransplantSO
        {
            ID = "D1", DNASource = dnaSource, TransplantationDate = new DateTime(2024, 3, 1),
            TransplantationType = new TransplantationType { ID = "KI", description = "Kidney" }, ScreeningSample = new ScreeningSampleSO { Path = "D1.txt" }
        }, true);
        traceLogService.AddLog(new ProjectLog(LogAction.ScreeningProfileUpdateIDChange), project, logUser);
        await WriteAsSaved(project);

        var (loaded, _, saveMode, isValid, isMigratable) = await new ProjectRepository().LoadFromPath(ProjectPath);

        Assert.Equal((true, true, false), (saveMode, isValid, isMigratable));
        Assert.Equal(("P1", "R1", "D1", new DateTime(2024, 3, 1)), (loaded.GetProjectId(), loaded.Screening.Recipient.ID, loaded.Screening.Transplant1.ID, loaded.Screening.Transplant1.TransplantationDate));
        Assert.Equal(3, loaded.Logging.ProjectLogs.Count);
        Assert.Equal(LogActionDetailsDict[LogAction.NewProject].Item1, loaded.Logging.ProjectLogs[0].LogItem.Action);
        Assert.True(traceLogService.VerifyLogs(loaded.Logging.ProjectLogs));
    }

    // The first open takes the project's lock; a second open finds it and gets the project
    // read-only, until the lock is older than a day and is removed as the program does at start.
    [Fact]
    public async Task LockedProjectOpensReadOnlyUntilItsLockHasExpired()
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        await WriteAsSaved(project);
        var repository = new ProjectRepository();

        var first = await repository.LoadFromPath(ProjectPath);
        var second = await repository.LoadFromPath(ProjectPath);
        bool removedWhileLive = await repository.RemoveInactiveLockIfExpired(ProjectPath);
        File.SetLastWriteTimeUtc(Path.Combine(folder, ".P1"), DateTime.UtcNow.AddDays(-2));
        bool removedOnceExpired = await repository.RemoveInactiveLockIfExpired(ProjectPath);
        var third = await repository.LoadFromPath(ProjectPath);

        Assert.Equal((true, false, true), (first.SaveMode, second.SaveMode, third.SaveMode));
        Assert.True(second.IsValid);
        Assert.Equal((false, true), (removedWhileLive, removedOnceExpired));
    }

    // A project written before projects carried a log is flagged for migration; migrated as
    // ProjectManagementService does it (a copy, the new version, the migration log entry, saved
    // over the old file), it opens again in the current format with that entry.
    [Fact]
    public async Task OlderProjectFileIsMigratedAndOpensInTheCurrentFormat()
    {
        var project = new ProjectSO();
        project.SetProjectId("P1");
        var legacyProject = JObject.FromObject(project);
        legacyProject.Remove(nameof(ProjectSO.Logging));
        await FileService.WriteEncryptAtomic(legacyProject.ToString(), ProjectPath);
        var repository = new ProjectRepository();

        var (loaded, _, saveMode, _, isMigratable) = await repository.LoadFromPath(ProjectPath);
        Assert.Equal((true, true), (saveMode, isMigratable));
        var migratedProject = JsonConvert.DeserializeObject<ProjectSO>(JsonConvert.SerializeObject(loaded));
        migratedProject.Logging ??= new ZALMERA.Model.LogModels.Logging();
        migratedProject.UpdateApplicationVersion(new Version(2, 1));
        traceLogService.CreateInitialProjectLog(new ProjectLog(LogAction.ProjectMigratedFromV1ToV2), migratedProject, logUser);
        await WriteAsSaved(migratedProject);

        var reopened = await repository.LoadFromPath(ProjectPath);

        Assert.Equal((true, false), (reopened.IsValid, reopened.IsMigratable));
        Assert.Equal(("P1", new Version(2, 1)), (reopened.Project.GetProjectId(), reopened.Project.ProjectDetails.LastSavedApplicationVersion));
        Assert.Equal(LogActionDetailsDict[LogAction.ProjectMigratedFromV1ToV2].Item1, Assert.Single(reopened.Project.Logging.ProjectLogs).LogItem.Action);
    }

    // The comment form of the shipped edition takes plain text; an empty comment or another character is refused.
    [Theory]
    [InlineData("Biopsy planned next week.", true)]
    [InlineData("a<b", false)]
    [InlineData("", false)]
    public void ProjectCommentFormAcceptsPlainTextOnly(string comment, bool canSubmit)
    {
        RegexProvider.Initialize(new IVDRRegexStrings());

        Assert.Equal(canSubmit, new ProjectCommentViewModel(comment).CanSubmit);
    }
}
