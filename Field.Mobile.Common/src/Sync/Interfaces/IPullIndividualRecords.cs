/*
 * Lets a sync processor pull one record by key, noting whether the user requested it.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Sync.Interfaces
{
    public interface IPullIndividualRecords<TSyncableModel, TKey> where TSyncableModel : ISyncableModel
    {
        Task PullItem(TKey id, bool userRequested, CancellationToken token);
    }
}
