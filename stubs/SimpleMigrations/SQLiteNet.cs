// Stands in for the SQLite-net parts of SimpleMigrations (SQLiteNetMigration,
// SQLiteNetDatabaseProvider), which are not served here: migrations run on a sqlite-net
// SQLiteConnection, and the versions reached are rows of its SchemaVersion table (Id, Version,
// AppliedOn, Description), the newest row by Id being the current version.
using System;
using System.Linq;
using SQLite;

namespace SimpleMigrations
{
    /// <summary>
    /// The base class of a migration run on a sqlite-net connection.
    /// </summary>
    public abstract class SQLiteNetMigration : IMigration<SQLiteConnection>
    {
        protected SQLiteConnection Connection { get; private set; }

        /// <summary>
        /// Where a migration may write what it skipped; unset (null) unless a runner gives one.
        /// </summary>
        protected IMigrationLogger Logger { get; set; }

        public abstract void Up();

        public abstract void Down();

        /// <summary>
        /// Runs one SQL statement on the migration's connection.
        /// </summary>
        protected void Execute(string sql)
        {
            Connection.Execute(sql);
        }

        void IMigration<SQLiteConnection>.RunMigration(SQLiteConnection connection, bool up)
        {
            Connection = connection;
            if (up)
            {
                Up();
            }
            else
            {
                Down();
            }
        }
    }

    public interface IMigrationLogger
    {
        void Info(string message);
    }

    public class SQLiteNetDatabaseProvider : IDatabaseProvider<SQLiteConnection>
    {
        public SQLiteNetDatabaseProvider(SQLiteConnection connection)
        {
            Connection = connection;
        }

        public SQLiteConnection Connection { get; }

        public long EnsureCreatedAndGetCurrentVersion()
        {
            Connection.CreateTable<SchemaVersionRow>();
            return Connection.Table<SchemaVersionRow>().OrderByDescending(row => row.Id).FirstOrDefault()?.Version ?? 0;
        }

        /// <summary>
        /// A failing step rolls back with its row, so the version stays that of the last step done.
        /// </summary>
        public void RunAndRecordVersion(Action step, long newVersion, string description)
        {
            Connection.RunInTransaction(() =>
            {
                step();
                Connection.Insert(new SchemaVersionRow { Version = newVersion, AppliedOn = DateTime.Now, Description = description });
            });
        }

        [Table("SchemaVersion")]
        class SchemaVersionRow
        {
            [PrimaryKey]
            [AutoIncrement]
            public int Id { get; set; }

            public long Version { get; set; }

            public DateTime AppliedOn { get; set; }

            public string Description { get; set; }
        }
    }
}
