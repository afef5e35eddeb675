/*
 * Extends ICommand with a parameterless awaitable execute and a matching availability check.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALMERA.Common
{
  public interface IAsyncCommand : ICommand
  {
    Task ExecuteAsync();
    bool CanExecute();
  }
}
