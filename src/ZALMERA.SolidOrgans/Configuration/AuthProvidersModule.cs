/*
 * Reads the Auth0 settings from the application configuration and, when Auth0Enabled parses as
 * true, registers an Auth0 login provider in the registry. A missing or unparsable Auth0Enabled
 * throws InvalidOperationException, as does a missing domain or client ID when enabled. A false
 * value returns without registering anything. The Auth0 client uses a loopback browser whose
 * redirect URI serves both login and logout.
 */
using System;
using Auth0.OidcClient;
using HybridAuth.Browser;
using HybridAuth.Provider.Auth0;
using HybridAuth.Registery;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.Configuration;

public static class AuthProvidersModule
{
    public static void Register(
        IAuthProviderRegistry reg,
        ApplicationConfigurationSO appConfig)
    {

        if (string.IsNullOrWhiteSpace(appConfig.Auth0Enabled))
            throw new InvalidOperationException(
                "Missing required configuration value: 'Auth0Enabled'.");
        // "True" or "false" in any letter case parses; values such as "1" or "yes" fail and throw.
        if (!bool.TryParse(appConfig.Auth0Enabled, out var enabled))
            throw new InvalidOperationException(
                $"Invalid boolean for configuration value 'Auth0Enabled': '{appConfig.Auth0Enabled}'");
        if (!enabled) return;

        RequireNotEmpty(appConfig.Auth0Domain, "Auth0Domain");
        RequireNotEmpty(appConfig.Auth0ClientId, "Auth0ClientId");

        // Build auth0 client options
        if (!int.TryParse(appConfig.Auth0LoopbackPort, out var loopbackPort))
            loopbackPort = 53135;

        // A missing or non-numeric port, such as an empty string, has already fallen back to 53135
        // before the browser is built.
        var loopback = new LoopbackBrowser(loopbackPort);
        var redirectUri = loopback.RedirectUri;

        var auth0Client = new Auth0Client(new Auth0ClientOptions
        {
            Domain = appConfig.Auth0Domain,
            ClientId = appConfig.Auth0ClientId,
            Scope = "openid profile email offline_access",
            RedirectUri = redirectUri,   // client needs this
            PostLogoutRedirectUri = redirectUri,
            Browser = loopback
        });

        // Register Auth0 flow
        reg.Register(new Auth0Provider(auth0Client, appConfig.Auth0Domain));

    }

    private static void RequireNotEmpty(string value, string name)
    {
        // Null, empty and whitespace-only values all count as missing.
        if (string.IsNullOrWhiteSpace(value))
            throw new InvalidOperationException(
                $"Missing required configuration value: '{name}'.");
    }
}
