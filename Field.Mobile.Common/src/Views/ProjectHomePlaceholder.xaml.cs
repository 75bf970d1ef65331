/*
 * Page without a navigation bar that runs its view model's CloseCommand each time it appears; on
 * desktop it also hides the back button.
 */
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProjectHomePlaceholder : ContentPage
	{
		#region [ CTOR ]

		public ProjectHomePlaceholder()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			if (Device.Idiom == TargetIdiom.Desktop)
				NavigationPage.SetHasBackButton(this, false);
		}

		#endregion
		#region [ Methods ]

		/// <summary>
		/// A missing or differently typed BindingContext makes the cast null, so nothing runs.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();

			(BindingContext as ProjectHomePlaceholderViewModel)?.CloseCommand.Execute(null);
		}

		#endregion
	}
}
