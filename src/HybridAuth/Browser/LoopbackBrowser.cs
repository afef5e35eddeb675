namespace HybridAuth.Browser;

using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Duende.IdentityModel.OidcClient.Browser;

/// <summary>
/// Opens the sign-in page in the system browser and waits on http://127.0.0.1:&lt;port&gt;/ for
/// the identity provider to redirect back; the callback URL is the result.
/// </summary>
public sealed class LoopbackBrowser : IBrowser
{
    private readonly int _port;

    public LoopbackBrowser(int port)
    {
        _port = port;
    }

    public string RedirectUri => $"http://127.0.0.1:{_port}/";

    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add(RedirectUri);
        listener.Start();

        Process.Start(new ProcessStartInfo(options.StartUrl) { UseShellExecute = true });

        var contextTask = listener.GetContextAsync();
        var completed = await Task.WhenAny(contextTask, Task.Delay(options.Timeout, cancellationToken));
        if (completed != contextTask)
        {
            return new BrowserResult
            {
                ResultType = cancellationToken.IsCancellationRequested ? BrowserResultType.UserCancel : BrowserResultType.Timeout
            };
        }

        var context = await contextTask;
        var page = Encoding.UTF8.GetBytes("<html><body>You can close this window and return to the application.</body></html>");
        context.Response.ContentType = "text/html; charset=utf-8";
        context.Response.ContentLength64 = page.Length;
        await context.Response.OutputStream.WriteAsync(page, 0, page.Length);
        context.Response.Close();

        return new BrowserResult
        {
            ResultType = BrowserResultType.Success,
            Response = context.Request.Url.ToString()
        };
    }
}
