/*
 * Keeps the attachment cells for one entity being created, edited or viewed, and splits them into
 * image and non-image collections for binding. Two strategy pairs drive the behaviour: a
 * create-or-edit strategy decides which target identifiers go with new attachments and whether
 * existing ones may be removed, and a schedule strategy decides whether adds and removals wait for
 * Commit or reach the attachment service at once. One of the three Initialize methods must run
 * first, because Add, Remove, Commit, SaveState and RestoreState call the strategy fields with no
 * null check. Add and remove operations publish start and finish events through the event
 * aggregator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Prism.Commands;
using Prism.Events;
using PropertyChanged;
using Xamarin.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using Prism.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync.Interfaces;

namespace Field.Mobile.Common.ViewModels
{
	/// <summary>
	/// The PropertyChanged weaver makes these auto-properties raise change notifications, so
	/// assignments such as the Any flags and the replaced Attachments list reach bindings without
	/// hand-written setters.
	/// </summary>
	[AddINotifyPropertyChangedInterface]
	public class AttachmentListViewModel : IAttachmentListViewModel
	{
		private readonly IAttachmentService _attachmentService;
		private readonly IStateRestoreService _stateRestoreService;
		private readonly ISyncManager _syncManager;
		private readonly IPageDialogService _pageDialogService;
		private readonly IRuntimePlatformService _runtimePlatformService;
		private readonly ITeamNavigationService _teamNavigationService;
		private ProjectIdentifier _projectIdentifier;
		private AttachmentEntityType _targetEntityType;
		/// <summary>
		/// Set by the Initialize methods and null until one of them runs.
		/// </summary>
		private IOntologicalStrategy _ontologicalStrategy;
		/// <summary>
		/// BatchStrategy for create and edit, ImmediateStrategy for view; null until an Initialize
		/// method runs.
		/// </summary>
		private IScheduleStrategy _scheduleStrategy;
		private AttachmentListArgs _attachmentListArgs;
		private IEventAggregator EventAggregator;

		public bool CanAdd { get; set; }

		/// <summary>
		/// Master list of cells; AttachmentImages and AttachmentFiles are derived from it by
		/// UpdateLists, so every change here must be followed by UpdateLists to show.
		/// </summary>
		public List<AttachmentCellViewModel> Attachments { get; set; }

		public ObservableRangeCollection<AttachmentCellViewModel> AttachmentImages { get; set; }

		public ObservableRangeCollection<AttachmentCellViewModel> AttachmentFiles { get; set; }

		public bool AnyAttachmentImages { get; set; }

		public bool AnyAttachmentFiles { get; set; }

		public bool AnyAttachments => AnyAttachmentImages || AnyAttachmentFiles;

		/// <summary>
		/// Shows the section even when it is empty as long as adding is allowed.
		/// </summary>
		public bool ShouldDisplayAttachments => AnyAttachments || CanAdd;

		/// <summary>
		/// False before any Initialize call, and always false under ImmediateStrategy, which keeps
		/// nothing pending.
		/// </summary>
		public bool HasChanges => _scheduleStrategy?.HasChanges ?? false;

		public string AddIcon { get; set; } = SVGResourcePaths.Attachment;

		public string AddText { get; set; } = Strings.FieldLocalization.Add_Attachment_AllCaps;

		public bool IsActionRequired { get; set; } = false;

		public ICommand AddFileCommand { get; }

		public ICommand AddFromGalleryCommand { get; }

		public ICommand AddFromCameraCommand { get; }

		public ICommand RemoveCommand { get; }

		public AttachmentListViewModel(
			IAttachmentService attachmentService,
			IStateRestoreService stateRestoreService,
			ISyncManager syncManager,
			IPageDialogService pageDialogService,
			IRuntimePlatformService runtimePlatformService, 
			ITeamNavigationService teamNavigationService,
			IEventAggregator eventAggregator)
		{
			_attachmentService = attachmentService;
			_stateRestoreService = stateRestoreService;
			_syncManager = syncManager;
			_pageDialogService = pageDialogService;
			_runtimePlatformService = runtimePlatformService;
			_teamNavigationService = teamNavigationService;
			EventAggregator = eventAggregator;

			Attachments = new List<AttachmentCellViewModel>();
			AttachmentFiles = new ObservableRangeCollection<AttachmentCellViewModel>();
			AttachmentImages = new ObservableRangeCollection<AttachmentCellViewModel>();

			// The text passed to Add is the action forwarded to CreateAttachments; CanExecute
			// reads CanAdd, so RaiseAddCanExecuteChanged must follow any change to CanAdd.
			AddFileCommand = new DelegateCommand(async () => await Add("Select a File"),
				() => CanAdd);
			AddFromGalleryCommand = new DelegateCommand(async () => await Add("Choose Photo from Gallery"), () => CanAdd);
			AddFromCameraCommand = new DelegateCommand(async () => await Add("Take a Photo"), () => CanAdd);

			// No CanExecute here: permission checks happen inside Remove through the strategies.
			RemoveCommand = new DelegateCommand<AttachmentCellViewModel>(async (vm) => await Remove(vm));
		}

		/// <summary>
		/// No entity exists yet, so CreateStrategy gives an empty target dictionary and
		/// BatchStrategy holds the adds until Commit receives the new entity's client id.
		/// </summary>
		public void InitializeForCreate(ProjectIdentifier projectIdentifier, AttachmentEntityType createdEntityType)
		{
			_projectIdentifier = projectIdentifier;
			_targetEntityType = createdEntityType;
			_ontologicalStrategy = new CreateStrategy();
			_scheduleStrategy = new BatchStrategy(_stateRestoreService, _attachmentService);
			CanAdd = true;
			RaiseAddCanExecuteChanged();
			ClearLists();
		}

		/// <summary>
		/// The casts hold because the constructor builds all three commands as DelegateCommand.
		/// </summary>
		private void RaiseAddCanExecuteChanged()
		{
			((DelegateCommand)AddFileCommand).RaiseCanExecuteChanged();
			((DelegateCommand)AddFromGalleryCommand).RaiseCanExecuteChanged();
			((DelegateCommand)AddFromCameraCommand).RaiseCanExecuteChanged();
		}

		private void ClearLists()
		{
			Attachments.Clear();
			AttachmentFiles.Clear();
			AttachmentImages.Clear();
			AnyAttachmentFiles = false;
			AnyAttachmentImages = false;
		}

		/// <summary>
		/// Any type other than Image counts as a file; with three cells of which one is an image,
		/// AttachmentFiles gets two, AttachmentImages one, and both flags become true.
		/// </summary>
		private void UpdateLists()
		{
			AttachmentFiles.ReplaceRange(Attachments.Where(x => x.AttachmentType != AttachmentType.Image));
			AttachmentImages.ReplaceRange(Attachments.Where(x => x.AttachmentType == AttachmentType.Image));
			AnyAttachmentFiles = AttachmentFiles.Any();
			AnyAttachmentImages = AttachmentImages.Any();
		}

		/// <summary>
		/// Edit mode batches changes, so nothing is sent until Commit.
		/// </summary>
		public async Task InitializeForEdit(AttachmentListArgs args, CancellationToken token)
		{
			_attachmentListArgs = args;
			await LoadAttachments(args.EntityIdentifier, args.EntityType, args.HasAddPermission, args.HasDeletePermission, token);
		}

		/// <summary>
		/// View mode passes isImmediate, so adds and deletes are sent as they happen.
		/// </summary>
		public async Task InitializeForView(AttachmentListArgs args, CancellationToken token)
		{
			_attachmentListArgs = args;
			await LoadAttachments(args.EntityIdentifier, args.EntityType, args.HasAddPermission, args.HasDeletePermission, token, true);
		}

		private async Task LoadAttachments(
			ProjectItemIdentifier itemIdentifier,
			AttachmentEntityType itemEntityType, 
			bool hasAddPermission, 
			bool hasDeletePermission, 
			CancellationToken token,
			bool isImmediate = false)
		{
			_projectIdentifier = itemIdentifier.ProjectIdentifier;
			_targetEntityType = itemEntityType;

			var existingAttachments = await _attachmentService.GetEntityAttachments(itemIdentifier, itemEntityType, token);
			// The Select is lazy; the cells are built when the List constructor below enumerates
			// it, each removable only with delete permission.
			var existingCells = existingAttachments.Select(a => CreateAttachmentCellViewModel(a, hasDeletePermission));

			// The same EditStrategy serves as the create-or-edit strategy and is handed to
			// ImmediateStrategy for the target identifiers it needs when sending and deleting.
			var editStrategy = new EditStrategy(itemIdentifier, _targetEntityType, hasDeletePermission);
			_ontologicalStrategy = editStrategy;
			_scheduleStrategy = !isImmediate
				? new BatchStrategy(_stateRestoreService, _attachmentService)
				: (IScheduleStrategy)new ImmediateStrategy(editStrategy, hasDeletePermission, _attachmentService, _pageDialogService, _syncManager);

			// Replaces the list rather than clearing it; the display collections still show old
			// contents until the queued UpdateLists runs.
			Attachments = new List<AttachmentCellViewModel>(existingCells);

			// Bound state is changed on the UI thread because this method may resume on a
			// background thread after the service await.
			Device.BeginInvokeOnMainThread(() =>
			{
				CanAdd = hasAddPermission;
				RaiseAddCanExecuteChanged();
				UpdateLists();
			});
		}

		/// <summary>
		/// The cell's identifier carries only the project part, with no item fields set; also
		/// passed to RestoreState as the factory for rebuilt cells.
		/// </summary>
		private AttachmentCellViewModel CreateAttachmentCellViewModel(Attachment attachment, bool canRemove) =>
			new AttachmentCellViewModel(attachment, new ProjectItemIdentifier { ProjectIdentifier = _projectIdentifier }, _runtimePlatformService, _teamNavigationService, canRemove);

		public async Task Add(string action)
		{
			// Published before the picker opens, and published even when nothing is picked, in
			// which case no finish event follows.
			EventAggregator.GetEvent<StartAddAttachmentEvent>().Publish(_projectIdentifier);

			// Empty under CreateStrategy, one entry under EditStrategy.
			var entityIdentifierIfAvailable = _ontologicalStrategy.GetAttachmentTargetIdentifiers();
			var attachments = await _attachmentService.CreateAttachments(_projectIdentifier.EnterpriseId, _projectIdentifier.ProjectId, _projectIdentifier.BusinessUnitId, _targetEntityType, entityIdentifierIfAvailable, action);

			if (attachments.Any())
			{
				// BatchStrategy always allows removing new cells; ImmediateStrategy allows it only
				// with delete permission, since they are already sent.
				var canRemove = await _scheduleStrategy.CanRemoveAddedAttachments();
				var cells = attachments.Select(a => CreateAttachmentCellViewModel(a, canRemove: canRemove)).ToList();

				Attachments.AddRange(cells);
				UpdateLists();
				// Runs after the new cells are in Attachments, so ImmediateStrategy's scan for
				// pending sends includes them.
				await _scheduleStrategy.OnAttachmentCellsAdded(cells, Attachments);

				EventAggregator.GetEvent<FinishAddAttachmentEvent>().Publish(_projectIdentifier);
			}
		}


		public async Task Remove(AttachmentCellViewModel cellToRemove)
		{
			// True under CreateStrategy, the delete permission under EditStrategy.
			var canRemoveExisting = await _ontologicalStrategy.CanRemoveExistingAttachments();
			EventAggregator.GetEvent<StartDeleteAttachmentEvent>().Publish(_projectIdentifier);

			// The strategy may record the removal, delete through the service, or refuse; the cell
			// leaves the list only when it returns true.
			if (await _scheduleStrategy.CanRemoveCellFromView(canRemoveExisting, cellToRemove))
			{
				Attachments.Remove(cellToRemove);
				UpdateLists();
				EventAggregator.GetEvent<FinishDeleteAttachmentEvent>().Publish(_projectIdentifier);
			}
		}

		/// <summary>
		/// The client id identifies the entity the batched attachments belong to; a no-op under
		/// ImmediateStrategy.
		/// </summary>
		public async Task Commit(Guid targetEntityClientId)
		{
			await _scheduleStrategy.Commit(_projectIdentifier, targetEntityClientId);
		}

		public void SaveState() => _scheduleStrategy.SaveState();

		/// <summary>
		/// The strategy appends restored cells to Attachments and drops restored deletions, so the
		/// display collections are rebuilt afterwards.
		/// </summary>
		public void RestoreState()
		{
			_scheduleStrategy.RestoreState(Attachments, CreateAttachmentCellViewModel);
			UpdateLists();
		}



		/// <summary>
		/// Decides when attachment changes reach the service: held until Commit or sent as they
		/// happen.
		/// </summary>
		private interface IScheduleStrategy
		{
			void SaveState();
			void RestoreState(List<AttachmentCellViewModel> currentAttachments, Func<Attachment, bool, AttachmentCellViewModel> viewModelFactory);
			bool HasChanges { get; }
			Task Commit(ProjectIdentifier projectIdentifier, Guid targetEntityClientId);
			Task<bool> CanRemoveCellFromView(bool canRemoveExisting, AttachmentCellViewModel cellToRemove);
			Task<bool> CanRemoveAddedAttachments();
			Task OnAttachmentCellsAdded(IEnumerable<AttachmentCellViewModel> addedCells, IEnumerable<AttachmentCellViewModel> allCells);
		}

		/// <summary>
		/// Records added and deleted cells so they can be saved, restored and sent together on
		/// Commit.
		/// </summary>
		private class BatchStrategy : IScheduleStrategy
		{
			private readonly IStateRestoreService _stateRestoreService;
			private readonly IAttachmentService _attachmentService;

			public BatchStrategy(IStateRestoreService stateRestoreService, IAttachmentService attachmentService)
			{
				_stateRestoreService = stateRestoreService;
				_attachmentService = attachmentService;

				_addedAttachments = new List<AttachmentCellViewModel>();
				_deletedAttachments = new List<AttachmentCellViewModel>();
			}

			public void SaveState()
			{
				// Only non-empty lists are saved, and as Attachment models rather than cells; the
				// same two keys are used for every entity.
				if (_addedAttachments.Any())
					_stateRestoreService.SaveData("CreateEditRfiAddedAttachmentList",
						_addedAttachments.Select(vm => vm.Attachment).ToList());

				if (_deletedAttachments.Any())
					_stateRestoreService.SaveData("CreateEditRfiDeletedAttachmentList",
						_deletedAttachments.Select(vm => vm.Attachment).ToList());
			}

			public void RestoreState(List<AttachmentCellViewModel> currentAttachments, Func<Attachment, bool, AttachmentCellViewModel> viewModelFactory)
			{
				// Restored adds are rebuilt through the factory as removable cells, since
				// uncommitted adds can always be taken back.
				var savedAdds = _stateRestoreService.GetSavedStateData<List<Attachment>>("CreateEditRfiAddedAttachmentList");
				var restoredAdds = (savedAdds != null
					? savedAdds.Select(a => viewModelFactory(a, true))
					: null) ?? Enumerable.Empty<AttachmentCellViewModel>();

				_addedAttachments.AddRange(restoredAdds);
				// Appends every cell in _addedAttachments, not only the ones just restored.
				currentAttachments.AddRange(_addedAttachments);

				var savedDeletes = _stateRestoreService.GetSavedStateData<List<Attachment>>("CreateEditRfiDeletedAttachmentList");
				var idsToDelete = savedDeletes ?? Enumerable.Empty<Attachment>();
				// Matches by ClientId because restored deletions are new Attachment objects: a
				// saved deletion with ClientId X selects the current cell whose attachment has
				// ClientId X.
				var restoredDeletes = currentAttachments.Join(idsToDelete, vm => vm.Attachment.ClientId,
					a => a.ClientId, (vm, a) => vm);

				_deletedAttachments.AddRange(restoredDeletes);
				// Contains compares cells by reference, which works because the join yielded cells
				// taken from currentAttachments itself.
				currentAttachments.RemoveAll(x => _deletedAttachments.Contains(x));
			}

			private List<AttachmentCellViewModel> _addedAttachments;
			private List<AttachmentCellViewModel> _deletedAttachments;

			public bool HasChanges => _addedAttachments.Any() || _deletedAttachments.Any();

			/// <summary>
			/// Adds go in one call and deletions one at a time; both lists are then emptied so a
			/// second Commit sends nothing again.
			/// </summary>
			public async Task Commit(ProjectIdentifier projectIdentifier, Guid targetEntityClientId)
			{
				if (_addedAttachments.Any())
				{
					await _attachmentService.SendAttachmentAsync(_addedAttachments, targetEntityClientId, CancellationToken.None);
					_addedAttachments = new List<AttachmentCellViewModel>();
				}

				foreach (var del in _deletedAttachments)
				{
					await _attachmentService.DeleteAttachmentWithoutConfirmation(del.Attachment, projectIdentifier);
				}

				_deletedAttachments = new List<AttachmentCellViewModel>();
			}

			/// <summary>
			/// A cell added in this session can always be removed and simply leaves the pending
			/// adds; an existing cell needs canRemoveExisting and is queued for deletion. For a new
			/// cell without delete permission the result is still true.
			/// </summary>
			public Task<bool> CanRemoveCellFromView(bool canRemoveExisting, AttachmentCellViewModel cellToRemove)
			{
				var canRemove = false;
				if (canRemoveExisting || _addedAttachments.Contains(cellToRemove))
				{
					if (_addedAttachments.Contains(cellToRemove))
					{
						_addedAttachments.Remove(cellToRemove);
					}
					else
					{
						_deletedAttachments.Add(cellToRemove);
					}
					canRemove = true;
				}
				return Task.FromResult(canRemove);
			}

			public Task<bool> CanRemoveAddedAttachments() => Task.FromResult(true);

			public Task OnAttachmentCellsAdded(IEnumerable<AttachmentCellViewModel> addedCells, IEnumerable<AttachmentCellViewModel> allCells)
			{
				_addedAttachments.AddRange(addedCells);
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// Sends adds and deletes at once, so it keeps no pending state and its save, restore and
		/// commit members do nothing.
		/// </summary>
		private class ImmediateStrategy : IScheduleStrategy
		{
			private readonly EditStrategy _editedEntity;
			private readonly bool _hasDeletePermission;
			private readonly IAttachmentService _attachmentService;
			private readonly IPageDialogService _pageDialogService;
			private readonly ISyncManager _syncManager;

			public ImmediateStrategy(EditStrategy editedEntity, bool hasDeletePermission,
				IAttachmentService attachmentService, IPageDialogService pageDialogService,
				ISyncManager syncManager)
			{
				_editedEntity = editedEntity;
				_hasDeletePermission = hasDeletePermission;
				_attachmentService = attachmentService;
				_pageDialogService = pageDialogService;
				_syncManager = syncManager;
			}

			public void SaveState() { }

			public void RestoreState(List<AttachmentCellViewModel> currentAttachments, Func<Attachment, bool, AttachmentCellViewModel> viewModelFactory) { }

			public bool HasChanges => false;

			public Task Commit(ProjectIdentifier projectIdentifier, Guid targetEntityClientId) => Task.CompletedTask;

			public async Task<bool> CanRemoveCellFromView(bool canRemoveExisting, AttachmentCellViewModel cellToRemove)
			{
				var canRemove = false;

				// An existing-attachment permission still requires the user to confirm; Cancel
				// makes the result false and nothing is deleted.
				if (canRemoveExisting)
					canRemoveExisting = await ConfirmImmediateDelete();

				if (canRemoveExisting)
				{
					// Any cell reaching here is deleted through the service, since adds are
					// already sent and so are not told apart from older cells.
					await _attachmentService.DeleteAttachmentWithoutConfirmation(cellToRemove.Attachment, _editedEntity.AttachmentTarget.ProjectIdentifier);
					canRemove = true;
				}
				
				return canRemove;
			}

			private Task<bool> ConfirmImmediateDelete()
				=> _pageDialogService.DisplayAlertAsync(string.Empty, Strings.FieldLocalization.DeleteAttachmentDialogText, Strings.FieldLocalization.Delete, Strings.FieldLocalization.Cancel);

			public Task<bool> CanRemoveAddedAttachments() => Task.FromResult(_hasDeletePermission);

			public async Task OnAttachmentCellsAdded(IEnumerable<AttachmentCellViewModel> addedCells, IEnumerable<AttachmentCellViewModel> allCells)
			{
				// Sends every pending attachment in the full list, not only the cells just added,
				// then starts a background push.
				var pendingAttachments = allCells.Where(v => v.Attachment.IsPendingSend).ToList();
				await _attachmentService.SendAttachmentAsync(pendingAttachments, _editedEntity.AttachmentTarget.ItemClientId, CancellationToken.None);
				_syncManager.StartBackgroundPush(true);
			}
		}

		/// <summary>
		/// Separates creating a new entity from editing an existing one: removal rights for
		/// existing attachments and the target identifiers for new ones.
		/// </summary>
		private interface IOntologicalStrategy
		{
			Task<bool> CanRemoveExistingAttachments();
			Dictionary<AttachmentEntityType, string> GetAttachmentTargetIdentifiers();
		}

		/// <summary>
		/// No entity exists yet, so nothing identifies a target and existing cells may be removed.
		/// </summary>
		private class CreateStrategy : IOntologicalStrategy
		{
			public Task<bool> CanRemoveExistingAttachments() => Task.FromResult(true);

			public Dictionary<AttachmentEntityType, string> GetAttachmentTargetIdentifiers()
				=> new Dictionary<AttachmentEntityType, string>();
		}

		/// <summary>
		/// Keeps the edited item's identifier and the delete permission for removal checks and
		/// target identifiers.
		/// </summary>
		private class EditStrategy : IOntologicalStrategy
		{
			public readonly ProjectItemIdentifier AttachmentTarget;
			private readonly AttachmentEntityType _targetEntityType;
			private readonly bool _hasDeletePermission;

			public EditStrategy(ProjectItemIdentifier attachmentTarget,
				AttachmentEntityType targetEntityType,
				bool hasDeletePermission)
			{
				AttachmentTarget = attachmentTarget;
				_targetEntityType = targetEntityType;
				_hasDeletePermission = hasDeletePermission;
			}

			public Task<bool> CanRemoveExistingAttachments() => Task.FromResult(_hasDeletePermission);

			public Dictionary<AttachmentEntityType, string> GetAttachmentTargetIdentifiers()
			{
				var identifierForAttachmentTarget = new Dictionary<AttachmentEntityType, string>();
				// For an Rfi the dictionary value is the item's client id; for any other item type
				// it is the item id.
				if (AttachmentTarget.ItemEntityType == Field.DTOs.Enums.WorkItemEntityType.Rfi)
				{
					identifierForAttachmentTarget.Add(_targetEntityType, AttachmentTarget.ItemClientId.ToString());
				}
				else
				{
					identifierForAttachmentTarget.Add(_targetEntityType, AttachmentTarget.ItemId.ToString());
				}
				return identifierForAttachmentTarget;
			}
		}
	}
}
