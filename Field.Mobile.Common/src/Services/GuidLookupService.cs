/*
 * Puts the given ids into a GUID lookup table, runs the caller's query while they are present,
 * then empties the table. The query presumably reads the ids back through that table.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.Common.Services
{
    public class GuidLookupService<T> : BaseService, IGuidLookupService<T>
    {
        [Dependency] public IGuidLookupRepository GuildLookupRepository { get; set; }

        /// <summary>
        /// A null or empty id list returns null without calling method. A null method still inserts
        /// and deletes the rows, and also returns null.
        /// </summary>
        public async Task<IEnumerable<T>> GuidLookupReturnList(List<Guid> ids, Func<Task<IEnumerable<T>>> method, CancellationToken token = default)
        {
            IEnumerable<T> response = null;

            if (!ids.IsNullOrEmpty())
            {
                var guidLookups = new List<GuidLookup>();
                foreach (var id in ids)
                {
                    var guidLookup = new GuidLookup
                    {
                        Id = id
                    };

                    guidLookups.Add(guidLookup);
                }

                // Inserted before method runs, so its query can see the ids.
                await GuildLookupRepository.InsertAll(guidLookups, token);

                if (method != null)
                {
                    response = await method();
                }

                // DeleteAll clears the whole table, not only the ids added here. If method throws,
                // the exception propagates before this line, so the inserted rows stay.
                await GuildLookupRepository.DeleteAll(token);
            }

            return response;
        }
    }
}
