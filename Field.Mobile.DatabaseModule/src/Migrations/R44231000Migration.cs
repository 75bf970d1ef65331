/*
 * Schema step 44 adds PCO project settings and five PCO lookup tables for add-ons, purchase
 * orders, subcontracts and their items. It rebuilds PCOView, PCOItem, PCOMarkup, PCOCost,
 * PCOAddOn, PCO, PCOLookup and DistributionGroup, so those tables restart empty with the current
 * columns. Nothing is copied from the old tables into the new ones.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(44, "Release 2.31.0")]
    public class R44231000Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<PCOProjectSettings>();

            Connection.DropTable<PCOView>();
            Connection.CreateTable<PCOView>();

            Connection.DropTable<PCOItem>();
            Connection.CreateTable<PCOItem>();

            Connection.DropTable<PCOMarkup>();
            Connection.CreateTable<PCOMarkup>();

            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();

            Connection.DropTable<PCOAddOn>();
            Connection.CreateTable<PCOAddOn>();

            Connection.DropTable<PCO>();
            Connection.CreateTable<PCO>();

            Connection.DropTable<PCOLookup>();
            Connection.CreateTable<PCOLookup>();

            Connection.CreateTable<PCOLookupAddOn>();
            Connection.CreateTable<PCOLookupPurchaseOrder>();
            Connection.CreateTable<PCOLookupPurchaseOrderItem>();
            Connection.CreateTable<PCOLookupSubcontract>();
            Connection.CreateTable<PCOLookupSubcontractItem>();

            // Distribution groups are emptied here as well, not only PCO data.
            Connection.DropTable<DistributionGroup>();
            Connection.CreateTable<DistributionGroup>();
        }
    }
}
