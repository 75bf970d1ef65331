/*
 * Stores and queries submittals in the local SQLite database for a mobile client that syncs with a
 * server. Sync code reads rows flagged pending send, pending delete or failed, then writes server
 * results back through UpdateFromServer or UpdateFailedToSend. List screens get paged, filtered
 * and sorted lists from BuildSubmittalFilterQuery, which QuerySubmittalsWithMicrosoftDataSqlite
 * runs on a separate Microsoft.Data.Sqlite read-only connection with a custom sort function.
 * Detail screens get one submittal with names from related tables through a wide join. Delete
 * removes child records through the injected repositories, then the submittal's revisions, on one
 * transaction connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Helpers;
using Field.Mobile.DatabaseModule.Helpers;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using SQLite;
using Unity;
using Microsoft.Data.Sqlite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Repository for Submittal rows keyed by a long server Id, with a Guid ClientId used for rows
    /// the server has not yet numbered.
    /// </summary>
    public class SubmittalRepository : BaseRepository<Submittal, long>, ISubmittalRepository
    {
        /// <summary>
        /// Named parameters for the Microsoft.Data.Sqlite path. The same string goes into the SQL
        /// text and into the parameter dictionary key, so both must keep using these constants to
        /// bind.
        /// </summary>
        private const string SubmittalClientIdSQLParam = "$submittalClientId";
		private const string ProjectIdSQLParam = "$projectId";
        /// <summary>
        /// Unity sets these by property injection. Delete calls all five, so they must be resolved
        /// before any delete runs.
        /// </summary>
        [Dependency]
        public ICommentRepository CommentRepository { get; set; }
        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }
        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }
        [Dependency]
        public IAdditionalApproverRepository AdditionalApproverRepository { get; set; }
        [Dependency]
        public IAdditionalReviewerRepository AdditionalReviewerRepository { get; set; }

        /// <summary>
        /// Returns rows waiting to be sent to the server. A null query result becomes an empty
        /// list, so callers can iterate without a null check.
        /// </summary>
        public async Task<List<Submittal>> GetAllRecordsPendingSend(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM Submittal 
                      WHERE IsPendingSend == 1";

            List<Submittal> results = await Query<Submittal>(sql, token).ConfigureAwait(false);

            return results ?? new List<Submittal>();
        }


        public async Task<List<Submittal>> GetAllRecordsWithSendError(CancellationToken token)
        {
            List<Submittal> results = await ReadAllRecordsWithSendError<Submittal>("Submittal", token).ConfigureAwait(false);
            return results;
        }

        /// <summary>
        /// Marks one local submittal as failed to send. If no row has this ClientId, nothing is
        /// written and no error is raised.
        /// </summary>
        public async Task UpdateFailedToSend(Guid submittalClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
           {
               Submittal submittal = trans.Find<Submittal>(record => record.ClientId.Equals(submittalClientId));

               if (submittal == null) return;

               submittal.MarkAsFailedSend();
               trans.Update(submittal);

           }, token).ConfigureAwait(false);
        }

        public async Task<List<Submittal>> GetAllRecordsPendingDelete(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM Submittal 
                      WHERE IsPendingDelete == 1";

            List<Submittal> results = await Query<Submittal>(sql, token).ConfigureAwait(false);

            return results ?? new List<Submittal>();
        }

        /// <summary>
        /// Writes a server response over the matching local row. The lookup tries ClientId first,
        /// then the server Id, but only when that Id is nonzero. If neither matches, the call
        /// returns without inserting anything.
        /// </summary>
        public async Task UpdateFromServer(Submittal submittal, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                Submittal localSubmittal = trans.Find<Submittal>(record => record.ClientId.Equals(submittal.ClientId));

                if (localSubmittal == null && submittal.Id != 0)
                {
                    localSubmittal = trans.Find<Submittal>(record => record.Id.Equals(submittal.Id));
                }

                if (localSubmittal == null) return;

                // The incoming ClientId is overwritten with the local one before mapping, so the
                // map keeps the local row's ClientId, which unsent child records may still point
                // to.
                submittal.ClientId = localSubmittal.ClientId;
                TeamMapper.Instance.Map(submittal, localSubmittal);
                localSubmittal.MarkAsSent();

                trans.Update(localSubmittal);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Full project list: pullParams is null, so no search, filter, ORDER BY or LIMIT is added,
        /// and includeDeleted is true, so rows pending delete stay in.
        /// </summary>
        public async Task<List<Submittal>> ReadAllSubmittalsForProject(int projectId, bool latestRevOnly, CancellationToken token)
        {
            return await ReadFilteredSubmittalsForProject(projectId, latestRevOnly, null, token, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Matches Number without regard to case by upper-casing both sides. For example, "ab-12"
        /// is bound as "AB-12". A null number is bound as an empty string, so it only matches rows
        /// whose Number is empty.
        /// </summary>
        public async Task<List<Submittal>> ReadSubmittalsByNumberAndDocType(string number, int? documentTypeId, CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM Submittal
                         WHERE UPPER(Number) == ?";

            // The DocumentTypeId condition and its argument are added together, so the positional
            // ? placeholders and args stay in the same order.
            sql += documentTypeId.HasValue ? " AND DocumentTypeId == ?" : string.Empty;

            object[] args = documentTypeId.HasValue ? 
                new object[] { number?.ToUpper() ?? string.Empty, documentTypeId } : 
                new object[] { number?.ToUpper() ?? string.Empty };

            List<Submittal> results = await Query<Submittal>(sql, token, args).ConfigureAwait(false);

            return results ?? new List<Submittal>();
        }

        /// <summary>
        /// Builds the filtered SQL with no ClientId condition (Guid.Empty) and LIMIT and OFFSET
        /// allowed, then runs it on the Microsoft.Data.Sqlite path. That path registers the number
        /// sort function the ORDER BY may call.
        /// </summary>
        public async Task<List<Submittal>> ReadFilteredSubmittalsForProject(int projectId, bool latestRevOnly, PaginatedPullQueryParams<SubmittalListFilter> pullParams, CancellationToken token, bool includeDeleted = false)
        {
            string sql = BuildSubmittalFilterQuery(pullParams, Guid.Empty, true, latestRevOnly, includeDeleted);

            Dictionary<string, object> keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId }
            };

            List<Submittal> submittals = await QuerySubmittalsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);
            
            return submittals ?? new List<Submittal>();
        }

        /// <summary>
        /// Copies a joined row into a plain Submittal through TeamMapper, so callers receive the
        /// base type rather than the nested join class.
        /// </summary>
        private Submittal ForceConvertToSubmittal(JoinedSubmittal joined)
        {
            var submittal = new Submittal();
            TeamMapper.Instance.Map(joined, submittal);

            return submittal;
        }

        /// <summary>
        /// Identifies a row for the base repository. Once the server has set Id, Id is the key.
        /// While Id is 0, ClientId is the key. This way a local-only row and a synced row with the
        /// same ClientId are not mixed up.
        /// </summary>
        protected override Expression<Func<Submittal, bool>> FindQuery(Submittal item)
        {
            return s => (s.Id != 0 && s.Id == item.Id) ||
                        (s.Id == 0 && s.ClientId == item.ClientId);
        }

        protected override Expression<Func<Submittal, bool>> FindQueryById(long id)
        {
            return s => s.Id == id;
        }

        /// <summary>
        /// Prefers the server Id when it is nonzero. Otherwise it looks up by ClientId, which is
        /// the only key a row has before its first successful send.
        /// </summary>
        public async Task<Submittal> ReadExpandedSubmittal(ProjectItemIdentifier submittalIdentifier, CancellationToken token)
        {
            string lookupKey;
            object arg;

            if (submittalIdentifier.ItemId != 0)
            {
                lookupKey = "Id";
                arg = submittalIdentifier.ItemId;
            }
            else
            {
                lookupKey = "ClientId";
                arg = submittalIdentifier.ItemClientId;
            }

            return await ReadSubmittalDetails(lookupKey, token, arg).ConfigureAwait(false);
        }

        /// <summary>
        /// whereProperty is placed directly into the SQL text. The only caller in this class passes
        /// "Id" or "ClientId". The value itself is bound through ?.
        /// </summary>
        private async Task<Submittal> ReadSubmittalDetails(string whereProperty, CancellationToken token, params object[] args)
        {
            // Each assignment role (assigned to, item owner, downstream, upstream) joins both
            // Contact and DistributionGroup, each guarded by the assignment type. At most one of
            // the two matches, so a role has either a contact name or a group description, and the
            // other column is null.
            string sql = $@"SELECT s.*
                    , ss.SpecSectionName as SpecSectionName
                    , sc.StatusCodeDescription as StatusCodeName
                    , p.ProjectDescription as ProjectDescription
                    , dt.DocumentTypeDescription as DocumentTypeName
                    , toCt.Name as AssignedToFullName
                    , toOrg.OrganizationName as AssignedToOrg
                    , fromCt.Name as AssignedFromContactFullName
                    , issuerCt.Name as IssuerContactFullName
                    , downStreamCt.Name as DownstreamContactFullName
                    , ownerCt.name as ItemOwnerContactFullName
                    , upStreamCt.Name as UpstreamContactFullName
                    , IssuerOrg.OrganizationName as IssuerOrg
                    , downStreamOrg.OrganizationName as DownStreamOrg
                    , upStreamOrg.OrganizationName as UpStreamOrg
                    , ownerOrg.OrganizationName as ItemOwnerOrg
                    , toDg.Description as AssignedToDescription
                    , ownerDg.Description as ItemOwnerDescription
                    , downStreamDg.Description as DownstreamDescription
                    , upStreamDg.Description as UpstreamDescription
                FROM Submittal s
                    LEFT JOIN {RepositoryNames.SpecSection} ss ON ss.Id == s.SpecSectionId
                    LEFT JOIN {RepositoryNames.StatusCode} sc ON sc.Id == s.StatusCodeId
                    LEFT JOIN {RepositoryNames.Project} p on p.Id == s.ProjectId
                    LEFT JOIN {RepositoryNames.DocumentType} dt on dt.Id == s.DocumentTypeId
                    LEFT JOIN {RepositoryNames.Contact} toCt on s.AssignedToAssignmentType == {(int)AssignmentType.User} AND toCt.GlobalUserId == s.AssignedToAssignmentId
                    LEFT JOIN {RepositoryNames.Organization} toOrg on toOrg.Id == toCt.OrganizationId
                    LEFT JOIN {RepositoryNames.DistributionGroup} toDg on s.AssignedToAssignmentType == {(int)AssignmentType.DistributionGroup} AND toDg.DistributionGroupId == s.AssignedToAssignmentId
                    LEFT JOIN {RepositoryNames.Contact} issuerCt on issuerCt.GlobalUserId == s.IssuerContactId
                    LEFT JOIN {RepositoryNames.Organization} IssuerOrg on issuerOrg.Id == issuerCt.OrganizationId
                    LEFT JOIN {RepositoryNames.Contact} ownerCt on s.ItemOwnerAssignmentType == {(int)AssignmentType.User} AND ownerCt.GlobalUserId == s.ItemOwnerAssignmentId
                    LEFT JOIN {RepositoryNames.Organization} ownerOrg on ownerOrg.Id == ownerCt.OrganizationId
                    LEFT JOIN {RepositoryNames.DistributionGroup} ownerDg on s.ItemOwnerAssignmentType == {(int)AssignmentType.DistributionGroup} AND ownerDg.DistributionGroupId == s.ItemOwnerAssignmentId
                    LEFT JOIN {RepositoryNames.Contact} fromCt on s.AssignedFromAssignmentType == {(int)AssignmentType.User} AND fromCt.GlobalUserId == s.AssignedFromAssignmentId
                    LEFT JOIN {RepositoryNames.Contact} downStreamCt on s.DownstreamAssignmentType == {(int)AssignmentType.User} AND downStreamCt.GlobalUserId == s.DownstreamAssignmentId
                    LEFT JOIN {RepositoryNames.Organization} downStreamOrg on downStreamOrg.Id == downStreamCt.OrganizationId
                    LEFT JOIN {RepositoryNames.DistributionGroup} downStreamDg on s.DownstreamAssignmentType == {(int)AssignmentType.DistributionGroup} AND downStreamDg.DistributionGroupId == s.DownstreamAssignmentId
                    LEFT JOIN {RepositoryNames.Contact} upStreamCt on s.UpstreamAssignmentType == {(int)AssignmentType.User} AND upStreamCt.GlobalUserId == s.UpstreamAssignmentId
                    LEFT JOIN {RepositoryNames.Organization} upStreamOrg on upStreamOrg.Id == upStreamCt.OrganizationId
                    LEFT JOIN {RepositoryNames.DistributionGroup} upStreamDg on s.UpstreamAssignmentType == {(int)AssignmentType.DistributionGroup} AND upStreamDg.DistributionGroupId == s.UpstreamAssignmentId
                    WHERE s.{whereProperty} = ?";

            List<JoinedSubmittal> results = await Query<JoinedSubmittal>(sql, token, args).ConfigureAwait(false);
            // Copies the aliased join columns into the Submittal display properties. For roles
            // that can be a user or a group, ?? takes the contact's full name first and falls back
            // to the group description.
            results?.ForEach(s =>
                {
                    s.SpecSectionDescription = s.SpecSectionName;
                    s.StatusCodeDescription = s.StatusCodeName;
                    s.ProjectName = s.ProjectDescription;
                    s.DocumentTypeDescription = s.DocumentTypeName;
                    s.AssignedToName = s.AssignedToFullName ?? s.AssignedToDescription;
                    s.AssignedToOrganizationName = s.AssignedToOrg;
                    s.AssignedFromContactName = s.AssignedFromContactFullName ?? s.AssignedFromDescription;
                    s.ItemOwnerContactName = s.ItemOwnerContactFullName ?? s.ItemOwnerDescription;
                    s.IssuerContactName = s.IssuerContactFullName;
                    s.DownstreamContactName = s.DownstreamContactFullName ?? s.DownstreamDescription;
                    s.UpstreamContactName = s.UpstreamContactFullName ?? s.UpstreamDescription;
                    s.DownStreamOrganizationName = s.DownStreamOrg;
                    s.IssuerOrganizationName = s.IssuerOrg;
                    s.UpStreamOrganizationName = s.UpStreamOrg;
                    s.ItemOwnerOrganizationName = s.ItemOwnerOrg;

                });

            // Only the first row is used. No match returns null.
            return results != null && results.Any() ? ForceConvertToSubmittal(results.First()) : null;
        }

        /// <summary>
        /// Returns the ActionAuthorization value for a server Id, or 0 when no row has that Id.
        /// </summary>
        public async Task<long> ReadActionAuthorizationForSubmittal(long submittalId, CancellationToken token)
        {
            string sql = @"SELECT *
               FROM Submittal
               WHERE Id == ?";

            var submittal = (await Query<Submittal>(sql, token, submittalId).ConfigureAwait(false))?.FirstOrDefault();

            return submittal?.ActionAuthorization ?? 0;
        }

        /// <summary>
        /// Deletes the submittal's comments, participants, additional approvers, additional
        /// reviewers, related records and revisions, then the row itself. Every step gets the same
        /// trans connection, and deleteCount adds up the rows each step reports. For example, 2
        /// comments, 3 participants and 1 deleted row give 6.
        /// </summary>
        public override async Task<int> Delete(Submittal submittal, CancellationToken token)
        {
            int deleteCount = 0;
            // Participants, approvers and reviewers are looked up by a ProjectItemIdentifier built
            // from the submittal. Comments and related records use the server Id.
            var itemIdentifier = new ProjectItemIdentifier(submittal);

            await RunInTransaction(async trans =>
            {
                deleteCount += await CommentRepository.DeleteCommentsForEntity(submittal.Id, CommentEntityType.Submittal, token, trans).ConfigureAwait(false);
                deleteCount += await ParticipantRepository
                    .DeleteParticipantsForEntity(itemIdentifier, ParticipantEntityType.Submittal, token, trans).ConfigureAwait(false);
                deleteCount += await AdditionalApproverRepository.DeleteAdditionalApproversForEntity(itemIdentifier, token, trans).ConfigureAwait(false);
                deleteCount += await AdditionalReviewerRepository.DeleteAdditionalReviewersForEntity(itemIdentifier, token, trans).ConfigureAwait(false);
                deleteCount += await RelatedRecordRepository.DeleteRelatedRecordsForEntity(submittal.Id.ToString(), 
                    WorkItemEntityType.Submittal, token, trans).ConfigureAwait(false);
                deleteCount += await DeleteRevisions(submittal, token, trans).ConfigureAwait(false);
                deleteCount += trans.Delete(submittal);
            }, token).ConfigureAwait(false);

            return deleteCount;
        }

        public async Task<List<Submittal>> GetAllRecordsWithPackageClientId(Guid packageClientId, CancellationToken token)
        {
            string sql = @"SELECT *
               FROM Submittal
               WHERE PackageClientId == ?";

            return await Query<Submittal>(sql, token, packageClientId).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs only for a submittal flagged as the current revision. It then deletes every row
        /// with the same upper-cased Number and, when one is set, the same DocumentTypeId. A null
        /// Number is bound as NULL, and UPPER(Number) == NULL matches no row in SQLite.
        /// </summary>
        private async Task<int> DeleteRevisions(Submittal submittal, CancellationToken token, SQLiteConnection transaction)
        {
            if (submittal == null || !submittal.IsCurrentRevision) return 0;

            string sql = $@"DELETE
                         FROM Submittal
                         WHERE UPPER(Number) == ?";

            sql += submittal.DocumentTypeId.HasValue ? " AND DocumentTypeId == ?" : string.Empty;

            var args = new List<object> { submittal.Number?.ToUpper() };

            if (submittal.DocumentTypeId.HasValue)
            {
                args.Add(submittal.DocumentTypeId);
            }

            // Uses the transaction connection when one is given, so the delete joins the caller's
            // transaction. Otherwise it falls back to the repository's own Execute.
            return transaction?.Execute(sql, args.ToArray()) ?? await Execute(sql, token, args.ToArray()).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs SQL through Microsoft.Data.Sqlite instead of the sqlite-net connection, binding
        /// each dictionary entry as a named parameter. Exceptions are logged and swallowed, so a
        /// failed query returns an empty list. A null connection also returns an empty list.
        /// Cancellation is checked only after the query has finished.
        /// </summary>
        public async Task<List<Submittal>> QuerySubmittalsWithMicrosoftDataSqlite(string sql, CancellationToken token, Dictionary<string, object> queryKeyValues)
        {
            SqliteConnection conn = await LocalDatabase.GetReadOnlyMicrosoftDataSqliteConnection(token);
            List<Submittal> results = new List<Submittal>();

            if (conn != null)
            {
                try
                {
                    conn.Open();
                    // Registers the scalar function that SortOptionsToOrderBySQL puts in ORDER BY
                    // for number sorting. Each SQL built for that sort must run on a connection
                    // where this registration has happened.
                    conn.CreateFunction<string, string>("NumberFieldSortValueFunction", number => NumberSortValueGenerator.NumberColumnToSortableNumberString(number), false);
                    var command = conn.CreateCommand();
                    command.CommandText = sql;
                    foreach (var keyValue in queryKeyValues)
                    {
                        command.Parameters.AddWithValue(keyValue.Key, keyValue.Value);
                    }
                    using (var reader = command.ExecuteReader())
                    {
                        results = reader.ToList<Submittal>();
                    }
                }
                catch (Exception e)
                {
                    this.Logger.Log(e.Message);
                }
                finally
                {
                    // The connection is closed in finally, so it is released even after a logged
                    // failure.
                    conn.Close();
                }
            }
            token.ThrowIfCancellationRequested();
            return results;
        }

        /// <summary>
        /// Builds the list SQL from optional paging and filter parameters. It always binds the
        /// project through $projectId and adds $submittalClientId only for a non-empty Guid. Filter
        /// values are written into the text: state enums as ints, type and organization ids as
        /// joined lists, and the search with each single quote doubled. ORDER BY, LIMIT and OFFSET
        /// are added only when Top is nonzero.
        /// </summary>
        public string BuildSubmittalFilterQuery(PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams,
                                                Guid isSubmittalInFilteredListGuid, bool withLimitOffset = true, bool latestRevOnly = false, bool includeDeleted = false)
        {
            SubmittalListFilter filter = submittalPaginatedPullQueryParams?.EntityFilter;

            // The aliases cTo, cDownstream, cOwner and cUpstream defined here are the ones the
            // organization filter below refers to. The SQL that GetLeftJoinForContacts produces
            // must include these joins whenever Organizations is not empty.
            string joinOnContact = $@"LEFT JOIN {RepositoryNames.Contact} cTo ON s.{nameof(Submittal.AssignedToAssignmentType)} == {(int)AssignmentType.User} AND cTo.{nameof(Contact.GlobalUserId)} == s.{nameof(Submittal.AssignedToAssignmentId)}
                            LEFT JOIN {RepositoryNames.Contact} cDownstream ON s.{nameof(Submittal.DownstreamAssignmentType)} == {(int)AssignmentType.User} AND cDownstream.{nameof(Contact.GlobalUserId)} == s.{nameof(Submittal.DownstreamAssignmentId)}
                            LEFT JOIN {RepositoryNames.Contact} cOwner On s.{nameof(Submittal.ItemOwnerAssignmentType)} == {(int)AssignmentType.User} AND cOwner.{nameof(Contact.GlobalUserId)} == s.{nameof(Submittal.ItemOwnerAssignmentId)}
                            LEFT JOIN {RepositoryNames.Contact} cUpstream ON s.{nameof(Submittal.UpstreamAssignmentType)} == {(int)AssignmentType.User} AND cUpstream.{nameof(Contact.GlobalUserId)} == s.{nameof(Submittal.UpstreamAssignmentId)}";

            string sql = $@"SELECT s.*
                            , dt.DocumentTypeDescription as DocumentTypeDescription
                         FROM Submittal s
                            LEFT JOIN {RepositoryNames.DocumentType} dt ON dt.Id == s.DocumentTypeId
                            {GetLeftJoinForContacts("s", joinOnContact, filter?.Organizations, filter?.AssignedToOrganizationsOnly ?? false) }
                         WHERE s.ProjectId ==  {ProjectIdSQLParam}";

            if (!includeDeleted) sql += " AND s.IsPendingDelete == 0";

            if (latestRevOnly)
            {
                // The column is unqualified, so no joined table may add its own IsCurrentRevision
                // column.
                sql += " AND IsCurrentRevision == 1";
            }

            // Sorting by due date also drops rows whose State is 0.
            if (submittalPaginatedPullQueryParams != null && submittalPaginatedPullQueryParams.Sort == SortOption.Due) sql += " AND s.State != 0";

            if (isSubmittalInFilteredListGuid != Guid.Empty) sql += $" AND s.ClientId == {SubmittalClientIdSQLParam}";

            if (submittalPaginatedPullQueryParams?.Search != null)
            {
                // Doubling quotes keeps the literal closed. For example, a search for O'Neil
                // becomes "s.Title like '%O''Neil%'".
                sql = sql + " AND s.Title like '%" + submittalPaginatedPullQueryParams.Search.Replace("'", "''") + "%'";
            }

            if (filter != null)
            {
                if (filter.States != null && filter.States.Any())
                {
                    // States are written as their int values. For example, two states with values
                    // 1 and 3 give " AND State IN (1,3)".
                    sql = sql + $" AND State IN ({string.Join(",", filter.States.Select(x => (int)x))})";
                }

                if (filter.Types != null && filter.Types.Any())
                {
                    sql = sql + $" AND DocumentTypeId IN ({string.Join(",", filter.Types)})";
                }

                if (filter.Organizations != null && filter.Organizations.Any())
                {
                    sql = sql + $" AND (cTo.OrganizationId IN ({string.Join(",", filter.Organizations)})";
                    // When AssignedToOrganizationsOnly is true, the parenthesis closes after the
                    // assigned-to check. Otherwise it closes after the downstream, owner and
                    // upstream checks, so the OR group stays inside one AND.
                    sql += filter?.AssignedToOrganizationsOnly == true ? ")" : $@" OR cDownstream.OrganizationId IN ({string.Join(",", filter.Organizations)})
                               OR cOwner.OrganizationId IN ({string.Join(",", filter.Organizations)})
                               OR cUpstream.OrganizationId IN ({string.Join(",", filter.Organizations)}))";
                }

                if (filter.DueDate != null)
                {
                    sql = sql + GetWhereClauseForDate("AssigneeDueDate", filter.DueDate.FilterType,  filter.DueDate.FromDate, filter.DueDate.ToDate);
                }
            }

            // Top 0 means no paging, and in that case no ORDER BY is added either. For example,
            // Top 20 and Skip 40 give " LIMIT 20 OFFSET 40". The count and membership queries pass
            // withLimitOffset false, so they keep the ORDER BY but scan every matching row.
            if (submittalPaginatedPullQueryParams != null && submittalPaginatedPullQueryParams.Top != 0)
            {
                sql += SortOptionsToOrderBySQL(submittalPaginatedPullQueryParams.Sort, submittalPaginatedPullQueryParams.IsDescendingingSort);
                if (withLimitOffset) sql += $" LIMIT {submittalPaginatedPullQueryParams.Top} OFFSET {submittalPaginatedPullQueryParams.Skip}";
            }

            return sql;
        }

        /// <summary>
        /// Turns a sort option into an ORDER BY clause. Number and Due override the mapped column.
        /// For example, Number with descending gives " ORDER BY
        /// NumberFieldSortValueFunction(number) DESC".
        /// </summary>
        public string SortOptionsToOrderBySQL(SortOption sortOption, bool isDescendingSort)
        {
            var sort = EnumConverter.SortOptionToTableColumnString(sortOption);

            var sortDirection = isDescendingSort ? "DESC" : "ASC";
            switch (sortOption) {
                case SortOption.Number:
                    sort = "NumberFieldSortValueFunction(number)";
                    break;
                case SortOption.Due:
                    sort = "AssigneeDueDate";
                    break;
            }
            return " ORDER BY " + sort + " " + sortDirection;
        }

        /// <summary>
        /// Counts by loading every matching row and taking the list size. withLimitOffset is false,
        /// so the requested page does not cap the count. A failed query is logged inside the helper
        /// and gives 0.
        /// </summary>
        public async Task<int> ReadCountOfAllSubmittalsForProjectWithFilters(int projectId, PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams, CancellationToken token)
        {
            var sql = BuildSubmittalFilterQuery(submittalPaginatedPullQueryParams, Guid.Empty, false);
            Dictionary<string, object> keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId }
            };

            List<Submittal> results = await QuerySubmittalsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);
            if (results == null) return 0;

            return results.Count;
        }

        /// <summary>
        /// Uses the same filters as the list, restricted to current revisions and to this ClientId.
        /// The Guid is bound as its string form to match the stored ClientId.
        /// </summary>
        public async Task<bool> IsSubmittalInFilteredProjectList(int projectId, Guid clientId, PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams, CancellationToken token)
        {
            var sql = BuildSubmittalFilterQuery(submittalPaginatedPullQueryParams, clientId, false, true);
            Dictionary<string, object> keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId },
                { SubmittalClientIdSQLParam, clientId.ToString() }
            };

            List<Submittal> results = await QuerySubmittalsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            // Exactly one row means the submittal is in the list. No LIMIT or OFFSET is applied,
            // so the requested page does not affect the result.
            return results != null && results.Count == 1;
        }

        /// <summary>
        /// Row shape for ReadSubmittalDetails. Each property receives one aliased column from the
        /// join, and the display properties are filled from these before mapping back to Submittal.
        /// </summary>
        public class JoinedSubmittal : Submittal
        {
            public string DocumentTypeName { get; set; }

            public string SpecSectionName { get; set; }

            public string StatusCodeName { get; set; }

            public string ProjectDescription { get; set; }

            public string AssignedToFullName { get; set; }

            public string AssignedToDescription { get; set; }

            public string AssignedToOrg { get; set; }

            public string IssuerOrg { get; set; }

            public string DownStreamOrg { get; set; }

            public string UpStreamOrg { get; set; }

            public string IssuerContactFullName { get; set; }

            public string DownstreamContactFullName { get; set; }

            public string DownstreamDescription { get; set; }

            public string AssignedFromContactFullName { get; set; }

            public string AssignedFromDescription { get; set; }

            public string ItemOwnerContactFullName { get; set; }

            public string ItemOwnerDescription { get; set; }
            
            public string UpstreamContactFullName { get; set; }

            public string UpstreamDescription { get; set; }

            public string ItemOwnerOrg { get; set; }
        }
    }
}
