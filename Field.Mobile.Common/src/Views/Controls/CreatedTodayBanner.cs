using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The small tag on a daily log cell created today, where the due date tag would otherwise
    /// stand.
    /// </summary>
    public class CreatedTodayBanner : ContentView
    {
        public CreatedTodayBanner()
        {
            Padding = new Thickness(5, 0);
            BackgroundColor = DralaRix.Forms.Style.Colors.BritetecGreen500;
            Content = new Label { Text = DailyLogLocalization.CreatedToday_AllCaps, TextColor = Color.White, FontSize = 11 };
        }
    }
}
