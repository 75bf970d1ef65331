/*
 * Shows a project's bulletin as HTML. Initialize takes the project identifier from the navigation
 * parameters and loads the bulletin through the project service. A project sync event for the
 * Settings key loads it again, and the close command pops the page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectBulletinViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        #region Properties
        private IProjectService _projectService;
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        private string _bulletinHtml;
        public string BulletinHtml
        {
            get => _bulletinHtml;
            set
            {
                if (string.Equals(_bulletinHtml, value)) return;
                _bulletinHtml = value;
                RaisePropertyChanged(nameof(BulletinHtml));
            }
        }

        /// <summary>
        /// Set in Initialize and read by every bulletin load, including reloads triggered by sync
        /// events.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;

        private ICommand _closeCommand;
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(GoBack));
        #endregion

        #region Constructor
        /// <inheritdoc />
        public ProjectBulletinViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }
        #endregion

        #region Methods
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            
            // Initialize is async void, so base navigation does not wait for the bulletin; the
            // page can appear with BulletinHtml still null until the load finishes.
            await SetBulletinHtml().ConfigureAwait(false);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(
                async x => await OnProjectUpdated(x).ConfigureAwait(false));
        }

        private async Task SetBulletinHtml()
        {
            // ConfigureAwait(false) lets the continuation run off the UI thread, so the bound
            // property is assigned through BeginInvokeOnMainThread below.
            var bulletin = await ProjectService.GetProjectBulletinHtml(_projectIdentifier.ProjectId).ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() =>
            {
                BulletinHtml = bulletin;
            });
        }


        private async Task OnProjectUpdated(ProjectSyncKey key)
        {
            // Other ProjectSyncKey values leave the bulletin on screen unchanged.
            if (key == ProjectSyncKey.Settings)
            {
                await SetBulletinHtml().ConfigureAwait(false);
            }
        }


        private async void GoBack()
        {
            // Pops with no parameters, so the previous page receives nothing back from this one;
            // the true flag matches how the other view models here call Pop.
            await TeamNavigationService.Pop(null, true);
        }
        #endregion
    }
}
