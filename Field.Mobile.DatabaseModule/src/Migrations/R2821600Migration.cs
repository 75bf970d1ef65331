/*
 * Schema step 28 adds the daily-log tables and their child tables, plus equipment, submittal,
 * package, approver, reviewer and folder-content tables, with one CreateTable call per model.
 */
using Field.Models;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    /// <summary>
    /// Migrations run in ascending order of this version number. Down is empty, so a rollback
    /// leaves these tables in place.
    /// </summary>
    [Migration(28, "Release 2.16.0")]
    public class R2821600Migration : SQLiteNetMigration
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            Connection.CreateTable<DailyLog>();
            Connection.CreateTable<DailyLogWeather>();
            Connection.CreateTable<DailyLogWork>();
            Connection.CreateTable<DailyLogActivity>();
            Connection.CreateTable<DailyLogEquipment>();
            Connection.CreateTable<DailyLogNote>();
            Connection.CreateTable<DailyLogCallLog>();
            Connection.CreateTable<Equipment>();
            Connection.CreateTable<SubmittalWorkflowAction>();
            Connection.CreateTable<Submittal>();
            Connection.CreateTable<Package>();
            Connection.CreateTable<AdditionalApprover>();
            Connection.CreateTable<AdditionalReviewer>();
            Connection.CreateTable<FolderContentItem>();
        }
    }
}
