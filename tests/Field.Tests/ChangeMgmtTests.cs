/*
 * Drives the change-management screens through a scripted phone, whose Run takes "tap" or "type"
 * commands and returns the resulting screen as text, and checks the pages shown, the text on them,
 * and some service and repository results. ChangeMgmtTests starts a fresh demo session in each
 * test and signs out in a finally block. OnTheDemoPCO holds the shared navigation to the demo PCO.
 * ChangeMgmtLiveTests shares one LiveApp across all its tests, so the open page and the server's
 * records carry over from one test to the next. Those tests drive the sync processors themselves,
 * polling with WaitFor until the records are no longer pending. Both classes are in
 * HostPlatformCollection, so xUnit runs them one after another, never in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.Host;
using Field.Mobile.ChangeMgmtModule.Helpers.Interface;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.ChangeMgmtModule.Views;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Events;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Change management in demo mode (project 101 has "Owner Change - 001" with two
    /// line items): the log and detail, creating and editing a PCO and its line items, costs,
    /// add-ons, markups and comments on the screens, and the add-on rules.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class ChangeMgmtTests
    {
        /// <summary>
        /// Matches a whole text of some item on the screen, unlike Assert.Contains on Run's output,
        /// which matches any substring of the rendered screen.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        [Fact]
        public void TheLogListsTheProjectsPCOsAndOneOpensWithItsItemsAndTotals()
        {
            // Signing out in the finally block runs even when an assertion throws, so a failing
            // test does not leave its demo session behind for the next test in the collection.
            var phone = TestApp.StartDemo();
            try
            {
                // The project is chosen before PCOs is opened, because the log lists only the
                // chosen project's PCOs.
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap PCOs");
                // Show returns the current Screen, with its Page object and its Items, without
                // running a command.
                var log = phone.Show();
                Assert.IsType<PCOLog>(log.Page);
                Assert.True(Shows(log, "Owner Change - 001"));

                // Run returns the rendered text of the screen reached by the tap, so the detail's
                // item description and total are searched for as substrings.
                var detail = phone.Run("tap Owner Change - 001");
                Assert.IsType<PCODetailPage>(phone.Show().Page);
                Assert.Contains("Door and frame relocation", detail);
                Assert.Contains("$69.30", detail);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        // Demo mode, opened on "Owner Change - 001" (a Team-managed PCO) of project 101.
        static void OnTheDemoPCO(Action<Phone> job)
        {
            var phone = TestApp.StartDemo();
            try
            {
                // These are the same six steps as in the first test. A renamed menu label or
                // project name breaks both.
                foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap RMC-101 - Riverside Medical Center", "tap HamburgerMenu_Button", "tap PCOs", "tap Owner Change - 001" })
                {
                    phone.Run(line);
                }
                // Checked before the job runs, so a navigation failure shows up here rather than
                // as a misleading failure inside the job.
                Assert.IsType<PCODetailPage>(phone.Show().Page);
                job(phone);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void APCOIsCreatedFromTheLogAndEdited() => OnTheDemoPCO(phone =>
        {
            // Back leaves the detail for the log, where the right button opens the create page.
            phone.Run("tap CustomNavBar_BackButton");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOCreateEditPage>(phone.Show().Page);
            phone.Run("type PCOCreateEdit_TitleEntry Curb at gate 2");
            // Texts are quoted in the rendered output, so searching for the quoted "Owner Change"
            // matches the choice itself and not "Owner Change - 001".
            Assert.Contains("\"Owner Change\"", phone.Run("tap TYPE"));
            phone.Run("tap Field Condition");
            // Saving from the create page opens the new PCO's detail, which must show both the
            // title and the type chosen.
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCODetailPage>(phone.Show().Page);
            Assert.Contains("Curb at gate 2", detail);
            Assert.Contains("Field Condition", detail);

            // On the detail page the secondary right button opens the edit page, and its save
            // returns to the detail.
            phone.Run("tap CustomNavBar_SecondaryRightButton");
            Assert.IsType<PCOCreateEditPage>(phone.Show().Page);
            phone.Run("type PCOCreateEdit_TitleEntry Curb and gate 2");
            Assert.Contains("Curb and gate 2", phone.Run("tap CustomNavBar_RightButton"));
            Assert.IsType<PCODetailPage>(phone.Show().Page);
        });

        [Fact]
        public void TheEditScreenOpensWithThePCOsValuesAndDate() => OnTheDemoPCO(phone =>
        {
            // An entry renders as its id after '#' followed by its quoted value, so this checks
            // that the title field is filled in with the PCO's current title.
            var edit = phone.Run("tap CustomNavBar_SecondaryRightButton");
            Assert.IsType<PCOCreateEditPage>(phone.Show().Page);
            Assert.Contains("entry #PCOCreateEdit_TitleEntry \"Electrical room door relocation\"", edit);
            Assert.Contains("date \"12/05/2026\"", edit);
        });

        [Fact]
        public void ALineItemIsAddedAndEdited() => OnTheDemoPCO(phone =>
        {
            // The add-line-item button on the detail opens the line item page; its STATUS list
            // offers Approved among its choices.
            phone.Run("tap + ADD LINE ITEM");
            Assert.IsType<PCOCreateEditLineItem>(phone.Show().Page);
            phone.Run("type PCOLineItem_NumberEntry 3");
            phone.Run("type PCOLineItem_DescriptionEntry Extra outlet");
            Assert.Contains("\"Approved\"", phone.Run("tap STATUS"));
            phone.Run("tap Pending");
            Assert.Contains("Extra outlet", phone.Run("tap CustomNavBar_RightButton"));

            // The first edit button on the detail belongs to the existing "Door and frame
            // relocation" item, not to the item just added, as the next assertion confirms.
            var edit = phone.Run("tap PCOItem_EditButton");
            Assert.Contains("Door and frame relocation", edit);
            phone.Run("type PCOLineItem_DescriptionEntry Door, frame and closer");
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.Contains("Door, frame and closer", detail);
            // DoesNotContain proves that the old description was replaced, not kept beside a
            // second item.
            Assert.DoesNotContain("Door and frame relocation", detail);
        });

        [Fact]
        public void ALineItemsEditedNumberIsSaved() => OnTheDemoPCO(phone =>
        {
            phone.Run("tap PCOItem_EditButton");
            // The number is free text, so "1A" is accepted. The quoted match requires exactly that
            // value in the rendered detail.
            phone.Run("type PCOLineItem_NumberEntry 1A");
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCODetailPage>(phone.Show().Page);
            Assert.Contains("\"1A\"", detail);
        });

        [Fact]
        public void ACostIsEditedWithItsPhaseCostTypeVendorAndUnitLookups() => OnTheDemoPCO(phone =>
        {
            // Tapping Material in the costs list opens that cost's page, which shows its vendor.
            phone.Run("tap Door and frame relocation");
            phone.Run("tap COSTS (2)");
            Assert.Contains("Apex Electrical", phone.Run("tap Material"));
            Assert.IsType<PCOItemCostPage>(phone.Show().Page);
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOAddUpdateCost>(phone.Show().Page);
            phone.Run("tap PHASE");
            phone.Run("tap Electrical");
            // The cost types offered are those of the chosen phase.
            Assert.Contains("\"Labor\"", phone.Run("tap COST TYPE"));
            phone.Run("tap Material");
            phone.Run("tap VENDOR");
            phone.Run("tap Apex Electrical");
            // The unit list offers Hours as well as the Each that is chosen next.
            Assert.Contains("\"Hours\"", phone.Run("tap UNIT OF MEASURE"));
            phone.Run("tap Each");
            // The field is addressed by the text it currently shows, 1.00, and is set to 2.
            phone.Run("type 1.00 2");
            var cost = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOItemCostPage>(phone.Show().Page);
            Assert.Contains("$2400.00", cost);
            // Going back to the line item shows the same $2400.00, so the saved cost reached the
            // item's page as well as the cost page.
            Assert.Contains("$2400.00", phone.Run("tap CustomNavBar_BackButton"));
        });

        [Fact]
        public void AnAddOnsPercentAndAMarkupsPercentAreEdited() => OnTheDemoPCO(phone =>
        {
            phone.Run("tap Door and frame relocation");
            phone.Run("tap ADD-ONS (1)");
            phone.Run("tap Bond");
            Assert.IsType<PCOItemAddOnPage>(phone.Show().Page);
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOAddUpdateAddOn>(phone.Show().Page);
            // The field showing the add-on's percent, 1.5000%, is set to 2.
            phone.Run("type 1.5000% 2");
            // 2 % of the net amount of $2640.00.
            Assert.Contains("$52.80", phone.Run("tap CustomNavBar_RightButton"));
            phone.Run("tap CustomNavBar_BackButton");

            phone.Run("tap MARKUPS (2)");
            phone.Run("tap Material");
            Assert.IsType<PCOItemMarkupPage>(phone.Show().Page);
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOUpdateMarkup>(phone.Show().Page);
            // The markup's percent goes from 10 to 15. $180.00 is 15 % of $1200.00, so the
            // markup's basis here is $1200.00.
            phone.Run("type 10.0000% 15");
            Assert.Contains("$180.00", phone.Run("tap CustomNavBar_RightButton"));
            // Back on the line item the new markup amount is shown too.
            Assert.Contains("$180.00", phone.Run("tap CustomNavBar_BackButton"));
        });

        [Fact]
        public void ACommentIsAdded() => OnTheDemoPCO(phone =>
        {
            phone.Run("tap COMMENTS");
            phone.Run("tap + ADD COMMENT");
            // The comment text goes into the rich text editor's web view, addressed by its id.
            phone.Run("type RichTextEditorPage_Webview Pricing sent to owner");
            var detail = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCODetailPage>(phone.Show().Page);
            Assert.Contains("Pricing sent to owner", detail);
        });

        [Fact]
        public void EditingOneOfTwoUnsentPCOsLeavesTheOtherAsItWas() => OnTheDemoPCO(phone =>
        {
            // Each round creates a PCO from the log and ends with back, so the next round starts
            // on the log again.
            phone.Run("tap CustomNavBar_BackButton");
            foreach (var title in new[] { "First curb", "Second curb" })
            {
                foreach (var line in new[] { "tap CustomNavBar_RightButton", "type PCOCreateEdit_TitleEntry " + title, "tap TYPE", "tap Field Condition", "tap CustomNavBar_RightButton", "tap CustomNavBar_BackButton" })
                {
                    phone.Run(line);
                }
            }
            // After the second PCO is edited, the log is reached anew through Project Home and the
            // menu, so the asserted rows come from a freshly opened log.
            foreach (var line in new[] { "tap Second curb", "tap CustomNavBar_SecondaryRightButton", "type PCOCreateEdit_TitleEntry Second gate", "tap CustomNavBar_RightButton", "tap CustomNavBar_BackButton", "tap HamburgerMenu_Button", "tap Project Home", "tap HamburgerMenu_Button" })
            {
                phone.Run(line);
            }
            var log = phone.Run("tap PCOs");
            // "First curb" must still be listed unchanged, so the edit of "Second curb" did not
            // overwrite the other unsent PCO.
            Assert.Contains("\"First curb\"", log);
            Assert.Contains("\"Second gate\"", log);
        });

        [Fact]
        public void AnUnsentPCOsRemovalIsPublishedWithItsClientId() => OnTheDemoPCO(phone =>
        {
            foreach (var line in new[] { "tap CustomNavBar_BackButton", "tap CustomNavBar_RightButton", "type PCOCreateEdit_TitleEntry Curb to remove", "tap TYPE", "tap Field Condition", "tap CustomNavBar_RightButton" })
            {
                phone.Run(line);
            }
            var views = ContainerLocator.Container.Resolve<IPCOViewRepository>();
            // Task.Run with GetAwaiter().GetResult() runs the async read on a pool thread and
            // blocks until it ends. Single throws unless exactly one row has this title.
            var unsent = Task.Run(() => views.ReadAllByProjectId(101, CancellationToken.None)).GetAwaiter().GetResult().Single(x => x.Title == "Curb to remove");
            // The open PCO's page knows it by its client id, the only id an unsent PCO has.
            var removed = new List<Guid>();
            // Passing true to Prism's Subscribe keeps a strong reference to the lambda, so it
            // cannot be collected before the removal publishes the event.
            ContainerLocator.Container.Resolve<IEventAggregator>().GetEvent<PCODeleteEvent>().Subscribe(x => removed.Add(x.PCOId), true);
            Task.Run(() => ContainerLocator.Container.Resolve<IPCOService>().RemovePCO(unsent)).GetAwaiter().GetResult();
            // Exactly one event must arrive, and it must carry the client id.
            Assert.Equal(new[] { unsent.ClientId }, removed);
        });

        [Fact]
        public void AFilterShowsItsStatusUnderItsTitle() => OnTheDemoPCO(phone =>
        {
            // DONE closes the Status choice, and the right button then applies the filter and
            // returns to the log.
            foreach (var line in new[] { "tap CustomNavBar_BackButton", "tap Filter", "tap Status", "tap Pending", "tap DONE" })
            {
                phone.Run(line);
            }
            var log = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOLog>(phone.Show().Page);
            Assert.Contains("label \"Status:\"", log);
        });

        [Fact]
        public void ADateSpanFilterLeftAtTodayIsApplied() => OnTheDemoPCO(phone =>
        {
            // Origination Date is opened, but no dates are picked, so both ends stay at today. The
            // assertion formats today the same way, MM/dd/yyyy.
            foreach (var line in new[] { "tap CustomNavBar_BackButton", "tap Filter", "tap Origination Date" })
            {
                phone.Run(line);
            }
            var log = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PCOLog>(phone.Show().Page);
            Assert.Contains($"Between {DateTime.Now:MM/dd/yyyy} and {DateTime.Now:MM/dd/yyyy}", log);
        });

        [Fact]
        public void APercentAddOnIsItsShareOfItsBasisAndAFixedOneKeepsItsAmount()
        {
            // Start, not StartDemo, is used because only the container is needed, and the helper
            // is resolved from it directly.
            TestApp.Start();
            try
            {
                var helper = ContainerLocator.Container.Resolve<IPCOHelper>();
                // The costs add up to 1500, labor 1000 plus material 500, and the markups add up
                // to 150.
                var costs = new List<PCOCost> { new PCOCost { Estimate = 1000, CostTypeCode = "L", CostType = "Labor" }, new PCOCost { Estimate = 500, CostTypeCode = "M", CostType = "Material" } };
                var markups = new List<PCOMarkup> { new PCOMarkup { MarkupAmount = 150 } };

                // AddOnPercent is a fraction here: with basis CM, 0.1 × (1500 + 150) = 165.
                var onCostsAndMarkups = new PCOAddOn { CalcMethod = "PC - Percentage", Basis = "CM", AddOnPercent = 0.1m };
                helper.CalculateAddOn(onCostsAndMarkups, costs, markups);
                Assert.Equal(165m, onCostsAndMarkups.AddOnAmount);

                // The lowercase "pc" is handled as a percentage too. Basis CT takes only costs of
                // BasisCostType Material: 0.1 × 500 = 50, which rounding to a whole dollar leaves
                // at 50.
                var onOneCostType = new PCOAddOn { CalcMethod = "pc", Basis = "CT", BasisCostType = "Material", AddOnPercent = 0.1m, RoundToWholeDollar = true };
                helper.CalculateAddOn(onOneCostType, costs, markups);
                Assert.Equal(50m, onOneCostType.AddOnAmount);

                // A fixed add-on keeps its 75 even though a percent is given (0.2 × 1500 would be
                // 300), and its percent is cleared to null.
                var fixedAddOn = new PCOAddOn { CalcMethod = "FX", Basis = "C", AddOnAmount = 75m, AddOnPercent = 0.2m };
                helper.CalculateAddOn(fixedAddOn, costs, markups);
                Assert.Equal(75m, fixedAddOn.AddOnAmount);
                Assert.Null(fixedAddOn.AddOnPercent);
            }
            finally
            {
                TestApp.SignOut();
            }
        }
    }

    /// <summary>
    /// Change management signed in live against the stand-in (one server for the class): a PCO
    /// created on the screens and line items pushed to PCO-001 of Riverside Library.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class ChangeMgmtLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// Client id of PCO-001 of Riverside Library on the server, which the later tests pull,
        /// edit and add line items to.
        /// </summary>
        static readonly Guid LivePco = Guid.Parse("00001901-0000-4000-8000-000000000000");

        /// <summary>
        /// xUnit builds one LiveApp for the whole class through IClassFixture. The phone's open
        /// page and the server's records therefore persist between tests, and their order is not
        /// fixed.
        /// </summary>
        readonly LiveApp _app;

        public ChangeMgmtLiveTests(LiveApp app)
        {
            _app = app;
        }

        [Fact]
        public void APCOCreatedOnTheScreensIsSentAndComesBackTeamManaged()
        {
            // The number PCO-077 lets the test find the created PCO's log row afterwards.
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap PCOs", "tap CustomNavBar_RightButton",
                "type PCOCreateEdit_TitleEntry Live curb", "type PCOCreateEdit_NumberEntry PCO-077", "tap TYPE", "tap Owner change" })
            {
                _app.Phone.Run(line);
            }
            Assert.Contains("Live curb", _app.Phone.Run("tap CustomNavBar_RightButton"));
            Assert.IsType<PCODetailPage>(_app.Phone.Show().Page);

            var views = _app.Resolve<IPCOViewRepository>();
            var pcos = _app.Resolve<IPCORepository>();
            // Run blocks on the async call and hands back its result. Single fails if no row, or
            // more than one, has the number.
            var created = _app.Run(() => views.ReadAllByProjectId(LiveApp.Riverside.ProjectId, CancellationToken.None)).Single(x => x.Number == "PCO-077");
            // WaitFor reports whether the condition came true, so Assert.True fails the test when
            // the send never completes.
            Assert.True(_app.WaitFor(() => !_app.Run(() => pcos.GetPCOByClientId(created.ClientId, CancellationToken.None)).IsPendingSend));
            // The identifier carries 0 and the client id. After the pull, the local record holds
            // what the server sent back.
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().PullItem(new ProjectItemIdentifier(0, created.ClientId, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside), true, CancellationToken.None));
            var pulled = _app.Run(() => pcos.GetPCOByClientId(created.ClientId, CancellationToken.None));
            Assert.Equal("Live curb", pulled.Title);
            // The pulled Source must be one that IsManagedByTeam accepts.
            Assert.True(_app.Resolve<IPCOService>().IsManagedByTeam(pulled.Source));
            // The log row takes the server's id, which lets its line items be pushed.
            Assert.True(_app.WaitFor(() => _app.Run(() => views.ReadByClientId(created.ClientId, CancellationToken.None)).Id == created.ClientId));
            // An edited priority reaches the server and comes back on the next pull.
            pulled.Priority = "High";
            // Push is called inside the poll, so each retry sends whatever is still pending.
            _app.Run(() => _app.Resolve<IPCOService>().UpdatePCO(pulled, null, LiveApp.Riverside));
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<IPCOSyncProcessor>().Push(CancellationToken.None));
                var sent = _app.Run(() => pcos.GetPCOByClientId(created.ClientId, CancellationToken.None));
                // Both conditions must hold: no longer pending, and the SignalR message id
                // cleared.
                return !sent.IsPendingSend && sent.SignalRMessageId == null;
            }));
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().PullItem(new ProjectItemIdentifier(0, created.ClientId, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside), true, CancellationToken.None));
            Assert.Equal("High", _app.Run(() => pcos.GetPCOByClientId(created.ClientId, CancellationToken.None)).Priority);
        }

        [Fact]
        public void APCOEditedTwiceLiveIsPushedBothTimes()
        {
            // Built once and used for both PullItem calls.
            var identifier = new ProjectItemIdentifier(0, LivePco, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside);
            // Pull brings the project's PCOs first, then PullItem brings this PCO's record, so
            // GetPCOByClientId finds it locally.
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().PullItem(identifier, true, CancellationToken.None));
            var pcos = _app.Resolve<IPCORepository>();
            foreach (var title in new[] { "Curb, first edit", "Curb, second edit" })
            {
                // The record is read again in each round, so the second edit starts from the
                // record as the first send left it.
                var pco = _app.Run(() => pcos.GetPCOByClientId(LivePco, CancellationToken.None));
                pco.Title = title;
                _app.Run(() => _app.Resolve<IPCOService>().UpdatePCO(pco, null, LiveApp.Riverside));
                // Sent, and the hub's confirmation clears its message id, which lets the next edit go.
                Assert.True(_app.WaitFor(() =>
                {
                    _app.Run(() => _app.Resolve<IPCOSyncProcessor>().Push(CancellationToken.None));
                    var sent = _app.Run(() => pcos.GetPCOByClientId(LivePco, CancellationToken.None));
                    return !sent.IsPendingSend && sent.SignalRMessageId == null;
                }));
            }
            // A final pull checks that the server holds the second title, not only the local copy.
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().PullItem(identifier, true, CancellationToken.None));
            Assert.Equal("Curb, second edit", _app.Run(() => pcos.GetPCOByClientId(LivePco, CancellationToken.None)).Title);
        }

        [Fact]
        public void AnAddOnSavedOnTheScreensIsShownOnceWhenItIsSentAndCountsInTheTotals()
        {
            // The PCO created on the screens may still be open.
            if (_app.Phone.Show().Page is PCODetailPage)
            {
                // Run's "back" command leaves the detail, so the menu steps below start from a
                // page that has the menu button.
                _app.Phone.Run("back");
            }
            // The cost of 2677 is typed into a field addressed by "@18". The Bond add-on is then
            // saved on the same line item.
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap PCOs", "tap Owner change - PCO-001",
                "tap Footing concrete and rebar", "tap COSTS (0)", "tap + ADD COST", "tap PHASE", "tap Concrete", "tap COST TYPE", "tap Material", "type @18 2677", "tap CustomNavBar_RightButton",
                "tap ADD-ONS (0)", "tap + ADD ADD-ON", "tap ADD-ON CODE", "tap Bond", "tap CustomNavBar_RightButton" })
            {
                _app.Phone.Run(line);
            }
            var addOns = _app.Resolve<IPCOAddOnRepository>();
            Assert.True(_app.WaitFor(() =>
            {
                // The cost is pushed before the add-on in each round.
                _app.Run(() => _app.Resolve<IPCOCostSyncProcessor>().Push(CancellationToken.None));
                _app.Run(() => _app.Resolve<IPCOAddOnSyncProcessor>().Push(CancellationToken.None));
                var saved = _app.Run(() => addOns.ReadPCOAddOnsByPCOId(LivePco, CancellationToken.None));
                // Any is required because All is true on an empty list, which would let the wait
                // succeed before the add-on was saved.
                return saved.Any() && saved.All(x => !x.IsPendingSend);
            }));
            // The sent add-on (1.5 % of the $2677.00 cost) is in the line item's and the PCO's totals.
            Assert.True(_app.WaitFor(() => _app.Phone.Run("show").Contains("\"ADD-ONS (1)\" | \"Add-Ons Total\" | \"$40.16\"")));
            var shown = _app.Phone.Show().Items;
            // The item right after the "Add-Ons" label holds that total's amount.
            Assert.Contains("$40.16", shown[shown.FindIndex(x => x.Texts.Contains("Add-Ons")) + 1].Texts);
            // Leaves the detail so that later tests do not start on this page.
            _app.Phone.Run("back");
        }

        [Fact]
        public void ANewLineItemIsPushedWithItsCostAndOneTheServerRefusesStaysUnsent()
        {
            var app = _app;
            {
                app.Run(() => app.Resolve<IPCOSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
                app.Run(() => app.Resolve<IPCOSyncProcessor>().PullItem(new ProjectItemIdentifier(0, LivePco, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside), true, CancellationToken.None));
                var synced = new List<Guid>();
                app.Resolve<IEventAggregator>().GetEvent<PCOItemSyncSuccessfulEvent>().Subscribe(x => synced.Add(x.ItemClientId));

                var service = app.Resolve<IPCOService>();
                // The item with a number is one the server takes. The item without one is the one
                // the server refuses.
                var item = new PCOItem { PCOId = LivePco, Number = "9", Description = "Added curb" };
                var refused = new PCOItem { PCOId = LivePco, Description = "No number" };
                // A cost added while its item has no server id yet waits for the item.
                var costs = app.Resolve<IPCOCostRepository>();
                // The cost is tied to the item through PCOItemClientId and is marked for sending
                // before the item exists on the server.
                var cost = new PCOCost { PCOId = LivePco, PCOItemClientId = item.ClientId, Estimate = 250 };
                cost.MarkForSending();
                app.Run(() => costs.Create(cost, CancellationToken.None));
                app.Run(() => service.CreatePCOItem(item, LiveApp.Riverside));
                app.Run(() => service.CreatePCOItem(refused, LiveApp.Riverside));

                var items = app.Resolve<IPCOItemRepository>();
                Assert.True(app.WaitFor(() =>
                {
                    // The item is pushed before the cost in each round, so the cost can go once
                    // its item has been sent.
                    app.Run(() => app.Resolve<IPCOItemSyncProcessor>().Push(CancellationToken.None));
                    app.Run(() => app.Resolve<IPCOCostSyncProcessor>().Push(CancellationToken.None));
                    return !app.Run(() => costs.ReadByClientId(cost.ClientId, CancellationToken.None)).IsPendingSend;
                }));
                var sent = app.Run(() => items.ReadByClientId(item.ClientId, CancellationToken.None));
                // Once sent, the item's Id equals its client id.
                Assert.Equal(item.ClientId, sent.Id);
                Assert.False(sent.IsPendingSend);
                // The sync success event carries the item's client id.
                Assert.Contains(item.ClientId, synced);
                // A new pull brings the item back from the server with the cost in its total.
                app.Run(() => app.Resolve<IPCOSyncProcessor>().PullItem(new ProjectItemIdentifier(0, LivePco, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside), true, CancellationToken.None));
                var pulled = app.Run(() => items.ReadPCOItemsByPCOId(LivePco, CancellationToken.None));
                // The pulled item's CostTotal includes the 250 cost.
                Assert.Contains(pulled, x => x.Id == item.ClientId && x.CostTotal == 250);

                var kept = app.Run(() => items.ReadByClientId(refused.ClientId, CancellationToken.None));
                // The refused item stays local with a send error, and its Id remains Guid.Empty.
                Assert.True(kept.HasSendError);
                Assert.Equal(Guid.Empty, kept.Id);
            }
        }

        [Fact]
        public void ATransferToERPTheServerAnswersWithoutABodyFails()
        {
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            _app.Run(() => _app.Resolve<IPCOSyncProcessor>().PullItem(new ProjectItemIdentifier(0, LivePco, Field.DTOs.Enums.WorkItemEntityType.PCO, LiveApp.Riverside), true, CancellationToken.None));
            // The server answers 404 with an empty body, which the REST service gives back as null.
            var client = typeof(Field.Mobile.Common.Services.RestService).GetField("_httpClient", BindingFlags.Static | BindingFlags.NonPublic);
            client.SetValue(null, new HttpClient(new NotFoundWithoutBody()));
            try
            {
                Assert.False(_app.Run(() => _app.Resolve<IPCOService>().TransferToERP(LiveApp.Riverside, LivePco, CancellationToken.None)));
            }
            finally
            {
                // The field is set back to null in the finally block, even when the assertion
                // fails.
                client.SetValue(null, null);
            }
        }

        class NotFoundWithoutBody : HttpMessageHandler
        {
            /// <summary>
            /// Every request gets a 404 with no content. RequestMessage links the response to the
            /// request that was sent.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request });
        }
    }
}
