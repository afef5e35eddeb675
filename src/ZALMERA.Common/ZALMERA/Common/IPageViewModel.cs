/*
 * Contract for page view models, each of which reports a name through GetViewModelName.
 */
namespace ZALMERA.Common
{
  public interface IPageViewModel
  {
    string GetViewModelName();
  }
}
