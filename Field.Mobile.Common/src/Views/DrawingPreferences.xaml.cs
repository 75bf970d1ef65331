/*
 * Shows a full-screen page with no navigation bar or back button, where a progress circle fills
 * from empty to full every four seconds and repeats, serving as an indeterminate busy indicator.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingPreferences : ContentPage
    {
        public DrawingPreferences()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            ProgressCircle.AnimationDuration = 1;
            // Interpolates from 0 to 1 over the animation length, passing each frame's value to
            // AnimationCallback.
            Animation animation = new Animation(AnimationCallback, 0, 1);
            // Returning true from repeat restarts the animation indefinitely, and finished resets
            // the circle to empty.
            ProgressCircle.Animate("IndeterminateAnimation",//name of animation
                                      animation,//Animation object
                                      length: 4000,//milliseconds
                                      repeat:() => true,
                                      finished: (d, b) => ProgressCircle.Progress = 0);
        }

        public void AnimationCallback(double arg)
        {
            ProgressCircle.Progress = arg;
        }
    }
}
