/*
 * Maps provider names to providers. Each provider is keyed by the string form of its Name, and
 * keys are compared case-insensitively.
 */
namespace HybridAuth.Registery;

using System;
using System.Collections.Concurrent;
using HybridAuth.Interfaces;
using HybridAuth.Models;
using HybridAuth.Provider.Auth0;

public sealed class AuthProviderRegistry : IAuthProviderRegistry
{
    private readonly ConcurrentDictionary<string, IExternalAuthProvider> _map =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Registering a second provider with the same Name replaces the first.
    /// </summary>
    public void Register(IExternalAuthProvider provider)
        => _map[provider.Name.ToString()] = provider;

    public bool TryGet(string name, out IExternalAuthProvider provider)
        => _map.TryGetValue(name, out provider);
}
