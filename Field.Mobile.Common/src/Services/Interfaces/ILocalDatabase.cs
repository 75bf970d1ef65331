/*
 * Declares local database control: version and schema info, a sqlite-net async connection and a
 * read-only Microsoft.Data.Sqlite connection, initialization, reset, deletion, dumping records to
 * files, table recreation, and disposing connections.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Sync;
using Field.Models;
using Microsoft.Data.Sqlite;
using SQLite;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface ILocalDatabase
	{
		long CurrentDbVersion { get; }

		Task<SQLiteAsyncConnection> GetDbConnectionAsync(CancellationToken token);

		Task<SqliteConnection> GetReadOnlyMicrosoftDataSqliteConnection(CancellationToken token);

		/// <summary>
		/// forceDemoCreation defaults to false.
		/// </summary>
		Task InitializeDatabaseAsync(bool forceDemoCreation = false);

		Task ResetToEmptyDatabase();
		Task DeleteExistingDatabase();

		Task<string> SaveAllRecordsToFiles();

		SchemaVersion GetAppliedSchemaVersion();

		void RecreateTable<TModel>();

		Task DisposeConnections();
	}
}
