namespace HybridAuth.Models;

using System;

/// <summary>
/// The failed-attempt count and lock time kept (as JSON) in the login attempts file and shared by
/// the login, change-password and forgot-password views.
/// </summary>
public class LoginAttemptContext
{
    public int FailedAttempts { get; set; }

    public DateTime? LoginLockedTimeUtc { get; set; }

    public LoginAttemptContext()
    {
    }

    public LoginAttemptContext(int failedAttempts)
    {
        FailedAttempts = failedAttempts;
    }

    public LoginAttemptContext(int failedAttempts, DateTime loginLockedTimeUtc)
    {
        FailedAttempts = failedAttempts;
        LoginLockedTimeUtc = loginLockedTimeUtc;
    }

    public void IncrementFailedAttempts() => FailedAttempts++;

    public void SetLockout() => LoginLockedTimeUtc = DateTime.UtcNow;

    public void ClearLockout()
    {
        FailedAttempts = 0;
        LoginLockedTimeUtc = null;
    }

    /// <summary>
    /// Local time at which the lock ends, or null when not locked.
    /// </summary>
    public DateTime? GetUnlockTime() => LoginLockedTimeUtc?.Add(SettingsProvider.LockoutDuration).ToLocalTime();
}
