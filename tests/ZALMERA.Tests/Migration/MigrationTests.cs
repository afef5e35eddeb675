using System.Diagnostics;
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
}
