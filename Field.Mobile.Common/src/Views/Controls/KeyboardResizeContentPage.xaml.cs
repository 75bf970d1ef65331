/*
 * Declares two page base classes, one on ContentPage and one on TelemetryMenuContainerPage, each
 * adding a public CancelsTouchesInView flag that defaults to true.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class KeyboardResizeContentPage : ContentPage
    {
        public bool CancelsTouchesInView = true;
        public KeyboardResizeContentPage() : base() { }
    }

    public class KeyboardResizeTelemetryMenuContainerPage : TelemetryMenuContainerPage
    {
        public bool CancelsTouchesInView = true;
        public KeyboardResizeTelemetryMenuContainerPage() : base() { }
    }
}
