/*
 * Schema step 32 calls CreateTable on the project, document, folder, album and form models. This
 * adds DocumentVersion and the template form element tables where they are missing, and adds any
 * new columns to tables that already exist. No rows are dropped.
 */
using Field.Models;
using Field.Models.PhotoManagement;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(32, "Release 2.20.0")]
    public class R3222000Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<Project>();
            Connection.CreateTable<DocumentVersion>();
            Connection.CreateTable<FolderContentItem>();
            Connection.CreateTable<AlbumContent>();
            Connection.CreateTable<TemplateFormElementAttachment>();
            Connection.CreateTable<TemplateFormElement>();
            Connection.CreateTable<FormElement>();
            Connection.CreateTable<Form>();
        }
    }
}
