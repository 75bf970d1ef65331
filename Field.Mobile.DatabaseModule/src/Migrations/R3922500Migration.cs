/*
 * Schema step 39 adds drawing items, form element comments and PDF generation sessions. It also
 * reruns CreateTable across the form tables, so they gain any new columns without losing rows.
 */
using Field.Models;
using Field.Models.Drawings;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(39, "Release 2.25.0")]
    public class R3922500Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<DrawingItem>();

            //Forms
            Connection.CreateTable<Form>();
            Connection.CreateTable<FormTemplate>();
            Connection.CreateTable<FormElementAttachment>();
            Connection.CreateTable<TemplateFormElementAttachment>();
            Connection.CreateTable<FormElementComment>();

            Connection.CreateTable<GeneratePdfSession>();
        }
    }
}
