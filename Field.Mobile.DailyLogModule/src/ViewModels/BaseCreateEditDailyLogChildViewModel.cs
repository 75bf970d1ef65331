/*
 * Base view model for child pages that create or edit an item inside a daily log, holding the
 * attachment list these pages share. Initialize reads the daily log identifier from the navigation
 * parameters, then asks the role service whether the user may add or remove attachments.
 * Subclasses supply UpdateAttachmentsAsync and EditDescription; reloads are triggered by
 * PostAttachmentEvent or by a daily log sync whose key is Attachments, and UpdateAttachmentsUI
 * rebuilds the list from a fresh result. AddAttachment and RemoveAttachment change the list in
 * place and set _attachmentsChanged. Every attachment call reads _dailyLogIdentifier, so
 * Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.DailyLogModule.Helpers;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Plugin.Settings.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
	public abstract class BaseCreateEditDailyLogChildViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>, IConfirmDeepLinkNavigationAsync
	{
		/// <summary>
		/// Set in Initialize and passed to every attachment and permission call afterwards.
		/// </summary>
		protected ProjectItemIdentifier _dailyLogIdentifier;
		/// <summary>
		/// Set to true after a successful add or remove and never reset here, so subclasses can
		/// tell that the attachments were edited on this page.
		/// </summary>
		protected bool _attachmentsChanged = false;

		private IDailyLogService _dailyLogService;
		private IAttachmentService _attachmentService;
		private IDailyLogRoleService _dailyLogRoleService;
		private bool _canCreateAttachments;
		private bool _canDeleteAttachments;
		private bool _isCreating;
		private ObservableCollection<AttachmentCellViewModel> _attachments = new ObservableCollection<AttachmentCellViewModel>();
		private ICommand _editDescriptionCommand;
		private Command<bool> _openRichTextEditorCommand;
		private DelegateCommand<AttachmentCellViewModel> _clearAttachmentCommand;

		[Dependency]
		public IDailyLogService DailyLogService
		{
			get => _dailyLogService;
			set
			{
				SetProperty(ref _dailyLogService, value);
			}
		}

		[Dependency]
		public IAttachmentService AttachmentService
		{
			get => _attachmentService;
			set
			{
				SetProperty(ref _attachmentService, value);
			}
		}

		[Dependency]
		public IDailyLogRoleService DailyLogRoleService
		{
			get => _dailyLogRoleService;
			set
			{
				SetProperty(ref _dailyLogRoleService, value);
			}
		}

		public bool CanCreateAttachments
		{
			get => _canCreateAttachments;
			set
			{
				SetProperty(ref _canCreateAttachments, value);
			}
		}

		public bool CanDeleteAttachments
		{
			get => _canDeleteAttachments;
			set
			{
				SetProperty(ref _canDeleteAttachments, value);
			}
		}

		public bool IsCreating
		{
			get => _isCreating;
			set
			{
				SetProperty(ref _isCreating, value);
			}
		}

		public ObservableCollection<AttachmentCellViewModel> Attachments
		{
			get => _attachments;
			set
			{
				if (SetProperty(ref _attachments, value))
				{
					// AreAttachmentsVisible is computed from the collection, so swapping the
					// collection needs this extra notification. Add, Remove and Clear on the
					// collection do not raise it either, which is why the methods below raise it
					// by hand.
					RaisePropertyChanged(nameof(AreAttachmentsVisible));
				}
			}
		}

		/// <summary>
		/// Recomputed on every read: true as soon as the list holds at least one cell.
		/// </summary>
		public bool AreAttachmentsVisible => Attachments.Any();

		public ICommand EditDescriptionCommand => _editDescriptionCommand ??
			(_editDescriptionCommand = new Command(async () => await EditDescription()));

		/// <summary>
		/// The bool parameter gates the editor: true opens it through EditDescription, false does
		/// nothing.
		/// </summary>
		public ICommand OpenRichTextEditorCommand => _openRichTextEditorCommand ??
			(_openRichTextEditorCommand = new Command<bool>(async (openEditor) =>
		{
			if (openEditor) await EditDescription();
		}));

		/// <summary>
		/// A null parameter reaches RemoveAttachment, which treats it as a failed removal.
		/// </summary>
		public DelegateCommand<AttachmentCellViewModel> ClearAttachmentCommand => _clearAttachmentCommand ??
			(_clearAttachmentCommand = new DelegateCommand<AttachmentCellViewModel>(async (x) => await RemoveAttachment(x)));

		public BaseCreateEditDailyLogChildViewModel(
			INavigationService navigationService,
			IDailyLogNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			_dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
			// The two checks run one after the other. Each cell receives CanDeleteAttachments as a
			// bool when it is built and is not updated later, so cells created before this
			// finishes keep the earlier value.
			CanCreateAttachments = await DailyLogRoleService.CheckIfUserCanAddAttachments(_dailyLogIdentifier.ItemId);
			CanDeleteAttachments = await DailyLogRoleService.CheckIfuserCanRemoveAttachments(_dailyLogIdentifier.ItemId);
		}

		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
		{
			base.AddEventSubscriptions(subscriber);
			subscriber.Subscribe<PostAttachmentEvent>(async () => await UpdateAttachmentsAsync());
			// Only the sync key is passed on; the identifier part of the payload is not used here.
			subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x => await OnDailyLogUpdated(x.SyncKey));
		}

		private async Task OnDailyLogUpdated(DailyLogSyncKey syncKey)
		{
			// Only the Attachments key causes a reload; every other sync key is ignored.
			switch (syncKey)
			{
				case DailyLogSyncKey.Attachments:
					await UpdateAttachmentsAsync();
					break;
			}
		}

		protected abstract Task UpdateAttachmentsAsync();

		protected abstract Task EditDescription();

		protected void UpdateAttachmentsUI(List<Attachment> attachments)
		{
			// A null list leaves the current cells untouched, while an empty list clears them all.
			if (attachments != null)
			{
				// The bound collection is changed on the main thread. It is cleared and rebuilt,
				// so every old cell is replaced, not merged.
				Device.BeginInvokeOnMainThread(() =>
				{
					Attachments.Clear();
					foreach (var attachment in attachments)
					{
						Attachments.Add(new AttachmentCellViewModel(attachment, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService, CanDeleteAttachments));
					}

					RaisePropertyChanged(nameof(AreAttachmentsVisible));
				});
			}
		}

		/// <summary>
		/// Links the new attachments both to the daily log task and to the given entity. When
		/// entityType is DailyLog, the second dictionary entry overwrites the first with
		/// entityId.
		/// </summary>
		protected async Task AddAttachment(AttachmentEntityType entityType, long entityId, Guid entityClientId)
		{
			DailyLogTelemetry.AddChildTelemetryAttachmentEvent("AddingAttachment", _dailyLogIdentifier, entityType, entityClientId, entityId);
			var createdAttachments = await AttachmentService.CreateAttachments(_dailyLogIdentifier.EnterpriseId,
																				_dailyLogIdentifier.ProjectId,
																				_dailyLogIdentifier.BusinessUnitId,
																				entityType,
																				new Dictionary<AttachmentEntityType, string>
						  {
								[AttachmentEntityType.DailyLog] = _dailyLogIdentifier.ItemId.ToString(),
								[entityType] = entityId.ToString()
						  });
			// A null result counts as empty, so nothing is added, flagged or sent.
			var attachments = createdAttachments ?? new List<Attachment>();
			if (attachments.Any())
			{
				foreach (var attachment in attachments)
				{
					Attachments.Add(new AttachmentCellViewModel(attachment, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService, CanDeleteAttachments));
				}

				RaisePropertyChanged(nameof(AreAttachmentsVisible));

				_attachmentsChanged = true;

				// When entityId is 0 the new cells stay in the list and the change flag is set,
				// but nothing is sent or pushed here.
				if (entityId != 0)
				{
					// Takes a snapshot of every pending-send cell in the whole collection, not
					// only the ones just created, so earlier unsent attachments are sent with the
					// same client id.
					var attachmentsInCollection = new List<AttachmentCellViewModel>(Attachments.Where(x => x.Attachment.IsPendingSend).ToList());
					await AttachmentService.SendAttachmentAsync(attachmentsInCollection, entityClientId);

					// Once the attachments are handed to the service, a background push starts the
					// sync.
					SyncManager.StartBackgroundPush(true);

					DailyLogTelemetry.AddChildTelemetryAttachmentEvent("AddedAttachment", _dailyLogIdentifier, entityType, entityClientId, entityId);
				}
			}
		}

		protected async Task RemoveAttachment(AttachmentCellViewModel attachment)
		{
			// A null cell or a cell without an attachment counts as a failure, and the service is
			// not called.
			var isSuccessful = attachment?.Attachment != null;
			if (isSuccessful)
				isSuccessful = await AttachmentService.DeleteAttachment(attachment.Attachment, _dailyLogIdentifier.ProjectIdentifier);

			// If the delete fails, the cell stays in the list and the change flag is left as it
			// was.
			if (isSuccessful)
			{
				Attachments.Remove(attachment);
				RaisePropertyChanged(nameof(AreAttachmentsVisible));

				_attachmentsChanged = true;
			}
		}

		/// <summary>
		/// Always answers false, so deep-link navigation is declined while one of these pages is
		/// shown.
		/// </summary>
		public Task<bool> CanDeepLinkNavigateAsync()
		{
			return Task.FromResult(false);
		}
	}
}
