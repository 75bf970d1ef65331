/*
 * Abstract base for screens that edit one sub-item of a change order and then return to the
 * previous page. Unity fills the project and change-order services through the [Dependency]
 * properties. The constructor wires SaveCommand to run the overridable Save and then pop the page,
 * and GoBackOrCancelCommand to pop without saving. Derived classes override Save to persist their
 * data, and must set _projectIdentifier before calling OpenLookupSelection, which pushes a lookup
 * picker for that project.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public abstract class BasePCOSubItemViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        IProjectService projectService;
        [Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                // Each setter skips reassignment of an equal value, so PropertyChanged fires only
                // when the service actually changes.
                if (Equals(projectService, value))
                    return;

                projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        IPCOService pcoService;
        [Dependency]
        public IPCOService PCOService
        {
            get => pcoService;
            set
            {
                if (Equals(pcoService, value))
                    return;

                pcoService = value;
                RaisePropertyChanged(nameof(PCOService));
            }
        }

        /// <summary>
        /// Nothing in this class assigns it; it is only read by OpenLookupSelection, so a subclass
        /// that never sets it pushes the lookup with the default value.
        /// </summary>
        protected ProjectIdentifier _projectIdentifier;

        ICommand saveCommand;
        public ICommand SaveCommand
        {
            get => saveCommand;
            set
            {
                if (Equals(saveCommand, value))
                    return;

                saveCommand = value;
                RaisePropertyChanged(nameof(SaveCommand));
            }
        }

        ICommand goBackOrCancelCommand;
        public ICommand GoBackOrCancelCommand
        {
            get => goBackOrCancelCommand;
            set
            {
                if (Equals(goBackOrCancelCommand, value))
                    return;

                goBackOrCancelCommand = value;
                RaisePropertyChanged(nameof(GoBackOrCancelCommand));
            }
        }

        public BasePCOSubItemViewModel(INavigationService navigationService, 
                                       IChangeMgmtNavigationService teamNavigationService, 
                                       IEventAggregator eventAggregator, 
                                       INavigationMenuViewModel navigationMenuViewModel, 
                                       ILogger logger) 
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Both commands are built once here, so a subclass changes their behaviour by
            // overriding GoBackOrCancel or Save rather than replacing the commands.
            GoBackOrCancelCommand = new Command(async () => await GoBackOrCancel());
            SaveCommand = new Command(async () => await SaveAndPop());
        }
        
        protected virtual async Task GoBackOrCancel()
        {
            await TeamNavigationService.Pop(null, true);
        }

        /// <summary>
        /// The default does nothing, so SaveCommand on a subclass that does not override this only
        /// pops the page.
        /// </summary>
        protected virtual async Task Save() { }

        protected async Task OpenLookupSelection(string backNavParamKey, ChangeLookupTypes type, params string[] additionalIds)
        {
            // The back-navigation key, lookup type and any extra ids are forwarded unchanged
            // alongside the stored project identifier.
            await TeamNavigationService.PushPCOLookupSelection(_projectIdentifier, backNavParamKey, type, additionalIds);
        }

        async Task SaveAndPop()
        {
            // Save is awaited before popping, so the page stays open until saving finishes, and an
            // exception from Save skips the pop.
            await Save();
            await TeamNavigationService.Pop(null, true);
        }
    }
}
