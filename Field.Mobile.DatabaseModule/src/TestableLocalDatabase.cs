/*
 * Points the LocalDatabase base class at a test folder and file, and gives tests two ways to build
 * that file's schema. With version zero it uses the base CreateInitialDatabase flow. With any
 * other version it runs a fixed set of CREATE TABLE statements in a single transaction and then
 * hands the same connection to the base migrator, which moves the schema to the requested version.
 * The path overrides and the statement list are all set in the constructor and read later by
 * InitializeDatabaseForTesting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Field.Mobile.Common.Settings;
using SQLite;

namespace Field.Mobile.DatabaseModule
{
    /// <summary>
    /// Meant to be built once per test database location; its overrides replace the base class's
    /// path lookups.
    /// </summary>
    public class TestableLocalDatabase : LocalDatabase
    {
        /// <summary>
        /// Each statement uses IF NOT EXISTS, so running them against an existing file skips tables
        /// that are already there. Most tables have a non-null varchar(36) ClientId as primary key,
        /// but SchemaVersion uses an autoincrement Id and EnterpriseFeature has no primary key.
        /// </summary>
        private readonly List<string> _createStatements;

        /// <summary>
        /// The folder that GetDatabaseFolder returns to the base class.
        /// </summary>
        private readonly string _testDatabasePath;

        /// <summary>
        /// Built by Path.Combine, so a folder "db" and a name "test.db3" give "db/test.db3" where
        /// the separator is "/".
        /// </summary>
        private readonly string _testDatabaseFullPath;

        /// <summary>
        /// appSettingService goes to the base constructor. The two path fields set here are what
        /// the overrides later return.
        /// </summary>
        public TestableLocalDatabase(IAppSettingService appSettingService, string testDatabasePath, string testDatabaseName) : base(appSettingService)
        {
            _testDatabasePath = testDatabasePath;
            _testDatabaseFullPath = Path.Combine(_testDatabasePath, testDatabaseName);

            // Fixed at construction and read only by the nonzero-version branch of
            // InitializeDatabaseForTesting, which runs the statements in list order.
            _createStatements = new List<string>
            {
@"CREATE TABLE IF NOT EXISTS ""TeamError"" (""ItemClientId"" varchar(36) ,
""Message"" varchar ,
""MemberName"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""SyncInfo"" (
""SyncKey"" varchar ,
""LastUpdatedDate"" bigint ,
""LastSyncDate"" bigint ,
""UserId"" varchar(36) ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""StatusCode"" (
""Id"" integer ,
""DocumentCategoryId"" integer ,
""EnterpriseId"" integer ,
""CodeType"" varchar ,
""IsActive"" integer ,
""StatusCodeDescription"" varchar ,
""StatusCodeName"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""SpecSection"" (
""Id"" integer ,
""BusinessUnitId"" integer ,
""EnterpriseId"" integer ,
""ProjectId"" integer ,
""SpecSectionDescription"" varchar ,
""SpecSectionName"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""SchemaVersion"" (
""Id"" integer primary key autoincrement not null ,
""Version"" integer ,
""AppliedOn"" bigint ,
""Description"" varchar );",
@"CREATE TABLE IF NOT EXISTS ""RfiWorkItem"" (
""Id"" integer ,
""RfiId"" integer ,
""ProjectCode"" varchar ,
""ProjectDescription"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""RfiProjectSettings"" (
""Id"" integer ,
""ProjectId"" integer ,
""EnterpriseId"" integer ,
""AutoNumberingType"" varchar ,
""DaysToRespondLowPriority"" integer ,
""DaysToRespondMediumPriority"" integer ,
""DaysToRespondHighPriority"" integer ,
""DaysToRespond"" integer ,
""DaysToRespondEnabled"" integer ,
""ComingDueReminderDaysCount"" integer ,
""ComingDueReminderRecurrence"" integer ,
""OverdueReminderRecurrence"" integer ,
""CollaboratorDocumentTypeId"" integer ,
""CreatedByContactId"" varchar(36) ,
""CreatedDateTime"" bigint ,
""UpdatedByContactId"" varchar(36) ,
""UpdatedDateTime"" bigint ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Rfi"" (
""Id"" integer ,
""EnterpriseId"" integer ,
""BusinessUnitId"" integer ,
""CompanyId"" integer ,
""ProjectId"" integer ,
""Number"" varchar(20) ,
""Subject"" varchar(60) ,
""Question"" varchar ,
""Suggestion"" varchar ,
""DateDue"" bigint ,
""SentDate"" bigint ,
""ForwardedDate"" bigint ,
""RespondedDate"" bigint ,
""AnswerMarkedDate"" bigint ,
""UpdatedDateTime"" bigint ,
""WorkflowState"" integer ,
""DocumentTypeId"" integer ,
""StatusCodeId"" integer ,
""SpecSectionId"" integer ,
""DrawingId"" integer ,
""AuthorUserId"" varchar(36) ,
""FromUserId"" varchar(36) ,
""ToUserId"" varchar(36) ,
""AssignedFromGlobalUserId"" varchar(36) ,
""AssignedToGlobalUserId"" varchar(36) ,
""CreatedByContactId"" varchar(36) ,
""UpdatedByContactId"" varchar(36) ,
""Priority"" integer ,
""IsCostImpact"" integer ,
""CostImpact"" varchar ,
""CostImpactNumeric"" float ,
""IsScheduleImpact"" integer ,
""ScheduleImpact"" varchar ,
""ScheduleImpactNumeric"" integer ,
""IsDrawingImpact"" integer ,
""ActionAuthorization"" integer ,
""IsPendingSend"" integer ,
""HasSendError"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Response"" (
""Id"" integer ,
""RfiId"" integer ,
""EnterpriseId"" integer ,
""ResponseText"" varchar ,
""ResponseType"" varchar ,
""ResponseTime"" bigint ,
""FromGlobalUserId"" varchar(36) ,
""ToGlobalUserId"" varchar(36) ,
""IsPendingSend"" integer ,
""HasSendError"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""ProjectContact"" (
""ProjectId"" integer ,
""GlobalUserId"" varchar(36) ,
""RoleId"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Project"" (
""Id"" integer ,
""ProjectDescription"" varchar ,
""CompanyId"" integer ,
""BusinessUnitId"" integer ,
""EnterpriseId"" integer ,
""ProjectCode"" varchar ,
""ActionAuthorization"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Participant"" (
""Id"" integer ,
""GlobalUserId"" varchar(36) ,
""RfiId"" integer ,
""EnterpriseId"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Organization"" (
""Id"" integer ,
""OrganizationName"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Enterprise"" (
""Id"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""EnterpriseFeature"" (
""EnterpriseId"" integer, 
""Key"" varchar ,
""Enabled"" integer );",
@"CREATE TABLE IF NOT EXISTS ""Drawing"" (
""Id"" integer ,
""DrawingDescription"" varchar ,
""EnterpriseId"" integer ,
""BusinessUnitId"" integer ,
""ProjectId"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""DocumentType"" (
""Id"" integer ,
""DocumentCategoryId"" integer ,
""EnterpriseId"" integer ,
""DocumentTypeCode"" varchar ,
""DocumentTypeDescription"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Contact"" (
""GlobalUserId"" varchar(36) ,
""OrganizationId"" integer ,
""UserName"" varchar ,
""FirstName"" varchar ,
""LastName"" varchar ,
""Name"" varchar ,
""EmailAddress"" varchar ,
""IsActive"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Company"" (
""Id"" integer ,
""CompanyDescription"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Comment"" (
""Id"" integer ,
""RfiId"" integer ,
""EnterpriseId"" integer ,
""CommentText"" varchar ,
""GlobalUserId"" varchar(36) ,
""CommentTime"" bigint ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""Attachment"" (
""Id"" integer ,
""AttachmentId"" integer ,
""RfiId"" integer ,
""EnterpriseId"" integer ,
""ProjectId"" integer ,
""BusinessUnitId"" integer ,
""FileName"" varchar ,
""FileType"" varchar ,
""FileSize"" integer ,
""CreatedById"" varchar(36) ,
""CreatedDateTime"" bigint ,
""RfiClientId"" varchar(36) ,
""FilePath"" varchar ,
""FileBytes"" blob ,
""IsPendingSend"" integer ,
""HasSendError"" integer ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""ActivityLog"" (
""Id"" integer ,
""EntityId"" integer ,
""EnterpriseId"" integer ,
""Username"" varchar ,
""UserId"" varchar(36) ,
""ActivityTime"" bigint ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""ChangeLog"" (
""Id"" integer ,
""ActivityLogId"" integer ,
""EnterpriseId"" integer ,
""FieldName"" varchar ,
""OldValue"" varchar ,
""NewValue"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""ActivityLogProperty"" (
""Id"" integer ,
""ActivityLogId"" integer ,
""Value"" varchar ,
""Name"" varchar ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""FolderContentItem"" (
""ActionAuthorization"" integer ,
""Name"" varchar ,
""ParentId"" integer ,
""ObjectTypeId"" integer ,
""CreatedDate"" bigint ,
""CreatedBy"" varchar(36) ,
""ModifiedDate"" bigint ,
""ModifiedBy"" varchar(36) ,
""FolderId"" integer ,
""DocumentId"" integer ,
""FileSize"" integer ,
""CurrentVersionId"" integer ,
""CurrentVersionNumber"" integer ,
""CurrentVersionCreatedBy"" varchar(36) ,
""CurrentVersionCreatedDate"" bigint ,
""ItemTypeId"" integer ,
""CommentCount"" integer,
""ItemId"" integer  ,
""ClientId"" varchar(36) primary key not null );",
@"CREATE TABLE IF NOT EXISTS ""FolderMetaData"" (
""ActionAuthorization"" integer ,
""EnterpriseId"" integer ,
""BusinessUnitId"" integer ,
""ProjectId"" integer ,
""Id"" integer ,
""FolderName"" varchar ,
""FolderType"" integer ,
""ParentId"" integer ,
""ParentClientId"" varchar(36) ,
""HasChildren"" integer ,
""IsTrash"" integer ,
""IsDeleted"" integer ,
""DeletedByGlobalUserId"" varchar(36) ,
""DeletedDateTime"" bigint ,
""UpdatedByGlobalUserId"" varchar(36) ,
""UpdatedDateTime"" bigint ,
""CreatedByGlobalUserId"" varchar(36) ,
""CreatedDateTime"" bigint ,
""IsPendingSend"" integer ,
""HasSendError"" integer ,
""IsPendingDelete"" integer ,
""ClientId"" varchar(36) primary key not null );",
            };
        }

        /// <summary>
        /// Overrides the base path lookup so that it returns the full test file path.
        /// </summary>
        protected override string GetActiveDatabasePath()
        {
            return _testDatabaseFullPath;
        }

        /// <summary>
        /// Overrides the base folder lookup so that it returns the test folder given to the
        /// constructor.
        /// </summary>
        protected override string GetDatabaseFolder()
        {
            return _testDatabasePath;
        }

        /// <summary>
        /// The default of zero builds the schema through the base CreateInitialDatabase. Any other
        /// value creates the tables from _createStatements and then migrates them to that version.
        /// </summary>
        public void InitializeDatabaseForTesting(long initialAtVersion = 0)
        {
            if (initialAtVersion == 0)
            {
                // An InvalidOperationException from the create flow is caught and only written to
                // debug output, so the test goes on with whatever the file contains at that point.
                try
                {
                    CreateInitialDatabase(_testDatabaseFullPath);
                }
                catch (InvalidOperationException)
                {
                    Debug.WriteLine("For some reason, it's particularly difficult to delete the DB when running tests. Something went wrong with the create flow.");
                }
            }
            else
            {
                // The second argument is sqlite-net's storeDateTimeAsTicks flag.
                using (var connection = new SQLiteConnection(_testDatabaseFullPath, true))
                {
                    // Running all creates in one transaction means they are committed together.
                    connection.BeginTransaction();

                    foreach (string statement in _createStatements)
                    {
                        connection.Execute(statement);
                    }

                    connection.Commit();

                    // The migrator gets the open connection after Commit, so it sees the tables
                    // created above. The using block disposes the connection only after MigrateTo
                    // returns.
                    var migrator = GetMigrator(connection);
                    migrator.MigrateTo(initialAtVersion);
                }
            }
        }
    }
}
