/*
 * Lets the user pick an enterprise and then a contact within it through selection modals, and then
 * impersonate that contact. Each pick comes back through OnNavigatedTo navigation parameters. A
 * different enterprise coming back clears the chosen user, because the user list is scoped by
 * enterprise. LoginAsUser calls the impersonation service with a token from a token source the
 * view model owns. It shows an alert when the call reports failure, and IsLoggingIn blocks
 * overlapping attempts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using Unity;
using Field.Strings;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.ViewModels
{
	public class ImpersonateUserViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		/// <summary>
		/// Its token is handed to each impersonation call made by LoginAsUser.
		/// </summary>
		private readonly CancellationTokenSource _cts = new CancellationTokenSource();
		public ImpersonateUserViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService,
			teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
		}

		/// <summary>
		/// The user impersonation service
		/// </summary>
		[Dependency]
		public IUserImpersonationService ImpersonationService { get => _impersonationService; set => SetProperty(ref _impersonationService, value); }
		private IUserImpersonationService _impersonationService;

		/// <summary>
		/// The selected <see cref="Enterprise"/> to impersonate to
		/// </summary>
		public Enterprise SelectedEnterprise { get => _selectedEnterprise; set { if (SetProperty(ref _selectedEnterprise, value)) RaisePropertyChanged(nameof(CanLogin)); } }
		private Enterprise _selectedEnterprise;

		/// <summary>
		/// The selected <see cref="Contact"/> to impersonate to
		/// </summary>
		public Contact SelectedUser { get => _selectedUser; set { if (SetProperty(ref _selectedUser, value)) RaisePropertyChanged(nameof(CanLogin)); } }
		private Contact _selectedUser;

		/// <summary>
		/// Boolean to determine if the Login button should be enabled
		/// </summary>
		public bool CanLogin => SelectedEnterprise != null && SelectedUser != null;

		/// <summary>
		/// Boolean to determine if a login process is running.
		/// </summary>
		public bool IsLoggingIn { get => _isLoggingIn; set => SetProperty(ref _isLoggingIn, value); }
		private bool _isLoggingIn;

		/// <summary>
		/// Each command is built on first read and then cached, so bindings always receive the same
		/// instance.
		/// </summary>
		public ICommand EnterpriseSelectionCommand => _enterpriseSelectionCommand ?? (_enterpriseSelectionCommand = new Command(async () => await GoToEnterpriseSelection()));
		private ICommand _enterpriseSelectionCommand;

		public ICommand UserSelectionCommand => _userSelectionCommand ?? (_userSelectionCommand = new Command(async () => await GoToUserSelection()));
		private ICommand _userSelectionCommand;

		public ICommand LoginAsUserCommand => _loginAsUserCommand ?? (_loginAsUserCommand = new Command(async () => await LoginAsUser()));
		private ICommand _loginAsUserCommand;

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
			// When IsNewNavigation reports true the method stops here, so the selection keys below
			// are read only on navigations it does not report as new.
			if (IsNewNavigation(parameters))
				return;

			if (parameters.ContainsKey("EnterpriseId"))
			{
				var enterprise = parameters.GetValue<Enterprise>("EnterpriseId");
				// For example, with enterprise 5 selected, getting back enterprise 7 or null
				// clears the user, while getting back enterprise 5 keeps it.
				if (enterprise == null || enterprise.Id != SelectedEnterprise?.Id)
				{
					SelectedUser = null;
				}
				SelectedEnterprise = enterprise;
			}

			if (parameters.ContainsKey("SelectedToContact"))
			{
				// This key is read after the enterprise key, so a user that arrives with an
				// enterprise is kept, not cleared.
				SelectedUser = parameters.GetValue<Contact>("SelectedToContact");
			}
		}

		private async System.Threading.Tasks.Task GoToEnterpriseSelection()
		{
			await TeamNavigationService.PushSelectionListModal(
				ProjectIdentifier.Empty, // this is empty, becaues it is not coming from a project
				SelectionListType.EnterpriseForImpersonation,
				new List<Enterprise> { SelectedEnterprise }
			);
		}

		private async System.Threading.Tasks.Task GoToUserSelection()
		{
			// The user list opens only once an enterprise is chosen; its identifier is built from
			// the enterprise Id and two zeros.
			if (SelectedEnterprise != null)
			{
				await TeamNavigationService.PushSelectionListModal(
					new ProjectIdentifier(SelectedEnterprise.Id, 0, 0), // this is guessing, because it is not coming from a project
					SelectionListType.ContactForImpersonation,
					new List<Contact> { SelectedUser }
				);
			}
		}
		
		private async System.Threading.Tasks.Task LoginAsUser()
		{
			// Taps while a login is in progress are ignored, and only the user is checked here,
			// not the enterprise.
			if (SelectedUser != null && !IsLoggingIn)
			{
				IsLoggingIn = true;
				bool impersonationSuccess = await ImpersonationService.ImpersonateUser(SelectedUser, _cts.Token);
				if (!impersonationSuccess)
				{
					await PageDialogService.DisplayAlertAsync(FieldLocalization.ImpersonationError, FieldLocalization.ImpersonationErrorText, FieldLocalization.OK);
				}
				// This is reached only after any failure alert has been awaited.
				IsLoggingIn = false;
			}
		}
	}
}
