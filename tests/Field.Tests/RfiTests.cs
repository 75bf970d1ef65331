/*
 * Runs the RFI module through scripted taps and typing on a phone from the test app, then checks
 * the page shown, the text a command returns, or the RFI records read back from repositories
 * resolved from the container. Each RfiTests case goes through Run, which starts on project 101's
 * RFI log and signs out in a finally block. Cases that change project settings or authorization
 * bits put them back in their own finally blocks. RfiLiveTests shares one LiveApp fixture across
 * its cases. There an action is saved through IRfiService, a sync processor pushes it, and a pull
 * reads back the server's state, repeated until that state matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Host;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Views;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Mobile.RfiModule.Views;
using Field.Models;
using Field.Models.Enums;
using Prism.Ioc;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The RFIs module on the App as the host starts it in demo mode: project 101
    /// "Riverside Medical Center" has RFIs 001 (answered, with a response), 002 and 003 (a draft).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class RfiTests
    {
        /// <summary>
        /// Opens the menu twice: first to make project 101 current, then to reach the RFIs log, so
        /// the returned phone is already on the log.
        /// </summary>
        static Phone StartOnRfis()
        {
            var phone = TestApp.StartDemo();
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap RMC-101 - Riverside Medical Center");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap RFIs");
            return phone;
        }

        /// <summary>
        /// Checks that the three seeded subjects are log rows, then that tapping 001 opens the
        /// carousel, whose text quotes that RFI's subject and its response HTML.
        /// </summary>
        [Fact]
        public void TheLogListsTheProjectsRfisAndOneOpensInTheCarouselWithItsResponse() => Run(phone =>
        {
            var log = phone.Show();
            Assert.IsType<RfiLog>(log.Page);
            // A subject counts only if it is among the Texts of an item of kind "row", so text
            // found only elsewhere on the page doesn't satisfy the check.
            foreach (var subject in new[] { "Roof drain locations", "Stair 2 handrail height", "Main switchboard modifications" })
            {
                Assert.Contains(log.Items, item => item.Kind == "row" && item.Texts.Contains(subject));
            }

            // Run returns the screen's text after the command, and the assertions below search it
            // for quoted values.
            var detail = phone.Run("tap 001");
            Assert.IsType<RfiCarouselPage>(phone.Show().Page);
            Assert.Contains("\"Main switchboard modifications\"", detail);
            Assert.Contains("<p>Rotation accepted. Relocate the door per the sketch; revised E-201 to follow.</p>", detail);
        });

        /// <summary>
        /// Starts on the log, runs the job, and signs out in finally whether the job passes or
        /// throws.
        /// </summary>
        static void Run(Action<Phone> job)
        {
            var phone = StartOnRfis();
            try
            {
                job(phone);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        /// <summary>
        /// Fills in a subject, a recipient and a question, then sends. The result is read from the
        /// repository instead of the screen, and Assert.Single also proves that only one RFI with
        /// that subject was created.
        /// </summary>
        [Fact]
        public void ANewRfiNeedsASubjectAndIsSentToAChosenContact() => Run(phone =>
        {
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<CreateEdit>(phone.Show().Page);

            phone.Run("type CreateEdit_SubjectEntry Beam pocket depth");
            phone.Run("tap SEND TO");
            phone.Run("tap Maria Lopez");
            phone.Run("tap QUESTION");
            // The question goes through the rich-text editor, which stores it as HTML, hence the
            // paragraph tags asserted below.
            phone.Run("type RichTextEditorPage_Webview How deep is the beam pocket?");
            phone.Run("tap SAVE");
            phone.Run("tap CustomNavBar_RightButton");

            Assert.IsType<RfiLog>(phone.Show().Page);
            // Task.Run moves the async read onto the thread pool before blocking on its result,
            // the same pattern Db wraps for later cases.
            var rfis = Task.Run(() => ContainerLocator.Container.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
            var created = Assert.Single(rfis, x => x.Subject == "Beam pocket depth");
            Assert.Equal(WorkflowState.Sent, created.WorkflowState);
            Assert.Equal("<p>How deep is the beam pocket?</p>", created.QuestionHtml);
        });

        /// <summary>
        /// RFI 002 is given a response from its detail page; the carousel text after saving must
        /// show the RESPONDED state and the response as HTML.
        /// </summary>
        [Fact]
        public void AResponseIsAddedFromTheDetailAndMarksTheRfiResponded() => Run(phone =>
        {
            phone.Run("tap 002");
            phone.Run("tap RfiDetail_RespondActionButton");
            Assert.IsType<AddResponse>(phone.Show().Page);
            phone.Run("tap AddResponse_Editor");
            phone.Run("type RichTextEditorPage_Webview 36 in. governs");
            phone.Run("tap SAVE");
            var detail = phone.Run("tap CustomNavBar_RightButton");

            Assert.IsType<RfiCarouselPage>(phone.Show().Page);
            Assert.Contains("\"RESPONDED\"", detail);
            Assert.Contains("\"<p>36 in. governs</p>\"", detail);
        });

        /// <summary>
        /// The first right-button tap on the forward page, made with no assignee chosen, leaves the
        /// app on ForwardRfi; the assertion after it is what shows the assignee is required.
        /// </summary>
        [Fact]
        public void AForwardNeedsAnAssigneeAndHandsTheRfiOn() => Run(phone =>
        {
            phone.Run("tap 001");
            phone.Run("tap RfiDetail_ForwardActionButton");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<ForwardRfi>(phone.Show().Page);

            phone.Run("tap FORWARD TO");
            phone.Run("tap James Carter");
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<RfiCarouselPage>(phone.Show().Page);
            Assert.Contains("\"FORWARDED\"", detail);
            // The detail renders the TO field as a quoted label and a quoted value joined by " |
            // ".
            Assert.Contains("\"TO\" | \"James Carter\"", detail);
        });

        /// <summary>
        /// Edits draft 003's subject and uses Save Draft instead of sending, then finds the RFI by
        /// number to confirm the new subject and the Draft state.
        /// </summary>
        [Fact]
        public void ADraftIsEditedAndKeptADraft() => Run(phone =>
        {
            phone.Run("tap 003");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<CreateEdit>(phone.Show().Page);
            phone.Run("type CreateEdit_SubjectEntry Roof drains at RTU curbs");
            phone.Run("tap Save Draft");

            var rfis = Task.Run(() => ContainerLocator.Container.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
            var edited = Assert.Single(rfis, x => x.Number == "003");
            Assert.Equal("Roof drains at RTU curbs", edited.Subject);
            Assert.Equal(WorkflowState.Draft, edited.WorkflowState);
        });

        /// <summary>
        /// With only Draft chosen in the State list, exactly one row remains, and the last of its
        /// texts must be that draft's subject.
        /// </summary>
        [Fact]
        public void TheStateFilterListsOnlyTheChosenStates() => Run(phone =>
        {
            phone.Run("tap Filter");
            phone.Run("tap State");
            phone.Run("tap Draft");
            // Back returns from the state list to the filter page, where Apply applies the choice.
            phone.Run("tap CustomNavBar_BackButton");
            phone.Run("tap Apply");

            var rows = phone.Show().Items.Where(item => item.Kind == "row").ToList();
            Assert.Equal("Roof drain locations", Assert.Single(rows).Texts.Last());
        });

        /// <summary>
        /// The first pass filters on Closed plus a due date and applies. The second sets the due
        /// date back to All, reopens the state list (now labelled with its choice), taps Closed
        /// again and adds Answer Marked. The log must then list the Answer Marked filter and no
        /// due-date filter.
        /// </summary>
        [Fact]
        public void ARemovedDueDateFilterIsNoLongerListedBesideTheOthers() => Run(phone =>
        {
            foreach (var line in new[] { "tap Filter", "tap State", "tap Closed", "tap CustomNavBar_BackButton", "tap Date Due By", "tap On", "tap Apply",
                "tap Filter", "tap Date Due By", "tap All", "tap State: Closed", "tap Closed", "tap Answer Marked", "tap CustomNavBar_BackButton", "tap Apply" })
            {
                phone.Run(line);
            }

            // "wait 1" runs no tap and returns the log's current text after the last Apply.
            var log = phone.Run("wait 1");
            Assert.Contains("\"Answer Marked\"", log);
            Assert.DoesNotContain("Date Due By:", log);
        });

        /// <summary>
        /// The idiom is set to Tablet before Run so that the app builds its split view. The finally
        /// block sets Phone again so later cases in the collection get the phone layout. Tapping a
        /// row keeps the split view and fills its detail side with that RFI.
        /// </summary>
        [Fact]
        public void OnATabletTheLogAndTheChosenRfiShareTheSplitView()
        {
            HostPlatform.Init();
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                Run(phone =>
                {
                    Assert.IsType<RfiSplitView>(phone.Show().Page);
                    var split = phone.Run("tap 002");
                    Assert.IsType<RfiSplitView>(phone.Show().Page);
                    Assert.Contains("label #RfiDetail_SubjectLabel \"Stair 2 handrail height\"", split);
                });
            }
            finally
            {
                Device.SetIdiom(TargetIdiom.Phone);
            }
        }

        /// <summary>
        /// Tapping 001's thumbnail must open the preview with the file name and no "Error" text.
        /// </summary>
        [Fact]
        public void AnImageAttachmentOpensInItsPreview() => Run(phone =>
        {
            phone.Run("tap 001");
            var preview = phone.Run("tap Attachment_Tumbnail");

            Assert.IsType<AttachmentPreview>(phone.Show().Page);
            Assert.Contains("\"MainSwitchboardMods.jpg\"", preview);
            Assert.DoesNotContain("\"Error\"", preview);
        });

        /// <summary>
        /// Saves two new drafts, opens the second by its subject and renames it. Both must then be
        /// in the repository: the first unchanged and the second under its new subject, so the edit
        /// went to the RFI that was opened.
        /// </summary>
        [Fact]
        public void OfTwoNewRfisTheSecondOpensAndIsEditedAsItself() => Run(phone =>
        {
            foreach (var subject in new[] { "First new RFI", "Second new RFI" })
            {
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("type CreateEdit_SubjectEntry " + subject);
                phone.Run("tap Save Draft");
            }

            Assert.Contains("\"Second new RFI\"", phone.Run("tap Second new RFI"));
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("type CreateEdit_SubjectEntry Second RFI edited");
            phone.Run("tap Save Draft");

            var rfis = Task.Run(() => ContainerLocator.Container.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
            Assert.Contains(rfis, x => x.Subject == "First new RFI");
            Assert.Contains(rfis, x => x.Subject == "Second RFI edited");
        });

        [Fact]
        public void TheCarouselOpenedOnTheTopRowStartsThereAndSwipesDownTheLog() => Run(phone =>
        {
            Assert.Contains("carousel [0]", phone.Run("tap 003"));
            // Single throws if the page has no carousel item or more than one.
            var carousel = phone.Show().Items.Single(item => item.Kind == "carousel");
            Assert.Contains("\"Stair 2 handrail height\"", phone.Run($"type @{carousel.Index} 1"));
            Assert.Contains("\"Main switchboard modifications\"", phone.Run($"type @{carousel.Index} 2"));
        });

        /// <summary>
        /// Sends one new RFI, saves a second as a draft, then reopens the draft, renames it and
        /// sends it. The first must remain, the renamed one must be Sent, and no RFI may keep the
        /// draft's old subject, so sending the draft updated it instead of adding a copy.
        /// </summary>
        [Fact]
        public void ADraftEditedAndSentLeavesTheRfiSentBeforeIt() => Run(phone =>
        {
            foreach (var line in new[] { "tap CustomNavBar_RightButton", "type CreateEdit_SubjectEntry Anchor bolt layout", "tap SEND TO", "tap Maria Lopez", "tap CustomNavBar_RightButton",
                "tap CustomNavBar_RightButton", "type CreateEdit_SubjectEntry Slab edge detail", "tap Save Draft",
                "tap Slab edge detail", "tap CustomNavBar_RightButton", "type CreateEdit_SubjectEntry Slab edge at grid 4", "tap SEND TO", "tap Maria Lopez", "tap CustomNavBar_RightButton" })
            {
                phone.Run(line);
            }

            var rfis = Task.Run(() => ContainerLocator.Container.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None)).GetAwaiter().GetResult();
            Assert.Contains(rfis, x => x.Subject == "Anchor bolt layout");
            Assert.Equal(WorkflowState.Sent, Assert.Single(rfis, x => x.Subject == "Slab edge at grid 4").WorkflowState);
            Assert.DoesNotContain(rfis, x => x.Subject == "Slab edge detail");
        });

        /// <summary>
        /// Picks one CC, closes the picker, opens it again and picks another. The list after DONE
        /// must hold both, so the picker started from the CCs already chosen.
        /// </summary>
        [Fact]
        public void AddPeopleStartsFromTheChosenCcsAndKeepsThemWithTheNewPick() => Run(phone =>
        {
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CC");
            phone.Run("tap Add People");
            phone.Run("tap Maria Lopez");
            phone.Run("tap DONE");
            phone.Run("tap Add People");
            phone.Run("tap James Carter");
            var ccs = phone.Run("tap DONE");

            Assert.IsType<ParticipantList>(phone.Show().Page);
            Assert.Contains("\"Maria Lopez\"", ccs);
            Assert.Contains("\"James Carter\"", ccs);
        });

        /// <summary>
        /// Runs the async call on the thread pool and blocks for its result, so the synchronous
        /// test code can call repositories and services.
        /// </summary>
        static T Db<T>(Func<Task<T>> read) => Task.Run(read).GetAwaiter().GetResult();

        /// <summary>
        /// Runs the job with project 101's RFI settings changed as given, and puts them back after.
        /// </summary>
        static void WithRfiSettings(Action<RfiProjectSettings> change, Action job)
        {
            var repository = ContainerLocator.Container.Resolve<IRfiProjectSettingsRepository>();
            // saved is what the finally block writes back. settings comes from a separate read;
            // the change lambda edits it, and it is written before the job runs.
            var saved = Db(() => repository.ReadProjectSettingsByProjectId(101, CancellationToken.None));
            var settings = Db(() => repository.ReadProjectSettingsByProjectId(101, CancellationToken.None));
            change(settings);
            Db(() => repository.Update(settings, CancellationToken.None));
            try
            {
                job();
            }
            finally
            {
                Db(() => repository.Update(saved, CancellationToken.None));
            }
        }

        /// <summary>
        /// With no default response days and zero days for medium priority, opening the create page
        /// and going back must raise nothing on the main thread. Exceptions there are collected
        /// through the Unhandled hook instead of being lost, and the previous hook is restored
        /// before Assert.Empty runs.
        /// </summary>
        [Fact]
        public void ANewRfiOpensAndClosesWhenAPriorityHasZeroDaysAndNoDefaultIsSet() => Run(phone =>
        {
            var unhandled = new List<Exception>();
            var previous = HostPlatform.MainThread.Unhandled;
            // unhandled.Add becomes the handler, so every exception raised on the main thread is
            // added to the list.
            HostPlatform.MainThread.Unhandled = unhandled.Add;
            try
            {
                WithRfiSettings(settings => { settings.DaysToRespond = null; settings.DaysToRespondMediumPriority = 0; }, () =>
                {
                    phone.Run("tap CustomNavBar_RightButton");
                    Assert.IsType<CreateEdit>(phone.Show().Page);
                    phone.Run("back");
                    Assert.IsType<RfiLog>(phone.Show().Page);
                });
            }
            finally
            {
                HostPlatform.MainThread.Unhandled = previous;
            }
            Assert.Empty(unhandled);
        });

        [Fact]
        public void AnRfiSavedWhileItsNumberFieldIsHiddenKeepsItsNumber() => Run(phone =>
        {
            // Without auto numbering, a user with only the minimal create role (authorization 14)
            // edits an RFI without its number field.
            var projects = ContainerLocator.Container.Resolve<IProjectRepository>();
            var project = Db(() => projects.Read(101, CancellationToken.None));
            var authorization = project.ActionAuthorizationBitString;
            var rfis = ContainerLocator.Container.Resolve<IRfiRepository>();
            var original = Db(() => rfis.ReadAllRfisForProject(101, CancellationToken.None)).Single(x => x.Number == "002");
            // The string holds comma-separated flags; only index 14 is set, and the unchanged
            // string is kept in authorization so it can be restored.
            var bits = authorization.Split(',');
            bits[14] = "1";
            project.ActionAuthorizationBitString = string.Join(",", bits);
            Db(() => projects.Update(project, CancellationToken.None));
            try
            {
                WithRfiSettings(settings => settings.AutoNumberingType = null, () =>
                {
                    phone.Run("tap 002");
                    phone.Run("tap CustomNavBar_RightButton");
                    Assert.IsType<CreateEdit>(phone.Show().Page);
                    // The second right-button tap saves the page with no field changed. Reading
                    // the RFI back by ClientId must still show its subject and number 002.
                    phone.Run("tap CustomNavBar_RightButton");

                    var saved = Db(() => rfis.ReadByClientId(original.ClientId, CancellationToken.None));
                    Assert.Equal("Stair 2 handrail height", saved.Subject);
                    Assert.Equal("002", saved.Number);
                });
            }
            finally
            {
                // The finally block restores the project's flags, then upserts RFI 002 as it was
                // first read, undoing the save.
                project.ActionAuthorizationBitString = authorization;
                Db(() => projects.Update(project, CancellationToken.None));
                Db(() => rfis.Upsert(original, CancellationToken.None));
            }
        });

        /// <summary>
        /// The sort control is found as the item just before Filter in the page's items and tapped
        /// by that item's index. The service's filtered list must then be exactly 001 then 002.
        /// </summary>
        [Fact]
        public void UnderTheAscendingDueSortTheEarliestDueRfiComesFirst() => Run(phone =>
        {
            var items = phone.Show().Items;
            // FindIndex returns -1 if Filter is absent, which would make the index -2 and throw.
            phone.Run("tap @" + items[items.FindIndex(x => x.AutomationId == "Filter") - 1].Index);
            phone.Run("tap Sort_DueDate");

            var rfis = Db(() => ContainerLocator.Container.Resolve<IRfiService>().GetFilteredRfisAsync(101, CancellationToken.None));
            Assert.Equal(new[] { "001", "002" }, rfis.Select(x => x.Number));
        });

        /// <summary>
        /// With auto numbering off, a new RFI typed with number 002 and sent must be refused: the
        /// app stays on CreateEdit, and the repository still has only one RFI numbered 002.
        /// </summary>
        [Fact]
        public void ANewRfiCreatedAfterOpeningAnotherCannotTakeItsNumber() => Run(phone =>
        {
            WithRfiSettings(settings => settings.AutoNumberingType = null, () =>
            {
                phone.Run("tap 002");
                phone.Run("back");
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("type CreateEdit_NumberEntry 002");
                phone.Run("type CreateEdit_SubjectEntry Handrail height again");
                phone.Run("tap SEND TO");
                phone.Run("tap Maria Lopez");
                phone.Run("tap CustomNavBar_RightButton");

                Assert.IsType<CreateEdit>(phone.Show().Page);
                var rfis = Db(() => ContainerLocator.Container.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None));
                Assert.Single(rfis, x => x.Number == "002");
            });
        });
    }

    /// <summary>
    /// The RFI workflow actions signed in live against the field API stand-in: each is queued
    /// locally by IRfiService, pushed by the sync, and a new pull brings back the state the server
    /// gave the RFI (RFI-001 is sent, RFI-002 is responded to).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class RfiLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// User id used as the assignee of the refused RFI and of the forwarded one; the forward
        /// test checks both assignment ids against it.
        /// </summary>
        private static readonly Guid Architect = Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c002");
        private readonly LiveApp _app;

        public RfiLiveTests(LiveApp app) => _app = app;

        /// <summary>
        /// Pulls project data, finds the RFI by its server Id in project 101, and returns the
        /// service's expanded form of it. Single throws if the pull did not bring that RFI.
        /// </summary>
        private Rfi PulledRfi(long id)
        {
            _app.Run(() => _app.Resolve<IRfiSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            var rfi = _app.Run(() => _app.Resolve<IRfiRepository>().ReadAllRfisForProject(101, CancellationToken.None)).Single(x => x.Id == id);
            return _app.Run(() => _app.Resolve<IRfiService>().GetExpandedRfiAsync(new ProjectItemIdentifier(rfi), CancellationToken.None));
        }

        /// <summary>
        /// Same menu path as StartOnRfis, under the live project's name.
        /// </summary>
        private void OpenRfiLog()
        {
            foreach (var target in new[] { "HamburgerMenu_Button", "Change Project", "NW-101 - Riverside Library", "HamburgerMenu_Button", "RFIs" })
            {
                _app.Phone.Run("tap " + target);
            }
        }

        /// <summary>
        /// Pushes the processor's queue until the RFI, pulled again, is in the expected state.
        /// </summary>
        private Rfi PushUntil(Type processor, long id, WorkflowState state)
        {
            // pulled is set inside the closure so that the last pull is returned. WaitFor's result
            // is ignored, so if the state never matches, the caller's own state assertion is the
            // check that fails.
            Rfi pulled = null;
            _app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(processor));
                pulled = PulledRfi(id);
                return pulled.WorkflowState == state;
            });
            return pulled;
        }

        /// <summary>
        /// An RFI with an empty subject is saved locally as Sent, and the RFI queue is pushed until
        /// the local record carries HasSendError.
        /// </summary>
        [Fact]
        public void AnRfiTheServerRefusesIsListedUnderDidNotSync()
        {
            var rfi = new Rfi
            {
                ClientId = Guid.NewGuid(), Subject = string.Empty, EnterpriseId = 1, CompanyId = 1, BusinessUnitId = 10, ProjectId = 101,
                ToAssignmentId = Architect, ToAssignmentType = AssignmentType.User, DateDue = DateTimeOffset.Now.AddDays(7)
            };
            _app.Run(() => _app.Resolve<IRfiService>().SaveRfiAsync(rfi, new List<Assignment>(), WorkflowState.Sent));
            var repository = _app.Resolve<IRfiRepository>();
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IRfiSyncProcessor)));
                return _app.Run(() => repository.ReadByClientId(rfi.ClientId)).HasSendError;
            }));

            OpenRfiLog();
            // The refused RFI's row may say so too; the banner under the log is the last to. The
            // log's pull keeps the refused RFI, which the server never listed.
            Assert.True(_app.WaitFor(() => _app.Phone.Show().Items.Any(item => item.Texts.Contains("Did not sync"))));
            _app.TapLast("Did not sync");
            Assert.True(_app.WaitFor(() => _app.Phone.Show().Items.Any(item => item.Texts.Contains("Errored"))));
            Assert.IsType<CurrentlySyncingList>(_app.Phone.Show().Page);
            var detail = _app.Phone.Run("tap Errored");
            Assert.IsType<RfiDetail>(_app.Phone.Show().Page);
            Assert.Contains("\"Did not sync\"", detail);
            // Two backs leave the syncing list and return the shared app to the log.
            _app.Phone.Run("back");
            _app.Phone.Run("back");
        }

        /// <summary>
        /// FIELD_PICK_DIR points the gallery pick at a folder from FormModuleTests.PickFolder. Its
        /// previous value is restored and the folder is deleted in finally.
        /// </summary>
        [Fact]
        public void AnImagePickedOnAnRfiIsSentAsItsAttachment()
        {
            // The identifier comes from a pull made before the UI opens, and PullItem reuses it on
            // every pass of the loop.
            var identifier = new ProjectItemIdentifier(PulledRfi(1002));
            var pickFolder = FormModuleTests.PickFolder();
            var previous = Environment.GetEnvironmentVariable("FIELD_PICK_DIR");
            Environment.SetEnvironmentVariable("FIELD_PICK_DIR", pickFolder);
            try
            {
                OpenRfiLog();
                _app.Phone.Run("tap RFI-002");
                _app.Phone.Run("tap Gallery");

                // Sent, and listed by the server for its RFI when the RFI is pulled again.
                Assert.True(_app.WaitFor(() =>
                {
                    _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(IAttachmentSyncProcessor)));
                    _app.Run(() => _app.Resolve<IRfiSyncProcessor>().PullItem(identifier, true, CancellationToken.None));
                    var attachments = _app.Run(() => _app.Resolve<IAttachmentService>().GetEntityAttachments(identifier, AttachmentEntityType.Rfi, CancellationToken.None));
                    // Needs all three conditions: a picked image name, no longer pending send, and
                    // an Id from the server, which together separate a confirmed upload from a
                    // queued one.
                    return attachments.Any(x => x.FileName.StartsWith("IMG_") && !x.IsPendingSend && !string.IsNullOrEmpty(x.Id));
                }));
                _app.Phone.Run("back");
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_PICK_DIR", previous);
                Directory.Delete(pickFolder, true);
            }
        }

        [Fact]
        public void APulledRfiHasItsQuestionText()
        {
            // The question HTML of RFI 1001 as the pull stores it.
            Assert.Equal("<p>Rebar spacing at east wall?</p>", PulledRfi(1001).QuestionHtml);
        }

        [Fact]
        public void AResponseIsPushedToItsRfi()
        {
            // The response is given as both plain text and HTML. The response queue is pushed
            // until a pull shows Responded, and the stored responses must include the text with a
            // positive Id.
            var rfi = PulledRfi(1001);
            _app.Run(() => _app.Resolve<IRfiService>().RespondToRfi(rfi, new RichText { Text = "Use 12 in. spacing", HtmlText = "<p>Use 12 in. spacing</p>" }));

            var responded = PushUntil(typeof(IResponseSyncProcessor), 1001, WorkflowState.Responded);
            Assert.Equal(WorkflowState.Responded, responded.WorkflowState);
            var responses = _app.Run(() => _app.Resolve<IRfiService>().GetRfiResponses(1001, CancellationToken.None));
            Assert.Contains(responses, x => x.ResponseText == "Use 12 in. spacing" && x.Id > 0);
        }

        [Fact]
        public void AForwardedRfiIsPushedWithItsNewAssignee()
        {
            // Forwards with no CCs. After pushing the RFI queue until a pull shows Forwarded, both
            // the assigned-to id and the to id must be the new assignee.
            var rfi = PulledRfi(1001);
            var to = new Assignment { AssignmentId = Architect, AssignmentType = AssignmentType.User };
            _app.Run(() => _app.Resolve<IRfiService>().ForwardRfi(rfi, to, new List<Assignment>(), new RichText { Text = "Please review", HtmlText = "<p>Please review</p>" }));

            var forwarded = PushUntil(typeof(IRfiSyncProcessor), 1001, WorkflowState.Forwarded);
            Assert.Equal(WorkflowState.Forwarded, forwarded.WorkflowState);
            Assert.Equal(Architect, forwarded.AssignedToAssignmentId);
            Assert.Equal(Architect, forwarded.ToAssignmentId);
        }

        [Fact]
        public void ARespondedRfiIsMarkedAnswered()
        {
            // RFI 1002 starts responded; marking it answered must reach AnswerMarked after pushes
            // through the RFI queue.
            var rfi = PulledRfi(1002);
            _app.Run(() => _app.Resolve<IRfiService>().MarkRfiAsAnswered(rfi));

            Assert.Equal(WorkflowState.AnswerMarked, PushUntil(typeof(IRfiSyncProcessor), 1002, WorkflowState.AnswerMarked).WorkflowState);
        }
    }
}
