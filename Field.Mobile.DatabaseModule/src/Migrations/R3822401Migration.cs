/*
 * Schema step 38 reruns CreateTable for DailyLog, which adds any columns the model has gained
 * while keeping the existing rows.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(38, "Release 2.24.1")]
    public class R3822401Migration : SQLiteNetMigration
    {
        public override void Down()
        {
            
        }

        public override void Up()
        {
            Connection.CreateTable<DailyLog>();
        }
    }
}
