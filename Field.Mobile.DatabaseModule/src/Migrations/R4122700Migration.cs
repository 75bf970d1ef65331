/*
 * Schema step 41 makes sure the PCO tables and a new PCOLookup exist, then rebuilds the PCO item,
 * cost, add-on, markup, total and view tables, leaving them empty under the current models. It
 * adds phase and cost-type lookups, GUID lookups and related records, refreshes forms and
 * templates in place, and finally adds a HasAnnotations column to Photo.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(41, "Release 2.27.0")]
    public class R4122700Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<PCO>();
            Connection.CreateTable<PCOCost>();
            Connection.CreateTable<PCOAddOn>();
            Connection.CreateTable<PCOMarkup>();
            Connection.CreateTable<PCOLookup>();

            Connection.DropTable<PCOItem>();
            Connection.CreateTable<PCOItem>();
            Connection.DropTable<PCOCost>();
            Connection.CreateTable<PCOCost>();
            Connection.DropTable<PCOAddOn>();
            Connection.CreateTable<PCOAddOn>();
            Connection.DropTable<PCOMarkup>();
            Connection.CreateTable<PCOMarkup>();
            Connection.DropTable<PCOTotal>();
            Connection.CreateTable<PCOTotal>();
            Connection.DropTable<PCOView>();
            Connection.CreateTable<PCOView>();

            Connection.CreateTable<PCOLookupPhase>();
            Connection.CreateTable<PCOLookupCostType>();

            Connection.CreateTable<Form>();
            Connection.CreateTable<FormTemplate>();

            Connection.CreateTable<GuidLookup>();

            Connection.CreateTable<RelatedRecord>();

            // The bare catch swallows any failure, such as SQLite rejecting a column that already
            // exists, so Up still returns normally.
            string query = "ALTER TABLE Photo ADD COLUMN HasAnnotations integer";
            try
            {
                Execute(query);
            }
            catch { }
        }
    }
}
