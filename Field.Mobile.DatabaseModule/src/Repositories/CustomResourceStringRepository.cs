/*
 * Reads custom resource string rows from the local SQLite store and gives the base repository the
 * expressions it uses to find a row. ReadCustomResourcesByKey returns the raw rows for one
 * enterprise. ReadCustomModuleNames folds every row with key "toolnames" and type "label" into one
 * EnterpriseModuleNames object per enterprise. Both methods turn a null query result into an empty
 * collection, so callers never get null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class CustomResourceStringRepository : BaseRepository<CustomResourceString, int>, ICustomResourceStringRepository
    {
        #region Queries

        /// <summary>
        /// The three ? placeholders are bound in order to enterpriseId, resourceKey and
        /// resourceType, and a row must match all three.
        /// </summary>
        public async Task<List<CustomResourceString>> ReadCustomResourcesByKey(int enterpriseId, string resourceKey, string resourceType, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM CustomResourceString
                         WHERE EnterpriseId = ? AND ResourceKey = ? AND CustomResourceType = ?";

            var results = await Query<CustomResourceString>(sql, token, enterpriseId, resourceKey, resourceType).ConfigureAwait(false);

            return results ?? new List<CustomResourceString>();
        }

        public async Task<Dictionary<int, EnterpriseModuleNames>> ReadCustomModuleNames(CancellationToken token)
        {
            var resourceDictionary = new Dictionary<int, EnterpriseModuleNames>();

            var sql = @"SELECT *
                         FROM CustomResourceString
                         WHERE ResourceKey = ? AND CustomResourceType = ?";

            var results = await Query<CustomResourceString>(sql, token, "toolnames", "label").ConfigureAwait(false) ?? new List<CustomResourceString>();
            foreach (var result in results)
            {
                // Rows are grouped by EnterpriseId. The first row for an enterprise creates its
                // EnterpriseModuleNames, and later rows add to that same object. For example, rows
                // for enterprises 5, 5 and 7 give two dictionary entries, with enterprise 5
                // receiving two SetModuleName calls.
                if (!resourceDictionary.ContainsKey(result.EnterpriseId))
                {
                    resourceDictionary.Add(result.EnterpriseId, new EnterpriseModuleNames());
                }
                var entModuleNames = resourceDictionary[result.EnterpriseId];
                entModuleNames.SetModuleName(result.PropertyName, result.CustomValue);
            }
            return resourceDictionary;
        }

        #endregion

        #region Base Overrides
        
        /// <summary>
        /// Two rows count as the same item when ParentResourceId, PropertyName and
        /// CustomResourceType all match.
        /// </summary>
        protected override Expression<Func<CustomResourceString, bool>> FindQuery(CustomResourceString item)
        {
            return crs => crs.ParentResourceId == item.ParentResourceId && crs.PropertyName == item.PropertyName && crs.CustomResourceType == item.CustomResourceType;
        }

        /// <summary>
        /// The int id is compared with ParentResourceId. Rows that differ only in property name or
        /// type therefore all match the same id.
        /// </summary>
        protected override Expression<Func<CustomResourceString, bool>> FindQueryById(int id)
        {
            return crs => crs.ParentResourceId == id;
        }

        #endregion

    }
}
