/*
 * Extends ApplicationConfiguration with string settings for login timeout, session idle time and
 * heartbeat interval, plus an Auth0 setup: enable flag, domain, client ID, redirect and
 * post-logout redirect URIs, and a loopback port. Each property only stores and returns its text,
 * so callers must parse numbers, flags and URIs themselves.
 */
namespace ZALMERA.Model
{
    public class ApplicationConfigurationChimPlus : ApplicationConfiguration
    {
        /// <summary>
        /// The unit of each timing value shows only in its name (seconds or minutes); a null or
        /// non-numeric string reaches callers as it is.
        /// </summary>
        private string _HybridAuthRuntimeLoginTimeoutSeconds;
        private string _HybridAuthRuntimeSessionIdleMinutes;
        private string _HybridAuthRuntimeSessionHeartbeatSeconds;
        private string _Auth0Enabled;
        private string _Auth0Domain;
        private string _Auth0ClientId;
        private string _Auth0RedirectUri;
        private string _Auth0PostLogoutRedirectUri;
        /// <summary>
        /// The port is kept as text, and no range check is made here.
        /// </summary>
        private string _Auth0LoopbackPort;

        public string HybridAuthRuntimeLoginTimeoutSeconds { get => _HybridAuthRuntimeLoginTimeoutSeconds; set => _HybridAuthRuntimeLoginTimeoutSeconds = value; }
        public string HybridAuthRuntimeSessionIdleMinutes { get => _HybridAuthRuntimeSessionIdleMinutes; set => _HybridAuthRuntimeSessionIdleMinutes = value; }
        public string HybridAuthRuntimeSessionHeartbeatSeconds { get => _HybridAuthRuntimeSessionHeartbeatSeconds; set => _HybridAuthRuntimeSessionHeartbeatSeconds = value; }
        public string Auth0Enabled { get => _Auth0Enabled; set => _Auth0Enabled = value; }
        public string Auth0Domain { get => _Auth0Domain; set => _Auth0Domain = value; }
        public string Auth0ClientId { get => _Auth0ClientId; set => _Auth0ClientId = value; }
        public string Auth0RedirectUri { get => _Auth0RedirectUri; set => _Auth0RedirectUri = value; }
        public string Auth0PostLogoutRedirectUri { get => _Auth0PostLogoutRedirectUri; set => _Auth0PostLogoutRedirectUri = value; }
        public string Auth0LoopbackPort { get => _Auth0LoopbackPort; set => _Auth0LoopbackPort = value; }
    }
}
