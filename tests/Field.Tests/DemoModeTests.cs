/*
 * Checks demo mode from two sides. In the UI, the intro screen's demo button opens a to-do list
 * and a project list filled with demo records. In the services, IDemoModeService writes its
 * bundled attachments to local storage. The UI test signs out in a finally block. The attachment
 * test starts without demo sign-in and checks only that each written file is non-empty, or for the
 * PDF that it begins with %PDF.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Field.Host;
using Field.Mobile.Application;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Views;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Demo mode on the App as the host starts it: the intro screen's demo button fills the demo
    /// database from Field.Mobile.DatabaseModule's bundled records, and its attachments come from Field.Mobile.Common's files.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DemoModeTests
    {

        [Fact]
        public void TheDemoButtonFillsTheDemoDatabaseAndTheProjectListShowsTheDemoProjects()
        {
            var phone = TestApp.Start();
            try
            {
                phone.Run("tap IntroScreen_DemoButton");
                var toDo = phone.Show();
                Assert.IsType<WorkItems>(toDo.Page);
                Assert.Contains(toDo.Items, item => item.Texts.Contains("Main switchboard modifications"));

                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                var projects = phone.Show();
                Assert.IsType<Projects>(projects.Page);
                // Both demo projects are listed as code followed by name.
                Assert.Contains(projects.Items, item => item.Texts.Contains("RMC-101 - Riverside Medical Center"));
                Assert.Contains(projects.Items, item => item.Texts.Contains("HVT-102 - Harbor View Office Tower"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public async Task TheDemoAttachmentsAreCopiedOutOfTheirResources()
        {
            TestApp.Start();
            var demo = ContainerLocator.Container.Resolve<IDemoModeService>();
            var folder = DralaRix.Storage.FileSystem.Current.LocalStorage;

            Assert.True(new FileInfo((await demo.SaveDemoImageAttachment(folder)).Path).Length > 0);
            Assert.True(new FileInfo((await demo.SaveDemoPDFImageAttachment(folder)).Path).Length > 0);
            // SaveDemoPdfAttachment returns a path string, while the other two return results that
            // carry a Path. The file's text must start with the PDF signature.
            Assert.StartsWith("%PDF", File.ReadAllText(await demo.SaveDemoPdfAttachment(folder)));
        }
    }
}
