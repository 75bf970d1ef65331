/*
 * Keeps the app's on-device SQLite database: one file per signed-in user, or a single demo file
 * while the app is in demo mode, with the active path recomputed from settings on every call.
 * InitializeDatabaseAsync must run first. It creates a missing file from the model tables and
 * baselines it, or migrates an existing file to the latest migration, and in demo mode refills the
 * tables from JSON resources embedded in this assembly. Later callers get a cached async
 * connection guarded by a semaphore, or a fresh read-only connection, each after waiting briefly
 * for the file to exist. Deleting, resetting, exporting and closing connections all build on the
 * same path and cache.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Models;
using Field.Models.Banner;
using Field.Models.Drawings;
using Field.Mobile.Common.Models;
using Field.Models.PhotoManagement;
using Field.Models.RelationshipManagement;
using Field.Models.TagManagement;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using SimpleMigrations;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Storage;
using DralaRix.Telemetry;

namespace Field.Mobile.DatabaseModule
{
    /// <summary>
    /// Serves both interfaces from one instance, so whatever members each exposes share the same
    /// settings-derived path and the same connection cache.
    /// </summary>
    public class LocalDatabase : ILocalDatabase, IDebugLocalDatabase
    {
        /// <summary>
        /// Fixed name shared by every demo session; GetAsyncConnection and DeleteDatabases also
        /// recognise the demo file by this name, so changing it changes which file they treat as
        /// demo.
        /// </summary>
        private static readonly string DemoDatabaseFileName = "DEMO_Field.db3";

        private readonly IAppSettingService _appSettingService;
        /// <summary>
        /// Cached connection to the current user's file. GetAsyncConnection replaces it when the
        /// active path changes, and DisposeConnections nulls it; both touch it only while holding
        /// dbLock.
        /// </summary>
        private SQLiteAsyncConnection AsyncConnection;
        /// <summary>
        /// Cached connection to the demo file. Unlike AsyncConnection it is created once and never
        /// swapped for another path; only DisposeConnections clears it.
        /// </summary>
        private SQLiteAsyncConnection DemoAsyncConnection;

        /// <summary>
        /// The Unity container assigns this by property injection after construction, so it is not
        /// set inside the constructor; every logging call here assumes it has been assigned by
        /// then.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }

        /// <summary>
        /// Each read opens a new synchronous connection and loads the migrator, so reading it is
        /// not cheap, and it reflects whichever file is active at that moment.
        /// </summary>
        public long CurrentDbVersion => GetCurrentVersion();

        public LocalDatabase(IAppSettingService appSettingService)
        {
            _appSettingService = appSettingService;
        }

        /// <summary>
        /// Single-permit semaphore that serialises creation, replacement and disposal of the two
        /// cached connections, so concurrent callers never build two connections for one file or
        /// pick one up mid-dispose.
        /// </summary>
        private readonly SemaphoreSlim dbLock = new SemaphoreSlim(1, 1);

        private string GetDatabaseFileName()
        {
            // Returns an empty string when no user is signed in (Guid.Empty), and every caller
            // treats that empty name as "no database" rather than building a path. For a signed-in
            // user the Guid is formatted in its default hyphenated form, giving Field_<guid>.db3,
            // so each user keeps a separate file in the same folder.
            return _appSettingService.CurrentUserGlobalUserId != Guid.Empty ? $"Field_{_appSettingService.CurrentUserGlobalUserId}.db3" : string.Empty;
        }

        /// <summary>
        /// Must complete before connections are requested, because GetDbConnectionAsync waits only
        /// about two seconds for the file to appear. forceDemoCreation matters only in demo mode,
        /// where it refills an existing demo file even when no migration ran.
        /// </summary>
        public async Task InitializeDatabaseAsync(bool forceDemoCreation = false)
        {
            if (!_appSettingService.AppInDemoMode)
            {
                await PrepareUserDatabase().ConfigureAwait(false);
            }
            else
            {
                await PrepareDemoDatabase(forceDemoCreation).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Virtual so a subclass can point somewhere else. Demo mode takes precedence: with demo
        /// on, the demo file is used whatever user id is set. When there is no user file name it
        /// returns an empty string, not the folder path.
        /// </summary>
        protected virtual string GetActiveDatabasePath()
        {
            var fileName = _appSettingService.AppInDemoMode ? DemoDatabaseFileName : GetDatabaseFileName();
            return !string.IsNullOrEmpty(fileName) ? Path.Combine(FileSystem.Current.LocalStorage.Path, fileName) : string.Empty;
        }

        /// <summary>
        /// Folder scanned by DeleteDatabases. It can be overridden separately from
        /// GetActiveDatabasePath, so keep the two pointing at the same place when overriding
        /// either.
        /// </summary>
        protected virtual string GetDatabaseFolder()
        {
            return FileSystem.Current.LocalStorage.Path;
        }

        /// <summary>
        /// Makes up to three attempts to open or create the user file and pauses three seconds
        /// after each failed attempt. An existing file is migrated; a missing one is created,
        /// baselined and given its extra indexes. Failures are logged and reported but never
        /// thrown, so the returned task does not tell the caller whether the database is usable.
        /// </summary>
        private async Task PrepareUserDatabase()
        {
            bool succeeded = false;

            // The loop ends as soon as an attempt completes without throwing. If all three
            // attempts throw, retries reaches 3 and the failure is reported after the loop.
            for(int retries = 0; retries < 3 
                && !succeeded; retries++)
            {
                //Create or Get DB
                string databasePath = string.Empty;
                IFile databaseFile = null;
                try
                {
                    // Re-read on every attempt, so a user id set between attempts is picked up.
                    var fileName = GetDatabaseFileName();
                    if (!String.IsNullOrEmpty(fileName))
                    {
                        databasePath = Path.Combine(FileSystem.Current.LocalStorage.Path, fileName);
                        databaseFile = await GetDatabaseFile(databasePath).ConfigureAwait(false);
                    }

                    // Three outcomes: the file was found, the path is known but the file is
                    // absent, or there is no path because no user is signed in.
                    if (databaseFile != null)
                    {
                        Logger.Log("Database exists at " + databasePath);
                        //Check Migration
                        MigrateToLatest(databasePath);
                    }
                    else if(!String.IsNullOrEmpty(databasePath))
                    {
                        Logger.Log("Creating a new database at " + databasePath);
                        //Initialize DB
                        CreateInitialDatabase(databasePath);
                        //Run baseline sql after creation for any special indexes
                        RunPostCreationSQL(databasePath);
                    }
                    else
                    {
                        // An empty name is not retried. This branch falls through to succeeded =
                        // true, so the loop exits after one attempt and leaves only a log line and
                        // a telemetry record.
                        Logger.Log("Attempted to create a database with an invalid name");
                        Telemetry.TrackException("PrepareUserDatabase", new Exception("Attempted to create a database with an invalid name"));
                    }

                    succeeded = true;
                }
                catch (Exception e)
                {
                    //Take care of migration issue at app startup - start
                    if (databaseFile != null &&  e.Message.ToLower().Contains("unable to find a migration") &&
                        e.Source == "Migration")
                    {
                        // A failure whose message says a migration could not be found, raised with
                        // source "Migration" on an existing file, is handled by deleting the
                        // newest SchemaVersion row. The next attempt then starts from an older
                        // recorded version.
                        RemoveLatestSchemaVersion(databasePath);
                    }
                    //Take care of migration issue at app startup - end

                    Logger.Log($"Exception during PrepareUserDatabase: {e}");
                    Telemetry.TrackException("PrepareUserDatabase", e);
                    succeeded = false;
                    // This delay also runs after the third failure, so a complete failure takes
                    // about nine seconds before the final report.
                    await Task.Delay(3000);
                }
                databaseFile = null;
            }
            // succeeded is false here only when all three attempts threw; the invalid-name case
            // counts as success.
            if (!succeeded)
            {
                Logger.Log("Could not migrate database after retries.");
                Telemetry.TrackException("PrepareUserDatabase", new Exception("Migration failed after retries"));
            }
        }

        /// <summary>
        /// Makes a single attempt with no retry; exceptions go to debug output and telemetry and
        /// are swallowed. An existing demo file is refilled only when migration changed its version
        /// or the caller forces it, while a new file is always created, baselined and filled.
        /// Unlike the user path, RunPostCreationSQL is not run here.
        /// </summary>
        private async Task PrepareDemoDatabase(bool forceDemoCreation)
        {
            try
            {
                var databasePath = Path.Combine(FileSystem.Current.LocalStorage.Path, DemoDatabaseFileName);
                var databaseFile = await GetDatabaseFile(databasePath);

                if (databaseFile != null)
                {
                    Logger.Log("Database exists at " + databasePath);
                    //Check Migration
                    var didMigration = MigrateToLatest(databasePath);
                    // PopulateDataFromFile deletes every row of each table before inserting, so a
                    // refill replaces the demo data rather than adding duplicates.
                    if (didMigration || forceDemoCreation)
                    {
                        // Opened only after MigrateToLatest has disposed its own connection, so
                        // the two never hold the file at the same time.
                        using (var conn = new SQLiteConnection(databasePath, true))
                        {
                            PopulateDemoData(conn);
                        }
                    }
                }
                else
                {
                    Logger.Log("Creating a new database at " + databasePath);
                    CreateInitialDatabase(databasePath);
                    using (var conn = new SQLiteConnection(databasePath, true))
                    {
                        PopulateDemoData(conn);
                    }
                }
            }
            catch(Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                Telemetry.TrackException("PrepareDemoDatabase", e, new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// Opens the active file and calls CreateTable for one model. sqlite-net's CreateTable
        /// creates the table when it is missing and otherwise adds the model's columns that the
        /// table lacks, keeping existing rows. Errors are logged with the model type name and
        /// swallowed.
        /// </summary>
        public void RecreateTable<TModel>()
        {
            try
            {
                var databasePath = GetActiveDatabasePath();
                using (var conn = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, true))
                {
                    conn.CreateTable<TModel>();
                }
            }
            catch (Exception e)
            {
                Logger.Log("Exception while trying to Recreate table: " + e.Message);
                // Telemetry carries the model type's full name so the failing table can be
                // identified.
                var properties = new Dictionary<string, string>
                {
                    { "Table", typeof(TModel).ToString() }
                };
                Telemetry.TrackException("RecreateTable", e, properties);
            }
        }

        /// <summary>
        /// Callers treat a null result as "no file at this path" and use it to choose between
        /// migrating and creating.
        /// </summary>
        private async Task<IFile> GetDatabaseFile(string path)
        {
            return await FileSystem.Current.GetFileFromPathAsync(path).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates every table directly from the current model types, then records the latest
        /// migration as already applied without running any migration. A model added to
        /// CreateTables therefore appears in new files at once, but existing files get it only
        /// through a migration.
        /// </summary>
        protected void CreateInitialDatabase(string storagePath)
        {
            // The true argument stores DateTime values as ticks, matching the async connections,
            // so dates written here read back the same way there.
            using (var conn = new SQLiteConnection(storagePath, true))
            {
                // Build all tables
                CreateTables(conn);

                // Apply the baseline migration
                var migrator = GetMigrator(conn);
                // Baseline writes the version marker only. New files rely on CreateTables matching
                // what the migrations produce for migrated files.
                migrator.Baseline(migrator.LatestMigration.Version);
            }
        }

        /// <summary>
        /// Adds indexes that CreateTables does not create; it runs once, right after a user file is
        /// created. Each statement runs on its own and a failure is only written to debug output,
        /// so one failing index does not stop the others. The first two lack IF NOT EXISTS, so on a
        /// file that already has them those two throw and are skipped.
        /// </summary>
        protected void RunPostCreationSQL(string storagePath)
        {
            var runSQL = new List<string>();
            runSQL.Add(@"CREATE INDEX index_FolderContentItem on FolderContentItem
                            (ParentId,
                             FolderId, 
                             DocumentId, 
                             Id,
                             ClientId)");

            runSQL.Add(@"CREATE INDEX index_FolderMetaData on FolderMetaData 
                            (ProjectId, 
                             ClientId,
                             Id)");

            runSQL.Add(@"CREATE INDEX IF NOT EXISTS index_Thumbnail on Thumbnail
                            (SourceClientId)");

            // Uses a separate connection from CreateInitialDatabase's, opened after that one has
            // been disposed.
            using (var conn = new SQLiteConnection(storagePath, true))
            {
                foreach (var command in runSQL)
                {
                    try { conn.Execute(command); }
                    catch (Exception e) { System.Diagnostics.Debug.WriteLine(e); }
                }
            }
        }

        /// <summary>
        /// Returns true only when the stored version changed; PrepareDemoDatabase uses that result
        /// to decide whether to refill demo data. When the file is behind, the count of records
        /// waiting to sync is taken before migrating and sent with the old and new versions. For
        /// example, moving from version 40 to 42 with 5 pending records reports 40, 42 and 5.
        /// </summary>
        private bool MigrateToLatest(string databasePath)
        {
            long currentMigration;
            long latestMigration;

            // build sqlite connect string with required flags actually used by the connection
            var migrated = false;
            var unSyncedCount = 0;
            // ReadWrite|Create would create a missing file, but both callers pass only paths where
            // a file was found.
            using (var conn = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, true))
            {
                var migrator = GetMigrator(conn);
                currentMigration = migrator.CurrentMigration.Version;
                // The unsynced count is queried only when a migration is about to run; otherwise
                // it stays 0 and no event is sent anyway.
                if(currentMigration != migrator.LatestMigration.Version)
                {
                    unSyncedCount = GetUnSyncedCount(conn);
                }

                // Applies every migration above the current version in order. A failure throws out
                // of this method into the caller's catch block.
                migrator.MigrateToLatest();
                // Read again after migrating; comparing it with the version read before is what
                // decides the return value.
                latestMigration = migrator.CurrentMigration.Version;

                migrated = currentMigration != latestMigration;
            }

            if (migrated)
            {
                var properties = new Dictionary<string, string>()
                {
                    { "PreviousDatabaseVersion", currentMigration.ToString() },
                    { "NewDatabaseVersion", latestMigration.ToString() },
                    { "UnSyncedBeforeMigration", unSyncedCount.ToString() }
                };
                Telemetry.TrackEvent("DatabaseModule", "LocalDatabase", "MigrateToLatest", properties);
            }

            return migrated;
        }

        /// <summary>
        /// Sums pending work across every table whose CREATE statement text contains IsPendingSend.
        /// With tables A and B it runs SELECT SUM (Counts.Count) FROM (SELECT COUNT(1) Count FROM A
        /// WHERE ... UNION ALL SELECT COUNT(1) Count FROM B WHERE ...) as Counts. Any error, such
        /// as a matched table lacking IsPendingDelete or HasSendError, is reported and yields 0,
        /// and the migration still proceeds.
        /// </summary>
        private int GetUnSyncedCount(SQLiteConnection conn)
        {
            int unSyncedCount = 0;
            try
            {
                // LIKE matches the column name anywhere in the stored SQL text, so this is a text
                // match, not a column check.
                var tablesWithIsPendingSend = conn.Query<TableSchema>("SELECT name FROM sqlite_master WHERE sql LIKE '%IsPendingSend%' AND type = 'table'");
                // With no matching table the UNION would be empty SQL, so the count stays 0 and no
                // query runs.
                if (tablesWithIsPendingSend != null && tablesWithIsPendingSend.Any())
                {
                    IEnumerable<string> individualQueries = tablesWithIsPendingSend.Select(x => "SELECT COUNT(1) Count FROM " + x.name + " WHERE IsPendingSend = 1 OR IsPendingDelete = 1 OR HasSendError = 1");
                    string sqlQuery = string.Join(" UNION ALL ", individualQueries);
                    string sqlQueryForSum = "SELECT SUM (Counts.Count) FROM (" + sqlQuery + ") as Counts";
                    unSyncedCount = conn.ExecuteScalar<int>(sqlQueryForSum); 
                }
            }
            catch (Exception e)
            {
                Telemetry.TrackException("MigrateToLatest.GetUnSyncedCount", e);
            }

            return unSyncedCount;
        }

        /// <summary>
        /// Rolls back to the highest migration below the latest, then migrates up to the latest
        /// again, each step on its own connection against whichever file is active. At least one
        /// migration older than the latest must exist; otherwise Max over an empty sequence throws
        /// InvalidOperationException.
        /// </summary>
        public void RerunCurrentMigration()
        {
            using (var conn = new SQLiteConnection(GetActiveDatabasePath(), true))
            {
                var migrator = GetMigrator(conn);
                var lastMigration = migrator.LatestMigration;
                // Example: with migrations 1, 2 and 5, lastMigration is 5 and lastVersion is 2, so
                // MigrateTo(2) runs only the down step of 5.
                long lastVersion = migrator.Migrations.Where(m => m.Version < lastMigration.Version).Max(m => m.Version);
                migrator.MigrateTo(lastVersion); // undo last migration
            }
            // A fresh connection and migrator, so the second step reads the version that the
            // rollback just wrote.
            using (var conn = new SQLiteConnection(GetActiveDatabasePath(), true))
            {
                var migrator = GetMigrator(conn);
                migrator.MigrateToLatest(); // redo last migration
            }
        }

        public async Task DeleteExistingDatabase()
        {
            await DeleteDatabases().ConfigureAwait(false);
        }

        /// <summary>
        /// Resets sqlite-net's pool with up to three immediate tries and continues even if all of
        /// them fail. It then clears the Microsoft.Data.Sqlite pools and deletes files from
        /// GetDatabaseFolder. In demo mode only the demo file is deleted; otherwise every .db3 in
        /// the folder goes, including the demo file and other users' files. Each deletion is tried
        /// separately and nothing is thrown.
        /// </summary>
        private async Task DeleteDatabases()
        {
            bool succeeded = false;
            int retries = 0;
            // Stops after the first successful reset, with no delay between tries.
            while (retries < 3 && !succeeded)
            {
                try
                {
                    SQLiteAsyncConnection.ResetPool();
                    succeeded = true;
                }
                catch (Exception ex)
                {
                    Logger.Log($"Exception while trying to reset connection pool: {ex}");

                }
                retries++;
            }

            var dbPath = GetDatabaseFolder();
            var dbFolder = await FileSystem.Current.GetFolderFromPathAsync(dbPath).ConfigureAwait(false);

            // A missing folder means there is nothing to delete, so the method returns without an
            // error.
            if (dbFolder == null)
            {
                Logger.Log("Invalid path for databases " + dbPath);
                return;
            }

            // A null file list is treated as empty.
            var files = await dbFolder.GetFilesAsync().ConfigureAwait(false)
                ?? new List<IFile>();

            // This is a deferred LINQ query: the mode check and name test run while the foreach
            // enumerates, which happens after the pools are cleared.
            var filesToRemove = files.Where(x => _appSettingService.AppInDemoMode ? x.Name == DemoDatabaseFileName : x.Name.EndsWith(".db3"));
            // Pooled read-only connections would otherwise go on reading the deleted files.
            SqliteConnection.ClearAllPools();
            foreach (var dbFile in filesToRemove)
            {
                try
                {
                    await dbFile.DeleteAsync().ConfigureAwait(false);
                    Logger.Log("Successfully deleted the database with name " + dbFile.Name);
                }
                catch (Exception ex)
                {
                    Logger.Log($"Exception while trying to delete database {dbFile?.Name}: {ex}");
                }
            }
        }

        /// <summary>
        /// Order matters: deletion must finish first so that initialization finds no file and
        /// builds a new one, empty for a user or freshly filled in demo mode.
        /// </summary>
        public async Task ResetToEmptyDatabase()
        {
            await DeleteExistingDatabase().ConfigureAwait(false);
            await InitializeDatabaseAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the version recorded in the active file through the migrator. The connection opens
        /// with sqlite-net's default flags, not the explicit ones MigrateToLatest uses.
        /// </summary>
        public long GetCurrentVersion()
        {
            var databasePath = GetActiveDatabasePath();
            long currentMigration;

            // build sqlite connect string with required flags actually used by the connection
            using (var conn = new SQLiteConnection(databasePath, true))
            {
                var migrator = GetMigrator(conn);
                currentMigration = migrator.CurrentMigration.Version;
            }
            return currentMigration;
        }

        /// <summary>
        /// Returns the most recently applied SchemaVersion row by AppliedOn, or null when the table
        /// has no rows.
        /// </summary>
        public SchemaVersion GetAppliedSchemaVersion()
        {
            var databasePath = GetActiveDatabasePath();

            using (var conn = new SQLiteConnection(databasePath, true))
            {
                var migrator = GetMigrator(conn);
                // Query returns every row, so the sort by AppliedOn happens in memory afterwards.
                var appliedVersion = conn.Query<SchemaVersion>("SELECT * FROM SchemaVersion").OrderByDescending(x => x.AppliedOn).FirstOrDefault();
                return appliedVersion;
            }
        }

        /// <summary>
        /// Exports the tables listed in WriteRecordsToFiles into a local folder named
        /// yyyyMMdd_SessionData and returns its path. ReplaceExisting makes a second export on the
        /// same day replace the earlier folder, which also lets each per-table file be created with
        /// FailIfExists. The active file must exist, since the export goes through the shared
        /// connection from GetDbConnectionAsync.
        /// </summary>
        public async Task<string> SaveAllRecordsToFiles()
        {
            //save a folder with the trimmed date to the storage path.
            var today = DateTime.Today.ToString("yyyyMMdd");
            // yyyyMMdd gives eight digits, year first, so the export folders sort by day.
            var folderName = $@"{today}_SessionData";
            var dataFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync(folderName, CreationCollisionOption.ReplaceExisting).ConfigureAwait(false);

            // Uses the cached async connection rather than opening its own, so the export reads
            // through the same connection as normal app reads.
            var conn = await GetDbConnectionAsync(CancellationToken.None).ConfigureAwait(false);
            await WriteRecordsToFiles(conn, dataFolder).ConfigureAwait(false);

            return dataFolder.Path;
        }

        /// <summary>
        /// Builds a migrator over the given connection from all migrations found in this assembly.
        /// Load reads the file's current version, so CurrentMigration and LatestMigration can be
        /// used as soon as it returns. A new migrator is built on each call and nothing is cached
        /// between connections.
        /// </summary>
        protected SimpleMigrator<SQLiteConnection, SQLiteNetMigration> GetMigrator(SQLiteConnection connection)
        {
            var provider = new SQLiteNetDatabaseProvider(connection);
            var migrator = new SimpleMigrator<SQLiteConnection, SQLiteNetMigration>(typeof(LocalDatabase).GetTypeInfo().Assembly, provider);
            migrator.Load();
            return migrator;
        }

        /// <summary>
        /// Uses the same wait-for-file loop as GetDbConnectionAsync, but returns a new
        /// Microsoft.Data.Sqlite connection in read-only mode instead of the shared one. The
        /// connection is created but not opened; the caller opens and disposes it. Returns null
        /// when there is no path or the file never appears.
        /// </summary>
        public async Task<SqliteConnection> GetReadOnlyMicrosoftDataSqliteConnection(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            IFile databaseExists = null;
            var retryCount = 0;
            string databasePath;

            do //retry logic to handle any initial delay in DB being fully created
            {
                // Example: if the file stays absent, it is checked at attempts 0, 1 and 2 with a
                // one-second wait before the second and third, about two seconds in all.
                // Cancellation during a wait surfaces as a TaskCanceledException.
                if (retryCount > 0)
                {
                    await Task.Delay(1000, token).ConfigureAwait(false);
                }

                databasePath = GetActiveDatabasePath();
                if (!string.IsNullOrEmpty(databasePath))
                {
                    databaseExists = await FileSystem.Current.GetFileFromPathAsync(databasePath, token).ConfigureAwait(false);
                }
                else
                {
                    Logger.Log("Attempted to create connection to a database with an invalid name");
                    Telemetry.TrackException("GetDbConnectionAsync", new Exception("Attempted to create connection to a database with an invalid name"));
                    // With no path, 999 becomes 1000 after the increment below, so the loop ends
                    // at once without waiting; databaseExists stays null and the method returns
                    // null.
                    retryCount = 999;
                }
                retryCount++;

            } while (retryCount < 3 && databaseExists == null); //3 tries

            if (databaseExists != null)
            {
                // ReadOnly mode makes writes through this connection fail and keeps a missing file
                // from being created.
                var connectionStringBuilder = new SqliteConnectionStringBuilder
                {
                    DataSource = databasePath,
                    Mode = SqliteOpenMode.ReadOnly
                };

                return new SqliteConnection(connectionStringBuilder.ConnectionString);
            }

            return null;
        }
        /// <summary>
        /// Waits up to about two seconds for the active file, then returns the shared cached
        /// connection for it, or null when there is no path or the file never appeared. Every
        /// caller for the same file receives the same instance, so closing it affects all of them.
        /// </summary>
        public async Task<SQLiteAsyncConnection> GetDbConnectionAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            IFile databaseExists = null;
            var retryCount = 0;
            string databasePath;

            do //retry logic to handle any initial delay in DB being fully created
            {
                if (retryCount > 0)
                {
                    await Task.Delay(1000, token).ConfigureAwait(false);
                }

                databasePath = GetActiveDatabasePath();
                if(!String.IsNullOrEmpty(databasePath))
                {
                    databaseExists = await FileSystem.Current.GetFileFromPathAsync(databasePath, token).ConfigureAwait(false);
                }
                else
                {
                    Logger.Log("Attempted to create connection to a database with an invalid name");
                    Telemetry.TrackException("GetDbConnectionAsync", new Exception("Attempted to create connection to a database with an invalid name"));
                    // The same 999 sentinel as the read-only variant: it skips any further
                    // attempts and delays.
                    retryCount = 999;
                }
                retryCount++;

            } while (retryCount < 3 && databaseExists == null); //3 tries

            // GetAsyncConnection is reached from here only after the file was seen, so no cached
            // connection is built for an absent file.
            return databaseExists != null ? await GetAsyncConnection(databasePath) : null;
        }

        /// <summary>
        /// Chooses the demo or user cache by whether the path contains the demo file name and
        /// creates the connection on first use. In the user cache, a different path (another
        /// signed-in user) closes the old connection before opening one on the new path, so at most
        /// one user connection exists at a time. Dates are stored as ticks, matching the
        /// synchronous connections.
        /// </summary>
        private async Task<SQLiteAsyncConnection> GetAsyncConnection(string databasePath)
        {
            // Awaited before the try, so the Release in finally runs only once the permit is
            // actually held.
            await dbLock.WaitAsync();
            SQLiteAsyncConnection conn;
            try
            {
                // This is a substring test, so any path containing the demo name counts as demo,
                // not only the exact demo path.
                bool isDemoDB = databasePath.Contains(DemoDatabaseFileName);
                if (isDemoDB)
                {
                    if(DemoAsyncConnection == null)
                        DemoAsyncConnection = new SQLiteAsyncConnection(databasePath, storeDateTimeAsTicks: true);

                    conn = DemoAsyncConnection;
                }
                else
                {
                    if(AsyncConnection == null)
                    {
                        AsyncConnection = new SQLiteAsyncConnection(databasePath, storeDateTimeAsTicks: true);
                    }
                    else if (AsyncConnection.DatabasePath != databasePath)
                    {
                        // Closed before it is replaced, so the previous user's file is not left
                        // open next to the new one.
                        await AsyncConnection.CloseAsync();
                        AsyncConnection = new SQLiteAsyncConnection(databasePath, storeDateTimeAsTicks: true);
                    }
                    conn = AsyncConnection;
                }
            }
            finally
            {
                dbLock.Release();
            }

            return conn;
        }

        /// <summary>
        /// The table list for new files; order only sets creation order, since each table is
        /// created independently. A new model needs adding here and in a migration for existing
        /// files. If it needs demo data or export, add it to PopulateDemoData and
        /// WriteRecordsToFiles as well.
        /// </summary>
        protected void CreateTables(SQLiteConnection conn)
        {
            conn.CreateTable<ActivityLog>();
            conn.CreateTable<ActivityLogProperty>();
            conn.CreateTable<Attachment>();
            conn.CreateTable<BackendVersion>();
            conn.CreateTable<ChangeLog>();
            conn.CreateTable<Comment>();
            conn.CreateTable<Company>();
            conn.CreateTable<Contact>();
            conn.CreateTable<CustomAnnotation>();
            conn.CreateTable<DailyLog>();
            conn.CreateTable<DailyLogActivity>();
            conn.CreateTable<DailyLogCallLog>();
            conn.CreateTable<DailyLogCapturedWeather>();
            conn.CreateTable<DailyLogCapturedWeatherSettings>();
            conn.CreateTable<DailyLogCapturedWeatherSummary>();
            conn.CreateTable<DailyLogProjectSettings>();
            conn.CreateTable<DailyLogSectionUse>();
            conn.CreateTable<DailyLogWeather>();
            conn.CreateTable<DailyLogEquipment>();
            conn.CreateTable<DailyLogNote>();
            conn.CreateTable<DailyLogWork>();
            conn.CreateTable<Document>();
            conn.CreateTable<DocumentType>();
            conn.CreateTable<DocumentVersion>();
            conn.CreateTable<Drawing>();
            conn.CreateTable<DrawingBlob>();
            conn.CreateTable<DrawingItem>();
            conn.CreateTable<DrawingDiscipline>();
            conn.CreateTable<DrawingSet>();
            conn.CreateTable<DrawingRevision>();
            conn.CreateTable<DrawingVersion>();
            conn.CreateTable<DrawingProjectSettings>();
            conn.CreateTable<DrawingArea>();
            conn.CreateTable<Enterprise>();
            conn.CreateTable<EnterpriseFeature>();
            conn.CreateTable<Equipment>();
            conn.CreateTable<FolderContentItem>();
            conn.CreateTable<FolderMetaData>();
            conn.CreateTable<Organization>();
            conn.CreateTable<Participant>();
            conn.CreateTable<Project>();
            conn.CreateTable<ProjectContact>();
            conn.CreateTable<Response>();
            conn.CreateTable<Rfi>();
            conn.CreateTable<RfiProjectSettings>();
            conn.CreateTable<SpecSection>();
            conn.CreateTable<StatusCode>();
            conn.CreateTable<SyncInfo>();
            conn.CreateTable<TeamError>();
            conn.CreateTable<WeatherCaptureTime>();
            conn.CreateTable<WorkItem>();
            conn.CreateTable<WorkItemProperty>();
            conn.CreateTable<WorkflowActionUpdate>();
            conn.CreateTable<WorkflowActionUpdateParticipant>();
            conn.CreateTable<ProjectAddress>();
            conn.CreateTable<ProjectPhoneNumber>();
            conn.CreateTable<RecentRecord>();
            conn.CreateTable<RfiAdditionalResponder>();
            conn.CreateTable<ContactPhoneNumber>();
            conn.CreateTable<Submittal>();
            conn.CreateTable<SubmittalProjectSettings>();
            conn.CreateTable<CustomResourceString>();
            conn.CreateTable<AdditionalReviewer>();
            conn.CreateTable<AdditionalApprover>();
            conn.CreateTable<RelatedRecord>();
            conn.CreateTable<ProjectSettings>();
            conn.CreateTable<ListFilter>();
            conn.CreateTable<Issue>();
            conn.CreateTable<IssueProjectSettings>();
            conn.CreateTable<UserByDocumentType>();
            conn.CreateTable<RoleByDocumentType>();
            conn.CreateTable<ProjectEntityMetrics>();
            conn.CreateTable<ProjectEntitySubMetrics>();
            conn.CreateTable<DistributionGroup>();
            conn.CreateTable<DistributionGroupMember>();
            conn.CreateTable<Profile>();
            conn.CreateTable<GeneratePdfSession>();
            conn.CreateTable<Bulletin>();
            conn.CreateTable<SubmittalWorkflowAction>();
            conn.CreateTable<Package>();
            conn.CreateTable<Form>();
            conn.CreateTable<FormTemplate>();
            conn.CreateTable<FormElement>();
            conn.CreateTable<FormElementAttachment>();
            conn.CreateTable<FormElementLookupListItem>();
            conn.CreateTable<TemplateFormElement>();
            conn.CreateTable<TemplateFormElementAttachment>();
            conn.CreateTable<Photo>();
            conn.CreateTable<Album>();
            conn.CreateTable<AlbumContent>();
            conn.CreateTable<Tag>();
            conn.CreateTable<PCOView>();
            conn.CreateTable<PCO>();
            conn.CreateTable<PCOItem>();
            conn.CreateTable<PCOTotal>();
            conn.CreateTable<PCOMarkup>();
            conn.CreateTable<PCOCost>();
            conn.CreateTable<PCOAddOn>();
            conn.CreateTable<Relationship>();
            conn.CreateTable<FormElementComment>();
            conn.CreateTable<Thumbnail>();
            conn.CreateTable<PCOLookup>();
            conn.CreateTable<PCOLookupPhase>();
            conn.CreateTable<PCOLookupCostType>();
            conn.CreateTable<PCOLookupAddOn>();
            conn.CreateTable<PCOLookupPurchaseOrder>();
            conn.CreateTable<PCOLookupPurchaseOrderItem>();
            conn.CreateTable<PCOLookupSubcontract>();
            conn.CreateTable<PCOLookupSubcontractItem>();
            conn.CreateTable<GuidLookup>();
            conn.CreateTable<PCOProjectSettings>();
            conn.CreateTable<PCOComment>();
            conn.CreateTable<PCOHistory>();
            conn.CreateTable<BannerMessage>();
        }

        /// <summary>
        /// Clears and refills each listed table from its embedded JSON resource, one type at a time
        /// on the given connection. A type missing from this list keeps whatever rows it had.
        /// </summary>
        private void PopulateDemoData(SQLiteConnection conn)
        {
            PopulateDataFromFile<ActivityLog>(conn);
            PopulateDataFromFile<ActivityLogProperty>(conn);
            PopulateDataFromFile<Attachment>(conn);
            PopulateDataFromFile<BackendVersion>(conn);
            PopulateDataFromFile<ChangeLog>(conn);
            PopulateDataFromFile<Comment>(conn);
            PopulateDataFromFile<Company>(conn);
            PopulateDataFromFile<Contact>(conn);
            PopulateDataFromFile<CustomAnnotation>(conn);
            PopulateDataFromFile<DailyLog>(conn);
            PopulateDataFromFile<DailyLogActivity>(conn);
            PopulateDataFromFile<DailyLogCallLog>(conn);
            PopulateDataFromFile<DailyLogCapturedWeather>(conn);
            PopulateDataFromFile<DailyLogCapturedWeatherSettings>(conn);
            PopulateDataFromFile<DailyLogCapturedWeatherSummary>(conn);
            PopulateDataFromFile<DailyLogProjectSettings>(conn);
            PopulateDataFromFile<DailyLogSectionUse>(conn);
            PopulateDataFromFile<DailyLogWeather>(conn);
            PopulateDataFromFile<DailyLogEquipment>(conn);
            PopulateDataFromFile<DailyLogNote>(conn);
            PopulateDataFromFile<DailyLogWork>(conn);
            PopulateDataFromFile<Document>(conn);
            PopulateDataFromFile<DocumentType>(conn);
            PopulateDataFromFile<DocumentVersion>(conn);
            PopulateDataFromFile<Drawing>(conn);
            PopulateDataFromFile<DrawingBlob>(conn);
            PopulateDataFromFile<DrawingItem>(conn);
            PopulateDataFromFile<DrawingDiscipline>(conn);
            PopulateDataFromFile<DrawingSet>(conn);
            PopulateDataFromFile<DrawingRevision>(conn);
            PopulateDataFromFile<DrawingVersion>(conn);
            PopulateDataFromFile<DrawingProjectSettings>(conn);
            PopulateDataFromFile<DrawingArea>(conn);
            PopulateDataFromFile<Enterprise>(conn);
            PopulateDataFromFile<EnterpriseFeature>(conn);
            PopulateDataFromFile<Equipment>(conn);
            PopulateDataFromFile<FolderContentItem>(conn);
            PopulateDataFromFile<FolderMetaData>(conn);
            PopulateDataFromFile<Organization>(conn);
            PopulateDataFromFile<Participant>(conn);
            PopulateDataFromFile<Project>(conn);
            PopulateDataFromFile<ProjectContact>(conn);
            PopulateDataFromFile<Response>(conn);
            PopulateDataFromFile<Rfi>(conn);
            PopulateDataFromFile<RfiProjectSettings>(conn);
            PopulateDataFromFile<SpecSection>(conn);
            PopulateDataFromFile<StatusCode>(conn);
            PopulateDataFromFile<SyncInfo>(conn);
            PopulateDataFromFile<TeamError>(conn);
            PopulateDataFromFile<WeatherCaptureTime>(conn);
            PopulateDataFromFile<WorkItem>(conn);
            PopulateDataFromFile<WorkItemProperty>(conn);
            PopulateDataFromFile<WorkflowActionUpdate>(conn);
            PopulateDataFromFile<WorkflowActionUpdateParticipant>(conn);
            PopulateDataFromFile<ProjectAddress>(conn);
            PopulateDataFromFile<ProjectPhoneNumber>(conn);
            PopulateDataFromFile<RecentRecord>(conn);
            PopulateDataFromFile<RfiAdditionalResponder>(conn);
            PopulateDataFromFile<ContactPhoneNumber>(conn);
            PopulateDataFromFile<Submittal>(conn);
            PopulateDataFromFile<SubmittalProjectSettings>(conn);
            PopulateDataFromFile<CustomResourceString>(conn);
            PopulateDataFromFile<AdditionalReviewer>(conn);
            PopulateDataFromFile<AdditionalApprover>(conn);
            PopulateDataFromFile<RelatedRecord>(conn);
            PopulateDataFromFile<ProjectSettings>(conn);
            PopulateDataFromFile<ListFilter>(conn);
            PopulateDataFromFile<Issue>(conn);
            PopulateDataFromFile<IssueProjectSettings>(conn);
            PopulateDataFromFile<UserByDocumentType>(conn);
            PopulateDataFromFile<RoleByDocumentType>(conn);
            PopulateDataFromFile<ProjectEntityMetrics>(conn);
            PopulateDataFromFile<ProjectEntitySubMetrics>(conn);
            PopulateDataFromFile<DistributionGroup>(conn);
            PopulateDataFromFile<DistributionGroupMember>(conn);
            PopulateDataFromFile<Profile>(conn);
            PopulateDataFromFile<GeneratePdfSession>(conn);
            PopulateDataFromFile<Bulletin>(conn);
            PopulateDataFromFile<SubmittalWorkflowAction>(conn);
            PopulateDataFromFile<Package>(conn);
            PopulateDataFromFile<Form>(conn);
            PopulateDataFromFile<FormElement>(conn);
            PopulateDataFromFile<FormElementAttachment>(conn);
            PopulateDataFromFile<FormElementComment>(conn);
            PopulateDataFromFile<FormElementLookupListItem>(conn);
            PopulateDataFromFile<FormTemplate>(conn);
            PopulateDataFromFile<TemplateFormElement>(conn);
            PopulateDataFromFile<TemplateFormElementAttachment>(conn);
            PopulateDataFromFile<Photo>(conn);
            PopulateDataFromFile<Album>(conn);
            PopulateDataFromFile<AlbumContent>(conn);
            PopulateDataFromFile<Tag>(conn);
            PopulateDataFromFile<Relationship>(conn);
            PopulateDataFromFile<PCO>(conn);
            PopulateDataFromFile<PCOAddOn>(conn);
            PopulateDataFromFile<PCOComment>(conn);
            PopulateDataFromFile<PCOCost>(conn);
            PopulateDataFromFile<PCOItem>(conn);
            PopulateDataFromFile<PCOLookup>(conn);
            PopulateDataFromFile<PCOLookupAddOn>(conn);
            PopulateDataFromFile<PCOLookupCostType>(conn);
            PopulateDataFromFile<PCOLookupPhase>(conn);
            PopulateDataFromFile<PCOLookupPurchaseOrder>(conn);
            PopulateDataFromFile<PCOLookupPurchaseOrderItem>(conn);
            PopulateDataFromFile<PCOLookupSubcontract>(conn);
            PopulateDataFromFile<PCOLookupSubcontractItem>(conn);
            PopulateDataFromFile<PCOMarkup>(conn);
            PopulateDataFromFile<PCOProjectSettings>(conn);
            PopulateDataFromFile<PCOTotal>(conn);
            PopulateDataFromFile<PCOView>(conn);
        }

        /// <summary>
        /// Exports table by table, in sequence, over one shared connection. Each table becomes its
        /// own file named by the type's full name, the same pattern PopulateDataFromFile expects
        /// after its resource prefix. A table not listed here is not exported.
        /// </summary>
        private async Task WriteRecordsToFiles(SQLiteAsyncConnection conn, IFolder destinationFolder)
        {
            await WriteRecordsToFile<ActivityLog>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ActivityLogProperty>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Attachment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<BackendVersion>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ChangeLog>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Comment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Company>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Contact>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<CustomAnnotation>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLog>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogActivity>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogCallLog>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogCapturedWeather>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogCapturedWeatherSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogCapturedWeatherSummary>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogSectionUse>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogWeather>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogEquipment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogNote>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DailyLogWork>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Document>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DocumentType>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DocumentVersion>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Drawing>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingBlob>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingItem>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingDiscipline>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingSet>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingRevision>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingVersion>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DrawingArea>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Enterprise>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<EnterpriseFeature>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Equipment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FolderContentItem>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FolderMetaData>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Organization>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Participant>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Project>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectContact>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Response>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Rfi>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<RfiProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<SpecSection>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<StatusCode>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<SyncInfo>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<TeamError>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<WeatherCaptureTime>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<WorkItem>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<WorkItemProperty>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<WorkflowActionUpdate>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<WorkflowActionUpdateParticipant>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectAddress>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectPhoneNumber>(conn, destinationFolder).ConfigureAwait(false);  
            await WriteRecordsToFile<RecentRecord>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<RfiAdditionalResponder>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ContactPhoneNumber>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Submittal>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<SubmittalProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<CustomResourceString>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<AdditionalReviewer>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<AdditionalApprover>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<RelatedRecord>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ListFilter>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Issue>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<IssueProjectSettings>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<UserByDocumentType>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<RoleByDocumentType>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectEntityMetrics>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<ProjectEntitySubMetrics>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DistributionGroup>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<DistributionGroupMember>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Profile>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<GeneratePdfSession>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Bulletin>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<SubmittalWorkflowAction>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Package>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Form>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FormElement>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FormElementAttachment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FormElementComment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FormElementLookupListItem>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<FormTemplate>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<TemplateFormElement>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<TemplateFormElementAttachment>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Photo>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Album>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<AlbumContent>(conn, destinationFolder).ConfigureAwait(false);
            await WriteRecordsToFile<Tag>(conn, destinationFolder).ConfigureAwait(false);
        }

        /// <summary>
        /// The resource name is the prefix, then typeof(TModel)'s full name with its namespace,
        /// then .json, so renaming or moving a model type changes the resource it looks for.
        /// DeleteAll runs before any insert and runs even when no records were read, so rows are
        /// replaced, never merged.
        /// </summary>
        private void PopulateDataFromFile<TModel>(SQLiteConnection connection) where TModel : new()
        {
            var sourceFile = $"Field.Mobile.DatabaseModule.DemoModeJson.{typeof(TModel)}.json";
            var jsonText = ReadJsonFromFile(sourceFile);
            var records = JsonConvert.DeserializeObject<List<TModel>>(jsonText);

            connection.DeleteAll<TModel>();
            // When nothing deserialises into a list, the insert is skipped and the table stays
            // empty after the DeleteAll above.
            if (records != null)
            {
                // sqlite-net's InsertAll runs inside one transaction by default, so a failing row
                // rolls back all of this table's inserts.
                connection.InsertAll(records, typeof(TModel));
            }
        }

        /// <summary>
        /// Reads the whole table into memory, serialises it as one JSON array and writes it to a
        /// new file. FailIfExists makes a second write for the same type in the same folder throw.
        /// </summary>
        private async Task WriteRecordsToFile<TModel>(SQLiteAsyncConnection connection, IFolder destinationFolder) where TModel : new()
        {
            var records = await connection.Table<TModel>().ToListAsync();
            var serializedRecords = JsonConvert.SerializeObject(records);
            var file = await destinationFolder.CreateFileAsync($"{typeof(TModel)}.json", CreationCollisionOption.FailIfExists).ConfigureAwait(false);
            await file.WriteAllTextAsync(serializedRecords).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up a resource embedded in this assembly by its exact name. A missing resource
        /// returns an empty string instead of throwing.
        /// </summary>
        private string ReadJsonFromFile(string fileName)
        {
            var assembly = typeof(LocalDatabase).GetTypeInfo().Assembly;
            var stream = assembly.GetManifestResourceStream(fileName);

            if (stream == null)
                return string.Empty;

            string text;
            // Disposing the reader also disposes the resource stream.
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }

            return text;
        }

        /// <summary>
        /// Deletes the SchemaVersion row with the highest Id, so the next migrator load reports the
        /// previous version as current. The file opens ReadWrite without Create, so a missing file
        /// fails instead of being created. All errors are swallowed so that this cleanup cannot
        /// replace the exception already being handled.
        /// </summary>
        private void RemoveLatestSchemaVersion(string databasePath)
        {
            try
            {
                using (var conn = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite, true))
                {
                    var latest = conn.Table<SchemaVersion>().OrderByDescending(x => x.Id).FirstOrDefault();
                    if (latest != null)
                    {
                        conn.Table<SchemaVersion>().Delete(r => r.Id == latest.Id);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes both cached connections under dbLock, then, on a pool thread, disposes their
        /// underlying connections, nulls the fields and forces a collection with finalizers. Native
        /// SQLite objects are therefore released before the lock is dropped, and the next
        /// GetAsyncConnection builds fresh connections.
        /// </summary>
        public async Task DisposeConnections()
        {
            await dbLock.WaitAsync();
            try
            {
                if(AsyncConnection != null)
                {
                    await AsyncConnection.CloseAsync();
                }

                if(DemoAsyncConnection != null)
                {
                    await DemoAsyncConnection.CloseAsync();
                }

                //dispose any unmanaged SQLite objects
                await Task.Factory.StartNew(() =>
                {
                    // GetConnection returns the synchronous connection that the async wrapper used
                    // underneath.
                    AsyncConnection?.GetConnection().Dispose();
                    DemoAsyncConnection?.GetConnection().Dispose();
                    AsyncConnection = null;
                    DemoAsyncConnection = null;
                    // Collect followed by WaitForPendingFinalizers makes unreachable objects
                    // holding native handles finalize before the task completes.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                });
            }
            finally
            {
                dbLock.Release();
            }
        }
    }
}
