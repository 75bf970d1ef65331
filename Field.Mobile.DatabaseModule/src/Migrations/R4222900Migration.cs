/*
 * Schema step 42 drops and recreates the three PCO lookup tables and the PCO cost, item, markup
 * and total tables, leaving each one empty under its current model. No rows are copied across, and
 * because Down is empty, a rollback cannot bring the discarded rows back.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(42, "Release 2.29.0")]
    public class R4222900Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.DropTable<PCOLookup>();
            Connection.CreateTable<PCOLookup>();

            Connection.DropTable<PCOLookupCostType>();
            Connection.CreateTable<PCOLookupCostType>();

            Connection.DropTable<PCOLookupPhase>();
            Connection.CreateTable<PCOLookupPhase>();

            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();
            Connection.DropTable<PCOItem>();
            Connection.CreateTable<PCOItem>();
            Connection.DropTable<PCOMarkup>();
            Connection.CreateTable<PCOMarkup>();
            Connection.DropTable<PCOTotal>();
            Connection.CreateTable<PCOTotal>();
        }
    }
}
