// Stands in for the platform part of Xamarin.Forms' Android head (Forms.Init and the activity):
// the main thread, timers, the animation ticker, named font sizes, the app's storage, the screen,
// the system styles and the alerts that pages raise, on this desktop with no window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Field.Host
{
    public static class HostPlatform
    {
        static readonly object subscriber = new object();

        public static MainThreadLoop MainThread { get; private set; }

        /// <summary>
        /// The alerts, action sheets and snackbars that pages opened and the user has not answered
        /// (nor, for a snackbar, its time ended), oldest first.
        /// </summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();

        /// <summary>
        /// Set when the app asked to quit (Device's QuitApplication).
        /// </summary>
        public static bool QuitRequested { get; set; }

        /// <summary>
        /// What Forms.Init does on a phone. The calling thread becomes the main thread; a later call
        /// only moves the main thread to its caller.
        /// </summary>
        public static void Init()
        {
            if (MainThread != null)
            {
                MainThread.Bind();
                return;
            }
            MainThread = new MainThreadLoop { WaitsForUser = () => Dialogs.Count > 0 };
            MainThread.Bind();
            Device.PlatformServices = new HostPlatformServices(MainThread);
            Device.Info = new HostDeviceInfo();
            // FIELD_IDIOM=Tablet makes the device a tablet, where the modules open their split views.
            Device.SetIdiom(Enum.TryParse<TargetIdiom>(Environment.GetEnvironmentVariable("FIELD_IDIOM"), true, out var idiom) ? idiom : TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();

            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, "Xamarin.SendAlert", (page, arguments) =>
                MainThread.Post(() => Dialogs.Add(new Dialog(arguments.Title, arguments.Message,
                    new[] { arguments.Accept, arguments.Cancel }.Where(button => button != null).ToList(),
                    button => arguments.SetResult(button != null && button == arguments.Accept)))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, "Xamarin.ShowActionSheet", (page, arguments) =>
                MainThread.Post(() => Dialogs.Add(new Dialog(arguments.Title, null,
                    new[] { arguments.Destruction }.Concat(arguments.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { arguments.Cancel }).Where(button => button != null).ToList(),
                    button => arguments.SetResult(button)))));
        }
    }

    /// <summary>
    /// An alert or action sheet as the phone shows it: a title, a message and buttons. Back closes
    /// it without a button (an alert answers false, an action sheet null). A snackbar shows a
    /// message and at most an action button over the page, which still takes taps; it goes when
    /// its time ends (answered null).
    /// </summary>
    public sealed class Dialog
    {
        readonly Action<string> answer;

        public Dialog(string title, string message, IReadOnlyList<string> buttons, Action<string> answer, bool isSnackbar = false)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            this.answer = answer;
            IsSnackbar = isSnackbar;
        }

        public bool IsSnackbar { get; }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        public void Answer(string button)
        {
            HostPlatform.Dialogs.Remove(this);
            answer(button);
        }
    }

    sealed class HostPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly MainThreadLoop loop;

        public HostPlatformServices(MainThreadLoop loop)
        {
            this.loop = loop;
        }

        public bool IsInvokeRequired => !loop.IsMainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            loop.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new HostTicker(loop);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorageFolder(Path.Combine(FileSystem.AppDataDirectory, "IsolatedStorage"));
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine("(opens " + uri + ")");
            Launcher.TryOpenAsync(uri);
        }

        // The callback runs on the main thread after each interval for as long as it returns true.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(_ => loop.Post(() =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            }, true));
        }

        public void QuitApplication()
        {
            HostPlatform.QuitRequested = true;
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));
        }
    }

    /// <summary>
    /// The animation clock. No one watches the animations here, so, as on a phone whose animations
    /// are switched off, they jump to their end.
    /// </summary>
    sealed class HostTicker : Ticker
    {
        readonly MainThreadLoop loop;
        Timer timer;

        public HostTicker(MainThreadLoop loop)
        {
            this.loop = loop;
        }

        public override bool SystemEnabled => false;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => loop.Post(() => SendSignals(), true), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>
    /// The screen of Xamarin.Essentials' DeviceDisplay (FIELD_DISPLAY).
    /// </summary>
    sealed class HostDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        static DisplayInfo Display => DeviceDisplay.MainDisplayInfo;

        public override Size PixelScreenSize => new Size(Display.Width, Display.Height);

        public override Size ScaledScreenSize => new Size(Display.Width / Display.Density, Display.Height / Display.Density);

        public override double ScalingFactor => Display.Density;
    }

    /// <summary>
    /// The styles that Device.Styles names (TitleStyle, BodyStyle ...), as the platform gives them.
    /// </summary>
    sealed class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = LabelStyle(NamedSize.Title);
            resources[Device.Styles.SubtitleStyleKey] = LabelStyle(NamedSize.Subtitle);
            resources[Device.Styles.BodyStyleKey] = LabelStyle(NamedSize.Body);
            resources[Device.Styles.CaptionStyleKey] = LabelStyle(NamedSize.Caption);
            resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Medium);
            resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small);
            return resources;
        }

        static Style LabelStyle(NamedSize size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) });
            return style;
        }
    }

    /// <summary>
    /// The app's isolated storage (image caches) as a folder in the app's data folder.
    /// </summary>
    sealed class IsolatedStorageFolder : IIsolatedStorageFile
    {
        readonly string root;

        public IsolatedStorageFolder(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
    }
}
