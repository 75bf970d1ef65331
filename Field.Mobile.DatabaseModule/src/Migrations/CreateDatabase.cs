/*
 * Registers migration 1 with empty Up and Down, so it changes no schema.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
	[Migration(1, "NoOp")]
	public class CreateDatabase : SQLiteNetMigration
	{
		public override void Down()
		{
		}

		public override void Up()
		{
		}
	}
}
