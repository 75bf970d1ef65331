/*
 * Keeps settings, the local database, background sync, SignalR connections and navigation in step
 * with app lifecycle and authentication events. The constructor subscribes to login-required and
 * authentication-succeeded events. A successful login clears per-user preferences when the user
 * changed, resets the database, starts the initial background pull, connects SignalR and opens the
 * main navigation stack. A login-required event runs the same path as an explicit logout.
 * LogoutAndReset is the teardown shared by logout and impersonation; impersonation skips the intro
 * screen, installs the impersonated identity and token, and then restarts the main stack. Launch,
 * sleep and resume handlers save or restore state, detach or reattach the download-queue handler
 * and disconnect or reconnect SignalR, and incoming app links are dispatched on the main thread to
 * the current page's navigation view model.
 */
using System;
using System.Collections.Generic;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Rest;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Strings;
using Prism.Common;
using Prism.Events;
using DralaRix.Telemetry;
using XF.Material.Forms.UI.Dialogs;
using System.Threading.Tasks;


namespace Field.Mobile.Common.Services
{
	public class HandleAppLifecycleService : BaseService, IHandleAppLifecycle
	{
		readonly IAppSettingService _appSettingsService;
		readonly IAuthenticationService _authenticationService;
		readonly IDemoModeService _demoModeService;
		readonly IEventAggregator _eventAggregator;
		readonly ILocalDatabase _localDatabase;
		readonly ILogger _logger;
		readonly ISyncManager _syncManager;
		readonly ITeamNavigationService _teamNavigationService;
		readonly IStateRestoreService _stateRestoreService;
		readonly IDeepLinkService _deepLinkService;
		readonly IUrlDownloadService _urlDownloadService;
		readonly ICustomResourceStringService _customResourceStringService;
		readonly ILocalNotificationService _localNotificationService;
		readonly ISignalRService _signalRService;
		readonly ITeamDialogService _teamDialogService;
		readonly IDialogService _dialogService;
		readonly IEnterpriseRestService _enterpriseRestService;
		readonly IChangeSignalRService _changeSignalRService;

		public HandleAppLifecycleService(
			Prism.Navigation.INavigationService navigationService,
			IAppSettingService appSettingsService,
			IAuthenticationService authenticationService,
			IDemoModeService demoModeService,
			IEventAggregator eventAggregator,
			ILocalDatabase localDatabase,
			ILogger logger,
			ISyncManager syncManager,
			ITeamNavigationService teamNavigationService,
			IStateRestoreService stateRestoreService,
			IDeepLinkService deepLinkService,
			IUrlDownloadService urlDownloadService,
			ICustomResourceStringService customResourceStringService,
			ILocalNotificationService localNotificationService,
			ISignalRService signalRService,
			ITeamDialogService teamDialogService,
			IDialogService dialogService,
			IEnterpriseRestService enterpriseRestService,
			IChangeSignalRService changeSignalRService)
		{
			_appSettingsService = appSettingsService;
			_authenticationService = authenticationService;
			_demoModeService = demoModeService;
			_eventAggregator = eventAggregator;
			_localDatabase = localDatabase;
			_logger = logger;
			_syncManager = syncManager;
			_teamNavigationService = teamNavigationService;
			// The team navigation service is given the Prism navigation service here, before any
			// handler below can navigate through it.
			_teamNavigationService.PrismNavigationService = navigationService;
			_stateRestoreService = stateRestoreService;
			_deepLinkService = deepLinkService;
			_urlDownloadService = urlDownloadService;
			_customResourceStringService = customResourceStringService;
			_localNotificationService = localNotificationService;
			_signalRService = signalRService;
			_teamDialogService = teamDialogService;
			_dialogService = dialogService;
			_enterpriseRestService = enterpriseRestService;
			_changeSignalRService = changeSignalRService;
			// PublisherThread runs the handlers synchronously on the publishing thread. Because
			// both handlers are async void, the publisher continues once a handler reaches its
			// first incomplete await and does not wait for the remaining steps.
			_eventAggregator.GetEvent<LoginRequiredEvent>().Subscribe(OnLoginRequired, ThreadOption.PublisherThread);
			_eventAggregator.GetEvent<AuthenticationSucceededEvent>().Subscribe(OnAuthenticationSucceeded, ThreadOption.PublisherThread);
		}

		/// <summary>
		/// Only a change of user clears the preferences below. The database reset, background pull,
		/// SignalR connect and navigation restart run on every authentication success.
		/// </summary>
		private async void OnAuthenticationSucceeded()
		{
			// This will be true on the initial login after logging out.
			// This will be false on token refresh.
			if (!_appSettingsService.CurrentUserGlobalUserId.Equals(_appSettingsService.PreviousLoggedInUserGlobalUserId))
			{
				// A different user therefore starts with no project, no custom home page or
				// favourites, Wi-Fi-only background downloads and drawing notifications enabled.
				_appSettingsService.CurrentProject = ProjectIdentifier.Empty;
				_appSettingsService.CustomHomePage = null;
				_appSettingsService.DailyLogNotificationDays = null;
				_appSettingsService.DrawingCacheProjectIds = null;
				_appSettingsService.BackgroundDownloadWifiOnly = true;
				_appSettingsService.AreDrawingNotificationsDisabled = false;
				_appSettingsService.FavoriteNavigationItems = null;
				_appSettingsService.CurrentProject = ProjectIdentifier.Empty;
                _appSettingsService.NewFeatureAlertAttempts = null;

			}

			// Awaited before StartInitialBackgroundPull, so the pull begins only after the reset
			// has completed.
			await _localDatabase.ResetToEmptyDatabase();

			_logger.Log($"User ID: {_appSettingsService.CurrentUserGlobalUserId}");
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnAuthenticationSucceeded));

			StartInitialBackgroundPull();

			// Unlike OnAppLaunch, the connect is awaited here, so the first screen is started only
			// after it completes.
			await _signalRService.Connect();

			// Start the first screen.
			await _teamNavigationService.StartFieldNavigationStack();
		}

		/// <summary>
		/// Goes through OnLogout, so a forced logout also resets to the intro screen.
		/// </summary>
		private async void OnLoginRequired()
		{
			// Since we got a login required with effectively a 401, but we have the refresh token, log us out.
			_logger.Log("Login required event forcing login");
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnLoginRequired));
			await OnLogout();
		}

		public async Task OnLogout()
		{
			// Telemetry is recorded only after LogoutAndReset completes; if it throws, no logout
			// event is tracked.
			await LogoutAndReset(true);
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnLogout));
		}

		/// <summary>
		/// resetToIntro is true for a user logout and false for impersonation, which starts the
		/// main navigation stack itself afterwards.
		/// </summary>
		private async Task LogoutAndReset(bool resetToIntro)
		{
			// Pending sync requests and service tasks are cancelled before credentials, state and
			// the database are cleared below.
			_syncManager.CancelAllRequests();
			CancelAllTasks();

			_authenticationService.LogoutUser();

			_stateRestoreService.ShouldRestoreState = false;
			
			if (_appSettingsService.AppInDemoMode)
			{
				_demoModeService.ExitDemoMode();
			}

			if (resetToIntro)
			{
				// Queued on the main thread and not awaited, so the intro reset may run while the
				// database and SignalR teardown below proceeds.
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
					await _teamNavigationService.ResetToIntroScreen());
			}

			// AppInDemoMode is read again after ExitDemoMode, so this check sees whatever state
			// that call leaves. Only outside demo mode are the display views cleared and the
			// database removed.
			if (!_appSettingsService.AppInDemoMode)
			{
				_appSettingsService.PCODisplayViews = null;
				// Disposal is awaited first so that no open connection remains when the database
				// is deleted.
				await _localDatabase.DisposeConnections();
				await _localDatabase.DeleteExistingDatabase();
			}

			// On logout, both hubs get Disconnect(true), whereas OnSleep passes false.
			await _signalRService.Disconnect(true);
			await _changeSignalRService.Disconnect(true);
		}

		/// <summary>
		/// This replicates an Auth Succeed request, without the acutal login.
		/// </summary>
		/// <param name="impersonatedUserId"></param>
		/// <param name="impersonatedUserName"></param>
		/// <param name="impersonatedAuthToken"></param>
		/// <returns></returns>
		public async Task<bool> OnImpersonateUser(Guid impersonatedUserId, string impersonatedUserName, AuthenticationToken impersonatedAuthToken)
		{
			// Rejects a null token or an empty bearer or refresh token before any logout happens,
			// so the current session is left as it was and false is returned.
			if (impersonatedAuthToken?.BearerToken == null || string.IsNullOrEmpty(impersonatedAuthToken.BearerToken)
				 || string.IsNullOrEmpty(impersonatedAuthToken.RefreshToken))
			{
				_logger.Log("[OnImpersonateUser]: null AuthenticationToken or empty/null bearer or refresh token provided.");
				return false;
			}

			// Captured before LogoutAndReset, because the current user id is overwritten with the
			// impersonated one afterwards.
			var impersonatorId = _appSettingsService.CurrentUserGlobalUserId;

			// Passing false keeps the intro screen from being shown; the main stack is started at
			// the end instead.
			await LogoutAndReset(false);

			_appSettingsService.CurrentUserGlobalUserId = impersonatedUserId;
			_appSettingsService.CurrentUserName = impersonatedUserName;
			_appSettingsService.AuthenticationToken = impersonatedAuthToken;
			_appSettingsService.IsImpersonating = true;
			_appSettingsService.CurrentImpersonator = impersonatorId;
			// Unlike OnAuthenticationSucceeded, per-user preferences are not cleared here; only
			// the identity, token and impersonation settings change before the database reset.
			await _localDatabase.ResetToEmptyDatabase();

			_logger.Log($"User Id {impersonatorId} is now impersonating user {_appSettingsService.CurrentUserGlobalUserId}");
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnImpersonateUser), new()
			{
				["Impersonator"] = impersonatorId.ToString(),
				["ImpersonateTarget"] = impersonatedUserId.ToString()
			});

			StartInitialBackgroundPull();

			await _signalRService.Connect();

			// Queued and not awaited, so true is returned as soon as navigation is scheduled,
			// before the first screen appears.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await _teamNavigationService.StartFieldNavigationStack());

			return true;
		}

		public async Task OnAppLaunch()
		{
			// A null token means no one is logged in. Only the intro screen is shown, and state
			// restore, pulls and SignalR are all skipped.
			if (_appSettingsService.AuthenticationToken == null)
			{
				// If we are NOT logged in, do not StartFieldNavigationStack...
				// show the intro screen.
				await _teamNavigationService.ResetToIntroScreen();
				return;
			}

			if (_appSettingsService.AppInDemoMode)
			{
				_demoModeService.ResumeDemoMode();
			}

			// Restores what OnSleep saved through SaveModuleNamesForStateRestore, before the
			// navigation stack is started below.
			_stateRestoreService.Initialize();
			_customResourceStringService.StateRestoreModuleNames();

			StartInitialBackgroundPull();

			// Fire and Forget.  We are not awaiting here because there was concern that if we were unable to Connect, or if we were taking a long time,
			// then bad things would happen, like blocking the Main/UIThread of the app.  That was hard to troubleshoot.  Also discussed disconnecting on
			// Sleep/Reconnecting on Reasume
			_signalRService.Connect();

			// Start the first screen.
			await _teamNavigationService.StartFieldNavigationStack();

			// Example: for a queue date at 09:00, the requeue date is 09:00 on the following day.
			// Notifications are rebuilt only after that moment has passed, and only if days are
			// configured with at least one set.
			DateTime dailyLogNotificationRequeueDate = _appSettingsService.DailyLogNotificationQueueDate.Add(TimeSpan.FromDays(1));
			if (_appSettingsService.DailyLogNotificationDays != null && _appSettingsService.DailyLogNotificationDays.AnyDaySet() &&
				dailyLogNotificationRequeueDate < DateTime.Now)
			{
				// The old notifications are cancelled under the same id set the new ones are
				// queued under, so the previous schedule is replaced.
				_localNotificationService.CancelNotifications(Constants.NotificationIds.DailyLogIds);
				_localNotificationService.QueueNotifications(_appSettingsService.DailyLogNotificationDays,
					Constants.NotificationIds.DailyLogIds, FieldLocalization.Reminder, FieldLocalization.DailyLogReminderNotification);
			}
		}

		public void StartInitialBackgroundPull()
		{
			// The enterprise sync runs on a thread-pool task that is neither awaited nor observed,
			// so its failure does not reach the caller. The sync manager pull starts immediately,
			// without waiting for it.
			Task.Run(async () => await InitialOrganizationAndInitialProjectGalleryItemPulls());
			_syncManager.StartInitialBackgroundPull();
		}

		private async Task InitialOrganizationAndInitialProjectGalleryItemPulls()
		{
			// Keep this here so that Enterprises and any profile images are already available for the  Menu side panel
			await _enterpriseRestService.SyncEnterprises();
		}

		/// <summary>
		/// Only records whether state restore is pending and shows any completed-download alert;
		/// unlike OnResume, it does no connection work.
		/// </summary>
		public void OnStart()
		{
			Dictionary<string, string> props = new()
			{
				["ResumedState"] = _stateRestoreService.ShouldRestoreState.ToString()
			};
			_urlDownloadService.AlertDownloadsCompletedIfNeeded();
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnStart), props);
		}

		/// <summary>
		/// Order: save module names and the navigation stack, detach the queue handler, disconnect
		/// both hubs, publish AppSuspendingEvent, then store saved data. Only an IOException from
		/// the store is caught; any other exception reaches the caller.
		/// </summary>
		public async Task OnSleep()
		{
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnSleep));

			_customResourceStringService.SaveModuleNamesForStateRestore();

			_urlDownloadService.RemoveCollectionChangedEventHandlerForQueue();

			_teamNavigationService.SaveCurrentNavigationStack();

			// We need to disconnect since we are suspended so SignalR doesn't timeout.
			// We tell the server with Disconnect(false)
			await _signalRService.Disconnect(false);

			await _changeSignalRService.Disconnect(false);

			// Published only after both disconnects have completed.
			_eventAggregator.GetEvent<AppSuspendingEvent>().Publish();

			try
			{
				await _stateRestoreService.StoreSavedData();
			}
			catch (System.IO.IOException e)
			{
				_logger.Log("An Exception was thrown trying to store saved data OnSlee: " + e.Message);
			}
		}

		public void OnResume()
		{
			Telemetry.TrackEvent(nameof(Common), nameof(HandleAppLifecycleService), nameof(OnResume));

			// Reattaches the queue handler that OnSleep removed.
			_urlDownloadService.AddCollectionChangedEventHandlerForQueue();
			_urlDownloadService.AlertDownloadsCompletedIfNeeded();

			// Not awaited, as in OnAppLaunch, so OnResume returns before the connect finishes.
			_signalRService.Connect();
		}




		#region Deep Linking

		/// <summary>
		/// Finds the visible page under MainPage and applies the navigation action to it. Any
		/// exception is logged, tracked and reported to the user in a snackbar.
		/// </summary>
		private void PushDeepLinkOnNavigationStack(string incomingAbsoluteUri)
		{
			try
			{
				Xamarin.Forms.Page currentPage = PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);

				// Prism's helper applies the action to the page and to its binding context
				// wherever either implements ITeamNavigationViewModel.
				PageUtilities.InvokeViewAndViewModelAction<ITeamNavigationViewModel>(currentPage, GetVmActionForRuntimePlatform(incomingAbsoluteUri));
			}
			catch (Exception e)
			{
				Logger.Log("Error Executing Deep Linking - " + incomingAbsoluteUri + " \n" + e.Message);
				Telemetry.TrackException("Error Executing Deep Linking", e);

				_dialogService.DisplaySnackbar(FieldLocalization.DeepLinkError, 2750, false);
			}
		}

		private Action<ITeamNavigationViewModel> GetVmActionForRuntimePlatform(string incomingAbsoluteUri)
		{
			// On Android the navigation is posted to the main thread again; on other platforms the
			// action awaits it directly.
			if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
			{
				return vm =>
					Xamarin.Forms.Device.BeginInvokeOnMainThread(
						async () => await DeepLinkByTeamNavigationViewModel(incomingAbsoluteUri, vm));
			}

			return async vm =>
				await DeepLinkByTeamNavigationViewModel(incomingAbsoluteUri, vm);
		}

		private async Task DeepLinkByTeamNavigationViewModel(string incomingAbsoluteUri, ITeamNavigationViewModel viewModel)
		{
			// A view model implementing IConfirmDeepLinkNavigationAsync is passed in as the
			// confirmer; otherwise the overload without one is used. Both use the view model's own
			// Prism navigation service.
			if (viewModel is IConfirmDeepLinkNavigationAsync confirm)
			{
				await _deepLinkService.NavigateToTeamUrl(incomingAbsoluteUri, viewModel.PrismNavigationService, confirm);
			}
			else
			{
				await _deepLinkService.NavigateToTeamUrl(incomingAbsoluteUri, viewModel.PrismNavigationService);
			}
		}

		/// <summary>
		/// The view model viewModel will not yet be available. The NavigationService is being built in OnAppLinkRequestReceived below
		/// See IncomingDeepLinkRequest.DeepLinkService.ViewModelInitialize()
		/// </summary>
		/// <param name="incomingUri">The uri received from the app.</param>
		public async Task OnAppLinkRequestReceived(Uri incomingUri)
		{
			// Only posts the work to the main thread, so the returned task completes before the
			// deep link is handled.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				PushDeepLinkOnNavigationStack(incomingUri.AbsoluteUri);
			});
		}
		#endregion
	}
}
