/*
 * Provides static helpers that read the current authentication session and turn it into a log
 * user. TryGetLogUserFromSession chains the others: it checks for an active session, then fetches
 * the current session, then maps it to a LogUser.
 */
using HybridAuth.Provider;
using ZALMERA.Model.LogModels;
using ZALMERA.SolidOrgans.Extensions;
using System.Windows;
using HybridAuth;

namespace ZALMERA.SolidOrgans.Session
{
	public static class ApplicationSessionContext
	{
		public static string	GetSessionUserName()
		{
			SessionContext? session = HybridAuthEntryPoint.LoginManager.GetCurrentSession();

			// Both a missing session and a session with a null username give "Unknown user".
			return session != null
				? session.Username ?? "Unknown user"
				: "Unknown user";
		}

		public static bool CheckIfSessionIsActive()
		{
			SessionContext? session = SessionService.TryGetActiveSession();
			// The login manager is asked to authenticate only when no active session is found. If
			// that also fails, the whole application shuts down and false is returned.
			if (session is null && HybridAuthEntryPoint.LoginManager.EnsureAuthenticated() is false)
			{
				Application.Current.Shutdown();
				return false;
			}

			return true;
		}

		public static SessionContext GetCurrentSession()
		{
			SessionContext session = HybridAuthEntryPoint.LoginManager.GetCurrentSession();

			return session;
		}

		public static LogUser InitializeLogUser(SessionContext session)
		{
			LogUser mappedLogUser = session.MapSessionToLogUser();

			return mappedLogUser;
		}


		public static bool TryGetLogUserFromSession(out LogUser? logUser)
		{
			if (CheckIfSessionIsActive() is false)
			{
				logUser = null;
				return false;
			}

			var session = GetCurrentSession();

			// Checked again because the activity check and GetCurrentSession query different
			// sources.
			if (session is null)
			{
				logUser = null;
				return false;
			}

			logUser = InitializeLogUser(session);

			return true;
		}
	}
}
