 using ZALMERA.Common;

namespace ZALMERA.Model.Interface
{
    public interface IViewModelFactory
    {
        #region Methods
        /// <summary>
        /// isInOwnerMode defaults to true when the caller omits it.
        /// </summary>
        IPageViewModel GetView(IPageViewModel currentViewModel, string obj, bool isInOwnerMode = true);
        #endregion

    }
}
