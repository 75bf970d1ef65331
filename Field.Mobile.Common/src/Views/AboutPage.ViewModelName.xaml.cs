/*
 * Extends the XAML-compiled AboutPage with a static property holding its view model's type name.
 */
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        /// <summary>
        /// nameof is resolved at compile time, so this stays equal to "AboutPageViewModel" if the
        /// class is renamed.
        /// </summary>
        public static string ImplementingViewModelName => nameof(AboutPageViewModel);
    }
}
