/*
 * Drives the App through its screen-command interface to check the submittals module: the first
 * class runs on bundled demo records, and the second signs in live and checks what push and pull
 * carry to and from the server. Most demo tests start through StartOnSubmittals, which starts the
 * App, picks project 101 through Change Project and opens the log. Each demo test signs out in a
 * finally block, and tests that change a demo record or setting put it back there too, because the
 * settings and the demo records belong to the process and the next test reads them. ShownWith
 * polls the screen for up to ten seconds, because the carousel and form fill in after the tap that
 * opens them. The live tests share one LiveApp and its phone, so a test that leaves the log on a
 * form backs out before it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Host;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.SubmittalModule.Views;
using Field.Models;
using Prism.Ioc;
using Xunit;
using Xamarin.Forms;

namespace Field.Tests
{
    /// <summary>
    /// The submittals module on the App as the host starts it in demo mode: project 101
    /// "Riverside Medical Center" has submittals 26 24 13-001 (submitted, in its second revision)
    /// and 08 71 00-001 (approved).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class SubmittalTests
    {
        /// <summary>
        /// Starts the App in demo mode and then runs the same taps OpenSubmittals runs, so the
        /// caller gets a phone already on the submittal log of project 101.
        /// </summary>
        static Phone StartOnSubmittals()
        {
            var phone = TestApp.StartDemo();
            OpenSubmittals(phone);
            return phone;
        }

        /// <summary>
        /// Picks project 101 through Change Project before tapping Submittals in the menu, so the
        /// log it opens lists that project's submittals. Each step taps by the visible text or
        /// automation id.
        /// </summary>
        static void OpenSubmittals(Phone phone)
        {
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap RMC-101 - Riverside Medical Center");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Submittals");
        }

        /// <summary>
        /// Matches whole texts only: an item counts when one of its Texts equals the given string,
        /// so a longer title that contains the string does not match.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        /// <summary>
        /// What the phone shows once the text is on the screen (the carousel loads its submittal
        /// in the background), or after ten seconds.
        /// </summary>
        static string ShownWith(Phone phone, params string[] texts)
        {
            // "show" returns the whole screen as text, so the loop can check with a substring
            // search. The callers pass their texts with quotes so that only a complete label
            // matches.
            var shown = phone.Run("show");
            // Runs at most ten one-second waits and stops as soon as every text is present. If a
            // text never appears, the loop returns the last screen and the caller's assert reports
            // the failure.
            for (var second = 0; second < 10 && !texts.All(shown.Contains); second++)
            {
                shown = phone.Run("wait 1");
            }
            return shown;
        }

        [Fact]
        public void TheLogListsTheSubmittalsAndOneOpensInTheCarouselWithItsRevisions()
        {
            var phone = StartOnSubmittals();
            try
            {
                var log = phone.Show();
                Assert.IsType<SubmittalList>(log.Page);
                Assert.True(Shows(log, "Main switchboard shop drawings"));
                Assert.True(Shows(log, "Door hardware product data"));

                // The tap's result is the carousel's screen text. The state, submitter and
                // workflow button checked below are all on the first revision shown.
                var detail = phone.Run("tap 26 24 13-001");
                Assert.IsType<SubmittalCarouselPage>(phone.Show().Page);
                Assert.Contains("\"SUBMITTED\"", detail);
                Assert.Contains("\"Priya Shah\"", detail);
                Assert.Contains("\"Send for Review\"", detail);

                phone.Run("tap REVISIONS");
                var revisions = phone.Show();
                Assert.IsType<SubmittalRevisionList>(revisions.Page);
                // Counts the items that carry a "Version" text, one per revision row. Two rows
                // match this submittal's second revision.
                Assert.Equal(2, revisions.Items.Count(item => item.Texts.Contains("Version")));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void OnATabletTheLogOpensInTheSplitViewWithTheDetailBesideIt()
        {
            var phone = TestApp.StartDemo();
            // The idiom is set after the demo start and before the log opens, so the module builds
            // its tablet split view. Device is shared by the whole process, so the finally block
            // puts Phone back, or later tests would open split views too.
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                OpenSubmittals(phone);
                Assert.IsType<SubmittalSplitView>(phone.Show().Page);

                // On a tablet, tapping a row fills the detail pane beside the list instead of
                // pushing the carousel, so the page stays a SubmittalSplitView.
                phone.Run("tap 08 71 00-001");
                var split = phone.Show();
                Assert.IsType<SubmittalSplitView>(split.Page);
                Assert.True(Shows(split, "Door hardware product data"));
                // Reads the split view's detail view model directly to confirm that the pane holds
                // 08 71 00-001 and not the first submittal.
                Assert.Equal("08 71 00-001", Assert.IsType<SubmittalSplitViewViewModel>(split.Page.BindingContext).DetailViewModel.Submittal?.Number);
            }
            finally
            {
                Device.SetIdiom(TargetIdiom.Phone);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void OnATabletTheSubmittalEditedInTheSplitViewStaysInThePane()
        {
            var phone = TestApp.StartDemo();
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                OpenSubmittals(phone);
                phone.Run("tap 26 24 13-001");
                // The pane's edit button, after the list's add button; saved unchanged.
                phone.Run("tap @" + phone.Show().Items.Last(x => x.AutomationId == "CustomNavBar_RightButton").Index);
                // Waits for the form to load the title, so the save below writes the loaded values
                // and not an empty form.
                ShownWith(phone, "\"Main switchboard shop drawings\"");
                phone.Run("tap CustomNavBar_RightButton");

                // The two-second wait gives the save time to return. Its screen text must still
                // show the pane's number label on the split view.
                var split = phone.Run("wait 2");
                Assert.IsType<SubmittalSplitView>(phone.Show().Page);
                Assert.Contains("label #SubmittalDetail_NumberLabel \"26 24 13-001\"", split);
            }
            finally
            {
                Device.SetIdiom(TargetIdiom.Phone);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ANewSubmittalNeedsANumberAndTitleAndIsSavedAsADraft()
        {
            var phone = StartOnSubmittals();
            try
            {
                // The first right-button tap opens the empty create form. The second tap tries to
                // save it, and validation keeps the form open with both messages.
                phone.Run("tap CustomNavBar_RightButton");
                var refused = phone.Run("tap CustomNavBar_RightButton");
                Assert.IsType<SubmittalCreateEdit>(phone.Show().Page);
                Assert.Contains("\"A number is required.\"", refused);
                Assert.Contains("\"A title is required.\"", refused);

                phone.Run("type SubmittalCreateEdit_NumberEntry 03 30 00-001");
                phone.Run("type SubmittalCreateEdit_TitleEntry Concrete mix design");
                phone.Run("tap CustomNavBar_RightButton");
                // The carousel fills in after the save, so the test waits for the draft state
                // before reading the screen.
                var saved = ShownWith(phone, "\"DRAFT\"");
                Assert.IsType<SubmittalCarouselPage>(phone.Show().Page);
                Assert.Contains("\"DRAFT\"", saved);
                Assert.Contains("\"Pending sync\"", saved);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void AnEditedSubmittalKeepsItsValuesAndShowsItsNewTitle()
        {
            var phone = StartOnSubmittals();
            try
            {
                phone.Run("tap 26 24 13-001");
                phone.Run("tap CustomNavBar_RightButton");
                // Waits for all three loaded values, because the entries fill in asynchronously
                // after the form opens.
                var form = ShownWith(phone, "\"Main switchboard shop drawings\"", "\"26 24 13-001\"", "\"Priya Shah\"");
                Assert.IsType<SubmittalCreateEdit>(phone.Show().Page);
                Assert.Contains("\"26 24 13-001\"", form);
                Assert.Contains("\"Priya Shah\"", form);

                phone.Run("type SubmittalCreateEdit_TitleEntry Main switchboard shop drawings, rev B");
                phone.Run("tap CustomNavBar_RightButton");
                var saved = ShownWith(phone, "\"Main switchboard shop drawings, rev B\"");
                Assert.IsType<SubmittalCarouselPage>(phone.Show().Page);
                Assert.Contains("\"Pending sync\"", saved);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void EditFillsTheFormOfASubmittalWhoseSpecSectionIsNoLongerStored()
        {
            var phone = StartOnSubmittals();
            // The repository is resolved from the App's container, so the test changes the same
            // store the screens read.
            var submittals = ContainerLocator.Container.Resolve<ISubmittalRepository>();
            void SetSpecSection(long id)
            {
                // Task.Run with GetAwaiter().GetResult() runs each async repository call on the
                // thread pool and blocks until it finishes, so the local function can be called
                // from synchronous test code.
                var switchboard = Task.Run(() => submittals.ReadByClientId(Guid.Parse("de300000-0000-4000-8000-000000005002"))).GetAwaiter().GetResult();
                switchboard.SpecSectionId = id;
                Task.Run(() => submittals.Update(switchboard, CancellationToken.None)).GetAwaiter().GetResult();
            }
            try
            {
                // No spec section has id 2299; the fields after it, such as the type, still fill in.
                SetSpecSection(2299);
                phone.Run("tap 26 24 13-001");
                phone.Run("tap CustomNavBar_RightButton");
                var form = ShownWith(phone, "\"Shop Drawing\"");
                Assert.IsType<SubmittalCreateEdit>(phone.Show().Page);
                Assert.Contains("\"Shop Drawing\"", form);
            }
            finally
            {
                // Puts back the spec section id 2201 that the other tests read.
                SetSpecSection(2201);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ADueOnSiteDateBackSchedulesTheDueDatesWhenOneReviewDayCountIsUnset()
        {
            var phone = StartOnSubmittals();
            var settings = ContainerLocator.Container.Resolve<ISubmittalProjectSettingsRepository>();
            void SetReviewedCount(int? count)
            {
                // Changes project 101's stored settings in place, so the form the test opens next
                // reads the unset count.
                var project = Task.Run(() => settings.ReadSubmittalProjectSettingsForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
                project.ReviewedByDateReviewDayCount = count;
                Task.Run(() => settings.Update(project, CancellationToken.None)).GetAwaiter().GetResult();
            }
            try
            {
                // Submitted 14, reviewed unset, approved 10, lead 0: due on site June 30.
                SetReviewedCount(null);
                phone.Run("tap CustomNavBar_RightButton");
                // Returns the Index of the item right after the labelled one, which is the control
                // for that label. "tap @" and "type @" address an item by this Index.
                int After(string label)
                {
                    var items = phone.Show().Items;
                    return items[items.FindIndex(x => x.Texts.Contains(label)) + 1].Index;
                }
                // Taps the date control before typing, which opens it. The index is looked up
                // again for the type step because the screen may list its items anew after the
                // tap.
                phone.Run("tap @" + After("DUE ON SITE BY"));
                phone.Run("type @" + After("DUE ON SITE BY") + " 06/30/2027");

                var form = Assert.IsType<SubmittalCreateEditViewModel>(phone.Show().Page.BindingContext);
                // The asserted dates count back from June 30. Lead 0 leaves the date due from the
                // approver on June 30. Minus 10 gives the date due to the approver, June 20. The
                // unset count adds no days, so the date due from the submitter is also June 20.
                // Minus 14 gives the date due to the submitter, June 6.
                Assert.Equal(new DateTime(2027, 6, 6), form.DueToSubmitterSelectedDate);
                Assert.Equal(new DateTime(2027, 6, 20), form.DueFromSubmitterSelectedDate);
                Assert.Equal(new DateTime(2027, 6, 20), form.DueToApproverSelectedDate);
                Assert.Equal(new DateTime(2027, 6, 30), form.DueFromApproverSelectedDate);
            }
            finally
            {
                // Restores the reviewed day count of 7 so later tests see the stored setting
                // again.
                SetReviewedCount(7);
                TestApp.SignOut();
            }
        }

        /// <summary>
        /// A workflow action push cancelled while it reads its queue leaves the next push free to run.
        /// </summary>
        [Fact]
        public void AWorkflowActionPushCancelledWhileReadingItsQueueDoesNotBlockTheNext()
        {
            TestApp.StartDemo();
            try
            {
                var processor = ContainerLocator.Container.Resolve<ISubmittalWorkflowActionSyncProcessor>();
                // A token that is already cancelled makes the push throw
                // OperationCanceledException while it reads its queue. ThrowsAny also accepts
                // TaskCanceledException, which derives from it.
                Assert.ThrowsAny<OperationCanceledException>(() => Task.Run(() => processor.Push(new CancellationToken(true))).GetAwaiter().GetResult());
                var next = Task.Run(() => processor.Push(CancellationToken.None)).GetAwaiter().GetResult();
                // The message would say "Push already running" if the cancelled push had kept its
                // running mark. Its absence shows that the second push was free to run.
                Assert.DoesNotContain("Push already running", next.Message);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheFormsPackageAndSubmitterListsOfferTheirRecordsAndThePicksShow()
        {
            var phone = StartOnSubmittals();
            try
            {
                // Opens the create form, whose four unset lists all read "Select".
                phone.Run("tap CustomNavBar_RightButton");
                // The form's unset lists read "Select": spec section, type, package, submitter.
                string OpenList(int index)
                {
                    // Several items share the "Select" text, so tapping by text cannot pick one of
                    // them. The item's Tap is posted to the host's main thread instead, and "show"
                    // then reads the opened list.
                    HostPlatform.MainThread.Post(phone.Show().Items.Where(item => item.Texts.Contains("Select")).ElementAt(index).Tap);
                    return phone.Run("show");
                }

                // Index 2 is the package, after the spec section and the type.
                Assert.Contains("\"PKG-01 - Electrical Distribution\"", OpenList(2));
                phone.Run("tap PKG-01 - Electrical Distribution");
                // With the package picked, its item no longer reads "Select". The remaining three
                // are the spec section, the type and the submitter, so index 2 now opens the
                // submitter list.
                Assert.Contains("#Modal_TitleLabel \"Submitter\"", OpenList(2));
                var form = phone.Run("tap Priya Shah");
                Assert.IsType<SubmittalCreateEdit>(phone.Show().Page);
                Assert.Contains("\"PKG-01 - Electrical Distribution\"", form);
                Assert.Contains("\"Priya Shah\"", form);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheFormsTypeListOffersOnlySubmittalTypes()
        {
            var phone = StartOnSubmittals();
            try
            {
                phone.Run("tap CustomNavBar_RightButton");
                var items = phone.Show().Items;
                // Opens the control after the "Type" label. The list it shows must hold submittal
                // types and none of the other item kinds' types.
                var types = phone.Run("tap @" + items[items.FindIndex(x => x.Texts.Contains("Type")) + 1].Index);

                Assert.Contains("\"Shop Drawing\"", types);
                Assert.DoesNotContain("\"Request for Information\"", types);
                Assert.DoesNotContain("\"Punch Item\"", types);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheStateFilterKeepsOnlyTheSubmittalsInTheCheckedStates()
        {
            var phone = StartOnSubmittals();
            try
            {
                // Opens the filter, checks Approved under State and closes the state list. The
                // filter page then shows "State: Approved" before the right button applies it to
                // the log.
                phone.Run("tap Filter");
                phone.Run("tap State");
                phone.Run("tap Approved");
                phone.Run("tap CustomNavBar_CloseButton");
                Assert.True(Shows(phone.Show(), "State: Approved"));
                phone.Run("tap CustomNavBar_RightButton");

                var log = phone.Show();
                Assert.IsType<SubmittalList>(log.Page);
                Assert.True(Shows(log, "Door hardware product data"));
                // Only 08 71 00-001 is approved, so the submitted 26 24 13-001 drops out of the
                // filtered log.
                Assert.False(Shows(log, "Main switchboard shop drawings"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ANewAndAnEditedSubmittalShowAsSavedOnReturnToTheLog()
        {
            var phone = StartOnSubmittals();
            try
            {
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("type SubmittalCreateEdit_NumberEntry 03 30 00-001");
                phone.Run("type SubmittalCreateEdit_TitleEntry Concrete mix design");
                phone.Run("tap CustomNavBar_RightButton");
                ShownWith(phone, "\"DRAFT\"");
                // Back from the new draft's carousel returns to the log, where the edit below
                // starts from.
                phone.Run("back");
                phone.Run("tap 26 24 13-001");
                phone.Run("tap CustomNavBar_RightButton");
                ShownWith(phone, "\"Main switchboard shop drawings\"");
                phone.Run("type SubmittalCreateEdit_TitleEntry Main switchboard shop drawings, rev B");
                phone.Run("tap CustomNavBar_RightButton");
                ShownWith(phone, "\"Main switchboard shop drawings, rev B\"");
                // The second back returns to the log, where both the new title and the edited
                // title must show.
                phone.Run("back");

                var log = phone.Show();
                Assert.IsType<SubmittalList>(log.Page);
                Assert.True(Shows(log, "Concrete mix design"));
                Assert.True(Shows(log, "Main switchboard shop drawings, rev B"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void EditOpensOnASubmittalOfTheListTheMenuOpenedFromTheStartPage()
        {
            var phone = TestApp.StartDemo();
            try
            {
                // The project chosen in an earlier session: the start page's menu opens its lists.
                ContainerLocator.Container.Resolve<IAppSettingService>().CurrentProject = new ProjectIdentifier(1000, 2000, 101);
                // Opens Submittals from the start page's menu without Change Project, relying on
                // the project set above.
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Submittals");
                phone.Run("tap 26 24 13-001");
                phone.Run("tap CustomNavBar_RightButton");
                Assert.IsType<SubmittalCreateEdit>(phone.Show().Page);

                // Saved, the submittal shows once: back returns to the list, as via Change Project.
                // The title stays: the demo records are the process's, which the other tests read.
                ShownWith(phone, "\"Main switchboard shop drawings\"");
                phone.Run("tap CustomNavBar_RightButton");
                ShownWith(phone, "\"Pending sync\"");
                Assert.IsType<SubmittalCarouselPage>(phone.Show().Page);
                phone.Run("back");
                Assert.IsType<SubmittalList>(phone.Show().Page);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void AnActionsEmptyCcOpensTheContactsToPickSeveral()
        {
            var phone = StartOnSubmittals();
            try
            {
                phone.Run("tap 26 24 13-001");
                phone.Run("tap Send for Review");
                phone.Run("tap CC");
                // Removes the CC participant already on the action, so the CC list is empty when
                // it is opened again.
                phone.Run("tap ParticipantList_RemoveParticipantButton");
                phone.Run("tap CustomNavBar_BackButton");
                phone.Run("tap CC");
                phone.Run("tap Maria Lopez");
                phone.Run("tap Priya Shah");
                // DONE returns to the action page. Its CC row counts the two picked contacts.
                var action = phone.Run("tap DONE");

                Assert.IsType<SubmittalActionPage>(phone.Show().Page);
                Assert.Contains("\"CC\" | \"2\"", action);
            }
            finally
            {
                TestApp.SignOut();
            }
        }
    }

    /// <summary>
    /// Submittals signed in live against the field API stand-in: a workflow action taken on the
    /// carousel is pushed and the state the server gives comes back with the next pull; a new
    /// submittal is pushed, and one the server refuses is kept unsent with its error (SUB-001,
    /// id 1301, is submitted to the signed-in user).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class SubmittalLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// The class fixture gives every test in this class one signed-in App and phone, so state
        /// left by one test carries into the next.
        /// </summary>
        private readonly LiveApp _app;

        public SubmittalLiveTests(LiveApp app) => _app = app;

        /// <summary>
        /// Pulls the submittal list for LiveApp.Riverside, then reads project 101's submittals from
        /// the local repository. The result therefore reflects what the server returned on this
        /// pull.
        /// </summary>
        private List<Submittal> Pulled()
        {
            _app.Run(() => _app.Resolve<ISubmittalSyncProcessor>().PullSubmittalList(LiveApp.Riverside, true, CancellationToken.None));
            return _app.Run(() => _app.Resolve<ISubmittalRepository>().ReadAllSubmittalsForProject(101, true, CancellationToken.None));
        }

        [Fact]
        public void SendForReviewAndThenRejectAndReviseArePushedAndTheirStatesComeBack()
        {
            var phone = _app.Phone;
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap NW-101 - Riverside Library");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Submittals");
            phone.Run("tap SUB-001");
            phone.Run("tap Send for Review");
            phone.Run("tap CustomNavBar_RightButton");

            // PushedUntil pushes the workflow action and pulls again until the server's state for
            // id 1301 comes back as InReview, or until WaitFor gives up.
            Assert.True(PushedUntil(() => Pulled().Single(x => x.Id == 1301).State == SubmittalState.InReview));
            // Once the server has accepted the action, it no longer waits in the pending-send
            // queue.
            Assert.Empty(_app.Run(() => _app.Resolve<ISubmittalWorkflowActionRepository>().GetPendingSend(CancellationToken.None)));

            // Rejected and revised, the submittal comes back as its next revision, a draft.
            phone.Run("back");
            phone.Run("tap SUB-001");
            phone.Run("tap Reject and Revise");
            phone.Run("tap CustomNavBar_RightButton");
            // Matches by number, because the new revision is checked by its revision number and
            // its state rather than by the id used above.
            Assert.True(PushedUntil(() => Pulled().Single(x => x.Number == "SUB-001") is Submittal revision
                && revision.Revision == 1 && revision.State == SubmittalState.Draft));
        }

        [Fact]
        public void ACommentOnASubmittalIsPushedAndComesBackWithANewPull()
        {
            var submittal = Pulled().First(x => x.Number == "SUB-001");
            _app.Run(() => _app.Resolve<ISubmittalService>().AddComment(submittal, new RichText { Text = "Check the lap splices", HtmlText = "<p>Check the lap splices</p>" }));

            // Each poll pushes the comment processor, pulls the submittal again and reads its
            // comments. The poll passes once the comment has a server id above 0 and no send
            // error.
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(ICommentSyncProcessor)));
                _app.Run(() => _app.Resolve<ISubmittalSyncProcessor>().PullItem(new ProjectItemIdentifier(submittal), true, CancellationToken.None));
                var comments = _app.Run(() => _app.Resolve<ISubmittalService>().GetSubmittalComments(submittal.Id, CancellationToken.None));
                return comments.Any(x => x.CommentText == "Check the lap splices" && x.Id > 0 && !x.HasSendError);
            }));
        }

        /// <summary>
        /// New Submittal → Package pulls the project's packages (PKG-01 of the stand-in) where a
        /// fresh sign-in holds none.
        /// </summary>
        [Fact]
        public void ThePackageListPullsTheProjectsPackages()
        {
            // Deletes every stored package of project 101, so the Package list has nothing local
            // to show and must pull from the server.
            var packages = _app.Resolve<IPackageRepository>();
            foreach (var package in _app.Run(() => packages.GetPackagesForProject(101, CancellationToken.None)))
            {
                _app.Run(() => packages.Delete(package, CancellationToken.None));
            }
            var phone = _app.Phone;
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap Submittals", "tap CustomNavBar_RightButton" })
            {
                phone.Run(line);
            }
            var items = phone.Show().Items;
            // Taps the control after the "Package" label, which opens the package list and starts
            // its pull.
            phone.Run("tap @" + items[items.FindIndex(x => x.Texts.Contains("Package")) + 1].Index);

            // Waits until PKG-01 - Concrete shows, because the pull finishes after the list opens.
            Assert.True(_app.WaitFor(() => phone.Show().Items.Any(x => x.Texts.Contains("PKG-01 - Concrete"))));
            // The two backs leave the list and then the form, so the shared phone is off the form
            // for the next test.
            phone.Run("back");
            phone.Run("back");
        }

        /// <summary>
        /// Pushes the queued workflow actions before each check, because a condition read from a
        /// pull can only pass once the push has reached the server.
        /// </summary>
        private bool PushedUntil(Func<bool> condition) => _app.WaitFor(() =>
        {
            _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(ISubmittalWorkflowActionSyncProcessor)));
            return condition();
        });

        [Fact]
        public void ANewSubmittalIsPushedAndOneWithoutATitleIsKeptUnsentWithItsError()
        {
            // Builds a submittal with a fresh ClientId and a number taken from the title's length.
            // "Rebar shop drawings" has 19 characters, so its number is SUB-919. The null title
            // gives length 0, so its number is SUB-90.
            Submittal New(string title) => new Submittal
            {
                ClientId = Guid.NewGuid(), EnterpriseId = 1, BusinessUnitId = 10, ProjectId = 101, Number = "SUB-9" + (title?.Length ?? 0), Title = title
            };
            var created = New("Rebar shop drawings");
            var refused = New(null);
            var none = new List<Assignment>();
            // Saves each submittal locally with no assignments. The sync processor then picks both
            // up as pending sends.
            _app.Run(() => _app.Resolve<ISubmittalService>().SaveSubmittalAsync(created, none, none, none));
            _app.Run(() => _app.Resolve<ISubmittalService>().SaveSubmittalAsync(refused, none, none, none));

            var repository = _app.Resolve<ISubmittalRepository>();
            Assert.True(_app.WaitFor(() =>
            {
                // Pushes until the untitled submittal is stored with a send error, which means the
                // server refused it and the push recorded that refusal.
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(ISubmittalSyncProcessor)));
                return _app.Run(() => repository.GetAllRecordsWithSendError(CancellationToken.None)).Any(x => x.ClientId == refused.ClientId);
            }));
            // The titled submittal came back from the pull with a server id above 0 and its title,
            // so the server accepted it.
            Assert.Contains(Pulled(), x => x.ClientId == created.ClientId && x.Id > 0 && x.Title == "Rebar shop drawings");
            // The accepted submittal is no longer waiting to be sent.
            Assert.DoesNotContain(_app.Run(() => repository.GetAllRecordsPendingSend(CancellationToken.None)), x => x.ClientId == created.ClientId);
        }
    }
}
