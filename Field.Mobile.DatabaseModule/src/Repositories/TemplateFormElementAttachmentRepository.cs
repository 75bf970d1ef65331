/*
 * Reads the attachment records of template form elements for one TemplateId, turning a null query
 * result into an empty list. Matching an existing row requires both TemplateId and ClientId to
 * agree.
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
    public class TemplateFormElementAttachmentRepository : BaseRepository<TemplateFormElementAttachment, Guid>,
        ITemplateFormElementAttachmentRepository
    {
        public async Task<List<TemplateFormElementAttachment>> GetTemplateFormElementAttachmentsByTemplateId(
            Guid templateId, CancellationToken token = default(CancellationToken))
        {
            string sql = @"SELECT * 
                         FROM TemplateFormElementAttachment 
                         WHERE TemplateId == ?";

            // The Guid is passed directly as the single query argument, filling the one ?
            // placeholder.
            var results = await Query<TemplateFormElementAttachment>(sql, token, templateId).ConfigureAwait(false);
            return results ?? new List<TemplateFormElementAttachment>();
        }

        protected override Expression<Func<TemplateFormElementAttachment, bool>> FindQuery(
            TemplateFormElementAttachment item)
        {
            // The expression captures item, so an attachment with the same ClientId under a
            // different template counts as a separate record.
            return x => x.TemplateId == item.TemplateId && x.ClientId == item.ClientId;
        }

        protected override Expression<Func<TemplateFormElementAttachment, bool>> FindQueryById(Guid item)
        {
            throw new NotImplementedException();
        }
    }
}
