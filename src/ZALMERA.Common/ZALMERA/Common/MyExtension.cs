/*
 * Awaits a task without the caller waiting on it, discarding any exception the task throws.
 */
using System.Threading.Tasks;
using System;

namespace ZALMERA.Common
{
    public static class MyExtension
    {
        public static async void FireAndForgetSafeAsync(this Task task)
        {
            try
            {
                await task.ConfigureAwait(true);
            }
            catch (Exception)
            {
            }
        }
    }
}
