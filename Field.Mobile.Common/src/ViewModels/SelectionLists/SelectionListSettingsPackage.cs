using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The package list of a submittal form and of going back from creating a package: the
    /// project's packages, each shown by its number and description; the pick goes back as
    /// "SelectedPackage".
    /// </summary>
    public class SelectionListSettingsPackage : ProjectRecordSelectionListSettings<Package>
    {
        private readonly IPackageService _packageService;

        public SelectionListSettingsPackage(IPackageService packageService, IProjectService projectService, IEventAggregator eventAggregator) : base(projectService, eventAggregator)
        {
            _packageService = packageService;
        }

        public override SelectionListType SelectionListType => SelectionListType.Package;
        public override string SelectedParamForBack => CreateEditNavParams.SelectedPackage;
        public override string EditListTitle => "Package";

        protected override Task<List<Package>> GetRecordsAsync(INavigationParameters parameters, int projectId) => _packageService.GetProjectPackages(projectId);

        protected override string Name(Package record) => record.NumberAndDescription;

        /// <summary>
        /// The server holds the project's packages: their pull starts as the list opens, and the
        /// list is read again when it has merged them.
        /// </summary>
        public override void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
            EventAggregator.GetEvent<PackageSyncSuccessfulEvent>().Subscribe(OnPackagesPulled, ThreadOption.UIThread);
            syncManager.StartBackgroundPull<Package>(false, parameters.GetProjectIdentifierFromParams());
        }

        private void OnPackagesPulled(SubmittalSyncKey key) => UpdateListCommand?.Execute(null);

        public override void Destroy()
        {
            EventAggregator.GetEvent<PackageSyncSuccessfulEvent>().Unsubscribe(OnPackagesPulled);
            base.Destroy();
        }
    }
}
