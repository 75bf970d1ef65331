// Stands in for SimpleMigrations (SimpleMigrator, MigrationAttribute, IMigration and the database
// provider), which is not served here: a real runner that finds the migration classes of an
// assembly, runs their Up (or Down) in version order, and records each version reached in the
// database through its provider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SimpleMigrations
{
    /// <summary>
    /// Marks a migration class with its version (unique and ascending) and a description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class MigrationAttribute : Attribute
    {
        public MigrationAttribute(long version, string description = null)
        {
            Version = version;
            Description = description;
        }

        public long Version { get; }

        public string Description { get; }
    }

    public interface IMigration<TConnection>
    {
        /// <summary>
        /// Runs Up, or Down when up is false, on the connection.
        /// </summary>
        void RunMigration(TConnection connection, bool up);
    }

    /// <summary>
    /// Keeps the applied version in the database.
    /// </summary>
    public interface IDatabaseProvider<TConnection>
    {
        TConnection Connection { get; }

        /// <summary>
        /// Creates the version table when missing; 0 when no version is recorded.
        /// </summary>
        long EnsureCreatedAndGetCurrentVersion();

        /// <summary>
        /// Runs the step and records the version it reaches as one transaction.
        /// </summary>
        void RunAndRecordVersion(Action step, long newVersion, string description);
    }

    public class MigrationData
    {
        public MigrationData(long version, string description, TypeInfo typeInfo)
        {
            Version = version;
            Description = description;
            TypeInfo = typeInfo;
        }

        public long Version { get; }

        public string Description { get; }

        /// <summary>
        /// Null for version 0, the empty schema.
        /// </summary>
        public TypeInfo TypeInfo { get; }
    }

    /// <summary>
    /// Its Source is "Migration", the mark that callers test for.
    /// </summary>
    public class MigrationException : Exception
    {
        public MigrationException(string message) : base(message)
        {
            Source = "Migration";
        }
    }

    public class SimpleMigrator<TConnection, TMigrationBase>
        where TMigrationBase : IMigration<TConnection>
    {
        static readonly MigrationData EmptySchema = new MigrationData(0, "Empty Schema", null);

        readonly Assembly migrationsAssembly;
        readonly IDatabaseProvider<TConnection> databaseProvider;

        public SimpleMigrator(Assembly migrationsAssembly, IDatabaseProvider<TConnection> databaseProvider)
        {
            this.migrationsAssembly = migrationsAssembly;
            this.databaseProvider = databaseProvider;
        }

        /// <summary>
        /// In ascending version order.
        /// </summary>
        public IReadOnlyList<MigrationData> Migrations { get; private set; }

        public MigrationData CurrentMigration { get; private set; }

        public MigrationData LatestMigration { get; private set; }

        /// <summary>
        /// Finds the migrations (public or not) and reads the database's version, which must be 0
        /// or one of them.
        /// </summary>
        public void Load()
        {
            var migrations = migrationsAssembly.DefinedTypes
                .Where(type => !type.IsAbstract && typeof(TMigrationBase).GetTypeInfo().IsAssignableFrom(type))
                .Select(type => (type, attribute: type.GetCustomAttribute<MigrationAttribute>()))
                .Where(found => found.attribute != null)
                .Select(found => new MigrationData(found.attribute.Version, found.attribute.Description ?? found.type.Name, found.type))
                .OrderBy(migration => migration.Version)
                .ToList();
            var repeated = migrations.GroupBy(migration => migration.Version).FirstOrDefault(group => group.Count() > 1);
            if (repeated != null)
            {
                throw new MigrationException($"More than one migration has version {repeated.Key}: {string.Join(", ", repeated.Select(m => m.TypeInfo.Name))}");
            }
            if (migrations.Any(migration => migration.Version <= 0))
            {
                throw new MigrationException("Migration versions must be greater than 0");
            }

            Migrations = migrations;
            LatestMigration = migrations.LastOrDefault() ?? EmptySchema;
            CurrentMigration = Find(databaseProvider.EnsureCreatedAndGetCurrentVersion());
        }

        public void MigrateToLatest()
        {
            MigrateTo(LatestMigration.Version);
        }

        /// <summary>
        /// Upwards, runs Up of each migration above the current version up to the target, oldest
        /// first; downwards, runs Down of each migration above the target, newest first. Each step
        /// is recorded as it completes, so a failing step leaves the version of the last one done.
        /// </summary>
        public void MigrateTo(long newVersion)
        {
            var target = Find(newVersion);
            if (target.Version > CurrentMigration.Version)
            {
                foreach (var migration in Migrations.Where(m => m.Version > CurrentMigration.Version && m.Version <= target.Version).ToList())
                {
                    Run(migration, true, migration);
                }
            }
            else
            {
                foreach (var migration in Migrations.Where(m => m.Version > target.Version && m.Version <= CurrentMigration.Version).Reverse().ToList())
                {
                    Run(migration, false, Migrations.LastOrDefault(m => m.Version < migration.Version) ?? EmptySchema);
                }
            }
        }

        /// <summary>
        /// Records the version as applied without running any migration, for a database whose
        /// tables were built at that version; only a database with no version yet can be baselined.
        /// </summary>
        public void Baseline(long version)
        {
            if (CurrentMigration.Version != 0)
            {
                throw new InvalidOperationException($"Cannot baseline a database that is already at version {CurrentMigration.Version}");
            }
            var baseline = Find(version);
            databaseProvider.RunAndRecordVersion(() => { }, baseline.Version, baseline.Description);
            CurrentMigration = baseline;
        }

        void Run(MigrationData migration, bool up, MigrationData reached)
        {
            var instance = (TMigrationBase)Activator.CreateInstance(migration.TypeInfo.AsType(), true);
            databaseProvider.RunAndRecordVersion(() => instance.RunMigration(databaseProvider.Connection, up), reached.Version, reached.Description);
            CurrentMigration = reached;
        }

        MigrationData Find(long version)
        {
            if (version == 0)
            {
                return EmptySchema;
            }
            return Migrations.FirstOrDefault(migration => migration.Version == version)
                ?? throw new MigrationException($"Unable to find a migration with version {version}");
        }
    }
}
