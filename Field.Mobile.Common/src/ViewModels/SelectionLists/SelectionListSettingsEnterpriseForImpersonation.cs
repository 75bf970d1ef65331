/*
 * Builds the enterprise picker used for impersonating a user. Each time the list is built, rows
 * are fetched from the impersonation service and labelled by enterprise name. Search filters on
 * that name, and a restored selection is read back as a list of enterprises. The pick is returned
 * under NavParams.EnterpriseId, not under a create/edit key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The enterprise list of impersonating a user: every enterprise the impersonation service
    /// offers; the pick goes back as "EnterpriseId".
    /// </summary>
    public class SelectionListSettingsEnterpriseForImpersonation : BaseSelectionListSettings, ISelectionListSettings
    {
        /// <summary>
        /// This is the only source of rows. GetItemSourceAsync calls it on every build, and nothing
        /// is cached here.
        /// </summary>
        private readonly IUserImpersonationService _impersonationService;

        public SelectionListSettingsEnterpriseForImpersonation(IUserImpersonationService impersonationService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _impersonationService = impersonationService;
        }

        public SelectionListType SelectionListType => SelectionListType.EnterpriseForImpersonation;
        public bool IsGrouped => false;
        public string SelectedParamForBack => NavParams.EnterpriseId;
        public string EditListTitle => Field.Strings.FieldLocalization.Enterprise;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// A null Name counts as an empty string, so such an enterprise matches only an empty
        /// search. Objects that are not Enterprise always pass.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Enterprise enterprise) || (enterprise.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // With CancellationToken.None the fetch cannot be cancelled from here, even if the
            // list closes first.
            var enterprises = await _impersonationService.GetAllEnterprises(CancellationToken.None);
            // A null result becomes an empty list, so the picker shows no rows instead of
            // throwing.
            return (enterprises ?? new List<Enterprise>()).Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<Enterprise>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
