namespace HybridAuth.Models;

using System;

/// <summary>
/// The claims a cloud sign-in hands to the session.
/// </summary>
public class Auth0UserInfo
{
    public string Sub { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public DateTime UpdatedAt { get; set; }
}
