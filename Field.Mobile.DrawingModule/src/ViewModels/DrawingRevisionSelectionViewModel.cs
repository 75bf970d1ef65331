/*
 * Lists the revisions of one drawing and returns the picked revision to the page underneath.
 * Initialize takes the drawing from the "CurrentItem" parameter. When no drawing-version pull is
 * running and the device is connected, it starts a background pull and clears HasLoaded. It then
 * shows the locally stored revisions and, if online, replaces them with revisions fetched straight
 * from the remote service. When a Versions sync success event arrives, HasLoaded is set back and
 * the local list is reloaded. Every load uses ReplaceRange, so whichever finishes last decides
 * what the list shows. A tap pops this page and passes back the drawing and the chosen revision.
 */
using Common.Events;
using Field.Mobile.Common;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DrawingModule.Models;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models.Drawings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.ViewModels
{
	public class DrawingRevisionSelectionViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>
	{
		#region Payload
		private IDrawingService _drawingService;
		private IDrawingDataService _drawingDataService;
		private IConnectionService _connectionService;
		private ICommand _tappedCommand;
		private DrawingItem _currentDrawingItem;
		/// <summary>
		/// Starts true; it is false only from a background pull started in Initialize until the
		/// Versions sync success event.
		/// </summary>
		private bool _hasLoaded = true;
		private ObservableRangeCollection<DrawingRevisionListItem> _revisionList = new ObservableRangeCollection<DrawingRevisionListItem>();
		#endregion

		#region Properties
		[Dependency]
		public IDrawingService DrawingService
		{
			get => _drawingService;
			set
			{
				if (object.Equals(_drawingService, value))
				{
					return;
				}
				_drawingService = value;
				RaisePropertyChanged(nameof(DrawingService));
			}
		}

		[Dependency]
		public IDrawingDataService DrawingDataService
		{
			get => _drawingDataService;
			set
			{
				if (object.Equals(_drawingDataService, value))
				{
					return;
				}
				_drawingDataService = value;
				RaisePropertyChanged(nameof(DrawingDataService));
			}
		}

		[Dependency]
		public IConnectionService ConnectionService
		{
			get => _connectionService;
			set
			{
				if (object.Equals(_connectionService, value))
				{
					return;
				}
				_connectionService = value;
				RaisePropertyChanged(nameof(ConnectionService));
			}
		}

		public DrawingItem CurrentDrawingItem
		{
			get => _currentDrawingItem;
			set
			{
				if (object.Equals(_currentDrawingItem, value))
				{
					return;
				}
				_currentDrawingItem = value;
				RaisePropertyChanged(nameof(CurrentDrawingItem));
			}
		}

		public ICommand TappedCommand
		{
			get => _tappedCommand;
			set
			{
				if (object.Equals(_tappedCommand, value))
				{
					return;
				}
				_tappedCommand = value;
				RaisePropertyChanged(nameof(TappedCommand));
			}
		}

		public bool HasLoaded
		{
			get => _hasLoaded;
			set
			{
				if (_hasLoaded == value)
				{
					return;
				}

				_hasLoaded = value;
				RaisePropertyChanged(nameof(HasLoaded));
			}
		}

		public ObservableRangeCollection<DrawingRevisionListItem> RevisionList
		{
			get => _revisionList;
			set
			{
				if (object.Equals(_revisionList, value))
				{
					return;
				}

				_revisionList = value;
				RaisePropertyChanged(nameof(RevisionList));
			}
		}

		#endregion

		public DrawingRevisionSelectionViewModel(INavigationService navigationService, IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) :
			base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			// The async lambda lets the command await the pop navigation in TappedCommandMethod.
			TappedCommand = new DelegateCommand<DrawingRevisionListItem>(async x => await TappedCommandMethod(x));
		}

		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
		{
			base.AddEventSubscriptions(subscriber);
			// Only the Versions sync key reloads the list and clears the loading state; other keys
			// are ignored.
			subscriber.Subscribe<DrawingSyncSuccessfulEvent, DrawingSyncKey>(async x =>
			{
				if (x == DrawingSyncKey.Versions)
				{
					HasLoaded = true;
					// LoadItems reads the local store, so this picks up the versions the
					// background pull just saved.
					await LoadItems();
				}
			});
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			// Later steps read CurrentDrawingItem.Id and build identifiers from it, so this
			// parameter is required.
			CurrentDrawingItem = parameters.GetValue<DrawingItem>("CurrentItem");

			// The check on IsSyncingItem keeps a second pull from starting while one is already
			// running for DrawingVersion.
			if (!SyncManager.IsSyncingItem<DrawingVersion>() && ConnectionService.IsConnected)
			{
				HasLoaded = false;
				SyncManager.StartBackgroundPull<DrawingVersion, ProjectItemIdentifier>(new ProjectItemIdentifier(CurrentDrawingItem));
			}

			// Local revisions are shown first so the list is not empty while the remote fetch is
			// in progress.
			await LoadItems();
			// ConfigureAwait(false) means the remote fetch can continue off the UI thread; its
			// list update is dispatched for that reason.
			await PullDrawingRevisions().ConfigureAwait(false);
		}

		public async Task LoadItems()
		{
			List<DrawingRevision> revisions = await DrawingService.GetRevisionsByDrawingId(CurrentDrawingItem.Id);

			// The dispatch keeps the collection change on the main thread whichever thread called
			// LoadItems, including the sync event handler.
			Device.BeginInvokeOnMainThread(() => RevisionList.ReplaceRange(revisions.Select(x => new DrawingRevisionListItem(x))));
		}

		private async Task PullDrawingRevisions()
		{
			if (ConnectionService.IsOnline())
			{
				Logger?.Log($"[REMOTE] - Attempting revisions fetch");

                // The metadata fetch is awaited first, so the two remote calls run one after the
                // other; its result is not used here.
                await DrawingDataService.GetRemoteDrawingMetaDataAsync(new ProjectItemIdentifier(CurrentDrawingItem));

				var remoteRevisions = (await DrawingDataService.GetRemoteDrawingRevisionsAsync(CurrentDrawingItem))?.ToList();

                // A null result leaves the locally loaded list in place, while an empty result
                // clears it.
                if (remoteRevisions != null)
				{
					Device.BeginInvokeOnMainThread(() => RevisionList.ReplaceRange(remoteRevisions.Select(x => new DrawingRevisionListItem(x))));
				}
			}
		}
		private async Task TappedCommandMethod(DrawingRevisionListItem item)
		{
			// These are the values handed back to the page underneath: the drawing and the tapped
			// revision.
			NavigationParameters navParams = new NavigationParameters();

			navParams.Add(DrawingNavParams.SelectedDrawing, CurrentDrawingItem);
			navParams.Add(DrawingNavParams.SelectedRevision, item.Revision);

			// The revision is returned to the previous page by popping this one, not by opening a
			// new page.
			await TeamNavigationService.Pop(navParams);
		}
	}
}
