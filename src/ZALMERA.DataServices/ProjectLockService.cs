using System;
using System.IO;
using System.Threading.Tasks;
using ZALMERA.Model;
using Newtonsoft.Json;

namespace ZALMERA.DataServices;

/// <summary>
/// Provides functionality to lock a proejct or a file so that other users cannot edit it while it is locked.
/// </summary>
public class ProjectLockService : IProjectLockService
{
    /// <summary>
    /// Maps "dir/report.txt" to "dir/.report": the extension is dropped and a dot is prefixed, so
    /// the lock sits hidden beside its target. A name already starting with "." is returned
    /// unchanged, so a lock path maps to itself.
    /// </summary>
    private string GetLockFilePath(string path)
    {
        string fileName = Path.GetFileNameWithoutExtension(path);
        string directory = Path.GetDirectoryName(path);
        if (!fileName.StartsWith("."))
        {
            return Path.Combine(directory, "." + fileName);
        }

        return path;
    }

    /// <summary>
    /// Checks whether a file or project can be locked by this application.
    /// </summary>
    /// <param name="projectToLock">The file or project to check.</param>
    /// <param name="applicationID">The GUID for your application.</param>
    /// <returns>True if there is no lock or the lock belongs to this application, otherwise false.</returns>
    public async Task<bool> CheckLockAvailability(string projectToLock, Guid applicationID)
    {
        string lockFilePath = GetLockFilePath(projectToLock);
        if (!File.Exists(lockFilePath))
        {
            return true;
        }

        string content = await FileService.ReadAllText(lockFilePath);
        // An unreadable or empty lock counts as free rather than blocking the target forever.
        if (content == null)
        {
            return true;
        }

        LockEntry entry = JsonConvert.DeserializeObject<LockEntry>(content);
        if (entry == null)
        {
            return true;
        }

        // Only a lock recorded with this exact session id counts as available; any other id
        // blocks.
        return entry.LockIsMine(applicationID);
    }

    private async Task WriteLock(string filePath, Guid id)
    {
        LockEntry entry = new LockEntry
        {
            Id = id
        };
        string content = JsonConvert.SerializeObject(entry);
        await FileService.WriteAllText(content, filePath);
        // Hiding happens after the write, so the file must exist before its attributes change.
        FileService.SetHiddenAttribute(filePath);
    }

    /// <summary>
    /// Lock a file so no other users can edit it while it is locked.
    /// </summary>
    /// <param name="fileToLock">The file to lock.</param>
    /// <param name="id">>The unique ID for the current session of your application.</param>
    /// <returns>True if the file was successfully locked and false if the file could not be locked.</returns>
    public async Task<bool> LockFile(string fileToLock, Guid id)
    {
        bool availability = true;
        try
        {
            string lockFilePath = GetLockFilePath(fileToLock);
            if (FileService.CheckIfFileExist(lockFilePath))
            {
                // When the lock is our own, it is rewritten below. This refreshes its last-write
                // time, which is the age that RemoveInactiveLockIfExpired measures.
                availability = await CheckLockAvailability(fileToLock, id);
            }

            if (availability)
            {
                await WriteLock(lockFilePath, id);
            }

            return availability;
        }
        catch (Exception ex)
        {
            // Any failure reports "not locked" instead of throwing to the caller.
            Logging.Exception(ex);

            return false;
        }
    }

    private async Task WriteLockAsync(string path, Guid id)
    {
        try
        {
            LockEntry entry = new LockEntry
            {
                Id = id
            };
            string content = JsonConvert.SerializeObject(entry);
            await FileService.WriteAllTextAsync(content, path);
            FileService.SetHiddenAttribute(path);
        }
        catch (Exception ex)
        {
            Logging.Exception(ex);
            // Wraps the failure so LockProject's catch turns it into a false result.
            throw new IOException("Failed to create lock file.", ex);
        }
    }

    /// <summary>
    /// Lock a project to make it so that only this user may edit or make changes to it's files.
    /// </summary>
    /// <param name="projectToLock">The project directory to lock.</param>
    /// <param name="id">>The unique ID for the current session of your application.</param>
    /// <returns>True if the project was successfully locked and false if the project could not be locked.</returns>
    public async Task<bool> LockProject(string projectToLock, Guid id)
    {
        try
        {
            string lockFilePath = GetLockFilePath(projectToLock);
            // Unlike LockFile, any existing lock refuses the request, even one this session
            // already holds.
            if (File.Exists(lockFilePath))
            {
                return false;
            }

            await WriteLockAsync(lockFilePath, id);
            return true;
        }
        catch (Exception ex)
        {
            Logging.Exception(ex);

            return false;
        }
    }

    /// <summary>
    /// Releases the lock on a file if the lock belongs to this application.
    /// </summary>
    /// <param name="fileToLock">The locked file.</param>
    /// <param name="id">The unique ID for the current session of your application.</param>
    /// <returns>True if the lock was removed.</returns>
    public async Task<bool> ReleaseFileLock(string fileToLock, Guid id)
    {
        try
        {
            if (string.IsNullOrEmpty(fileToLock))
            {
                return false;
            }

            string lockFilePath = GetLockFilePath(fileToLock);
            // A missing lock also counts as available, so the delete below is still attempted.
            bool availability = await CheckLockAvailability(fileToLock, id);
            if (!availability)
            {
                return false;
            }

            await FileService.DeleteAsync(lockFilePath);
            return true;
        }
        catch (Exception ex)
        {
            Logging.Exception(ex);

            return false;
        }
    }

    /// <summary>
    /// Removes a file or project's lock if it hasn't been updated in a while.
    /// </summary>
    /// <param name="maxAge">The max age a lock can be before it is deleted.</param>
    /// <returns>True if the file was deleted.</returns>
    public async Task<bool> RemoveInactiveLockIfExpired(string projectPath, TimeSpan maxAge)
    {
        try
        {
            string lockFilePath = GetLockFilePath(projectPath);
            if (!File.Exists(lockFilePath))
            {
                return false;
            }

            // Both sides of the age are UTC, so local time-zone changes do not shift expiry.
            DateTime lastWrite = File.GetLastWriteTimeUtc(lockFilePath);
            TimeSpan age = DateTime.UtcNow - lastWrite;
            // A lock whose age exactly equals maxAge is kept; only a strictly older one is
            // removed. No owner check is made here.
            if (!(age > maxAge))
            {
                return false;
            }

            await FileService.DeleteAsync(lockFilePath);
            return true;
        }
        catch (Exception ex)
        {
            Logging.Exception(ex);

            return false;
        }
    }
}
