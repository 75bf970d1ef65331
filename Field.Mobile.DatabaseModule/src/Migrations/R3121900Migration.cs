/*
 * Schema step 31 adds the photo, album and sync tables, refreshes the project settings, form and
 * document tables, and rebuilds UserByDocumentType from scratch.
 */
using Field.Models;
using Field.Models.PhotoManagement;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(31, "Release 2.19.0")]
    public class R3121900Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            //Photo Management
            Connection.CreateTable<Photo>();
            Connection.CreateTable<Album>();
            Connection.CreateTable<AlbumContent>();

            //Offline Sync
            Connection.CreateTable<SyncInfo>();

            Connection.CreateTable<ProjectSettings>();
            Connection.CreateTable<Form>();
            Connection.CreateTable<Document>();

            //Forgot to add the it the database
            Connection.DropTable<UserByDocumentType>();
            Connection.CreateTable<UserByDocumentType>();
        }
    }
}
