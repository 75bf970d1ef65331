/*
 * Schema step 40 refreshes four PCO tables in place but rebuilds the Form table, so every stored
 * form row is lost.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(40, "Release 2.26.0")]
    public class R4022600Migration : SQLiteNetMigration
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

            // Create must follow Drop here, or no Form table remains after the step.
            Connection.DropTable<Form>();
            Connection.CreateTable<Form>();
        }
    }
}
