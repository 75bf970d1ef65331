/*
 * Manages form elements in the FormElement table, keyed by a string Id and grouped by
 * FormInstanceId. Reads return all elements of an instance or only those pending send, with a null
 * result turned into an empty list. The delete can run on a caller's open connection so it takes
 * part in the caller's transaction.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using Unity;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormElementRepository : BaseRepository<FormElement, string>, IFormElementRepository
    {
        [Dependency]
        public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

        /// <summary>
        /// Deletes every element of the form instance; a passed connection runs the delete
        /// synchronously inside the caller's transaction, otherwise the inherited Execute runs it.
        /// </summary>
        public async Task<int> DeleteElementsByFormInstanceId(Guid formInstanceId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = $@"Delete
                         FROM FormElement
                         WHERE FormInstanceId == ?";

            int result;
            if (transaction != null)
                result = transaction.Execute(sql, formInstanceId);
            else
                result = await Execute(sql, token, formInstanceId).ConfigureAwait(false);

            return result;
        }

        public async Task<List<FormElement>> GetFormElementsForTemplateInstance(Guid formInstanceId, CancellationToken token = default)
        {
            var sql = $@"SELECT * 
                         FROM FormElement formElement
                         WHERE FormInstanceId == ?";

            var results = await Query<FormElement>(sql, token, formInstanceId).ConfigureAwait(false);

            return results ?? new List<FormElement>();
        }

        /// <summary>
        /// Restricts the instance's elements to those flagged IsPendingSend.
        /// </summary>
        public async Task<List<FormElement>> GetPendingSendForTemplateInstance(Guid formInstanceId, CancellationToken token = default)
        {
            var sql = $@"SELECT * 
                         FROM FormElement formElement
                         WHERE FormInstanceId == ? AND IsPendingSend == 1";

            var results = await Query<FormElement>(sql, token, formInstanceId).ConfigureAwait(false);

            return results ?? new List<FormElement>();
        }

        protected override Expression<Func<FormElement, bool>> FindQuery(FormElement item)
        {
            // An element is identified by its Id together with its FormInstanceId, since the same
            // Id can appear in more than one instance.
            return x => x.Id == item.Id && x.FormInstanceId == item.FormInstanceId;
        }

        /// <summary>
        /// Matches on Id alone, so it can match elements of more than one form instance.
        /// </summary>
        protected override Expression<Func<FormElement, bool>> FindQueryById(string id)
        {
            return e => e.Id == id;
        }
    }
}
