/*
 * Shows two labels, CopyLabel and PasteLabel, whose text and color are driven by four bindable
 * properties. Each text property's change callback writes straight to its label. Each bool
 * property's callback picks one of the two shared colors: HasItemsToCopy colors CopyLabel and
 * HasCopiedItems colors PasteLabel. The constructor fills in the default values, which raise no
 * callbacks. The two selection handlers then move the highlight by changing label colors only.
 */
using Field.Mobile.Common.Style;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CopyAndPasteControl : ContentView
    {
        /// <summary>
        /// These two colors are the only ones any label is set to here: SelectedTextColor marks an
        /// active action and UnselectedTextColor an inactive one.
        /// </summary>
        private static readonly Color UnselectedTextColor = Colors.BritetecAsphaltDark;
        private static readonly Color SelectedTextColor = Colors.BritetecBlue;

#region BindableProperties

        public static BindableProperty CopyTextProperty =
            BindableProperty.Create(
                    nameof(CopyText),
                    typeof(string),
                    typeof(CopyAndPasteControl),
                    "Copy",
                    BindingMode.OneWay,
                    null,
                    CopyTextPropertyChanged);

        public string CopyText
        {
            get => (string)GetValue(CopyTextProperty);
            // Bindings and SetValue calls go to the bindable property directly and skip this
            // setter, so its equality check and extra notification apply only when code assigns
            // the CLR property.
            set
            {
                if (string.Equals(CopyText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(CopyTextProperty, value);
                OnPropertyChanged(nameof(CopyText));
            }
        }

        private static void CopyTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pasteControl = (CopyAndPasteControl)bindable;
            // The default "Copy" does not raise this callback, and the label has no text in XAML,
            // so InitialSetup writes the default to the label. A null value
            // throws here.
            pasteControl.CopyLabel.Text = newValue.ToString();
        }

        public static BindableProperty PasteTextProperty =
            BindableProperty.Create(
                    nameof(PasteText),
                    typeof(string),
                    typeof(CopyAndPasteControl),
                    "Paste",
                    BindingMode.OneWay,
                    null,
                    PasteTextPropertyChanged);

        public string PasteText
        {
            get => (string)GetValue(PasteTextProperty);
            set
            {
                if (string.Equals(PasteText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(PasteTextProperty, value);
                OnPropertyChanged(nameof(PasteText));
            }
        }

        private static void PasteTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pasteControl = (CopyAndPasteControl)bindable;
            // Same rule as CopyLabel: the default "Paste" is written by InitialSetup, and a null
            // value throws.
            pasteControl.PasteLabel.Text = newValue.ToString();
        }

        public static BindableProperty HasCopiedItemsProperty =
             BindableProperty.Create(
                     nameof(HasCopiedItems),
                     typeof(bool),
                     typeof(CopyAndPasteControl),
                     false,
                     BindingMode.OneWay,
                     null,
                     HasCopiedItemsPropertyChanged);

        public bool HasCopiedItems
        {
            get => (bool)GetValue(HasCopiedItemsProperty);
            set
            {
                if (HasCopiedItems == value)
                {
                    return;
                }

                SetValue(HasCopiedItemsProperty, value);
                OnPropertyChanged(nameof(HasCopiedItems));
            }
        }

        /// <summary>
        /// Runs only when the stored value really changes, so setting true twice recolors
        /// PasteLabel once.
        /// </summary>
        private static void HasCopiedItemsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pasteControl = (CopyAndPasteControl)bindable;
            var value = (bool)newValue;
            if (value)
            {
                pasteControl.PasteLabel.TextColor = SelectedTextColor;
            }
            else
            {
                pasteControl.PasteLabel.TextColor = UnselectedTextColor;
            }
        }

        public static BindableProperty HasItemsToCopyProperty =
            BindableProperty.Create(
                    nameof(HasItemsToCopy),
                    typeof(bool),
                    typeof(CopyAndPasteControl),
                    false,
                    BindingMode.OneWay,
                    null,
                    HasItemsToCopyPropertyChanged);

        public bool HasItemsToCopy
        {
            get => (bool)GetValue(HasItemsToCopyProperty);
            set
            {
                if (HasItemsToCopy == value)
                {
                    return;
                }

                SetValue(HasItemsToCopyProperty, value);
                OnPropertyChanged(nameof(HasItemsToCopy));
            }
        }

        /// <summary>
        /// Mirrors HasCopiedItemsPropertyChanged but for CopyLabel: for example, setting true
        /// paints CopyLabel with SelectedTextColor and setting false paints it with
        /// UnselectedTextColor.
        /// </summary>
        private static void HasItemsToCopyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pasteControl = (CopyAndPasteControl)bindable;
            var value = (bool)newValue;
            if (value)
            {
                pasteControl.CopyLabel.TextColor = SelectedTextColor;
            }
            else
            {
                pasteControl.CopyLabel.TextColor = UnselectedTextColor;
            }
        }
#endregion

        public CopyAndPasteControl()
        {
            // InitializeComponent must run first, because it creates the labels that InitialSetup
            // writes to. Reversing the calls would dereference null labels.
            InitializeComponent();
            InitialSetup();
        }

        /// <summary>
        /// Inside the constructor the properties still hold their defaults ("Copy", "Paste", false,
        /// false), so both labels get default text and UnselectedTextColor. Bound values arrive
        /// later through the change callbacks.
        /// </summary>
        private void InitialSetup()
        {
            CopyLabel.Text = CopyText;
            PasteLabel.Text = PasteText;

            if (HasCopiedItems)
            {
                PasteLabel.TextColor = SelectedTextColor;
            }
            else
            {
                PasteLabel.TextColor = UnselectedTextColor;
            }

            if (HasItemsToCopy)
            {
                CopyLabel.TextColor = SelectedTextColor;
            }
            else
            {
                CopyLabel.TextColor = UnselectedTextColor;
            }
        }

        /// <summary>
        /// Moves the highlight from Copy to Paste, but only when HasItemsToCopy is true; otherwise
        /// neither label changes. The bool properties are left as they are, so the colors can
        /// differ from what they imply until a property next changes.
        /// </summary>
        private void OnCopySelected(object sender, EventArgs e)
        {
            if (HasItemsToCopy)
            {
                PasteLabel.TextColor = SelectedTextColor;
                CopyLabel.TextColor = UnselectedTextColor;
            }
        }

        /// <summary>
        /// Always clears the Paste highlight and leaves CopyLabel alone. HasCopiedItems is not
        /// reset, so if it was already true, setting it to true again raises no callback and
        /// PasteLabel stays unselected.
        /// </summary>
        private void OnPasteSelected(object sender, EventArgs e)
        {
            PasteLabel.TextColor = UnselectedTextColor;
        }
    }
}
