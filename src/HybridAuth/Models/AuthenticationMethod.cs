namespace HybridAuth.Models;

/// <summary>
/// The name a provider is registered under and a session records; Windows sessions (local password)
/// have no provider.
/// </summary>
public enum AuthenticationMethod
{
    Windows,
    Cloud
}
