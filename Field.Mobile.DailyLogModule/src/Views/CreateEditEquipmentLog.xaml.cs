/*
 * Code-behind for an equipment log page: it hides the navigation bar, cleans the quantity and
 * hours entries as the user types, and sends the hardware back button to the view model's back
 * command.
 */
using System.Linq;
using Field.Mobile.DailyLogModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateEditEquipmentLog : ContentPage
	{
		public CreateEditEquipmentLog()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			if (Device.Idiom == TargetIdiom.Desktop)
				NavigationPage.SetHasBackButton(this, false);
		}

		public void OnQuantityTextChanged(object sender, TextChangedEventArgs e)
		{
			var text = QuantityEntry.Text;
			// A lone "0" is cleared; any other text keeps only its digits.
			if(text == "0")
				QuantityEntry.Text = string.Empty;
			else if(e.NewTextValue != null && e.NewTextValue.Any(x => !char.IsDigit(x)))
				QuantityEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
		}

		public void OnHoursTextChanged(object sender, TextChangedEventArgs e)
		{
			var text = HoursEntry.Text;
			if(text == null)
				return;

			if(text == "0")
				text = string.Empty;
			else if(text.Any(x => !char.IsDigit(x) && x != '.'))
				text = new string(text.Where(x => char.IsDigit(x) || x == '.').ToArray());

			// Keeps at most two decimals, e.g. "1.2345": the dot is at 1 and ".2345" is longer
			// than 3, giving "1.23".
			var index = text.IndexOf('.');
			if(index > -1 && text.Substring(index).Length > 3)
				text = text.Substring(0, index + 3);

			HoursEntry.Text = text;
		}

		protected override bool OnBackButtonPressed()
		{
			(BindingContext as CreateEditEquipmentLogViewModel).BackCommand.Execute(null);

			// Returning true marks the press as handled, so the default page pop does not also
			// run.
			return true;
		}
	}
}
