/*
 * Schema step 29 adds the FolderMetaData table, and its empty Down leaves the table in place on
 * rollback.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(29, "Release 2.17.0")]
    public class R2921700Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<FolderMetaData>();
        }
    }
}
