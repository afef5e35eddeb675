/*
 * Derives a machine identifier from the registry's MachineGuid value, falling back to the current
 * Windows user's SID when that read fails or gives blank text. The chosen string is trimmed,
 * upper-cased, hashed with SHA-256 and returned as 64 uppercase hex characters. If neither source
 * gives text, an InvalidOperationException is thrown.
 */
using Microsoft.Win32;

using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace ZALMERA.Common;

public static class MachineIdentityService
{
    private const string RegistryPath = @"SOFTWARE\Microsoft\Cryptography";
    private const string RegistryValueName = "MachineGuid";

    /// <summary>
    /// Produces a stable hashed machine identifier.
    /// Read-only registry access.
    /// </summary>
    public static string GetMachineId()
    {
        string? machineGuid = null;
        string? windowsSid = null;

        // Any exception from the registry read is swallowed, leaving machineGuid null so the SID
        // fallback is tried.
        try
        {
            machineGuid = ReadMachineGuid();
        }
        catch
        {
            // no sentinel values
        }

        try
        {
            windowsSid = ReadWindowsSid();
        }
        catch
        {
            // no sentinel values
        }

        string normalized;

        if (!string.IsNullOrWhiteSpace(machineGuid))
        {
            // Normalizing means a padded or lowercase GUID hashes to the same value.
            normalized = machineGuid.Trim().ToUpperInvariant();
        }
        else if (!string.IsNullOrWhiteSpace(windowsSid))
        {
            normalized = windowsSid.Trim().ToUpperInvariant();
        }
        else
        {
            throw new InvalidOperationException("Unable to determine the machine identity.");
        }
        
        return ComputeStableHash(normalized);
    }

    // ---------- Internal Logic ----------

    private static string? ReadMachineGuid()
    {
        string? value = null;

        using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(RegistryPath))
        {
            // A missing key or value yields null rather than throwing.
            if (key != null)
            {
                var rawValue = key.GetValue(RegistryValueName);
                if (rawValue != null)
                {
                    value = rawValue.ToString();
                }
            }
        }
        return value;
    }

    private static string? ReadWindowsSid()
    {
        // The SID belongs to the current user account, so the fallback identity can differ between
        // users on one machine.
        var user = WindowsIdentity.GetCurrent().User;
        return user?.Value;
    }

    private static string ComputeStableHash(string input)
    {
        var bytes = Encoding.UTF8.GetBytes(input);

        byte[] hash = SHA256.HashData(bytes);

        return Convert.ToHexString(hash);
    }
}
