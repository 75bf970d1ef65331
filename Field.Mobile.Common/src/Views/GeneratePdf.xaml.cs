/*
 * Shows a page without back button or navigation bar, where a progress circle repeatedly fills
 * from 0 to 1 as an endless busy indicator.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneratePdf : ContentPage
    {
        public GeneratePdf()
        {
            InitializeComponent();
            
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            ProgressCircle.AnimationDuration = 1;

            var animation = new Animation(a => ProgressCircle.Progress = a, 0, 1, Easing.Linear);

            // Ticks every 16 ms over 4000 ms; when each pass ends, progress resets to 0 and the
            // repeat callback returning true restarts it indefinitely.
            ProgressCircle.Animate("IndeterminateAnimation", animation, 16,
                                        4000, Easing.Linear,
                                        (d, b) => ProgressCircle.Progress = 0, () => true);
        }
    }
}
