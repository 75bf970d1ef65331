/*
 * Drives the App's forms screens through text commands on a Phone, both in demo mode and live
 * against a local field server. RunDemo starts the demo, chooses the project and opens Forms
 * before running its test. FormModuleLiveTests receive a signed-in LiveApp and pull templates,
 * then forms, in the constructor before each test. Tests read the screen from the text Phone.Run
 * returns and from Phone.Show's page and items. They then check the stored records through
 * repositories resolved from the Prism container. Picking an image goes through a temporary folder
 * named in FIELD_PICK_DIR, which each such test sets and restores.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Field.DTOs.Enums;
using Field.Host;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.Sync.Interfaces;
using Field.Mobile.FormModule.Views;
using Field.Models;
using Prism.Ioc;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Forms in demo mode: project 101 has the form "1 - Week of Dec 7" of the
    /// template "Weekly Safety Inspection" (category Safety), its first question a required yes/no.
    /// The question rules themselves are DralaRix.Forms' (FormsTests).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class FormModuleTests
    {
        /// <summary>
        /// Client id of the demo form. The submit test uses it to tell the new form apart from this
        /// one, and the attachment test reads this form's attachments.
        /// </summary>
        static readonly Guid DemoForm = Guid.Parse("de300000-0000-4000-8000-000000009600");

        /// <summary>
        /// Texts holds strings, so Contains compares each whole text for equality rather than
        /// searching for a substring.
        /// </summary>
        static bool Shows(Screen screen, string text) => screen.Items.Any(item => item.Texts.Contains(text));

        /// <summary>
        /// A folder for the gallery stand-in (FIELD_PICK_DIR) holding one small image.
        /// </summary>
        internal static string PickFolder()
        {
            // A new GUID in the name gives every call its own folder. Both callers delete it,
            // contents and all, in their finally blocks.
            var pickFolder = Path.Combine(Path.GetTempPath(), "field-tests-pick-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pickFolder);
            // Writes landing.png from the embedded base64 bytes. It is the only file placed in the
            // folder.
            File.WriteAllBytes(Path.Combine(pickFolder, "landing.png"), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"));
            return pickFolder;
        }

        /// <summary>
        /// Every demo test begins from the same Forms list of the chosen project. SignOut runs in
        /// finally, so it happens even when a tap or an assertion throws. The next test that starts
        /// the App then does not find this one still signed in.
        /// </summary>
        static void RunDemo(Action<Phone> test)
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Forms");
                test(phone);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheListShowsTheProjectsFormsAndOneOpensWithItsAnsweredQuestions() => RunDemo(phone =>
        {
            // Show returns the current page and its items. The list must be a FormList page and
            // show the template's name as one of an item's texts.
            var list = phone.Show();
            Assert.IsType<FormList>(list.Page);
            Assert.True(Shows(list, "Weekly Safety Inspection"));
            // The row tells when the form was created.
            Assert.Contains(list.Items, item => item.Texts.Any(text => text.StartsWith("Created on ") && text.Contains("2026")));

            // Run returns the screen text after the tap. The later Contains checks therefore
            // search the opened form's questions and saved answers.
            var detail = phone.Run("tap 1 - Week of Dec 7");
            Assert.IsType<FormCarouselPage>(phone.Show().Page);
            Assert.Contains("Are all workers wearing hard hats and safety glasses?", detail);
            Assert.Contains("Debris at stair 2 landing", detail);
            // The dropdown offers the lookup list's items.
            Assert.Contains("picker [Concrete, Drywall, Electrical]", detail);
        });

        /// <summary>
        /// Builds its own navigation instead of using RunDemo, because the idiom must change
        /// between starting the demo and opening Forms.
        /// </summary>
        [Fact]
        public void OnATabletTheFormsOpenInTheSplitView()
        {
            var phone = TestApp.StartDemo();
            // Device.SetIdiom changes the idiom process-wide. The finally block therefore sets it
            // back to Phone before signing out, so later tests in the collection get phone pages.
            Device.SetIdiom(TargetIdiom.Tablet);
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                phone.Run("tap RMC-101 - Riverside Medical Center");
                phone.Run("tap HamburgerMenu_Button");
                var split = phone.Run("tap Forms");
                Assert.IsType<FormSplitView>(phone.Show().Page);
                Assert.Contains("1 - Week of Dec 7", split);
            }
            finally
            {
                Device.SetIdiom(TargetIdiom.Phone);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ANewFormFromATemplateIsSubmittedOnlyWithItsRequiredAnswers() => RunDemo(phone =>
        {
            // On the list, the nav bar's right button opens the new-form page. Choosing the
            // category shows it back on the page before the template is picked.
            phone.Run("tap CustomNavBar_RightButton");
            phone.Run("tap Select Category");
            Assert.Contains("Category: Safety", phone.Run("tap Safety"));
            phone.Run("tap Select Template");
            phone.Run("tap Weekly Safety Inspection");
            Assert.IsType<FormDetail>(phone.Show().Page);

            // The first submit comes with the required yes/no still unanswered, so it shows the
            // required-fields message. Ok dismisses it and Yes answers the question. The second
            // submit goes through and lands on CreateForm.
            Assert.Contains("Fill in the required fields.", phone.Run("tap CustomNavBar_RightButton"));
            phone.Run("tap Ok");
            phone.Run("tap Yes");
            phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<CreateForm>(phone.Show().Page);

            // Blocks on the async repository read for project 101. Excluding DemoForm leaves only
            // the newly submitted form able to match.
            var forms = ContainerLocator.Container.Resolve<IFormRepository>().ReadAllFormsForProject(101, CancellationToken.None).GetAwaiter().GetResult();
            // Submitted, it waits to be sent; it stays a draft until the server has it.
            Assert.Contains(forms, x => x.ClientId != DemoForm && x.IsDraft && x.IsPendingSend);
        });

        [Fact]
        public void AStateFilterLeavesOnlyTheFormsInThatState() => RunDemo(phone =>
        {
            // Filter, State and Closed build the filter, and the right button applies it. The demo
            // form must drop out and the empty-list message must show.
            phone.Run("tap Filter");
            phone.Run("tap State");
            phone.Run("tap Closed");
            var filtered = phone.Run("tap CustomNavBar_RightButton");
            Assert.IsType<FormList>(phone.Show().Page);
            Assert.Contains("No Forms match the filters", filtered);
            Assert.DoesNotContain("1 - Week of Dec 7", filtered);
        });

        [Fact]
        public void TheSearchKeepsOnlyTheMatchingForms() => RunDemo(phone =>
        {
            // Each type command puts its text in the Search field and returns the screen. The demo
            // form must be gone for "crane" and back for "week".
            Assert.DoesNotContain("1 - Week of Dec 7", phone.Run("type Search crane"));
            Assert.Contains("1 - Week of Dec 7", phone.Run("type Search week"));
        });

        [Fact]
        public void APickedImageIsKeptAsAnUnsentAttachmentOfItsQuestion()
        {
            var pickFolder = PickFolder();
            // The previous value is kept so the finally block can restore it, null included. The
            // folder is deleted even if the demo run fails.
            var previous = Environment.GetEnvironmentVariable("FIELD_PICK_DIR");
            Environment.SetEnvironmentVariable("FIELD_PICK_DIR", pickFolder);
            try
            {
                RunDemo(phone =>
                {
                    phone.Run("tap 1 - Week of Dec 7");
                    // Gallery takes the image from the FIELD_PICK_DIR folder. The returned screen
                    // must then offer a tap on an item whose name starts with IMG_.
                    Assert.Contains("tap \"IMG_", phone.Run("tap Gallery"));

                    // The picked image must now be stored for element e1 of the demo form and
                    // still be waiting to be sent.
                    var attachments = ContainerLocator.Container.Resolve<IFormElementAttachmentRepository>();
                    var added = attachments.ReadFormElementAttachmentsForFormInstanceId(DemoForm, CancellationToken.None).GetAwaiter().GetResult();
                    Assert.Contains(added, x => x.FormElementId == "e1" && x.IsPendingSend);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_PICK_DIR", previous);
                Directory.Delete(pickFolder, true);
            }
        }
    }

    /// <summary>
    /// Forms live against the stand-in: Riverside Library has the form "Weekly safety walk" of the
    /// template "Safety inspection" (a yes/no and a text answer).
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class FormModuleLiveTests : IClassFixture<LiveApp>
    {
        /// <summary>
        /// Fixed ids of the live form and of the template and category that Submit creates new
        /// forms from.
        /// </summary>
        static readonly Guid LiveForm = Guid.Parse("00001811-0000-4000-8000-000000000000");
        static readonly Guid LiveTemplate = Guid.Parse("00001801-0000-4000-8000-000000000000");
        static readonly Guid LiveCategory = Guid.Parse("00001803-0000-4000-8000-000000000000");

        readonly LiveApp _app;

        /// <summary>
        /// xUnit builds this class anew for every test while sharing the LiveApp fixture. Each test
        /// therefore starts after a fresh pull, templates first and then forms, for the Riverside
        /// project.
        /// </summary>
        public FormModuleLiveTests(LiveApp app)
        {
            _app = app;
            _app.Run(() => _app.Resolve<ITemplateSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
            _app.Run(() => _app.Resolve<IFormSyncProcessor>().Pull(true, LiveApp.Riverside, CancellationToken.None));
        }

        [Fact]
        public void APullBringsTheProjectsFormsWithTheirAnswers()
        {
            var service = _app.Resolve<IFormService>();
            var forms = _app.Run(() => service.GetFormsForProject(101));
            Assert.Contains(forms, x => x.ClientId == LiveForm && x.ContextId == 1 && x.Description == "Weekly safety walk" && x.TemplateName == "Safety inspection");

            // The element answers are read only after PullItem fetches this one form by its client
            // id.
            _app.Run(() => _app.Resolve<IFormSyncProcessor>().PullItem(new ProjectItemIdentifier(0, LiveForm, WorkItemEntityType.ProjectForm, LiveApp.Riverside), true, CancellationToken.None));
            var elements = _app.Run(() => service.GetFormElementsByInstanceId(LiveForm));
            Assert.Contains(elements, x => x.Id == "e2" && x.Value.Contains("All clear"));
        }

        [Fact]
        public void ASubmittedFormIsPushedAndOneTheServerRefusesStaysUnsent()
        {
            var service = _app.Resolve<IFormService>();
            var forms = _app.Resolve<IFormRepository>();
            // Creates a form from the live template and category; Item1 of the returned pair is
            // the form. Given a template id, it points the form at that template and saves it. It
            // then builds the elements from LiveTemplate, answers e1 with 1 and submits through
            // UpdateForm with true.
            Form Submit(Guid? templateId = null)
            {
                var form = _app.Run(() => service.CreateFormInstance(LiveApp.Riverside, LiveTemplate, LiveCategory)).Item1;
                if (templateId != null)
                {
                    // Changing TemplateId after creation and saving it with Upsert stores a form
                    // whose template the server does not know. Its elements still come from
                    // LiveTemplate.
                    form.TemplateId = templateId.Value;
                    _app.Run(() => forms.Upsert(form, CancellationToken.None));
                }
                _app.Run(() => service.CreateFormElementsForForm(LiveTemplate, form.ClientId));
                var viewModel = _app.Run(() => service.GetFormInstanceViewModel(form.ClientId, null, _app.Resolve<IFormNavigationService>(), null, true));
                // Flattens the question groups to reach e1. Single throws if no question, or more
                // than one, has that id.
                viewModel.FormQuestionGroups.SelectMany(x => x).Single(x => x.Id == "e1").Value = 1;
                _app.Run(() => service.UpdateForm(viewModel, true));
                return form;
            }
            var sent = Submit();
            // The server knows no such template.
            var refused = Submit(Guid.NewGuid());

            // Pushes again on every poll until the sent form is no longer pending, within
            // WaitFor's 30-second limit. Each Push is also bounded by Run's own 60 seconds.
            Assert.True(_app.WaitFor(() =>
            {
                _app.Run(() => _app.Resolve<IFormSyncProcessor>().Push(CancellationToken.None));
                return !_app.Run(() => forms.ReadByClientId(sent.ClientId, CancellationToken.None)).IsPendingSend;
            }));
            // Once the server holds it, the form stops being a draft and gets ContextId 2 from the
            // server.
            Assert.False(_app.Run(() => forms.ReadByClientId(sent.ClientId, CancellationToken.None)).IsDraft);
            // The server numbers it after the project's form 1.
            Assert.Equal(2, _app.Run(() => forms.ReadByClientId(sent.ClientId, CancellationToken.None)).ContextId);
            // A new pull brings it back from the server with its answer.
            _app.Run(() => _app.Resolve<IFormSyncProcessor>().PullItem(new ProjectItemIdentifier(0, sent.ClientId, WorkItemEntityType.ProjectForm, LiveApp.Riverside), true, CancellationToken.None));
            // Spaces are removed before matching so the answer is found however the JSON is
            // spaced; for example, "YesNo": 1 becomes "YesNo":1.
            Assert.Contains(_app.Run(() => service.GetFormElementsByInstanceId(sent.ClientId)), x => x.Id == "e1" && x.Value.Replace(" ", "").Contains("\"YesNo\":1"));

            // The form with the unknown template is kept locally. It is marked with a send error
            // and remains a draft.
            var kept = _app.Run(() => forms.ReadByClientId(refused.ClientId, CancellationToken.None));
            Assert.True(kept.HasSendError);
            Assert.True(kept.IsDraft);
        }

        [Fact]
        public void AnAttachmentWhoseFileIsGoneIsNotSentEmpty()
        {
            var attachments = _app.Resolve<IFormElementAttachmentRepository>();
            // Its image is no longer in the phone's cache.
            var attachment = new FormElementAttachment { ClientId = Guid.NewGuid(), FormInstanceId = LiveForm, FormElementId = "e2", FileName = "gone.png", ContentType = "image/png", EnterpriseId = 1, BusinessUnitId = 10, ProjectId = 101 };
            // MarkForSending flags the record as pending so the attachment push picks it up,
            // although there is no file behind gone.png.
            attachment.MarkForSending();
            _app.Run(() => attachments.Upsert(attachment, CancellationToken.None));

            _app.Run(() => _app.Resolve<IFormElementAttachmentSyncProcessor>().Push(CancellationToken.None));

            // Single finds the record by its client id. It must carry a send error and still have
            // an empty StorageId, so no upload was recorded for it.
            var kept = _app.Run(() => attachments.ReadFormElementAttachmentsForFormInstanceId(LiveForm, CancellationToken.None)).Single(x => x.ClientId == attachment.ClientId);
            Assert.True(kept.HasSendError);
            Assert.Equal(Guid.Empty, kept.StorageId);
        }

        [Fact]
        public void AnImagePickedForAnAnswerIsSentToTheServer()
        {
            var pickFolder = FormModuleTests.PickFolder();
            var previous = Environment.GetEnvironmentVariable("FIELD_PICK_DIR");
            Environment.SetEnvironmentVariable("FIELD_PICK_DIR", pickFolder);
            try
            {
                // The taps run in order through the side menu to the Riverside Library project's
                // Forms list, then into the live form.
                foreach (var step in new[] { "HamburgerMenu_Button", "Change Project", "NW-101 - Riverside Library", "HamburgerMenu_Button", "Forms", "1 - Weekly safety walk" })
                {
                    _app.Phone.Run("tap " + step);
                }
                // The form's questions come with its pull.
                _app.Phone.Run("wait 3");
                // Gallery attaches the picked image, and the screen must offer a tap on an item
                // whose name starts with IMG_.
                Assert.Contains("tap \"IMG_", _app.Phone.Run("tap Gallery"));

                var attachments = _app.Resolve<IFormElementAttachmentRepository>();
                // Pushes attachments on each poll until e1 has one that is no longer pending and
                // has a non-empty StorageId from the server.
                Assert.True(_app.WaitFor(() =>
                {
                    _app.Run(() => _app.Resolve<IFormElementAttachmentSyncProcessor>().Push(CancellationToken.None));
                    var added = _app.Run(() => attachments.ReadFormElementAttachmentsForFormInstanceId(LiveForm, CancellationToken.None));
                    return added.Any(x => x.FormElementId == "e1" && !x.IsPendingSend && x.StorageId != Guid.Empty);
                }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIELD_PICK_DIR", previous);
                Directory.Delete(pickFolder, true);
            }
        }
    }
}
