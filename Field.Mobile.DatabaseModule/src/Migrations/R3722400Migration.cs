/*
 * Schema step 37 tries to add thumbnail columns to the Photo table with raw SQL.
 */
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(37, "Release 2.24.0")]
    public class R3722400Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }
        
        public override void Up()
        {
            UpdatePhotosTable();
        }

        public void UpdatePhotosTable()
        {
            var sql = $"ALTER TABLE Photo ADD COLUMN ThumbnailUri string, ThumbnailUriCreationDateTime DateTime";
            // Any exception from the statement is caught and logged at info level, or dropped when
            // Logger is null, so the migration still completes.
            try
            {
                Execute(sql);
            }
            catch (System.Exception ex)
            {
                Logger?.Info($"Exception [R3722400Migration.UpdatePhotosTable] - {ex.Message}");
            }
        }
    }
}
