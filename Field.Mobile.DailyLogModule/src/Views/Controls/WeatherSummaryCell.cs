/*
 * A Xamarin.Forms view that exposes a captured daily-log weather summary through a bindable
 * property and loads its layout from compiled XAML.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeatherSummaryCell : ContentView
    {
        public DailyLogCapturedWeatherSummary WeatherSummary
        {
            get { return (DailyLogCapturedWeatherSummary)GetValue(WeatherSummaryProperty); }
            set
            {
                // object.Equals handles null on either side, so assigning the same summary again
                // (or null twice) stores nothing and raises no change notification.
                if (object.Equals(WeatherSummary, value))
                    return;

                SetValue(WeatherSummaryProperty, value);
                OnPropertyChanged();
            }
        }

        public WeatherSummaryCell()
        {
            InitializeComponent();
        }
    }
}
