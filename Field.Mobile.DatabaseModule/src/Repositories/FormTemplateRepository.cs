/*
 * Reads form templates from the local SQLite database by client id, by project, or by enterprise
 * and category, using parameterised SQL through the base Query method. Single records are found
 * through FindQueryById, which matches on ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormTemplateRepository : BaseRepository<FormTemplate, Guid>, IFormTemplateRepository
    {
        public async Task<long> ReadActionAuthorization(Guid templateId, CancellationToken token)
        {

            var sql = @"SELECT *
               FROM FormTemplate
               WHERE ClientId == ?";

            var result = await Query<FormTemplate>(sql, token, templateId).ConfigureAwait(false);
            var instance = result?.FirstOrDefault();

            // When no template matches, the authorization value falls back to 0.
            return instance?.ActionAuthorization ?? 0;
        }

        public async Task<List<FormTemplate>> ReadAllTemplatesForProject(int projectId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT * 
                         FROM FormTemplate
                         WHERE ProjectId == ?";

            var results = await Query<FormTemplate>(sql, token, projectId).ConfigureAwait(false);

            // A null query result becomes an empty list.
            return results ?? new List<FormTemplate>();
        }

        public async Task<List<FormTemplate>> ReadTemplatesForEnterpriseFilteredByCategory(int enterpriseId, Guid category, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT * 
                         FROM FormTemplate
                         WHERE EnterpriseId == ? AND CategoryId == ?";

            // The enterprise id and the category guid are bound to the two placeholders in that
            // order.
            var results = await Query<FormTemplate>(sql, token, enterpriseId, category).ConfigureAwait(false);

            return results ?? new List<FormTemplate>();
        }

        protected override Expression<Func<FormTemplate, bool>> FindQuery(FormTemplate item)
        {
            // Finding an item reuses the id query, so both lookups match on ClientId alone.
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<FormTemplate, Boolean>> FindQueryById(Guid id)
        {
            return r => r.ClientId == id;
        }
    }
}
