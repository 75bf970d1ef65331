/*
 * Login screen that hands itself to its bound view model, exposes its web view through the view
 * interface, and sends the hardware back button to the view model's back command.
 */
using Xamarin.Forms;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Mvvm;
using DralaRix.Common;

namespace Field.Mobile.Application.Auth
{
	public partial class LoginPage : ContentPage, ILoginPageView
	{
		public ILoginView WebView => LoginWebView;
		public LoginPage()
		{
			InitializeComponent();

		}
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if (BindingContext == null) return;
			// A direct cast, so any other non-null binding context throws.
			var viewModel = (LoginPageViewModel)BindingContext;
			viewModel.View = this;
		}

		protected override bool OnBackButtonPressed()
		{
			var viewModel = BindingContext as LoginPageViewModel;
			viewModel?.BackCommand.Execute(null);
			// Returning true consumes the press even without a view model, so the platform never
			// pops the page itself.
			return true;
		}
	}
}
