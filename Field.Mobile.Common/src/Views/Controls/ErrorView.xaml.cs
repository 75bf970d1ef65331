/*
 * Shows one of two error placeholders, either "unavailable" or "can't load", together with a
 * reloading spinner, all driven by bindable properties that a page sets or binds. The constructor
 * binds each child's visibility, image and retry command to this view's own properties, with this
 * view as the binding source. Changing ItemType rebuilds the localized titles, texts and
 * reload-button label for both placeholders. CanReload is copied straight into the can't-load
 * placeholder's reload-button visibility, both at construction and whenever it changes.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.Helpers;
using Field.Strings;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : ContentView
    {
        /// <summary>
        /// The value lives in the bindable property store, which is what the constructor's bindings
        /// read. The setter returns early on an equal value, so assigning the current value raises
        /// no notification.
        /// </summary>
        public bool IsReloading
        {
            // No default value is registered for this property, so it reads false until set, and
            // the spinner starts hidden.
            get => (bool)GetValue(IsReloadingProperty);
            set
            {
                if (IsReloading == value)
                    return;

                SetValue(IsReloadingProperty, value);
                OnPropertyChanged(nameof(IsReloading));
            }
        }

        /// <summary>
        /// Bound in the constructor to the can't-load placeholder's IsVisible; false by default, so
        /// that placeholder starts hidden.
        /// </summary>
        public bool ShowCantLoad
        {
            get => (bool)GetValue(ShowCantLoadProperty);
            set
            {
                if (ShowCantLoad == value)
                    return;

                SetValue(ShowCantLoadProperty, value);
                OnPropertyChanged(nameof(ShowCantLoad));
            }
        }

        /// <summary>
        /// Bound in the constructor to the unavailable placeholder's IsVisible; false by default,
        /// so it starts hidden as well.
        /// </summary>
        public bool ShowUnavailable
        {
            get => (bool)GetValue(ShowUnavailableProperty);
            set
            {
                if (ShowUnavailable == value)
                    return;

                SetValue(ShowUnavailableProperty, value);
                OnPropertyChanged(nameof(ShowUnavailable));
            }
        }

        public bool CanReload
        {
            get => (bool)GetValue(CanReloadProperty);
            set
            {
                if (CanReload == value)
                    return;

                SetValue(CanReloadProperty, value);
                OnPropertyChanged(nameof(CanReload));
            }
        }

        /// <summary>
        /// Equals here compares the old and new command objects, and the value reaches
        /// CantLoadView's RetryCommand only through the constructor's binding.
        /// </summary>
        public ICommand ReloadCommand
        {
            get => (ICommand)GetValue(ReloadCommandProperty);
            set
            {
                if (Equals(ReloadCommand, value))
                    return;

                SetValue(ReloadCommandProperty, value);
                OnPropertyChanged(nameof(ReloadCommand));
            }
        }

        /// <summary>
        /// Assigning a different value runs OnItemTypePropertyChanged, which formats this string
        /// into every placeholder text. A null value is formatted by string.Format as an empty
        /// string.
        /// </summary>
        public string ItemType
        {
            get => (string)GetValue(ItemTypeProperty);
            set
            {
                if (string.Equals(ItemType, value))
                    return;

                SetValue(ItemTypeProperty, value);
                OnPropertyChanged(nameof(ItemType));
            }
        }

        public string UnavailableImage
        {
            get => (string)GetValue(UnavailableImageProperty);
            set
            {
                if (string.Equals(UnavailableImage, value))
                    return;

                SetValue(UnavailableImageProperty, value);
                OnPropertyChanged(nameof(UnavailableImage));
            }
        }

        public string CantLoadImage
        {
            get => (string)GetValue(CantLoadImageProperty);
            set
            {
                if (string.Equals(CantLoadImage, value))
                    return;

                SetValue(CantLoadImageProperty, value);
                OnPropertyChanged(nameof(CantLoadImage));
            }
        }

        /// <summary>
        /// Unlike the properties above, this text and the following title and reload texts are
        /// plain fields on this instance, not bindable properties. Their setters only raise
        /// PropertyChanged.
        /// </summary>
        string unavailableText;
        public string UnavailableText
        {
            get => unavailableText;
            set
            {
                if (string.Equals(unavailableText, value))
                    return;

                unavailableText = value;
                OnPropertyChanged(nameof(UnavailableText));
            }
        }

        string cantLoadText;
        public string CantLoadText
        {
            get => cantLoadText;
            set
            {
                if (string.Equals(cantLoadText, value))
                    return;

                cantLoadText = value;
                OnPropertyChanged(nameof(CantLoadText));
            }
        }

        string unavailableTitle;
        public string UnavailableTitle
        {
            get => unavailableTitle;
            set
            {
                if (string.Equals(unavailableTitle, value))
                    return;

                unavailableTitle = value;
                OnPropertyChanged(nameof(UnavailableTitle));
            }
        }

        string cantLoadTitle;
        public string CantLoadTitle
        {
            get => cantLoadTitle;
            set
            {
                if (string.Equals(cantLoadTitle, value))
                    return;

                cantLoadTitle = value;
                OnPropertyChanged(nameof(CantLoadTitle));
            }
        }

        string reloadText;
        public string ReloadText
        {
            get => reloadText;
            set
            {
                if (string.Equals(reloadText, value))
                    return;

                reloadText = value;
                OnPropertyChanged(nameof(ReloadText));
            }
        }

        public static readonly BindableProperty ShowUnavailableProperty =
            BindableProperty.Create(
                nameof(ShowUnavailable),
                typeof(bool),
                typeof(ErrorView));

        public static readonly BindableProperty ShowCantLoadProperty =
            BindableProperty.Create(
                nameof(ShowCantLoad),
                typeof(bool),
                typeof(ErrorView));

        public static readonly BindableProperty IsReloadingProperty =
            BindableProperty.Create(
                nameof(IsReloading),
                typeof(bool),
                typeof(ErrorView));

        /// <summary>
        /// Defaults to "Item". The change callback runs only when the value changes, which is why
        /// the constructor calls it itself.
        /// </summary>
        public static readonly BindableProperty ItemTypeProperty =
            BindableProperty.Create(
                nameof(ItemType),
                typeof(string),
                typeof(ErrorView),
                defaultValue: "Item",
                propertyChanged: OnItemTypePropertyChanged);

        /// <summary>
        /// The default image comes from SVGResourcePaths and reaches the placeholder through the
        /// constructor's ImageName binding.
        /// </summary>
        public static readonly BindableProperty UnavailableImageProperty =
            BindableProperty.Create(
                nameof(UnavailableImage),
                typeof(string),
                typeof(ErrorView),
                defaultValue: SVGResourcePaths.File);

        public static readonly BindableProperty CantLoadImageProperty =
            BindableProperty.Create(
                nameof(CantLoadImage),
                typeof(string),
                typeof(ErrorView),
                defaultValue: SVGResourcePaths.CancelAlt);

        /// <summary>
        /// Defaults to true, so the reload button is shown unless a caller turns it off.
        /// </summary>
        public static readonly BindableProperty CanReloadProperty =
            BindableProperty.Create(
                nameof(CanReload),
                typeof(bool),
                typeof(ErrorView),
                defaultValue: true,
                propertyChanged: OnCanReloadPropertyChanged);

        public static readonly BindableProperty ReloadCommandProperty =
            BindableProperty.Create(
                nameof(ReloadCommand),
                typeof(ICommand),
                typeof(ErrorView));

        /// <summary>
        /// InitializeComponent must run first, because it creates UnavailableView, CantLoadView and
        /// ReloadingActivityIndicator from the XAML, and every later line uses them.
        /// </summary>
        public ErrorView()
        {
            InitializeComponent();

            UnavailableView.SetBinding(IsVisibleProperty, new Binding(nameof(ShowUnavailable), source: this));
            UnavailableView.SetBinding(EmptyListPlaceholder.ImageNameProperty, new Binding(nameof(UnavailableImage), source: this));

            CantLoadView.SetBinding(IsVisibleProperty, new Binding(nameof(ShowCantLoad), source: this));
            CantLoadView.SetBinding(EmptyListPlaceholder.ImageNameProperty, new Binding(nameof(CantLoadImage), source: this));
            CantLoadView.SetBinding(EmptyListPlaceholder.RetryCommandProperty, new Binding(nameof(ReloadCommand), source: this));

            // IsReloadButtonVisible is assigned rather than bound, and the change callback does
            // not fire for the default true, so the initial state is copied here.
            CantLoadView.IsReloadButtonVisible = CanReload;

            // The ItemType change callback likewise does not run for the default value, so the
            // item-type dependent strings are built here for the initial state.
            OnItemTypePropertyChanged(this, null, ItemType);

            // IsVisible and IsRunning both follow IsReloading, so the indicator is never left
            // animating while hidden.
            ReloadingActivityIndicator.SetBinding(IsVisibleProperty, new Binding(nameof(IsReloading), source: this));
            ReloadingActivityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsReloading), source: this));
        }

        /// <summary>
        /// Rebuilds every item-type dependent string. The change callback does not run for the
        /// default "Item", so the constructor calls this once for the initial value.
        /// </summary>
        static void OnItemTypePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The callback is registered only for ErrorView's ItemType property, so the bindable
            // is always an ErrorView.
            var errorView = (ErrorView)bindable;
            // The callback reads errorView.ItemType rather than newvalue, which gives the same
            // result from the constructor call, where oldvalue is null. Only this format also
            // receives Environment.NewLine as argument {1}, so the localized text can put a line
            // break there. For example, with ItemType "Report", every {0} below becomes "Report".
            errorView.UnavailableView.Text = string.Format(FieldLocalization.Unavailable_Text, errorView.ItemType, System.Environment.NewLine);
            errorView.UnavailableView.Title = string.Format(FieldLocalization.Unavailable_Title, errorView.ItemType);
            errorView.CantLoadView.Text = string.Format(FieldLocalization.CantLoad_Text, errorView.ItemType);
            errorView.CantLoadView.Title = string.Format(FieldLocalization.CantLoad_Title, errorView.ItemType);
            // The reload-button label is also item-type specific, so it is rebuilt together with
            // the titles and texts.
            errorView.CantLoadView.ReloadButtonText = string.Format(FieldLocalization.Reload_Text, errorView.ItemType);
        }

        static void OnCanReloadPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var errorView = (ErrorView)bindable;

            if (oldvalue != newvalue)
            {
                // By the time the callback runs, the property store already holds the new value,
                // so CanReload returns the value that was just set.
                errorView.CantLoadView.IsReloadButtonVisible = errorView.CanReload;
            }
        }
    }
}
