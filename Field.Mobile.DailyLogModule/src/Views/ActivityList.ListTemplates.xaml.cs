/*
 * Gives the accident, deliveries and visitors bindable layouts on this partial page the same item
 * template, so each bound item renders as an ActivityDetailCell.
 */
using Field.Mobile.DailyLogModule.Views.Controls;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class ActivityList : ContentPage
    {
        /// <summary>
        /// Each DataTemplate factory builds a new cell per item, so rows never share one view
        /// instance.
        /// </summary>
        private void SetupListViews()
        {
            BindableLayout.SetItemTemplate(ActivityAccidentsList, new DataTemplate(() =>
            {
                return new ActivityDetailCell();
            }));

            BindableLayout.SetItemTemplate(ActivityDeliveriesList, new DataTemplate(() =>
            {
                return new ActivityDetailCell();
            }));

            BindableLayout.SetItemTemplate(ActivityVisitorsList, new DataTemplate(() =>
            {
                return new ActivityDetailCell();
            }));
        }

    }
}
