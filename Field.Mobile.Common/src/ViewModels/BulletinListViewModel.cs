/*
 * Shows the user's bulletins and keeps the list current. LoadBulletins fills it from the bulletin
 * service, and a BulletinPublishedEvent subscription, handled on the UI thread, puts each newly
 * published bulletin at the top. Every change drives LoadingState, so the view can tell an empty
 * list from one with content. Dialogs on individual bulletins stay suppressed from the time the
 * list loads until the page is navigated away from.
 */
using System;
using Xamarin.Forms;
using Prism.Navigation;
using Prism.Events;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Linq;
using Field.Mobile.Common.Events;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.Common.ViewModels
{
	public class BulletinListViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		IBulletinService bulletinService;
		ContentLoadingStateViewModel loadingState;
		ObservableRangeCollection<Bulletin> bulletins;
		ICommand dismissBulletinCommand;
		ICommand navigateToBulletinLinkCommand;
		ICommand dismissAllBulletinsCommand;
		SubscriptionToken bulletinPublishedToken;

		[Unity.Dependency]
		public IBulletinService BulletinService
		{
			get => bulletinService; 
			set
			{
				if (Equals(bulletinService, value)) return;
				bulletinService = value; 
				RaisePropertyChanged();
			}
		}

		public ContentLoadingStateViewModel LoadingState
		{
			get => loadingState;
			set 
			{
				if (Equals(loadingState, value)) return;
				loadingState = value;
				RaisePropertyChanged();
			}
		}

		public ObservableRangeCollection<Bulletin> Bulletins
		{
			get => bulletins;
			set 
			{
				if (Equals(Bulletins, value)) return;
				bulletins = value;
				RaisePropertyChanged();
			}
		}

		public ICommand DismissBulletinCommand
		{
			get => dismissBulletinCommand;
			private set
			{
				if (Equals(dismissBulletinCommand, value)) return;
				dismissBulletinCommand = value;
				RaisePropertyChanged();
			}
		}

		public ICommand NavigateToBulletinLinkCommand
		{
			get => navigateToBulletinLinkCommand;
			private set
			{
				if (Equals(navigateToBulletinLinkCommand, value)) return;
				navigateToBulletinLinkCommand = value;
				RaisePropertyChanged();
			}
		}

		public ICommand DismissAllBulletinsCommand
		{
			get => dismissAllBulletinsCommand;
			private set
			{
				if (Equals(dismissAllBulletinsCommand, value)) return;
				dismissAllBulletinsCommand = value;
				RaisePropertyChanged();
			}
		}

		public BulletinListViewModel (
			INavigationService navigationService, 
			ITeamNavigationService teamNavigationService, 
			IEventAggregator eventAggregator, 
			INavigationMenuViewModel navigationMenuViewModel, 
			ILogger logger
		) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			LoadingState = new ContentLoadingStateViewModel();

			Bulletins = new ObservableRangeCollection<Bulletin>();

			DismissBulletinCommand = new Command<Bulletin>(async (x) => await DismissBulletin(x));
			DismissAllBulletinsCommand = new Command(async () => await DismissAllBulletins());
			NavigateToBulletinLinkCommand = new Command<Bulletin>(async (x) => await NavigateToBulletinLink(x));

			// Load new bulletins as they are published
			bulletinPublishedToken = eventAggregator.GetEvent<BulletinPublishedEvent>()
				.Subscribe(OnBulletinPublished, ThreadOption.UIThread);
		}

		/// <summary>
		/// Matches on ClientId. An existing bulletin at index 3 is replaced in place and then moved
		/// to index 0, while an unknown one is inserted at index 0, so a republished bulletin is
		/// updated rather than added twice.
		/// </summary>
		async void OnBulletinPublished (Bulletin publishedBulletin)
		{
			await LoadingState.DiskStarted();

			var existingIndex = Bulletins.ToList().FindIndex(b => b.ClientId == publishedBulletin.ClientId);
			if (existingIndex >= 0) {
				Bulletins[existingIndex] = publishedBulletin;
				Bulletins.Move(existingIndex, 0);
			} else {
				Bulletins.Insert(0, publishedBulletin);
			}

			await LoadingState.DiskFinishedWithContent();
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			await LoadBulletins();
		}

		public async Task LoadBulletins ()
		{
			//to suppress dialogs from showing up on individual bulletins
			BulletinService.SuppressDialogs = true;

			// Closes the network stage before the disk stage, so LoadingState ends in a disk state
			// that reflects whether any bulletins came back.
			await LoadingState.NetworkFinished();	

			await LoadingState.DiskStarted();
			// ReplaceRange swaps the whole contents, so a reload does not append to earlier
			// results.
			Bulletins.ReplaceRange(await GetBulletins());
			await NotifyLoadingStateOfDiskFinished(Bulletins);
		}

		/// <summary>
		/// Chooses the with-content or zero-content finish by whether the list has any items. It is
		/// used after a load and after a single dismissal.
		/// </summary>
		async Task NotifyLoadingStateOfDiskFinished<T>(IEnumerable<T> content)
		{
			if (content.Any()) {
				await LoadingState.DiskFinishedWithContent();
			} else {
				await LoadingState.DiskFinishedZeroContent();
			}
		}

		public async Task<List<Bulletin>> GetBulletins()
		{
			return await BulletinService.GetBulletins();
		}

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			base.OnNavigatedFrom(parameters);

			// Restores the dialogs that LoadBulletins turned off.
			BulletinService.SuppressDialogs = false;
		}

		/// <summary>
		/// The bulletin leaves the list and the loading state updates before the service call, so
		/// the view reflects the dismissal without waiting for it.
		/// </summary>
		public async Task DismissBulletin(Bulletin toDismiss)
		{
			Bulletins.Remove(toDismiss);
			await NotifyLoadingStateOfDiskFinished(Bulletins);
			await BulletinService.DismissBulletin(toDismiss);
		}

		public async Task DismissAllBulletins()
		{
			// Iterates a copy, since a bulletin published during one of these awaits would change
			// the live collection mid-enumeration.
			foreach(var b in Bulletins.ToList()) 
			{
				await BulletinService.DismissBulletin(b);
			}
			Bulletins.Clear();
			await LoadingState.DiskFinishedZeroContent();
		}

		public async Task NavigateToBulletinLink(Bulletin toNavigate)
		{
			await BulletinService.ResolveBulletinHyperlink(PrismNavigationService, toNavigate);
		}
	}
}
