namespace HybridAuth.Models;

using System;

/// <summary>
/// The password record kept, DPAPI-protected, in the credential store for one Windows SID.
/// </summary>
public class PasswordRecordV1
{
    public string Sid { get; set; }
    public string Salt { get; set; }
    public string Hash { get; set; }
    public string RecoveryKey { get; set; }
    public int Iterations { get; set; } = 100_000;
    public DateTime CreatedUtc { get; set; } = DateTime.UtcNow;
}
