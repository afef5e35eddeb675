namespace HybridAuth;

using System.Threading.Tasks;

public interface ILoginManager
{
    bool EnsureAuthenticated();
    SessionContext GetCurrentSession();
    Task LogoutAsync();
    bool IsAuthenticated();
    void Touch();
}
