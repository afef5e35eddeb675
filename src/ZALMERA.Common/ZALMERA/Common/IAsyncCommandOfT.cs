/*
 * Variant of the async command whose execute and availability check take a T argument.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALMERA.Common
{
  public interface IAsyncCommand<T> : ICommand
  {
    Task ExecuteAsync(T parameter);
    bool CanExecute(T parameter);
  }
}
