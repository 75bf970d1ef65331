/*
 * Drives the documents module through a phone run on this host by text commands ('tap', 'type',
 * 'back', 'refresh'), then checks the resulting Screen's page, items, binding context and dialog
 * text. DocumentTests starts a fresh demo App in each test and signs out in finally, so every test
 * in the shared HostPlatformCollection starts from the signed-out state. DocumentLiveTests gets a
 * new LiveApp for each test, because xUnit builds one class instance per test, and signs out and
 * disposes it in Dispose. The live tests also resolve repositories and services from the App, run
 * their async calls through _app.Run, and poll with WaitFor where the server's answer lands later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Field.Mobile.Common.Repositories;
using Field.Host;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Mobile.DocControlModule.Views;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The documents module from the App's start in demo mode: project 101's root holds
    /// folders Field Reports and Specifications and Site logistics plan.pdf; Field Reports holds a
    /// .jpg, a .xlsx, a .txt and a .zip. The files themselves are the demo cache's sample PDF and
    /// image; the PDF and image viewers are not drawn on this host (their renderers are the
    /// device's), the pages and the files they are handed are.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DocumentTests
    {
        /// <summary>
        /// The demo user's explorer at project 101's root folder.
        /// </summary>
        private static Phone OpenDocuments()
        {
            // Project 101 is picked through the menu before Documents is opened, so the explorer
            // lands on that project's root; each Run names its target by automation id or by
            // visible text.
            var phone = TestApp.StartDemo();
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Change Project");
            phone.Run("tap RMC-101 - Riverside Medical Center");
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap Documents");
            return phone;
        }

        /// <summary>
        /// Keeps only items whose parent is a row and that carry text, and takes each one's first
        /// text. The Count check keeps First from throwing on a textless child, and the order of
        /// the array is the order on screen, so Assert.Equal also checks sorting.
        /// </summary>
        private static string[] Rows(Screen screen) => screen.Items.Where(item => item.Parent?.Kind == "row" && item.Texts.Count > 0).Select(item => item.Texts.First()).ToArray();

        /// <summary>
        /// Matches a whole text of any item exactly; a substring does not count.
        /// </summary>
        private static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        [Fact]
        public void TheExplorerListsAFoldersSubfoldersThenDocumentsAndOpensASubfolder()
        {
            var phone = OpenDocuments();
            try
            {
                var root = phone.Show();
                Assert.IsType<DocumentExplorer>(root.Page);
                // Folders come before the document even though 'Site logistics plan.pdf' would
                // sort between them by name.
                Assert.Equal(new[] { "Field Reports", "Specifications", "Site logistics plan.pdf" }, Rows(root));

                phone.Run("tap Field Reports");
                var folder = phone.Show();
                // Opening a subfolder shows its name in the modal title label rather than as a
                // row.
                Assert.Contains(folder.Items, item => item.AutomationId == "Modal_TitleLabel" && item.Texts.Contains("Field Reports"));
                Assert.Equal(new[] { "Concrete pour photo.jpg", "Pour schedule.xlsx", "Site access notes.txt", "Survey points.zip" }, Rows(folder));

                phone.Run("back");
                // Going back rebuilds the root list with the same three rows in the same order.
                Assert.Equal(new[] { "Field Reports", "Specifications", "Site logistics plan.pdf" }, Rows(phone.Show()));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void AFolderIsCreatedOnlyWithANameNotInItsFolderThenRenamedAndItsPropertiesShown()
        {
            var phone = OpenDocuments();
            try
            {
                // The nav bar's right button opens an action menu, and Create is chosen from it.
                phone.Run("tap CustomNavBar_RightButton");
                phone.Run("tap Create");
                Assert.IsType<CreateEditFolder>(phone.Show().Page);
                // Run returns the text the command produced, which includes any alert; saving with
                // an empty name raises the required-name message, and OK dismisses it.
                var refused = phone.Run("tap CustomNavBar_RightButton");
                Assert.Contains("Folder name is required.", refused);
                phone.Run("tap OK");
                // 'specifications' differs from the existing 'Specifications' only in case, and
                // the save is still expected to raise an Error alert, so the name check is
                // expected to ignore case.
                phone.Run("type FolderNameField specifications");
                Assert.Contains("-- alert \"Error\"", phone.Run("tap CustomNavBar_RightButton"));
                phone.Run("tap OK");
                // After a refused save the form stays open with the name still editable.
                Assert.IsType<CreateEditFolder>(phone.Show().Page);

                phone.Run("type FolderNameField Inspections");
                phone.Run("tap CustomNavBar_RightButton");
                // The new folder is placed among the folders by name, still ahead of the document.
                Assert.Equal(new[] { "Field Reports", "Inspections", "Specifications", "Site logistics plan.pdf" }, Rows(phone.Show()));

                // The first row's ellipsis acts on 'Field Reports', which is the folder the edit
                // then renames.
                phone.Run("tap ActionsEllipsisButton");
                phone.Run("tap Edit");
                // The folder edited is given the root as its parent, by id and by client id alike.
                var edit = Assert.IsType<CreateEditFolderViewModel>(phone.Show().Page.BindingContext);
                Assert.Equal((9000L, Guid.Parse("de300000-0000-4000-8000-000000009000")), (edit.ParentId, edit.ParentClientId));
                // 'type' replaces the field's text, so the saved name is exactly 'Field Reports
                // 2026' and not the old name with text appended.
                phone.Run("type FolderNameField Field Reports 2026");
                phone.Run("tap CustomNavBar_RightButton");
                Assert.Equal(new[] { "Field Reports 2026", "Inspections", "Specifications", "Site logistics plan.pdf" }, Rows(phone.Show()));

                phone.Run("tap ActionsEllipsisButton");
                // The first row is now the renamed folder, so Info opens its properties, which
                // name its kind and its new name.
                phone.Run("tap Info");
                var properties = phone.Show();
                Assert.IsType<DocDetail>(properties.Page);
                Assert.True(Shows(properties, "Folder"));
                Assert.True(Shows(properties, "Field Reports 2026"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ADocumentsPropertiesNameItsCreator()
        {
            var phone = OpenDocuments();
            try
            {
                // Inside Field Reports the first row is the .jpg, so the ellipsis and Info act on
                // that document.
                phone.Run("tap Field Reports");
                phone.Run("tap ActionsEllipsisButton");
                phone.Run("tap Info");
                var properties = phone.Show();
                Assert.IsType<DocDetail>(properties.Page);
                Assert.True(Shows(properties, "Concrete pour photo.jpg"));
                Assert.True(Shows(properties, "James Carter"));
                // The size is shown already formatted, in KB here.
                Assert.True(Shows(properties, "2 KB"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void OnATabletTheExplorerOpensInTheSplitViewWithThePropertiesBesideIt()
        {
            var phone = TestApp.StartDemo();
            // The idiom is switched after the App starts but before Documents opens, so the module
            // picks the tablet layout. It is set back to Phone in finally, so later tests in the
            // collection get the phone pages.
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Documents");
                // On a tablet, Documents opens DocSplitView where a phone opens DocumentExplorer.
                Assert.IsType<DocSplitView>(phone.Show().Page);
                phone.Run("tap Field Reports");
                phone.Run("tap ActionsEllipsisButton");
                phone.Run("tap Info");
                var properties = phone.Show();
                // Info keeps the same split page instead of pushing DocDetail; the properties
                // appear beside the list, which still shows the folder's other files.
                Assert.IsType<DocSplitView>(properties.Page);
                Assert.True(Shows(properties, "James Carter"));
                Assert.True(Shows(properties, "Survey points.zip"));

                phone.Run("tap Concrete pour photo.jpg");
                var split = Assert.IsType<DocSplitViewViewModel>(phone.Show().Page.BindingContext);
                // The split view shows images in its PDF previewer.
                Assert.True(File.Exists(Assert.IsType<PdfPreviewViewModel>(split.DetailViewModel).FilePath));
            }
            finally
            {
                Device.SetIdiom(TargetIdiom.Phone);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void EachKindOfFileOpensItsPreviewWithTheCachedFile()
        {
            var phone = OpenDocuments();
            try
            {
                phone.Run("tap Site logistics plan.pdf");
                // A PDF opens PdfPreviewViewModel, whose FilePath must point at a file already
                // written to disk.
                var pdf = Assert.IsType<PdfPreviewViewModel>(phone.Show().Page.BindingContext);
                Assert.True(File.Exists(pdf.FilePath));
                phone.Run("back");

                phone.Run("tap Field Reports");
                // Images and plain text both go to the web preview, which reads the file from
                // ImageFilePath.
                foreach (var name in new[] { "Concrete pour photo.jpg", "Site access notes.txt" })
                {
                    phone.Run("tap " + name);
                    var web = Assert.IsType<FileWebPreviewViewModel>(phone.Show().Page.BindingContext);
                    Assert.False(web.HasError);
                    Assert.True(File.Exists(web.ImageFilePath));
                    phone.Run("back");
                }

                // Office files are shown as the PDF the platform converts them to; where this
                // machine has no converter (LibreOffice) the page says it cannot load the document.
                phone.Run("tap Pour schedule.xlsx");
                var office = phone.Show();
                var officeViewModel = Assert.IsType<OfficePdfPreviewViewModel>(office.Page.BindingContext);
                // Either outcome passes: an error must show the failure text, and a success must
                // leave the converted PDF on disk.
                Assert.True(officeViewModel.HasError ? Shows(office, "Can't Load Document") : File.Exists(officeViewModel.PdfFilePath));
                phone.Run("back");

                phone.Run("tap Survey points.zip");
                var unsupported = phone.Show();
                // A .zip has no previewer and gets the unsupported page with its 'Unable to Open'
                // text.
                Assert.IsType<UnsupportedDocument>(unsupported.Page);
                Assert.True(Shows(unsupported, "Unable to Open"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void AnOfficePreviewsBarNamesTheDocumentAndItsMenuOpens()
        {
            var phone = OpenDocuments();
            try
            {
                phone.Run("tap Field Reports");
                phone.Run("tap Pour schedule.xlsx");
                // The office preview's subtitle carries the file name.
                Assert.Contains(phone.Show().Items, item => item.AutomationId == "Modal_SubTitleLabel" && item.Texts.Contains("Pour schedule.xlsx"));
                // The right button opens an action sheet that offers Open With; Cancel closes it
                // without opening another app.
                Assert.Contains("button \"Open With\"", phone.Run("tap CustomNavBar_RightButton"));
                phone.Run("tap Cancel");
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ADocumentsDeletePromptNamesIt()
        {
            var phone = OpenDocuments();
            try
            {
                phone.Run("tap Field Reports");
                phone.Run("tap ActionsEllipsisButton");
                // The first row's Delete is the .jpg's, and the confirmation text names it; Cancel
                // leaves the document in place.
                Assert.Contains("Are you sure you want to delete Concrete pour photo.jpg?", phone.Run("tap Delete"));
                phone.Run("tap Cancel");
            }
            finally
            {
                TestApp.SignOut();
            }
        }
    }

    /// <summary>
    /// The documents module signed in live against the stand-in: project 101 (Riverside Library)
    /// holds folder Specifications with Concrete spec.pdf, created by Field User.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DocumentLiveTests : IDisposable
    {
        /// <summary>
        /// Built anew for each test, since xUnit makes one instance of the class per test.
        /// </summary>
        private readonly LiveApp _app = new LiveApp();

        /// <summary>
        /// xUnit calls this after each test, so every live test ends signed out and with its
        /// LiveApp disposed.
        /// </summary>
        public void Dispose()
        {
            TestApp.SignOut();
            _app.Dispose();
        }

        /// <summary>
        /// Picks project 101 by its live code and name, which differ from the demo's, then opens
        /// Documents.
        /// </summary>
        private Screen OpenDocuments()
        {
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Change Project");
            _app.Phone.Run("tap NW-101 - Riverside Library");
            _app.Phone.Run("tap HamburgerMenu_Button");
            _app.Phone.Run("tap Documents");
            return _app.Phone.Show();
        }

        private static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        [Fact]
        public void ADocumentsPropertiesAndHistoryComeFromTheServer()
        {
            OpenDocuments();
            _app.Phone.Run("tap Specifications");
            _app.Phone.Run("tap ActionsEllipsisButton");
            _app.Phone.Run("tap Info");
            var properties = _app.Phone.Show();
            Assert.IsType<DocDetail>(properties.Page);
            // The creator and the byte-sized length come from the server's metadata; a file under
            // a kilobyte shows in B.
            Assert.True(Shows(properties, "Field User"));
            Assert.True(Shows(properties, "597 B"));

            // The history is fetched after the tap, so the screen is polled until the creation
            // entry appears.
            _app.Phone.Run("tap DocumentHistory");
            Assert.True(_app.WaitFor(() => Shows(_app.Phone.Show(), "Created by Field User")));
        }

        [Fact]
        public void AFolderCreatedIsPushedAndTheServerLogsItsCreation()
        {
            OpenDocuments();
            _app.Phone.Run("tap CustomNavBar_RightButton");
            _app.Phone.Run("tap Create");
            _app.Phone.Run("type FolderNameField Inspections");
            _app.Phone.Run("tap CustomNavBar_RightButton");
            // Online saving raises one more prompt, and it is dismissed with Ok.
            _app.Phone.Run("tap Ok");
            var folders = _app.Resolve<IFolderMetaDataRepository>();
            // Polls the folder repository until 'Inspections' carries a positive Id, which the
            // test takes as the sign that the push came back with the server's record.
            Assert.True(_app.WaitFor(() => _app.Run(() => folders.GetFolderStructureByProjectAsync(101, CancellationToken.None)).Any(x => x.FolderName == "Inspections" && x.Id > 0)));

            // 'Inspections' now sorts ahead of 'Specifications', so the first row's Info and
            // history are the new folder's.
            _app.Phone.Run("tap ActionsEllipsisButton");
            _app.Phone.Run("tap Info");
            _app.Phone.Run("tap DocumentHistory");
            Assert.True(_app.WaitFor(() => Shows(_app.Phone.Show(), "Created by Field User")));
        }

        [Fact]
        public void AFolderRenamedKeepsOneFolderWithTheNewNameAfterAPull()
        {
            OpenDocuments();
            // Specifications is the only row at the root, so the first ellipsis edits it.
            _app.Phone.Run("tap ActionsEllipsisButton");
            _app.Phone.Run("tap Edit");
            _app.Phone.Run("type FolderNameField Specs 2026");
            _app.Phone.Run("tap CustomNavBar_RightButton");
            var folders = _app.Resolve<IFolderMetaDataRepository>();
            // Waits until the renamed folder is no longer pending send, i.e. the rename has been
            // pushed.
            Assert.True(_app.WaitFor(() => _app.Run(() => folders.GetFolderStructureByProjectAsync(101, CancellationToken.None)).Any(x => x.FolderName == "Specs 2026" && !x.IsPendingSend)));

            _app.Phone.Run("refresh");
            // After the pull, exactly one text starting with 'Spec' remains, so the old name is
            // gone and the rename has not left a second folder.
            Assert.Equal(new[] { "Specs 2026" }, _app.Phone.Show().Items.SelectMany(item => item.Texts).Where(text => text.StartsWith("Spec")));
        }

        [Fact]
        public void ADocumentOpenedOnceStillOpensFromTheCacheOnceTheServerNoLongerHasIt()
        {
            OpenDocuments();
            _app.Phone.Run("tap Specifications");
            _app.Phone.Run("tap Concrete spec.pdf");
            // Opening the PDF once writes it to the document cache.
            Assert.True(File.Exists(Assert.IsType<PdfPreviewViewModel>(_app.Phone.Show().Page.BindingContext).FilePath));
            _app.Phone.Run("back");

            // Someone else deletes the document on the server, which then answers it with not found.
            var rest = _app.Resolve<Mobile.Common.Services.Interfaces.IRestService>();
            // Deletes document 1601 through the App's own REST service, so later server requests
            // for it come back not found.
            _app.Run(() => rest.Delete<List<DTOs.ProjectDocumentsNavigationItemDto>, List<DTOs.MobileResponse<DTOs.ProjectDocumentsNavigationItemDto>>>(
                Mobile.Common.Sync.RequestUriBuilder.BuildEndpoint(LiveApp.Riverside, "documents"), new List<DTOs.ProjectDocumentsNavigationItemDto> { new DTOs.ProjectDocumentsNavigationItemDto { Id = 1601 } }, CancellationToken.None));

            var cache = _app.Resolve<Mobile.DocControlModule.Services.Interfaces.IDocumentCacheService>();
            // Asks the cache for document 1601, version 1602, by name; a null error and an
            // existing file show the path came from the cache without the server.
            var path = _app.Run(() => cache.GetFilePathResultAsync(LiveApp.Riverside, 1601, "Concrete spec.pdf", 1602, Guid.Empty));
            Assert.Null(path.ErrorMessage);
            Assert.True(File.Exists(path.FilePath));
        }

        [Fact]
        public void AMarkupSavedOnADocumentStaysOnItsStoredVersionOncePushed()
        {
            OpenDocuments();
            _app.Phone.Run("tap Specifications");
            var documents = _app.Resolve<Mobile.DocControlModule.Services.Interfaces.IDocumentControlService>();
            // Reads the folder item for document 1601 from the local store, then sends it with a
            // markup added.
            var item = _app.Run(() => documents.GetFolderContentItem(1601, CancellationToken.None));
            item.Annotations = "<xfdf><annots><square name=\"a1\"/></annots></xfdf>";
            _app.Run(() => documents.SendAnnotations(item, CancellationToken.None));

            // The server answers the markup with its version; the stored version keeps the markup.
            var versions = _app.Resolve<IDocumentVersionRepository>();
            // Polls until stored version 1602 has left the pending-send state, then checks that
            // the server's answer did not erase its markup.
            Assert.True(_app.WaitFor(() => _app.Run(() => versions.ReadById(1602, CancellationToken.None)) is { IsPendingSend: false }));
            Assert.Equal(item.Annotations, _app.Run(() => versions.ReadById(1602, CancellationToken.None)).Annotations);
        }
    }
}
