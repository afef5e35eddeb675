using System;

namespace HybridAuth
{
    /// <summary>
    /// In-memory singleton: caches the current session on first use and
    /// provides a single, consistent way to query/end it.
    /// </summary>
    public static class AppSession
    {
       /// <summary>
       /// This is raised only when HasMeaningfulChange reports a difference, not on every reload.
       /// </summary>
       public static event Action<SessionContext> SessionChanged;
        /// <summary>
        /// The current session, or null when there isn't one.
        /// Initialize / Touch / EndSession are the only things that
        /// mutate this.
        /// </summary>
        public static SessionContext CurrentSession { get; private set; }

        public static bool IsAuthenticated => CurrentSession != null;

        /// <summary>
        /// Call once at app start, and after a successful login.
        /// </summary>
        public static void Initialize()
        {
            var before = CurrentSession;
            // Loading also removes an expired session file, as a side effect of
            // TryGetActiveSession.
            CurrentSession = SessionService.TryGetActiveSession();

            if (HasMeaningfulChange(before, CurrentSession))
                SessionChanged?.Invoke(CurrentSession);

            if (CurrentSession != null)
            {
                Console.WriteLine($"[AppSession] Session loaded for user: {CurrentSession.Username}");
            }
            else
            {
                Console.WriteLine("[AppSession] No active session found.");
            }
        }

        /// <summary>
        /// Call on explicit logout. Destroys the session file AND clears the
        /// cached copy, so nothing can accidentally resurrect it.
        /// </summary>
        public static void EndSession()
        {
            // The file is deleted before the cache is cleared, so a concurrent Initialize cannot
            // reload it.
            SessionService.DestroySession();
            var before = CurrentSession;
            CurrentSession = null;
            if (HasMeaningfulChange(before, CurrentSession))
                SessionChanged?.Invoke(null);
            Console.WriteLine("[AppSession] Session ended.");
        }

        /// <summary>
        /// Call this on user activity (e.g. an idle timer reset, or a form being
        /// submitted) to extend the session.
        /// Returns false if it couldn't and the session should be treated as expired.
        /// </summary>
        public static bool Touch()
        {
            var ok = SessionService.UpdateLastActivity();
            if (ok)
            {
                var before = CurrentSession;
                // This re-reads the file so the cache reflects the activity time just written.
                CurrentSession = SessionService.TryGetActiveSession();
                if (HasMeaningfulChange(before, CurrentSession))
                    SessionChanged?.Invoke(CurrentSession);
            }
            // False means either the lock timed out or there was no valid session; callers cannot
            // tell which.
            return ok;
        }

        // A change of revision, user or authentication method counts as a new session.
        private static bool HasMeaningfulChange(SessionContext a, SessionContext b)
        {
            // Two nulls count as unchanged, so ending an already empty session raises no event.
            if (a == null && b == null) return false;
            if (a == null || b == null) return true;
            // Activity-only updates leave these fields unchanged and so raise no event.
            return a.Revision != b.Revision
                || !StringComparer.Ordinal.Equals(a.Username, b.Username)
                || !StringComparer.Ordinal.Equals(a.AuthenticationMethod, b.AuthenticationMethod);
        }
    }
}
