/*
 * Declares storage for status codes, listed per enterprise or read by id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IStatusCodeRepository : IRepository<StatusCode>
    {
        /// <summary>
        /// The category filter is optional and defaults to null.
        /// </summary>
        Task<List<StatusCode>> GetStatusCodesByEnterpriseId(long enterpriseId, CancellationToken token, string category = null);
        Task<StatusCode> GetStatusCodeById(long? statusCodeId, CancellationToken token);
    }
}
