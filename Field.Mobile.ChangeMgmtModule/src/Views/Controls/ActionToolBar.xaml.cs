/*
 * A toolbar control exposes three action slots, and each slot is set up through four bindable
 * values: an enabled flag, a text string, an image string and an ICommand. A separate module name
 * string sits alongside them. Each value is backed by a static BindableProperty, and each CLR
 * property reads and writes through GetValue and SetValue. The CLR setters skip assignments that
 * would not change the stored value, and otherwise store the value and raise a change notification
 * for that property name. The constructor builds the XAML half of this partial class.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionToolBar
    {
        /// <summary>
        /// Enabled flags default to false, so until a value is assigned or bound, every slot
        /// reports itself as disabled.
        /// </summary>
        public static BindableProperty IsActionButtonOneEnabledProperty = BindableProperty.Create(nameof(IsActionButtonOneEnabled), typeof(bool),
               typeof(ActionToolBar), default(bool));

        public static BindableProperty IsActionButtonTwoEnabledProperty = BindableProperty.Create(nameof(IsActionButtonTwoEnabled), typeof(bool),
               typeof(ActionToolBar), default(bool));

        public static BindableProperty IsActionButtonThreeEnabledProperty = BindableProperty.Create(nameof(IsActionButtonThreeEnabled), typeof(bool),
               typeof(ActionToolBar), default(bool));

        /// <summary>
        /// Text values default to null rather than an empty string, so a slot with no text assigned
        /// reads back as null.
        /// </summary>
        public static BindableProperty ActionButtonOneTextProperty = BindableProperty.Create(nameof(ActionButtonOneText), typeof(string),
               typeof(ActionToolBar), default(string));

        public static BindableProperty ActionButtonTwoTextProperty = BindableProperty.Create(nameof(ActionButtonTwoText), typeof(string),
               typeof(ActionToolBar), default(string));

        public static BindableProperty ActionButtonThreeTextProperty = BindableProperty.Create(nameof(ActionButtonThreeText), typeof(string),
               typeof(ActionToolBar), default(string));

        /// <summary>
        /// Image values are plain strings that also default to null; this class only stores them
        /// and does nothing else with them.
        /// </summary>
        public static BindableProperty ActionButtonOneImageProperty = BindableProperty.Create(nameof(ActionButtonOneImage), typeof(string),
               typeof(ActionToolBar), default(string));

        public static BindableProperty ActionButtonTwoImageProperty = BindableProperty.Create(nameof(ActionButtonTwoImage), typeof(string),
               typeof(ActionToolBar), default(string));

        public static BindableProperty ActionButtonThreeImageProperty = BindableProperty.Create(nameof(ActionButtonThreeImage), typeof(string),
               typeof(ActionToolBar), default(string));

        /// <summary>
        /// Commands default to null with the default binding mode, unlike the other fields here,
        /// which are declared readonly. A slot whose command is never assigned therefore reads back
        /// as null.
        /// </summary>
        public static readonly BindableProperty ActionButtonOneCommandProperty =
                            BindableProperty.Create(nameof(ActionButtonOneCommand), typeof(ICommand),
               typeof(ActionToolBar), null, BindingMode.Default);

        public static readonly BindableProperty ActionButtonTwoCommandProperty =
                            BindableProperty.Create(nameof(ActionButtonTwoCommand), typeof(ICommand),
               typeof(ActionToolBar), null, BindingMode.Default);

        public static readonly BindableProperty ActionButtonThreeCommandProperty =
                            BindableProperty.Create(nameof(ActionButtonThreeCommand), typeof(ICommand),
               typeof(ActionToolBar), null, BindingMode.Default);

        /// <summary>
        /// The module name is stored like the text values: a string defaulting to null, with no
        /// validation or coercion.
        /// </summary>
        public static BindableProperty ModuleNameProperty = BindableProperty.Create(nameof(ModuleName),
               typeof(string), typeof(ActionToolBar), default(string));

        /// <summary>
        /// Bindings set in XAML write through SetValue on the BindableProperty directly, not
        /// through this wrapper. So the equality guard and the extra OnPropertyChanged call below
        /// apply only to code that assigns the CLR property.
        /// </summary>
        public bool IsActionButtonOneEnabled
        {
            get { return (bool)GetValue(IsActionButtonOneEnabledProperty); }
            set
            {
                // The guard compares against the currently stored value. For example, assigning
                // false to a flag that still holds its default of false returns here, and no
                // notification is raised.
                if (IsActionButtonOneEnabled == value)
                    return;

                SetValue(IsActionButtonOneEnabledProperty, value);
                // This raises a notification named after the property once SetValue has stored the
                // new value, so listeners see the updated value when they read it back.
                OnPropertyChanged(nameof(IsActionButtonOneEnabled));
            }
        }
        public bool IsActionButtonTwoEnabled
        {
            get { return (bool)GetValue(IsActionButtonTwoEnabledProperty); }
            set
            {
                if (IsActionButtonTwoEnabled == value)
                    return;

                SetValue(IsActionButtonTwoEnabledProperty, value);
                OnPropertyChanged(nameof(IsActionButtonTwoEnabled));
            }
        }
        public bool IsActionButtonThreeEnabled
        {
            get { return (bool)GetValue(IsActionButtonThreeEnabledProperty); }
            set
            {
                if (IsActionButtonThreeEnabled == value)
                    return;

                SetValue(IsActionButtonThreeEnabledProperty, value);
                OnPropertyChanged(nameof(IsActionButtonThreeEnabled));
            }
        }
        public string ActionButtonOneText
        {
            get { return (string)GetValue(ActionButtonOneTextProperty); }
            set
            {
                // The static string.Equals overload tolerates null on either side and compares
                // characters ordinally. Assigning null when the current value is null returns
                // early, while changing "Save" to "save" counts as a change.
                if (string.Equals(ActionButtonOneText, value))
                    return;

                SetValue(ActionButtonOneTextProperty, value);
                OnPropertyChanged(nameof(ActionButtonOneText));
            }
        }

        public string ActionButtonTwoText
        {
            get { return (string)GetValue(ActionButtonTwoTextProperty); }
            set
            {
                if (string.Equals(ActionButtonTwoText, value))
                    return;

                SetValue(ActionButtonTwoTextProperty, value);
                OnPropertyChanged(nameof(ActionButtonTwoText));
            }
        }

        public string ActionButtonThreeText
        {
            get { return (string)GetValue(ActionButtonThreeTextProperty); }
            set
            {
                if (string.Equals(ActionButtonThreeText, value))
                    return;

                SetValue(ActionButtonThreeTextProperty, value);
                OnPropertyChanged(nameof(ActionButtonThreeText));
            }
        }

        public string ActionButtonOneImage
        {
            get { return (string)GetValue(ActionButtonOneImageProperty); }
            set
            {
                if (string.Equals(ActionButtonOneImage, value))
                    return;

                SetValue(ActionButtonOneImageProperty, value);
                OnPropertyChanged(nameof(ActionButtonOneImage));
            }
        }

        public string ActionButtonTwoImage
        {
            get { return (string)GetValue(ActionButtonTwoImageProperty); }
            set
            {
                if (string.Equals(ActionButtonTwoImage, value))
                    return;

                SetValue(ActionButtonTwoImageProperty, value);
                OnPropertyChanged(nameof(ActionButtonTwoImage));
            }
        }

        public string ActionButtonThreeImage
        {
            get { return (string)GetValue(ActionButtonThreeImageProperty); }
            set
            {
                if (string.Equals(ActionButtonThreeImage, value))
                    return;

                SetValue(ActionButtonThreeImageProperty, value);
                OnPropertyChanged(nameof(ActionButtonThreeImage));
            }
        }

        public ICommand ActionButtonOneCommand
        {
            get { return (ICommand)GetValue(ActionButtonOneCommandProperty); }
            set
            {
                // The static object.Equals is null-safe. It treats two references as equal when
                // they are the same instance, or when the command type's Equals override says so.
                // A new command instance that does not override Equals is therefore always stored
                // and announced, even if it behaves like the old one.
                if (Equals(ActionButtonOneCommand, value))
                    return;

                SetValue(ActionButtonOneCommandProperty, value);
                OnPropertyChanged(nameof(ActionButtonOneCommand));
            }
        }

        public ICommand ActionButtonTwoCommand
        {
            get { return (ICommand)GetValue(ActionButtonTwoCommandProperty); }
            set
            {
                if (Equals(ActionButtonTwoCommand, value))
                    return;

                SetValue(ActionButtonTwoCommandProperty, value);
                OnPropertyChanged(nameof(ActionButtonTwoCommand));
            }
        }

        public ICommand ActionButtonThreeCommand
        {
            get { return (ICommand)GetValue(ActionButtonThreeCommandProperty); }
            set
            {
                if (Equals(ActionButtonThreeCommand, value))
                    return;

                SetValue(ActionButtonThreeCommandProperty, value);
                OnPropertyChanged(nameof(ActionButtonThreeCommand));
            }
        }

        /// <summary>
        /// The module name follows the same guard, store and notify sequence as the text and image
        /// strings, including the ordinal, null-tolerant comparison.
        /// </summary>
        public string ModuleName
        {
            get { return (string)GetValue(ModuleNameProperty); }
            set
            {
                if (string.Equals(ModuleName, value))
                    return;

                SetValue(ModuleNameProperty, value);
                OnPropertyChanged(nameof(ModuleName));
            }
        }
        /// <summary>
        /// No values are assigned here, so every bindable property keeps its declared default:
        /// false for the flags and null for the strings and commands. These hold until a caller or
        /// binding sets them.
        /// </summary>
        public ActionToolBar()
        {
            // InitializeComponent loads the XAML half of this partial class, which is compiled at
            // build time because of the XamlCompilation attribute. Values set in the XAML itself
            // are applied during this call.
            InitializeComponent();
        }
    }
}
