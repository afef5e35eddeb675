/*
 * Asynchronous contract to save a project and initialise one from a dialog or file path.
 */
using System.Threading.Tasks;
using System.Windows;

namespace ZALMERA.SolidOrgans.ProjectManagement
{
    public interface IProjectManagementService
    {
        Task<bool> SaveProject();
        Task<MessageBoxResult> InitilizeProjectFromDialog();
        Task<MessageBoxResult> InitilizeProjectFromPath(string filePath);
    }
}
