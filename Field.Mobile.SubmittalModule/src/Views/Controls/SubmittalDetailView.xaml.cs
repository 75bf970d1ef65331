/*
 * Code-behind for a submittal detail panel. It builds the XAML, hides the navigation bar and sets
 * item templates for the reviewer and approver lists, then maps touch events to a history
 * highlight flag and command on the bound view model.
 */
using System;
using Field.Mobile.Common.Views.Effects;
using Field.Mobile.SubmittalModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubmittalDetailView : ContentView
	{
		private SubmittalDetailViewModel ViewModel => BindingContext as SubmittalDetailViewModel;

		public SubmittalDetailView ()
		{
			InitializeComponent ();
			NavigationPage.SetHasNavigationBar(this, false);
			BindableLayout.SetItemTemplate(AdditionalReviewerList, new DataTemplate(LoadReviewerDataTemplate));
			BindableLayout.SetItemTemplate(AdditionalApproverList, new DataTemplate(LoadDataTemplate));
		}

		private void Handle_TouchAction (object sender, TouchActionEventArgs args)
		{
			var item = (Xamarin.Forms.Element)sender;
			var viewModel = (SubmittalDetailViewModel)item.BindingContext;

			// Leaves the flag untouched when the touched element has nothing bound.
			if (viewModel == null)
				return;

			// Only Released runs the history command. Cancelled just clears the highlight, so an
			// aborted touch never opens history.
			switch (args.Type)
			{
				case Mobile.Common.Enums.TouchActionType.Pressed:
					viewModel.IsHistoryTapped = true;
					break;

				case Mobile.Common.Enums.TouchActionType.Released:
					viewModel.IsHistoryTapped = false;
					viewModel.OnHistoryTappedCommand.Execute(null);
					break;

				case Mobile.Common.Enums.TouchActionType.Cancelled:
					viewModel.IsHistoryTapped = false;
					break;
			}
		}
	}
}
