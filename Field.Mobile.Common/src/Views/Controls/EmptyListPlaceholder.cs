/*
 * Shows a centred empty state: a tinted SVG icon, a title, a body text and an optional reload
 * button, each bound to the control's own bindable properties. The button is hidden by default and
 * appears only when IsReloadButtonVisible is true. It then runs RetryCommand and is labelled by
 * default with the localized reload text. The icon defaults to 100 by 100, and its tint is fixed
 * in the constructor rather than exposed as a property.
 */
using System.Windows.Input;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// What a list or page shows when it has nothing: an icon (ImageName, an SVG resource), a title,
    /// a text and, when IsReloadButtonVisible, a button that runs RetryCommand.
    /// </summary>
    public class EmptyListPlaceholder : ContentView
    {
        public static readonly BindableProperty ImageNameProperty = BindableProperty.Create(nameof(ImageName), typeof(string), typeof(EmptyListPlaceholder));
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(EmptyListPlaceholder), 100d);
        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(EmptyListPlaceholder), 100d);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(EmptyListPlaceholder));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(EmptyListPlaceholder));
        /// <summary>
        /// Defaults to false, so the reload button shows only when a caller turns it on.
        /// </summary>
        public static readonly BindableProperty IsReloadButtonVisibleProperty = BindableProperty.Create(nameof(IsReloadButtonVisible), typeof(bool), typeof(EmptyListPlaceholder), false);
        /// <summary>
        /// The default label is read once, when the static property is created, so it keeps the
        /// localized text of that moment for every later instance.
        /// </summary>
        public static readonly BindableProperty ReloadButtonTextProperty = BindableProperty.Create(nameof(ReloadButtonText), typeof(string), typeof(EmptyListPlaceholder), Strings.FieldLocalization.Login_Error_Reload);
        public static readonly BindableProperty RetryCommandProperty = BindableProperty.Create(nameof(RetryCommand), typeof(ICommand), typeof(EmptyListPlaceholder));

        public EmptyListPlaceholder()
        {
            // The tint is set directly rather than bound, so every placeholder icon uses the same
            // colour.
            var image = new TintedSvgImage { HorizontalOptions = LayoutOptions.Center, TintColor = DralaRix.Forms.Style.Colors.BritetecGravelLight };
            image.SetBinding(TintedSvgImage.SourceProperty, new Binding(nameof(ImageName), source: this));
            // Height and width are bound separately, each defaulting to 100, so a caller can
            // change one without the other.
            image.SetBinding(HeightRequestProperty, new Binding(nameof(ImageHeight), source: this));
            image.SetBinding(WidthRequestProperty, new Binding(nameof(ImageWidth), source: this));

            var title = new Label { FontSize = 20, HorizontalTextAlignment = TextAlignment.Center, TextColor = DralaRix.Forms.Style.Colors.BritetecAsphaltDark };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            var text = new Label { FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, TextColor = DralaRix.Forms.Style.Colors.BritetecGravel };
            text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));

            // The transparent background leaves only the coloured text visible, so the button
            // reads like a link.
            var reload = new Button { HorizontalOptions = LayoutOptions.Center, TextColor = DralaRix.Forms.Style.Colors.BritetecBlue, BackgroundColor = Color.Transparent };
            reload.SetBinding(Button.TextProperty, new Binding(nameof(ReloadButtonText), source: this));
            // With a null RetryCommand the button does nothing when tapped. When a command is set,
            // the button's enabled state follows that command's CanExecute.
            reload.SetBinding(Button.CommandProperty, new Binding(nameof(RetryCommand), source: this));
            // A hidden child takes no space in the StackLayout, so the other items close up
            // without the button.
            reload.SetBinding(IsVisibleProperty, new Binding(nameof(IsReloadButtonVisible), source: this));

            // CenterAndExpand centres the stack vertically in whatever space the parent gives it,
            // and the padding of 30 keeps long text away from the edges.
            Content = new StackLayout
            {
                Spacing = 10,
                Padding = new Thickness(30),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { image, title, text, reload }
            };
        }

        public string ImageName { get => (string)GetValue(ImageNameProperty); set => SetValue(ImageNameProperty, value); }
        public double ImageHeight { get => (double)GetValue(ImageHeightProperty); set => SetValue(ImageHeightProperty, value); }
        public double ImageWidth { get => (double)GetValue(ImageWidthProperty); set => SetValue(ImageWidthProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool IsReloadButtonVisible { get => (bool)GetValue(IsReloadButtonVisibleProperty); set => SetValue(IsReloadButtonVisibleProperty, value); }
        public string ReloadButtonText { get => (string)GetValue(ReloadButtonTextProperty); set => SetValue(ReloadButtonTextProperty, value); }
        public ICommand RetryCommand { get => (ICommand)GetValue(RetryCommandProperty); set => SetValue(RetryCommandProperty, value); }
    }
}
