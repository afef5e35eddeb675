using Newtonsoft.Json;
using Xunit;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Services;
using static ZALMERA.Traceability.Models.Constants.ActionDetailTypes;

namespace ZALMERA.Tests.Traceability;

public class TraceabilityTests
{
    private readonly TraceLogService traceLogService = new();
    private readonly LogUser logUser = VerificationTesting.CreateNewLogUser();

    private ProjectSO CreateProjectWithThreeChanges()
    {
        var project = new ProjectSO();
        traceLogService.CreateInitialProjectLog(new ProjectLog(LogAction.NewProject), project, logUser);
        traceLogService.AddLog(new TimepointLog(LogAction.TimepointCreated, "T1"), project, logUser);
        traceLogService.AddLog(new SampleLog(LogAction.SampleAdded, "T1", "S1"), project, logUser);
        traceLogService.AddLog(new MarkerLog(LogAction.SampleUpdated, "T1", "S1", "Marker4", false), project, logUser);
        return project;
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void ProjectLogVerifiesUntilAnEntryIsChanged(bool changeAnEntry, bool valid)
    {
        var project = CreateProjectWithThreeChanges();
        var logs = project.Logging.ProjectLogs;
        Assert.Equal(4, logs.Count);
        Assert.Equal("Marker4 set to unselected in sample: 'S1' in timepoint: 'T1'.", logs[3].LogItem.Details);

        if (changeAnEntry)
        {
            logs[1].LogItem.Details = "Timepoint: 'T2' created.";
        }

        Assert.Equal(valid, traceLogService.VerifyLogs(logs));
        Assert.Equal(valid, VerificationTesting.VerifyLogs(logs));

        // The next change checks the chain first and keeps the result on the project.
        traceLogService.AddLog(new TimepointLog(LogAction.TimepointLocked, "T1"), project, logUser);
        Assert.Equal(valid, project.Logging.ValidationState.IsValid);
    }

    [Fact]
    public void ChainSurvivesTheProjectFile()
    {
        var project = CreateProjectWithThreeChanges();

        var stored = JsonConvert.DeserializeObject<List<LogEntry>>(JsonConvert.SerializeObject(project.Logging.ProjectLogs));

        Assert.True(traceLogService.VerifyLogs(stored));
    }

    [Fact]
    public void ProjectWithoutLogStartsOneAndIsMarkedUnverified()
    {
        var project = new ProjectSO();

        traceLogService.AddLog(new TimepointLog(LogAction.TimepointCreated, "T1"), project, logUser);

        Assert.Equal(new[] { "New Project", "Timepoint Created" }, project.Logging.ProjectLogs.Select(entry => entry.LogItem.Action));
        Assert.False(project.Logging.ValidationState.IsValid);
        Assert.True(traceLogService.VerifyLogs(project.Logging.ProjectLogs));
    }
}
