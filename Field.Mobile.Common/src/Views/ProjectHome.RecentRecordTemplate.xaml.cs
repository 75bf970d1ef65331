/*
 * Builds the item template for the recent-record list, where each item is a RecentRecordCell whose
 * background colour and tap command bind against that item's binding context.
 */
using FFImageLoading.Forms;
using Field.DTOs;
using Field.Mobile.Common.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common.Services;
using Unity;
using Field.Mobile.Common.Models;
using Field.Models;
using SlideOverKit;

namespace Field.Mobile.Common.Views
{
    public partial class ProjectHome : TelemetryMenuContainerPage
    {

        private DataTemplate CreateRecentRecordTemplate()
        {
            // The factory creates a new cell and a new tap recognizer each time the template is
            // used, so recognizers are never shared between items.
            return new DataTemplate(() =>
            {
                var cell = new RecentRecordCell();
                cell.SetBinding(VisualElement.BackgroundColorProperty, "SelectedColor");

                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectedRecentRecordCommand");
                // The "." path passes the bound item itself as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                cell.GestureRecognizers.Add(tap);

                return cell;
            });
        }
    }
}
