/*
 * Drives the App through the host's Phone, which takes text lines such as "tap" followed by a
 * label or AutomationId, and reads back the shown page, its items and any dialog through Show.
 * Each test starts the App through TestApp, and the demo-mode test undoes the home-page setting it
 * saves and signs out in a finally block. The tests share the host platform and so sit in
 * HostPlatformCollection, which runs one test at a time. The last test resolves every Page
 * registered in the container by name and gathers all failures into one assertion message.
 */
using System;
using System.IO;
using System.Linq;
using Field.Host;
using Field.Mobile.Application;
using Field.Mobile.Application.Auth;
using Field.Mobile.Common.Settings;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Unity;
using Xamarin.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The host's platform stand-in is one per process (Device.PlatformServices, the main thread),
    /// so the tests that start the App on it run one at a time, after the others.
    /// </summary>
    [CollectionDefinition(nameof(HostPlatformCollection), DisableParallelization = true)]
    public class HostPlatformCollection
    {
    }

    /// <summary>
    /// The App as the host starts it: its first screen, the taps through the sign-in pages, and
    /// every page it registers.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class AppTests
    {

        [Fact]
        public void StartsOnTheIntroScreenWhoseHiddenFrameOpensTheEnvironmentsOnTheFourthTap()
        {
            var phone = TestApp.Start();
            Assert.IsType<IntroScreen>(phone.Show().Page);

            // The loop starts at 1, so it taps three times, and the screen must stay on the intro
            // page after each tap.
            for (var tap = 1; tap < 4; tap++)
            {
                phone.Run("tap IntroScreen_HiddenEnvironmentFrame");
                Assert.IsType<IntroScreen>(phone.Show().Page);
            }
            phone.Run("tap IntroScreen_HiddenEnvironmentFrame");
            // The fourth tap on the hidden frame is the one that opens the environment list.
            Assert.IsType<EnvironmentSelection>(phone.Show().Page);

            // A chosen environment becomes the current one and closes the list.
            phone.Run("tap Europe, Middle East, and Africa (EMEA)");
            var intro = phone.Show();
            Assert.IsType<IntroScreen>(intro.Page);
            // Back on the intro screen, the chosen environment shows by its short name, EMEA.
            Assert.Contains(intro.Items, item => item.Texts.Contains("EMEA"));
        }

        [Fact]
        public void TheRegionSelectorListsTheProductionRegionsAndSignInOpensWithTheChosenEnvironment()
        {
            var phone = TestApp.Start();
            // The region selector is taken as the first tappable item without an AutomationId. Its
            // label is tapped through Texts.Single(), which throws unless the item shows exactly
            // one text.
            var selector = phone.Show().Items.First(item => item.Tap != null && item.AutomationId == null);
            phone.Run("tap " + selector.Texts.Single());
            var regions = phone.Show();
            Assert.IsType<RegionSelection>(regions.Page);
            // Only production regions are listed, so no item offers Development.
            Assert.DoesNotContain(regions.Items, item => item.Texts.Contains("Development"));

            phone.Run("tap Australia");
            Assert.Contains(phone.Show().Items, item => item.Texts.Contains("AU"));

            // This loop runs four times, which opens the environment list as in the test above.
            for (var tap = 0; tap < 4; tap++)
            {
                phone.Run("tap IntroScreen_HiddenEnvironmentFrame");
            }
            phone.Run("tap Mobile localhost/Team develop");
            phone.Run("tap SIGN IN");
            var login = phone.Show();
            Assert.IsType<LoginPage>(login.Page);
            // The login page shows the environment chosen before SIGN IN.
            Assert.Contains(login.Items, item => item.Texts.Contains("Mobile localhost/Team develop"));
        }

        [Fact]
        public void TheStartOpensTheSavedHomePage()
        {
            var phone = TestApp.StartDemo();
            try
            {
                // These taps save the Submittal module of the Riverside Medical Center project as
                // the home page.
                foreach (var line in new[] { "tap HamburgerMenu_Button", "tap Settings", "tap Set Home Page", "tap Project", "tap Riverside Medical Center", "tap Module", "tap Submittal", "tap SAVE" })
                {
                    phone.Run(line);
                }
                // Started again on the same data: the Submittals list of RMC-101.
                var start = new Phone(new App(new HostInitializer())).Show();
                // A second App, built directly on HostInitializer, opens on the submittal list
                // instead of the intro screen, so the saved home page outlives the first App.
                Assert.IsType<Field.Mobile.SubmittalModule.Views.SubmittalList>(start.Page);
                Assert.Contains(start.Items, item => item.AutomationId == "Modal_SubTitleLabel" && item.Texts.Contains("Riverside Medical Center"));
            }
            finally
            {
                // A throwaway AppSettingService sets CustomHomePage back to null, which undoes the
                // SAVE above before later tests start.
                new AppSettingService { CustomHomePage = null };
                TestApp.SignOut();
            }
        }

        [Fact]
        public void EveryRegisteredPageResolvesWithItsViewModel()
        {
            TestApp.Start();
            var container = ContainerLocator.Container;
            // Collects the name of every registration whose registered type is Page.
            var names = container.GetContainer().Registrations
                .Where(registration => registration.RegisteredType == typeof(Page))
                .Select(registration => registration.Name)
                .ToList();
            // With no names, the check below would pass without resolving anything, so at least
            // IntroScreen must be registered.
            Assert.Contains("IntroScreen", names);

            var failures = names.Select(name =>
            {
                try
                {
                    var page = container.Resolve<Page>(name);
                    // Turning autowiring on makes Prism's ViewModelLocator create and attach the
                    // view model, so a view model that cannot be built fails here as well as the
                    // page.
                    ViewModelLocator.SetAutowireViewModel(page, true);
                    return null;
                }
                catch (Exception e)
                {
                    // Reports each failure as the page name, the first line of the innermost
                    // exception's message and the first frame of its stack. A null stack trace
                    // adds nothing after "@".
                    return name + ": " + e.GetBaseException().Message.Split('\n')[0] + " @ " + e.GetBaseException().StackTrace?.Split('\n')[0];
                }
            }).Where(failure => failure != null).ToList();
            // One assertion carries every failure joined by newlines, so a single run lists all
            // the broken pages.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
