using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Xunit;

namespace ZALMERA.Tests.Migration;

public class MigrationTests
{
    private static (string home, string oldConfig, string newConfig) PrepareHome()
    {
        var home = Directory.CreateTempSubdirectory("zalmera-migration").FullName;
        var oldConfig = Path.Combine(home, "ZalmeraSolidOrgans", "Config", "App.Config");
        var newConfig = Path.Combine(home, "ZalmeraSolidOrgans", "IVDR", "Config", "App.Config");
        Directory.CreateDirectory(Path.GetDirectoryName(oldConfig)!);
        File.WriteAllText(oldConfig, "<configuration>old</configuration>");
        return (home, oldConfig, newConfig);
    }

    private static int RunMigration(string localAppData)
    {
        var dll = Path.Combine(AppContext.BaseDirectory, "MigrationSO.dll");
        var psi = new ProcessStartInfo("dotnet", $"\"{dll}\"") { UseShellExecute = false, RedirectStandardOutput = true };
        psi.Environment["XDG_DATA_HOME"] = localAppData;
        using var process = Process.Start(psi)!;
        process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return process.ExitCode;
    }

    [Fact]
    public void CopiesOldConfigIntoIvdrFolder()
    {
        var (home, _, newConfig) = PrepareHome();

        Assert.Equal(0, RunMigration(home));

        Assert.Equal("<configuration>old</configuration>", File.ReadAllText(newConfig));
    }

    [Fact]
    public void KeepsExistingIvdrConfig()
    {
        var (home, _, newConfig) = PrepareHome();
        Directory.CreateDirectory(Path.GetDirectoryName(newConfig)!);
        File.WriteAllText(newConfig, "<configuration>new</configuration>");

        Assert.Equal(0, RunMigration(home));

        Assert.Equal("<configuration>new</configuration>", File.ReadAllText(newConfig));
    }

    // schtasks takes the start time as HH:mm with a colon under every culture; a schtasks.exe put first
    // on PATH records what the scheduler passes it.
    [Fact]
    public void UninstallTaskStartTimeKeepsItsColonUnderAnyCulture()
    {
        var folder = Directory.CreateTempSubdirectory("zalmera-schtasks").FullName;
        var arguments = Path.Combine(folder, "arguments.txt");
        var schtasks = Path.Combine(folder, "schtasks.exe");
        File.WriteAllText(schtasks, $"#!/bin/sh\necho \"$@\" >> \"{arguments}\"\n");
        File.SetUnixFileMode(schtasks, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        var path = Environment.GetEnvironmentVariable("PATH");
        var culture = CultureInfo.CurrentCulture;
        try
        {
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            CultureInfo.CurrentCulture = new CultureInfo("fi-FI");
            typeof(MigrationSO.UninstallScheduler).GetMethod("CreateScheduledTask", BindingFlags.NonPublic | BindingFlags.Static)!
                .Invoke(null, ["{1D70152D-6B1E-442F-8B20-4BEA85C420B6}", 1]);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
            CultureInfo.CurrentCulture = culture;
        }

        Assert.Matches(@"/st \d\d:\d\d ", File.ReadLines(arguments).First());
    }
}
