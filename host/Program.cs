using System;
using Xamarin.Forms;

namespace Field.Host
{
    /// <summary>
    /// The desktop head: it does what the Android head does (the platform, the platform services,
    /// the app), then shows the app's page as text and reads what the user does from standard
    /// input, one line at a time, until "quit" or the end of the input.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            return Run(CreateApplication);
        }

        /// <summary>
        /// Makes the platform and the app on this (main) thread and runs the lines of standard input.
        /// </summary>
        public static int Run(Func<Application> createApplication)
        {
            HostPlatform.Init();
            Screen.PrintsIndexes = true;
            var phone = new Phone(createApplication());
            Console.Write(phone.Show());
            string line;
            while (!HostPlatform.QuitRequested && (line = Console.ReadLine()?.Trim()) != null && line != "quit")
            {
                // Empty lines and lines starting with # (comments in a script) are skipped.
                if (line.Length > 0 && !line.StartsWith("#", StringComparison.Ordinal))
                {
                    Console.WriteLine("> " + line);
                    Console.Write(phone.Run(line));
                }
            }
            return 0;
        }

        // As MainActivity's LoadApplication(new App(new AndroidInitializer())).
        static Application CreateApplication()
        {
            return new Field.Mobile.Application.App(new HostInitializer());
        }
    }
}
