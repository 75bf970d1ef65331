using System.Windows.Input;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The red strip under a list whose records did not sync; a tap runs TappedCommand (the
    /// unsent items).
    /// </summary>
    public class PostErrorBanner : ContentView
    {
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(PostErrorBanner));

        public PostErrorBanner()
        {
            BackgroundColor = DralaRix.Forms.Style.Colors.BritetecRed500;
            Padding = new Thickness(15, 10);
            Content = new Label { Text = FieldLocalization.DidNotSync, TextColor = Color.White, FontSize = 14 };
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TappedCommand?.Execute(null)) });
        }

        public ICommand TappedCommand { get => (ICommand)GetValue(TappedCommandProperty); set => SetValue(TappedCommandProperty, value); }
    }
}
