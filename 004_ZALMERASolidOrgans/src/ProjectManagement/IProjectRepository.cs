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
        /// The flags tell apart why no project came back: a missing file, an unreadable file or a
        /// file from another version.
        /// </summary>
        Task<(ProjectSO Project, string FilePath, bool MissingFile, bool CorruptedProject, bool VersionNotMatch)> LoadFromPath(string filePath);
        Task<(ProjectSO Project, string FilePath, bool MissingFile, bool CorruptedProject, bool VersionNotMatch)> LoadFromDialog();
        Task<MessageBoxResult> CloseWithoutSave(string projectPath);
        Task<MessageBoxResult> CloseAndSave(ProjectSO project, string projectPath);
        /// <summary>
        /// Returns whether a stale lock on the project file was removed.
        /// </summary>
        Task<bool> RemoveInactiveLockIfExpired(string projectPath);
    }
}
