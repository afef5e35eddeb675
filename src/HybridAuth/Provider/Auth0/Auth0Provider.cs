/*
 * Signs the user in through an Auth0 OIDC client and turns the outcome into a true/false result
 * plus a user-facing text in LastMessage. LoginAsync first probes the configured domain with a
 * plain TCP connect to port 443. It then races the client's login against
 * SettingsProvider.LoginTimeout and maps exceptions or error results to messages. On success it
 * builds a session from the token's claims and hands it to SessionService. LastMessage is shared
 * state: it is cleared at the start of each login and then overwritten by whichever step ends that
 * login.
 */
using Auth0.OidcClient;
using Duende.IdentityModel.OidcClient;
using HybridAuth.Interfaces;
using HybridAuth.Models;
using HybridAuth.Provider.Auth0;
using System;
using System.Buffers;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace HybridAuth.Provider.Auth0;

public sealed class Auth0Provider : IExternalAuthProvider
{
    private readonly Auth0Client _client;
    /// <summary>
    /// Host name used for the reachability probe; it is trimmed at construction so stray whitespace
    /// from configuration does not break the connect.
    /// </summary>
    private readonly string _auth0Host;

    /// <summary>
    /// The registry stores providers under Name.ToString(), so this provider is found under
    /// "Cloud", the key the entry point looks up.
    /// </summary>
    public AuthenticationMethod Name => AuthenticationMethod.Cloud;
    public string? LastMessage { get; private set; }
    public Auth0Provider(Auth0Client client, string auth0Domain)
    {
        _client = client;
        // A null domain fails here instead of later, during the first reachability probe.
        _auth0Host = auth0Domain?.Trim() ?? throw new ArgumentNullException(nameof(auth0Domain));
    }
    public async Task<bool> LoginAsync()
    {
        // Cleared so that a message from an earlier attempt cannot survive into this one.
        LastMessage = null;

        if (!await IsAuth0ReachableAsync())
        {
            LastMessage = "You're offline or can't reach the login service.";
            return false;
        }

        return await ExecuteLoginWithTimeoutAsync();
    }

    public async Task LogoutAsync()
    {
        try
        {
            await _client.LogoutAsync();
        }
        catch (Exception ex)
        {
            // Logout failures are only written to the console; LastMessage is left untouched and
            // nothing is rethrown.
            LogError($"Logout error: {ex.Message}");
        }
    }

    /// <summary>
    /// Allows 1200 ms for a TCP connect to port 443. A DNS failure, a refused connection or a
    /// timeout all count as unreachable, and the interactive login is then skipped.
    /// </summary>
    private async Task<bool> IsAuth0ReachableAsync() => await CanReachHostAsync(_auth0Host, 443, 1200);

    private async Task<bool> ExecuteLoginWithTimeoutAsync()
    {
        var loginTask = _client.LoginAsync();
        var timeout = SettingsProvider.LoginTimeout;
        // WhenAny returns whichever task ends first. If the delay wins, the login is reported as
        // canceled and its eventual result is not read here.
        if (await Task.WhenAny(loginTask, Task.Delay(timeout)) != loginTask)
        {
            LastMessage = "Login was canceled before completion.";
            return false;
        }

        // The login task has already finished here; awaiting it inside ProcessLoginResultAsync
        // rethrows any fault so that it can be classified.
        return await ProcessLoginResultAsync(loginTask);
    }

    private async Task<bool> ProcessLoginResultAsync(Task<LoginResult> loginTask)
    {
        LoginResult result;

        try
        {
            result = await loginTask;
        }
        catch (Exception ex)
        {
            HandleLoginException(ex);
            return false;
        }

        if (result.IsError)
        {
            HandleLoginError(result);
            return false;
        }

        // The session is created before the success message is set, so an exception from session
        // creation propagates to the caller instead of reporting success.
        CreateUserSession(result);
        LastMessage = "Login successful!";
        return true;
    }

    private void HandleLoginException(Exception ex)
    {
        // Case order matters. An HttpRequestException with no status code means no HTTP response
        // arrived, and it is treated as offline before the server-error check. Other status codes,
        // such as 500, fall through to the default text.
        switch (ex)
        {
            case OperationCanceledException:
                LastMessage = "Login timed out. Please try again.";
                break;

            case HttpRequestException httpEx when httpEx.StatusCode is null:
                LastMessage = "You appear to be offline. Check your internet connection and try again.";
                break;

            case HttpRequestException httpEx when IsServerError(httpEx.StatusCode):
                LastMessage = "The login service is temporarily unavailable. Please try again shortly.";
                break;

            case SocketException:
                LastMessage = "No internet connection detected.";
                break;

            default:
                LastMessage = $"Unexpected login error. {ex.Message}";
                break;
        }
    }

    private void HandleLoginError(LoginResult result)
    {
        // Lowercasing lets the substring checks below match regardless of case. A null error
        // becomes empty and reaches the default message.
        string errorMsg = result.Error?.ToLowerInvariant() ?? string.Empty;
        string desc = result.ErrorDescription ?? string.Empty;

        // ✅ First: check for email verification
        if (IsEmailVerificationError(errorMsg, desc))
        {
            LastMessage = "Email verification is required. Please check your inbox for a verification email and click the link before logging in.";
            return;
        }

        // Then handle other error types
        LastMessage = errorMsg switch
        {
            var msg when IsUserCanceled(msg) => "Login was canceled. No changes were made.",
            var msg when msg.Contains("timeout") => "Login timed out. Please try again.",
            var msg when IsNetworkError(msg) => "You appear to be offline. Check your internet connection and try again.",
            var msg when IsServiceUnavailable(msg) => "The login service is temporarily unavailable. Please try again shortly.",
            _ => "Login failed due to an unexpected error."
        };
    }

    private void CreateUserSession(LoginResult result)
    {
        var userInfo = ExtractUserInfo(result);
        var session = SessionContextBuilder.CreateFromAuth0Identity(
            userInfo,
            result.IdentityToken,
            result.AccessToken
        );
        // Stored as the enum's name, here "Cloud".
        session.AuthenticationMethod = Name.ToString();
        SessionService.CreateSession(session);
    }
    /// <summary>
    /// Missing claims yield null fields. UpdatedAt is the time of this login, not a value taken
    /// from the token.
    /// </summary>
    private static Auth0UserInfo ExtractUserInfo(LoginResult result)
    {
        return new Auth0UserInfo
        {
            Sub = result.User.FindFirst("sub")?.Value,
            Name = result.User.FindFirst("name")?.Value,
            Email = result.User.FindFirst("email")?.Value,
            UpdatedAt = DateTime.UtcNow
        };
    }
    /// <summary>
    /// Only access_denied errors whose description mentions sendEmailVerification count. The error
    /// is already lowercase, and the description is compared case-insensitively.
    /// </summary>
    private static bool IsEmailVerificationError(string error, string description)
        => error.Contains("access_denied") &&
           description.Contains("api.user.sendEmailVerification", StringComparison.OrdinalIgnoreCase);

    private static bool IsUserCanceled(string error)
        => error.Contains("usercancel") || error.Contains("user_cancel") || error.Contains("canceled");

    private static bool IsNetworkError(string error)
        => error.Contains("name resolution") || error.Contains("dns") || error.Contains("network");

    private static bool IsServiceUnavailable(string error)
        => error.Contains("503") || error.Contains("service unavailable") || error.Contains("bad gateway") || error.Contains("502");

    /// <summary>
    /// Only 502, 503 and 504 count; for example, a 500 response gets the generic unexpected-error
    /// text.
    /// </summary>
    private static bool IsServerError(HttpStatusCode? statusCode)
        => statusCode is HttpStatusCode.BadGateway or HttpStatusCode.ServiceUnavailable or HttpStatusCode.GatewayTimeout;

    private static async Task<bool> CanReachHostAsync(string host, int port, int timeoutMs)
    {
        try
        {
            using var tcpClient = new TcpClient();
            var connectTask = tcpClient.ConnectAsync(host, port);
            var timeoutTask = Task.Delay(timeoutMs);

            var completed = await Task.WhenAny(connectTask, timeoutTask);
            // A connect that faults first also ends the wait, but Connected is then false, so the
            // result is false. The catch covers exceptions thrown before the await.
            return completed == connectTask && tcpClient.Connected;
        }
        catch
        {
            return false;
        }
    }

    private static void LogError(string message) => Console.WriteLine($"[Auth0Provider] {message}");
}
