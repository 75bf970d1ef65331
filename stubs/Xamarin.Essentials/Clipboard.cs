// Stands in for Xamarin.Essentials' Clipboard, whose served netstandard build throws on every
// call. This host has no desktop session to share a clipboard with, so the clipboard is the app
// process's own: what one screen copies, another pastes.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        static volatile string text;

        public static bool HasText => !string.IsNullOrEmpty(text);

        public static Task SetTextAsync(string value)
        {
            text = value;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync()
        {
            return Task.FromResult(text);
        }
    }
}
