/*
 * Contract with a status check and a run call taking a message string.
 */
namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public interface IDirectorYService
    {
        bool CheckStatus();
        bool RunService(string ErrorMessage);
    }
}
