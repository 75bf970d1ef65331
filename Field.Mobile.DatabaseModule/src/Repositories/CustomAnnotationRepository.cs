/*
 * Stores drawing annotations for each drawing version and tracks deletions with flags instead of
 * removing rows. Annotations missing from a version's current set get IsPendingDelete and
 * IsPendingSend, can then be read back for sending or flagged again, and are finally cleared to
 * IsDeleted. Only deletion by project removes rows. Reads of live annotations skip pending
 * deletes, and merges compare those reads with a remote list.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class CustomAnnotationRepository : BaseRepository<CustomAnnotation, long>, ICustomAnnotationRepository
    {
        /// <summary>
        /// Items are matched by ClientId, while id lookups use the database Id.
        /// </summary>
        protected override Expression<Func<CustomAnnotation, bool>> FindQuery(CustomAnnotation item)
        {
            return d => d.ClientId == item.ClientId;
        }

        protected override Expression<Func<CustomAnnotation, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }

        public async Task<List<CustomAnnotation>> GetCustomAnnotationsByVersionId(long versionId, CancellationToken token = default(CancellationToken))
        {
            // Each method checks the token before it builds its SQL.
            token.ThrowIfCancellationRequested();
            // Rows flagged as pending delete are left out, so they also take no part in merges.
            string sql = @"SELECT *
                        FROM CustomAnnotation
                        WHERE DrawingVersionId == ?
                        AND IsPendingDelete = 0";

            List<CustomAnnotation> results = await Query<CustomAnnotation>(sql, token, versionId).ConfigureAwait(false);
            return results ?? new List<CustomAnnotation>();
        }

        public async Task<int> DeleteCustomAnnotationsByProject(long projectId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Removes every annotation row of the project outright, whatever its flags.
            string sql = @"DELETE 
                         FROM CustomAnnotation
                         WHERE ProjectId == ?";

            return await Execute(sql, token, projectId);
        }

        public async Task<MergeResult<CustomAnnotation>> MergeCustomAnnotationsByVersionId(long versionId, List<CustomAnnotation> remoteList,
            CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // A null remote list returns an error result without reading or writing anything.
            if (remoteList == null)
            {
                return new MergeResult<CustomAnnotation>()
                {
                    MergeMessage = "Merge failed, remote list is null.",
                    HasError = true
                };
            }

            List<CustomAnnotation> localCustomAnnotations = await GetCustomAnnotationsByVersionId(versionId, token);
            return await this.Merge(localCustomAnnotations, remoteList, token);
        }

        public async Task<int> DeleteCustomAnnotationsByVersionId(long versionId, List<CustomAnnotation> customAnnotations,
            CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // AnnotationIds are bound as strings after versionId, in placeholder order: for ids A
            // and B the clause is NOT IN (?,?) and the args are versionId, "A", "B". Every other
            // annotation of that version gets flagged.
            List<string> annotationIds = customAnnotations.Select(x => x.AnnotationId.ToString()).ToList();
            string annotIds = string.Join(",", annotationIds.Select(x => "?"));

            string sql = $@"UPDATE CustomAnnotation 
                         SET  IsPendingDelete = 1, IsPendingSend = 1
                         WHERE DrawingVersionId = ? 
                         AND AnnotationId NOT IN ({annotIds})";
            object[] args = new object[] { versionId }.Concat(annotationIds).ToArray();

            return await Execute(sql, token, args).ConfigureAwait(false);
        }

        public async Task<List<CustomAnnotation>> GetDeletedCustomAnnotationsByVersionId(long versionId,
            CancellationToken token = default(CancellationToken))
        {
            token.ThrowIfCancellationRequested();
            // Reads the rows flagged by DeleteCustomAnnotationsByVersionId that are still waiting
            // to be sent.
            string sql = @"SELECT *
                        FROM CustomAnnotation 
                        WHERE IsPendingDelete == 1 AND IsPendingSend == 1
                        AND DrawingVersionId == ?";
            List<CustomAnnotation> results = await Query<CustomAnnotation>(sql, token, versionId).ConfigureAwait(false);
            return results ?? new List<CustomAnnotation>();
        }

        public async Task MarkForSending(long versionId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Sets IsPendingSend again on the version's pending-delete rows, so
            // GetDeletedCustomAnnotationsByVersionId returns them once more.
            string sql = @"UPDATE CustomAnnotation 
                         SET  IsPendingSend = 1,  IsPendingDelete = 1
                         WHERE DrawingVersionId == ? 
                         AND IsPendingDelete == 1";

            await Execute(sql, token, versionId).ConfigureAwait(false);
        }

        public async Task MarkAsDeleted(long versionId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Turns the version's pending-delete rows into deleted rows and clears both pending
            // flags, which removes them from GetDeletedCustomAnnotationsByVersionId.
            string sql = @"UPDATE CustomAnnotation 
                         SET  IsPendingSend = 0,  IsPendingDelete = 0,  IsDeleted = 1
                         WHERE DrawingVersionId == ? 
                         AND IsPendingDelete == 1";

            await Execute(sql, token, versionId).ConfigureAwait(false);
        }
    }
}
