/*
 * Schema step 36 adds the Tag and Relationship tables from the tag and relationship management
 * models, and its Down reverses nothing.
 */
using SimpleMigrations;
using Field.Models.TagManagement;
using Field.Models.RelationshipManagement;

namespace Field.Mobile.DatabaseModule.Migrations
{
    [Migration(36, "Release 2.23.0")]
    public class R3622300Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<Tag>();
            Connection.CreateTable<Relationship>();
        }
    }
}
