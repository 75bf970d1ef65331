using System.Threading.Tasks;

namespace Field.Mobile.DeveloperModule.Services.Interfaces
{
    /// <summary>
    /// Interface for backdoor test data manipulation service
    /// </summary>
    public interface IBackdoorTestService
    {
        /// <summary>
        /// Handles a backdoor test data manipulation request
        /// </summary>
        /// <param name="serializedRequest">Serialized TestDataRequest from notification</param>
        /// <returns>True if request was handled successfully</returns>
        Task<bool> HandleBackdoorRequest(string serializedRequest);
    }
}
