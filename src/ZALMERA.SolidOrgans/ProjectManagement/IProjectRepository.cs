using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using System.Threading.Tasks;
using System.Windows;

namespace ZALMERA.SolidOrgans.ProjectManagement
{
    public interface IProjectRepository
    {
        /// <summary>
        /// Returns the path actually written, which can differ from the one passed in.
        /// </summary>
        Task<(bool Succeeded, string ProjectPath)> SaveAs(ProjectSO project, string projectPath);
        Task<(bool Succeeded, string ProjectPath)> Save(ProjectSO project, string projectPath);
        /// <summary>
        /// SaveMode tells whether the project lock was taken (owner mode), IsValid whether the file
        /// was read, IsMigratable whether it is in the legacy format.
        /// </summary>
        Task<(ProjectSO Project, string FilePath, bool SaveMode, bool IsValid, bool IsMigratable)> LoadFromPath(string filePath);
        Task<(ProjectSO Project, string FilePath, bool SaveMode, bool IsValid, bool IsMigratable)> LoadFromDialog();
        Task<MessageBoxResult> CloseWithoutSave(string projectPath);
        Task<MessageBoxResult> CloseAndSave(ProjectSO project, string projectPath);
        /// <summary>
        /// Returns whether a stale lock on the project file was removed.
        /// </summary>
        Task<bool> RemoveInactiveLockIfExpired(string projectPath);
    }
}
