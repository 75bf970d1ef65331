/*
 * Builds the rows of a record selection list. GetItemSourceAsync takes the project id from the
 * navigation parameters, gets the records from the subclass's GetRecordsAsync and wraps each one
 * in a row labelled by Name. SearchPredicate matches on that same Name. StateRestoreSelection
 * reads a saved selection back as a list of the same record type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// A flat, searchable list of one kind of the project's records (document types, status
    /// codes, organizations, spec sections, packages), each shown and searched by its name.
    /// Subclasses name the list, where the pick goes back and how the records are read.
    /// </summary>
    public abstract class ProjectRecordSelectionListSettings<TRecord> : BaseSelectionListSettings, ISelectionListSettings
    {
        protected IProjectService ProjectService { get; }

        protected ProjectRecordSelectionListSettings(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            ProjectService = projectService;
        }

        public abstract SelectionListType SelectionListType { get; }
        public bool IsGrouped => false;
        public abstract string SelectedParamForBack { get; }
        public abstract string EditListTitle { get; }
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// A row whose item is not a TRecord always matches. A null name counts as empty, and both
        /// sides are lowercased, so the name "Concrete" matches the search "CON".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is TRecord record) || (Name(record) ?? string.Empty).ToLower().Contains(search.ToLower());

        protected abstract Task<List<TRecord>> GetRecordsAsync(INavigationParameters parameters, int projectId);

        protected abstract string Name(TRecord record);

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            var records = await GetRecordsAsync(parameters, projectIdentifier.ProjectId);
            // showExpanded is not read here: each record becomes one plain row, and none of them
            // is an expander.
            return records.Select(x => new SelectableListItemViewModel(x, Name(x))).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // The key is the same one the contact list uses; the saved data is read back as a list
            // of TRecord.
            return stateRestoreService.GetSavedStateData<List<TRecord>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// Does nothing here, so no pull starts when the list opens; subclasses may override it.
        /// </summary>
        public virtual void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
