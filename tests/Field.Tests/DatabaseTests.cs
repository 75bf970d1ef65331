/*
 * Integration tests of the App's local SQLite database, run against the real container that a demo
 * start registers. The NewDemoDatabase fixture points the App's data folder at a fresh temp
 * folder, starts the demo, and signs out again at the end. Every test in DatabaseTests shares that
 * one started App and its database file, so rows written by one test stay for the next. Each test
 * keeps to its own project, enterprise or new Guid so that tests don't see each other's rows. Most
 * tests pull records through a repository's merge, then read them back to check what was created,
 * updated, kept or deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Host;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.DatabaseModule;
using Field.Models;
using Field.Models.PullQueryParams;
using Prism.Ioc;
using SimpleMigrations;
using SQLite;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The App started in demo mode on a data folder of its own, so its demo database file is new.
    /// </summary>
    public sealed class NewDemoDatabase : IDisposable
    {
        /// <summary>
        /// Holds the variable's value from before the fixture so Dispose can put it back. It is
        /// null when the variable was unset, and setting null removes the variable again.
        /// </summary>
        readonly string _dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");

        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens, so each fixture run gets a folder name
        /// of its own under the temp path.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "field-db-tests-" + Guid.NewGuid().ToString("N"));

        public Phone Phone { get; }

        public NewDemoDatabase()
        {
            // The variable has to be set before StartDemo, because the first test expects the demo
            // database file to appear inside Folder.
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Folder);
            Phone = TestApp.StartDemo();
        }

        /// <summary>
        /// Resolves from the global ContainerLocator, so it only returns the started App's
        /// registrations between StartDemo and SignOut.
        /// </summary>
        public T Resolve<T>() => ContainerLocator.Container.Resolve<T>();

        public void Dispose()
        {
            // Signs out before the variable is restored, while the App is still working in the
            // temp folder.
            TestApp.SignOut();
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", _dataDirectory);
        }
    }

    /// <summary>
    /// The local database as the App registers it: its migrations at start, and the
    /// repositories of 004 served by it, written and read as the sync and the list pages do. The
    /// records made here belong to projects 990 to 995, apart from the demo's project 101.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DatabaseTests : IClassFixture<NewDemoDatabase>
    {
        static readonly CancellationToken None = CancellationToken.None;

        readonly NewDemoDatabase _demo;
        readonly IRfiRepository _rfis;

        public DatabaseTests(NewDemoDatabase demo)
        {
            _demo = demo;
            // The repository comes from the shared fixture, so every test writes into the same
            // database file.
            _rfis = demo.Resolve<IRfiRepository>();
        }

        /// <summary>
        /// Builds an RFI as a pull would deliver it: it has a server Id, a fixed enterprise and the
        /// Sent state. Its ClientId is left to the model and the merge.
        /// </summary>
        static Rfi ServerRfi(int projectId, long id, string subject) =>
            new Rfi { Id = id, ProjectId = projectId, EnterpriseId = 1000, Subject = subject, WorkflowState = WorkflowState.Sent };

        /// <summary>
        /// Reads the project's rows again on every call. The merges below take this list as "what
        /// is stored now".
        /// </summary>
        List<Rfi> Stored(int projectId) => _rfis.ReadAllRfisForProject(projectId, None).GetAwaiter().GetResult();

        [Fact]
        public void StartBringsANewDatabaseFileToTheLatestMigration()
        {
            // The latest version is the highest MigrationAttribute.Version found on any type in
            // LocalDatabase's assembly. For example, if migrations 1 to 7 are marked, latest is 7.
            var latest = typeof(LocalDatabase).Assembly.GetTypes()
                .Select(type => type.GetCustomAttribute<MigrationAttribute>()).Where(migration => migration != null).Max(migration => migration.Version);
            var database = _demo.Resolve<ILocalDatabase>();

            Assert.True(File.Exists(Path.Combine(_demo.Folder, "DEMO_Field.db3")));
            // The version recorded in the SchemaVersion table and the version the database reports
            // must both reach latest.
            Assert.Equal(latest, database.GetAppliedSchemaVersion().Version);
            Assert.Equal(latest, database.CurrentDbVersion);
        }

        [Fact]
        public void AUserDatabaseAtAVersionThisBuildDoesNotShipGoesBackToTheLatestItKnows()
        {
            var settings = _demo.Resolve<IAppSettingService>();
            var database = _demo.Resolve<ILocalDatabase>();
            var latest = database.CurrentDbVersion;
            var user = settings.CurrentUserGlobalUserId;
            try
            {
                // Leaving demo mode with a new user id makes InitializeDatabaseAsync work on a new
                // per-user file, Field_{guid}.db3, so the demo file is left alone.
                settings.AppInDemoMode = false;
                settings.CurrentUserGlobalUserId = Guid.NewGuid();
                database.InitializeDatabaseAsync().GetAwaiter().GetResult();
                // The path repeats the per-user file name. The first InitializeDatabaseAsync must
                // already have made this file with its SchemaVersion table.
                using (var connection = new SQLiteConnection(Path.Combine(_demo.Folder, $"Field_{settings.CurrentUserGlobalUserId}.db3")))
                {
                    // Writes a row that claims version latest + 1, as a newer build would leave
                    // it. The using closes this connection before the App opens the file again.
                    connection.Execute("INSERT INTO SchemaVersion (Version, AppliedOn, Description) VALUES (?, ?, ?)", latest + 1, DateTime.Now.Ticks, "A later build");
                }

                database.InitializeDatabaseAsync().GetAwaiter().GetResult();

                // After the second start, the applied version read back is latest again, not
                // latest + 1.
                Assert.Equal(latest, database.GetAppliedSchemaVersion().Version);
            }
            finally
            {
                // The finally block puts the demo user and demo mode back so the other tests still
                // see the demo settings.
                settings.CurrentUserGlobalUserId = user;
                settings.AppInDemoMode = true;
            }
        }

        [Fact]
        public void ARecordPulledThenChangedOnTheServerIsUpdatedInPlaceAndReadBack()
        {
            var first = ServerRfi(990, 990001, "Anchor bolt size");
            // The stored list is empty, so this first merge creates the record.
            _rfis.SimpleMergePerformant(Stored(990), new List<Rfi> { first }, None).GetAwaiter().GetResult();

            var changed = ServerRfi(990, 990001, "Anchor bolt size and grade");
            // The same server Id comes back with a new subject, and this time the stored list
            // holds the row.
            var message = _rfis.SimpleMergePerformant(Stored(990), new List<Rfi> { changed }, None).GetAwaiter().GetResult();

            var stored = Assert.Single(Stored(990));
            Assert.Equal("Anchor bolt size and grade", stored.Subject);
            // The update keeps the row's ClientId, so the row is changed in place and is not
            // replaced by a new one.
            Assert.Equal(first.ClientId, stored.ClientId);
            // The merge reports its counts: here 0 created, 1 updated and 0 deleted.
            Assert.Equal("Merged Rfi: 0 created, 1 updated, 0 deleted", message);
        }

        [Fact]
        public void TheRfiListQueryKeepsOnlyTheRecordsItsFilterAndSearchMatch()
        {
            // "States = { ... }" adds Answered to the States collection that the filter already
            // holds. It does not assign a new collection.
            var answered = new PaginatedPullQueryParams<RfiListFilter> { EntityFilter = new RfiListFilter { States = { WorkflowState.Answered } } };
            var searched = new PaginatedPullQueryParams<RfiListFilter> { Search = "handrail" };

            // Project 101's demo data is expected to hold exactly one answered RFI and exactly one
            // RFI whose text matches "handrail".
            Assert.Equal(new[] { "Main switchboard modifications" },
                _rfis.ReadAllRfisForProjectWithFilters(101, answered, None).GetAwaiter().GetResult().Select(rfi => rfi.Subject));
            Assert.Equal(new[] { "Stair 2 handrail height" },
                _rfis.ReadAllRfisForProjectWithFilters(101, searched, None).GetAwaiter().GetResult().Select(rfi => rfi.Subject));
        }

        [Fact]
        public void AFullPullDeletesWhatTheServerNoLongerListsAndKeepsUnsentRecords()
        {
            var kept = ServerRfi(991, 991001, "Kept");
            var dropped = ServerRfi(991, 991002, "Dropped");
            var changedHere = ServerRfi(991, 991003, "Changed here");
            _rfis.SimpleMergePerformant(Stored(991), new List<Rfi> { kept, dropped, changedHere }, None).GetAwaiter().GetResult();
            // The instance that was merged is marked pending and upserted, so its stored row now
            // has an unsent local change.
            changedHere.IsPendingSend = true;
            _rfis.Upsert(changedHere, None).GetAwaiter().GetResult();
            // Two records that exist only on the device: one waiting to be sent and one that the
            // server refused.
            _rfis.Create(new Rfi { ProjectId = 991, Subject = "New here", IsPendingSend = true }, None).GetAwaiter().GetResult();
            _rfis.Create(new Rfi { ProjectId = 991, Subject = "Refused here", HasSendError = true }, None).GetAwaiter().GetResult();

            // A paginated pull brings only one page, so an empty page must not delete anything.
            // All 5 rows stay.
            _rfis.SimpleMergePerformant(Stored(991), new List<Rfi>(), None, isPaginatedPull: true).GetAwaiter().GetResult();
            Assert.Equal(5, Stored(991).Count);

            // A full pull that lists only 991001 and 991003 deletes 991002. Row 991003 is pending,
            // so its local subject "Changed here" wins over the server's. The two rows without a
            // server Id are kept.
            _rfis.SimpleMergePerformant(Stored(991), new List<Rfi> { ServerRfi(991, 991001, "Kept"), ServerRfi(991, 991003, "Changed on the server") }, None).GetAwaiter().GetResult();
            Assert.Equal(new[] { "Changed here", "Kept", "New here", "Refused here" }, Stored(991).Select(rfi => rfi.Subject).OrderBy(subject => subject));
        }

        [Fact]
        public void ARecordAnotherPullStoredSinceTheLocalListWasReadIsUpdatedNotInsertedTwice()
        {
            // The local list is read before any merge, so it stays empty and stale on purpose.
            var local = Stored(992);
            _rfis.SimpleMergePerformant(local, new List<Rfi> { ServerRfi(992, 992001, "From the list pull") }, None).GetAwaiter().GetResult();
            var sameFromThePagePull = ServerRfi(992, 992001, "From the page pull");
            // The page pull carries the ClientId that the first merge stored, as it would for a
            // record it already has.
            sameFromThePagePull.ClientId = Stored(992).Single().ClientId;

            // The stale empty list is passed in. The merge still has to find the stored row by
            // that ClientId and update it, so there is no second row.
            _rfis.SimpleMergePerformant(local, new List<Rfi> { sameFromThePagePull }, None, isPaginatedPull: true).GetAwaiter().GetResult();

            Assert.Equal("From the page pull", Assert.Single(Stored(992)).Subject);
        }

        [Fact]
        public void AUserWhoIsAContactOfTwoProjectsStaysAContactOfBoth()
        {
            var contacts = _demo.Resolve<IProjectContactRepository>();
            var user = Guid.NewGuid();
            foreach (var projectId in new[] { 994, 995 })
            {
                // The contact Ids differ per project (994000 and 995000), but the GlobalId is the
                // same user. MapFromDto turns GlobalId into GlobalUserId, as the assertions read.
                var pulled = new List<ProjectContact> { ProjectContact.MapFromDto(new ProjectContactDto { Id = projectId * 1000, GlobalId = user, ProjectId = projectId }) };
                // Merging project 995's contacts must not remove or move the contact that is
                // already stored for project 994.
                contacts.SimpleMerge(contacts.ReadAllProjectContacts(projectId, None).GetAwaiter().GetResult(), pulled, None).GetAwaiter().GetResult();
            }

            Assert.Equal(user, Assert.Single(contacts.ReadAllProjectContacts(994, None).GetAwaiter().GetResult()).GlobalUserId);
            Assert.Equal(user, Assert.Single(contacts.ReadAllProjectContacts(995, None).GetAwaiter().GetResult()).GlobalUserId);
        }

        [Fact]
        public void AModelWithoutAKeyOfItsOwnIsMatchedByServerIdAndADeltaPullRemovesWhatTheServerDeleted()
        {
            var participants = _demo.Resolve<IParticipantRepository>();
            // ReadAll spans the whole database, so the rows are filtered down to this test's
            // enterprise 993.
            List<Participant> Stored993() => participants.ReadAll(None).GetAwaiter().GetResult().Where(p => p.EnterpriseId == 993).ToList();
            Participant FromServer(long id) => new Participant { Id = id, EntityId = 993, EnterpriseId = 993, EntityType = ParticipantEntityType.Rfi };
            participants.Merge(Stored993(), new List<Participant> { FromServer(993001), FromServer(993002) }, None).GetAwaiter().GetResult();

            // As a paginated pull, 993001 is matched to its stored row by server Id and updated,
            // not created. 993002 is absent from the page but is not deleted.
            var pulledAgain = participants.Merge(Stored993(), new List<Participant> { FromServer(993001) }, None, isPaginatedPull: true).GetAwaiter().GetResult();
            Assert.Single(pulledAgain.UpdatedItems);
            Assert.Empty(pulledAgain.CreatedItems);

            // A delta pull adds 993003 and removes 993002, which the server reports as deleted.
            // That leaves 993001 and 993003.
            participants.DeltaMerge(Stored993(), new List<Participant> { FromServer(993003) }, new List<Participant> { FromServer(993002) }, None).GetAwaiter().GetResult();
            Assert.Equal(new long[] { 993001, 993003 }, Stored993().Select(p => p.Id).OrderBy(id => id));
        }

        [Fact]
        public void AGroupsMembersPulledAgainStayStored()
        {
            var members = _demo.Resolve<IDistributionGroupMemberRepository>();
            var group = Guid.NewGuid();
            var users = new[] { Guid.NewGuid(), Guid.NewGuid() };
            // As the contact pull builds them from the group's DTO, each time anew.
            List<DistributionGroupMember> FromServer() => users.Select(user => new DistributionGroupMember { MemberId = user, DistributionGroupId = group }).ToList();
            List<DistributionGroupMember> Stored() => members.GetDistributionGroupMembers(group, None).GetAwaiter().GetResult();
            // The members have no Ids. A second pull of the same pairs must match the stored rows
            // by group and member.
            members.SimpleMerge(Stored(), FromServer(), None).GetAwaiter().GetResult();

            members.SimpleMerge(Stored(), FromServer(), None).GetAwaiter().GetResult();

            // Exactly the two users are stored: no duplicates were added and no rows were dropped.
            Assert.Equal(users.OrderBy(user => user), Stored().Select(member => member.MemberId).OrderBy(user => user));
        }

        [Fact]
        public void EveryCommentOfAFormIsKeptByItsPull()
        {
            var comments = _demo.Resolve<IFormElementCommentRepository>();
            var form = Guid.NewGuid();
            FormElementComment FromServer(string id, string element, string text) => new FormElementComment { Id = id, FormInstanceId = form, FormElementId = element, Value = text };
            List<FormElementComment> Stored() => comments.ReadFormElementCommentsForFormInstanceId(form, None).GetAwaiter().GetResult();
            // Comments c1 and c2 sit on the same element e1, so element id alone can't tell them
            // apart.
            comments.SimpleMergePerformant(Stored(), new List<FormElementComment> { FromServer("c1", "e1", "Checked"), FromServer("c2", "e1", "Rechecked") }, None).GetAwaiter().GetResult();

            // The second pull adds c3 on element e2 and lists c1 and c2 again. All three comments
            // have to remain.
            comments.SimpleMergePerformant(Stored(), new List<FormElementComment> { FromServer("c1", "e1", "Checked"), FromServer("c2", "e1", "Rechecked"), FromServer("c3", "e2", "Fixed") }, None).GetAwaiter().GetResult();

            Assert.Equal(new[] { "Checked", "Fixed", "Rechecked" }, Stored().Select(comment => comment.Value).OrderBy(text => text));
        }

        [Fact]
        public void ATemplatesFilePulledAgainStaysStored()
        {
            var files = _demo.Resolve<ITemplateFormElementAttachmentRepository>();
            var template = Guid.NewGuid();
            var (sentClientId, storage) = (Guid.NewGuid(), Guid.NewGuid());
            // The template pull maps the element's file anew each time, with the client id it came with.
            List<TemplateFormElementAttachment> FromServer() => new List<TemplateFormElementAttachment> { new TemplateFormElementAttachment { ClientId = sentClientId, StorageId = storage, TemplateId = template, FormElementId = "e1", FileName = "plan.pdf" } };
            List<TemplateFormElementAttachment> Stored() => files.GetTemplateFormElementAttachmentsByTemplateId(template, None).GetAwaiter().GetResult();
            files.SimpleMergePerformant(Stored(), FromServer(), None).GetAwaiter().GetResult();

            files.SimpleMergePerformant(Stored(), FromServer(), None).GetAwaiter().GetResult();

            // Merging the same ClientId twice leaves a single row.
            Assert.Equal("plan.pdf", Assert.Single(Stored()).FileName);
        }

        [Fact]
        public void AnRfiDeletedFromItsProjectTakesOnlyItsOwnActivityWithIt()
        {
            var logs = _demo.Resolve<IActivityLogRepository>();
            var properties = _demo.Resolve<IActivityLogPropertyRepository>();
            var changes = _demo.Resolve<IChangeLogRepository>();
            _rfis.SimpleMergePerformant(Stored(993), new List<Rfi> { ServerRfi(993, 993501, "Dropped on the server") }, None).GetAwaiter().GetResult();
            // An issue of the same number has activity of its own under the same entity id.
            foreach (var (id, type) in new[] { (993601, WorkItemEntityType.Rfi), (993602, WorkItemEntityType.Issue) })
            {
                logs.Create(new ActivityLog { Id = id, EntityId = 993501, EntityTypeId = (int)type }, None).GetAwaiter().GetResult();
                properties.Create(new ActivityLogProperty { Id = id, ActivityLogId = id, Name = "Status", Value = "Open" }, None).GetAwaiter().GetResult();
                changes.Create(new ChangeLog { Id = id, ActivityLogId = id, FieldName = "Status", NewValue = "Open" }, None).GetAwaiter().GetResult();
            }

            // Deleting the RFI must cascade only to the Rfi-typed log 993601 and to the rows that
            // belong to it.
            _rfis.Delete(Assert.Single(Stored(993)), None).GetAwaiter().GetResult();

            Assert.Equal(993602, Assert.Single(logs.ReadActivityLogs(993501, null, None).GetAwaiter().GetResult()).Id);
            Assert.Equal(993602, Assert.Single(properties.ReadEntityActivityLogProperties(993501, None).GetAwaiter().GetResult()).ActivityLogId);
            Assert.Equal(993602, Assert.Single(changes.ReadChangeLogs(993501, None).GetAwaiter().GetResult()).ActivityLogId);
        }

        [Fact]
        public void AnItemLinkedToTwoRecordsIsFoundByItsClientId()
        {
            var related = _demo.Resolve<IRelatedRecordRepository>();
            var rfi = Guid.NewGuid();
            RelatedRecord Link(string drawingId) => new RelatedRecord { EntityId = "993701", EntityClientId = rfi, EntityTypeId = (int)WorkItemEntityType.Rfi, OtherEntityId = drawingId, OtherEntityTypeId = (int)WorkItemEntityType.Drawing, ProjectId = 993, RelationType = "PEER" };
            // Both links share the same EntityClientId and EntityId, so one client id matches two
            // rows.
            related.CreateAll(new List<RelatedRecord> { Link("993801"), Link("993802") }, None).GetAwaiter().GetResult();

            // The lookup has to return a record even when two rows match.
            var found = _demo.Resolve<IRelatedRecordService>().GetRelatedRecordByEntityClientId(rfi, None).GetAwaiter().GetResult();

            Assert.Equal("993701", found.EntityId);
        }

        [Fact]
        public void ThumbnailsSeenNowKeepTheTimeTheyWereSeen()
        {
            var thumbnails = _demo.Resolve<IThumbnailRepository>();
            var photos = new[] { Guid.NewGuid(), Guid.NewGuid() };
            var stored = photos.Select(photo => new Thumbnail { ProjectId = 993, SourceEntityType = EntityType.Photo, SourceClientId = photo, FileName = "thumb.jpg" }).ToList();
            // Upsert is applied to the same instances whose ClientId is read on the next call.
            stored.ForEach(thumbnail => thumbnails.Upsert(thumbnail, None).GetAwaiter().GetResult());
            var seen = new DateTimeOffset(2026, 1, 5, 8, 0, 0, TimeSpan.Zero);

            // UpdateLastViewedDate returns the number of rows it changed: 2, one per thumbnail.
            Assert.Equal(2, thumbnails.UpdateLastViewedDate(stored.Select(thumbnail => thumbnail.ClientId), seen, None).GetAwaiter().GetResult());

            var read = thumbnails.GetThumbnailsByEntityTypeForEntityIds(EntityType.Photo, photos, None).GetAwaiter().GetResult();
            // DateTimeOffset equality compares instants, so the stored value may come back with
            // another offset and still pass.
            Assert.Equal(new DateTimeOffset?[] { seen, seen }, read.Select(thumbnail => thumbnail.LastViewedDateTime));
        }

        [Fact]
        public void TheTakenByOfAProjectAreTheContactsWhoTookItsPhotos()
        {
            var photographer = new Contact { GlobalUserId = Guid.NewGuid(), Name = "Pat Photographer" };
            _demo.Resolve<IContactRepository>().Create(photographer, None).GetAwaiter().GetResult();
            var photos = _demo.Resolve<IPhotoRepository>();
            foreach (var name in new[] { "north.jpg", "south.jpg" })
            {
                photos.Create(new Field.Models.PhotoManagement.Photo { ProjectId = 995, Name = name, CreatedByGlobalUserId = photographer.GlobalUserId }, None).GetAwaiter().GetResult();
            }

            // Two photos by one contact give a single taken-by entry, so the result lists each
            // contact once.
            var takenBy = photos.GetTakenByProjectId(995, None).GetAwaiter().GetResult();

            Assert.Equal(photographer.GlobalUserId, Assert.Single(takenBy).GlobalUserId);
        }

        [Fact]
        public void TheServersReplyForAVersionMadeHereIsAppliedToItsRow()
        {
            var versions = _demo.Resolve<IDrawingVersionRepository>();
            var local = new Field.Models.Drawings.DrawingVersion { ProjectId = 993, DrawingId = 993901, IsPendingSend = true };
            // A version made on the device: it has no server Id and is pending send.
            versions.Create(local, None).GetAwaiter().GetResult();

            // The server's reply is matched by ClientId. It brings server Id 993902.
            versions.UpdateFromServer(new Field.Models.Drawings.DrawingVersion { ClientId = local.ClientId, Id = 993902, ProjectId = 993, DrawingId = 993901 }, None).GetAwaiter().GetResult();

            // The reply updates the existing row, so there is still only one version for the
            // drawing; it now has the server Id and is no longer pending.
            var stored = Assert.Single(versions.GetDrawingVersionsByDrawingId(993901, None).GetAwaiter().GetResult());
            Assert.Equal(993902, stored.Id);
            Assert.False(stored.IsPendingSend);
        }
    }
}
