/*
 * Declares async lock operations that each return a bool: locking a file or a project and
 * releasing a lock, all tied to a Guid id, plus checking availability for an application id and
 * removing an inactive lock given a project path and a maximum age.
 */
using System;
using System.Threading.Tasks;

namespace ZALMERA.DataServices
{
    public interface IProjectLockService
    {
        Task<bool> LockFile(string fileLockFile, Guid id);
        Task<bool> ReleaseFileLock(string fileLockFile, Guid id);
        Task<bool> CheckLockAvailability(string fileLockFile, Guid applicationID);
        Task<bool> LockProject(string fileToLock, Guid id);
        Task<bool> RemoveInactiveLockIfExpired(string projectPath, TimeSpan maxAge);
    }
}
