/*
 * Tracks failed logins and lockouts for a Windows user in the encrypted attempts file at
 * SettingsProvider.LoginAttemptsFileFullPath. CreateLoginAttemptContextAsync loads the
 * LoginAttemptContext and creates the file first when it is missing. The lockout helpers compare
 * the context with MaxFailedLoginAttempts and LockoutDuration, and every write replaces the whole
 * file through LoginAttemptFileManagementService. Write failures of any kind reach callers as
 * JsonException. Callers keep the returned context and pass it back in; IsLoginLocked updates that
 * context and rewrites the file when a lockout has expired.
 */
namespace HybridAuth.Services;

using HybridAuth.Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

internal static class LoginAttemptService
{
    /// <summary>
    /// The comparison is inclusive: with a maximum of 5, the fifth failure already counts as
    /// exceeded.
    /// </summary>
    public static bool CheckIfNumberOfFailedAttemptsExceeded(LoginAttemptContext loginAttemptContext) => loginAttemptContext.FailedAttempts >= SettingsProvider.MaxFailedLoginAttempts;
    public async static Task<LoginAttemptContext> CreateLoginAttemptContextAsync(string windowsSid)
    {
        if (string.IsNullOrWhiteSpace(windowsSid))
            throw new ArgumentNullException(nameof(windowsSid), "Cannot read login attempts file because the windows SID is missing.");

        string? readFile;
        if (CheckIfFileExists(SettingsProvider.LoginAttemptsFileFullPath) == false)
        {
            // If a valid hash exist on user but there is no login attempts file, we set it to the maximum allowed login attempts.
            if (AuthenticationServiceV1.UserHasPassword(windowsSid))
            {
                await SetFailedAttemptsExceededFile(SettingsProvider.MaxFailedLoginAttempts, windowsSid);
                // Both branches write the file and then read it back, so every path ends in the
                // same read and parse below.
                readFile = LoginAttemptFileManagementService.ReadFromFile(SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
            }
            else
            {
                // Users without a password start from a default LoginAttemptContext.
                await SetNoAttemptsFile(windowsSid);
                readFile = LoginAttemptFileManagementService.ReadFromFile(SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
            }
        }
        else
        {
            readFile = LoginAttemptFileManagementService.ReadFromFile(SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
        }
        
        LoginAttemptContext? currentLoginAttemptContext;
        try
        {
            // Empty content throws inside the try and is rethrown wrapped as a deserialize
            // failure. A JSON literal null deserializes to null and is caught by the check on
            // return instead.
            currentLoginAttemptContext = !string.IsNullOrEmpty(readFile) ? JsonConvert.DeserializeObject<LoginAttemptContext>(readFile) : throw new JsonException("Login attempt context file is empty.");
        }
        catch (Exception ex)
        {
            throw new JsonException("Failed to deserialize login attempt context file.", ex);
        }
        return currentLoginAttemptContext ?? throw new JsonException("Login attempt context file is empty.");
    }
    public static bool CheckIfFileExists(string filePath) => LoginAttemptFileManagementService.CheckIfFileExists(filePath);
    public async static Task SetFailedAttemptsExceededFile(int failedAttempts, string windowsSid)
    {
        // The count is written together with the current UTC time, whereas
        // UpdateNrOfFailedAttemptsInFile writes the count alone.
        var serializedValue = JsonConvert.SerializeObject(new LoginAttemptContext(failedAttempts, DateTime.UtcNow));
        try
        {
            await LoginAttemptFileManagementService.WriteEncryptToFileAtomic(serializedValue, SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
        }
        catch (Exception ex)
        {
            // Any write failure, including IOException and UnauthorizedAccessException, is
            // rewrapped as JsonException.
            throw new JsonException("Failed to write login attempt context file.", ex);
        }
    }
    public async static Task SetNoAttemptsFile(string windowsSid)
    {
        var serializedValue = JsonConvert.SerializeObject(new LoginAttemptContext());
        try
        {
            await LoginAttemptFileManagementService.WriteEncryptToFileAtomic(serializedValue, SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
        }
        catch (Exception ex)
        {
            throw new JsonException("Failed to write login attempt context file.", ex);
        }
    }
    public async static Task UpdateNrOfFailedAttemptsInFile(int nrOfFailedAttempts, string windowsSid)
    {
        var serializedValue = JsonConvert.SerializeObject(new LoginAttemptContext(nrOfFailedAttempts));
        try
        {
            await LoginAttemptFileManagementService.WriteEncryptToFileAtomic(serializedValue, SettingsProvider.LoginAttemptsFileFullPath, windowsSid);
        }
        catch (Exception ex)
        {
            throw new JsonException("Failed to write login attempt context file.", ex);
        }
    }
    public static bool CheckIfLockoutDurationExceeded(LoginAttemptContext loginAttemptContext)
    {
        if (loginAttemptContext.LoginLockedTimeUtc == null)
        {
            return false;
        }
        var elapsedTimeSinceLocked = DateTime.UtcNow - loginAttemptContext.LoginLockedTimeUtc.Value;
        // The comparison is strictly greater. Locked at 10:00 with a 15-minute duration, 10:15:00
        // still counts as locked and 10:15:01 does not.
        return elapsedTimeSinceLocked > SettingsProvider.LockoutDuration;
    }
    
    public async static Task StartLoginFailed(LoginAttemptContext loginAttemptContext, string sid)
    { 
        // The lockout is set on the in-memory context. The file records the maximum count
        // regardless of the context's own count.
        loginAttemptContext.SetLockout();    
        await LoginAttemptService.SetFailedAttemptsExceededFile(SettingsProvider.MaxFailedLoginAttempts, sid);
    }

    public async static Task<bool> CheckIfLockoutCanBeLiftedAsync(LoginAttemptContext loginAttemptContext, string sid)
    {
        if (LoginAttemptService.CheckIfLockoutDurationExceeded(loginAttemptContext))
        {
            // An expired lockout resets the file to a default context before reporting true.
            await LoginAttemptService.SetNoAttemptsFile(sid);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns (message, isLocked). A context with no lock time is reported as unlocked whatever
    /// its failure count.
    /// </summary>
    public async static Task<(string,bool)> IsLoginLocked(LoginAttemptContext CurrentLoginAttemptContext, string windowsSid)
    {
        if (CurrentLoginAttemptContext.LoginLockedTimeUtc != null)
        {
            if(await LoginAttemptService.CheckIfLockoutCanBeLiftedAsync(CurrentLoginAttemptContext, windowsSid) == false)
            {
                return ($"{"Too many failed attempts. Login is locked until "}{CurrentLoginAttemptContext.GetUnlockTime()}", true);
            }
            else
            {
                // The lift check has already reset the file; this clears the caller's in-memory
                // copy to match.
                CurrentLoginAttemptContext.ClearLockout();
                return (string.Empty, false);
            }
        }
        return (string.Empty, false);
    }
    /// <summary>
    /// Returns (message, isValid). Here true means the context is usable, the opposite sense of the
    /// flag from IsLoginLocked.
    /// </summary>
    public static (string,bool) ValidateLoginAttemptContext(LoginAttemptContext CurrentLoginAttemptContext)
    {
        if (CurrentLoginAttemptContext == null)
        {
            return ("Login attempt context is not available.", false);
        }
        return (string.Empty, true);
    }
}
