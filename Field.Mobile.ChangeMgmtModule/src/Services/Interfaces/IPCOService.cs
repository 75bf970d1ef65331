/*
 * Declares the service contract for PCO records. It builds the view model and reads a PCO with its
 * items, costs, add-ons, markups and totals. It also creates, updates, reorders and removes them,
 * and handles comments and history. Records are fetched either by id or by client id, and both are
 * Guids. Creating and removing the PCO itself go through a PCOView, while updating it takes the
 * PCO together with its view. Most methods default the CancellationToken; BuildPCOViewModel and
 * CalculateAddOn are the exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    public interface IPCOService
    {
        /// <summary>
        /// The caller supplies the navigation service along with the item identifier, and the token
        /// has no default here.
        /// </summary>
        Task<PCOViewModel> BuildPCOViewModel(ProjectItemIdentifier itemIdentifier, IChangeMgmtNavigationService navService, CancellationToken token);
        #region Properties

        /// <summary>
        /// Synchronous and void, so whatever it computes can be seen only through the add-on, costs
        /// and markups passed in, or through other state.
        /// </summary>
        void CalculateAddOn(PCOAddOn addOn, List<PCOCost> costs, List<PCOMarkup> markups);

        /// <summary>
        /// Decides from the source string alone, with no project, token or Task.
        /// </summary>
        bool IsManagedByTeam(string pcoSource);

        /// <summary>
        /// Takes a plain int project id, unlike the ProjectIdentifier used by the create and update
        /// methods.
        /// </summary>
        Task<bool> IsStandalone(int projectId, CancellationToken token = default(CancellationToken));

        Task<PCOProjectSettings>
            GetPCOProjectSettings(int projectId, CancellationToken token = default(CancellationToken));

        #endregion

        #region PCO

        /// <summary>
        /// GetPCO resolves from a project item identifier, while GetPCOById and GetPCOByClientId
        /// take Guids. The id and the client id are separate keys, so passing one where the other
        /// is expected still compiles.
        /// </summary>
        Task<PCO> GetPCO(ProjectItemIdentifier itemIdentifier, CancellationToken token = default(CancellationToken));

        Task<PCO> GetPCOById(Guid pcoId, CancellationToken token = default(CancellationToken));

        Task<PCO> GetPCOByClientId(Guid clientId, CancellationToken token = default(CancellationToken));

        Task<PCOItem> GetPCOItem(Guid id, CancellationToken token = default(CancellationToken));

        Task<PCOView> GetPCOViewByClientId(Guid clientId, CancellationToken token = default(CancellationToken));

        Task<PCOCost> GetCostById(Guid costId, CancellationToken token = default(CancellationToken));

        Task<PCOAddOn> GetAddOnById(Guid addOnId, CancellationToken token = default(CancellationToken));

        Task<PCOMarkup> GetMarkupById(Guid markupId, CancellationToken token = default(CancellationToken));

        Task<PCOTotal> GetTotalByPCOId(Guid pcoId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Identifies the PCO by client id rather than id, and reports its outcome as a bool.
        /// </summary>
        Task<bool> TransferToERP(ProjectIdentifier projectIdentifier, Guid pcoClientId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// The PCO is created from a PCOView, while items, costs and add-ons are created from their
        /// own model types.
        /// </summary>
        Task CreatePCO(PCOView pco, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task CreatePCOItem(PCOItem pcoItem, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task CreatePCOCost(PCOCost pcoCost, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task CreatePCOAddOn(PCOAddOn pcoAddOn, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Takes both the PCO and its PCOView along with the project.
        /// </summary>
        Task UpdatePCO(PCO pco, PCOView pcoView, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task UpdatePCOItem(PCOItem pcoItem, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Receives the previous cost next to the new one, so both values are available to the
        /// update. UpdatePCOAddOn follows the same pattern, but UpdatePCOMarkup takes no old copy.
        /// </summary>
        Task UpdatePCOCost(PCOCost pcoCost, PCOCost oldPCOCost, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task UpdatePCOAddOn(PCOAddOn pcoAddOn, PCOAddOn oldPCOAddOn, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        Task UpdatePCOMarkup(PCOMarkup pcoMarkup, ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Each pair links an int to the Guid of an add-on under the item given by itemId.
        /// UpdatePCOCostOrder and UpdatePCOMarkupOrder take the same shape.
        /// </summary>
        Task UpdatePCOAddOnOrder(List<KeyValuePair<int, Guid>> pcoAddOnPairs, Guid itemId, CancellationToken token = default(CancellationToken));

        Task UpdatePCOCostOrder(List<KeyValuePair<int, Guid>> pcoCostPairs, Guid itemId, CancellationToken token = default(CancellationToken));

        Task UpdatePCOMarkupOrder(List<KeyValuePair<int, Guid>> pcoMarkupPairs, Guid itemId, CancellationToken token = default(CancellationToken));


        /// <summary>
        /// The PCO is removed through its PCOView, whereas the child remove methods take the record
        /// itself.
        /// </summary>
        Task RemovePCO(PCOView pcoView, CancellationToken token = default(CancellationToken));

        Task RemovePCOItem(PCOItem pcoItem, CancellationToken token = default(CancellationToken));

        Task RemovePCOCost(PCOCost pcoCost, CancellationToken token = default(CancellationToken));

        Task RemovePCOAddOn(PCOAddOn pcoAddOn, CancellationToken token = default(CancellationToken));

        #endregion

        #region Comments

        /// <summary>
        /// Comments are listed by PCO id but removed by client id.
        /// </summary>
        Task<List<PCOComment>> GetComments(Guid pcoId, CancellationToken token = default(CancellationToken));

        Task<PCOComment> GeCommentById(Guid commentId, CancellationToken token = default(CancellationToken));

        Task CreateComment(PCOComment comment, CancellationToken token = default(CancellationToken));

        Task UpdateComment(PCOComment comment, CancellationToken token = default(CancellationToken));

        Task RemoveComment(Guid clientId, CancellationToken token = default(CancellationToken));

        #endregion

        #region History

        /// <summary>
        /// GetHistory needs only the PCO id and returns records. PullHistory also needs the
        /// ProjectIdentifier and returns no data.
        /// </summary>
        Task<List<PCOHistory>> GetHistory(Guid pcoId, CancellationToken token = default(CancellationToken));

        Task PullHistory(ProjectIdentifier projectIdentifier, Guid pcoId, CancellationToken token = default(CancellationToken));

        #endregion
    }
}
