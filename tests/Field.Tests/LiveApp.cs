using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Field.Host;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Microsoft.AspNetCore.Builder;
using Prism.Ioc;
using Xamarin.Forms;

namespace Field.Tests
{
    /// <summary>
    /// The App started on the host and signed in live, through the intro screen and the sign-in
    /// web view, against the field API stand-in (stubs/FieldServer) started in the test's process
    /// on a free port of 127.0.0.1, with a data folder of its own. Tests that use it belong to the
    /// host collection ([Collection(nameof(HostPlatformCollection))]). The App's services, sync
    /// processors and repositories come from its container (Resolve); Run lets their async work go
    /// on while the phone's main thread runs. One per test class (IClassFixture) where the tests'
    /// records do not collide.
    /// </summary>
    public sealed class LiveApp : IDisposable
    {
        /// <summary>
        /// The data file's first project: Riverside Library (enterprise 1, business unit 10).
        /// </summary>
        public static readonly ProjectIdentifier Riverside = new ProjectIdentifier(1, 10, 101);

        public WebApplication Server { get; }

        public Phone Phone { get; }

        private readonly string _dataDirectory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
        private readonly string _networkAccess = Environment.GetEnvironmentVariable("FIELD_NETWORK_ACCESS");

        public LiveApp()
        {
            // The REST service keeps one HTTP client for the process, which another test class may
            // have set to its own fake server: the App starts it again from its builder.
            typeof(RestService).GetField("_httpClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Path.Combine(Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "Internet");
            Server = FieldServer.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            Task.Run(() => Server.StartAsync()).GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("FIELD_SERVER_URL", Server.Urls.Single() + "/");

            Phone = TestApp.Start();
            for (var tap = 0; tap < 4; tap++)
            {
                Phone.Run("tap IntroScreen_HiddenEnvironmentFrame");
            }
            Phone.Run("tap Mobile localhost/Team develop");
            var signedIn = Phone.Run("tap IntroScreen_SignInButton");
            if (!(Phone.Show().Page is Mobile.Common.Views.WorkItems))
            {
                throw new InvalidOperationException("Not signed in:\n" + signedIn);
            }
        }

        public T Resolve<T>() => ContainerLocator.Container.Resolve<T>();

        /// <summary>
        /// Runs the App's async work from the main thread and lets the main thread run until it
        /// ends (60 s at most).
        /// </summary>
        public T Run<T>(Func<Task<T>> work)
        {
            var task = work();
            var limit = DateTime.UtcNow.AddSeconds(60);
            while (!task.IsCompleted && DateTime.UtcNow < limit)
            {
                HostPlatform.MainThread.RunFor(TimeSpan.FromMilliseconds(50));
            }
            return task.GetAwaiter().GetResult();
        }

        public void Run(Func<Task> work) => Run(async () => { await work(); return true; });

        /// <summary>
        /// Runs the main thread until the condition holds (30 s at most); whether it did.
        /// </summary>
        public bool WaitFor(Func<bool> condition)
        {
            var limit = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < limit)
            {
                HostPlatform.MainThread.RunFor(TimeSpan.FromMilliseconds(200));
            }
            return condition();
        }

        /// <summary>
        /// Taps the last item shown with the text: the "Did not sync" banner under a list whose
        /// refused rows may say so too.
        /// </summary>
        public void TapLast(string text) => HostPlatform.MainThread.Post(Phone.Show().Items.Last(item => item.Texts.Contains(text)).Tap);

        public void Dispose()
        {
            TestApp.SignOut();
            Environment.SetEnvironmentVariable("FIELD_SERVER_URL", null);
            Environment.SetEnvironmentVariable("FIELD_DATA_DIR", _dataDirectory);
            Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", _networkAccess);
            Task.Run(() => Server.DisposeAsync().AsTask()).GetAwaiter().GetResult();
        }
    }
}
