namespace ZALMERA.SolidOrgans
{
    /// <summary>
    /// The main window's view model as the container binds it.
    /// </summary>
    public interface IMainWindowViewModel
    {
    }
}
