/*
 * Stores forms in the local SQLite database and reads them back by project, by optional template,
 * category and open or closed filters, or by client id. Reads run SQL through the base Query
 * method and turn a null result into an empty list. A server update overwrites only a row that
 * already exists and marks it as sent. Deleting a form first removes its element attachments and
 * elements in the same transaction, through the two injected repositories.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Linq.Expressions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Ioc;
using SQLite;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormRepository : BasePushableRepository<Form, Guid>, IFormRepository
    {
        /// <summary>
        /// Injected by Unity; Delete passes its transaction to both repositories so their child
        /// deletes share one unit of work with the form delete.
        /// </summary>
        [Dependency]
        public IFormElementRepository FormElementRepository { get; set; }

        [Dependency]
        public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

        public async Task<List<Form>> ReadAllFormsForProject(int projectId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT * 
                         FROM Form
                         WHERE ProjectId == ?";

            var results = await Query<Form>(sql, token, projectId).ConfigureAwait(false);

            // A null result from Query becomes an empty list, so callers can enumerate it without
            // a check.
            return results ?? new List<Form>();
        }

        /// <summary>
        /// The where clause will be an AND of OR's for each filter received
        /// Works according to the following pattern:
        /// [project]
        /// AND[template1, template2 ... templateN]
        /// AND[category1, category2 ... categoryN]
        /// AND[IsClosed]
        /// </summary>
        public async Task<List<Form>> ReadFilteredFormsForProject(int projectId, FormListFilter filter, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT * 
                         FROM Form
                         WHERE ProjectId == ?";

            if (filter != null)
            {
                if (filter.Templates != null && filter.Templates.Any())
                {
                    // Each template id is turned to text, wrapped by SurroundWithQuotes and
                    // comma-joined, so two ids x and y give " AND TemplateId IN (x,y)" with each
                    // quoted. An empty list adds nothing, so an empty IN () is never built.
                    sql += " AND TemplateId IN (" +
                                 string.Join(",", filter.Templates.Select(t => t.ToString().SurroundWithQuotes())) +
                                 ")";
                }

                if (filter.Categories != null && filter.Categories.Any())
                {
                    sql += " AND CategoryId IN (" +
                                string.Join(",", filter.Categories.Select(c => c.ToString().SurroundWithQuotes())) +
                                ")";
                }

                // IsClosed is compared as 1 or 0; None adds no condition, so both open and closed
                // forms come back.
                if (filter.State != FormState.None)
                {
                    // Once None is ruled out, any state other than Closed compares against 0.
                    int isClosed = filter.State == FormState.Closed ? 1 : 0;
                    sql += string.Format(" AND {0} == {1}", nameof(Form.IsClosed), isClosed);
                }
            }

            // Only projectId is bound as a parameter; the filter values are already part of the
            // SQL text.
            var results = await Query<Form>(sql, token, projectId).ConfigureAwait(false);

            return results ?? new List<Form>();
        }

        public async Task UpdateFromServer(Form model, CancellationToken token)
        {
            await RunInTransaction((trans) =>
            {
                // The existing row only serves as a presence check: a form unknown locally is
                // skipped rather than inserted.
                var current = trans.Find<Form>(record => record.ClientId.Equals(model.ClientId));
                if (current is null)
                    return;

                // The stored row is replaced by a fresh mapping of the server model, which is
                // marked as sent before the update is written.
                current = TeamMapper.Instance.Map<Form>(model);
                current.MarkAsSent();
                trans.Update(current);
            }, token).ConfigureAwait(false);
        }

        public override async Task<int> Delete(Form form, CancellationToken token)
        {
            int deleteCount = 0;
            // Attachments, then elements, then the form are deleted in that order on the same
            // transaction; only the form row counts toward the returned total.
            await RunInTransaction(async trans =>
            {
                await FormElementAttachmentRepository.DeleteElementsAttachmentsByFormElementId(form.ClientId, token, trans).ConfigureAwait(false);
                await FormElementRepository.DeleteElementsByFormInstanceId(form.ClientId, token, trans).ConfigureAwait(false);
                deleteCount += trans.Delete(form);

            },token).ConfigureAwait(false);

            return deleteCount;
        }

        public async Task<long> ReadActionAuthorization(Guid instanceId, CancellationToken token)
        {

            var sql = @"SELECT *
               FROM Form
               WHERE ClientId == ?";

            var result = await Query<Form>(sql, token, instanceId).ConfigureAwait(false);
            var instance = result?.FirstOrDefault();

            // A missing form yields 0.
            return instance?.ActionAuthorization ?? 0;
        }

        protected override Expression<Func<Form, bool>> FindQuery(Form item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<Form, bool>> FindQueryById(Guid id)
        {
            return r => r.ClientId == id;
        }
    }
}
