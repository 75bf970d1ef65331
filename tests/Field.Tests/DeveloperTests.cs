/*
 * Exercises the developer module through the App: the debug page opened from About, its
 * simulate-offline switch, the backdoor service that edits the demo database, and chaos mode on
 * the REST service. Tests that change settings or environment variables restore them in a finally
 * block before signing out. Tasks from the database and the backdoor are waited on through Run,
 * which pumps the host's main thread. The chaos test awaits its REST call directly instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Host;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.DeveloperModule.Services.Interfaces;
using Field.Mobile.DeveloperModule.Views;
using Field.Models.TagManagement;
using Field.Models.Test;
using Newtonsoft.Json;
using Prism.Ioc;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// The developer module's debug page, its backdoor test and chaos mode, as the App joins them.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class DeveloperTests
    {
        // Menu → About → the version tapped five times.
        private static void OpenDebugPage(Phone phone)
        {
            // Leaves the phone on whatever the fifth tap opens, and each caller checks the page
            // itself.
            phone.Run("tap HamburgerMenu_Button");
            phone.Run("tap About");
            for (var tap = 0; tap < 5; tap++)
            {
                phone.Run("tap AboutScreen_VersionLabel");
            }
        }

        [Fact]
        public void TheVersionTappedFiveTimesOpensTheDebugPageWhoseBackdoorTestIsHandledInDemoMode()
        {
            var phone = TestApp.StartDemo();
            try
            {
                OpenDebugPage(phone);
                Assert.IsType<DebugPage>(phone.Show().Page);

                phone.Run("tap Test backdoor service");
                // The backdoor's reply comes up as a dialog, which is dismissed with Ok below.
                Assert.Equal("Backdoor request handled: True", phone.Show().Dialog.Message);
                phone.Run("tap Ok");
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheDebugPagesSimulateOfflineSwitchTakesTheConnectionOffline()
        {
            // The current value is kept so the finally block can put it back, even when it was
            // unset.
            var networkAccess = Environment.GetEnvironmentVariable("FIELD_NETWORK_ACCESS");
            // Network access is set to Internet so that the first IsOnline check below starts from
            // online.
            Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "Internet");
            // Five taps turn debug mode on and open the page only while it is off.
            new AppSettingService { DebugMode = false };
            var phone = TestApp.StartDemo();
            try
            {
                OpenDebugPage(phone);
                var connection = ContainerLocator.Container.Resolve<IConnectionService>();
                // The switch is read back through the container's IConnectionService, and each tap
                // must flip IsOnline.
                Assert.True(connection.IsOnline());

                phone.Run("tap SimulateOffline_Toggle");
                Assert.False(connection.IsOnline());
                phone.Run("tap SimulateOffline_Toggle");
                Assert.True(connection.IsOnline());
            }
            finally
            {
                // Clears both settings the test may leave on, so later tests start online and out
                // of debug mode.
                new AppSettingService { AppSimulatingOffline = false, DebugMode = false };
                Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", networkAccess);
                TestApp.SignOut();
            }
        }

        [Fact]
        public void TheBackdoorChangesTheDemoDatabaseOnlyInDemoMode()
        {
            TestApp.StartDemo();
            var backdoor = ContainerLocator.Container.Resolve<IBackdoorTestService>();
            var tag = new Tag { Name = "Backdoor" };
            // The request names the payload's type by its assembly-qualified name and carries the
            // Tag as JSON inside the JSON request.
            var create = JsonConvert.SerializeObject(new TestDataRequest
            {
                ChangeType = DataChangeType.Create, DataPayloadType = typeof(Tag).AssemblyQualifiedName, DataPayload = JsonConvert.SerializeObject(tag)
            });
            try
            {
                var connection = Run(ContainerLocator.Container.Resolve<ILocalDatabase>().GetDbConnectionAsync(CancellationToken.None));
                Assert.True(Run(backdoor.HandleBackdoorRequest(create)));
                // The lookup uses the ClientId of the Tag serialized above, so it passes only if
                // the backdoor stores the id it was sent.
                Assert.Equal("Backdoor", Run(connection.FindAsync<Tag>(tag.ClientId)).Name);

                // DeleteAll names a table instead of sending a payload, and afterwards the Tag
                // table must be empty.
                Assert.True(Run(backdoor.HandleBackdoorRequest(JsonConvert.SerializeObject(new TestDataRequest { ChangeType = DataChangeType.DeleteAll, EntityTableName = "Tag" }))));
                Assert.Equal(0, Run(connection.Table<Tag>().CountAsync()));
            }
            finally
            {
                TestApp.SignOut();
            }
            // After sign-out the App is no longer in demo mode, and the same create request must
            // return false.
            Assert.False(Run(backdoor.HandleBackdoorRequest(create)));
        }

        // The App's database work goes on through the main thread, which the test runs meanwhile.
        private static T Run<T>(Task<T> work)
        {
            // Runs the main thread in 50 ms slices until the task finishes. GetResult then returns
            // the value, or rethrows the task's own exception unwrapped.
            while (!work.IsCompleted)
            {
                HostPlatform.MainThread.RunFor(TimeSpan.FromMilliseconds(50));
            }
            return work.GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ChaosModeFailsEveryWriteUntilItEnds()
        {
            TestApp.Start();
            var chaos = ContainerLocator.Container.Resolve<IChaosModeService>();
            // ExitChaosMode sits in finally, so a failed assertion does not leave chaos mode on
            // for later tests.
            chaos.EnterChaosMode();
            try
            {
                // During chaos mode a POST must come back as a response with HasError set; if the
                // call threw instead, the test would fail.
                var response = await ContainerLocator.Container.Resolve<IRestService>()
                    .Post<object, MobileResponse<ProjectDto>>("v4.1/Projects", new object(), CancellationToken.None);
                Assert.True(response.HasError);
            }
            finally
            {
                chaos.ExitChaosMode();
            }
            // After ExitChaosMode, the IRestService the container resolves must no longer be the
            // ChaosRestService.
            Assert.False(ContainerLocator.Container.Resolve<IRestService>() is Field.Mobile.DeveloperModule.Services.ChaosRestService);
        }
    }
}
