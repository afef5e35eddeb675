namespace HybridAuth.Registery;

/// <summary>
/// Process-wide registry; its setter allows swapping the instance, for example in tests.
/// </summary>
public static class AuthProviders
{
    // Public accessor for the singleton instance
    public static IAuthProviderRegistry Registry { get; set; } = new AuthProviderRegistry();

    // Optional helper for consistency
    public static void Register(Interfaces.IExternalAuthProvider p) => Registry.Register(p);
}
