using HybridAuth;
using HybridAuth.Models;
using HybridAuth.Services;
using Xunit;

namespace ZALMERA.Tests.Auth;

public class AuthTests
{
    static AuthTests()
    {
        // Settings are set once per process, as the entry point does. A rooted application name
        // puts the session and attempt files under the temporary folder instead of the user's.
        SettingsProvider.Initialize(Path.Combine(Path.GetTempPath(), "ZALMERA.Tests.HybridAuth"), null, LoginMode.Offline.ToString(),
            TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(15), TimeSpan.FromSeconds(10));
    }

    [Theory]
    [InlineData("Abcdefg1", true, "")]
    [InlineData("Ab1!", false, "at least 8 characters")]
    [InlineData("abcdefg1", false, "at least three of the following types")]
    public void PasswordNeedsEightCharactersOfThreeKinds(string password, bool valid, string message)
    {
        Assert.Equal(valid, PasswordValidator.IsValid(password, out var errorMessage));
        Assert.Contains(message, errorMessage);
    }

    [Fact]
    public void FifthFailedAttemptLocksTheLogin()
    {
        var context = new LoginAttemptContext();
        for (var attempt = 1; attempt <= 5; attempt++)
        {
            Assert.False(LoginAttemptService.CheckIfNumberOfFailedAttemptsExceeded(context));
            context.IncrementFailedAttempts();
        }
        Assert.True(LoginAttemptService.CheckIfNumberOfFailedAttemptsExceeded(context));
    }

    [Theory]
    [InlineData(4, false)]
    [InlineData(6, true)]
    public void LockoutEndsFiveMinutesAfterItStarted(int minutesAgo, bool ended)
    {
        var context = new LoginAttemptContext(5, DateTime.UtcNow.AddMinutes(-minutesAgo));

        Assert.Equal(ended, LoginAttemptService.CheckIfLockoutDurationExceeded(context));
    }

    [Fact]
    public async Task LockedLoginReportsTheUnlockTime()
    {
        var context = new LoginAttemptContext(5, DateTime.UtcNow);

        var (message, locked) = await LoginAttemptService.IsLoginLocked(context, "S-1-5-21-1");

        Assert.True(locked);
        Assert.Equal("Too many failed attempts. Login is locked until " + context.GetUnlockTime(), message);
    }

    [Fact]
    public void RecoveryKeyIsEightGroupsOfFourHexDigits()
    {
        var key = RecoveryKeyService.GenerateRecoveryKey();

        Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){7}$", key);
        Assert.NotEqual(key, RecoveryKeyService.GenerateRecoveryKey());
    }

    [Fact]
    public void UnreadableSessionFileIsDestroyedAndNobodyIsSignedIn()
    {
        File.WriteAllText(SettingsProvider.SessionFileFullPath, "not a session");

        AppSession.Initialize();

        Assert.False(AppSession.IsAuthenticated);
        Assert.Null(SessionService.TryGetActiveSession());
        Assert.False(File.Exists(SettingsProvider.SessionFileFullPath));
    }
}
