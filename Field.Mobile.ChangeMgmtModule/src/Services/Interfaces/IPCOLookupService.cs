/*
 * Declares the contract for change lookup data of a project. Read methods return lists of lookup
 * records. Pull methods return only a Task, so they hand no data back to the caller. Several Read
 * methods have a Pull method with the same filter arguments, such as a phase code, a vendor id, or
 * a purchase order or subcontract id plus a phase cost type id. Every method takes a
 * ProjectIdentifier and a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    /// <summary>
    /// Vendor, purchase order, subcontract and phase cost type ids all cross this interface as
    /// strings, not typed identifiers.
    /// </summary>
    public interface IPCOLookupService
    {
        /// <summary>
        /// Has the same parameter list as ReadLookupsForProject, so the compiler cannot catch one
        /// being called in place of the other.
        /// </summary>
        Task<List<PCOLookup>> ReadLookupsForEnterprise(ProjectIdentifier projectIdentifier, ChangeLookupTypes type,
            CancellationToken token);

        Task<List<PCOLookup>> ReadLookupsForProject(ProjectIdentifier projectIdentifier, ChangeLookupTypes type,
            CancellationToken token);

        Task<List<PCOLookupPhase>> ReadLookupPhasesForProject(ProjectIdentifier projectIdentifier,
            CancellationToken token);

        /// <summary>
        /// Takes a phase code, the same argument PullCostTypeLookupsForPhase takes.
        /// </summary>
        Task<List<PCOLookupCostType>> ReadLookupCostTypeForPhase(ProjectIdentifier projectIdentifier,
            string phaseCode, CancellationToken token);

        Task<List<PCOLookupAddOn>> ReadLookupAddOnsForProject(ProjectIdentifier projectIdentifier,
            CancellationToken token);

        Task<List<PCOLookupPurchaseOrder>> ReadLookupPurchaseOrderForVendor(ProjectIdentifier projectIdentifier,
            string vendorIdString, CancellationToken token);

        /// <summary>
        /// Needs both a purchase order id and a phase cost type id, matching
        /// PullPurchaseOrderItemLookupsForPO argument for argument.
        /// </summary>
        Task<List<PCOLookupPurchaseOrderItem>> ReadLookupPurchaseOrderItemForPO(ProjectIdentifier projectIdentifier,
            string purchaseOrderIdString, string phaseCostTypeIdString, CancellationToken token);

        Task<List<PCOLookupSubcontract>> ReadLookupSubcontractForVendor(ProjectIdentifier projectIdentifier,
            string vendorIdString, CancellationToken token);

        /// <summary>
        /// Mirrors the purchase order item read: it takes a subcontract id and a phase cost type
        /// id, matching PullSubcontractItemLookupsForSL.
        /// </summary>
        Task<List<PCOLookupSubcontractItem>> ReadLookupSubcontractItemForSL(ProjectIdentifier projectIdentifier,
            string subcontractIdString, string phaseCostTypeIdString, CancellationToken token);

        /// <summary>
        /// This is the only method here whose token has a default, and the only Pull method keyed
        /// by ChangeLookupTypes. additionalIds carries extra string ids alongside the type.
        /// </summary>
        Task PullLookupByType(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, string[] additionalIds,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// These Pull methods take only the project and a token. The later Pull methods also take a
        /// phase code or a vendor, purchase order or subcontract id.
        /// </summary>
        Task PullUnitOfMeasureLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullContractLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullTypeLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullPhaseLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullScheduleOfValueLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullStatusLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullAddOnLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task PullVendorLookups(ProjectIdentifier projectIdentifier, CancellationToken token);

        /// <summary>
        /// The filtered Pull methods from here on take their filter values as strings, in the same
        /// order as the matching Read methods.
        /// </summary>
        Task PullCostTypeLookupsForPhase(ProjectIdentifier projectIdentifier, string phaseCode, CancellationToken token);

        Task PullPurchaseOrderLookupsForVendor(ProjectIdentifier projectIdentifier,
            string vendorIdString, CancellationToken token);

        Task PullPurchaseOrderItemLookupsForPO(ProjectIdentifier projectIdentifier, string purchaseOrderIdString,
            string phaseCostTypeIdString, CancellationToken token);

        Task PullSubcontractLookupsForVendor(ProjectIdentifier projectIdentifier,
            string vendorIdString, CancellationToken token);

        Task PullSubcontractItemLookupsForSL(ProjectIdentifier projectIdentifier, string subcontractIdString,
            string phaseCostTypeIdString, CancellationToken token);
    }
}
