/*
 * Schema step 33 reruns CreateTable for TemplateFormElement and FormElement, so their tables pick
 * up any model columns they still lack.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(33, "Release 2.20.1")]
    public class R3322001Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<TemplateFormElement>();
            Connection.CreateTable<FormElement>();
        }
    }
}
