/*
 * Schema step 35 creates the PCO view, item, total, markup, cost and add-on tables, along with
 * list filters and drawing project settings.
 */
using SimpleMigrations;
using Field.Models;
using Field.Models.Drawings;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(35, "Release 2.22.0")]
    public class R3422200Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // Each call leaves an existing table in place, so running this step again does not
            // fail on tables that are already present.
            Connection.CreateTable<PCOView>();
            Connection.CreateTable<PCO>();
            Connection.CreateTable<PCOItem>();
            Connection.CreateTable<PCOTotal>();
            Connection.CreateTable<PCOMarkup>();
            Connection.CreateTable<PCOCost>();
            Connection.CreateTable<PCOAddOn>();
            Connection.CreateTable<ListFilter>();
            Connection.CreateTable<DrawingProjectSettings>();
        }
    }
}
