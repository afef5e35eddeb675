namespace HybridAuth.Interfaces;

using System.Threading.Tasks;
using HybridAuth.Models;

/// <summary>
/// A sign-in service registered under its AuthenticationMethod name.
/// </summary>
public interface IExternalAuthProvider
{
    AuthenticationMethod Name { get; }
    Task<bool> LoginAsync();
    Task LogoutAsync();
}
