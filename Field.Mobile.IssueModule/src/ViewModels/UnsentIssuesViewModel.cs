/*
 * Shows the issues the issue service reports as unsent and lets the user open, delete or dismiss
 * them. The list loads on Initialize and again on every post-state change event. Each load awaits
 * the service, then replaces the collection and the empty-text flag in one main-thread callback.
 * Deleting removes the issue and its related errors through the service and then reloads. The
 * issue service comes from Unity property injection, so it has to be set before any load runs.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Unity;

namespace Field.Mobile.IssueModule.ViewModels
{
    public class UnsentIssuesViewModel : BaseNavigationAwareViewModel<IIssueNavigationService>
    {
        private IIssueService _issueService;

        /// <summary>
        /// Unity sets this property after construction rather than through the constructor, so the
        /// constructor cannot use it.
        /// </summary>
        [Dependency]
        public IIssueService IssueService
        {
            get => _issueService;
            set => SetProperty(ref _issueService, value);
        }

        public ObservableCollection<Issue> UnsentIssueList { get; } = new ObservableCollection<Issue>();

        private bool _isEmptyListTextVisible = false;

        public bool IsEmptyListTextVisible
        {
            get => _isEmptyListTextVisible;
            private set => SetProperty(ref _isEmptyListTextVisible, value);
        }

        public string EmptyListText { get; } = FieldLocalization.Unsent_No_Items;
        public string EmptyListExplanation { get; } = FieldLocalization.Unsent_Explanation;
        private int _gridColumnByPlatform;
        public int GridColumnByPlatform
        {
            get => _gridColumnByPlatform;
            set => SetProperty(ref _gridColumnByPlatform, value);
        }

        private ICommand _openDetailsCommand;
        public ICommand OpenDetailsCommand => _openDetailsCommand ?? (_openDetailsCommand = new Command<Issue>(async (x) => await OnErrorIssueSelected(x)));
        private DelegateCommand _closeCommand;
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(async () => await CloseModal()));

        private DelegateCommand<Issue> _deleteCommand;
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand<Issue>(DeleteUnsentItem));

        public UnsentIssuesViewModel(INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService,
                            teamNavigationService,
                            eventAggregator,
                            navigationMenuViewModel,
                            logger)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            await GetIssueErrorList();
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Every post-state change triggers a full reload; the event payload is ignored.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => await GetIssueErrorList());
        }
        public override void Destroy()
        {
            base.Destroy();
            // Teardown empties the collection so the page no longer holds the loaded issues.
            UnsentIssueList.Clear();
        }

        private async void DeleteUnsentItem(Issue issue)
        {
            // The issue is deleted by its ClientId. The list is then cleared at once and rebuilt
            // from the service, so the row disappears before the reload finishes.
            await IssueService.DeleteIssueAndRelatedErrors(issue.ClientId);

            UnsentIssueList.Clear();
            await GetIssueErrorList();

        }

        private async Task CloseModal()
        {
            await TeamNavigationService.Pop();
        }

        private async Task GetIssueErrorList()
        {
            Debug.WriteLine("Getting issues with a send error");
            // The service call is awaited before any UI change, so the collection is only touched
            // inside the main-thread callback below.
            List<Issue> results = await IssueService.GetUnsentIssues();

            Device.BeginInvokeOnMainThread(() =>
           {
               // Clearing in the same callback makes each load replace the contents instead of
               // appending to them.
               UnsentIssueList.Clear();
               results?.ForEach(x => UnsentIssueList.Add(x));
               // A null result leaves the list empty. For example, three unsent issues set the
               // flag to false, and none set it to true.
               IsEmptyListTextVisible = !UnsentIssueList.Any();
           });
        }

        private async Task OnErrorIssueSelected(Issue issueCell)
        {
            // A null tapped item is ignored, so no navigation happens.
            if (issueCell == null)
                return;

            // The issue opens in the create/edit flow in Edit mode, and its identifier is built
            // from the issue itself.
            await TeamNavigationService.PushCreateEdit(new ProjectItemIdentifier(issueCell), CreateEditMode.Edit);

        }

    }
}
