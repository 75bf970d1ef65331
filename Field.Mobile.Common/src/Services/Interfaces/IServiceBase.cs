/*
 * Declares a single call asking a service to cancel its running tasks.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IServiceBase
    {
        void CancelAllTasks();
    }
}
