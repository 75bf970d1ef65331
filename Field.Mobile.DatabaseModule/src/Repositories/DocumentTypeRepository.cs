/*
 * Reads DocumentType rows from the local SQLite database. It lists the types of an enterprise,
 * optionally narrowed to one category, or fetches a single type by Id. The Find predicates that
 * the base repository uses match on Id alone.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;
using System.Linq;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Document Type repository class
    /// </summary>
	public class DocumentTypeRepository : BaseRepository<DocumentType, int>, IDocumentTypeRepository
	{
        /// <summary>
        /// Gets all document types for an enterprise
        /// </summary>
        /// <param name="enterpriseId"></param>
        /// <param name="token"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public async Task<List<DocumentType>> GetDocumentTypesForEnterprise(long enterpriseId, CancellationToken token, string category = null)
        {
            // The category clause is appended only when category is non-null, so a null category
            // returns every type of the enterprise.
            string sql = @"SELECT * 
                      FROM DocumentType 
                      WHERE EnterpriseId == ?";

            if (category != null)
            {
                sql += " AND CategoryCode == ?";
            }

            var results = await Query<DocumentType>(sql, token, enterpriseId, category).ConfigureAwait(false);

            return results;
        }

        /// <summary>
        /// In SQL, Id == NULL matches no row, so a null documentTypeId yields null. FirstOrDefault
        /// also gives null when no row has the requested Id.
        /// </summary>
        public async Task<DocumentType> GetDocumentTypeSelected(long? documentTypeId, CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM DocumentType 
                      WHERE Id == ?";

            var results = await Query<DocumentType>(sql, token, documentTypeId).ConfigureAwait(false);
            return results.FirstOrDefault();
        }


        /// <summary>
        /// Matches purely by Id, whether or not the item has been saved.
        /// </summary>
        protected override Expression<Func<DocumentType, bool>> FindQuery(DocumentType item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DocumentType, bool>> FindQueryById(int id)
        {
            return dt => dt.Id == id;
        }
    }
}
