/*
 * Declares storage for the additional responders of RFIs, read per RFI or per project, merged from
 * a remote list, or deleted per RFI.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
using Field.Mobile.Common.Sync;
namespace Field.Mobile.Common.Repositories
{
    public interface IRfiAdditionalResponderRepository : IRepository<RfiAdditionalResponder>
    {
        Task<List<RfiAdditionalResponder>> GetAdditionalRespondersByRfiId(long rfiId, CancellationToken token);
        Task<List<RfiAdditionalResponder>> GetAdditionalRespondersForProject(int projectId, CancellationToken token);
        /// <summary>
        /// The merge is scoped by a ProjectItemIdentifier for one RFI, with the remote list as its
        /// source.
        /// </summary>
        Task Merge(List<RfiAdditionalResponder> remoteList, ProjectItemIdentifier rfiIdentifier, CancellationToken token);
        /// <summary>
        /// The optional SQLiteConnection lets the delete share a connection the caller supplies.
        /// </summary>
        Task<int> DeleteAdditionalRespondersForRfi(long rfiId, CancellationToken token, SQLiteConnection transaction = null);
    }
}
