/*
 * Drives the photos module through Phone text commands and checks page types and the rendered
 * screen text. In PhotoTests, RunDemo gives each job a new demo App on its own data folder,
 * already opened at project RMC-101's Photos, and signs out and restores FIELD_DATA_DIR
 * afterwards. CameraFolder writes one PNG for the App's camera to read through FIELD_CAMERA_DIR,
 * and the library test passes a picked-files folder through FIELD_PICK_DIR. The tests set these
 * variables before the App needs them, then clear them and delete the folder in finally. The two
 * live classes share one signed-in LiveApp per class; their constructors run before each test and
 * bring the phone back to a known page, because pages an earlier test opened stay open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common.Events;
using Field.Host;
using Field.Mobile.Common.Repositories;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Mobile.PhotoModule.Sync.Interfaces;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Mobile.PhotoModule.Views;
using Field.Models.PhotoManagement;
using Prism.Events;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The photos module on the App as the host starts it: in demo mode, project 101
    /// "Riverside Medical Center" has the album "Site Progress" (three photos) and the photo
    /// "Site entrance.jpg" at its root, and the tags Concrete, Electrical and Safety.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class PhotoTests
    {
        /// <summary>
        /// True when any item on the screen has the given text among its Texts.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        /// <summary>
        /// The camera stand-in takes its shots from FIELD_CAMERA_DIR: one small picture.
        /// </summary>
        internal static string CameraFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets a new folder
            // that the caller must delete.
            var folder = Path.Combine(Path.GetTempPath(), "field-tests-camera-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var bitmap = new SkiaSharp.SKBitmap(8, 8))
            using (var image = SkiaSharp.SKImage.FromBitmap(bitmap))
            using (var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100))
            {
                // The only file in the folder is shot.png, an 8 by 8 PNG, and the live upload test
                // also opens it by that name.
                File.WriteAllBytes(Path.Combine(folder, "shot.png"), data.ToArray());
            }
            return folder;
        }

        /// <summary>
        /// Each job on demo records of its own: a data folder of its own, the process's put back after.
        /// </summary>
        static void RunDemo(Action<Phone> job)
        {
            // The old value may be null; passing null back to SetEnvironmentVariable in finally
            // removes the variable, so both cases are restored.
            var dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Path.Combine(Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            // The new data folder is set before StartDemo, so the App started here uses it rather
            // than an earlier test's data.
            var phone = TestApp.StartDemo();
            try
            {
                // Every job starts from the same place: project RMC-101 chosen from the menu and
                // then its Photos page.
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Photos");
                job(phone);
            }
            finally
            {
                // Runs even when the job's assertions fail, so the next test starts from a
                // signed-out host and the process's data folder.
                TestApp.SignOut();
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", dataDirectory);
            }
        }

        [Fact]
        public void TheExplorerOpensAnAlbumAndAPhotoInTheViewerWithItsDetail() => RunDemo(phone =>
        {
            var root = phone.Show();
            Assert.IsType<PhotoExplorer>(root.Page);
            // Both the album and the loose photo must be on the explorer's root screen.
            Assert.True(Shows(root, "Site Progress") && Shows(root, "Site entrance.jpg"));

            var album = phone.Run("tap Site Progress");
            Assert.Contains("Stair 2 landing.jpg", album);
            // The album screen lists only its own photos, not the one at the root.
            Assert.DoesNotContain("Site entrance.jpg", album);

            phone.Run("tap Level 2 slab pour.jpg");
            Assert.IsType<PhotoViewer>(phone.Show().Page);
            // The right nav-bar button opens a menu, and "Info" appears in it as quoted text.
            Assert.Contains("\"Info\"", phone.Run("tap CustomNavBar_RightButton"));
            var detail = phone.Run("tap Info");
            Assert.IsType<PhotoDetail>(phone.Show().Page);
            // The detail screen renders one label per line, so "\n" between two labels checks that
            // the value comes right after its caption.
            Assert.Contains("label \"Uploaded By\"\nlabel \"James Carter\"", detail);
            Assert.Contains("label \"Album:\"\nlabel \"Site Progress\"", detail);
        });

        [Fact]
        public void TheTimelineGroupsPhotosByWeekAndOpensTheFilters() => RunDemo(phone =>
        {
            var timeline = phone.Run("tap CustomNavBar_SecondaryRightButton");
            Assert.IsType<PhotoTimeline>(phone.Show().Page);
            // The timeline text nests rows under groups by indentation; the check needs these two
            // week groups in this order, each followed by exactly two rows.
            Assert.Contains("group \"7 Dec 2026 - 13 Dec 2026\"\n    row\n    row\n  group \"30 Nov 2026 - 6 Dec 2026\"\n    row\n    row", timeline);

            var filters = phone.Run("tap Filter");
            Assert.IsType<PhotoFilters>(phone.Show().Page);
            // Filters shows "Week" as a tappable item.
            Assert.Contains("tap \"Week\"", filters);
        });

        [Fact]
        public void ATakenPhotoJoinsTheAlbumPendingSync()
        {
            var camera = CameraFolder();
            // Set before RunDemo starts the App, so its camera reads from this folder.
            Environment.SetEnvironmentVariable("FIELD_CAMERA_DIR", camera);
            try
            {
                RunDemo(phone =>
                {
                    phone.Run("tap Site Progress");
                    Assert.Contains("\"Take Photo\"", phone.Run("tap CustomNavBar_RightButton"));
                    phone.Run("tap Take Photo");
                    Assert.IsType<PhotoCamera>(phone.Show().Page);
                    // The screen after one capture must show a "1" label.
                    Assert.Contains("label \"1\"", phone.Run("tap CustomCamera_CaptureButton"));
                    phone.Run("tap CustomCamera_SaveButton");
                    Assert.IsType<PhotoTagging>(phone.Show().Page);

                    var album = phone.Run("tap CustomNavBar_RightButton");
                    Assert.IsType<PhotoExplorer>(phone.Show().Page);
                    // A row renders as its quoted texts joined by " | ", so the new "_MOBILE.jpg"
                    // photo must show "Pending Sync..." in its second text.
                    Assert.Contains("_MOBILE.jpg\" | \"Pending Sync...\"", album);
                    // The existing photo stays in the album next to the new one.
                    Assert.Contains("row \"Stair 2 landing.jpg\"", album);
                });
            }
            finally
            {
                // Cleared and deleted with its contents even if the job failed, so the camera
                // setting does not reach other tests.
                Environment.SetEnvironmentVariable("FIELD_CAMERA_DIR", null);
                Directory.Delete(camera, true);
            }
        }

        [Fact]
        public void ATagPickedFromTheTagListIsAddedToThePhoto() => RunDemo(phone =>
        {
            phone.Run("tap Site Progress");
            phone.Run("tap Stair 2 landing.jpg");
            phone.Run("tap CustomNavBar_RightButton");
            var tagging = phone.Run("tap Edit Tags");
            Assert.IsType<PhotoTagging>(phone.Show().Page);
            // Electrical must be missing before the tag is added.
            Assert.DoesNotContain("Electrical", tagging);

            phone.Run("tap ADD TAGS");
            Assert.IsType<PhotoTagList>(phone.Show().Page);
            // Gives the tag list a moment before Electrical is tapped.
            phone.Run("wait 1");
            phone.Run("tap Electrical");
            // The right button on the tag list returns to the tagging page, which must now show
            // the tag.
            Assert.Contains("label \"Electrical\"", phone.Run("tap CustomNavBar_RightButton"));
            Assert.IsType<PhotoTagging>(phone.Show().Page);

            // Saving the tagging page returns to the viewer, and Edit Tags is opened again to
            // check the saved tag.
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<PhotoViewer>(phone.Show().Page);
            phone.Run("tap CustomNavBar_RightButton");
            Assert.Contains("label \"Electrical\"", phone.Run("tap Edit Tags"));
        });

        [Fact]
        public void ATagRemovedAndAddedAgainStaysOnThePhoto() => RunDemo(phone =>
        {
            phone.Run("tap Site Progress");
            phone.Run("tap Stair 2 landing.jpg");
            // Added, removed and added again, each saved, before any push.
            for (var pass = 0; pass < 3; pass++)
            {
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap Edit Tags");
                phone.Run("tap ADD TAGS");
                phone.Run("wait 1");
                phone.Run("tap Electrical");
                phone.Run("tap CustomNavBar_RightButton");
                // The first right-button tap leaves the tag list and the second saves the tagging
                // page, which returns to the viewer, as the assertion checks.
                phone.Run("tap CustomNavBar_RightButton");
                Assert.IsType<PhotoViewer>(phone.Show().Page);
            }

            phone.Run("tap CustomNavBar_RightButton");
            Assert.Contains("label \"Electrical\"", phone.Run("tap Edit Tags"));
        });

        [Fact]
        public void ADemoPhotoIsAnnotatedAndSavedAsANewPhoto() => RunDemo(phone =>
        {
            // Draws one rectangle with the annotation tool and saves.
            foreach (var line in new[] { "tap Site Progress", "tap Stair 2 landing.jpg", "tap CustomNavBar_RightButton", "tap Annotate", "tap _rectangle", "tap AnnotationToolBar_SaveButton" })
            {
                phone.Run(line);
            }
            // The demo photo's file is the bundled sample image; the marked-up copy joins the album.
            Assert.IsType<PhotoViewer>(phone.Show().Page);
            // Closing the viewer shows the album, where the copy is listed under the original name
            // followed by "_".
            Assert.Contains("row \"Stair 2 landing_", phone.Run("tap CustomNavBar_CloseButton"));
        });

        [Fact]
        public void AfterARestartTheEditorsSaveReturnsToTheViewer() => RunDemo(_ =>
        {
            // Started again on the same data: the to-do list, whose menu still holds RMC-101.
            var phone = new Phone(new Field.Mobile.Application.App(new HostInitializer()));
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Photos", "tap Site Progress", "tap Stair 2 landing.jpg", "tap CustomNavBar_RightButton", "tap Annotate", "tap _rectangle", "tap AnnotationToolBar_SaveButton" })
            {
                phone.Run(line);
            }
            Assert.IsType<PhotoViewer>(phone.Show().Page);
        });

        [Fact]
        public void TheTimelineFiltersByUploaderAndAPhotoIsAddedFromTheLibrary()
        {
            // The picked-files folder from FormModuleTests.PickFolder reaches the App through
            // FIELD_PICK_DIR and is deleted in finally.
            var pickFolder = FormModuleTests.PickFolder();
            Environment.SetEnvironmentVariable("FIELD_PICK_DIR", pickFolder);
            try
            {
                RunDemo(phone =>
                {
                    foreach (var line in new[] { "tap CustomNavBar_SecondaryRightButton", "tap Filter", "tap Uploaded By", "tap James Carter", "tap DONE" })
                    {
                        phone.Run(line);
                    }
                    // APPLY returns to the timeline, filtered to James Carter's photos, and at
                    // least this week group must remain.
                    Assert.Contains("group \"7 Dec 2026 - 13 Dec 2026\"", phone.Run("tap APPLY"));

                    phone.Run("tap CustomNavBar_BackButton");
                    phone.Run("tap Site Progress");
                    phone.Run("tap CustomNavBar_RightButton");
                    phone.Run("tap Add from Library");
                    Assert.IsType<PhotoTagging>(phone.Show().Page);
                    // The picked file is saved as a .jpg photo that is still pending sync.
                    Assert.Contains(".jpg\" | \"Pending Sync...\"", phone.Run("tap CustomNavBar_RightButton"));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_PICK_DIR", null);
                Directory.Delete(pickFolder, true);
            }
        }
    }

    /// <summary>
    /// The photos module signed in live against the stand-in: project 101 "Riverside Library" has
    /// the album "Foundations" under "Project Photos".
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class PhotoLiveTests : IClassFixture<LiveApp>
    {
        private readonly LiveApp _app;

        public PhotoLiveTests(LiveApp app)
        {
            _app = app;
            // Each test starts from the main page: what an earlier one left open is closed first.
            for (var modal = 0; modal < 5 && Application.Current.MainPage.Navigation.ModalStack.Count > 0; modal++)
            {
                _app.Phone.Run("back");
            }
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Change Project");
            _app.Phone.Run("tap NW-101 - Riverside Library");
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Photos");
        }

        /// <summary>
        /// Null when no photo's name matches; SingleOrDefault throws when two or more do, so each
        /// test's name predicate must match a single stored photo.
        /// </summary>
        private Photo Stored(Func<string, bool> named) => _app.Run(() => _app.Resolve<IPhotoRepository>().GetPhotosByProjectId(LiveApp.Riverside.ProjectId, CancellationToken.None))
            .SingleOrDefault(photo => named(photo.Name));

        [Fact]
        public void ATakenPhotoIsUploadedAndGetsItsServerId()
        {
            var camera = PhotoTests.CameraFolder();
            Environment.SetEnvironmentVariable("FIELD_CAMERA_DIR", camera);
            try
            {
                foreach (var line in new[] { "tap Foundations", "tap CustomNavBar_RightButton", "tap Take Photo", "tap CustomCamera_CaptureButton", "tap CustomCamera_SaveButton", "tap CustomNavBar_RightButton" })
                {
                    _app.Phone.Run(line);
                }

                // The server activates a photo only once its file is uploaded; the id is the server's.
                Assert.True(_app.WaitFor(() => Stored(name => name.EndsWith("_MOBILE.jpg")) is Photo photo && photo.Id > 0 && !photo.IsPendingSend && !photo.HasSendError));
                // The name is followed directly by "\n", so the row has no second text such as
                // "Pending Sync...".
                Assert.Contains($"row \"{Stored(name => name.EndsWith("_MOBILE.jpg")).Name}\"\n", _app.Phone.Run("show"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_CAMERA_DIR", null);
                Directory.Delete(camera, true);
            }
        }

        [Fact]
        public void AnAnnotatedPhotoIsSavedAsANewPhotoAndUploaded()
        {
            _app.Phone.Run("tap Foundations");
            _app.Phone.Run("tap footing.png");
            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("tap Annotate");
            // The photo cache downloads the server's file into the editor.
            Assert.True(_app.WaitFor(() => _app.Phone.Show().Page.BindingContext is Field.Mobile.PhotoModule.ViewModels.PhotoAnnotateViewModel annotate && File.Exists(annotate.CurrentImage)));
            _app.Phone.Run("tap _rectangle");
            _app.Phone.Run("tap AnnotationToolBar_SaveButton");

            // ParentId 1015 is the album id the sibling test below posts to as a valid album, so
            // the annotated copy is kept in the same album as the original.
            Assert.True(_app.WaitFor(() => Stored(name => name.StartsWith("footing_")) is Photo photo && photo.HasAnnotations && photo.ParentId == 1015 && photo.Id > 0 && !photo.IsPendingSend));
            Assert.IsType<PhotoViewer>(_app.Phone.Show().Page);
            _app.Phone.Run("tap CustomNavBar_CloseButton");
            Assert.IsType<PhotoExplorer>(_app.Phone.Show().Page);
        }

        [Fact]
        public void APhotoTheServerRefusesIsKeptUnsent()
        {
            // Built in memory rather than read from storage; the server refuses a photo placed in
            // album 999.
            var goneAlbum = new AlbumContent { Id = 999, EnterpriseId = 1, BusinessUnitId = 10, ProjectId = LiveApp.Riverside.ProjectId };
            _app.Run(() => _app.Resolve<IPhotoService>().CreatePhoto(goneAlbum, "refused.jpg", 10));

            // A single Push call is enough, because the refusal comes back on the first attempt.
            _app.Run(() => _app.Resolve<IPhotoSyncProcessor>().Push(CancellationToken.None));

            var refused = Stored(name => name == "refused.jpg");
            // Refused means a send error and no longer pending, so later pushes will not try it
            // again.
            Assert.True(refused.HasSendError && !refused.IsPendingSend);
            Assert.Contains(_app.Run(() => _app.Resolve<IPhotoRepository>().GetRecordsWithSendErrorAsync(CancellationToken.None)), photo => photo.ClientId == refused.ClientId);
        }

        [Fact]
        public void OnlyTheNewPhotoTheServerRefusedIsReportedAsFailed()
        {
            var camera = PhotoTests.CameraFolder();
            var photos = _app.Resolve<IPhotoService>();
            var sent = _app.Run(() => photos.CreatePhoto(new AlbumContent { Id = 1015, EnterpriseId = 1, BusinessUnitId = 10, ProjectId = LiveApp.Riverside.ProjectId }, "sent-beside-refused.png", 10));
            using (var file = File.OpenRead(Path.Combine(camera, "shot.png")))
            {
                // Only this photo gets a file in the cache; the stream is disposed as soon as Add
                // returns.
                _app.Run(() => _app.Resolve<IPhotoCacheService>().Add(sent, file));
            }
            var refused = _app.Run(() => photos.CreatePhoto(new AlbumContent { Id = 999, EnterpriseId = 1, BusinessUnitId = 10, ProjectId = LiveApp.Riverside.ProjectId }, "refused-beside-sent.jpg", 10));
            var failed = new List<Guid>();
            // The true argument keeps a strong reference to the lambda, and the subscription is
            // disposed in finally so later pushes do not add to this list.
            var subscription = _app.Resolve<IEventAggregator>().GetEvent<PhotoPushFailedEvent>().Subscribe(ids => failed.AddRange(ids), true);
            try
            {
                _app.Run(() => _app.Resolve<IPhotoSyncProcessor>().Push(CancellationToken.None));
            }
            finally
            {
                subscription.Dispose();
                Directory.Delete(camera, true);
            }

            Assert.True(Stored(name => name == "sent-beside-refused.png").Id > 0);
            // Equal with a one-element array fails if the accepted photo was also reported or the
            // refused one was reported twice.
            Assert.Equal(new[] { refused.ClientId }, failed);
        }

        [Fact]
        public void TheTimelineAtItsEndPagesInThePhotosTheServerHoldsBeyondStorage()
        {
            _app.Phone.Run("tap CustomNavBar_SecondaryRightButton");
            // The view model is taken before storage is cleared, so LoadMoreData runs on a
            // timeline that was filled earlier.
            var timeline = Assert.IsType<PhotoTimelineViewModel>(_app.Phone.Show().Page.BindingContext);
            // Storage now holds fewer photos than the server: none of the project's.
            _app.Run(() => _app.Resolve<IPhotoRepository>().DeleteByProjectId(LiveApp.Riverside.ProjectId));

            // Called directly instead of by scrolling to the end of the list.
            _app.Run(() => timeline.LoadMoreData());
            _app.Phone.Run("tap CustomNavBar_BackButton");

            // footing.png can only be in storage again if LoadMoreData fetched it from the server.
            Assert.NotNull(Stored(name => name == "footing.png"));
        }
    }

    /// <summary>
    /// A first sign-in, one App for the class, that only goes the album route: the Timeline is
    /// never opened and no photo annotated. The stand-in's "footing.png" in "Foundations" has the
    /// tag "Foundation"; each test starts on its viewer's menu.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class PhotoFirstSignInLiveTests : IClassFixture<LiveApp>
    {
        private readonly LiveApp _app;

        public PhotoFirstSignInLiveTests(LiveApp app)
        {
            _app = app;
            // Goes back at most six times until the page is WorkItems or PhotoExplorer; the check
            // calls Show twice on each pass.
            for (var step = 0; step < 6 && !(_app.Phone.Show().Page is Mobile.Common.Views.WorkItems || _app.Phone.Show().Page is PhotoExplorer); step++)
            {
                _app.Phone.Run("back");
            }
            // From there, each test opens footing.png in Foundations and its menu, so every fact
            // starts with the menu already open.
            foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Change Project", "tap NW-101 - Riverside Library", "tap HamburgerMenu_Button", "tap Photos",
                "tap Foundations", "tap footing.png", "tap CustomNavBar_RightButton" })
            {
                _app.Phone.Run(line);
            }
        }

        [Fact]
        public void EditTagsShowsThePhotosTags() => Assert.Contains("label \"Foundation\"", _app.Phone.Run("tap Edit Tags"));

        [Fact]
        public void InfoNamesThePhotosAlbum() => Assert.Contains("label \"Album:\"\nlabel \"Foundations\"", _app.Phone.Run("tap Info"));
    }
}
