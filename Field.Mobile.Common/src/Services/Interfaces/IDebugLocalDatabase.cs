/*
 * Extends ILocalDatabase with one call that reruns the current migration.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IDebugLocalDatabase : ILocalDatabase
	{
		void RerunCurrentMigration();
	}
}
