/*
 * Schema step 45 rebuilds Attachment, PCOAddOn, PCOCost and Enterprise as empty tables, refreshes
 * PCOItem in place, and adds the PCO comment, PCO history and banner message tables.
 */
using Field.Models;
using Field.Models.Banner;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(45, "Release 2.32.0")]
    public class R45232000Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.DropTable<Attachment>();
            Connection.CreateTable<Attachment>();

            Connection.DropTable<PCOAddOn>();
            Connection.CreateTable<PCOAddOn>();

            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();

            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();

            // Unlike the tables around it, PCOItem is not dropped, so its rows survive and it only
            // gains new columns.
            Connection.CreateTable<PCOItem>();
            Connection.CreateTable<PCOComment>();

            Connection.DropTable<Enterprise>();
            Connection.CreateTable<Enterprise>();

            Connection.CreateTable<BannerMessage>();

            Connection.CreateTable<PCOHistory>();
        }
    }
}
