/*
 * Checks the common screens by running the demo-mode App through Phone commands and reading the
 * items each screen shows. Each demo test starts with TestApp.StartDemo and signs out in a finally
 * block, whether or not its assertions pass. The assertions find items by their texts,
 * AutomationId or Kind, so a changed label or id makes them fail. The last test starts the App
 * without demo mode and asks the container's ISelectionListSettingsFactory for the two
 * impersonation list types.
 */
using System.Linq;
using Field.Mobile.Application.Auth;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The common screens of Field.Mobile.Common on the App as the host starts it, in demo mode: the menu,
    /// About, Settings, the project list and the to-do list's carousel.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class CommonScreenTests
    {
        [Fact]
        public void TheMenuAboutAndSettingsShowTheirEntries()
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                Assert.Contains(phone.Show().Items, item => item.Texts.Contains("Project Home"));

                phone.Run("tap About");
                var about = phone.Show();
                Assert.IsType<AboutPage>(about.Page);
                Assert.Contains(about.Items, item => item.Texts.Contains("App Version"));
                // The data-center label must read Demo while the App runs in demo mode.
                Assert.Contains(about.Items, item => item.AutomationId == "AboutScreen_DataCenterLabel" && item.Texts.Contains("Demo"));

                // Going back leaves About, so the menu has to be opened again before Settings.
                phone.Run("back");
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Settings");
                phone.Run("tap My Profile");
                // My Profile shows the demo user's email address.
                Assert.Contains(phone.Show().Items, item => item.Texts.Contains("demo.user@example.com"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void APhoneNumberTypedWithItsCountryCodeIsSavedAsTheNumberAndShownAgain()
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Settings");
                phone.Run("tap My Profile");
                // The typed text holds a local number followed by one with a country code. The
                // value checked below is the second number with +1, the spaces and the punctuation
                // dropped: 217 555 0199 becomes 2175550199.
                phone.Run("type (201) 555-0123 +1 217 555 0199");
                phone.Run("tap SAVE");
                // Leaving My Profile and opening it again shows what SAVE stored, not what was
                // left in the open form.
                phone.Run("back");
                phone.Run("tap My Profile");
                // Only entry items count here, so the number must come back in an editable field.
                Assert.Contains(phone.Show().Items, item => item.Kind == "entry" && item.Texts.Contains("2175550199"));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheProjectListSearchKeepsTheMatchingProject()
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Change Project");
                // Puts Harbor in the search box, and the box's text then appears among the items'
                // texts.
                phone.Run("type Search Harbor");
                // The current project stands above the search box; the search filters the list below it.
                var projects = phone.Show().Items.SelectMany(item => item.Texts).SkipWhile(text => text != "Harbor").ToList();
                // Texts are flattened in screen order, and everything before the search text is
                // skipped. What remains are the filtered rows, so RMC-101 must be absent from
                // them.
                Assert.Contains("HVT-102 - Harbor View Office Tower", projects);
                Assert.DoesNotContain("RMC-101 - Riverside Medical Center", projects);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void ADailyLogInTheToDoCarouselShowsNoRightButtonWhileItsBotIsOff()
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap Daily Log");
                var carousel = phone.Show();
                Assert.IsType<WorkItemsCarouselPage>(carousel.Page);
                // While the bot is off, no item carries the right-button AutomationId.
                Assert.DoesNotContain(carousel.Items, item => item.AutomationId == "CustomNavBar_RightButton");
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void SigningOutLeadsBackToTheIntroScreenAndInAgainToTheToDoList()
        {
            var phone = TestApp.StartDemo();
            try
            {
                phone.Run("tap HamburgerMenu_Button");
                phone.Run("tap Sign Out");
                // Signing out lands on the intro screen. The demo button there signs in again and
                // opens the to-do list.
                Assert.IsType<IntroScreen>(phone.Show().Page);
                phone.Run("tap IntroScreen_DemoButton");
                Assert.IsType<WorkItems>(phone.Show().Page);
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheImpersonationPickersHaveTheirListSettings()
        {
            TestApp.Start();
            // Each impersonation list type resolves to settings that report that same type.
            var factory = ContainerLocator.Container.Resolve<ISelectionListSettingsFactory>();
            Assert.Equal(SelectionListType.EnterpriseForImpersonation, factory.Resolve(SelectionListType.EnterpriseForImpersonation).SelectionListType);
            Assert.Equal(SelectionListType.ContactForImpersonation, factory.Resolve(SelectionListType.ContactForImpersonation).SelectionListType);
        }
    }
}
