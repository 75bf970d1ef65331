using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Field.Host
{
    /// <summary>
    /// The phone with the app started on it: what the user does (tap, type, back) and what the
    /// phone then shows, after the app has done all that the action set off.
    /// </summary>
    public sealed class Phone
    {
        readonly Application application;
        List<Page> inView = new List<Page>();

        /// <summary>
        /// Starts the app as the head does once it has made it.
        /// </summary>
        public Phone(Application application)
        {
            this.application = application;
            HostPlatform.MainThread.Draw = Draw;
            // As on a phone, a page put in place is drawn (and appears) in its turn on the main
            // thread, before what the app posts there later (a carousel's first position).
            application.DescendantAdded += (sender, e) =>
            {
                if (e.Element is Page)
                {
                    HostPlatform.MainThread.Post(Draw);
                }
            };
            application.SendStart();
        }

        /// <summary>
        /// How long an action may keep the app busy before the phone is shown anyway
        /// (FIELD_HOST_WAIT, in seconds; 20 without it).
        /// </summary>
        public TimeSpan Limit { get; set; } = TimeSpan.FromSeconds(double.TryParse(Environment.GetEnvironmentVariable("FIELD_HOST_WAIT"), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) ? seconds : 20);

        /// <summary>
        /// How long a tap waits for its target to appear.
        /// </summary>
        public TimeSpan TapWait { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>
        /// Lets the app run until it is idle and reads the screen.
        /// </summary>
        public Screen Show()
        {
            if (!HostPlatform.MainThread.RunUntilIdle(Limit))
            {
                Console.WriteLine("(still busy after " + Limit.TotalSeconds + " s)");
            }
            return Screen.Read(application);
        }

        // The main-thread loop draws the screen after each run of work: pages that came into view
        // appear and those that went out of view disappear, as on a phone.
        void Draw()
        {
            var screen = Screen.Read(application, false);
            var gone = inView.Where(page => !screen.Pages.Contains(page)).Reverse().ToList();
            var come = screen.Pages.Where(page => !inView.Contains(page)).ToList();
            inView = screen.Pages;
            gone.ForEach(page => page.SendDisappearing());
            come.ForEach(page => page.SendAppearing());
        }

        /// <summary>
        /// Taps what the target names (an index @N, an AutomationId or a text shown); an open
        /// alert takes the tap on one of its buttons, a snackbar on its button and lets the others
        /// through to the page. False when nothing there takes a tap. As on a phone, the tap, the
        /// typing and the back button reach the app through the main thread.
        /// </summary>
        public bool Tap(string target)
        {
            var screen = Screen.Read(application);
            if (screen.Dialog != null)
            {
                var button = screen.Dialog.Buttons.FirstOrDefault(text => text == target)
                    ?? screen.Dialog.Buttons.FirstOrDefault(text => string.Equals(text, target, StringComparison.OrdinalIgnoreCase));
                if (button != null)
                {
                    HostPlatform.MainThread.Post(() => screen.Dialog.Answer(button));
                }
                if (button != null || !screen.Dialog.IsSnackbar)
                {
                    return button != null;
                }
            }
            var item = screen.Find(target, false);
            if (item != null)
            {
                HostPlatform.MainThread.Post(item.Tap);
            }
            return item != null;
        }

        /// <summary>
        /// Types text into the entry, editor, search bar or picker that the target names, then
        /// presses the keyboard's return key (an entry's Completed, a search bar's search).
        /// </summary>
        public bool Type(string target, string text)
        {
            var item = Screen.Read(application).Find(target, true);
            if (item != null)
            {
                HostPlatform.MainThread.Post(() => item.Type(text));
            }
            return item != null;
        }

        /// <summary>
        /// The hardware back button: it closes an open alert (not a snackbar), else goes to the
        /// page on top (a modal page, which is closed if it does not handle it), else to the main
        /// page, whose navigation page goes back. When nothing handles it, a phone would leave the app.
        /// </summary>
        public void Back()
        {
            HostPlatform.MainThread.Post(() =>
            {
                var dialog = HostPlatform.Dialogs.FirstOrDefault(open => !open.IsSnackbar);
                var navigation = application.MainPage?.Navigation;
                var modal = navigation?.ModalStack.LastOrDefault();
                if (dialog != null)
                {
                    dialog.Answer(null);
                }
                else if (modal != null)
                {
                    if (!modal.SendBackButtonPressed())
                    {
                        navigation.PopModalAsync();
                    }
                }
                else if (application.MainPage?.SendBackButtonPressed() != true)
                {
                    Console.WriteLine("(back: nothing handled it; the phone would leave the app)");
                }
            });
        }

        /// <summary>
        /// A finger's pull on the list on the page that can be pulled to refresh; false when none can.
        /// </summary>
        public bool Refresh()
        {
            var pull = Screen.Read(application).Refresh;
            if (pull != null)
            {
                HostPlatform.MainThread.Post(pull);
            }
            return pull != null;
        }

        /// <summary>
        /// Carries out one typed line and returns what the phone shows then (or why not).
        /// Lines: tap TARGET, type TARGET TEXT, refresh, back, show, wait SECONDS.
        /// </summary>
        public string Run(string line)
        {
            line = line.Trim();
            var space = line.IndexOf(' ');
            var command = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            var note = string.Empty;
            switch (command)
            {
                case "show":
                    break;
                case "tap":
                    // Like a phone's test driver, a tap waits a while for its target, which the
                    // app may still be loading in the background.
                    var waited = Stopwatch.StartNew();
                    var tapped = Tap(rest);
                    while (!tapped && waited.Elapsed < TapWait)
                    {
                        HostPlatform.MainThread.RunFor(TimeSpan.FromMilliseconds(100));
                        tapped = Tap(rest);
                    }
                    note = tapped ? string.Empty : "(nothing to tap named \"" + rest + "\")\n";
                    break;
                case "type":
                    note = TypeLine(rest) ? string.Empty : "(nothing to type into named \"" + rest + "\")\n";
                    break;
                case "refresh":
                    note = Refresh() ? string.Empty : "(nothing to pull to refresh)\n";
                    break;
                case "back":
                    Back();
                    break;
                case "wait":
                    HostPlatform.MainThread.RunFor(TimeSpan.FromSeconds(double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) ? seconds : 1));
                    break;
                default:
                    return "(commands: tap TARGET, type TARGET TEXT, refresh, back, show, wait SECONDS, quit; TARGET may be an index @N)\n";
            }
            return note + Show();
        }

        // The target may hold spaces (a placeholder such as "User name"): the longest start of
        // the line that names something to type into is the target, the rest is the text.
        bool TypeLine(string rest)
        {
            for (var end = rest.Length; end > 0; end = rest.LastIndexOf(' ', end - 1))
            {
                if (Type(rest.Substring(0, end), end < rest.Length ? rest.Substring(end + 1) : string.Empty))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
