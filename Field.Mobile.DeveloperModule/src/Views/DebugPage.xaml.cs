/*
 * Builds a page from compiled XAML, hides its navigation bar, and fills a XAML-declared control
 * with a fixed HTML sample covering nested formatting, lists and a link.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DeveloperModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugPage : ContentPage
    {
        public DebugPage()
        {
            // Must run first, because it creates TestRichText, which the constructor assigns
            // further down.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Only the desktop idiom also drops the back button; other idioms keep it.
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }

            //Test rich text (don't really have a way to test this otherwise)
            TestRichText.Text = "<p>Look <strong>at <em>all <u>this </u><s><u>rich </u></s></em></strong><em><s><u>text, </u></s></em><s><u>so </u>amazing</s>, right?</p><ol><li><i>Rich Text</i></li><li>???</li><li><em>Profit</em></li></ol><p><br></p><ul><li><strong>More rich text</strong></li><li>???</li><li><em><b>More profit</b></em></li></ul><p><br></p><p><a href=\"https://google.com\" target=\"_blank\"><s>and a link!</s></a></p>";
        }
    }
}
