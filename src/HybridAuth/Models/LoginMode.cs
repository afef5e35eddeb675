namespace HybridAuth.Models;

/// <summary>
/// Which login tab opens first: Offline is the local password (tab 0), Online the cloud provider
/// (tab 1).
/// </summary>
public enum LoginMode
{
    Offline,
    Online
}
