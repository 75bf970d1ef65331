/*
 * Schema step 30 makes sure the form, form template, attachment, project and document tables
 * exist.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(30, "Release 2.18.0")]
    public class R3021800Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // For a table that already exists, CreateTable adds columns for any properties the
            // model has gained and keeps the existing rows.
            Connection.CreateTable<Form>();
            Connection.CreateTable<FormTemplate>();
            Connection.CreateTable<FormElementAttachment>();
            Connection.CreateTable<Project>();
            Connection.CreateTable<Document>();
        }
    }
}
