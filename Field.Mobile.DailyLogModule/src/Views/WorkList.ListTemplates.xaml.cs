/*
 * Configures the work list's templates: a header banner showing last sync date and sync error
 * count, and a new WorkCell for each item.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.DailyLogModule.Views.Controls;
using Field.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class WorkList : ContentPage
    {
        private void InitializeTemplates()
        {
            // The factory method runs each time the template is realized, so each header gets its
            // own banner.
            DailyLogWorkList.HeaderTemplate = new DataTemplate(CreateSyncBanner);
            DailyLogWorkList.ItemTemplate = new DataTemplate(() => new WorkCell());
        }

        private static object CreateSyncBanner()
        {
            var banner = new LastSyncedBanner();
            // String paths resolve against the banner's binding context; a misspelled name does
            // not throw.
            banner.SetBinding(LastSyncedBanner.LastSyncDateProperty, "LastSyncDate");
            banner.SetBinding(LastSyncedBanner.SyncErrorCountProperty, "SyncErrorCount");
            // Thickness order is left, top, right, bottom: 10 units of horizontal inset, none
            // vertical.
            banner.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(10, 0, 10, 0));
            return banner;
        }
    }
}
