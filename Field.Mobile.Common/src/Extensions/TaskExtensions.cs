using System.Diagnostics;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// For a task not awaited: its exception is written to the debug output instead of being
        /// lost. The logger itself uses this, so it does not log through the logger.
        /// </summary>
        public static void LogExceptions(this Task task)
        {
            task.ContinueWith(t => Debug.WriteLine($"Unobserved task exception: {t.Exception}"), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
