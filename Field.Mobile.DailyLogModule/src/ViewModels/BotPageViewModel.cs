/*
 * View model for a web chat bot page about a single daily log. Initialize loads the daily log's
 * title and assigned date, builds the chat endpoint URL, asks for microphone permission and
 * fetches a bearer token. It then serializes an initialize DTO into SerializedInitializeDto, which
 * the bound page can read. Next it starts a self-rescheduling timer that keeps putting a fresh
 * token into SerializedAuthDto. The timer holds the view model only through a weak reference, so
 * the loop stops once the view model has been collected. GoBack empties the chat source and pops
 * with a refresh flag.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
	public class BotPageViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
	{
		private IConnectionService _connectionService;
		private IPermissionService _permissionService;
		private IDailyLogService _dailyLogService;
		private string _dailyLogAssignedDate;
		private string _dailyLogName;
		private string _dailyLogIdentifierString;
		private bool _isOnline;
		private string _webChatSource;
		private string _serializedInitializeDto;
		private string _serializedAuthDto;

		[Dependency]
		public IConnectionService ConnectionService
		{
			get => _connectionService;
			set
			{
				SetProperty(ref _connectionService, value);
			}
		}

		[Dependency]
		public IPermissionService PermissionService
		{
			get => _permissionService;
			set
			{
				SetProperty(ref _permissionService, value);
			}
		}

		[Dependency]
		public IAuthenticationService AuthenticationService { get; set; }

		[Dependency]
		public IDailyLogService DailyLogService
		{
			get => _dailyLogService;
			set
			{
				SetProperty(ref _dailyLogService, value);
			}
		}

		public string DailyLogAssignedDate
		{
			get => _dailyLogAssignedDate;
			set
			{
				// Ordinal comparison skips the change notification when the same text is set
				// again; the other string properties follow the same pattern.
				if (string.Equals(_dailyLogAssignedDate, value, StringComparison.Ordinal)) return;
				_dailyLogAssignedDate = value;
				RaisePropertyChanged(nameof(DailyLogAssignedDate));
			}
		}

		public string DailyLogName
		{
			get => _dailyLogName;
			set
			{
				if (string.Equals(_dailyLogName, value, StringComparison.Ordinal)) return;
				_dailyLogName = value;
				RaisePropertyChanged(nameof(DailyLogName));
			}
		}

		public string DailyLogIdentifierString
		{
			get => _dailyLogIdentifierString;
			set
			{
				if (string.Equals(_dailyLogIdentifierString, value, StringComparison.Ordinal)) return;
				_dailyLogIdentifierString = value;
				RaisePropertyChanged(nameof(DailyLogIdentifierString));
			}
		}

		/// <summary>
		/// Kept after Initialize, but only its serialized form is exposed to the page.
		/// </summary>
		private DailyLogBotInitializeDto dailyLogBotInitializeDto;

		public bool IsOnline
		{
			get => _isOnline;
			set
			{
				SetProperty(ref _isOnline, value);
			}
		}

		public string WebChatSource
		{
			get => _webChatSource;
			set
			{
				if (string.Equals(_webChatSource, value, StringComparison.Ordinal)) return;
				_webChatSource = value;
				RaisePropertyChanged(nameof(WebChatSource));
			}
		}

		public string SerializedInitializeDto
		{
			get => _serializedInitializeDto;
			set
			{
				if (string.Equals(_serializedInitializeDto, value, StringComparison.Ordinal)) return;
				_serializedInitializeDto = value;
				RaisePropertyChanged(nameof(SerializedInitializeDto));
			}
		}

		public string SerializedAuthDto
		{
			get => _serializedAuthDto;
			set
			{
				if (string.Equals(_serializedAuthDto, value, StringComparison.Ordinal)) return;
				_serializedAuthDto = value;
				RaisePropertyChanged(nameof(SerializedAuthDto));
			}
		}

		public BotPageViewModel(
			INavigationService navigationService,
			IDailyLogNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{ }

		public async override void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			var dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);

			// If no daily log is found, the null-conditional reads below leave both the name and
			// the date null.
			var dailyLog = await DailyLogService.GetDailyLogAsync(dailyLogIdentifier.ItemId);

			DailyLogName = dailyLog?.Title;

			// A fresh DateTimeFormatInfo uses invariant-culture names. With this short pattern,
			// the "d" format gives a two-digit day, an abbreviated English month name and a
			// four-digit year.
			var dateFormat = new DateTimeFormatInfo
			{
				ShortDatePattern = "dd MMM yyyy"
			};

			DailyLogAssignedDate = dailyLog?.AssignedDate.ToString("d", dateFormat);

			DailyLogIdentifierString = dailyLogIdentifier.ToString();
			IsOnline = ConnectionService.IsOnline();

			// The data center's base URI is joined directly to the built bot endpoint path, with
			// no separator added here.
			WebChatSource = $"{ConnectionService.CurrentDataCenter.BaseUri}{RequestUriBuilder.BuildEndpoint($"bot")}";

			// this must occur before any attempt to use the microphone
			await PermissionService.GetMicrophonePermission();

			var projectIdentifier = dailyLogIdentifier;
			var bearerToken = await AuthenticationService.GetOrRefreshBearerToken();

			// The identifier's four ids and the token go into one DTO, which is serialized for the
			// page right after.
			dailyLogBotInitializeDto = BuildInitializeDto(projectIdentifier, bearerToken);

			SerializedInitializeDto = JsonConvert.SerializeObject(dailyLogBotInitializeDto);

			// Passing a weak reference lets the refresh loop run without keeping this view model
			// alive.
			UpdateTokenOnIntervalUntilGarbageCollected(new WeakReference<BotPageViewModel>(this));
		}

		private DailyLogBotInitializeDto BuildInitializeDto(ProjectItemIdentifier dailyLogIdentifier, string bearerToken)
		{
			return new DailyLogBotInitializeDto()
			{
				EnterpriseId = dailyLogIdentifier.EnterpriseId,
				BusinessUnitId = dailyLogIdentifier.BusinessUnitId,
				ProjectId = dailyLogIdentifier.ProjectId,
				DailyLogId = dailyLogIdentifier.ItemId,
				AuthorizationToken = bearerToken
			};
		}

		/// <summary>
		/// The interval defaults to 30 seconds and is replaced by the auth threshold when it is
		/// positive; a threshold of 120 gives one refresh every 120 seconds. It is read again on
		/// each round.
		/// </summary>
		private static void UpdateTokenOnIntervalUntilGarbageCollected(WeakReference<BotPageViewModel> weakPage)
		{
			var interval = TimeSpan.FromSeconds(30);
			if (weakPage.TryGetTarget(out var page) && page.AuthenticationService.RefreshWithinSecondsThreshold > 0)
			{
				interval = TimeSpan.FromSeconds(page.AuthenticationService.RefreshWithinSecondsThreshold);
			}

			// The callback returns false, so each timer fires once. The continuation starts the
			// next timer only after the update task ends, so updates never overlap and each wait
			// begins after the previous one completes. The continuation runs whether the update
			// succeeded or failed. When the target has been collected, no new timer is started and
			// the loop ends.
			Device.StartTimer(interval, () =>
			{
				if (weakPage.TryGetTarget(out var currentPage))
				{
					currentPage.UpdateSerializedAuthDto().ContinueWith(_ => UpdateTokenOnIntervalUntilGarbageCollected(weakPage), TaskContinuationOptions.ExecuteSynchronously);
				}

				return false;
			});
		}

		/// <summary>
		/// Each call fetches the current bearer token, refreshing it if needed, and replaces
		/// SerializedAuthDto. The property's setter raises a change only when the JSON text
		/// differs.
		/// </summary>
		public async Task UpdateSerializedAuthDto()
		{
			Logger.Log($"BotPageViewModel: Updating serialized auth dto");

			var authDto = new AuthenticationTokenDto
			{
				AccessToken = await AuthenticationService.GetOrRefreshBearerToken()
			};

			SerializedAuthDto = JsonConvert.SerializeObject(authDto);
		}

		protected override void GoBack()
		{
			// The chat source is emptied before the page is popped. The previous page receives
			// RefreshDetails set to true.
			WebChatSource = string.Empty;
			var parameters = new NavigationParameters();
			parameters.Add("RefreshDetails", true);

			TeamNavigationService.Pop(parameters);
		}
	}
}
