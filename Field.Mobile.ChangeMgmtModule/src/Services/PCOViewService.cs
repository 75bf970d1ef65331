/*
 * Reads PCO view records for a single PCO or a whole project. Each call links the caller's token
 * with the service's own Token, so either one can cancel the read. Any exception, cancellation
 * included, is swallowed: a single lookup returns null and a list lookup returns an empty list.
 * The filtered read also matches description, number and subject in memory, then orders by number
 * with StringsAsNumbersComparer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    public class PCOViewService : BaseService, Interfaces.IPCOViewService
    {
        [Dependency]
        public IPCOViewRepository PCOViewRepository { get; set; }

        public async Task<PCOView> GetPCOViewById(System.Guid id, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOViewRepository.ReadByClientId(id, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        public async Task<List<PCOView>> GetPCOViewsByProjectId(long projectId, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOViewRepository.ReadAllByProjectId(projectId, linkedCts.Token, true).ConfigureAwait(false);
                }
                catch
                {
                    return new List<PCOView>();
                }
            }
        }

        public async Task<List<PCOView>> GetPCOViewsByProjectIdWithFilter(long projectId, PCOListFilter filter, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var pcoViewList = await PCOViewRepository.ReadAllFilteredByProjectId(projectId, filter, linkedCts.Token, true).ConfigureAwait(false);

                    // The text filters are applied again in memory on whatever the repository
                    // returns. A null list from the repository comes back as null, not as an empty
                    // list.
                    return pcoViewList?.Where(x => FilterMatches(x?.Description, filter?.Description) &&
                                                    FilterMatches(x?.Number, filter?.Number) &&
                                                    FilterMatches(x?.Subject, filter?.Subject)).OrderBy(x => x.Number, new StringsAsNumbersComparer()).ToList();
                }
                catch
                {
                    return new List<PCOView>();
                }
            }
        }

        /// <summary>
        /// A null or empty filter value matches every record; otherwise an empty field matches
        /// nothing. Matching is case-sensitive substring search, so "12" matches "A-120" but "Roof"
        /// does not match "roof".
        /// </summary>
        private bool FilterMatches(string mainString, string subString)
        {
            if (string.IsNullOrEmpty(subString)) return true;

            if (string.IsNullOrEmpty(mainString)) return false;

            return mainString.Contains(subString);
        }
    }
}
