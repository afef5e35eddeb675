namespace HybridAuth.Models;

using System;

/// <summary>
/// The settings SettingsProvider.Initialize fixes for the rest of the process.
/// </summary>
public sealed record AppSettingsSnapshot(
    string ApplicationName,
    string AppDataPath,
    string PreferredMode,
    string SessionFileFullPath,
    string KeyFileFullPath,
    string LoginAttemptsFileFullPath,
    TimeSpan LoginTimeout,
    TimeSpan SessionIdle,
    TimeSpan SessionHeartbeat,
    int MaxFailedLoginAttempts,
    TimeSpan LockoutDuration);
