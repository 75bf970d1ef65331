/*
 * Draws one action-bar action as a tinted SVG icon stacked over a label. Every visual setting is
 * bound from the control's own bindable properties. A tap goes through OnTapped, which checks
 * IsActionEnabled and the command's CanExecute, records a telemetry event if TelemetryAction is
 * set, and then runs TapCommand with a null parameter. Disabling the action also dims the control
 * to 40% opacity through a property-changed callback. The tap recognizer stays attached when
 * disabled, so the guard in OnTapped is what actually blocks the command.
 */
using System.Windows.Input;
using DralaRix.Telemetry;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// One action of an action bar: an icon over its text. A tap runs TapCommand while the action
    /// is enabled and records TelemetryAction under ModuleName.
    /// </summary>
    public class ActionButton : ContentView
    {
        public static readonly BindableProperty ActionImgSrcProperty = BindableProperty.Create(nameof(ActionImgSrc), typeof(string), typeof(ActionButton));
        public static readonly BindableProperty ActionTintColorProperty = BindableProperty.Create(nameof(ActionTintColor), typeof(Color), typeof(ActionButton), Color.Default);
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(ActionButton));
        public static readonly BindableProperty ActionTextColorProperty = BindableProperty.Create(nameof(ActionTextColor), typeof(Color), typeof(ActionButton), DralaRix.Forms.Style.Colors.BritetecGray);
        public static readonly BindableProperty ActionTextFontSizeProperty = BindableProperty.Create(nameof(ActionTextFontSize), typeof(double), typeof(ActionButton), 12d);
        /// <summary>
        /// The defaults are a font size of 12 and an icon height of 24, which matches the fixed
        /// width of 24 the constructor gives the icon.
        /// </summary>
        public static readonly BindableProperty ActionImgHeightRequestProperty = BindableProperty.Create(nameof(ActionImgHeightRequest), typeof(double), typeof(ActionButton), 24d);
        /// <summary>
        /// The callback sets Opacity to 1 when enabled and 0.4 when disabled. It runs only on a
        /// change, so a button left at the default true keeps its starting opacity of 1.
        /// </summary>
        public static readonly BindableProperty IsActionEnabledProperty = BindableProperty.Create(nameof(IsActionEnabled), typeof(bool), typeof(ActionButton), true, propertyChanged: (b, o, n) => ((ActionButton)b).Opacity = (bool)n ? 1 : .4);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(ActionButton));
        public static readonly BindableProperty ModuleNameProperty = BindableProperty.Create(nameof(ModuleName), typeof(string), typeof(ActionButton));
        /// <summary>
        /// ModuleName and TelemetryAction feed only the telemetry event; a tap with an empty
        /// TelemetryAction logs nothing.
        /// </summary>
        public static readonly BindableProperty TelemetryActionProperty = BindableProperty.Create(nameof(TelemetryAction), typeof(string), typeof(ActionButton));

        public ActionButton()
        {
            // Width is fixed at 24 while height follows ActionImgHeightRequest, so changing only
            // the height changes the box the icon is drawn in.
            var image = new TintedSvgImage { HorizontalOptions = LayoutOptions.Center, WidthRequest = 24 };
            // Bindings with source: this read the control's own properties regardless of
            // BindingContext, so giving the control a view model as its context leaves them
            // working.
            image.SetBinding(TintedSvgImage.SourceProperty, new Binding(nameof(ActionImgSrc), source: this));
            image.SetBinding(TintedSvgImage.TintColorProperty, new Binding(nameof(ActionTintColor), source: this));
            image.SetBinding(HeightRequestProperty, new Binding(nameof(ActionImgHeightRequest), source: this));

            var label = new Label { HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(ActionText), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ActionTextColor), source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(nameof(ActionTextFontSize), source: this));

            Padding = new Thickness(5);
            Content = new StackLayout { Spacing = 2, Children = { image, label } };
            // The gesture uses a plain Command with no CanExecute, so every tap reaches OnTapped,
            // and all gating happens there.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnTapped) });
        }

        public string ActionImgSrc { get => (string)GetValue(ActionImgSrcProperty); set => SetValue(ActionImgSrcProperty, value); }
        public Color ActionTintColor { get => (Color)GetValue(ActionTintColorProperty); set => SetValue(ActionTintColorProperty, value); }
        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public Color ActionTextColor { get => (Color)GetValue(ActionTextColorProperty); set => SetValue(ActionTextColorProperty, value); }
        public double ActionTextFontSize { get => (double)GetValue(ActionTextFontSizeProperty); set => SetValue(ActionTextFontSizeProperty, value); }
        public double ActionImgHeightRequest { get => (double)GetValue(ActionImgHeightRequestProperty); set => SetValue(ActionImgHeightRequestProperty, value); }
        public bool IsActionEnabled { get => (bool)GetValue(IsActionEnabledProperty); set => SetValue(IsActionEnabledProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public string ModuleName { get => (string)GetValue(ModuleNameProperty); set => SetValue(ModuleNameProperty, value); }
        public string TelemetryAction { get => (string)GetValue(TelemetryActionProperty); set => SetValue(TelemetryActionProperty, value); }

        private void OnTapped()
        {
            // A null TapCommand makes the ?. expression null, and null != true, so the tap is
            // ignored. The same happens when CanExecute returns false or the action is disabled.
            if (!IsActionEnabled || TapCommand?.CanExecute(null) != true)
                return;
            // The event is tracked before the command runs, so it is logged even if the command
            // then throws.
            if (!string.IsNullOrEmpty(TelemetryAction))
                Telemetry.TrackEvent(ModuleName, "ActionBar", TelemetryAction);
            // Runs with null, the same argument that CanExecute was checked with above.
            TapCommand.Execute(null);
        }
    }
}
