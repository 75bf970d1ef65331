/*
 * Shows a due-date label whose text, colors and visibility are rebuilt each time DueDate changes.
 * ActionOnPropertyChanged reads the new date's due state and the current DueDateStyle, builds the
 * text, then hides the banner when the text is empty or applies state-based colors otherwise.
 * DueDateStyle is read only during that rebuild, so a style change shapes the text the next time
 * the date changes.
 */
using System;
using System.Globalization;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extenstions;
using Field.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DueDateBanner : ContentView
    {
        public static readonly BindableProperty DueDateStyleProperty =
            BindableProperty.Create(
                nameof(DueDateStyle),
                typeof(DueDateBannerStyle),
                typeof(DueDateBanner),
                defaultValue: DueDateBannerStyle.ShowDateWhenOverDue,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: OnDueDateStyleSet);

        /// <summary>
        /// Two-way by default; the null default leaves the text empty, which hides the banner.
        /// </summary>
        public static readonly BindableProperty DueDateProperty =
            BindableProperty.Create(
                nameof(DueDate),
                typeof(DateTimeOffset?),
                typeof(DueDateBanner),
                null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: ActionOnPropertyChanged);

        public DueDateBanner()
        {
            InitializeComponent();
            // Sends the starting style through the style callback; the setter's equality check
            // then returns before SetValue, because the value is the one already stored.
            OnDueDateStyleSet(this, oldvalue: null, newvalue: DueDateStyle);
        }

        public DueDateBannerStyle DueDateStyle
        {
            get
            {
                return (DueDateBannerStyle)GetValue(DueDateStyleProperty);
            }
            set
            {
                // Bindings call SetValue directly and skip this setter, so this guard only covers
                // code that assigns the property.
                if (DueDateStyle == value)
                    return;

                SetValue(DueDateStyleProperty, value);
                OnPropertyChanged(nameof(DueDateStyle));
            }
        }

        public DateTimeOffset? DueDate
        {
            get
            {
                return (DateTimeOffset?)GetValue(DueDateProperty);
            }

            set
            {
                if (DueDate == value)
                    return;

                SetValue(DueDateProperty, value);
                OnPropertyChanged(nameof(DueDate));
            }
        }

        static void ActionOnPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var banner = (DueDateBanner)bindable;

            var newdate = (DateTimeOffset?)newvalue;
            // The same state drives both the text choice and the two colors below.
            var state = newdate.EvaluateDueState();

            var dsc = new DueStateToColorConverter();
            var dc = new TeamDateTimeConverter();
            var ctc = new DueStateToTextColorConverter();

            var dateText = string.Empty;
            if (newdate.HasValue)
            {
                // Only this pair replaces the date: HideDateWhenOverDue with PastDue gives the
                // uppercased Overdue string, while any other combination gives the uppercased Due
                // word, a space and the date formatted in the current culture.
                if (banner.DueDateStyle == DueDateBannerStyle.HideDateWhenOverDue && state == DueState.PastDue)
                {
                    dateText = DailyLogLocalization.Overdue.ToUpper();
                }
                else
                {
                    dateText = $"{FieldLocalization.Due.ToUpper()} {dc.Convert(newdate.Value, typeof(string), TeamDateTimeConverter.Option.Date, CultureInfo.CurrentCulture)}";
                }
            }

            banner.DateLabel.Text = dateText;

            // Empty text arises only from a null date; the colors are left as they were while the
            // banner is hidden.
            if (string.IsNullOrEmpty(dateText))
            {
                banner.IsVisible = false;
            }
            else
            {
                banner.IsVisible = true;
                // The casts to Color rely on both converters returning a Color for every due
                // state.
                banner.DateLabel.TextColor = (Color)ctc.Convert(state, typeof(DueState), null, CultureInfo.CurrentCulture);
                banner.DateLabel.BackgroundColor = (Color)dsc.Convert(state, typeof(DueState), null, CultureInfo.CurrentCulture);
            }
        }

        static void OnDueDateStyleSet(BindableObject bindable, object oldvalue, object newvalue)
        {
            var bannerStyle = (DueDateBannerStyle)newvalue;
            var banner = (DueDateBanner)bindable;
            // Goes through the setter, which returns early when the value already matches; the
            // label is not rebuilt here.
            banner.DueDateStyle = bannerStyle;
        }
    }
}
