/*
 * Stores feature flags for an enterprise. A flag has no Id of its own, so FindQuery identifies it
 * by the pair of EnterpriseId and Key. UpdateAllForEnterpriseId replaces one enterprise's set of
 * flags. MergeFeaturesDto reconciles all local flags with a list from the server through the
 * SimpleMerge extension and logs the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class EnterpriseFeatureRepository : BaseRepository<EnterpriseFeature, int>, IEnterpriseFeatureRepository
    {
        public async Task<List<EnterpriseFeature>> ReadAllByEnterpriseId(int enterpriseId, CancellationToken token)
        {
            string sql = $"SELECT * FROM EnterpriseFeature WHERE EnterpriseId = ?";
            return await Query<EnterpriseFeature>(sql, token, enterpriseId).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes every stored flag of the enterprise, then creates each given flag, so an empty
        /// featureFlags list leaves the enterprise with no flags. Each Delete and Create is a
        /// separate awaited call.
        /// </summary>
        public async Task UpdateAllForEnterpriseId(int enterpriseId, List<EnterpriseFeature> featureFlags, CancellationToken token)
        {
            var features = await ReadAllByEnterpriseId(enterpriseId, token);
            foreach (var enterpriseFeature in features)
            {
                await Delete(enterpriseFeature, token);
            }

            foreach (var enterpriseFeature in featureFlags)
            {
                await Create(enterpriseFeature, token);
            }
        }

        public async Task MergeFeaturesDto(List<EnterpriseFeatureDto> list, CancellationToken token)
        {
            // ReadAll loads the flags of every enterprise, not just one, so the merge compares the
            // whole table with the mapped DTOs.
            var localList = await ReadAll(token);
            var featureList = list.Select(f => EnterpriseFeature.MapFromDto(f)).ToList();
            var result = await this.SimpleMerge(localList, featureList, token);
            Logger.Log(result);
        }

        protected override Expression<Func<EnterpriseFeature, bool>> FindQuery(EnterpriseFeature item)
        {
            // EnterpriseId and Key together act as the identity of a flag, so the same Key can
            // occur once for each enterprise.
            return x => x.EnterpriseId == item.EnterpriseId && x.Key == item.Key;
        }

        /// <summary>
        /// Any lookup by id through the base class ends in NotImplementedException, so callers must
        /// go through FindQuery.
        /// </summary>
        protected override Expression<Func<EnterpriseFeature, bool>> FindQueryById(int rowid)
        {
            throw new NotImplementedException("EnteriseFeature has not id to find by. Use FindQuery instead.");
        }
    }
}
