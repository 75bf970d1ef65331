using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views    
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditWorkLog : ContentPage
    {
        #region Construction
        public CreateEditWorkLog()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler when quantity text changes
        /// </summary>
        /// <param name="sender">the object that invoked this method</param>
        /// <param name="e">event arguments</param>
        public void OnQuantityTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = QuantityEntry.Text;

            // if text is zero, clear the input
            if (text == "0")
            {
                QuantityEntry.Text = string.Empty;
                return;
            }

            // if the text contains any other characters beisdes digits, 
            // remove those characters.
            // There are iOS-specific characters that can be entered. 
            // NOTE: Android's phone pads also allow inTab characters as inputs
            if(e.NewTextValue != null && e.NewTextValue.Any(x => !char.IsDigit(x)))
            {
                // Setting Text runs this handler again with digits only, for example "1a2" becomes
                // "12".
                QuantityEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
            }
        }

        /// <summary>
        /// Event handler for when Hours text changes.
        /// </summary>
        /// <param name="sender">the object that invoked this method</param>
        /// <param name="e">event arguments</param>
        public void OnHoursTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = HoursEntry.Text;

            // Text can be null here, and the string calls below would throw on it.
            if (text == null)
                return;

            // if text is zero, clear the input
            if (text == "0")
            {
                // Only a lone "0" is cleared; "0.5" stays.
                text = string.Empty;
            }
            // if the text contains any other characters beisdes digits 
            // and decimals, remove those characters.
            // There are iOS-specific characters that can be entered. 
            // NOTE: Android's phone pads also allow inTab characters as inputs
            else if(text.Any(x => !char.IsDigit(x) && x != '.'))
            {
                text = new string(text.Where(x => char.IsDigit(x) || x == '.').ToArray());
            }

            // only 2 decimal places are allowed
            var decimalIndex = text.IndexOf('.');

            if(decimalIndex > -1 && text.Substring(decimalIndex).Length > 3)
            {
                // Keeps two digits after the point: "12.345" has the point at 2 and ".345" is 4
                // long, so it becomes "12.34".
                text = text.Substring(0, decimalIndex + 3);
            }

            // Assigning Text raises TextChanged again. The second pass finds the text already
            // clean, so it leaves it unchanged.
            HoursEntry.Text = text;
        }
        #endregion

        /// <summary>
        /// On the back button pressed invoke the BackCommand
        /// </summary>
        /// <returns>true to stay handled</returns>
        protected override bool OnBackButtonPressed()
        {
            ((this.BindingContext as DailyLogModule.ViewModels.CreateEditWorkLogViewModel).BackCommand).Execute(null);
            // Returning true stops the platform's own back navigation, so only BackCommand decides
            // what happens.
            return true;
        }
    }
}
