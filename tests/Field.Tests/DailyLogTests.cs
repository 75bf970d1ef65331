/*
 * Drives the daily logs module through a scripted phone. Run takes commands such as tap, type,
 * back and wait and returns the resulting screen text, while Show gives the current page, its
 * items and any dialog. DailyLogTests start the demo app on the daily logs of one project for each
 * test and sign out afterwards, so every test begins from the same demo records; two of them first
 * point FIELD_DATA_DIR at a new temporary folder so their records stay separate. DailyLogLiveTests
 * share one live app for the whole class and use its repositories and sync processors to check
 * server ids and send state after pushes and pulls.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Host;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Views;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Mobile.DailyLogModule.Views;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The daily logs module on the App as the host starts it in demo mode: project 101
    /// "Riverside Medical Center" has the logs of Dec 7, 8 and 9, the last one open.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DailyLogTests
    {
        /// <summary>
        /// Title of the demo log that is still open; most tests reach the detail page by tapping
        /// it.
        /// </summary>
        const string OpenLog = "Daily Log - Dec 9, 2026";

        /// <summary>
        /// Signs in to the demo, switches project through the hamburger menu and opens the daily
        /// logs list; each command relies on the screen the previous one left.
        /// </summary>
        static Phone StartOnDailyLogs()
        {
            var phone = TestApp.StartDemo();
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap RMC-101 - Riverside Medical Center");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Daily Logs");
            return phone;
        }

        /// <summary>
        /// True when some item on the screen has exactly this text among its Texts; a substring
        /// does not count.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        /// <summary>
        /// Wraps every test body: SignOut runs in finally, so a failed assert still leaves the app
        /// signed out for the next test.
        /// </summary>
        static void Run(Action<Phone> job)
        {
            var phone = StartOnDailyLogs();
            try
            {
                job(phone);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheListShowsTheProjectsLogsAndALogItsSections() => Run(phone =>
        {
            var list = phone.Show();
            // The page type confirms that the navigation in StartOnDailyLogs ended on the logs
            // list.
            Assert.IsType<DailyLog>(list.Page);
            Assert.True(Shows(list, OpenLog) && Shows(list, "Daily Log - Dec 7, 2026"));

            var detail = phone.Run("tap " + OpenLog);
            Assert.IsType<DetailPage>(phone.Show().Page);
            // 80 h is the open log's total of work hours, the figure that the work log test raises
            // to 104 h.
            Assert.Contains("\"80 h\"", detail);
            Assert.Contains("Level 2 slab pour and electrical rough-in.", detail);
        });

        [Fact]
        public void ANewCompanyLogNeedsATitleAndThenJoinsTheListWithItsSections() => Run(phone =>
        {
            // The right navigation button on the list starts a new log; pressing it again with no
            // title shows the title warning and stays on the create page.
            phone.Run("tap CustomNavBar_RightButton");
            Assert.Contains("Please enter a title for this report", phone.Run("tap CustomNavBar_RightButton"));
            Assert.IsType<CreateDailyLogPage>(phone.Show().Page);

            // Once a title is typed, saving leaves the create page, and the new log shows in the
            // list under that title.
            phone.Run("type Field Report Pour on level 3");
            phone.Run("tap CustomNavBar_RightButton");
            var list = phone.Show();
            Assert.IsType<DailyLog>(list.Page);
            Assert.True(Shows(list, "Pour on level 3"));

            var detail = phone.Run("tap Pour on level 3");
            // The newly made log still shows its section buttons; two of them are checked.
            Assert.Contains("button \"Activity log\"", detail);
            Assert.Contains("button \"Notes\"", detail);
        });

        [Fact]
        public void ANewLogClosedUneditedClosesWithoutAsking() => Run(phone =>
        {
            phone.Run("tap CustomNavBar_RightButton");
            // Nothing was entered, so closing shows no unsaved changes warning and returns
            // straight to the list.
            Assert.DoesNotContain("You have unsaved changes.", phone.Run("tap CustomNavBar_CloseButton"));
            Assert.IsType<DailyLog>(phone.Show().Page);
        });

        [Fact]
        public void ALogReturnedToFromASectionIsNoLongerLoading() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Work log");
            phone.Run("tap CustomNavBar_BackButton");
            var detail = phone.Show().Page;
            Assert.IsType<DetailPage>(detail);
            // Coming back from a section must leave the detail view model's IsLoading false; the
            // cast reaches the view model through the page's BindingContext.
            Assert.False(((Mobile.DailyLogModule.ViewModels.DetailPageViewModel)detail.BindingContext).IsLoading);
        });

        [Fact]
        public void TheSummaryIsEditedInTheRichTextEditor() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            // Tapping Summary opens the rich text editor, whose screen text holds the summary as
            // HTML paragraphs.
            var editor = phone.Run("tap Summary");
            Assert.IsType<RichTextEditorWebView>(phone.Show().Page);
            Assert.Contains("<p>Level 2 slab pour and electrical rough-in.</p>", editor);

            phone.Run("type RichTextEditorPage_Webview Level 2 slab poured.");
            phone.Run("tap SAVE");
            // Back leaves the detail page, and tapping the log again opens it afresh, so the new
            // summary is checked on a new opening.
            phone.Run("back");
            var detail = phone.Run("tap " + OpenLog);
            Assert.Contains("\"Level 2 slab poured.\"", detail);
        });

        [Fact]
        public void AnActivityOfAChosenTypeIsAddedWithItsAuthor() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Activity log");
            phone.Run("tap Deliveries");
            // The activity type is chosen from its picker before the description is edited, and
            // the right button then saves the activity.
            phone.Run("tap ACTIVITY TYPE*");
            phone.Run("tap Visitor");
            phone.Run("tap CreateEditActivity_EditDescriptionButton");
            phone.Run("type RichTextEditorPage_Webview Fire marshal walkthrough");
            phone.Run("tap SAVE");
            var activities = phone.Run("tap CustomNavBar_RightButton");

            Assert.IsType<ActivityList>(phone.Show().Page);
            Assert.Contains("<p>Fire marshal walkthrough</p>", activities);
            // No "{0}" in the text means the format placeholder in the author line was filled in.
            Assert.DoesNotContain("{0}", activities);
            Assert.Contains("\"ADDED BY: Demo User\"", activities);
            // Back on the detail page, the text "2" is expected once the new activity has been
            // saved.
            Assert.Contains("\"2\"", phone.Run("tap CustomNavBar_BackButton"));
        });

        [Fact]
        public void AnActivityNamesItsAuthorsOrganization() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            // The author and the organisation are adjacent texts of one entry, joined by " | " in
            // the screen text.
            Assert.Contains("\"ADDED BY: Demo User\" | \"(Demo Construction Co.)\"", phone.Run("tap Activity log"));
        });

        [Fact]
        public void ANoteOfAChosenTypeIsAdded() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Notes");
            phone.Run("tap NotesList_NotesAddButton");
            phone.Run("tap NOTE TYPE*");
            phone.Run("tap Quality observations");
            phone.Run("tap CreateEditNote_DescriptionEditor");
            phone.Run("type RichTextEditorPage_Webview Rebar spacing checked");
            phone.Run("tap SAVE");
            phone.Run("tap CustomNavBar_RightButton");

            var notes = phone.Show();
            Assert.IsType<NotesList>(notes.Page);
            // The Quality count label must read 1 after a note of type Quality observations is
            // added.
            Assert.Equal("1", notes.Items.Single(item => item.AutomationId == "NotesList_QualityCountLabel").Texts.Single());
            Assert.True(Shows(notes, "<p>Rebar spacing checked</p>"));
        });

        [Fact]
        public void ANoteNamesItsAuthorsOrganization() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            Assert.Contains("\"ADDED BY: Demo User\" | \"(Demo Construction Co.)\"", phone.Run("tap Notes"));
        });

        [Fact]
        public void AWeatherObservationIsAddedBesideTheCapturedWeather() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            // The weather page first shows the captured temperature; the right button then adds an
            // observation that is written in the rich text editor.
            Assert.Contains("\"34°F\"", phone.Run("tap Weather"));
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap Edit");
            phone.Run("type RichTextEditorPage_Webview Rain from 2 pm");
            phone.Run("tap SAVE");
            phone.Run("tap CustomNavBar_RightButton");

            var weather = phone.Show();
            Assert.IsType<WeatherList>(weather.Page);
            Assert.True(Shows(weather, "<p>Rain from 2 pm</p>"));
        });

        [Fact]
        public void ACallNeedsAName() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Calls");
            phone.Run("tap CustomNavBar_RightButton");
            // A duration is set but no name, so the save below must leave the call form open.
            phone.Run("tap CreateEditCallLog_DurationPlusButton");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<CreateEditCallLog>(phone.Show().Page);

            phone.Run("type CreateEditCallLog_NameEntry Bob Smith");
            phone.Run("tap CreateEditCallLog_TimeLabel");
            phone.Run("type CreateEditCallLog_TimeEntry 14:30");
            phone.Run("tap Edit");
            phone.Run("type WorkSummary_DescriptionInput Pump delivery moved");
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CustomNavBar_RightButton");

            var calls = phone.Show();
            Assert.IsType<CallList>(calls.Page);
            var call = calls.Items.Single(item => item.Texts.Contains("Bob Smith"));
            // One press of the duration plus button gives 15 Minutes on the saved call.
            Assert.Contains("15 Minutes", call.Texts);
            Assert.Contains("Pump delivery moved", call.Texts);
        });

        [Fact]
        public void ACallWhoseDurationAloneChangedAsksBeforeClosing() => Run(phone =>
        {
            // Creates a call with a name, a time and a duration, reopens it and changes only the
            // duration, so that field alone makes the form dirty.
            foreach (var line in new[] { "tap " + OpenLog, "tap Calls", "tap CustomNavBar_RightButton", "type CreateEditCallLog_NameEntry Bob Smith",
                "tap CreateEditCallLog_TimeLabel", "type CreateEditCallLog_TimeEntry 14:30", "tap CreateEditCallLog_DurationPlusButton", "tap CustomNavBar_RightButton",
                "tap Bob Smith", "tap CreateEditCallLog_DurationPlusButton" })
            {
                phone.Run(line);
            }

            // Closing must warn about unsaved changes; Don't Save then discards the change.
            Assert.Contains("You have unsaved changes.", phone.Run("tap CustomNavBar_CloseButton"));
            phone.Run("tap Don't Save");
        });

        [Fact]
        public void AWorkLogIsAddedForAChosenCompany() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Work log");
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CreateEditWorkLog_CompanyOrIndividualControl");
            phone.Run("tap Summit Architects");
            // Quantity 3 and hours 8 are entered, so the list shows a total of 24 (3 × 8).
            phone.Run("type CreateEditWorkLog_QuantityEntry 3");
            phone.Run("type CreateEditWorkLog_HoursEntry 8");
            phone.Run("tap DESCRIPTION OF WORK*");
            phone.Run("type WorkSummary_DescriptionInput Site survey");
            phone.Run("tap CustomNavBar_RightButton");
            var work = phone.Run("tap SAVE");

            Assert.IsType<WorkList>(phone.Show().Page);
            Assert.Contains("\"Summit Architects\" | \"3\" | \"24\" | \"Work hours\" | \"Site survey\"", work);
            // The log's hours go from 80 h to 104 h (80 + 24) on the detail page.
            Assert.Contains("\"104 h\"", phone.Run("tap CustomNavBar_BackButton"));
        });

        [Fact]
        public void AnEquipmentLogIsAddedForChosenEquipment() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Equipment log");
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap CreateEditEquipmentLog_EquipmentSelectionControl");
            // After picking, the form shows the chosen equipment on its selection control.
            var chosen = phone.Run("tap Excavator");
            Assert.Contains("#CreateEditEquipmentLog_EquipmentSelectionControl \"Excavator\"", chosen);
            phone.Run("type CreateEditEquipmentLog_ResourcesEntry 1");
            phone.Run("type CreateEditEquipmentLog_HoursEntry 4");
            var equipment = phone.Run("tap CustomNavBar_RightButton");

            Assert.IsType<EquipmentList>(phone.Show().Page);
            // Resources 1 and hours 4 are listed as entered.
            Assert.Contains("\"Excavator\" | \"1\" | \"4\"", equipment);
        });

        [Fact]
        public void AnEditedWorkEntryShowsItsNewHoursInTheList() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Work log");
            phone.Run("tap Demo Construction Co.");
            phone.Run("type CreateEditWorkLog_HoursEntry 10");
            var work = phone.Run("tap SAVE");

            Assert.IsType<WorkList>(phone.Show().Page);
            // The existing demo work entry has quantity 6, so 10 hours gives a total of 60 (6 ×
            // 10).
            Assert.Contains("\"Demo Construction Co.\" | \"6\" | \"60\"", work);
        });

        [Fact]
        public void TheToDoListsLogOpensInTheCarouselWithItsSections()
        {
            var phone = TestApp.StartDemo();
            try
            {
                // The to-do list's Daily Log item opens the carousel, whose screen text shows the
                // open log's title, date, summary and figures as one run of adjacent texts.
                var carousel = phone.Run("tap Daily Log");
                Assert.IsType<WorkItemsCarouselPage>(phone.Show().Page);
                Assert.Contains("\"Daily Log - Dec 9, 2026\" | \"09 Dec 2026\" | \"Level 2 slab pour and electrical rough-in.\" | \"80 h\" | \"12 h\" | \"1\"", carousel);
                phone.Run("tap Work log");
                Assert.IsType<WorkList>(phone.Show().Page);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void APostedLogOpensOnItsReview() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            // POST followed by Post in its prompt submits the log, which then opens on its review
            // page marked Submitted.
            phone.Run("tap POST");
            var review = phone.Run("tap Post");

            Assert.IsType<ReviewPage>(phone.Show().Page);
            Assert.Contains("\"Submitted\"", review);
            Assert.Contains("\"ADDED BY: Demo User\"", review);
        });

        [Fact]
        public void SignSignsTheSubmittedLogAndReopenReopensTheSignedOne() => Run(phone =>
        {
            // The submitted demo log offers Sign and create and no Reopen button.
            var submitted = phone.Run("tap Daily Log - Dec 8, 2026");
            Assert.Contains("button \"Sign and create\"", submitted);
            Assert.DoesNotContain("button \"Reopen\"", submitted);
            phone.Run("tap Sign and create");

            // After signing, the log shows Approved; Reopen is tapped twice and the log opens on
            // its detail page again.
            var signed = phone.Run("tap Daily Log - Dec 8, 2026");
            Assert.Contains("\"Approved\"", signed);
            Assert.DoesNotContain("button \"Sign and create\"", signed);
            phone.Run("tap Reopen");
            phone.Run("tap Reopen");
            Assert.IsType<DetailPage>(phone.Show().Page);
        });

        [Fact]
        public void AnEditedCallKeepsItsTextAfterBack() => Run(phone =>
        {
            // Starts from a new log, so the call edits leave the demo log's calls untouched.
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("type Field Report Crane day");
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap Crane day");
            // Adds a call, reopens it and replaces its description, saving each time.
            foreach (var line in new[] { "tap Calls", "type CreateEditCallLog_NameEntry Bob Smith", "tap CreateEditCallLog_TimeLabel", "type CreateEditCallLog_TimeEntry 14:30",
                "tap Edit", "type WorkSummary_DescriptionInput Pump delivery moved", "tap CustomNavBar_RightButton", "tap CustomNavBar_RightButton",
                "tap Bob Smith", "tap Edit", "type WorkSummary_DescriptionInput Pump delivery cancelled", "tap CustomNavBar_RightButton", "tap CustomNavBar_RightButton" })
            {
                phone.Run(line);
            }

            // Back from the call list lands on the detail page; the call list must then still show
            // the edited description.
            phone.Run("back");
            Assert.IsType<DetailPage>(phone.Show().Page);
            Assert.Contains("\"Pump delivery cancelled\"", phone.Run("tap Calls"));
        });

        [Fact]
        public void AWorkEntryTotalsItsQuantityTimesItsHours() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            phone.Run("tap Work log");
            phone.Run("tap Demo Construction Co.");
            phone.Run("type CreateEditWorkLog_HoursEntry 10");
            // The total label already reads 60 (6 × 10) before the entry is saved.
            Assert.Contains("#CreateEditWorkLog_TotalHoursLabel \"60\"", phone.Run("wait 1"));
        });

        [Fact]
        public void ANewEquipmentEntryCopiesThePreviousDaysEntryOfItsEquipment()
        {
            // On records of its own: today's new log of the open log's title has that log as its
            // previous day.
            var dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
            // A new folder on each run, named with a hyphen-free Guid, so this test's records are
            // its own; the previous value is put back in finally.
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            try
            {
                Run(phone =>
                {
                    // Makes today's log with the open log's title, so the open log counts as its
                    // previous day, then picks equipment and asks to roll over the previous entry.
                    foreach (var line in new[] { "tap CustomNavBar_RightButton", "type Field Report " + OpenLog, "tap CustomNavBar_RightButton", "tap " + OpenLog, "tap Equipment log",
                        "tap CustomNavBar_RightButton", "tap CreateEditEquipmentLog_EquipmentSelectionControl", "tap Scissor Lift", "tap CreateEditEquipmentLog_RollOverPreviousButton" })
                    {
                        phone.Run(line);
                    }
                    var equipment = phone.Run("tap CustomNavBar_RightButton");

                    Assert.IsType<EquipmentList>(phone.Show().Page);
                    // The copied quantity 2, hours 12 and description are expected to come from
                    // the previous log's entry for the same equipment.
                    Assert.Contains("\"Scissor Lift\" | \"2\" | \"12\" | \"Work hours\" | \"Scissor lift for overhead conduit\"", equipment);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", dataDirectory);
            }
        }

        [Fact]
        public void AnUnsentLogWhoseOnlyEntriesAreActivitiesOpensAsOpen()
        {
            // On records of its own: the open log made Unsent, with its activity and weather and no other entries.
            var dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            try
            {
                Run(phone =>
                {
                    // SQL run straight against the demo storage sets log 3001's State to 0 and
                    // removes its work, equipment, note and call entries, while its activities and
                    // weather stay.
                    var logs = ContainerLocator.Container.Resolve<IDailyLogRepository>();
                    foreach (var sql in new[] { "UPDATE DailyLog SET State = 0 WHERE Id = 3001", "DELETE FROM DailyLogWork WHERE DailyLogId = 3001",
                        "DELETE FROM DailyLogEquipment WHERE DailyLogId = 3001", "DELETE FROM DailyLogNote WHERE DailyLogId = 3001", "DELETE FROM DailyLogCallLog WHERE DailyLogId = 3001" })
                    {
                        Task.Run(() => logs.Execute(sql, CancellationToken.None)).GetAwaiter().GetResult();
                    }
                    phone.Run("tap " + OpenLog);

                    // Opening the log must leave its stored state as Opened.
                    Assert.Equal(Models.DailyLogState.Opened, Task.Run(() => logs.ReadDailyLogById(3001)).GetAwaiter().GetResult().State);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", dataDirectory);
            }
        }

        [Fact]
        public void TheDeletePromptsNameTheEntry() => Run(phone =>
        {
            phone.Run("tap " + OpenLog);
            // Each tuple names a section, an entry to tap in it, and a description that the delete
            // prompt must contain.
            foreach (var (section, entry, description) in new[] { ("Equipment log", "Scissor Lift", "Scissor lift for overhead conduit"),
                ("Activity log", "ADDED BY: Demo User", "Ready-mix delivery, 40 cubic yards"), ("Calls", "Maria Lopez", "Confirmed switchboard clearances"),
                ("Weather", "Demo User", "Cold morning, clear by 10:00."), ("Notes", "ADDED BY: Demo User", "Guardrail missing at stair 2 opening; fixed by noon.") })
            {
                phone.Run("tap " + section);
                phone.Run("tap " + entry);
                phone.Run("tap DELETE ENTRY");
                var prompt = phone.Show().Dialog;
                // Title and message are joined, so the description may appear in either of them.
                Assert.Contains(description, prompt.Title + prompt.Message);
                phone.Run("tap Delete");
                // Back returns to the detail page, so the next section can be tapped.
                phone.Run("back");
            }
        });
    }

    /// <summary>
    /// The daily logs signed in live against the stand-in, one App for the class: project 101
    /// "Riverside Library" has today's log "Formwork, level 2" (901) and yesterday's completed
    /// "Shoring, level 3" (900) with its work entry "Shoring crew" (910).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DailyLogLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// xUnit shares one LiveApp across all tests of the class through IClassFixture, so each
        /// test starts from the screen and data the previous test left.
        /// </summary>
        readonly LiveApp _app;

        public DailyLogLiveTests(LiveApp app) => _app = app;

        void OpenDailyLogs()
        {
            // Goes back at most six times until the work items or daily logs page shows, then
            // navigates from the menu, so the route works wherever the last test stopped.
            for (var step = 0; step < 6 && !(_app.Phone.Show().Page is WorkItems || _app.Phone.Show().Page is DailyLog); step++)
            {
                _app.Phone.Run("back");
            }
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap Daily Logs" })
            {
                _app.Phone.Run(line);
            }
        }

        [Fact]
        public void ANoteAddedLiveIsPushedAndGetsItsServerId()
        {
            OpenDailyLogs();
            foreach (var line in new[] { "tap Formwork, level 2", "tap Notes", "tap NotesList_NotesAddButton", "tap CreateEditNote_DescriptionEditor",
                "type RichTextEditorPage_Webview Shoring inspected", "tap SAVE", "tap CustomNavBar_RightButton" })
            {
                _app.Phone.Run(line);
            }

            var notes = _app.Resolve<IDailyLogNotesRepository>();
            // The note counts as pushed once it has a positive server Id, belongs to log 901 and
            // is no longer pending send.
            Assert.True(_app.WaitFor(() => _app.Run(() => notes.ReadAll(CancellationToken.None))
                .Any(note => note.NoteHtml == "<p>Shoring inspected</p>" && note.Id > 0 && note.DailyLogId == 901 && !note.IsPendingSend)));
        }

        [Fact]
        public void ALogsPdfGeneratedLiveBecomesABulletinThatOpensItsPdf()
        {
            var bulletins = _app.Resolve<Mobile.Common.Services.Interfaces.IBulletinService>();
            var log = new Mobile.Common.Sync.ProjectItemIdentifier(901, Guid.Empty, DTOs.Enums.WorkItemEntityType.DailyLog, LiveApp.Riverside);
            // Starting the generation returns a message id, which the bulletin made from the
            // resulting notice must carry as its ClientId.
            var messageId = _app.Run(() => _app.Resolve<Mobile.Common.Services.Interfaces.IGeneratePdfService>()
                .StartPdfGenerationAsync(log, new DTOs.PdfGenerationOptionsDto { IncludeCover = true }, CancellationToken.None));

            // The hub's notice becomes the bulletin, whose link is the PDF's address.
            Assert.True(_app.WaitFor(() => _app.Run(() => bulletins.GetBulletins()).Any(bulletin => bulletin.ClientId == messageId)));
            _app.Phone.Run("tap Cancel");
            var created = _app.Run(() => bulletins.GetBulletins()).Single(bulletin => bulletin.ClientId == messageId);
            // The session stored under the same message id holds the PDF address that the
            // bulletin's link is built from.
            var session = _app.Run(() => _app.Resolve<IGeneratePdfSessionRepository>().Read(messageId));
            Assert.Equal("PDF Created", created.Title);
            Assert.Equal(bulletins.GetHrefForAsyncPdfResult(session.Url), created.Href);
            // Latin1 maps each byte to one character, so the binary PDF can be searched for its
            // %PDF header and its plain text.
            var pdf = System.Text.Encoding.Latin1.GetString(_app.Run(() => new System.Net.Http.HttpClient().GetByteArrayAsync(session.Url)));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("Formwork, level 2", pdf);
            Assert.Contains("Cover sheet: included", pdf);
        }

        Models.DailyLog NewOfflineLog(string title)
        {
            // Assigned three days ago and Opened, then marked for sending and stored, so it is
            // sent on the next push.
            var log = new Models.DailyLog { EnterpriseId = 1, BusinessUnitId = 10, ProjectId = 101, Title = title, AssignedDate = DateTime.Today.AddDays(-3), State = Models.DailyLogState.Opened };
            log.MarkForSending();
            _app.Run(() => _app.Resolve<IDailyLogRepository>().Create(log, CancellationToken.None));
            return log;
        }

        Models.DailyLog Stored(Models.DailyLog log) => _app.Run(() => _app.Resolve<IDailyLogRepository>().ReadDailyLogByClientId(log.ClientId, CancellationToken.None));

        [Fact]
        public void ALogTheServerRefusesInABatchIsTheOneMarkedFailed()
        {
            var accepted = NewOfflineLog("Offline, accepted");
            // The log with a null title is the one the server is expected to refuse in the same
            // batch.
            var refused = NewOfflineLog(null);

            _app.Run(() => _app.Resolve<IDailyLogSyncProcessor>().Push(CancellationToken.None));

            Assert.True(Stored(accepted).Id > 0 && !Stored(accepted).HasSendError);
            // The refused log carries a send error and is no longer pending, while the accepted
            // one got a server Id and no error.
            Assert.True(Stored(refused).HasSendError && !Stored(refused).IsPendingSend);
        }

        [Fact]
        public void ANoteMadeAndDeletedOfflineIsNeverPosted()
        {
            var log = new Mobile.Common.Sync.ProjectItemIdentifier(901, new Guid("00000901-0000-4000-8000-000000000000"), DTOs.Enums.WorkItemEntityType.DailyLog, LiveApp.Riverside);
            // Pulls the project's logs first, so log 901 is stored locally for the note to belong
            // to.
            _app.Run(() => _app.Resolve<IDailyLogSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            var notes = _app.Resolve<IDailyLogNotesRepository>();
            // Made offline and marked both for sending and for deletion before it is ever pushed.
            var note = new Models.DailyLogNote { DailyLogId = 901, DailyLogClientId = log.ItemClientId, EnterpriseId = 1, Note = "Deleted before sync", NoteHtml = "<p>Deleted before sync</p>" };
            note.MarkForSending();
            note.MarkForDeletion();
            _app.Run(() => notes.Create(note, CancellationToken.None));

            _app.Run(() => _app.Resolve<IDailyLogNoteSyncProcessor>().Push(CancellationToken.None));
            // After the push and then a pull, no stored note may have this text.
            _app.Run(() => _app.Resolve<IDailyLogNoteSyncProcessor>().Pull(true, log, CancellationToken.None));

            Assert.DoesNotContain(_app.Run(() => notes.ReadAll(CancellationToken.None)), x => x.Note == "Deleted before sync");
        }

        [Fact]
        public void ANewDaysLogCopiesThePreviousDaysWorkOfItsSeries()
        {
            OpenDailyLogs();
            // Creates today's log with the title of yesterday's completed log.
            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("type Field Report Shoring, level 3");
            _app.Phone.Run("tap CustomNavBar_RightButton");
            var logs = _app.Resolve<IDailyLogRepository>();
            var work = _app.Resolve<IDailyLogWorkRepository>();
            // Waits until the new log has a server Id before reading it.
            Assert.True(_app.WaitFor(() => _app.Run(() => logs.ReadAll(CancellationToken.None)).Any(log => log.Title == "Shoring, level 3" && log.AssignedDate == DateTime.Today && log.Id > 0)));
            var today = _app.Run(() => logs.ReadAll(CancellationToken.None)).Single(log => log.Title == "Shoring, level 3" && log.AssignedDate == DateTime.Today);

            // Opening the log pulls the previous log of its series; the next opening offers its work.
            _app.Phone.Run("tap Shoring, level 3");
            // The first opening must bring in work entry 910 of the previous log.
            Assert.True(_app.WaitFor(() => _app.Run(() => work.ReadAll(CancellationToken.None)).Any(entry => entry.Id == 910)));
            _app.Phone.Run("back");
            _app.Phone.Run("tap Shoring, level 3");
            _app.Phone.Run("tap Work log");
            // The roll-over prompt names yesterday in MMM d form, computed from DateTime.Today.
            Assert.Contains("Would you like to copy weather and work from " + DateTime.Today.AddDays(-1).ToString("MMM d"), _app.Phone.Run("tap CreateEditWorkLog_RollOverPreviousButton"));
            var copied = _app.Phone.Run("tap Copy");

            // The copied entry shows quantity 4 and a total of 36, with the previous entry's
            // description.
            Assert.Contains("\"Northwind Builders\" | \"4\" | \"36\" | \"Work hours\" | \"Shoring crew\"", copied);
            // Done when the copy is stored under today's log, has a server Id and is no longer
            // pending send.
            Assert.True(_app.WaitFor(() => _app.Run(() => work.ReadAll(CancellationToken.None))
                .Any(entry => entry.DailyLogId == today.Id && entry.Description == "Shoring crew" && entry.Id > 0 && !entry.IsPendingSend)));
        }
    }
}
