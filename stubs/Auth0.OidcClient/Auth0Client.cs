// Stand-in for the Auth0 sign-in client (Auth0.OidcClient), which no package registry serves here.
// It keeps only the members HybridAuth and the application call, and hands the sign-in and sign-out
// to Duende's OidcClient against the tenant at https://<Domain>.
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        public string Domain { get; set; }
        public string ClientId { get; set; }
        public string Scope { get; set; }
        public string RedirectUri { get; set; }
        public string PostLogoutRedirectUri { get; set; }
        public IBrowser Browser { get; set; }
    }

    public class Auth0Client
    {
        private readonly Duende.IdentityModel.OidcClient.OidcClient _oidcClient;

        public Auth0Client(Auth0ClientOptions options)
        {
            _oidcClient = new Duende.IdentityModel.OidcClient.OidcClient(new OidcClientOptions
            {
                Authority = "https://" + options.Domain,
                ClientId = options.ClientId,
                Scope = options.Scope,
                RedirectUri = options.RedirectUri,
                PostLogoutRedirectUri = options.PostLogoutRedirectUri,
                Browser = options.Browser
            });
        }

        public Task<LoginResult> LoginAsync()
            => _oidcClient.LoginAsync(new LoginRequest());

        public Task LogoutAsync()
            => _oidcClient.LogoutAsync(new LogoutRequest());
    }
}
