/*
 * Saves, loads and closes encrypted project files for the ProjectSO model, combining a file dialog
 * service, a serializer, a per-application lock service and static FileService helpers. Saving
 * serializes the project, writes it atomically with encryption, then reads it back under a lease
 * so the file is held open again after the write. Loading tries to take the project lock first;
 * with the lock and write permission the file is read under a lease, otherwise it is read without
 * one and the result reports SaveMode false. The close methods release both the lock and the open
 * handles for the given path. Save and load failures are logged and turned into false or null
 * results rather than thrown.
 */
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace ZALMERA.SolidOrgans.ProjectManagement
{
    class ProjectRepository : IProjectRepository
    {
        private readonly IProjectLockService _projectLockService;
        private readonly IDialogService _dialogService;
        private readonly ISettingsRepositorySO _settingsRepository;
        private readonly ProjectFileSerializer _projectFileSerializer;

        /// <summary>
        /// Each collaborator is created directly here, so every repository instance gets its own
        /// lock service, settings repository, dialog service and serializer.
        /// </summary>
        public ProjectRepository()
        {
            _projectLockService = new ProjectLockService();
            _settingsRepository = new SettingsRepositorySO();
            _dialogService = new DialogService();
            _projectFileSerializer = new ProjectFileSerializer();
        }

        /// <summary>
        /// Always asks the user for a target through the save dialog, seeded with the project id
        /// and the current path; a blank choice or an unwritable target returns (false, null)
        /// without writing anything.
        /// </summary>
        public async Task<(bool Succeeded, string ProjectPath)> SaveAs(ProjectSO project, string projectPath)
        {
            string projectJson = string.Empty;
            try
            {
                string projectFilePath = _dialogService.SaveProjectFileDialog(project.ProjectDetails.ProjectId, projectPath);
                if (string.IsNullOrWhiteSpace(projectFilePath))
                {
                    return (success: false, null);
                }
                if (!FileService.HasWritePermission(projectFilePath))
                {
                    return (success: false, null);
                }
                projectJson = _projectFileSerializer.SerializeCurrentProject(project)!;
                await FileService.WriteEncryptAtomic(projectJson, projectFilePath, ZALMERA.SolidOrgans.ConfigurationProvider.GetApplicationConfguration());
                // Handles on the previous path are released only after the new file has been
                // written, and only when there was a previous path, so the old file stays held if
                // the write throws.
                if (!string.IsNullOrWhiteSpace(projectPath))
                {
                    await FileService.ReleaseCurrentOpenHandlesAsync(projectPath);
                }
                // Reading the new file back with ReadWrite sharing establishes the lease on the
                // saved path; an empty result throws into the catch below, which logs and returns
                // (false, null) even though the file was already written.
                string? xml = await FileService.ReadDecryptWithLease(projectFilePath, FileShare.ReadWrite);
                if (string.IsNullOrWhiteSpace(xml))
                    throw new IOException("Failed to acquire file lease after save-as.");
                return (success: true, savedPath: projectFilePath);
            }
            catch (Exception ex)
            {
                ZALMERA.DataServices.Logging.Exception(ex);
            }
            return (success: false, null);
        }

        /// <summary>
        /// A path for which CheckIfFileExist reports false falls back to SaveAs, which prompts the
        /// user for a location.
        /// </summary>
        public async Task<(bool Succeeded, string ProjectPath)> Save(ProjectSO project, string projectPath)
        {
            try
            {
                if (!FileService.CheckIfFileExist(projectPath))
                {
                    return await SaveAs(project, projectPath);
                }
                if (!FileService.HasWritePermission(projectPath))
                {
                    return (success: false, null);
                }
                string projectJson = _projectFileSerializer.SerializeCurrentProject(project);
                // Open handles on the target are released before the atomic write and reacquired
                // by the read afterward, so the file is held again once Save returns true.
                await FileService.ReleaseCurrentOpenHandlesAsync(projectPath);
                await FileService.WriteEncryptAtomic(projectJson, projectPath, ZALMERA.SolidOrgans.ConfigurationProvider.GetApplicationConfguration());

                string? xml = await FileService.ReadDecryptWithLease(projectPath, FileShare.ReadWrite);

                if (string.IsNullOrWhiteSpace(xml))
                    throw new IOException("Failed to reacquire file lease after saving.");
                
                return (success: true, savedPath: projectPath);
            }
            catch (Exception ex)
            {
                ZALMERA.DataServices.Logging.Exception(ex);
                return (success: false, null);
            }
        }

        /// <summary>
        /// SaveMode tells whether this application got the lock, IsValid whether content was read
        /// and parsed, and IsMigratable is the legacy flag from the parser; a blank path returns a
        /// null project with all flags false.
        /// </summary>
        public async Task<(ProjectSO Project, string FilePath, bool SaveMode, bool IsValid, bool IsMigratable)> LoadFromPath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return (null, filePath, false, false, false);
            }

            // This id identifies the running instance to the lock service, and the same id is
            // passed whenever the lock is released.
            Guid applicationID = _settingsRepository.GetApplicationID();
            bool lockAcquired = false;
            try
            {
                lockAcquired = await _projectLockService.LockProject(filePath, applicationID);
                string? projectContent;
                // Without the lock or without write permission the file is still read, through
                // ReadDecrypt without a lease, so the project loads but SaveMode comes back false.
                if (lockAcquired && FileService.HasWritePermission(filePath))
                    projectContent = await FileService.ReadDecryptWithLease(filePath, FileShare.ReadWrite);
                else
                    projectContent = await FileService.ReadDecrypt(filePath);
                if (string.IsNullOrWhiteSpace(projectContent))
                    throw new IOException("Failed to read/decrypt project file.");
                var (loadedProject, isProjectLegacy) = _projectFileSerializer.ParseProjectContent(projectContent);
                return (loadedProject, filePath, lockAcquired, true, isProjectLegacy);
            }
            catch (Exception ex)
            {
                ZALMERA.DataServices.Logging.Exception(ex);
                // Cleanup after a failed load releases handles and, only when it was acquired, the
                // lock; each step has its own try so a failure in one is logged without skipping
                // the other or escaping the method.
                try
                {
                    await FileService.ReleaseCurrentOpenHandlesAsync(filePath);
                }
                catch (Exception releaseEx)
                {
                    ZALMERA.DataServices.Logging.Exception(releaseEx);
                }
                if (lockAcquired)
                {
                    try
                    {
                        await _projectLockService.ReleaseFileLock(filePath, applicationID);
                    }
                    catch (Exception unlockEx)
                    {
                        ZALMERA.DataServices.Logging.Exception(unlockEx);
                    }
                }
            }
            return (null, filePath, false, false, false);
        }

        #region Project Options

        /// <summary>
        /// A cancelled dialog returns the same all-false tuple as a blank path, passing the empty
        /// file name through.
        /// </summary>
        public async Task<(ProjectSO Project, string FilePath, bool SaveMode, bool IsValid, bool IsMigratable)> LoadFromDialog()
        {
            var file = _dialogService.GetProjectFilePathWithNameFromDialog();
            if (string.IsNullOrWhiteSpace(file))
            {
                return (null, file, false, false, false);
            }
            return await LoadFromPath(file);
        }

        /// <summary>
        /// Releases the lock before the file handles and reports No, the same result CloseAndSave
        /// gives when the user declines to save.
        /// </summary>
        public async Task<MessageBoxResult> CloseWithoutSave(string projectPath)
        {
            await _projectLockService.ReleaseFileLock(projectPath, _settingsRepository.GetApplicationID());
            await FileService.ReleaseCurrentOpenHandlesAsync(projectPath);
            
            return MessageBoxResult.No;
        }

        public async Task<MessageBoxResult> CloseAndSave(ProjectSO project, string projectPath)
        {
            // The three-button dialog decides the flow: Cancel changes nothing, No releases lock
            // and handles without saving, and Yes saves first.
            MessageBoxResult saveClose = _dialogService.ShowDialog<SaveDontsaveCancelDialogViewModel>("Save changes before leaving?");

            switch (saveClose)
            {
                case MessageBoxResult.Cancel:
                    return MessageBoxResult.Cancel;
                case MessageBoxResult.No:
                    await _projectLockService.ReleaseFileLock(projectPath, _settingsRepository.GetApplicationID());
                    await FileService.ReleaseCurrentOpenHandlesAsync(projectPath);
                    return MessageBoxResult.No;
                case MessageBoxResult.Yes:
                    (bool success, string savedPath) = await Save(project!, projectPath);
                    // A failed save, including a cancelled SaveAs prompt, maps to Cancel and
                    // leaves the lock and handles in place.
                    if (success)
                    {
                        await _projectLockService.ReleaseFileLock(projectPath, _settingsRepository.GetApplicationID());
                        await FileService.ReleaseCurrentOpenHandlesAsync(projectPath);
                        return MessageBoxResult.Yes;
                    }
                    return MessageBoxResult.Cancel;
                // Any other dialog result returns None and leaves the lock and handles untouched.
                default:
                    return MessageBoxResult.None;
            }
        }

        /// <summary>
        /// Passes a fixed age of one day to the lock service; whether a lock counts as inactive and
        /// expired is decided there.
        /// </summary>
        public Task<bool> RemoveInactiveLockIfExpired(string projectPath) => _projectLockService.RemoveInactiveLockIfExpired(projectPath, TimeSpan.FromDays(1));

        #endregion Project Options
    }
}
