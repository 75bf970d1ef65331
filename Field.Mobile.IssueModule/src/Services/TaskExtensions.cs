using System.Threading.Tasks;

namespace Field.Mobile.IssueModule.Services
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without awaiting it; a fault is observed here so it is not raised
        /// later as an unobserved task exception.
        /// </summary>
        public static void Forget(this Task task)
        {
            task?.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
