/*
 * Supplies the review view with two template factories, each building a DataTemplate whose lambda
 * creates a new weather cell for every item rendered.
 */
using Field.DTOs;
using Field.Mobile.Common;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    public partial class ReviewView : ContentView
    {
        private Grid ActionToolbarLayout;

        /// <summary>
        /// Each call returns a separate DataTemplate, and its lambda runs once per rendered item,
        /// so cell instances are never shared between items.
        /// </summary>
        private static DataTemplate CreateCapturedWeatherTemplate()
        {
            return new DataTemplate(() => new CapturedWeatherCell());
        }

        private static DataTemplate CreateWeatherObservationTemplate()
        {
            return new DataTemplate(() => new WeatherObservationReviewCell());
        }
    }
}
