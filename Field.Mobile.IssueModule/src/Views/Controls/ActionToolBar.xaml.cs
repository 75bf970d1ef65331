/*
 * Holds the configurable state of an action toolbar view. The state is stored as bindable
 * properties: two layout flags (five-button or four-button), per-button enabled flags, texts,
 * image names and commands, a module name, and a PDF command. Every CLR property wraps GetValue
 * and SetValue on its static BindableProperty, returns early when the value is unchanged, and
 * raises PropertyChanged after a write. The two layout flags are stored independently, and this
 * class does not make them mutually exclusive. The constructor only builds the visual tree from
 * the compiled XAML.
 */
using System.Windows.Input;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionToolBar : ContentView
    {
        /// <summary>
        /// Registered under the literal name "IsFiveButtonActionBarVisible", which must match the
        /// CLR property for XAML bindings to resolve it. The default is false, so the layout stays
        /// off until something sets or binds it. OneWay means values flow from the binding source
        /// into this view.
        /// </summary>
        public static BindableProperty IsFiveButtonActionBarVisibleProperty =
            BindableProperty.Create("IsFiveButtonActionBarVisible", typeof(bool), typeof(ActionToolBar), false,
                BindingMode.OneWay);

        /// <summary>
        /// When a binding updates this value, Xamarin.Forms calls SetValue on the BindableProperty
        /// directly and skips this setter. The setter's guard and notification therefore only run
        /// when C# code assigns the property.
        /// </summary>
        public bool IsFiveButtonActionBarVisible
        {
            get => (bool)GetValue(IsFiveButtonActionBarVisibleProperty);
            set
            {
                // Comparing with the current value first means a repeated assignment of the same
                // bool leaves the stored value alone and raises no notification.
                if (IsFiveButtonActionBarVisible == value)
                    return;
                SetValue(IsFiveButtonActionBarVisibleProperty, value);
                // Called without an argument, OnPropertyChanged takes the caller's member name,
                // "IsFiveButtonActionBarVisible", through CallerMemberName.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern as the five-button flag, with a default of false. A caller can have both
        /// flags true at once, because nothing here clears the other flag.
        /// </summary>
        public static BindableProperty IsFourButtonActionBarVisibleProperty =
            BindableProperty.Create("IsFourButtonActionBarVisible", typeof(bool), typeof(ActionToolBar), false,
                BindingMode.OneWay);

        public bool IsFourButtonActionBarVisible
        {
            get => (bool)GetValue(IsFourButtonActionBarVisibleProperty);
            set
            {
                if (IsFourButtonActionBarVisible == value)
                    return;
                SetValue(IsFourButtonActionBarVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The enabled flags for buttons one to three all default to false. A button whose flag is
        /// never set or bound therefore starts out disabled.
        /// </summary>
        public static BindableProperty IsActionButtonOneEnabledProperty =
            BindableProperty.Create("IsActionButtonOneEnabled", typeof(bool), typeof(ActionToolBar), false,
                BindingMode.OneWay);

        public bool IsActionButtonOneEnabled
        {
            get => (bool)GetValue(IsActionButtonOneEnabledProperty);
            set
            {
                if (IsActionButtonOneEnabled == value)
                    return;
                SetValue(IsActionButtonOneEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty IsActionButtonTwoEnabledProperty =
            BindableProperty.Create("IsActionButtonTwoEnabled", typeof(bool), typeof(ActionToolBar), false,
                BindingMode.OneWay);

        public bool IsActionButtonTwoEnabled
        {
            get => (bool)GetValue(IsActionButtonTwoEnabledProperty);
            set
            {
                if (IsActionButtonTwoEnabled == value)
                    return;
                SetValue(IsActionButtonTwoEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty IsActionButtonThreeEnabledProperty =
            BindableProperty.Create("IsActionButtonThreeEnabled", typeof(bool), typeof(ActionToolBar), false,
                BindingMode.OneWay);

        public bool IsActionButtonThreeEnabled
        {
            get => (bool)GetValue(IsActionButtonThreeEnabledProperty);
            set
            {
                if (IsActionButtonThreeEnabled == value)
                    return;
                SetValue(IsActionButtonThreeEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Button texts default to null through default(string). Until a value is set or bound, a
        /// consumer reading this property receives null rather than an empty string.
        /// </summary>
        public static BindableProperty ActionButtonOneTextProperty =
            BindableProperty.Create("ActionButtonOneText", typeof(string), typeof(ActionToolBar), default(string),
                BindingMode.OneWay);

        public string ActionButtonOneText
        {
            get => (string)GetValue(ActionButtonOneTextProperty);
            set
            {
                // String == compares by content, so assigning an equal string held in a different
                // instance still counts as unchanged.
                if (ActionButtonOneText == value)
                    return;
                SetValue(ActionButtonOneTextProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ActionButtonTwoTextProperty =
            BindableProperty.Create("ActionButtonTwoText", typeof(string), typeof(ActionToolBar),
                default(string), BindingMode.OneWay);

        public string ActionButtonTwoText
        {
            get => (string)GetValue(ActionButtonTwoTextProperty);
            set
            {
                if (ActionButtonTwoText == value)
                    return;
                SetValue(ActionButtonTwoTextProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ActionButtonThreeTextProperty =
            BindableProperty.Create("ActionButtonThreeText", typeof(string), typeof(ActionToolBar),
                default(string), BindingMode.OneWay);

        public string ActionButtonThreeText
        {
            get => (string)GetValue(ActionButtonThreeTextProperty);
            set
            {
                if (ActionButtonThreeText == value)
                    return;
                SetValue(ActionButtonThreeTextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Image names are kept as plain strings, not ImageSource values. Only buttons one and two
        /// have an image property, while button three has text and a command but no image.
        /// </summary>
        public static BindableProperty ActionButtonOneImageProperty =
            BindableProperty.Create("ActionButtonOneImage", typeof(string), typeof(ActionToolBar), default(string),
                BindingMode.OneWay);

        public string ActionButtonOneImage
        {
            get => (string)GetValue(ActionButtonOneImageProperty);
            set
            {
                if (ActionButtonOneImage == value)
                    return;
                SetValue(ActionButtonOneImageProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ActionButtonTwoImageProperty =
            BindableProperty.Create("ActionButtonTwoImage", typeof(string), typeof(ActionToolBar), default(string),
                BindingMode.OneWay);

        public string ActionButtonTwoImage
        {
            get => (string)GetValue(ActionButtonTwoImageProperty);
            set
            {
                if (ActionButtonTwoImage == value)
                    return;
                SetValue(ActionButtonTwoImageProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ModuleName follows the same null-default, OneWay pattern as the text properties. This
        /// class does not read ModuleName itself.
        /// </summary>
        public static BindableProperty ModuleNameProperty =
            BindableProperty.Create("ModuleName", typeof(string), typeof(ActionToolBar), default(string),
                BindingMode.OneWay);

        public string ModuleName
        {
            get => (string)GetValue(ModuleNameProperty);
            set
            {
                if (ModuleName == value)
                    return;
                SetValue(ModuleNameProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Registered through nameof, so renaming the CLR property keeps the registered name in
        /// step. No default value or binding mode is passed, so Create supplies null and OneWay.
        /// </summary>
        public static readonly BindableProperty ActionButtonOneCommandProperty =
            BindableProperty.Create(nameof(ActionButtonOneCommand), typeof(ICommand), typeof(ActionToolBar));

        public ICommand ActionButtonOneCommand
        {
            get => (ICommand)GetValue(ActionButtonOneCommandProperty);
            set
            {
                // The static object.Equals handles null on either side. A command type that does
                // not override Equals is compared by reference, so assigning a new instance of the
                // same command class still counts as a change.
                if (Equals(ActionButtonOneCommand, value))
                    return;
                SetValue(ActionButtonOneCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ActionButtonTwoCommandProperty =
            BindableProperty.Create(nameof(ActionButtonTwoCommand), typeof(ICommand), typeof(ActionToolBar));

        public ICommand ActionButtonTwoCommand
        {
            get => (ICommand)GetValue(ActionButtonTwoCommandProperty);
            set
            {
                if (Equals(ActionButtonTwoCommand, value))
                    return;
                SetValue(ActionButtonTwoCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ActionButtonThreeCommandProperty =
            BindableProperty.Create(nameof(ActionButtonThreeCommand), typeof(ICommand), typeof(ActionToolBar));

        public ICommand ActionButtonThreeCommand
        {
            get => (ICommand)GetValue(ActionButtonThreeCommandProperty);
            set
            {
                if (Equals(ActionButtonThreeCommand, value))
                    return;
                SetValue(ActionButtonThreeCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The PDF command is a separate slot from the three numbered button commands. It follows
        /// the same null default and change guard.
        /// </summary>
        public static readonly BindableProperty GeneratePdfCommandProperty =
            BindableProperty.Create(nameof(GeneratePdfCommand), typeof(ICommand), typeof(ActionToolBar));

        public ICommand GeneratePdfCommand
        {
            get => (ICommand)GetValue(GeneratePdfCommandProperty);
            set
            {
                if (Equals(GeneratePdfCommand, value))
                    return;
                SetValue(GeneratePdfCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public ActionToolBar()
        {
            // InitializeComponent loads the compiled XAML and creates the child elements. The
            // members the markup defines are only available after it returns, so code added to
            // this constructor that touches them must come after the call.
            InitializeComponent();
        }
    }
}
