/*
 * Extends the team navigation contract with page pushes for change management. Callers name the
 * target with a project identifier or a project item identifier. The item cost, markup and add-on
 * pages take a control view model instead. Every push returns a Task for the caller to await.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    public interface IChangeMgmtNavigationService : ITeamNavigationService
    {
        Task ResetToProjectChangMgmtList(ProjectIdentifier projectIdentifier, bool resetToRoot = true);
        Task PushPCOFilters(ProjectIdentifier projectIdentifier);
        Task PushPCOCreate(ProjectIdentifier projectIdentifier);
        Task PushPCOEdit(ProjectItemIdentifier projectItemIdentifier);
        Task PushPCOLineItemCreateEdit(ProjectItemIdentifier projectItemIdentifier, System.Guid? pcoItemId = null); //create by default
        /// <summary>
        /// additionalIds is a params array, so callers may pass zero or more extra ids after the
        /// lookup type.
        /// </summary>
        Task PushPCOLookupSelection(ProjectIdentifier projectIdentifier, string returnNavParamKey, ChangeLookupTypes type, params string[] additionalIds);
        Task PushPCOStatusSelection(ProjectIdentifier projectIdentifier, List<string> pcoStatusList);
        Task PushPCOTypesSelection(ProjectIdentifier projectIdentifier, List<string> pcoTypeList);
        Task PushPCODetailPage(ProjectItemIdentifier projectIdentifier);
        Task PushPCOItemMarkupPage(PCOMarkupViewModel vm);
        Task PushPCOItemCostPage(PCOCostViewModel vm);
        Task PushPCOItemAddOnPage(PCOAddOnViewModel vm);
        /// <summary>
        /// The add pages take the parent item plus a current count, while the edit and update pages
        /// take the existing entity.
        /// </summary>
        Task PushAddCostPage(PCOItem item, int costCount, ProjectIdentifier projectIdentifier);
        Task PushEditCostPage(PCOCost item, ProjectIdentifier projectIdentifier);
        Task PushEditAddOnPage(PCOAddOn item, ProjectIdentifier projectIdentifier);
        Task PushUpdateMarkupPage(PCOMarkup item, ProjectIdentifier projectIdentifier);
        Task PushAddAddOnPage(PCOItem item, int addOnCount, ProjectIdentifier projectIdentifier);
    }
}
