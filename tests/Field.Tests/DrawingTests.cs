/*
 * Drives the drawings module with text commands and checks the pages, rows, dialogs and view-model
 * state that result. DrawingTests starts a demo App in each test and opens project 101's
 * architectural group; its SignOut also overwrites the drawing area kept by AppSettingService,
 * because that setting outlives the instance and otherwise changes which area the next test opens
 * on. DrawingLiveTests shares one LiveApp across all its tests through IClassFixture, so
 * OpenDrawings first backs out to a known page, and each test puts the area, the network variable
 * and any pending records back in finally. Some tests reach into the viewer's view models to set
 * state this host cannot produce, such as authorization or a markup id from the native viewer, and
 * record PropertyChanged events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITETEC.DrawingMgmt.Parsing.Models;
using Field.Host;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Views;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.Sync.Processors;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Mobile.DrawingModule.Views;
using Field.Models;
using Field.Models.Drawings;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The drawings module from the App's start in demo mode: project 101's sheets
    /// A-101 and A-580 (revisions 1 and 2) in area Building A, E-201 in Building B. The PDF itself
    /// is not drawn on this host (its renderer is Android's); the pages around it are.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DrawingTests
    {
        /// <summary>
        /// The demo user's explorer of project 101, its architectural group opened.
        /// </summary>
        private static Phone OpenDrawings()
        {
            var phone = TestApp.StartDemo();
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap RMC-101 - Riverside Medical Center");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Drawings");
            phone.Run("tap ARCHITECTURAL");
            return phone;
        }

        private static void SignOut()
        {
            // The object initializer writes the stored setting; the instance itself is dropped. A
            // later new AppSettingService reads back what an earlier one wrote, so the value lives
            // outside any one instance.
            new AppSettingService { CurrentDrawingArea = string.Empty };
            TestApp.SignOut();
        }

        /// <summary>
        /// Unlike the documents helper, this takes items that are rows themselves; First throws if
        /// a row has no text. Internal, so the live tests reuse it.
        /// </summary>
        internal static string[] Rows(Screen screen) => screen.Items.Where(item => item.Kind == "row").Select(item => item.Texts.First()).ToArray();

        /// <summary>
        /// Single throws unless there is exactly one subtitle label with exactly one text, so every
        /// call also checks that the viewer shows one sheet heading.
        /// </summary>
        private static string Sheet(Screen screen) => screen.Items.Single(item => item.AutomationId == "Modal_SubTitleLabel").Texts.Single();

        private static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        [Fact]
        public void TheExplorerListsTheFirstAreasSheetsWithTheirCurrentRevisionAndTheSearchFiltersThem()
        {
            var phone = OpenDrawings();
            try
            {
                var explorer = phone.Show();
                Assert.IsType<DrawingExplorer>(explorer.Page);
                // The explorer opens on the first area, and its name appears in upper case in the
                // title.
                Assert.Contains(explorer.Items, item => item.AutomationId == "Modal_TitleLabel" && item.Texts.Contains("BUILDING A"));
                Assert.Equal(new[] { "A-101", "A-580" }, Rows(explorer));
                // A row's texts run number, title, revision, issue date; A-580 shows ASI-01, its
                // current revision, not IFC.
                Assert.Contains(explorer.Items, item => item.Texts.SequenceEqual(new[] { "A-580", "VERTICAL CIRCULATION DETAILS", "Revision: ASI-01", "Issued: Sunday, 15 November 2026" }));

                // The lower-case word matches A-580's upper-case title, and the next 'type'
                // replaces the search text, so '101' is matched against the number alone.
                phone.Run("type Drawing_SearchBar circulation");
                Assert.Equal(new[] { "A-580" }, Rows(phone.Show()));
                phone.Run("type Drawing_SearchBar 101");
                Assert.Equal(new[] { "A-101" }, Rows(phone.Show()));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AnotherAreaChosenShowsItsSheetsAndIsKeptForTheNextVisit()
        {
            var phone = OpenDrawings();
            try
            {
                // AREA opens the area list, which shows both areas by name.
                phone.Run("tap AREA");
                var areas = phone.Show();
                Assert.IsType<DrawingAreaSelection>(areas.Page);
                Assert.Equal(new[] { "Building A", "Building B" }, Rows(areas));

                phone.Run("tap Building B");
                // After an area is chosen the disciplines are listed again, and ELECTRICAL holds
                // Building B's one sheet.
                phone.Run("tap ELECTRICAL");
                var explorer = phone.Show();
                Assert.IsType<DrawingExplorer>(explorer.Page);
                Assert.Contains(explorer.Items, item => item.AutomationId == "Modal_TitleLabel" && item.Texts.Contains("BUILDING B"));
                Assert.Equal(new[] { "E-201" }, Rows(explorer));
                // The choice is written to the app settings, so a fresh AppSettingService reads it
                // back.
                Assert.Equal("Building B", new AppSettingService().CurrentDrawingArea);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void ATappedSheetOpensInTheViewerWhoseArrowsStepThroughTheAreasSheetsInOrder()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                var viewer = phone.Show();
                Assert.IsType<DrawingPdfViewerCarouselPage>(viewer.Page);
                // The subtitle joins the sheet number and title with a space.
                Assert.Equal("A-580 VERTICAL CIRCULATION DETAILS", Sheet(viewer));

                // The last sheet of the area has no next one; E-201 lies in another area.
                phone.Run("tap NextArrow");
                Assert.Equal("A-580 VERTICAL CIRCULATION DETAILS", Sheet(phone.Show()));
                phone.Run("tap PreviousArrow");
                Assert.Equal("A-101 FIRST FLOOR PLAN", Sheet(phone.Show()));

                // The nav bar's back button leaves the carousel and returns to the explorer.
                phone.Run("tap CustomNavBar_BackButton");
                Assert.IsType<DrawingExplorer>(phone.Show().Page);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void RecentlyViewedListsTheLastOpenedSheetFirstAndOpensItWithoutTheCarousel()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                // Stepping back to A-101 makes it the last sheet viewed, so it must head the
                // recent list.
                phone.Run("tap PreviousArrow");
                phone.Run("tap CustomNavBar_BackButton");
                phone.Run("tap CustomNavBar_SecondaryRightButton");
                var recent = phone.Show();
                Assert.IsType<DrawingRecentlyViewed>(recent.Page);
                // The list may hold more rows than these two; only the first two are checked, and
                // their texts join number and title with ' - '.
                Assert.Equal(new[] { "A-101 - FIRST FLOOR PLAN", "A-580 - VERTICAL CIRCULATION DETAILS" }, Rows(recent).Take(2));

                phone.Run("tap A-580 - VERTICAL CIRCULATION DETAILS");
                var viewer = phone.Show();
                Assert.IsType<DrawingPdfViewerCarouselPage>(viewer.Page);
                Assert.Equal("A-580 VERTICAL CIRCULATION DETAILS", Sheet(viewer));
                // Opened from the recent list, the carousel holds only that sheet, so no previous
                // arrow is drawn.
                Assert.DoesNotContain(viewer.Items, item => item.AutomationId == "PreviousArrow");
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AnOlderRevisionChosenFromTheOptionsShowsTheWarningAndOffersNoMarkup()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                // On the current revision the markup button is present.
                Assert.Contains(phone.Show().Items, item => item.AutomationId == "DrawingAddAnnotation");
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap View Revisions");
                // The revisions dialog lists each revision, marks the one shown as currently
                // selected, and ends with Cancel.
                Assert.Equal(new[] { "Revision IFC", "Revision ASI-01 - Currently Selected", "Cancel" }, phone.Show().Dialog.Buttons);

                phone.Run("tap Revision IFC");
                var viewer = phone.Show();
                // An older revision carries the warning banner and loses the markup button.
                Assert.Contains(viewer.Items, item => item.AutomationId == "Drawing_PreviousRevisionWarning");
                Assert.DoesNotContain(viewer.Items, item => item.AutomationId == "DrawingAddAnnotation");
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AUserWithoutMarkupRightsStaysReadOnlyAfterSwitchingBackToTheLatestRevision()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                // The carousel's binding context holds the viewer of the shown sheet as
                // CurrentItem; the test changes that item's rights directly.
                var viewer = Assert.IsType<DrawingPdfViewerViewModel>(((DrawingPdfViewerCarouselPageViewModel)phone.Show().Page.BindingContext).CurrentItem);
                // Rights to view the sheet, without the markup bit (8).
                viewer.CurrentDrawingItem.ActionAuthorization = 1;
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap View Revisions");
                phone.Run("tap Revision IFC");
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap View Revisions");
                phone.Run("tap Revision ASI-01");
                // Going back to the latest revision clears the older-revision flag, yet the viewer
                // stays read-only, so the rights are read again rather than the state being reset
                // to editable.
                Assert.False(viewer.IsOlderRevision);
                Assert.Equal(PdfViewerState.Readonly, viewer.CurrentViewerState);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void ADeepLinkToAnotherSheetClosesTheOpenSheetAndOpensTheLinkedOne()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                // Passes an app link that names project 101 and a sheet by id; the returned task
                // is discarded, and 'wait 3' gives the handler time to close A-580 and open the
                // linked sheet, which the test expects to be A-101.
                _ = ContainerLocator.Container.Resolve<IHandleAppLifecycle>().OnAppLinkRequestReceived(new Uri("https://team.example/vo/drawing-mgmt/1000/project/101/8200/8200;buid=2000"));
                phone.Run("wait 3");
                var viewer = phone.Show();
                Assert.IsType<DrawingPdfViewerCarouselPage>(viewer.Page);
                Assert.Equal("A-101 FIRST FLOOR PLAN", Sheet(viewer));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void CompareSetsTheSheetAgainstItsPreviousRevisionOrARevisionOfAnotherSheet()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap Compare");
                var compare = phone.Show();
                Assert.IsType<DrawingComparison>(compare.Page);
                // By default the current revision (Rev 2) is compared with the previous one (Rev
                // 1), and no busy indicator is left once both have loaded.
                Assert.True(Shows(compare, "A-580 - VERTICAL CIRCULATION DETAILS Rev 2"));
                Assert.True(Shows(compare, "A-580 - VERTICAL CIRCULATION DETAILS Rev 1"));
                Assert.DoesNotContain(compare.Items, item => item.Kind == "busy");

                // 'Compare with' leads through a sheet list and then that sheet's revisions; IFC
                // of A-101 shows as Rev 1 in the comparison.
                phone.Run("tap Compare with");
                Assert.IsType<DrawingItemSelection>(phone.Show().Page);
                phone.Run("tap A-101 - FIRST FLOOR PLAN");
                Assert.IsType<DrawingRevisionSelection>(phone.Show().Page);
                phone.Run("tap Revision IFC");
                compare = phone.Show();
                Assert.IsType<DrawingComparison>(compare.Page);
                Assert.True(Shows(compare, "A-101 - FIRST FLOOR PLAN Rev 1"));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void ASaveThatReadsNoMarkupStillLetsTheViewerBeLeft()
        {
            var phone = OpenDrawings();
            try
            {
                // The demo revision holds no markup, so the save reads none and stops.
                phone.Run("tap A-580");
                // Adds a cloud markup, then the secondary right button saves; back then asks about
                // unsaved changes, and Discard Changes must still reach the explorer.
                phone.Run("tap DrawingAddAnnotation");
                phone.Run("tap AddCloudAnnotation");
                phone.Run("tap CustomNavBar_SecondaryRightButton");
                phone.Run("tap CustomNavBar_BackButton");
                phone.Run("tap Discard Changes");
                Assert.IsType<DrawingExplorer>(phone.Show().Page);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AnRfiLinkedFromTheMarkupToolsShowsInTheRelatedSlideUpWhichOpensIt()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                phone.Run("tap DrawingAddAnnotation");
                // The RFI markup tool offers linking an existing record; the row id joins type,
                // subject and number.
                phone.Run("tap AddRFIAnnotation");
                phone.Run("tap Link Existing Item");
                Assert.IsType<RelatedRecordSelection>(phone.Show().Page);
                phone.Run("tap Request for Information_Roof drain locations_003");
                // Closing the selection and applying returns to the viewer, whose related slide-up
                // lists the linked RFI by subject.
                phone.Run("tap CustomNavBar_CloseButton");
                phone.Run("tap Apply");
                var viewer = phone.Show();
                Assert.IsType<DrawingPdfViewerCarouselPage>(viewer.Page);
                Assert.True(Shows(viewer, "Roof drain locations"));

                // Open in the slide-up navigates to the RFI's detail page.
                phone.Run("tap Open");
                var rfi = phone.Show();
                Assert.Contains(rfi.Items, item => item.AutomationId == "RfiDetail_SubjectLabel" && item.Texts.Contains("Roof drain locations"));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AMarkupLinkedToANewOrAnExistingRecordIsSetOnTheMainThread()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                var viewer = Assert.IsType<DrawingPdfViewerViewModel>(((DrawingPdfViewerCarouselPageViewModel)phone.Show().Page.BindingContext).CurrentItem);
                // One entry is recorded for each ReselectAnnotations or LinkedItem change. The
                // handler runs on whichever thread raises PropertyChanged, so each entry shows
                // whether the view model set the property on the main thread.
                var onMainThread = new List<bool>();
                viewer.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName is nameof(DrawingPdfViewerViewModel.ReselectAnnotations) or nameof(DrawingPdfViewerViewModel.LinkedItem)) onMainThread.Add(HostPlatform.MainThread.IsMainThread);
                };
                phone.Run("tap DrawingAddAnnotation");
                // First path: a new issue is created from the markup tools and saved.
                phone.Run("tap AddIssueAnnotation");
                phone.Run("tap Create New Item");
                phone.Run("type issueCreateEdit_titleEntry Cracked tile at lobby");
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap DrawingAddAnnotation");
                // Second path: an existing RFI is linked; both paths have to set their properties
                // on the main thread.
                phone.Run("tap AddRFIAnnotation");
                phone.Run("tap Link Existing Item");
                phone.Run("tap Request for Information_Roof drain locations_003");
                phone.Run("tap CustomNavBar_CloseButton");
                phone.Run("tap Apply");
                // NotEmpty guards against a vacuous pass, since Assert.All holds on an empty list.
                Assert.NotEmpty(onMainThread);
                Assert.All(onMainThread, Assert.True);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AnIssueCreatedFromTheMarkupToolsAfterAnotherMarkupsLinkGetsAMarkupOfItsOwn()
        {
            var phone = OpenDrawings();
            try
            {
                phone.Run("tap A-580");
                var viewer = Assert.IsType<DrawingPdfViewerViewModel>(((DrawingPdfViewerCarouselPageViewModel)phone.Show().Page.BindingContext).CurrentItem);
                // Collects the markup id of each non-null LinkedItem the viewer sets.
                var linked = new List<Guid?>();
                viewer.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(DrawingPdfViewerViewModel.LinkedItem) && viewer.LinkedItem != null) linked.Add(viewer.LinkedItem.AnnotationId);
                };
                // The link button of a markup drawn before (the Android viewer's), then closed unlinked.
                var markup = Guid.NewGuid();
                viewer.NavigateToRelateRecordPage(markup.ToString());
                phone.Run("tap CustomNavBar_CloseButton");
                phone.Run("tap DrawingAddAnnotation");
                phone.Run("tap AddIssueAnnotation");
                phone.Run("tap Create New Item");
                phone.Run("type issueCreateEdit_titleEntry Cracked tile at lobby");
                phone.Run("tap CustomNavBar_RightButton");
                // Exactly one link is set, for the new issue's own markup, and it must not reuse
                // the id of the earlier markup whose selection was closed unlinked.
                Assert.NotEqual(markup, Assert.Single(linked));
            }
            finally
            {
                SignOut();
            }
        }
    }

    /// <summary>
    /// The drawings signed in live against the stand-in (stubs/FieldServer), one App for the class:
    /// project 101 "Riverside Library" has A-101 (version 1732) in area Level 1; project 102's
    /// settings name the ISO 19650 drawing-name parser.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DrawingLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// A single LiveApp is shared by every test in the class, so state left by one test reaches
        /// the next.
        /// </summary>
        readonly LiveApp _app;

        public DrawingLiveTests(LiveApp app) => _app = app;

        void OpenDrawings(string project)
        {
            // Backs out at most six times until the work items or the drawing explorer is shown;
            // the cap stops the loop on a page that never leaves.
            for (var step = 0; step < 6 && !(_app.Phone.Show().Page is WorkItems || _app.Phone.Show().Page is DrawingExplorer); step++)
            {
                _app.Phone.Run("back");
            }
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap " + project, "tap HamburgerMenu_Button", "tap Drawings", "tap ARCHITECTURAL" })
            {
                _app.Phone.Run(line);
            }
        }

        [Fact]
        public void TheExplorerPullsTheSheetsAndTheProjectSettingsWithTheirParserType()
        {
            try
            {
                OpenDrawings("NW-101 - Riverside Library");
                var explorer = _app.Phone.Show();
                Assert.Contains(explorer.Items, item => item.AutomationId == "Modal_TitleLabel" && item.Texts.Contains("LEVEL 1"));
                // The live project's first area is Level 1, with A-101 as its only architectural
                // sheet.
                Assert.Equal(new[] { "A-101" }, DrawingTests.Rows(explorer));

                // The settings name the drawing-name parser (BRITETEC.DrawingMgmt.Parsing) as text.
                OpenDrawings("NW-102 - Harbor Office Tower");
                var drawings = _app.Resolve<IDrawingService>();
                // The parser type comes back as an enum value, Default for 101 and ISO19650 for
                // 102.
                Assert.Equal(DrawingParserType.Default, _app.Run(() => drawings.GetDrawingProjectSettings(101)).DrawingParserType);
                Assert.Equal(DrawingParserType.ISO19650, _app.Run(() => drawings.GetDrawingProjectSettings(102)).DrawingParserType);
            }
            finally
            {
                // Overwrites the stored area so the next test's explorer is not opened on this
                // project's area.
                new AppSettingService { CurrentDrawingArea = string.Empty };
            }
        }

        [Fact]
        public void AMarkupSavedOfflineIsKeptUnsentAndPushedWithItsVersionOnceOnline()
        {
            try
            {
                OpenDrawings("NW-101 - Riverside Library");
                _app.Phone.Run("tap A-101");
                var versions = _app.Resolve<IDrawingVersionRepository>();
                var version = _app.Run(() => versions.GetDrawingVersionById(1732, default));
                version.Annotations = "<xfdf><annots><square name=\"a1\"/></annots></xfdf>";

                // With the network variable set to None, the save is expected to fail to reach the
                // server and keep version 1732 as the only record pending send.
                Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "None");
                var (saved, kept) = _app.Run(() => _app.Resolve<IDrawingDataService>().CreateNewDrawingVersionAsync(version));
                Assert.False(saved);
                Assert.Equal(1732, Assert.Single(_app.Run(() => versions.GetAllRecordsPendingSend(default))).Id);

                Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "Internet");
                // Once the variable allows the network again, pushing the drawing-version
                // processor empties the pending list.
                _app.Run(() => _app.Resolve<ISyncManager>().ProcessorPush(typeof(DrawingVersionSyncProcessor)));
                Assert.Empty(_app.Run(() => versions.GetAllRecordsPendingSend(default)));
                var drawing = _app.Run(() => _app.Resolve<IDrawingManagementRepository>().GetDrawingByIdAsync(kept.DrawingId, default));
                // Reads the sheet's metadata back from the server; the remote version must carry
                // the markup that was saved offline.
                var (read, remote) = _app.Run(() => _app.Resolve<IDrawingDataService>().GetRemoteDrawingMetaDataAsync(new ProjectItemIdentifier(drawing)));
                Assert.True(read);
                Assert.Equal(version.Annotations, remote.Version.Annotations);
            }
            finally
            {
                // Restores network access, leaves the viewer and overwrites the area even on
                // failure, since the App is shared with the other tests.
                Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "Internet");
                _app.Phone.Run("tap CustomNavBar_BackButton");
                new AppSettingService { CurrentDrawingArea = string.Empty };
            }
        }

        [Fact]
        public void AMarkupLinkedToARecordNotYetSentIsKeptUnsentWhenSavedOnline()
        {
            var versions = _app.Resolve<IDrawingVersionRepository>();
            DrawingVersion kept = null;
            try
            {
                OpenDrawings("NW-101 - Riverside Library");
                _app.Phone.Run("tap A-101");
                var version = _app.Run(() => versions.GetDrawingVersionById(1732, default));
                // The RFI it links to was made on the phone and has no server id yet.
                version.CustomAnnotations = new List<CustomAnnotation>
                {
                    new CustomAnnotation { DrawingVersionId = 1732, XFDF = $"<xfdf><annots><link uri=\"https://team.example/vo/pc/1/rfi/101/{Guid.NewGuid()};buid=10\"/></annots></xfdf>" }
                };

                // Declared apart so the deconstruction can assign kept, which is declared outside
                // try for the finally block.
                bool saved;
                (saved, kept) = _app.Run(() => _app.Resolve<IDrawingDataService>().CreateNewDrawingVersionAsync(version));
                // Even online, a markup linked to an unsent record is not saved to the server, and
                // the version stays pending.
                Assert.False(saved);
                Assert.Equal(1732, Assert.Single(_app.Run(() => versions.GetAllRecordsPendingSend(default))).Id);
            }
            finally
            {
                // Marks the pending version as sent and stores it, so the shared App's pending
                // list is empty again; the offline test asserts a single pending record and then
                // none.
                if (kept != null)
                {
                    kept.MarkAsSent();
                    _app.Run(() => versions.Upsert(kept, default));
                }
                _app.Phone.Run("tap CustomNavBar_BackButton");
                new AppSettingService { CurrentDrawingArea = string.Empty };
            }
        }
    }
}
