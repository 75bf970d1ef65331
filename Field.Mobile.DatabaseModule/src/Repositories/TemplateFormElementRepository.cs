/*
 * Reads the form elements of one template by TemplateId, returning an empty list instead of null.
 * Stored elements are matched by the TemplateId and Id pair.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class TemplateFormElementRepository : BaseRepository<TemplateFormElement, Guid>,
        ITemplateFormElementRepository
    {
        public async Task<List<TemplateFormElement>> GetTemplateFormElementsByTemplateId(Guid templateId, 
            CancellationToken token = default(CancellationToken))
        {
            string sql = @"SELECT * 
                         FROM TemplateFormElement 
                         WHERE TemplateId == ?";

            // The Guid fills the single ? placeholder in the query.
            var results = await Query<TemplateFormElement>(sql, token, templateId).ConfigureAwait(false);
            return results ?? new List<TemplateFormElement>();
        }

        protected override Expression<Func<TemplateFormElement, bool>> FindQuery(
            TemplateFormElement item)
        {
            // Id alone is not enough to match: an element with the same Id under a different
            // template is treated as a separate row.
            return x => x.TemplateId == item.TemplateId && x.Id == item.Id;
        }

        protected override Expression<Func<TemplateFormElement, bool>> FindQueryById(Guid item)
        {
            throw new NotImplementedException();
        }
    }
}
