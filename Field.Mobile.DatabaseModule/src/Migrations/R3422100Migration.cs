/*
 * Schema step 34 creates the Enterprise table and reruns CreateTable on the album, album content
 * and photo tables, which keeps their rows while adding new columns.
 */
using Field.Models;
using Field.Models.PhotoManagement;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(34, "Release 2.21.0")]
    public class R3422100Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<Enterprise>();
            Connection.CreateTable<AlbumContent>();
            Connection.CreateTable<Album>();
            Connection.CreateTable<Photo>();
        }
    }
}
