using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;

namespace Field.Mobile.Common.Services.Rest
{
    /// <summary>
    /// special class for c# web api having bugs that does not serialize metadata properly for mobile when returning only a serial dto (or any decimal)
    /// </summary>
    public interface IEnterpriseRestService
    {
        /// <summary>
        /// has a special wrapper these bug in c# web api
        /// </summary>
        /// <param name="token">cancellation token</param>        
        /// <returns>bare bone dto of user enterprises</returns>
        Task<List<EnterpriseDto>> GetBareBonesEnterprises(CancellationToken token);

        /// <summary>
        /// sync enterprises dto for user
        /// </summary>
        /// <param name="token">cancellation token</param>
        Task SyncEnterprises(CancellationToken token = default);
    }
}
