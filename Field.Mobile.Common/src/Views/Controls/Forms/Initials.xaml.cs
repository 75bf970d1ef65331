/*
 * Edits a SignatureData as up to two typed initials. The bindable Value feeds the entry: the
 * stored first and last names are joined and upper-cased into InitialEntry. Typing reverses that
 * path: letters become FirstName and LastName, image data is drawn from them in the GreatVibes
 * font, and Value is replaced so the two-way binding sees the edit.
 */
using System;
using System.Linq;
using Field.Mobile.Common.Helpers;
using DralaRix.Forms.Helpers;
using DralaRix.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Initials : ContentView
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(
            "Value",
            typeof(SignatureData),
            typeof(Initials),
            new SignatureData(),
            BindingMode.TwoWay,
            null,
            ValuePropertyChanged,
            defaultValueCreator: bindable => new SignatureData());

        public SignatureData Value
        {
            get => (SignatureData) GetValue(ValueProperty);
            set
            {
                // Skipping an equal value stops ValuePropertyChanged, which assigns Value again,
                // from setting and raising the change a second time.
                if (Equals(Value, value))
                {
                    return;
                }

                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }

        public Initials()
        {
            InitializeComponent();
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Initials initials)
            {
                // A null or non-SignatureData value becomes an empty SignatureData, so the entry
                // shows an empty string.
                var data = newValue as SignatureData ?? new SignatureData();
                initials.InitialEntry.Text = ((data.FirstName ?? string.Empty) + (data.LastName ?? string.Empty)).ToUpper();
                initials.Value = data;
            }
        }

        private void SelectTextOnFocusEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Value == null)
            {
                return;
            }

            // Make sure the initials are valid
            if (e.NewTextValue != null)
            {
                // Only letters are kept, for example "a.b-c" becomes "ABC": FirstName is "A",
                // LastName is "B", and the entry shows "AB".
                var lettersString = new string(e.NewTextValue.Where(x => char.IsLetter(x)).ToArray()).ToUpper();
                Value.FirstName = lettersString.Any() ? lettersString.First().ToString() : null;
                Value.LastName = lettersString.Count() > 1 ? lettersString[1].ToString() : null;

                var initialsString = lettersString.Count() > 1 ? lettersString.Substring(0, 2) : lettersString.ToString();
                Value.ImageData = SignatureUtilities.CreateSignatureImageDataFromText(
                    initialsString,
                    ResourceHelper.CreateFontTypeFace(FontResourcePaths.GreatVibes),
                    (float)InitialEntry.FontSize);

                InitialEntry.Text = initialsString;
                // A new instance built from the edited Value is assigned, so the change goes out
                // through the setter rather than only as mutated fields.
                Value = new SignatureData(Value);
            }
        }
    }
}
