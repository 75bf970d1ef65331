/*
 * A repository for the FolderContentItem SQLite table that answers lookups, listings and deletes
 * with raw SQL run through the base class's Query and Execute helpers. Rows that need extra joined
 * or aliased columns are read into the nested ExpandedFolderContentItem type. Those alias
 * properties are then copied onto the ordinary FolderContentItem properties, and the objects are
 * returned typed as the base class. The two unsent-document queries do not read FolderContentItem
 * at all. They build content-item-shaped rows from the Document and DocumentVersion tables. The
 * FindQuery overrides give the base class its match rules: an item matches by ClientId, and an id
 * matches the ItemId column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FolderContentItemRepository : BaseRepository<FolderContentItem, long>, IFolderContentItemRepository
    {
        /// <summary>
        /// Takes the first row whose DocumentId equals itemId, or null when nothing matches or
        /// Query yields null. Deleted rows are not filtered out here.
        /// </summary>
        public async Task<FolderContentItem> GetContentByDocumentId(long itemId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM FolderContentItem
                      WHERE DocumentId == ?";

            var result = await Query<FolderContentItem>(sql, token, itemId).ConfigureAwait(false);
            return result?.FirstOrDefault();
        }

        public async Task<FolderContentItem> GetContentById(long itemId, FolderContentItemObjectType objectType, CancellationToken token)
        {
            // Only the Folder object type searches the FolderId column, and every other type
            // searches DocumentId. The interpolated text can only be one of these two literals,
            // while itemId itself is still bound through the ? parameter.
            var paramKey = objectType == FolderContentItemObjectType.Folder ? "FolderId" : "DocumentId";
            // Each LEFT JOIN pair resolves a user id (creator, modifier, current-version creator)
            // through Contact.GlobalUserId to the contact's Organization. A missing contact or
            // organization leaves that alias null but keeps the row.
            var sql = $@"SELECT d.*, c1.Name as CrName, o1.OrganizationName as CrOrgName, c2.Name as ModName, o2.OrganizationName as ModOrgName, c3.Name as CVerName, o3.OrganizationName as CVerOrgName
                      FROM FolderContentItem d
                      LEFT JOIN Contact c1 on c1.GlobalUserId == d.CreatedBy
                      LEFT JOIN Organization o1 ON c1.OrganizationId == o1.Id
                      LEFT JOIN Contact c2 on c2.GlobalUserId == d.ModifiedBy
                      LEFT JOIN Organization o2 ON c2.OrganizationId == o2.Id
                      LEFT JOIN Contact c3 ON c3.GlobalUserId == d.CurrentVersionCreatedBy
                      LEFT JOIN Organization o3 ON c3.OrganizationId == o3.Id
                      WHERE {paramKey} == ?";

            var result = await Query<ExpandedFolderContentItem>(sql, token, itemId).ConfigureAwait(false);
            var item = result.FirstOrDefault();
            if(item != null)
            {
                // The mapper fills the expanded type's alias properties by column name, so they
                // are copied here onto the name properties that callers of FolderContentItem read.
                item.CreatedByName = item.CrName;
                item.CreatedByCompanyName = item.CrOrgName;
                item.ModifiedByName = item.ModName;
                item.ModifiedByCompanyName = item.ModOrgName;
                item.CurrentVersionCreatedByName = item.CVerName;
                item.CurrentVersionCreatedByCompanyName = item.CVerOrgName;

                //Manual population of other ID field for queried result; the query supports resolving the ID by either the doc or folder ID in parameter
                if (item.Id == 0)
                {
                    // The WHERE clause matched the chosen column against itemId, so that column is
                    // non-null in this branch and .Value cannot throw. For example, a Folder
                    // lookup of 42 on a row with Id 0 ends with Id = FolderId = 42.
                    if(objectType == FolderContentItemObjectType.Folder)
                    {
                        item.Id = item.FolderId.Value;
                    }
                    else
                    {
                        item.Id = item.DocumentId.Value;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Matches on the row's own Id column, not FolderId, and maps the joined names the same way
        /// as GetContentById but without the Id backfill.
        /// </summary>
        public async Task<FolderContentItem> GetContentByFolderId(long itemId, CancellationToken token)
        {
            var sql = @"SELECT d.*, c1.Name as CrName, o1.OrganizationName as CrOrgName, c2.Name as ModName, o2.OrganizationName as ModOrgName, c3.Name as CVerName, o3.OrganizationName as CVerOrgName
                      FROM FolderContentItem d
                      LEFT JOIN Contact c1 on c1.GlobalUserId == d.CreatedBy
                      LEFT JOIN Organization o1 ON c1.OrganizationId == o1.Id
                      LEFT JOIN Contact c2 on c2.GlobalUserId == d.ModifiedBy
                      LEFT JOIN Organization o2 ON c2.OrganizationId == o2.Id
                      LEFT JOIN Contact c3 ON c3.GlobalUserId == d.CurrentVersionCreatedBy
                      LEFT JOIN Organization o3 ON c3.OrganizationId == o3.Id
                      WHERE d.Id == ?";

            var result = await Query<ExpandedFolderContentItem>(sql, token, itemId).ConfigureAwait(false);
            var item = result.FirstOrDefault();
            if (item != null)
            {
                item.CreatedByName = item.CrName;
                item.CreatedByCompanyName = item.CrOrgName;
                item.ModifiedByName = item.ModName;
                item.ModifiedByCompanyName = item.ModOrgName;
                item.CurrentVersionCreatedByName = item.CVerName;
                item.CurrentVersionCreatedByCompanyName = item.CVerOrgName;
            }

            return item;
        }

        /// <summary>
        /// Only rows with IsDeleted 0 qualify. The result is the first match, or null when there is
        /// none.
        /// </summary>
        public async Task<FolderContentItem> GetContentByClientId(Guid clientId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM FolderContentItem
                      WHERE ClientId == ?
                      AND IsDeleted == 0";

            var result = await Query<FolderContentItem>(sql, token, clientId).ConfigureAwait(false);
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Lists a parent's live children, excluding rows that are deleted or pending delete. They
        /// are sorted by ObjectTypeId, then by Name with NOCASE, so "apple" and "Banana" sort
        /// alphabetically regardless of case. A null folderId binds as SQL NULL, and ParentId ==
        /// NULL is never true, so that call yields no rows.
        /// </summary>
        public async Task<List<FolderContentItem>> GetContentsByFolderId(long? folderId, CancellationToken token)
        {
            var sql = @"SELECT d.*, c1.Name as CrName, o1.OrganizationName as CrOrgName, c2.Name as ModName, o2.OrganizationName as ModOrgName, c3.Name as CVerName, o3.OrganizationName as CVerOrgName,  d.CurrentVersionId, d.CurrentVersionClientId
                      FROM FolderContentItem d
                      LEFT JOIN Contact c1 on c1.GlobalUserId == d.CreatedBy
                      LEFT JOIN Organization o1 ON c1.OrganizationId == o1.Id
                      LEFT JOIN Contact c2 on c2.GlobalUserId == d.ModifiedBy
                      LEFT JOIN Organization o2 ON c2.OrganizationId == o2.Id
                      LEFT JOIN Contact c3 ON c3.GlobalUserId == d.CurrentVersionCreatedBy
                      LEFT JOIN Organization o3 ON c3.OrganizationId == o3.Id
                      WHERE d.ParentId == ? AND d.IsDeleted == 0 AND d.IsPendingDelete == 0 ORDER BY d.ObjectTypeId asc, d.Name COLLATE NOCASE asc";
            var result = await Query<ExpandedFolderContentItem>(sql, token, folderId).ConfigureAwait(false);

            // The six passes each copy one alias onto its display property, for every row.
            if (!result.IsNullOrEmpty())
            {
                result.ForEach(c => c.CreatedByName = c.CrName);
                result.ForEach(c => c.CreatedByCompanyName = c.CrOrgName);
                result.ForEach(c => c.ModifiedByName = c.ModName);
                result.ForEach(c => c.ModifiedByCompanyName = c.ModOrgName);
                result.ForEach(c => c.CurrentVersionCreatedByName = c.CVerName);
                result.ForEach(c => c.CurrentVersionCreatedByCompanyName = c.CVerOrgName);
            }

            // Cast only retypes the references; each element is still an ExpandedFolderContentItem
            // at runtime.
            return result.Cast<FolderContentItem>().ToList();
        }

        public async Task<List<FolderContentItem>> GetContentsByParentClientId(Guid clientId, CancellationToken token)
        {
            // An empty Guid returns a new empty list without running the query.
            if (clientId == default(Guid))
            {
                return new List<FolderContentItem>();
            }

            var sql = @"SELECT d.*, c1.Name as CrName, o1.OrganizationName as CrOrgName, c2.Name as ModName, o2.OrganizationName as ModOrgName, c3.Name as CVerName, o3.OrganizationName as CVerOrgName, d.CurrentVersionId, d.CurrentVersionClientId
                      FROM FolderContentItem d
                      LEFT JOIN Contact c1 on c1.GlobalUserId == d.CreatedBy
                      LEFT JOIN Organization o1 ON c1.OrganizationId == o1.Id
                      LEFT JOIN Contact c2 on c2.GlobalUserId == d.ModifiedBy
                      LEFT JOIN Organization o2 ON c2.OrganizationId == o2.Id
                      LEFT JOIN Contact c3 ON c3.GlobalUserId == d.CurrentVersionCreatedBy
                      LEFT JOIN Organization o3 ON c3.OrganizationId == o3.Id
                      WHERE d.ParentClientId == ? AND IsDeleted == 0 AND IsPendingDelete == 0 ORDER BY d.ObjectTypeId asc, d.Name COLLATE NOCASE asc";
            // The aliased name columns are copied onto the name properties, as GetContentsByFolderId does.
            var results = await Query<ExpandedFolderContentItem>(sql, token, clientId).ConfigureAwait(false);
            // The null-conditional calls mean a null query result produces an empty list rather
            // than an exception.
            results?.ForEach(c => { c.CreatedByName = c.CrName; c.CreatedByCompanyName = c.CrOrgName; c.ModifiedByName = c.ModName; c.ModifiedByCompanyName = c.ModOrgName; c.CurrentVersionCreatedByName = c.CVerName; c.CurrentVersionCreatedByCompanyName = c.CVerOrgName; });
            return results?.Cast<FolderContentItem>().ToList() ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// An id of 0 returns 0 without touching the database. Otherwise the method removes the
        /// parent's child rows but keeps any row with a send error, a name conflict or a pending
        /// send, so rows still awaiting or failing a send stay. It returns the number of rows
        /// deleted.
        /// </summary>
        public async Task<int> DeleteContentsByFolderId(long folderId, CancellationToken token = default(CancellationToken))
        {
            if (folderId == 0)
            {
                return 0;
            }
            var sql = @"DELETE
                         FROM FolderContentItem
                         WHERE ParentId == ?
                         AND HasSendError == 0
                         AND HasNameConflict == 0
                         AND IsPendingSend == 0";

            return await Execute(sql, token, folderId).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes by the ItemId column, not Id, and only rows with ObjectTypeId 3. It returns the
        /// affected row count, and an id of 0 returns 0 straight away.
        /// </summary>
        public async Task<int> DeleteFolderById(long folderId, CancellationToken token = default(CancellationToken))
        {
            if (folderId == 0)
            {
                return 0;
            }
            var sql = @"DELETE
                         FROM FolderContentItem
                         WHERE ItemId = ?
                         AND ObjectTypeId = 3";

            return await Execute(sql, token, folderId).ConfigureAwait(false);
        }

        public async Task UpdateFailedToSend(Guid FolderContentItemId, CancellationToken token)
        {
            // The lookup, the flag change from MarkAsFailedSend and the Update all run on the one
            // transaction connection. When no row has this ClientId, nothing is written.
            await RunInTransaction((trans) =>
            {
                var record = trans.Find<FolderContentItem>(r => r.ClientId.Equals(FolderContentItemId));
                if (record != null)
                {
                    record.MarkAsFailedSend();
                    trans.Update(record);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes every row with this ClientId regardless of ObjectTypeId and returns how many
        /// were deleted.
        /// </summary>
        public async Task<int> DeleteFolderByClientId(Guid clientId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"DELETE
                         FROM FolderContentItem
                         WHERE ClientId = ?";

            return await Execute(sql, token, clientId).ConfigureAwait(false);
        }

        /// <summary>
        /// Selects rows with ObjectTypeId 3 that are flagged IsPendingDelete. A null result becomes
        /// an empty list.
        /// </summary>
        public async Task<List<FolderContentItem>> GetAllFoldersPendingDelete(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM FolderContentItem 
                      WHERE ObjectTypeId = 3
                      AND IsPendingDelete == 1";

            var results = await Query<FolderContentItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// Same as the folder variant but filters on ObjectTypeId 4.
        /// </summary>
        public async Task<List<FolderContentItem>> GetAllDocumentsPendingDelete(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM FolderContentItem 
                      WHERE ObjectTypeId = 4
                      AND IsPendingDelete == 1";

            var results = await Query<FolderContentItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// The base class's item matching uses the client-side Guid, so an item whose numeric ids
        /// are still unset can be found.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<FolderContentItem, bool>> FindQuery(FolderContentItem item)
        {
            return FindQueryByClientId(item.ClientId);
        }

        /// <summary>
        /// Id-based lookups in the base class compare against ItemId, not the Id column.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<FolderContentItem, bool>> FindQueryById(long id)
        {
            return (d => d.ItemId == id);
        }

        private System.Linq.Expressions.Expression<Func<FolderContentItem, bool>> FindQueryByClientId(Guid clientId)
        {
            return (a => a.ClientId == clientId);
        }

        /// <summary>
        /// Builds rows from the Document table joined to its current DocumentVersion by client id,
        /// keeping live documents in this folder. A document qualifies only when its version is
        /// pending send or either side has a send error. A pending send on the document alone does
        /// not qualify. ObjectTypeId is written as the integer of the Document enum member, and the
        /// Ex-prefixed aliases receive the OR of the document and version flags.
        /// </summary>
        public async Task<List<FolderContentItem>> GetUnsentDocumentsByFolder(long folderId, CancellationToken token)
        {
            var sql = $@"SELECT d.Name, 
                                d.ModifiedDate, 
                                {(int)FolderContentItemObjectType.Document} as ObjectTypeId, 
                                v.FileSize,
                                d.Id as DocumentId,
                                d.Id as ItemId,
                                d.ClientId,
                                v.Id as CurrentVersionId,
                                v.ClientId as ExCurrentVersionClientId,
                                d.IsPendingSend OR v.IsPendingSend AS ExIsPendingSend,
                                d.HasSendError OR v.HasSendError AS ExHasSendError
                           FROM Document d 
                      LEFT JOIN DocumentVersion v 
                                  ON d.CurrentVersionClientId = v.ClientId
                          WHERE d.ParentId = ?
                            AND d.IsPendingDelete == 0
                            AND d.IsDeleted == 0
                            AND (v.IsPendingSend == 1
                               OR d.HasSendError == 1
                               OR v.HasSendError == 1)";

            // ParentId is not selected, so it is set from the argument. The Ex columns are copied
            // onto the real properties. For example, d.IsPendingSend 0 with v.IsPendingSend 1
            // gives ExIsPendingSend true, so IsPendingSend becomes true.
            var expandedList = await Query<ExpandedFolderContentItem>(sql, token, folderId);
            expandedList.ForEach(n =>
            {
                n.CurrentVersionClientId = n.ExCurrentVersionClientId;
                n.IsPendingSend = n.ExIsPendingSend;
                n.HasSendError = n.ExHasSendError;
                n.ParentId = folderId;
            });
            return expandedList.Cast<FolderContentItem>().ToList();
        }

        /// <summary>
        /// Same query and mapping as GetUnsentDocumentsByFolder, filtered on the document's
        /// ParentClientId instead of ParentId.
        /// </summary>
        public async Task<List<FolderContentItem>> GetUnsentDocumentsByParentClientId(Guid clientId, CancellationToken token)
        {
            var sql = $@"SELECT d.Name, 
                                d.ModifiedDate, 
                                {(int)FolderContentItemObjectType.Document} as ObjectTypeId, 
                                v.FileSize,
                                d.Id as DocumentId,
                                d.Id as ItemId,
                                d.ClientId,
                                v.Id as CurrentVersionId,                                
                                v.ClientId as ExCurrentVersionClientId,
                                d.IsPendingSend OR v.IsPendingSend AS ExIsPendingSend,
                                d.HasSendError OR v.HasSendError AS ExHasSendError
                           FROM Document d 
                      LEFT JOIN DocumentVersion v 
                                  ON d.CurrentVersionClientId = v.ClientId
                          WHERE d.ParentClientId = ?
                            AND d.IsPendingDelete == 0
                            AND d.IsDeleted == 0
                            AND (v.IsPendingSend == 1
                               OR d.HasSendError == 1
                               OR v.HasSendError == 1)";

            // ParentClientId is not selected, so every returned item gets the argument's Guid.
            var expandedList = await Query<ExpandedFolderContentItem>(sql, token, clientId);
            expandedList.ForEach(n =>
            {
                n.CurrentVersionClientId = n.ExCurrentVersionClientId;
                n.IsPendingSend = n.ExIsPendingSend;
                n.HasSendError = n.ExHasSendError;
                n.ParentClientId = clientId;
            });
            return expandedList.Cast<FolderContentItem>().ToList();
        }

        /// <summary>
        /// A token that is already cancelled throws before any SQL runs. The result is every row
        /// flagged IsPendingSend, or an empty list.
        /// </summary>
        public async Task<List<FolderContentItem>> GetRecordsPendingSendAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderContentItem
                         WHERE IsPendingSend == 1";

            var results = await Query<FolderContentItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// Same pattern as the pending-send query, selecting every row flagged IsPendingDelete
        /// without an object-type filter.
        /// </summary>
        public async Task<List<FolderContentItem>> GetRecordsPendingDeleteAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderContentItem
                         WHERE IsPendingDelete == 1";

            var results = await Query<FolderContentItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// Same pattern, selecting every row flagged HasSendError.
        /// </summary>
        public async Task<List<FolderContentItem>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderContentItem
                         WHERE HasSendError == 1";

            var results = await Query<FolderContentItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<FolderContentItem>();
        }

        /// <summary>
        /// A query-only subclass whose extra properties take the aliased columns. CrName through
        /// CVerOrgName hold the joined contact and organization names. The Ex-prefixed members hold
        /// values that the unsent-document queries compute, which are then copied onto the
        /// inherited properties.
        /// </summary>
        internal class ExpandedFolderContentItem : FolderContentItem
        {
            public string CrName { get; set; }
            public string CrOrgName { get; set; }
            public string ModName { get; set; }
            public string ModOrgName { get; set; }
            public string CVerName { get; set; }
            public string CVerOrgName { get; set; }

            public Guid ExCurrentVersionClientId { get; set; }
            public Guid ExParentClientId { get; set; }
            public bool ExIsPendingSend { get; set; }
            public bool ExHasSendError { get; set; }
        }
    }
}
