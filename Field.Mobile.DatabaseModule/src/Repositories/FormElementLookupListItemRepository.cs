/*
 * Loads lookup list items for a set of lookup list Guids by building one SELECT with an OR clause
 * per id. Items are identified by the pair of LookupListId and Description.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormElementLookupListItemRepository : BaseRepository<FormElementLookupListItem, string>, IFormElementLookupListItemRepository
    {
        /// <summary>
        /// Empties the caller's list as it builds the SQL. For [a, b, c]: a goes into parameters
        /// and is removed, b and c are added, then RecursiveOrAddition adds two OR clauses, giving
        /// three placeholders for three values.
        /// </summary>
        public async Task<List<FormElementLookupListItem>> GetLookupListItemsForLookupListIds(List<Guid?> lookupListItemIds, CancellationToken token = default)
        {
            // An empty list returns an empty result without querying.
            if (lookupListItemIds.Any())
            {
                var parameters = new List<object> { lookupListItemIds.First().Value };
                var sql = $@"SELECT * 
                         FROM {nameof(FormElementLookupListItem)}
                         WHERE LookupListId == ?";

                lookupListItemIds.RemoveAt(0);
                if (lookupListItemIds.Any())
                {
                    // The remaining ids must be added to the parameters before RecursiveOrAddition
                    // runs, because that call removes them from the list.
                    parameters.AddRange(lookupListItemIds.Cast<object>());
                    sql = RecursiveOrAddition(sql, lookupListItemIds);
                }

                var results = await Query<FormElementLookupListItem>(sql, token, parameters.ToArray()).ConfigureAwait(false);
                return results ?? new List<FormElementLookupListItem>();
            }

            return new List<FormElementLookupListItem>();
        }

        /// <summary>
        /// Appends one OR clause per element and removes it, so the list is empty on return; two
        /// elements add two clauses.
        /// </summary>
        public string RecursiveOrAddition(string startingString, List<Guid?> guids)
        {
            if (guids.Any())
            {
                startingString += " OR LookupListId == ?";
                guids.RemoveAt(0);
                return RecursiveOrAddition(startingString, guids);
            }

            return startingString;
        }

        protected override Expression<Func<FormElementLookupListItem, bool>> FindQuery(FormElementLookupListItem item)
        {
            // Two items with the same LookupListId and Description count as the same stored item.
            return x => (x.LookupListId == item.LookupListId && x.Description == item.Description);
        }

        protected override Expression<Func<FormElementLookupListItem, bool>> FindQueryById(string id)
        {
            // An item has no single id of its own (see FindQuery), so lookup by id alone is not
            // supported, as for the template form elements.
            throw new NotImplementedException();
        }
    }
}
