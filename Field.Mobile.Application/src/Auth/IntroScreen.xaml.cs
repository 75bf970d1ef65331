/*
 * Code-behind for an intro page that swaps between portrait and landscape background images on
 * resize, shifts the environment selector on small phones, and forwards hidden-frame taps to the
 * view model.
 */
using static Field.Mobile.Common.Constants;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Application.Auth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroScreen
    {
        public IntroScreen()
        {
            InitializeComponent();

            SizeChanged += OnSizeChanged;
            if (PhoneModel.IsSmallFormFactor)
                EnvironmentSelector.Margin = new Thickness(0, 20, 10, 0);
        }

        private void OnSizeChanged(object sender, EventArgs eventArgs)
        {
            // A square page, where height equals width, gets the landscape image.
            BackgroundImageSource = Height > Width ? "bgimage.jpg" : "bgimagelan.jpg";
        }

        private void HiddenFrame_OnTapped(object sender, EventArgs e)
        {
            var introScreenViewModel = BindingContext as IntroScreenViewModel;
            // The tap does nothing unless the binding context is an IntroScreenViewModel.
            introScreenViewModel?.GoToEnvironmentSelectionCommand.Execute(e);
        }
    }
}
