/*
 * Stores one login-attempts record per file, encrypted for a Windows SID, and reads it back. A
 * write takes a per-path SemaphoreSlim, so writes to one file within this process run one at a
 * time. It encrypts the record with CryptoServiceDpapi and writes it to a hidden .tmp file. It
 * then swaps that file into place with File.Replace or File.Move and removes the leftover .tmp and
 * .bak files. Reads take no lock and return null when the file is absent.
 */
namespace HybridAuth.Services;

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

public static class LoginAttemptFileManagementService
{
    public static bool CheckIfFileExists(string filePath) => File.Exists(filePath);
    private static readonly ConcurrentDictionary<string, SemaphoreSlim> _fileLocks = new(StringComparer.OrdinalIgnoreCase);

    private static SemaphoreSlim GetFileLock(string filePath)
    {
        // Normalizing the path prevents two lock objects from being created for
        // the same file, e.g. "C:\Folder\File.txt" and "C:/Folder/./File.txt"
        string full = Path.GetFullPath(filePath);
        // Keys are full paths compared case-insensitively. GetOrAdd may run the factory more than
        // once under contention, but only one semaphore is stored and returned for each path.
        return _fileLocks.GetOrAdd(full, _ => new SemaphoreSlim(1, 1));
    }
    public static async Task WriteEncryptToFileAtomic(string record, string filePath, string windowsSid)
    {
        // The SID is checked before the lock is taken, so a missing SID throws
        // ArgumentNullException without being wrapped.
        if (string.IsNullOrWhiteSpace(windowsSid))
            throw new ArgumentNullException(nameof(windowsSid), "Cannot write login attempts file because the windows SID is missing.");

        var fileLock = GetFileLock(filePath);
        // The wait happens before the try, so Release in the finally only runs once the lock is
        // actually held.
        await fileLock.WaitAsync().ConfigureAwait(false);
        string? tmpPath = $"{filePath}.tmp";
        string? bakPath = $"{filePath}.bak";
        try
        {
            var encryptedValue = CryptoServiceDpapi.ProtectForUser(record, windowsSid);
            // The encrypted string is stored as UTF-8 bytes; ReadFromFile decodes it with the same
            // encoding.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(encryptedValue);

            var dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrWhiteSpace(dir))
                Directory.CreateDirectory(dir);

            // If a stale tmp file exists with the hidden attribute, remove the attribute before deleting
            if (File.Exists(tmpPath))
            {
                File.SetAttributes(tmpPath, FileAttributes.Normal);
                File.Delete(tmpPath);
            }

            // Write to a hidden temp file, then replace the target atomically.
            await using (var fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, useAsync: true))
            {
                File.SetAttributes(tmpPath, FileAttributes.Hidden);
                await fs.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                await fs.FlushAsync().ConfigureAwait(false);
            }

            if (File.Exists(filePath))
            {
                // Replace moves the current file to .bak and puts the new one in its place. The
                // .bak is deleted during cleanup, so no backup remains after a write.
                File.Replace(tmpPath, filePath, bakPath, ignoreMetadataErrors: true);
            }
            else
            {
                // On the first write there is nothing to replace, so a plain move is used.
                File.Move(tmpPath, filePath);
            }

            // Clear the hidden attribute so the file behaves normally on disk
            File.SetAttributes(filePath, FileAttributes.Normal);
        }
        catch (UnauthorizedAccessException)
        {
            // Access errors pass through unwrapped so callers can tell them apart; every other
            // failure becomes an IOException naming the path.
            throw;
        }
        catch (Exception ex)
        {
            throw new IOException($"Failed to write login attempts file at {filePath}", ex);
        }
        finally
        {
            try
            {
                // Cleanup runs while the lock is still held, so it cannot delete a .tmp file that
                // another writer to the same path has just created. Cleanup errors are only
                // logged.
                CleanupTempBackupFiles(tmpPath, bakPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error cleaning up temp and backup files: {ex.Message}");
            }
            finally
            {
                // Released in an inner finally, so a failing cleanup cannot leave the semaphore
                // taken and block later writes.
                fileLock.Release();
            }
        }
    }

    private static void CleanupTempBackupFiles(string? tmpPath, string? bakPath)
    {
        // Best-effort cleanup; ensure the temp file is removed if it still exists
        if (File.Exists(tmpPath))
            File.Delete(tmpPath);

        // Remove the backup left behind by the replace.
        if (File.Exists(bakPath))
            File.Delete(bakPath);
    }

    public static string? ReadFromFile(string filePath, string windowsSid)
    {
        // The argument checks sit inside the try, so a missing SID or path surfaces as an
        // IOException wrapping the ArgumentNullException. A missing file returns null instead.
        try
        {
            if (string.IsNullOrWhiteSpace(windowsSid))
                throw new ArgumentNullException(nameof(windowsSid), "Cannot read login attempts file because the windows SID is missing.");
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentNullException(nameof(filePath), "Cannot read login attempts file because the file path is missing.");
            if (CheckIfFileExists(filePath) == false)
                return null;
            var encryptedValue = System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(filePath));
            return CryptoServiceDpapi.UnprotectForUser(encryptedValue, windowsSid);
        }
        catch (Exception ex)
        {
            throw new IOException($"Failed to read login attempts file at {filePath}", ex);
        }
    }
}
