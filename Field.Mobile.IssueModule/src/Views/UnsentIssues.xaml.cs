/*
 * Lists unsent issues: it clears the list's selection when the page appears, sends the back button
 * to the view model's close command, and asks for confirmation before handing a row's bound item
 * to the delete command.
 */
using System;
using Field.Mobile.IssueModule.ViewModels;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.Views
{
	public partial class UnsentIssues
	{
		public UnsentIssues ()
		{
			InitializeComponent ();
            // Do not show a navigation bar on iOS so we can have full control over the UI
            NavigationPage.SetHasNavigationBar(this, false);
        }
	    
	    #region Event handlers

	    protected override void OnAppearing () 
        {
            IssueErrorList.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed ()
        {
            var vm = BindingContext as UnsentIssuesViewModel;
            vm?.CloseCommand.Execute (null);
            // Returning true suppresses the default back navigation, even when the binding context
            // is not an UnsentIssuesViewModel and nothing runs.
            return true;
        }

	    #endregion

        private async void ContextAction_DeleteButtonClicked (object sender, EventArgs e)
        {
            var unsentIssue = sender as MenuItem;
            var accept = await DisplayAlert (FieldLocalization.DisplayAlert_Delete, FieldLocalization.Delete + " " + unsentIssue?.CommandParameter, FieldLocalization.Ok_AllCaps, FieldLocalization.Cancel);

            if (!accept)
                return;

            var vm = BindingContext as UnsentIssuesViewModel;
            // The menu item's CommandParameter only labels the alert; its BindingContext, the
            // row's item, is what gets deleted.
            vm?.DeleteCommand.Execute (unsentIssue?.BindingContext);
        }
	}
}
