/*
 * Extends ApplicationConfiguration with the same timing and Auth0 string settings as
 * ApplicationConfigurationChimPlus, minus the redirect and post-logout redirect URIs. Each
 * property only stores and returns its text, without parsing or checks.
 */
namespace ZALMERA.Model
{
    public class ApplicationConfigurationSO : ApplicationConfiguration
    {
        private string _HybridAuthRuntimeLoginTimeoutSeconds;
        private string _HybridAuthRuntimeSessionIdleMinutes;
        private string _HybridAuthRuntimeSessionHeartbeatSeconds;
        /// <summary>
        /// The enable flag is a string, not a bool, so how values such as "true" or an empty string
        /// are read is up to the caller.
        /// </summary>
        private string _Auth0Enabled;
        private string _Auth0Domain;
        private string _Auth0ClientId;
        /// <summary>
        /// A null or non-numeric port string is kept unchanged.
        /// </summary>
        private string _Auth0LoopbackPort;

        public string HybridAuthRuntimeLoginTimeoutSeconds { get => _HybridAuthRuntimeLoginTimeoutSeconds; set => _HybridAuthRuntimeLoginTimeoutSeconds = value; }
        public string HybridAuthRuntimeSessionIdleMinutes { get => _HybridAuthRuntimeSessionIdleMinutes; set => _HybridAuthRuntimeSessionIdleMinutes = value; }
        public string HybridAuthRuntimeSessionHeartbeatSeconds { get => _HybridAuthRuntimeSessionHeartbeatSeconds; set => _HybridAuthRuntimeSessionHeartbeatSeconds = value; }
        public string Auth0Enabled { get => _Auth0Enabled; set => _Auth0Enabled = value; }
        public string Auth0Domain { get => _Auth0Domain; set => _Auth0Domain = value; }
        public string Auth0ClientId { get => _Auth0ClientId; set => _Auth0ClientId = value; }
        public string Auth0LoopbackPort { get => _Auth0LoopbackPort; set => _Auth0LoopbackPort = value; }
    }
}
