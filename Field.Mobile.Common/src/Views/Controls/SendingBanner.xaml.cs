/*
 * Shows a banner whose label text is bound to TextTitle, which defaults to the localized
 * Is_Sending string. Setting IsSending runs the change callback, which drives the animation. True
 * makes the banner visible and translates it back to its resting offset (0, 0). False slides it
 * 100 units down and then hides it. Each move takes 1000 ms.
 */
using System;
using System.Threading.Tasks;
using Field.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendingBanner : ContentView
    {
        public SendingBanner()
        {
            InitializeComponent();

            // The binding source is this control rather than the BindingContext, so the label
            // shows TextTitle, and its default, whatever context the page sets.
            TextLabel.SetBinding(Label.TextProperty, new Binding(nameof(TextTitle), BindingMode.Default, source: this));
        }

        public static readonly BindableProperty IsSendingProperty = BindableProperty.Create(
            nameof(IsSending),
            typeof(bool),
            typeof(SendingBanner),
            false,
            propertyChanged: (bindable, oldvalue, newvalue) =>
            {
                OnIsSendingPropertyChanged(bindable, oldvalue, newvalue);
            });

        public static readonly BindableProperty TextTitleProperty = BindableProperty.Create(
            nameof(TextTitle),
            typeof(string),
            typeof(SendingBanner),
            RfiLocalization.Is_Sending);

        /// <summary>
        /// The translation Y of 100 used here is the hidden position and 0 the shown one, so a
        /// banner that never slides in keeps whatever offset its layout gives it.
        /// </summary>
        private static async void OnIsSendingPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (SendingBanner)bindable;
            if (oldvalue == newvalue)
                return;

            if ((bool)newvalue)
            {
                // Shown before the slide-in so the motion is seen, and again after it in case a
                // slide-out that this one cut short has hidden it meanwhile.
                control.IsVisible = true;
                await Task.WhenAll(
                    control.TranslateTo(0, 0, 1000));
                control.IsVisible = true;
            }
            else
            {
                await Task.WhenAll(
                    control.TranslateTo(0, 100, 1000));
                // The banner is hidden only once the slide-out has finished, so the downward
                // motion stays visible.
                control.IsVisible = false;
            }
        }

        public bool IsSending
        {
            get { return (bool)GetValue(IsSendingProperty); }
            set
            {
                // Setting the same value returns early, so the animation is not restarted.
                if (IsSending == value)
                    return;
                SetValue(IsSendingProperty, value);
                OnPropertyChanged(nameof(IsSending));
            }
        }

        public string TextTitle
        {
            get { return (string)GetValue(TextTitleProperty); }
            set
            {
                // The comparison is ordinal, so a title that differs only in letter case counts as
                // a change. Two nulls compare as equal.
                if (string.Equals(TextTitle, value, StringComparison.Ordinal))
                    return;
                SetValue(TextTitleProperty, value);
                OnPropertyChanged(nameof(TextTitle));
            }
        }
    }
}
