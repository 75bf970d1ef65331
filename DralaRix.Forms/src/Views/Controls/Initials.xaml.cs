/*
 * Keeps an Entry and a two-way bound SignatureData in step. When the bound value changes, the
 * Entry shows the first and last name joined and upper-cased. When the user types, the text is
 * reduced to at most two upper-case letters, which are stored as first and last name, drawn as
 * image data in the GreatVibes font, and written back to the Entry. A copy of the value is then
 * reassigned so that bindings see a new object.
 */
using DralaRix.Forms.Helpers;
using DralaRix.Forms.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Initials : ContentView
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value),
            typeof(SignatureData), typeof(Initials), new SignatureData(), defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: ValuePropertyChanged);

        public SignatureData Value
        {
            get => (SignatureData)GetValue(ValueProperty);
            set
            {
                // Stops the loop when ValuePropertyChanged writes back the same object it was
                // handed.
                if (Equals(Value, value)) return;
                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        public Initials()
        {
            InitializeComponent();
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Initials ctl)
            {
                // A null bound value is swapped for an empty SignatureData, so the Entry shows an
                // empty string.
                var val = newValue as SignatureData ?? new SignatureData();
                ctl.InitialEntry.Text = ((val.FirstName ?? string.Empty) + (val.LastName ?? string.Empty)).ToUpper();
                ctl.Value = val;
            }
        }

        private void SelectTextOnFocusEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Value == null)
            {
                return;
            }

            if (e.NewTextValue != null)
            {
                // Example: "j. doe" becomes "JDOE", giving FirstName "J" and LastName "D".
                string initials = new string(e.NewTextValue.Where(x => char.IsLetter(x)).ToArray()).ToUpper();
                // Any missing initial is stored as null, not as an empty string.
                Value.FirstName = initials.Any() ? initials.First().ToString() : null;
                Value.LastName = initials.Count() > 1 ? initials[1].ToString() : null;
                // The text is cut to the first two letters; this text is both rendered to image
                // data at the Entry's font size and shown in the Entry.
                string englishInitials =
                    initials.Count() > 1 ? initials.Substring(0, 2) : initials.ToString();

                //Set image data
                Value.ImageData =
                    SignatureUtilities.CreateSignatureImageDataFromText(
                        englishInitials,
                        ResourceHelper.CreateFontTypeFace(FontResourcePaths.GreatVibes),
                        (float)InitialEntry.FontSize);

                //Set value text
                InitialEntry.Text = englishInitials;

                //Resets the Value to make sure observable properties react
                Value = new SignatureData(Value);
            }
        }
    }
}
