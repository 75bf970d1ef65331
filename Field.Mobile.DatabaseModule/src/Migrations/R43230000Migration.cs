/*
 * Schema step 43 adds a Thumbnail table indexed on SourceClientId, refreshes Photo and
 * AlbumContent in place, and empties RecentRecord. It rebuilds RelatedRecord, WorkItem, every PCO
 * table and DailyLog from scratch, discarding their rows, and rewrites one EntityType code in
 * ListFilter.
 */
using Field.Models;
using Field.Models.PhotoManagement;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(43, "Release 2.30.0")]
    public class R43230000Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<Photo>();

            Connection.DropTable<RelatedRecord>();
            Connection.CreateTable<RelatedRecord>();

            Connection.CreateTable<AlbumContent>();

            Connection.CreateTable<Thumbnail>();
            // The index named index_Thumbnail speeds up queries that filter Thumbnail rows by
            // SourceClientId.
            Connection.CreateIndex("index_Thumbnail", nameof(Thumbnail), nameof(Thumbnail.SourceClientId));

            Connection.DropTable<WorkItem>();
            Connection.CreateTable<WorkItem>();

            // Saved filters with EntityType 59 are moved to 122. Any failure is swallowed, so the
            // remaining drops and creates still run.
            string query = "UPDATE ListFilter SET EntityType = 122 WHERE EntityType = 59";
            try
            {
                Execute(query);
            }
            catch { }

            Connection.CreateTable<Photo>();

            Connection.DropTable<PCO>();
            Connection.CreateTable<PCO>();

            Connection.DropTable<PCOAddOn>();
            Connection.CreateTable<PCOAddOn>();

            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();

            Connection.DropTable<PCOItem>();
            Connection.CreateTable<PCOItem>();

            Connection.DropTable<PCOLookup>();
            Connection.CreateTable<PCOLookup>();

            Connection.DropTable<PCOLookupCostType>();
            Connection.CreateTable<PCOLookupCostType>();

            Connection.DropTable<PCOMarkup>();
            Connection.CreateTable<PCOMarkup>();

            Connection.DropTable<PCOTotal>();
            Connection.CreateTable<PCOTotal>();

            Connection.DropTable<PCOView>();
            Connection.CreateTable<PCOView>();

            // DeleteAll removes the rows but keeps the RecentRecord table and its schema.
            Connection.DeleteAll<RecentRecord>();

            Connection.DropTable<DailyLog>();
            Connection.CreateTable<DailyLog>();
        }
    }
}
