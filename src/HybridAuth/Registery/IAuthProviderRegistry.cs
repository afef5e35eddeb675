namespace HybridAuth.Registery;

using HybridAuth.Interfaces;

public interface IAuthProviderRegistry
{
    void Register(IExternalAuthProvider provider);
    bool TryGet(string name, out IExternalAuthProvider provider);
}
