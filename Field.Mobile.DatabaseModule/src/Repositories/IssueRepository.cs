/*
 * Stores issues in the local SQLite database and reads them back for the issue list, the detail
 * view, number checks and sync. List reads go through BuildIssueFilterQuery, which turns a
 * paginated filter into SQL with named $ parameters. QueryIssuesWithMicrosoftDataSqlite then binds
 * those parameters on a read-only Microsoft.Data.Sqlite connection. The count and membership
 * checks reuse the same builder, so they apply the same filter rules as the list. Detail and
 * send-error reads go through the base Query helpers into JoinedIssue and are copied back into
 * plain Issue objects. Writes run inside RunInTransaction and match rows by ClientId first.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common;
using Field.Mobile.Common.Helpers;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using Field.Mobile.DatabaseModule.Helpers;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Field.Mobile.Common.Exceptions;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class IssueRepository : BaseRepository<Issue, long>, IIssueRepository
    {
        /// <summary>
        /// Issue with extra properties that receive the aliased columns of the ReadIssueDetails
        /// SELECT and the SendError column read in GetAllRecordsWithSendError. Those values are
        /// then copied into Issue's own display properties, and the object is turned back into a
        /// plain Issue.
        /// </summary>
        public class JoinedIssue : Issue
        {
            [IgnorePropertyFromSqlQueryReflection]
            public string SpecSectionName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string StatusCodeName { get; set; }
            
            public string DocumentTypeName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ProjectDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AssignedFromFullName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AssignedFromDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AssignedToFullName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AssignedToDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AssignedToOrg { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AuthorFullName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string AuthorOrg { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ResponsibleFullName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ResponsibleDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ResponsibleOrg { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ToFullName { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ToDescription { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string ToOrg { get; set; }

            [IgnorePropertyFromSqlQueryReflection]
            public string SendError { get; set; }
        }

        /// <summary>
        /// Base lookups for an Issue match on its server Id, not its ClientId.
        /// </summary>
        protected override Expression<Func<Issue, bool>> FindQuery(Issue item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<Issue, bool>> FindQueryById(long id)
        {
            return x => x.Id == id;
        }

        /// <summary>
        /// Passes a null filter, so the query has no search, filter, ORDER BY or LIMIT, and
        /// includeDeleted true keeps rows pending deletion in the result.
        /// </summary>
        public async Task<List<Issue>> ReadAllIssuesByProjectId(long projectId, CancellationToken token)
        {
            // queries a direct db connection with LEFT JOINs to pull the Name values instead of ID
            return await ReadFilteredIssuesByProjectId(projectId, null, token, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Named parameters written into the SQL by BuildIssueFilterQuery; callers must bind values
        /// under these same keys, $ prefix included, in the dictionary they pass to
        /// QueryIssuesWithMicrosoftDataSqlite.
        /// </summary>
        private const string IssueClientIdSQLParam = "$issueClientId";
        private const string ProjectIdSQLParam = "$projectId";

        /// <summary>
        /// Builds the list SELECT as text by appending one AND clause per active filter. Only the
        /// project id and the client id stay parameters; all other values are written into the
        /// string. A null params object yields just the project and deletion conditions. A
        /// non-default isIssueInFilteredListGuid narrows to one issue and requires the caller to
        /// bind $issueClientId. withLimitOffset false keeps ORDER BY but drops paging, which the
        /// count and membership checks depend on.
        /// </summary>
        public string BuildIssueFilterQuery(PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams, Guid isIssueInFilteredListGuid, bool withLimitOffset = true,
            bool includeDeleted = false)
        {
            var listFilter = issuePaginatedPullQueryParams?.EntityFilter;

            // Joins the To and Responsible contacts only when their assignment type is User,
            // matching on GlobalUserId. The aliases cTo and cResp are what the organization clause
            // below refers to, so renaming them here breaks that clause.
            var leftJoinsForToContact = string.Format(@"LEFT JOIN {0} cTo ON i.{1} == {2} AND cTo.{3} == i.{4}
                              LEFT JOIN {5} cResp ON i.{6} == {7} AND cResp.{8} == i.{9}",
                nameof(Contact), nameof(Issue.ToAssignmentType), (int)AssignmentType.User, nameof(Contact.GlobalUserId), nameof(Issue.ToAssignmentId),
                nameof(Contact), nameof(Issue.ResponsibleAssignmentType), (int)AssignmentType.User, nameof(Contact.GlobalUserId), nameof(Issue.ResponsibleAssignmentId));

            // The joins string is handed to GetLeftJoinForContacts together with the organization
            // filter and the assigned-to-only flag; ProjectId stays the $projectId parameter.
            var queryString = $@"SELECT i.*, dt.DocumentTypeDescription as DocumentTypeDescription
                         FROM Issue i
                              LEFT JOIN DocumentType dt on dt.Id == i.DocumentTypeId
                              {GetLeftJoinForContacts("i", leftJoinsForToContact, listFilter?.Organizations, listFilter?.AssignedToOrganizationsOnly ?? false)}
                         WHERE ProjectId == {ProjectIdSQLParam}";

            // Rows marked for deletion stay hidden unless includeDeleted is set, as
            // ReadAllIssuesByProjectId does.
            if (!includeDeleted)
                queryString += $" AND i.IsPendingDelete == 0";

            // Sorting by due date also hides closed issues, so the same filter can count differently
            // depending on sort.
            if (issuePaginatedPullQueryParams != null && issuePaginatedPullQueryParams.Sort == SortOption.Due)
                queryString += $" AND i.State != {(int)IssueState.Closed}";

            // The single-issue check compares ClientId through a bound parameter, unlike the
            // filter values below.
            if (isIssueInFilteredListGuid != default(Guid))
                queryString += $" AND i.ClientId == {IssueClientIdSQLParam}";

            // Substring match on the title. Single quotes are doubled so the literal stays closed;
            // a search for it's becomes like '%it''s%'.
            if (issuePaginatedPullQueryParams?.Search != null)
                queryString += $" AND i.Title like '%{issuePaginatedPullQueryParams.Search.Replace("'", "''")}%'";

            if (listFilter != null)
            {
                // States are written as their integer enum values in a comma-separated IN list. An
                // empty list adds no clause at all rather than an IN () that would match nothing.
                if (listFilter.States != null && listFilter.States.Any())
                {
                    queryString +=  $" AND State IN ({string.Join(",", listFilter.States.Select(x => (int)x))})";
                }

                // Types are document type ids written directly into the IN list.
                if (listFilter.Types != null && listFilter.Types.Any())
                {
                    queryString += $" AND DocumentTypeId IN ({string.Join(",", listFilter.Types)})";
                }

                // Opens a parenthesis that one of the two branches below closes. With
                // organizations 4 and 7 and AssignedToOrganizationsOnly false, the clause reads
                // AND (cTo.OrganizationId IN (4,7) OR cResp.OrganizationId IN (4,7)). With the
                // flag true, only the cTo part remains.
                if (listFilter.Organizations != null && listFilter.Organizations.Any())
                {
                    queryString += $" AND (cTo.OrganizationId IN ({string.Join(",", listFilter.Organizations)})"; // to
                    queryString += listFilter?.AssignedToOrganizationsOnly == true 
                        ? ")" : $" OR cResp.OrganizationId IN ({string.Join(",", listFilter.Organizations)}))"; // to or resp
                }

                if (listFilter.DueDate != null)
                {
                    // GetWhereClauseForDate builds the due date condition from the filter type and
                    // its from and to dates.
                    queryString += GetWhereClauseForDate("DueByDate", listFilter.DueDate.FilterType, listFilter.DueDate.FromDate, listFilter.DueDate.ToDate);
                }

                // Only one impact flag can be required at a time; any other Impact value adds
                // nothing.
                var impactClause = listFilter.Impact switch
                {
                    ImpactType.Schedule => " AND IsScheduleImpact == 1",
                    ImpactType.Cost => " AND IsCostImpact == 1",
                    ImpactType.Drawing => " AND IsDrawingImpact == 1",
                    _ => string.Empty
                };

                queryString += impactClause;
            }

            // A Top of zero means unpaged: neither ORDER BY nor LIMIT is added, so row order is
            // whatever SQLite returns.
            if (issuePaginatedPullQueryParams != null && issuePaginatedPullQueryParams.Top != 0)
            {
                queryString += SortOptionsToOrderBySQL(issuePaginatedPullQueryParams.Sort, issuePaginatedPullQueryParams.IsDescendingingSort);

                if (withLimitOffset)
                {
                    // Skip counts rows, not pages: Top 20 with Skip 40 returns rows 41 to 60 in
                    // sort order.
                    queryString += string.Format(@$" LIMIT {issuePaginatedPullQueryParams.Top} OFFSET {issuePaginatedPullQueryParams.Skip}");
                }
            }

            Logger.Log(queryString);
            return queryString;
        }

        /// <summary>
        /// Starts from the column EnumConverter maps the sort option to and replaces it for Number
        /// and Due. Every other option keeps that mapped column.
        /// </summary>
        public string SortOptionsToOrderBySQL(SortOption sortOption, bool isDescendingSort)
        {
            var orderByStr = EnumConverter.SortOptionToTableColumnString(sortOption);
            var sortString = isDescendingSort ? "DESC" : "ASC";

            switch (sortOption)
            {
                case SortOption.Number:
                    // Number sorts through a SQL function that is registered only in
                    // QueryIssuesWithMicrosoftDataSqlite, so this ORDER BY cannot run on other
                    // connections.
                    orderByStr = "NumberFieldSortValueFunction(number)";
                    break;
                case SortOption.Due:
                    orderByStr = nameof(Issue.DueByDate);
                    break;
            }

            return $" ORDER BY {orderByStr} {sortString}";

        }

        /// <summary>
        /// Runs the given SQL on a read-only connection, binds each dictionary entry as a named
        /// parameter and maps the rows to Issue. A null connection or any exception yields an empty
        /// list, and the exception message is logged. Cancellation is checked only after the query
        /// finishes, and it then throws even when rows were read.
        /// </summary>
        public async Task<List<Issue>> QueryIssuesWithMicrosoftDataSqlite(string sql, CancellationToken token, Dictionary<string, object> queryKeyValues)
        {
            var conn = await LocalDatabase.GetReadOnlyMicrosoftDataSqliteConnection(token);

            List<Issue> results = new List<Issue>();
            if (conn != null)
            {
                try
                {
                    conn.Open();
                    // we cannot currently set collation in Xamarin.iOS SQLite3 package and must handle manually (build flag)
                    conn.CreateFunction<string, string>("NumberFieldSortValueFunction", 
                        number => NumberSortValueGenerator.NumberColumnToSortableNumberString(number));

                    var command = conn.CreateCommand();

                    command.CommandText = sql;
                    // Keys carry the $ prefix, matching the placeholders written by
                    // BuildIssueFilterQuery.
                    foreach (var keyValue in queryKeyValues)
                    { 
                        command.Parameters.AddWithValue(keyValue.Key, keyValue.Value); 
                    }

                    using var reader = command.ExecuteReader();
                    
                    // results is replaced only after mapping completes, so a failure while reading
                    // leaves it empty.
                    results = reader.ToList<Issue>();
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
                finally
                {
                    // Runs on every path, including after a logged exception.
                    conn.Close();
                }
            }

            token.ThrowIfCancellationRequested();
            return results;
        }

        /// <summary>
        /// Counts by running the unpaged query and counting the returned rows. ORDER BY is still
        /// appended when Top is non-zero, but LIMIT and OFFSET are not, so the total covers every
        /// matching row rather than one page.
        /// </summary>
        public async Task<int> ReadCountOfAllIssuesForProjectWithFilters(int projectId, PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams, CancellationToken token)
        {
            var sql = BuildIssueFilterQuery(issuePaginatedPullQueryParams, default(Guid), false);

            var keyValueDictionary = new Dictionary<string, object>();
            keyValueDictionary.Add(ProjectIdSQLParam, projectId);

            var results = await QueryIssuesWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);
            
            if (results == null)
                return 0;

            return results.Count;
        }

        /// <summary>
        /// Returns one page when the params carry a non-zero Top. Rows pending deletion are
        /// excluded unless includeDeleted is set, and the result is never null.
        /// </summary>
        public async Task<List<Issue>> ReadFilteredIssuesByProjectId(long projectId, PaginatedPullQueryParams<IssueListFilter> listFilter, CancellationToken token,
            bool includeDeleted = false)
        {
            var sql = BuildIssueFilterQuery(listFilter, default(Guid), includeDeleted: includeDeleted);

            var keyValueDictionary = new Dictionary<string, object>();
            keyValueDictionary.Add(ProjectIdSQLParam, projectId);

            var issues = await QueryIssuesWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            if (issues == null)
                return new List<Issue>();

            return issues;
        }

        /// <summary>
        /// A zero ItemId selects lookup by ClientId; otherwise the server Id is used. Returns null
        /// when no issue matches.
        /// </summary>
        public async Task<Issue> ReadExpandedIssue(ProjectItemIdentifier issueIdentifier, CancellationToken token)
        {
            // queries a direct db connection with many LEFT JOINs to include contact and org names
            string lookupKey;
            object arg;
            if (issueIdentifier.ItemId != 0)
            {
                lookupKey = "Id";
                arg = issueIdentifier.ItemId;
            }
            else
            {
                lookupKey = "ClientId";
                arg = issueIdentifier.ItemClientId;
            }

            return await this.ReadIssueDetails(lookupKey, token, arg).ConfigureAwait(false);
        }

        /// <summary>
        /// whereProperty is written into the SQL text while its value is bound to the single ?
        /// placeholder; here it is only called with Id or ClientId. Each assignment role is joined
        /// to Contact when its type is User and to DistributionGroup when its type is Group. At
        /// most one of each pair can match, so the other pair's columns stay null.
        /// </summary>
        private async Task<Issue> ReadIssueDetails(string whereProperty, CancellationToken token, params object[] args)
        {
            var sql = $@"SELECT i.*
                    , ss.SpecSectionName as SpecSectionName
                    , sc.StatusCodeDescription as StatusCodeName
                    , dt.DocumentTypeDescription as DocumentTypeName
                    , p.ProjectDescription as ProjectDescription
                    , assignedFromUser.Name as AssignedFromFullName
                    , assignedFromDg.Description as AssignedFromDescription
                    , assignedToUser.Name as AssignedToFullName
                    , assignedToDg.Description as AssignedToDescription
                    , assignedToOrg.OrganizationName as AssignedToOrg
                    , authorCt.Name as AuthorFullName
                    , authorOrg.OrganizationName as AuthorOrg
                    , responsibleUser.name as ResponsibleFullName
                    , responsibleDg.Description as ResponsibleDescription
                    , responsibleOrg.OrganizationName as ResponsibleOrg
                    , toUser.name as ToFullName
                    , toDg.Description as ToDescription
                    , toOrg.OrganizationName as ToOrg

                FROM Issue i
                    LEFT JOIN SpecSection ss ON ss.Id == i.SpecSectionId
                    LEFT JOIN StatusCode sc ON sc.Id == i.StatusCodeId
                    LEFT JOIN Project p on p.Id == i.ProjectId
                    LEFT JOIN DocumentType dt on dt.Id == i.DocumentTypeId

                    LEFT JOIN {nameof(Contact)} authorCt on authorCt.{nameof(Contact.GlobalUserId)} == i.{nameof(Issue.AuthorGlobalUserId)}
                    LEFT JOIN {nameof(Organization)} authorOrg on authorOrg.{nameof(Organization.Id)} == authorCt.{nameof(Contact.OrganizationId)}

                    LEFT JOIN {nameof(Contact)} assignedFromUser ON i.{nameof(Issue.AssignedFromAssignmentType)} == {(int)AssignmentType.User} AND assignedFromUser.GlobalUserId == i.{nameof(Issue.AssignedFromAssignmentId)}
                    LEFT JOIN {nameof(DistributionGroup)} assignedFromDg ON i.{nameof(Issue.AssignedFromAssignmentType)} == {(int)AssignmentType.Group} AND assignedFromDg.DistributionGroupId == i.{nameof(Issue.AssignedFromAssignmentId)}

                    LEFT JOIN {nameof(Contact)} assignedToUser ON i.{nameof(Issue.AssignedToAssignmentType)} == {(int)AssignmentType.User} AND assignedToUser.GlobalUserId == i.{nameof(Issue.AssignedToAssignmentId)}
                    LEFT JOIN {nameof(DistributionGroup)} assignedToDg ON i.{nameof(Issue.AssignedToAssignmentType)} == {(int)AssignmentType.Group} AND assignedToDg.DistributionGroupId == i.{nameof(Issue.AssignedToAssignmentId)}                    
                    LEFT JOIN {nameof(Organization)} assignedToOrg on assignedToOrg.Id == assignedToUser.OrganizationId

                    LEFT JOIN {nameof(Contact)} responsibleUser ON i.{nameof(Issue.ResponsibleAssignmentType)} == {(int)AssignmentType.User} AND responsibleUser.GlobalUserId == i.{nameof(Issue.ResponsibleAssignmentId)}
                    LEFT JOIN {nameof(DistributionGroup)} responsibleDg ON i.{nameof(Issue.ResponsibleAssignmentType)} == {(int)AssignmentType.Group} AND responsibleDg.DistributionGroupId == i.{nameof(Issue.ResponsibleAssignmentId)}
                    LEFT JOIN {nameof(Organization)} responsibleOrg on responsibleOrg.Id == responsibleUser.OrganizationId

                    LEFT JOIN {nameof(Contact)} toUser ON i.{nameof(Issue.ToAssignmentType)} == {(int)AssignmentType.User} AND toUser.GlobalUserId == i.{nameof(Issue.ToAssignmentId)}
                    LEFT JOIN {nameof(DistributionGroup)} toDg ON i.{nameof(Issue.ToAssignmentType)} == {(int)AssignmentType.Group} AND toDg.DistributionGroupId == i.{nameof(Issue.ToAssignmentId)}
                    LEFT JOIN {nameof(Organization)} toOrg on toOrg.Id == toUser.OrganizationId

                    WHERE i.{whereProperty} = ?";

            // Rows are read into JoinedIssue so the aliased columns have properties to land in.
            var results = await Query<JoinedIssue>(sql, token, args).ConfigureAwait(false);

            // Folds the joined columns into Issue's own properties. For each role, the contact
            // name wins, and the group description is used only when no user matched. Organization
            // names come only through the user contact, so group assignments get a null
            // organization, and the assigned-from role gets no organization at all.
            results?.ForEach(i =>
            {
                i.SpecSectionDescription = i.SpecSectionName;
                i.StatusCodeDescription = i.StatusCodeName;
                i.ProjectName = i.ProjectDescription;
                i.DocumentTypeDescription = i.DocumentTypeName;
                i.AssignedFromContactName = i.AssignedFromFullName ?? i.AssignedFromDescription;
                i.AssignedToContactName = i.AssignedToFullName ?? i.AssignedToDescription;
                i.AssignedToContactOrganizationName = i.AssignedToOrg;
                i.AuthorContactName = i.AuthorFullName;
                i.AuthorContactOrganizationName = i.AuthorOrg;
                i.ResponsibleContactName = i.ResponsibleFullName ?? i.ResponsibleDescription;
                i.ResponsibleContactOrganizationName = i.ResponsibleOrg;
                i.ToContactName = i.ToFullName ?? i.ToDescription;
                i.ToContactOrganizationName = i.ToOrg;
            });

            // Only the first row is used, copied into a plain Issue.
            return results != null && results.Any() ? ForceConvertToIssue(results.First()) : null;
        }

        /// <summary>
        /// True when an issue in the project already has this number. SELECT 1 yields 1 on a match,
        /// which is read as true. With no row, the scalar defaults to false, as it also does after
        /// a logged exception or without a connection.
        /// </summary>
        public async Task<bool> CheckIfIssueNumberExists(string issueNumber, int projectId, Guid clientId, 
            CancellationToken token)
        {
            string sql = @"SELECT 1  
                      FROM Issue i 
                      WHERE i.Number == ?
                      AND i.ProjectId == ? ";

            // A non-empty clientId leaves that issue out of the match, so checking an existing
            // issue against its own number does not count it.
            if (clientId != Guid.Empty)
            {
                sql += $@"AND i.ClientId != ?";
            }

            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            bool results = false;
            if (conn != null)
            { 
                try
                {
                    results = await conn.ExecuteScalarAsync<bool>(sql, issueNumber, projectId, clientId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();
            return results;
        }

        /// <summary>
        /// Rows waiting to be sent or deleted; a null query result becomes an empty list.
        /// </summary>
        public async Task<List<Issue>> ReadAllIssuesPendingSync(CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM Issue
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            return await Query<Issue>(sql, token).ConfigureAwait(false) 
                   ?? new List<Issue>();
        }

        public async Task<List<Issue>> GetAllRecordsWithSendError(CancellationToken token)
        {
            // Read as JoinedIssue so the SendError column can be carried into SendErrorText before
            // each row becomes a plain Issue. Returns an empty list when nothing has a send error.
            var results = await ReadAllRecordsWithSendError<JoinedIssue>("Issue", token).ConfigureAwait(false);

            var issues = new List<Issue>();
            if (results != null && results.Any())
            {
                foreach (var joinedIssue in results)
                {
                    joinedIssue.SendErrorText = joinedIssue.SendError;
                    issues.Add(ForceConvertToIssue(joinedIssue));
                }
            }
            return issues;
        }

        /// <summary>
        /// Looks up by ClientId when ItemId is zero, otherwise by Id. Returns 0 when no row
        /// matches, when the query throws (message logged) or when no connection is available.
        /// </summary>
        public async Task<int> ReadActionAuthorizationForIssue(ProjectItemIdentifier issueId, CancellationToken token)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            var result = 0;
            if (conn != null)
            {
                try
                {
                    if (issueId.ItemId == 0)
                    {
                        var clientIdSql = $@"SELECT ActionAuthorization FROM Issue WHERE ClientId == ?";
                        result = await conn.ExecuteScalarAsync<int>(clientIdSql, issueId.ItemClientId).ConfigureAwait(false);
                    }
                    else
                    {
                        var intIdSql = $@"SELECT ActionAuthorization FROM Issue WHERE Id == ?";
                        result = await conn.ExecuteScalarAsync<int>(intIdSql, issueId.ItemId).ConfigureAwait(false);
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
        /// Matches the stored issue by ClientId, then by server Id when the incoming Id is
        /// non-zero. The stored ClientId is written onto the incoming issue before Copy, so the
        /// local key survives the overwrite, and the row is then marked as sent. An issue with no
        /// local match is not inserted.
        /// </summary>
        public async Task UpdateFromServer(Issue issue, CancellationToken token)
        {
            await RunInTransaction((SQLiteConnection trans) =>
            {
                var existingIssue = trans.Find<Issue>(record => record.ClientId.Equals(issue.ClientId));

                if (existingIssue == null && issue.Id != 0)
                {
                    existingIssue = trans.Find<Issue>(record => record.Id.Equals(issue.Id));
                }

                if (existingIssue != null)
                {
                    issue.ClientId = existingIssue.ClientId;
                    existingIssue.Copy(issue);

                    existingIssue.MarkAsSent();
                    trans.Update(existingIssue);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks the stored issue as failed to send; an unknown ClientId changes nothing.
        /// </summary>
        public async Task UpdateFailedToSend(Guid issueClientId, CancellationToken token)
        {
            await RunInTransaction((SQLiteConnection trans) =>
            {
                var existingIssue = trans.Find<Issue>(record => record.ClientId.Equals(issueClientId));

                if (existingIssue != null)
                {
                    existingIssue.MarkAsFailedSend();
                    trans.Update(existingIssue);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the row as it was found before deletion, or null when no issue has that
        /// ClientId. The lambda sets the captured variable inside the transaction.
        /// </summary>
        public async Task<Issue> DeleteByClientId(Guid clientId, CancellationToken token)
        {
            Issue existingIssue = null;
            await RunInTransaction((SQLiteConnection trans) =>
                {
                    existingIssue = trans.Find<Issue>(record => record.ClientId.Equals(clientId));
                    if (existingIssue != null)
                    {
                        trans.Delete(existingIssue);
                    }
                }, token)
                .ConfigureAwait(false);

            return existingIssue;
        }

        /// <summary>
        /// Inserts when no row has the issue's ClientId; otherwise copies the incoming values onto
        /// the stored row and updates it.
        /// </summary>
        public async Task UpsertByClientId(Issue issue, CancellationToken token)
        {
            await RunInTransaction((SQLiteConnection trans) =>
            {
                var existingIssue = trans.Find<Issue>(record => record.ClientId.Equals(issue.ClientId));

                if (existingIssue == null)
                {
                    try
                    {
                        trans.Insert(issue);
                    }
                    catch (SQLiteException ex)
                    {
                        // When the insert fails on a missing column, LocalDatabase recreates the
                        // Issue table and the insert is retried once. A second failure, or any
                        // other SQLite error, propagates.
                        if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                        {
                            LocalDatabase.RecreateTable<Issue>();

                            trans.Insert(issue);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    existingIssue.Copy(issue);

                    trans.Update(existingIssue);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies every value into a new plain Issue, so callers receive the base type rather than
        /// the JoinedIssue subclass.
        /// </summary>
        private Issue ForceConvertToIssue(JoinedIssue joined)
        {
            var issue = new Issue();
            issue.Copy(joined);
            return issue;
        }

        /// <summary>
        /// True only when exactly one row matches, meaning the issue passes the current filters;
        /// LIMIT and OFFSET are not applied because the query is narrowed to this one issue.
        /// </summary>
        public async Task<bool> IsIssueInFilteredProjectList(int projectId, Guid clientId,
            PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams, CancellationToken token)
        {
            // Reuses the list query with the single-issue clause and without paging, so the answer
            // follows the same filter and sort rules as the list.
            var sql = BuildIssueFilterQuery(issuePaginatedPullQueryParams, clientId, false);

            var keyValueDictionary = new Dictionary<string, object>();
            keyValueDictionary.Add(ProjectIdSQLParam, projectId);
            keyValueDictionary.Add(IssueClientIdSQLParam, clientId.ToString());

            var results = await QueryIssuesWithMicrosoftDataSqlite(sql, token, keyValueDictionary).ConfigureAwait(false);

            return results?.Count == 1;
        }
    }
}
