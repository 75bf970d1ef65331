// Stands in for the SlideOverKit package: SlideMenuView, the content of a slide menu, and the
// direction it slides in from.
using Xamarin.Forms;

namespace SlideOverKit
{
    public class SlideMenuView : ContentView
    {
        /// <summary>
        /// Whether the menu covers the page's whole height.
        /// </summary>
        public bool IsFullScreen { get; set; }

        public MenuOrientation MenuOrientations { get; set; }

        /// <summary>
        /// The colour laid over the page behind the open menu.
        /// </summary>
        public Color BackgroundViewColor { get; set; }
    }

    public enum MenuOrientation
    {
        LeftToRight
    }
}
