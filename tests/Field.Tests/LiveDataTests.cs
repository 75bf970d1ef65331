/*
 * Runs the App's services, sync processors and repositories against the live server through the
 * shared LiveApp fixture, with every call made through _app.Run and each service resolved by its
 * interface. A pull test calls a processor's Pull and then reads the repository it fills. A push
 * test first saves a new record through its module service. It then has ISyncManager.ProcessorPush
 * run inside _app.WaitFor until the stored copy, found by its ClientId, is no longer pending and
 * has a nonzero Id, and finally pulls again to check that no second copy appears. The UI tests
 * drive _app.Phone with text commands and then check the result through the same repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.Sync.Interfaces;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Live data through the App's own services, sync processors and repositories, signed in on
    /// the host against the stand-in of the field API: pulls fill the local database, created
    /// records are pushed and keep the server ids a new pull brings, an error answer leaves the
    /// record unsent. The tests share one signed-in App and server; each creates records of its own.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class LiveDataTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// Fixed global user id used as the responsible and "to" assignee of every record these
        /// tests create.
        /// </summary>
        private static readonly Guid Architect = Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c002");
        /// <summary>
        /// Compared with a pulled contact's GlobalUserId, so it must match the id the server gives
        /// the invited user "Dana Designer".
        /// </summary>
        private static readonly Guid Designer = Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c004");
        private readonly LiveApp _app;

        /// <summary>
        /// xUnit builds a new instance of this class for each test but injects the same LiveApp
        /// every time, so records made by one test stay visible to the others.
        /// </summary>
        public LiveDataTests(LiveApp app) => _app = app;

        /// <summary>
        /// The project list's pull (the enterprises with their projects, as after sign-in) and a
        /// module's pull of a project's records.
        /// </summary>
        [Fact]
        public void APullFillsTheLocalDatabaseWithTheProjectsAndAModulesRecords()
        {
            // The enterprise pull is given no project, while the RFI pull is scoped to
            // LiveApp.Riverside; the reads below then use the literal project id 101.
            _app.Run(() => _app.Resolve<IEnterpriseSyncProcessor>().Pull(true, null, CancellationToken.None));
            _app.Run(() => _app.Resolve<IRfiSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));

            var projects = _app.Run(() => _app.Resolve<IProjectRepository>().ReadAll(CancellationToken.None));
            // The codes are sorted first so storage order does not matter; Equal on the sequences
            // fails if there are any projects besides these two.
            Assert.Equal(new[] { "NW-101", "NW-102" }, projects.Select(x => x.ProjectCode).OrderBy(x => x));
            var rfis = _app.Run(() => _app.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None));
            Assert.Contains(rfis, x => x.Id == 1001 && x.Number == "RFI-001");
            Assert.Contains(rfis, x => x.Id == 1002 && x.Number == "RFI-002");
        }

        /// <summary>
        /// The project's metrics pull: counts of its open RFIs by state and by the organization
        /// of the one each waits on, as the metrics detail lists them.
        /// </summary>
        [Fact]
        public void TheMetricsPullBringsTheRfiCountsByStateAndOrganization()
        {
            // The metrics pull runs alone here: the assertions read the sub-metrics the project
            // metrics service builds from what it stored.
            _app.Run(() => _app.Resolve<IProjectEntityMetricsSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));

            var rfis = _app.Run(() => _app.Resolve<IProjectMetricsService>().GetSubMetricsForProjectAndEntity(101, WorkItemEntityType.Rfi));
            // Assert.Single with a predicate fails on zero or several matches, so exactly one
            // ByState row labelled "Responded" may exist, and its project-wide total must be 1.
            Assert.Equal(1, Assert.Single(rfis, x => x.MetricType == ProjectMetricType.ByState && x.Label == "Responded").NumberProjectWideTotal);
            Assert.Contains(rfis, x => x.MetricType == ProjectMetricType.ByOrganization && x.Label == "Northwind Builders");
            Assert.Contains(rfis, x => x.MetricType == ProjectMetricType.ByOrganization && x.Label == "Contoso Architects");
        }

        [Fact]
        public void ACreatedDailyLogIsPushedAndANewPullKeepsItsServerId()
        {
            // IsPendingSend is set on the model before it is saved, so the push pass picks the log
            // up.
            var log = new DailyLog
            {
                ClientId = Guid.NewGuid(), Title = "Pour on level 3", AssignedDate = DateTime.Today, DailyLogConfigurationTypeId = (int)DailyLogConfigurationType.CompanyLog,
                ResponsibleAssignmentId = Architect, ResponsibleAssignmentType = AssignmentType.User,
                EnterpriseId = 1, BusinessUnitId = 10, ProjectId = 101, IsPendingSend = true
            };
            // An empty assignment list is passed, so only the responsible assignee set on the
            // model applies.
            _app.Run(() => _app.Resolve<IDailyLogService>().CreateDailyLog(log, new List<Assignment>(), CancellationToken.None));

            // Returns once the push has stored a server id; a log still at Id 0 keeps the wait
            // going until WaitFor gives up.
            var sent = PushUntilSent<IDailyLogSyncProcessor, DailyLog>(_app.Resolve<IDailyLogRepository>(), log.ClientId);
            Assert.True(sent.Id > 0);

            _app.Run(() => _app.Resolve<IDailyLogSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            var pulled = _app.Run(() => _app.Resolve<IDailyLogRepository>().ReadAllDailyLogsForProject(101, CancellationToken.None));
            // Single by ClientId shows that the pull merged the server's copy into the pushed row
            // instead of adding a second one, and that the Id did not change.
            Assert.Equal(sent.Id, Assert.Single(pulled, x => x.ClientId == log.ClientId).Id);
            // The seeded log 901 must also come back, so the pull is not limited to the new
            // record.
            Assert.Contains(pulled, x => x.Id == 901);
        }

        [Fact]
        public void ACreatedIssueIsPushedAndANewPullKeepsItsServerId()
        {
            var issue = new Issue
            {
                ClientId = Guid.NewGuid(), Title = "Cracked tile at lobby", EnterpriseId = 1, CompanyId = 1, BusinessUnitId = 10, ProjectId = 101,
                ResponsibleAssignmentId = Architect, ToAssignmentId = Architect, ToAssignmentType = AssignmentType.User, DueByDate = DateTimeOffset.Now.AddDays(5)
            };
            _app.Run(() => _app.Resolve<IIssueService>().SaveIssueAsync(issue, new List<Assignment>(), IssueState.Opened));

            var sent = PushUntilSent<IIssueSyncProcessor, Issue>(_app.Resolve<IIssueRepository>(), issue.ClientId);
            // The number comes from the server, so it is only known once the push has returned.
            Assert.Equal("ISS-002", sent.Number);

            _app.Run(() => _app.Resolve<IIssueSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            var pulled = _app.Run(() => _app.Resolve<IIssueRepository>().ReadAll(CancellationToken.None));
            Assert.Equal(sent.Id, Assert.Single(pulled, x => x.ClientId == issue.ClientId).Id);
            Assert.Contains(pulled, x => x.Id == 1101);
        }

        [Fact]
        public void ACreatedRfiIsPushedAndANewPullKeepsItsServerId()
        {
            var rfi = NewRfi("Slab edge detail at grid C");
            _app.Run(() => _app.Resolve<IRfiService>().SaveRfiAsync(rfi, new List<Assignment>(), WorkflowState.Sent));

            var sent = PushUntilSent<IRfiSyncProcessor, Rfi>(_app.Resolve<IRfiRepository>(), rfi.ClientId);
            // The expected number follows RFI-001 and RFI-002, which the pull test reads from the
            // same server.
            Assert.Equal("RFI-003", sent.Number);

            _app.Run(() => _app.Resolve<IRfiSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            var pulled = _app.Run(() => _app.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None));
            Assert.Equal(sent.Id, Assert.Single(pulled, x => x.ClientId == rfi.ClientId).Id);
            // The seeded RFI 1001 stays beside the new one after the pull.
            Assert.Contains(pulled, x => x.Id == 1001);
        }

        [Fact]
        public void AnRfiTheServerRefusesStaysUnsentWithTheServersError()
        {
            // An empty subject is what the server answers with an error for.
            var rfi = NewRfi(string.Empty);
            _app.Run(() => _app.Resolve<IRfiService>().SaveRfiAsync(rfi, new List<Assignment>(), WorkflowState.Sent));
            var repository = _app.Resolve<IRfiRepository>();

            // Each check runs another push pass and then rereads the record; ReadByClientId must
            // find the record saved above, or the condition throws.
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IRfiSyncProcessor)));
                return _app.Run(() => repository.ReadByClientId(rfi.ClientId)).HasSendError;
            }));
            var unsent = _app.Run(() => repository.ReadByClientId(rfi.ClientId));
            // Id 0 means no server id was ever assigned to the record.
            Assert.Equal(0, unsent.Id);
            // After the refusal the record is no longer pending, so later push passes will not
            // send it again.
            Assert.False(unsent.IsPendingSend);
            // Team errors are read by ClientId, because the refused record has no server Id to
            // look them up by.
            var errors = _app.Run(() => _app.Resolve<ITeamErrorRepository>().GetItemTeamErrors(rfi.ClientId, CancellationToken.None));
            Assert.Equal("An RFI needs a subject", Assert.Single(errors).Message);
        }

        /// <summary>
        /// A contact of an organization invited to the project on the screens (Contacts, add,
        /// organization, user, role, Invite): the stand-in adds it, and the project's contacts
        /// pull keeps it.
        /// </summary>
        [Fact]
        public void AContactInvitedOnTheScreensReachesTheServerAndComesBackInThePull()
        {
            // Each line is one tap on the phone, selected by its text or its automation name, and
            // the lines run in order from the menu to the user picker.
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap Contacts",
                "tap CustomNavBar_RightButton", "tap Organization", "tap Contoso Architects", "tap User", "tap Dana Designer" })
            {
                _app.Phone.Run(line);
            }
            // Single fails unless the form shows exactly one switch; the "@" form taps the item by
            // its index in Show's list.
            _app.Phone.Run("tap @" + _app.Phone.Show().Items.Single(x => x.Kind == "switch").Index);
            _app.Phone.Run("tap Role");
            _app.Phone.Run("tap Collaborator");
            // Run returns the screen text, and the confirming text "User added" appears in it
            // after the right nav-bar button is tapped.
            Assert.Contains("User added", _app.Phone.Run("tap CustomNavBar_RightButton"));
            // The page closes when the snackbar has gone.
            Assert.True(_app.WaitFor(() => _app.Phone.Show().Page is Mobile.Common.Views.ProjectContactList));

            // PullItem takes the project before the flag, the reverse of the order Pull uses.
            _app.Run(() => _app.Resolve<Mobile.Common.Sync.Processors.IContactSyncProcessor>().PullItem(LiveApp.Riverside, true, CancellationToken.None));
            var contacts = _app.Run(() => _app.Resolve<IContactRepository>().ReadAllContactsForProject(101, null, CancellationToken.None));
            Assert.Contains(contacts, x => x.GlobalUserId == Designer && x.Name == "Dana Designer");
        }

        /// <summary>
        /// A star tapped on the project list makes NW-102 a favourite: the push sends it, so a new
        /// pull of the projects (as after a fresh sign-in) keeps it.
        /// </summary>
        [Fact]
        public void AProjectsFavouriteIsPushedAndANewPullKeepsIt()
        {
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Change Project");
            // The button picked is the one whose parent's texts include the project's list label;
            // "== true" is needed because ?. makes the Contains result nullable when Parent is
            // null.
            _app.Phone.Run("tap @" + _app.Phone.Show().Items.Single(x => x.Kind == "button" && x.Parent?.Texts.Contains("NW-102 - Harbor Office Tower") == true).Index);
            // Going back closes the project list after the favourite is set.
            _app.Phone.Run("back");

            var projects = _app.Resolve<IProjectRepository>();
            Assert.True(_app.WaitFor(() =>
            {
                // Each check pushes the project processor and then pulls the enterprises again, so
                // the stored favourite must come from the server's answer.
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IProjectSyncProcessor)));
                _app.Run(() => _app.Resolve<IEnterpriseSyncProcessor>().Pull(true, null, CancellationToken.None));
                var project = _app.Run(() => projects.Read(102, CancellationToken.None));
                // Both parts are needed: the flag alone could still be the local, unsent change.
                return project.IsProjectFavorite == true && !project.IsPendingSend;
            }));
        }

        /// <summary>
        /// Builds an RFI for project 101 with the given subject, addressed to Architect and due
        /// seven days from now; every call uses a new ClientId.
        /// </summary>
        private static Rfi NewRfi(string subject) => new Rfi
        {
            ClientId = Guid.NewGuid(), Subject = subject, EnterpriseId = 1, CompanyId = 1, BusinessUnitId = 10, ProjectId = 101,
            ToAssignmentId = Architect, ToAssignmentType = AssignmentType.User, DateDue = DateTimeOffset.Now.AddDays(7)
        };

        /// <summary>
        /// Runs the processor's push (as the sync manager's push pass does) until the record has
        /// its server id; the record as stored then.
        /// </summary>
        private TModel PushUntilSent<TProcessor, TModel>(IRepository<TModel> repository, Guid clientId) where TModel : OfflineModelBase
        {
            // The closure stores every read here, so the copy returned is the one that met the
            // condition.
            TModel stored = null;
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(TProcessor)));
                stored = _app.Run(() => repository.ReadByClientId(clientId));
                // Id is read through dynamic, so TModel needs a public Id that converts to long; a
                // type without one fails at run time with a binder error, not at compile time.
                return stored != null && !stored.IsPendingSend && (long)((dynamic)stored).Id != 0;
            }), typeof(TModel).Name + " not sent");
            // A record can stop being pending because it was refused, so the send error is checked
            // as well.
            Assert.False(stored.HasSendError);
            return stored;
        }
    }
}
