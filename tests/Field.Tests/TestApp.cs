using System;
using System.IO;
using Field.Host;
using Field.Mobile.Application;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;

namespace Field.Tests
{
    /// <summary>
    /// The App as the host starts it, on the host's platform stand-in. Tests that use it belong
    /// to the host collection: the platform is one per process.
    /// </summary>
    public static class TestApp
    {
        /// <summary>
        /// A new App where a new user starts: signed out, out of demo mode, on the intro screen.
        /// </summary>
        public static Phone Start()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIELD_DATA_DIR")))
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Path.Combine(Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            HostPlatform.Init();
            // A new App starts with no alert of an earlier one open.
            HostPlatform.Dialogs.Clear();
            SignOut();
            // Each App adds its pushing processors to this list of the process's: the new one starts it anew.
            SyncManager.ProcessorsThatPush.Clear();
            return new Phone(new App(new HostInitializer()));
        }

        /// <summary>
        /// A new App in demo mode, entered through the intro screen's demo button: the to-do list
        /// of the demo user over the bundled demo records. Call <see cref="SignOut"/> when done.
        /// </summary>
        public static Phone StartDemo()
        {
            var phone = Start();
            phone.Run("tap IntroScreen_DemoButton");
            return phone;
        }

        /// <summary>
        /// The settings are the process's: the next test starts signed out of demo mode.
        /// </summary>
        public static void SignOut()
        {
            new AppSettingService { AuthenticationToken = null, AppInDemoMode = false };
        }
    }
}
