/*
 * Two test classes drive the issues module through a Phone that takes text commands ("tap",
 * "type", "back", "show") and answers with the screen as text, then check the page type, the shown
 * items and the stored records. IssueTests runs each case through RunDemo on demo records in a
 * data folder of its own. IssueLiveTests shares one signed-in LiveApp per class and polls with
 * WaitFor until sync has settled. One case maps a workflow action to its request with no screen at
 * all. Both classes join the host platform collection, so xUnit runs them one after another and
 * never in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Host;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Views;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.Sync.Interfaces;
using Field.Mobile.IssueModule.Views;
using Field.Models;
using Field.Models.Enums;
using Prism.Ioc;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The issues module on the App as the host starts it: in demo mode, project 101
    /// "Riverside Medical Center" has issues 001 (open, punch item), 002 (assigned, safety) and
    /// 003 (closed).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class IssueTests
    {
        /// <summary>
        /// Title of demo issue 001; it both names the row to tap and is matched in the detail text.
        /// </summary>
        const string OpenIssue = "Damaged drywall at stair 2 landing";

        /// <summary>
        /// True when any item on the screen carries this text among its texts.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        /// <summary>
        /// Each job on demo records of its own: a data folder of its own, the process's put back after.
        /// </summary>
        static void RunDemo(Action<Phone> job)
        {
            // Kept so the finally block can put it back; if it was unset this is null, and setting
            // null removes the variable again.
            var dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
            // The "N" format gives 32 hex digits with no hyphens, so each run gets an unused
            // folder; it must be set before StartDemo so the App opens its store there.
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Path.Combine(Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            var phone = TestApp.StartDemo();
            try
            {
                // Project 101 is picked first so that the Issues list opened next holds its three
                // demo issues.
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Issues");
                job(phone);
            }
            finally
            {
                // Runs even when an assertion in the job fails, so the next test starts signed out
                // with the earlier data folder setting.
                TestApp.SignOut();
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", dataDirectory);
            }
        }

        [Fact]
        public void TheListShowsTheProjectsIssuesAndAnIssueOpensInTheCarousel() => RunDemo(phone =>
        {
            var list = phone.Show();
            Assert.IsType<IssueList>(list.Page);
            // Only items carrying the "•" text are counted: one for each of the three demo issues.
            Assert.Equal(3, list.Items.Count(item => item.Texts.Contains("•")));

            // Run answers with the screen after the command; the checks below match quoted texts
            // joined by " | ".
            var detail = phone.Run("tap " + OpenIssue);
            Assert.IsType<IssueCarouselPage>(phone.Show().Page);
            Assert.Contains("\"001\" | \"" + OpenIssue + "\" | \"OPEN\"", detail);
            Assert.Contains("\"REFERENCE\" | \"Level 1\"", detail);
        });

        [Fact]
        public void ANewIssueNeedsATitleAndThenJoinsTheListWithItsPicks() => RunDemo(phone =>
        {
            // The first tap opens the create screen; the second tries to save with an empty title.
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CustomNavBar_RightButton");
            // The save is refused, so the create screen stays, showing the message.
            var refused = phone.Show();
            Assert.IsType<CreateEditIssue>(refused.Page);
            Assert.True(Shows(refused, "A title is required."));

            // The command names the entry and types the rest of the line into it.
            phone.Run("type issueCreateEdit_titleEntry Cracked tile at lobby");
            phone.Run("tap TYPE");
            phone.Run("tap Safety");
            phone.Run("tap RESPONSIBLE PARTY");
            phone.Run("tap James Carter");
            phone.Run("tap ASSIGN TO");
            phone.Run("tap Maria Lopez");
            phone.Run("tap CustomNavBar_RightButton");
            var list = phone.Show();
            Assert.IsType<IssueList>(list.Page);
            var row = list.Items.Single(item => item.Texts.Contains("Cracked tile at lobby"));
            Assert.Contains("Safety", row.Texts);
            // The new issue is kept locally and not yet sent, so its row says "Pending sync".
            Assert.Contains("Pending sync", row.Texts);

            var detail = phone.Run("tap Cracked tile at lobby");
            Assert.Contains("\"RESPONSIBLE PARTY\" | \"James Carter\" | \"ASSIGNED TO\" | \"Maria Lopez\" | \"TYPE\" | \"Safety\"", detail);
        });

        [Fact]
        public void ANewIssueCreatedAfterOpeningAnotherCannotTakeItsNumber() => RunDemo(phone =>
        {
            // Numbering for project 101 is cleared so the number can be typed by hand on the
            // create screen.
            var settings = ContainerLocator.Container.Resolve<IIssueProjectSettingsRepository>();
            // The async repository call runs on the thread pool while this synchronous test body
            // blocks on its result.
            var numbering = Task.Run(() => settings.ReadIssueSettingsForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
            numbering.AutoNumberingType = null;
            Task.Run(() => settings.Update(numbering, CancellationToken.None)).GetAwaiter().GetResult();
            // Opening 002 and going back first is what is tested: 002 must still count as taken
            // afterwards.
            phone.Run("tap 002");
            phone.Run("back");
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("type issueCreateEdit_titleEntry Fire caulk again");
            phone.Run("type issueCreateEdit_numberEntry 002");
            phone.Run("tap CustomNavBar_RightButton");

            // Still being on the create screen means the save with the taken number was refused.
            Assert.IsType<CreateEditIssue>(phone.Show().Page);
        });

        [Fact]
        public void AnEditedTitleShowsInTheDetailAndTheList() => RunDemo(phone =>
        {
            phone.Run("tap " + OpenIssue);
            // On the detail, the right bar button opens the edit screen.
            Assert.Contains("\"edit issue\"", phone.Run("tap CustomNavBar_RightButton"));
            phone.Run("type issueCreateEdit_titleEntry Damaged drywall at stair 3");
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<IssueCarouselPage>(phone.Show().Page);
            Assert.Contains("\"001\" | \"Damaged drywall at stair 3\"", detail);

            // Back returns to the list, whose row for 001 has the new title and is not yet synced.
            Assert.Contains("\"001\" | \"Damaged drywall at stair 3\" | \"Pending sync\"", phone.Run("back"));
        });

        [Fact]
        public void MarkingAnIssueCompleteChangesItsState() => RunDemo(phone =>
        {
            phone.Run("tap " + OpenIssue);
            // On an open issue the third action is mark complete; its workflow page starts with
            // Demo User in ASSIGN TO.
            var action = phone.Run("tap issueDetail_actionButtonThree");
            Assert.IsType<WorkflowActionPage>(phone.Show().Page);
            Assert.Contains("\"ASSIGN TO\" | \"Demo User\"", action);

            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<IssueCarouselPage>(phone.Show().Page);
            Assert.Contains("\"" + OpenIssue + "\" | \"COMPLETED\"", detail);
        });

        [Fact]
        public void AssigningAnIssueShowsItsNewAssignee() => RunDemo(phone =>
        {
            phone.Run("tap " + OpenIssue);
            // The first action opens the assigning workflow page.
            phone.Run("tap issueDetail_actionButtonOne");
            phone.Run("tap ASSIGN TO");
            phone.Run("tap Maria Lopez");
            var detail = phone.Run("tap CustomNavBar_RightButton");

            Assert.Contains("\"" + OpenIssue + "\" | \"ASSIGNED\"", detail);
            Assert.Contains("\"ASSIGNED TO\" | \"Maria Lopez\"", detail);
        });

        [Fact]
        public void AFilterOnTypeKeepsOnlyThatTypesIssues() => RunDemo(phone =>
        {
            phone.Run("tap Filter");
            phone.Run("tap Type");
            phone.Run("tap Safety");
            // Before it is applied, the filter screen sums up the pick as "Type: SAFE"; the second
            // right tap then returns to the list.
            Assert.Contains("\"Type: SAFE\"", phone.Run("tap CustomNavBar_RightButton"));
            phone.Run("tap CustomNavBar_RightButton");

            var list = phone.Show();
            Assert.IsType<IssueList>(list.Page);
            // Only the safety issue, 002, stays; open issue 001 is a punch item and drops out.
            Assert.True(Shows(list, "Missing fire caulk at electrical room penetrations"));
            Assert.False(Shows(list, OpenIssue));
        });

        [Fact]
        public void AnIssueForwardedToAGroupIsSentWithTheGroupsAssignmentType()
        {
            // No screen is used: the action is built from a plain issue, as the comment below
            // says.
            var issue = new Issue { Id = 1101, ToAssignmentId = Guid.NewGuid(), ToAssignmentType = AssignmentType.User, State = IssueState.Opened };
            // As IssueService.ForwardIssue builds the action; the sync sends it as this request.
            var forward = new WorkflowActionUpdate(issue) { ResponsibleAssignmentId = Guid.NewGuid(), ResponsibleAssignmentType = AssignmentType.DistributionGroup, WorkflowState = (int)IssueState.Forwarded };

            var sent = WorkflowActionUpdate.MapToIssueDto(forward);

            // The responsible party keeps the group type while the to-assignment keeps the issue's
            // user type; the types are sent as short.
            Assert.Equal((short)AssignmentType.DistributionGroup, sent.ResponsibleAssignment.Type);
            Assert.Equal((short)AssignmentType.User, sent.ToAssignment.Type);
        }

        [Fact]
        public void OnATabletTheListAndTheChosenIssueShareTheSplitView()
        {
            // The platform is set up, and the idiom switched, before RunDemo so that the App
            // builds the split view.
            HostPlatform.Init();
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                RunDemo(phone =>
                {
                    Assert.IsType<IssueSplitView>(phone.Show().Page);
                    var split = phone.Run("tap " + OpenIssue);
                    Assert.IsType<IssueSplitView>(phone.Show().Page);
                    // The detail shows inside the split, its title label right above the state
                    // label.
                    Assert.Contains("label \"" + OpenIssue + "\"\nlabel \"OPEN\"", split);
                });
            }
            finally
            {
                // Put back to phone in finally so later tests in the collection are not laid out
                // as a tablet.
                Device.SetIdiom(TargetIdiom.Phone);
            }
        }
    }

    /// <summary>
    /// The issues module signed in live against the field API stand-in, one server for the class:
    /// project 101 "Riverside Library" has ISS-001 "Damaged drywall at stair 2" (open, Field User).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class IssueLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// A fixed assignment id, used as both responsible party and assignee for issues saved
        /// straight through the service.
        /// </summary>
        private static readonly Guid Architect = Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c002");
        private readonly LiveApp _app;

        /// <summary>
        /// xUnit makes a new instance for each test, so each one begins by opening project NW-101's
        /// issues on the shared, signed-in phone.
        /// </summary>
        public IssueLiveTests(LiveApp app)
        {
            _app = app;
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Change Project");
            _app.Phone.Run("tap NW-101 - Riverside Library");
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Issues");
        }

        /// <summary>
        /// The list fills from sync on its own time, so it is polled while the main thread runs.
        /// </summary>
        private bool ListShows(string text) => _app.WaitFor(() => _app.Phone.Show().Items.Any(item => item.Texts.Contains(text)));

        [Fact]
        public void TheLogPullsTheServersIssuesAndANewIssueIsSentFromTheCreateScreen()
        {
            Assert.IsType<IssueList>(_app.Phone.Show().Page);
            // ISS-001 can only come from a pull from the server.
            Assert.True(ListShows("ISS-001"));

            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("type issueCreateEdit_titleEntry Cracked tile at lobby");
            _app.Phone.Run("tap TYPE");
            _app.Phone.Run("tap Punch Item");
            _app.Phone.Run("tap ASSIGN TO");
            _app.Phone.Run("tap Ana Architect");
            _app.Phone.Run("tap CustomNavBar_RightButton");

            // The number is the server's, given when the push is answered.
            Assert.True(ListShows("ISS-002"));
            // "show" answers with the current screen without tapping anything.
            Assert.Contains("\"ISS-002\" | \"Cracked tile at lobby\" | \"OPEN\"", _app.Phone.Run("show"));
        }

        [Fact]
        public void MarkingAnIssueCompleteIsSentAsAWorkflowAction()
        {
            _app.Phone.Run("tap Damaged drywall at stair 2");
            _app.Phone.Run("tap issueDetail_actionButtonThree");
            Assert.IsType<WorkflowActionPage>(_app.Phone.Show().Page);
            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("back");

            var repository = _app.Resolve<IIssueRepository>();
            // Waits until issue 1101 is stored as Completed and no longer pending send; Run lets
            // the main thread run while the read is awaited.
            Assert.True(_app.WaitFor(() => _app.Run(() => repository.ReadAll(CancellationToken.None)).Any(x => x.Id == 1101 && x.State == IssueState.Completed && !x.IsPendingSend)));
            Assert.True(ListShows("COMPLETED"));

            // Completed, it offers Close (not Mark complete again), and a new pull brings it closed.
            Assert.Contains("#issueDetail_actionButtonThree \"Close\"", _app.Phone.Run("tap Damaged drywall at stair 2"));
            _app.Phone.Run("tap issueDetail_actionButtonThree");
            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("back");
            Assert.True(_app.WaitFor(() => _app.Run(() => repository.ReadAll(CancellationToken.None)).Any(x => x.Id == 1101 && !x.IsPendingSend && x.State == IssueState.Closed)));
            // A forced pull of Riverside then checks that the server's copy is closed as well, and
            // not only the local one.
            _app.Run(() => _app.Resolve<IIssueSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            Assert.Equal(IssueState.Closed, _app.Run(() => repository.ReadAll(CancellationToken.None)).Single(x => x.Id == 1101).State);
        }

        [Fact]
        public void AClosedIssueOffersNoWorkflowAction()
        {
            // Project 102 and issue 1102 are used so these changes do not meet 1101, which other
            // tests of the class change.
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Change Project");
            _app.Phone.Run("tap NW-102 - Harbor Office Tower");
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Issues");
            var repository = _app.Resolve<IIssueRepository>();
            // The third action is tapped twice: mark complete, then close; each push must be
            // answered before the next tap.
            foreach (var state in new[] { IssueState.Completed, IssueState.Closed })
            {
                _app.Phone.Run("tap Missing fire caulk at level 3");
                _app.Phone.Run("tap issueDetail_actionButtonThree");
                _app.Phone.Run("tap CustomNavBar_RightButton");
                _app.Phone.Run("back");
                Assert.True(_app.WaitFor(() => _app.Run(() => repository.ReadAll(CancellationToken.None)).Any(x => x.Id == 1102 && x.State == state && !x.IsPendingSend)));
            }

            // A closed issue's detail shows no action button at all.
            Assert.DoesNotContain("issueDetail_actionButton", _app.Phone.Run("tap Missing fire caulk at level 3"));
            _app.Phone.Run("back");
        }

        [Fact]
        public void AnIssueClosedWithAStatusCodeIsSentWithIt()
        {
            var issue = new Issue
            {
                ClientId = Guid.NewGuid(), Title = "Loose handrail at ramp", EnterpriseId = 1, CompanyId = 1, BusinessUnitId = 10, ProjectId = 102,
                ResponsibleAssignmentId = Architect, ToAssignmentId = Architect, ToAssignmentType = AssignmentType.User
            };
            // Saved as Opened through the service, with no screen involved.
            _app.Run(() => _app.Resolve<IIssueService>().SaveIssueAsync(issue, new List<Assignment>(), IssueState.Opened));
            var repository = _app.Resolve<IIssueRepository>();
            // Pushes the issue processor, then reads the issue back by client id; WaitFor calls it
            // again and again, so the push repeats until it is answered.
            Issue Pushed()
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IIssueSyncProcessor)));
                return _app.Run(() => repository.ReadByClientId(issue.ClientId));
            }
            // An Id above 0 is the one the server gave on the answered push.
            Assert.True(_app.WaitFor(() => Pushed() is Issue sent && sent.Id > 0 && !sent.IsPendingSend));

            // Closed with the status code picked on the workflow page.
            _app.Run(() => _app.Resolve<IIssueService>().CloseIssue(_app.Run(() => repository.ReadByClientId(issue.ClientId)), new List<Assignment>(), null, 21, false));

            Assert.True(_app.WaitFor(() => Pushed() is Issue closed && closed.State == IssueState.Closed && !closed.IsPendingSend));
            // Status code 21, passed to CloseIssue, must be the one stored after the push.
            Assert.Equal(21, _app.Run(() => repository.ReadByClientId(issue.ClientId)).StatusCodeId);
        }

        [Fact]
        public void AnIssueTheServerRefusesIsListedAsUnsentAndItsDetailSaysSo()
        {
            // A blank title; the server refuses it.
            var issue = new Issue
            {
                ClientId = Guid.NewGuid(), Title = " ", EnterpriseId = 1, CompanyId = 1, BusinessUnitId = 10, ProjectId = 101,
                ResponsibleAssignmentId = Architect, ToAssignmentId = Architect, ToAssignmentType = AssignmentType.User
            };
            _app.Run(() => _app.Resolve<IIssueService>().SaveIssueAsync(issue, new List<Assignment>(), IssueState.Opened));
            var repository = _app.Resolve<IIssueRepository>();
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IIssueSyncProcessor)));
                return _app.Run(() => repository.ReadByClientId(issue.ClientId)).HasSendError;
            }));
            // Refused, the issue never gets a server id, so it stays 0.
            Assert.Equal(0, _app.Run(() => repository.ReadByClientId(issue.ClientId)).Id);

            // The refused issue's row may say so too; the banner under the list is the last to.
            Assert.True(ListShows("Did not sync"));
            // The refused row may say "Did not sync" too, so the last such item, the banner, is
            // the one tapped.
            _app.TapLast("Did not sync");
            Assert.True(ListShows("Errored"));
            var unsent = _app.Phone.Run("show");
            Assert.IsType<CurrentlySyncingList>(_app.Phone.Show().Page);
            // The syncing list's row: type Issue, the blank title, the Send operation and the
            // Errored state.
            Assert.Contains("\"Issue\" | \" \" | \"Send\" | \"•\" | \"Errored\"", unsent);
            var detail = _app.Phone.Run("tap Errored");
            Assert.IsType<IssueDetail>(_app.Phone.Show().Page);
            Assert.Contains("\"Did not sync\"", detail);
            _app.Phone.Run("back");
            // Two steps back: from the detail to the syncing list, then on to the issue list.
            _app.Phone.Run("back");
        }
    }
}
