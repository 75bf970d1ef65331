/*
 * Stores and reads RFI records in the local SQLite database, and keeps their send, failure and
 * delete state in step with the server. Single-record writes run inside RunInTransaction and look
 * records up by client id, falling back to the server id where one is known. Detail reads and
 * filtered list reads join contact, distribution-group, organization and lookup tables into
 * JoinedRfi rows, copy the aliased columns onto Rfi properties, then map them back to plain Rfi
 * objects. Filtered list, count and membership queries all share one SQL builder and run through a
 * Microsoft.Data.Sqlite connection, which registers the custom number-sorting function their ORDER
 * BY may need.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.DatabaseModule.Helpers;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using Microsoft.Data.Sqlite;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class RfiRepository : BaseRepository<Rfi, long>, IRfiRepository
    {
        private const string NumberFieldSortValue = nameof(NumberFieldSortValue);
        /// <summary>
        /// Named parameter placeholders written into the filter SQL by BuildRfiFilterQuery; every
        /// caller must add a dictionary entry under exactly the same key, or the placeholder stays
        /// unbound.
        /// </summary>
        private const string RfiClientIdSQLParam = "$rfiClientId";
        private const string ProjectIdSQLParam = "$projectId";

        /// <summary>
        /// The related repositories below are filled in by Unity property injection and are used
        /// only by Delete, which clears every child record of an RFI before removing the RFI row.
        /// </summary>
        [Dependency]
        public IResponseRepository ResponseRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IRfiAdditionalResponderRepository AdditionalResponderRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        /// <summary>
        /// Returns the row that was deleted, or null when no RFI has that client id, in which case
        /// nothing is written.
        /// </summary>
        public async Task<Rfi> DeleteByClientId(Guid clientId, CancellationToken token)
        {
            Rfi existingRfi = null;
            await RunInTransaction(trans =>
            {
                existingRfi = trans.Find<Rfi>(record => record.ClientId.Equals(clientId));

                if (existingRfi != null)
                {
                    trans.Delete(existingRfi);
                }
            }, token).ConfigureAwait(false);

            return existingRfi;
        }

        /// <summary>
        /// Inserts when no row has the incoming client id; otherwise maps the incoming values onto
        /// the stored row and updates that row, so the stored instance is the one written back.
        /// </summary>
        public async Task UpsertByClientId(Rfi rfi, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existing = trans.Find<Rfi>(record => record.ClientId.Equals(rfi.ClientId));

                if (existing == null)
                {
                    try
                    {
                        trans.Insert(rfi);
                    }
                    catch (SQLiteException ex)
                    {
                        // A missing-column error means the table no longer matches the Rfi model,
                        // so the table is recreated and the insert retried once; any other SQLite
                        // error propagates out of the transaction.
                        if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                        {
                            LocalDatabase.RecreateTable<Rfi>();
                            trans.Insert(rfi);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                else
                {
                    TeamMapper.Instance.Map(rfi, existing);

                    trans.Update(existing);
                }

            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Applies a server copy of an RFI to the matching local row and marks it as sent; if no
        /// local row matches, nothing is inserted.
        /// </summary>
        public async Task UpdateFromServer(Rfi rfi, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRfi = trans.Find<Rfi>(record => record.ClientId.Equals(rfi.ClientId));

                // A server record may not yet carry the local client id, so a nonzero server id is
                // tried as a second lookup; an id of 0 means the record has never been saved on
                // the server and is not searched for.
                if (existingRfi == null && rfi.Id != 0L)
                {
                    existingRfi = trans.Find<Rfi>(record => record.Id.Equals(rfi.Id));
                }

                if (existingRfi != null)
                {
                    // The local client id is copied onto the incoming record before mapping, so
                    // the mapping cannot replace the stored client id with the server's value.
                    rfi.ClientId = existingRfi.ClientId;

                    TeamMapper.Instance.Map(rfi, existingRfi);

                    existingRfi.MarkAsSent();

                    trans.Update(existingRfi);
                }

            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Flags the RFI with this client id as having failed to send; an unknown client id is
        /// ignored.
        /// </summary>
        public async Task UpdateFailedToSend(Guid rfiClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existing = trans.Find<Rfi>(record => record.ClientId.Equals(rfiClientId));

                if (existing != null)
                {
                    existing.MarkAsFailedSend();

                    trans.Update(existing);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Chooses the lookup column from the identifier: for example ItemId 42 queries WHERE r.Id
        /// == 42, while ItemId 0 queries by ItemClientId instead.
        /// </summary>
        public async Task<Rfi> ReadExpandedRfi(ProjectItemIdentifier rfiIdentifier, CancellationToken token)
        {
            var lookupKey = rfiIdentifier.ItemId != 0L ? nameof(Rfi.Id) : nameof(Rfi.ClientId);
            var lookupValue = rfiIdentifier.ItemId != 0L ? rfiIdentifier.ItemId : (object)rfiIdentifier.ItemClientId;

            return await ReadRfiDetails(lookupKey, token, lookupValue).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads one RFI with display names from the joined tables; whereProperty is inserted into
        /// the SQL as a column name, while the value itself is bound through the single ?
        /// placeholder.
        /// </summary>
        private async Task<Rfi> ReadRfiDetails(string whereProperty, CancellationToken token, params object[] args)
        {
            // The sender and recipient can each be a user or a distribution group, so each side
            // joins both tables on the assignment type and at most one of the pair matches; the
            // organization joins hang off the user alias, so group assignments get no organization
            // name.
            var sql =
                $@"SELECT r.*
                    , fromUser.Name as {nameof(JoinedRfi.SentFromName)}
                    , fromDg.Description as {nameof(JoinedRfi.FromDescription)}
                    , fromOrg.OrganizationName as {nameof(JoinedRfi.SentFromOrg)}
                    , toUser.Name as {nameof(JoinedRfi.SentToName)}
                    , toDg.Description as {nameof(JoinedRfi.ToDescription)}
                    , toOrg.OrganizationName as {nameof(JoinedRfi.SentToOrg)}
                    , authorUser.Name as {nameof(JoinedRfi.AuthorName)}
                    , p.ProjectDescription as {nameof(JoinedRfi.ProjectDescription)}
                    , dt.DocumentTypeDescription as {nameof(JoinedRfi.DocumentTypeName)}
                    , sc.StatusCodeDescription as {nameof(JoinedRfi.StatusCodeName)}
                    , ss.SpecSectionName as {nameof(JoinedRfi.SpecSectionName)}
                FROM Rfi r 
                    LEFT JOIN {nameof(Contact)} fromUser ON r.FromAssignmentType == {(int)AssignmentType.User} AND fromUser.{nameof(Contact.GlobalUserId)} == r.FromAssignmentId
                    LEFT JOIN {nameof(DistributionGroup)} fromDg ON r.FromAssignmentType == {(int)AssignmentType.DistributionGroup} AND fromDg.{nameof(DistributionGroup.DistributionGroupId)} == r.FromAssignmentId
                    LEFT JOIN {nameof(Organization)} fromOrg ON fromUser.{nameof(Contact.OrganizationId)} == fromOrg.Id
                    LEFT JOIN {nameof(Contact)} toUser ON r.ToAssignmentType == {(int)AssignmentType.User} AND toUser.{nameof(Contact.GlobalUserId)} == r.ToAssignmentId
                    LEFT JOIN {nameof(DistributionGroup)} toDg ON r.ToAssignmentType == {(int)AssignmentType.DistributionGroup} AND toDg.{nameof(DistributionGroup.DistributionGroupId)} == r.ToAssignmentId
                    LEFT JOIN {nameof(Organization)} toOrg ON toUser.{nameof(Contact.OrganizationId)} == toOrg.Id
                    LEFT JOIN {nameof(Contact)} authorUser ON authorUser.{nameof(Contact.GlobalUserId)} == r.AuthorUserId
                    LEFT JOIN {nameof(Project)} p ON p.Id == r.ProjectId 
                    LEFT JOIN {nameof(DocumentType)} dt on dt.Id == r.DocumentTypeId
                    LEFT JOIN {nameof(StatusCode)} sc on sc.Id == r.StatusCodeId
                    LEFT JOIN {nameof(SpecSection)} ss on ss.Id == r.SpecSectionId
                    WHERE r.{whereProperty} == ?";

            var results = await Query<JoinedRfi>(sql, token, args).ConfigureAwait(false);

            // Copies the aliased join columns onto the Rfi display properties, because only those
            // properties survive the mapping to a plain Rfi; a user name takes precedence over a
            // distribution-group description.
            results?.ForEach(r =>
            {
                r.AuthorFullName = r.AuthorName;
                r.ProjectName = r.ProjectDescription;
                r.SentToFullName = r.SentToName ?? r.ToDescription;
                r.SentFromFullName = r.SentFromName ?? r.FromDescription;
                r.DocumentTypeDescription = r.DocumentTypeName;
                r.StatusCodeDescription = r.StatusCodeName;
                r.SpecSectionDescription = r.SpecSectionName;
                r.SentFromOrganizationName = r.SentFromOrg;
                r.SentToOrganizationName = r.SentToOrg;
            });

            // Only the first row is returned; an empty or null result yields null.
            return results?.Any() == true ? ForceConversionToRfi(results.First()) : null;
        }

        /// <summary>
        /// Returns an empty list instead of null when the query gives no result.
        /// </summary>
        public async Task<List<Rfi>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql =
                $@"SELECT * 
                      FROM {nameof(Rfi)} 
                      WHERE {nameof(Rfi.IsPendingSend)} == 1";

            var results = await Query<Rfi>(sql, token).ConfigureAwait(false);
            return results ?? new List<Rfi>();
        }
        /// <summary>
        /// Reads failed records as JoinedRfi so the SendError column can be copied into
        /// SendErrorText before each row is mapped to a plain Rfi.
        /// </summary>
        public async Task<List<Rfi>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var results = await ReadAllRecordsWithSendError<JoinedRfi>(nameof(Rfi), token).ConfigureAwait(false);
            List<Rfi> rfis = new List<Rfi>();
            if (results == null || !results.Any())
                return rfis;
            foreach (var rfi in results)
            {
                rfi.SendErrorText = rfi.SendError;
                rfis.Add(ForceConversionToRfi(rfi));
            }
            return rfis;
        }

        public async Task<List<Rfi>> GetAllRecordsPendingDelete(CancellationToken token)
        {
            var sql =
                $@"SELECT * 
                      FROM {nameof(Rfi)} 
                      WHERE {nameof(Rfi.IsPendingDelete)} == 1";

            var results = await Query<Rfi>(sql, token).ConfigureAwait(false);
            return results ?? new List<Rfi>();
        }

        /// <summary>
        /// Reports whether another RFI in the project already uses this number; an error or a
        /// missing connection is logged or skipped and gives false.
        /// </summary>
        public async Task<bool> CheckIfRfiNumberExists(string rfiNumber, int projectId, Guid clientId, CancellationToken token)
        {
            var sql =
                $@"SELECT 1  
                      FROM {nameof(Rfi)} r 
                      WHERE r.{nameof(Rfi.Number)} == ?
                      AND r.{nameof(Rfi.ProjectId)} == ? ";

            // With a known client id the RFI itself is excluded, so saving an existing RFI under
            // its own number does not count as a duplicate; with Guid.Empty every RFI in the
            // project is checked.
            if (clientId != Guid.Empty)
            {
                sql += $"AND r.{nameof(Rfi.ClientId)} != ?";
            }

            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            var results = false;

            if (conn != null)
            {
                try
                {
                    // SELECT 1 yields true when a match exists; no matching row makes the scalar
                    // read give the default false.
                    results = await conn.ExecuteScalarAsync<bool>(sql, rfiNumber, projectId, clientId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            // Cancellation is checked only once the query has finished, so a cancelled token still
            // raises here even though a result was computed.
            token.ThrowIfCancellationRequested();

            return results;
        }

        /// <summary>
        /// Matches on either the server id or the client id, so a record is found whether or not it
        /// has been saved on the server yet.
        /// </summary>
        protected override Expression<Func<Rfi, bool>> FindQuery(Rfi item)
        {
            return (r) => r.Id == item.Id || r.ClientId == item.ClientId;
        }

        protected override Expression<Func<Rfi, bool>> FindQueryById(long id)
        {
            return (r) => r.Id == id;
        }

        /// <summary>
        /// Returns the stored ActionAuthorization value, or 0 when there is no connection, no
        /// matching row or the query throws.
        /// </summary>
        public async Task<int> ReadActionAuthorizationForRfi(ProjectItemIdentifier rfiId, CancellationToken token)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token);

            var result = 0;

            if (conn != null)
            {
                try
                {
                    // An ItemId of 0 means the RFI has no server id yet, so the client id is used
                    // to find it.
                    if (rfiId.ItemId == 0)
                    {
                        var clientIdSql = $"SELECT {nameof(Rfi.ActionAuthorization)} FROM {nameof(Rfi)} WHERE {nameof(Rfi.ClientId)} == ?";
                        result = await conn.ExecuteScalarAsync<int>(clientIdSql, rfiId.ItemClientId);
                    }
                    else
                    {
                        var intIdSql = $"SELECT {nameof(Rfi.ActionAuthorization)} FROM {nameof(Rfi)} WHERE {nameof(Rfi.Id)} == ?";
                        result = await conn.ExecuteScalarAsync<int>(intIdSql, rfiId.ItemId);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();

            return result;
        }

        /// <summary>
        /// Passes no filter and includes records pending delete, so every RFI in the project is
        /// returned, unsorted and without paging.
        /// </summary>
        public async Task<List<Rfi>> ReadAllRfisForProject(int projectId, CancellationToken token)
        {
            return await ReadAllRfisForProjectWithFilters(projectId, null, token, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the shared filter query; a non-default isRfiInFilteredListGuid narrows it to one
        /// RFI, withLimitOffset controls paging, and includeDeleted keeps rows pending delete.
        /// </summary>
        private string BuildRfiFilterQuery(PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams, Guid isRfiInFilteredListGuid, bool withLimitOffset = true, bool includeDeleted = false)
        {
            var entityFilter = rfiPaginatedPullQueryParams?.EntityFilter;
            // The recipient contact join is handed to GetLeftJoinForContacts together with the
            // organization filter; the organization condition below refers to the cTo and cFrom
            // aliases, so the joined text must define them when that filter is used.
            var leftJoinForToAssignmentTypeContact = $"LEFT JOIN {nameof(Contact)} cTo ON r.{nameof(Rfi.ToAssignmentType)} == {(int)AssignmentType.User} AND cTo.{nameof(Contact.GlobalUserId)} == r.{nameof(Rfi.ToAssignmentId)}";


            var sql =
                   $@"SELECT r.*
                              , cFrom.Name as {nameof(JoinedRfi.SentFromName)}
                              , dt.DocumentTypeDescription as {nameof(JoinedRfi.DocumentTypeName)}
                              , dg.Description as {nameof(JoinedRfi.FromDescription)}
                         FROM {nameof(Rfi)} r 
                              LEFT JOIN {nameof(Contact)} cFrom ON r.{nameof(Rfi.FromAssignmentType)} == {(int)AssignmentType.User} AND cFrom.{nameof(Contact.GlobalUserId)} == r.{nameof(Rfi.FromAssignmentId)}
                              {GetLeftJoinForContacts("r", leftJoinForToAssignmentTypeContact, entityFilter?.Organizations, entityFilter?.AssignedToOrganizationsOnly ?? false)}
                              LEFT JOIN {nameof(DistributionGroup)} dg ON r.{nameof(Rfi.FromAssignmentType)} == {(int)AssignmentType.DistributionGroup} AND dg.{nameof(DistributionGroup.DistributionGroupId)} == r.{nameof(Rfi.FromAssignmentId)}
                              LEFT JOIN {nameof(DocumentType)} dt on dt.Id == r.{nameof(Rfi.DocumentTypeId)}
                         WHERE r.{nameof(Rfi.ProjectId)} == {ProjectIdSQLParam}";


            if (!includeDeleted)
                sql += $@" AND r.{nameof(Rfi.IsPendingDelete)} == 0";

            // Sorting by due date leaves out every RFI whose WorkflowState is 0, so that sort
            // returns fewer rows than other sorts with the same filters.
            if (rfiPaginatedPullQueryParams?.Sort == SortOption.Due)
                sql += $@" AND r.{nameof(Rfi.WorkflowState)} != 0";

            if (isRfiInFilteredListGuid != default)
                sql += $@" AND r.{nameof(Rfi.ClientId)} == {RfiClientIdSQLParam}";

            // The search text is placed straight into a LIKE pattern, with each single quote
            // doubled so that the text stays inside the SQL string literal.
            if (rfiPaginatedPullQueryParams?.Search != null)
                sql = sql + $@" AND r.{nameof(Rfi.Subject)} like '%" + rfiPaginatedPullQueryParams.Search.Replace("'", "''") + "%'";

            if (entityFilter != null)
            {
                if (entityFilter.States != null && entityFilter.States.Any())
                {
                    // Workflow states are written as their integer values, for example states 1
                    // and 3 give WorkflowState IN (1,3); an empty list adds no condition.
                    sql = sql + $@" AND {nameof(Rfi.WorkflowState)} IN (" + string.Join(",", entityFilter.States.Select(x => (int)x)) + ")";
                }

                if (entityFilter.Types != null && entityFilter.Types.Any())
                {
                    sql = sql + $@" AND {nameof(Rfi.DocumentTypeId)} IN (" + string.Join(",", entityFilter.Types) + ")";
                }

                // For organizations 3 and 7 this adds AND (cTo.OrganizationId IN (3,7) OR
                // cFrom.OrganizationId IN (3,7)); with AssignedToOrganizationsOnly only the
                // recipient side is kept.
                if (entityFilter.Organizations != null && entityFilter.Organizations.Any())
                {
                    var orgNumbers = string.Join(",", entityFilter.Organizations);
                    sql = sql + $@" AND (cTo.{nameof(Contact.OrganizationId)} IN ({orgNumbers})" +
                                    $"{(entityFilter?.AssignedToOrganizationsOnly == true ? string.Empty : $" OR cFrom.{nameof(Contact.OrganizationId)} IN ({orgNumbers})")})";
                }

                if (entityFilter.DueDate != null)
                {
                    sql += GetWhereClauseForDate(nameof(Rfi.DateDue), entityFilter.DueDate.FilterType, entityFilter.DueDate.FromDate, entityFilter.DueDate.ToDate);
                }

                // Only one impact kind can be filtered at a time; any other value adds no
                // condition.
                sql += entityFilter.Impact switch
                {
                    ImpactType.Schedule => $" AND {nameof(Rfi.IsScheduleImpact)} == 1",
                    ImpactType.Cost => $" AND {nameof(Rfi.IsCostImpact)} == 1",
                    ImpactType.Drawing => $" AND {nameof(Rfi.IsDrawingImpact)} == 1",
                    _ => string.Empty
                };
            }

            // Sorting and paging apply only when Top is nonzero; for example Top 20 and Skip 40
            // append LIMIT 20 OFFSET 40 after the ORDER BY.
            if (rfiPaginatedPullQueryParams != null && rfiPaginatedPullQueryParams.Top != 0)
            {
                sql = sql + SortOptionsToOrderBySQL(rfiPaginatedPullQueryParams.Sort, rfiPaginatedPullQueryParams.IsDescendingingSort);
                if(withLimitOffset)
                    sql = sql + $" LIMIT {rfiPaginatedPullQueryParams.Top} OFFSET {rfiPaginatedPullQueryParams.Skip}";
            }

            return sql;
        }

        /// <summary>
        /// Runs the SQL on a read-only Microsoft.Data.Sqlite connection, binding each dictionary
        /// entry as a named parameter; any error is logged and gives an empty list, and the
        /// connection is closed in every case.
        /// </summary>
        public async Task<List<JoinedRfi>> QueryRFIsWithMicrosoftDataSqlite(string sql, CancellationToken token, Dictionary<string, object> queryKeyValues)
        {
            var conn = await LocalDatabase.GetReadOnlyMicrosoftDataSqliteConnection(token);

            var results = new List<JoinedRfi>();

            if (conn != null)
            {
                try
                {
                    conn.Open();
                    // The function must be registered on this connection before the command runs,
                    // because the Number sort orders by NumberFieldSortValueFunction; without it
                    // that query would fail and come back empty.
                    conn.CreateFunction<string, string>("NumberFieldSortValueFunction", number =>  NumberSortValueGenerator.NumberColumnToSortableNumberString(number));

                    var command = conn.CreateCommand();

                    command.CommandText = sql;

                    foreach (KeyValuePair<string, object> keyValue in queryKeyValues)
                    {
                        command.Parameters.AddWithValue(keyValue.Key, keyValue.Value);
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        // Rows are mapped into JoinedRfi, so selected columns, including the
                        // aliased join columns, fill the properties with the same names.
                        results = SqliteDataReaderExtensions.ToList<JoinedRfi>(reader);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
                finally
                {
                    conn.Close();
                }
            }

            token.ThrowIfCancellationRequested();

            return results;
        }

        /// <summary>
        /// Pages and sorts through BuildRfiFilterQuery, then fills the two display fields that the
        /// list query selects before mapping each row to a plain Rfi.
        /// </summary>
        public async Task<List<Rfi>> ReadAllRfisForProjectWithFilters(int projectId, PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams, CancellationToken token, bool includeDeleted = false)
        {
            var sql = BuildRfiFilterQuery(rfiPaginatedPullQueryParams, default, includeDeleted: includeDeleted);

            var keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId },
            };

            var results = await QueryRFIsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            if (results == null)
                return new List<Rfi>();

            var rfis = new List<Rfi>();
            foreach (var r in results)
            {
                r.SentFromFullName = r.SentFromName ?? r.FromDescription;
                r.DocumentTypeDescription = r.DocumentTypeName;
                rfis.Add(ForceConversionToRfi(r));
            }

            return rfis;
        }

        /// <summary>
        /// Counts by reading every matching row with paging turned off; deleted records are left
        /// out, as includeDeleted keeps its false default.
        /// </summary>
        public async Task<int> ReadCountOfAllRfisForProjectWithFilters(int projectId, PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams, CancellationToken token)
        {
            var sql = BuildRfiFilterQuery(rfiPaginatedPullQueryParams, default, withLimitOffset: false);

            var keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId },
            };

            var results = await QueryRFIsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            if (results == null)
                return 0;
            
            return results.Count;
        }

        /// <summary>
        /// Maps a sort option to an ORDER BY clause; for example Number with descending gives ORDER
        /// BY NumberFieldSortValueFunction(number) DESC, which only works on connections where that
        /// function has been registered.
        /// </summary>
        public string SortOptionsToOrderBySQL(SortOption sortOption, bool isDescendingSort)
        {
            var columnName = EnumConverter.SortOptionToTableColumnString(sortOption);
            var descString = isDescendingSort ? "DESC" : "ASC";

            switch (sortOption)
            {
                case SortOption.Number:
                    columnName = "NumberFieldSortValueFunction(number)";
                    break;
                case SortOption.Due:
                    columnName = nameof(Rfi.DateDue);
                    break;
            }

            return $@" ORDER BY {columnName} {descString}";
        }

        /// <summary>
        /// Tells whether one RFI would appear in the project list under the given filters, without
        /// regard to which page it would fall on.
        /// </summary>
        public async Task<bool> IsRfiInFilteredProjectList(int projectId, Guid clientId, PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams, CancellationToken token)
        {
            // No LIMIT or OFFSET is applied, since the query is narrowed to this one RFI, so the
            // requested page does not affect the result.
            var sql = BuildRfiFilterQuery(rfiPaginatedPullQueryParams, clientId, withLimitOffset: false);

            // The client id is bound as its string form for the $rfiClientId placeholder, while
            // the project id is bound as an integer.
            var keyValueDictionary = new Dictionary<string, object>
            {
                { ProjectIdSQLParam, projectId },
                { RfiClientIdSQLParam, clientId.ToString() }
            };

            var results = await QueryRFIsWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            if (results != null)
            {
                // Exactly one row means the RFI passes every filter; zero rows, or any other
                // count, gives false.
                return results.Count == 1;
            }

            return false;
        }

        /// <summary>
        /// Maps a JoinedRfi onto a new Rfi instance, so the extra join properties are left behind
        /// and only the copied display fields carry their values.
        /// </summary>
        private Rfi ForceConversionToRfi(JoinedRfi joinedRfi)
        {
            var rfi = TeamMapper.Instance.Map<Rfi>(joinedRfi);

            return rfi;
        }

        /// <summary>
        /// Returns a list with the RFI of this server id if it is pending send, otherwise an empty
        /// list.
        /// </summary>
        public async Task<List<Rfi>> GetRfiPendingSend(long rfiId, CancellationToken token)
        {
            var sql =
                $@"SELECT r.* 
                      FROM {nameof(Rfi)} r
                      WHERE {nameof(Rfi.IsPendingSend)} == 1
                      AND r.Id == ?";

            var results = await Query<Rfi>(sql, token, rfiId).ConfigureAwait(false);

            return results ?? new List<Rfi>();
        }
        
        /// <summary>
        /// Deletes an RFI together with its responses, attachments, comments, activity logs,
        /// participants, additional responders and related records, and returns the total number of
        /// rows deleted.
        /// </summary>
        public async override Task<int> Delete(Rfi rfi, CancellationToken token)
        {
            int deleteCount = 0;
            var itemIdentifier = new ProjectItemIdentifier(rfi);

            // Each child delete receives trans, so the child deletes run inside the same
            // transaction as the final RFI row delete; children are removed first, and the RFI row
            // last.
            await RunInTransaction(async trans =>
            {
                deleteCount += await ResponseRepository.DeleteResponsesByRfiId(rfi.Id, token, trans).ConfigureAwait(false);
                // Attachments and participants are found through the item identifier, while the
                // other child records are found by the server id alone, with related records keyed
                // by its string form.
                deleteCount += await AttachmentRepository.DeleteAttachmentsForItem(itemIdentifier, AttachmentEntityType.Rfi, token, trans).ConfigureAwait(false);
                deleteCount += await CommentRepository.DeleteCommentsForEntity(rfi.Id, CommentEntityType.Rfi, token, trans).ConfigureAwait(false);
                deleteCount += await ActivityLogRepository.DeleteActivityLogsForEntity(rfi.Id, new List<WorkItemEntityType>() { WorkItemEntityType.Rfi }, token, trans).ConfigureAwait(false);
                deleteCount += await ParticipantRepository.DeleteParticipantsForEntity(itemIdentifier, ParticipantEntityType.Rfi, token, trans).ConfigureAwait(false);
                deleteCount += await AdditionalResponderRepository.DeleteAdditionalRespondersForRfi(rfi.Id, token, trans).ConfigureAwait(false);
                deleteCount += await RelatedRecordRepository.DeleteRelatedRecordsForEntity(rfi.Id.ToString(), WorkItemEntityType.Rfi, token, trans).ConfigureAwait(false);
                deleteCount += trans.Delete(rfi);
            }, token).ConfigureAwait(false);

            return deleteCount;
        }

        /// <summary>
        /// Extends Rfi with the aliased columns from the join queries; because the SQL aliases are
        /// built with nameof on these properties, renaming a property also renames the column alias
        /// it receives.
        /// </summary>
        public class JoinedRfi : Rfi
        {
            /// <summary>
            /// SentFromName, FromDescription and DocumentTypeName are the only added properties
            /// without the ignore attribute, and they are the only extra columns the filtered list
            /// query selects.
            /// </summary>
            public string SentFromName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string SentToName { get; set; }

            public string FromDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ToDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AuthorName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ProjectDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string SendError { get; set; }

            public string DocumentTypeName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string StatusCodeName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string SpecSectionName { get; set; }
            [IgnorePropertyFromSqlQueryReflection]
            public string SentFromOrg { get; set; }
            [IgnorePropertyFromSqlQueryReflection]
            public string SentToOrg { get; set; }
        }
    }
}
