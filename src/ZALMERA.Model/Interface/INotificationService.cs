namespace ZALMERA.Model.Interface
{
    public interface INotificationService
    {
        #region PUBLIC METHODS
        /// <summary>
        /// The only parameter is a header string.
        /// </summary>
        void ShowInformation(string header);

        #endregion
    }
}
