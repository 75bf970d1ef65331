/*
 * A placeholder view whose Show property controls its visibility. Setting Show to true makes the
 * view fully opaque and visible at once. Setting it to false fades the view out over 250 ms and
 * then hides it. Show defaults to true and binds two-way.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailSkeletonView : ContentView
    {
        public DetailSkeletonView()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty ShowProperty = BindableProperty.Create(
                                                propertyName: nameof(Show),
                                                returnType: typeof(bool),
                                                declaringType: typeof(DetailSkeletonView),
                                                defaultValue: true,
                                                defaultBindingMode: BindingMode.TwoWay);

        public bool Show
        {
            get => (bool)GetValue(ShowProperty);
            set
            {
                // Returning early on an unchanged value keeps the show or fade logic from running
                // again.
                if (Show == value) return;
                SetValue(ShowProperty, value);
                OnPropertyChanged(nameof(Show));
            }
        }

        protected override async void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Show))
            {
                if (Show)
                {
                    // Opacity is reset because an earlier fade-out left it at 0.
                    Opacity = 1;
                    IsVisible = true;
                }
                else
                {
                    // IsVisible is cleared only after the fade finishes, so the animation can be
                    // seen.
                    await this.FadeTo(0, 250, Easing.CubicIn);
                    IsVisible = false;
                }
            }
        }
    }
}
