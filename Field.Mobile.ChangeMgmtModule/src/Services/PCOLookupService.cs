/*
 * Keeps the device's local change-order lookup tables in step with the server and serves reads
 * from those tables. Each type-specific Pull method builds a project-scoped URI and GETs a list of
 * DTOs through RestService. It maps each DTO to a local model stamped with the project's
 * enterprise and project ids, plus any parent id used in the URL. It then reads the matching local
 * rows, hands both lists to that repository's SimpleMergePerformant, logs the returned message and
 * publishes PCOLookupSyncSuccessfulEvent. PullLookupByType routes a ChangeLookupTypes value to one
 * of these methods, taking parent ids from its additionalIds array; cost types need a phase code,
 * purchase orders and subcontracts a vendor id, and their items a parent id plus a phase cost type
 * id. The Read methods query only the local repositories and turn any exception into an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.ChangeManagement.Lookups;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    /// <summary>
    /// Holds no state of its own beyond the injected services, so concurrent pulls of different
    /// lookup types share nothing here except the repositories they call.
    /// </summary>
    public class PCOLookupService : IPCOLookupService
    {
        #region Injected

        /// <summary>
        /// Unity fills these [Dependency] properties after construction, so an instance created
        /// with new rather than resolved from the container has them all null. This repository
        /// holds the shared PCOLookup rows that are told apart by ChangeLookupTypes: Type,
        /// Contract, ScheduleOfValue, Status, UnitOfMeasure and Vendor. Phase, cost type, add-on,
        /// purchase order, subcontract and their item lookups each use one of the dedicated
        /// repositories below.
        /// </summary>
        [Dependency] public IPCOLookupRepository PCOLookupRepository { get; set; }
        [Dependency] public IPCOLookupPhaseRepository PCOLookupPhaseRepository { get; set; }
        [Dependency] public IPCOLookupCostTypeRepository PCOLookupCostTypeRepository { get; set; }
        [Dependency] public IPCOLookupAddOnRepository PCOLookupAddOnRepository { get; set; }
        [Dependency] public IPCOLookupPurchaseOrderRepository PCOLookupPurchaseOrderRepository { get; set; }
        [Dependency] public IPCOLookupPurchaseOrderItemRepository PCOLookupPurchaseOrderItemRepository { get; set; }
        [Dependency] public IPCOLookupSubcontractRepository PCOLookupSubcontractRepository { get; set; }
        [Dependency] public IPCOLookupSubcontractItemRepository PCOLookupSubcontractItemRepository { get; set; }
        /// <summary>
        /// Used by every Pull method for a single GET per call; the generic argument decides which
        /// DTO list the response body is read as.
        /// </summary>
        [Dependency] public IRestService RestService { get; set; }
        [Dependency] public ILogger Logger { get; set; }
        /// <summary>
        /// Used only to publish PCOLookupSyncSuccessfulEvent, with no payload, after a merge
        /// finishes.
        /// </summary>
        [Dependency] public IEventAggregator EventAggregator { get; set; }

        #endregion

        #region Private
        /// <summary>
        /// The identifier is cast to ProjectIdentifier, so any other object throws
        /// InvalidCastException. Every caller in this class passes a ProjectIdentifier and a
        /// relative endpoint starting with "change/Lookup/".
        /// </summary>
        protected string GetRequestUri(object identifier, string endpoint) => RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, endpoint);
        #endregion
        #region Interface

        /// <summary>
        ///     Pulls a particular lookup type for the project
        /// </summary>
        /// <param name="projectIdentifier">Project to pull lookup type for</param>
        /// <param name="type">lookup type</param>
        /// <param name="additionalIds">List of optional additional identifiers</param>
        /// <param name="token">cancellation token to cancel</param>
        public async Task PullLookupByType(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, string[] additionalIds, CancellationToken token = default)
        {
            // Types with no matching case fall through the switch and the method completes without
            // doing anything or logging.
            switch (type)
            {
                case ChangeLookupTypes.Type:
                    await PullTypeLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.Contract:
                    await PullContractLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.Phase:
                    await PullPhaseLookups(projectIdentifier, token);
                    break;
                // Cost types are scoped by phase, so the phase code is the first entry of
                // additionalIds. A null array gives a null code, which the called method rejects
                // with a log line.
                case ChangeLookupTypes.CostType:
                    await PullCostTypeLookupsForPhase(projectIdentifier, additionalIds?.FirstOrDefault(), token);
                    break;
                case ChangeLookupTypes.ScheduleOfValue:
                    await PullScheduleOfValueLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.Status:
                    await PullStatusLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.UnitOfMeasure:
                    await PullUnitOfMeasureLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.AddOn:
                    await PullAddOnLookups(projectIdentifier, token);
                    break;
                case ChangeLookupTypes.Vendor:
                    await PullVendorLookups(projectIdentifier, token);
                    break;
                // The vendor id string is the first entry. Parsing happens in the called method,
                // so a missing or malformed value is only logged there.
                case ChangeLookupTypes.PurchaseOrder:
                    await PullPurchaseOrderLookupsForVendor(projectIdentifier, additionalIds?.FirstOrDefault(), token);
                    break;
                // Takes two ids: the first entry is the purchase order id and the last is the
                // phase cost type id. With a one-element array such as ["x"], FirstOrDefault and
                // LastOrDefault both return "x", so the same string is parsed for both.
                case ChangeLookupTypes.PurchaseOrderItem:
                    await PullPurchaseOrderItemLookupsForPO(projectIdentifier, additionalIds?.FirstOrDefault(), additionalIds?.LastOrDefault(), token);
                    break;
                case ChangeLookupTypes.Subcontract:
                    // Same layout as the purchase order case: the first entry is the vendor id.
                    await PullSubcontractLookupsForVendor(projectIdentifier, additionalIds?.FirstOrDefault(), token);
                    break;
                // Mirrors the purchase order item case: the first entry is the subcontract id and
                // the last is the phase cost type id.
                case ChangeLookupTypes.SubcontractItem:
                    await PullSubcontractItemLookupsForSL(projectIdentifier, additionalIds?.FirstOrDefault(), additionalIds?.LastOrDefault(), token);
                    break;
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Unit Of Measures
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullUnitOfMeasureLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // The URI is built before the try block, so an exception from building it reaches the
            // caller instead of being logged.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/UnitOfMeasures");
            try
            {
                // Cancelling the token makes this await throw. The catch below only logs it, so
                // the returned task completes normally, not as cancelled.
                var response = await RestService.Get<MobileResponse<List<PcoLookupUnitOfMeasureDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                // A null response or a null Result skips the merge entirely, so local rows stay as
                // they were and no success event is published. An empty list is not null and still
                // goes through the merge.
                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO unit of measure fetch since exception was thrown");
                    return;
                }

                // The local side of the merge is limited to this project and the UnitOfMeasure
                // type, which keeps the shared PCOLookup rows of other types and projects out of
                // the comparison.
                var localUnitOfMeasures = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.UnitOfMeasure, token).ConfigureAwait(false);
                // The DTOs carry no project scope of their own, so each mapped row is stamped with
                // the enterprise and project ids. Without them the new rows would not match the
                // project query used for the local list.
                var remoteUnitOfMeasures = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                // Both lists are fully materialised (ToList) before the merge, and the merge's
                // returned message is what gets logged on success.
                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localUnitOfMeasures, remoteUnitOfMeasures, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                // Published only after the merge call returns, so subscribers that re-read the
                // repository see the merged rows.
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                // Only the message is logged; the stack trace and exception type are dropped, and
                // the caller cannot tell success from failure.
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Contracts
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullContractLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Same fetch, map, merge and publish flow as the unit of measure pull, against the
            // Contracts endpoint.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/Contracts");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupContractDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO contract lookup fetch since exception was thrown");
                    return;
                }

                // The local list is the Contract slice of the shared PCOLookup table for this
                // project.
                var localContractLookups = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.Contract, token).ConfigureAwait(false);
                var remoteContractLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localContractLookups, remoteContractLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Types
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullTypeLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Endpoint for change order type lookups; stored in the shared PCOLookup table under
            // ChangeLookupTypes.Type.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/Types");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupTypeDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCOs fetch since exception was thrown");
                    return;
                }

                // Only Type rows for this project are read, so the merge compares like with like.
                var localTypeLookups = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.Type, token).ConfigureAwait(false);
                var remoteTypeLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localTypeLookups, remoteTypeLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Phase
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullPhaseLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Phases have their own repository and model (PCOLookupPhase) rather than the shared
            // PCOLookup table.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/Phases");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupPhaseDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO phase lookup fetch since exception was thrown");
                    return;
                }

                // ReadByProject takes no lookup type, since the phase repository holds only
                // phases; the result is every phase row stored for this project.
                var localPhaseLookups = await PCOLookupPhaseRepository.ReadByProject(projectIdentifier, token).ConfigureAwait(false);
                var remotePhaseLookups = results.Select(x =>
                {
                    // Rows are mapped to PCOLookupPhase and stamped with enterprise and project
                    // ids, like the shared lookups.
                    var m = TeamMapper.Instance.Map<PCOLookupPhase>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupPhaseRepository.SimpleMergePerformant(localPhaseLookups, remotePhaseLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Schedule Of Values
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullScheduleOfValueLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Schedule of value lookups share the PCOLookup table and are scoped by
            // ChangeLookupTypes.ScheduleOfValue.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/ScheduleOfValues");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupScheduleOfValueDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO schedule of value lookup fetch since exception was thrown");
                    return;
                }

                // The same type value passed here must be the one the mapped rows end up with, or
                // the local and remote lists would describe different slices.
                var localScheduleOfValueLookups = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.ScheduleOfValue, token).ConfigureAwait(false);
                var remoteScheduleOfValueLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localScheduleOfValueLookups, remoteScheduleOfValueLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Statuses
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullStatusLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // The server endpoint is named StatusCodes, but the rows are stored and read under
            // ChangeLookupTypes.Status.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/StatusCodes");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupStatusDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO status lookup fetch since exception was thrown");
                    return;
                }

                // The local list holds this project's Status rows from the shared table.
                var localStatusLookups = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.Status, token).ConfigureAwait(false);
                var remoteStatusLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localStatusLookups, remoteStatusLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Add Ons
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullAddOnLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Add-ons use their own repository and PCOLookupAddOn model.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/AddOns");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupAddOnDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO add on lookup fetch since exception was thrown");
                    return;
                }

                // Reads every add-on row for this project from the dedicated add-on repository as
                // the local side of the merge.
                var localAddOnLookups = await PCOLookupAddOnRepository.ReadByProject(projectIdentifier, token).ConfigureAwait(false);
                var remoteAddOnLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookupAddOn>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupAddOnRepository.SimpleMergePerformant(localAddOnLookups, remoteAddOnLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Vendors
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullVendorLookups(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Vendors are project-wide lookups in the shared table; their ids are the parent ids
            // later passed to the purchase order and subcontract pulls.
            var requestUri = GetRequestUri(projectIdentifier, "change/Lookup/Vendors");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupVendorDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO vendor lookup fetch since exception was thrown");
                    return;
                }

                // Only Vendor rows for this project are compared against the server list.
                var localVendorLookups = await PCOLookupRepository.GetLookupsForProject(projectIdentifier, ChangeLookupTypes.Vendor, token).ConfigureAwait(false);
                var remoteVendorLookups = results.Select(x =>
                {
                    var m = TeamMapper.Instance.Map<PCOLookup>(x);
                    m.EnterpriseId = projectIdentifier.EnterpriseId;
                    m.ProjectId = projectIdentifier.ProjectId;

                    return m;
                }).ToList();

                var mergeMsg = await PCOLookupRepository.SimpleMergePerformant(localVendorLookups, remoteVendorLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Cost Types
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="phaseCode">Phase Code for Cost Type</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullCostTypeLookupsForPhase(ProjectIdentifier projectIdentifier, string phaseCode, CancellationToken token)
        {
            // A null, empty or whitespace-only phase code stops the pull before any request. Only
            // a log line is written and nothing is published.
            if (string.IsNullOrWhiteSpace(phaseCode))
            {
                Logger.Log("Phase Code required to pull Cost Types");

                return;
            }

            // The phase code goes into the URL path, so it is percent-encoded; for example "01
            // 100" becomes "01%20100" and a "/" becomes "%2F" instead of adding a path segment.
            var escapedPhaseCode = Uri.EscapeDataString(phaseCode);
            var requestUri = GetRequestUri(projectIdentifier, $"change/Lookup/Phases/{escapedPhaseCode}/CostTypes");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupCostTypeDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO cost type lookup fetch since exception was thrown");
                    return;
                }

                // The local side is limited to rows whose phase code matches, using the raw,
                // unescaped code, so a merge for one phase compares only that phase's cost types.
                var localCostTypeLookups = await PCOLookupCostTypeRepository.ReadByPhaseCode(projectIdentifier, phaseCode, token)
                                                                            .ConfigureAwait(false);
                var remoteCostTypeLookups = results.Select(x =>
                {
                    var c = TeamMapper.Instance.Map<PCOLookupCostType>(x);
                    c.EnterpriseId = projectIdentifier.EnterpriseId;
                    c.ProjectId = projectIdentifier.ProjectId;
                    // Code is set to the raw phase code after mapping, overwriting any value the
                    // mapper produced. This is what makes the new rows match the ReadByPhaseCode
                    // query above and the later ReadLookupCostTypeForPhase calls.
                    c.Code = phaseCode;

                    return c;
                }).ToList();

                // The merge works on one phase's slice; other phases' cost types are not in either
                // list passed here.
                var mergeMsg = await PCOLookupCostTypeRepository.SimpleMergePerformant(localCostTypeLookups, remoteCostTypeLookups, token)
                                                                .ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Purchase Orders
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="vendorIdString">VendorId to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullPurchaseOrderLookupsForVendor(ProjectIdentifier projectIdentifier, string vendorIdString, CancellationToken token)
        {
            // Guid.TryParse fails on null, empty or malformed strings, and then the pull ends with
            // a log line and no request.
            if (!Guid.TryParse(vendorIdString, out var vendorId))
            {
                Logger.Log("VendorId required to pull Purchase Orders");

                return;
            }

            // The parsed Guid is written in its default 36-character hyphenated lowercase form, so
            // the URL always carries a normalised id whatever format the caller's string used.
            var requestUri = GetRequestUri(projectIdentifier, $"change/Lookup/Vendors/{vendorId}/" + "PurchaseOrders");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupPurchaseOrderDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO purchase order lookup fetch since exception was thrown");
                    return;
                }

                // Local purchase orders are read for this vendor only, matching the vendor scope
                // of the request.
                var localPurchaseOrderLookups = await PCOLookupPurchaseOrderRepository.ReadByVendorId(projectIdentifier, vendorId, token)
                                                                                      .ConfigureAwait(false);
                var remotePurchaseOrderLookups = results.Select(x =>
                {
                    var c = TeamMapper.Instance.Map<PCOLookupPurchaseOrder>(x);
                    c.EnterpriseId = projectIdentifier.EnterpriseId;
                    c.ProjectId = projectIdentifier.ProjectId;
                    // VendorId is stamped from the parsed parameter rather than taken from the
                    // DTO, so every remote row lands in the vendor slice read above.
                    c.VendorId = vendorId;

                    return c;
                }).ToList();

                var mergeMsg = await PCOLookupPurchaseOrderRepository.SimpleMergePerformant(localPurchaseOrderLookups, remotePurchaseOrderLookups, token)
                                                                     .ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Purchase Order Items
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="purchaseOrderIdString">PurchaseOrderId to fetch from</param>
        /// <param name="phaseCostTypeIdString">PhaseCostTypeId to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullPurchaseOrderItemLookupsForPO(ProjectIdentifier projectIdentifier, string purchaseOrderIdString, string phaseCostTypeIdString,
                                                            CancellationToken token)
        {
            // Both ids must parse as Guids; the purchase order id is checked first, so when both
            // are invalid only this message is logged.
            if (!Guid.TryParse(purchaseOrderIdString, out var purchaseOrderId))
            {
                Logger.Log("PurchaseOrderId required to pull Purchase Order Items");

                return;
            }

            // The phase cost type id is the second key of the item scope, and the pull stops here
            // if it is missing or malformed.
            if (!Guid.TryParse(phaseCostTypeIdString, out var phaseCostTypeId))
            {
                Logger.Log("PhaseCostTypeId required to pull Purchase Order Items");

                return;
            }

            // The pieces join into
            // "change/Lookup/PurchaseOrders/{poId}/CostTypes/{phaseCostTypeId}/PurchaseOrderItems",
            // with both ids in their hyphenated Guid form.
            var requestUri = GetRequestUri(projectIdentifier, $"change/Lookup/PurchaseOrders/{purchaseOrderId}/" + $"CostTypes/{phaseCostTypeId}/" + "PurchaseOrderItems");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupPurchaseOrderItemDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO purchase order item lookup fetch since exception was thrown");
                    return;
                }

                // The local items are read by both keys, so the merge covers one purchase order
                // and one phase cost type pair.
                var localPurchaseOrderLookups = await PCOLookupPurchaseOrderItemRepository.ReadByPurchaseOrderId(projectIdentifier, purchaseOrderId, phaseCostTypeId, token)
                                                                                          .ConfigureAwait(false);
                var remotePurchaseOrderLookups = results.Select(x =>
                {
                    var c = TeamMapper.Instance.Map<PCOLookupPurchaseOrderItem>(x);
                    c.EnterpriseId = projectIdentifier.EnterpriseId;
                    c.ProjectId = projectIdentifier.ProjectId;
                    c.PurchaseOrderId = purchaseOrderId;
                    // Both parent keys are stamped onto every mapped item so the new rows fall
                    // inside the same two-key scope as the local list.
                    c.PhaseCostTypeId = phaseCostTypeId;

                    return c;
                }).ToList();

                var mergeMsg = await PCOLookupPurchaseOrderItemRepository.SimpleMergePerformant(localPurchaseOrderLookups, remotePurchaseOrderLookups, token)
                                                                         .ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Subcontracts
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="vendorIdString">VendorId to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullSubcontractLookupsForVendor(ProjectIdentifier projectIdentifier, string vendorIdString, CancellationToken token)
        {
            // Same vendor id rule as the purchase order pull: an unparseable value logs and
            // returns without a request.
            if (!Guid.TryParse(vendorIdString, out var vendorId))
            {
                Logger.Log("VendorId required to pull Subcontracts");

                return;
            }

            // Builds "change/Lookup/Vendors/{vendorId}/Subcontracts" from the parsed id.
            var requestUri = GetRequestUri(projectIdentifier, $"change/Lookup/Vendors/{vendorId}/" + "Subcontracts");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupSubcontractDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO subcontract lookup fetch since exception was thrown");
                    return;
                }

                // Local subcontracts are limited to this vendor, matching the request scope.
                var localSubcontractLookups = await PCOLookupSubcontractRepository.ReadByVendorId(projectIdentifier, vendorId, token)
                                                                                  .ConfigureAwait(false);
                var remoteSubcontractLookups = results.Select(x =>
                {
                    var c = TeamMapper.Instance.Map<PCOLookupSubcontract>(x);
                    c.EnterpriseId = projectIdentifier.EnterpriseId;
                    c.ProjectId = projectIdentifier.ProjectId;
                    // VendorId is taken from the parameter, so all mapped subcontracts belong to
                    // the vendor read above.
                    c.VendorId = vendorId;

                    return c;
                }).ToList();

                var mergeMsg = await PCOLookupSubcontractRepository.SimpleMergePerformant(localSubcontractLookups, remoteSubcontractLookups, token).ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Pulls Change Order Lookups for Subcontract Items
        /// </summary>
        /// <param name="projectIdentifier">Project to fetch from</param>
        /// <param name="subcontractIdString">SubcontractId to fetch from</param>
        /// <param name="phaseCostTypeIdString">PhaseCostTypeId to fetch from</param>
        /// <param name="token">Token for calling async operations</param>
        public async Task PullSubcontractItemLookupsForSL(ProjectIdentifier projectIdentifier, string subcontractIdString, string phaseCostTypeIdString, CancellationToken token)
        {
            // The subcontract id is validated first; an invalid value ends the pull with a log
            // line.
            if (!Guid.TryParse(subcontractIdString, out var subcontractId))
            {
                Logger.Log("SubcontractId required to pull Subcontract Items");

                return;
            }

            // The phase cost type id is required as the second key for subcontract items, like
            // purchase order items.
            if (!Guid.TryParse(phaseCostTypeIdString, out var phaseCostTypeId))
            {
                Logger.Log("PhaseCostTypeId required to pull Subcontract Items");

                return;
            }

            // The pieces join into
            // "change/Lookup/Subcontracts/{subcontractId}/CostTypes/{phaseCostTypeId}/SubcontractItems".
            var requestUri = GetRequestUri(projectIdentifier, $"change/Lookup/Subcontracts/{subcontractId}/" + $"CostTypes/{phaseCostTypeId}/" + "SubcontractItems");
            try
            {
                var response = await RestService.Get<MobileResponse<List<PcoLookupSubcontractItemDto>>>(
                                   requestUri,
                                   cancellationToken: token)
                               .ConfigureAwait(false);

                var results = response?.Result;
                if (results is null)
                {
                    Logger.Log("Not merging results from Project PCO subcontract item lookup fetch since exception was thrown");
                    return;
                }

                // Reads local items for one subcontract and phase cost type pair, the same scope
                // as the request.
                var localSubcontractLookups = await PCOLookupSubcontractItemRepository.ReadBySubcontractId(projectIdentifier, subcontractId, phaseCostTypeId, token)
                                                                                      .ConfigureAwait(false);
                var remoteSubcontractLookups = results.Select(x =>
                {
                    var c = TeamMapper.Instance.Map<PCOLookupSubcontractItem>(x);
                    c.EnterpriseId = projectIdentifier.EnterpriseId;
                    c.ProjectId = projectIdentifier.ProjectId;
                    c.SubcontractId = subcontractId;
                    // Both parent keys are stamped so the mapped items match the two-key local
                    // query.
                    c.PhaseCostTypeId = phaseCostTypeId;

                    return c;
                }).ToList();

                var mergeMsg = await PCOLookupSubcontractItemRepository.SimpleMergePerformant(localSubcontractLookups, remoteSubcontractLookups, token)
                                                                     .ConfigureAwait(false);
                Logger.Log(mergeMsg);
                EventAggregator.GetEvent<PCOLookupSyncSuccessfulEvent>().Publish();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        ///     Read All Lookups for Enterprise
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier holding the enterprise</param>
        /// <param name="type">Lookup type</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of lookups</returns>
        public async Task<List<PCOLookup>> ReadLookupsForEnterprise(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, CancellationToken token)
        {
            // The linked source follows the caller's token and is disposed by the using
            // declaration when the method returns.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                // An already-cancelled token throws here, before the repository call; the catch
                // below turns that into an empty list.
                linkedCts.Token.ThrowIfCancellationRequested();

                // Only EnterpriseId is passed, so the result spans every project of the enterprise
                // for the given lookup type; ProjectId is not used.
                var lookups =
                    await PCOLookupRepository.GetLookupsForEnterprise(projectIdentifier.EnterpriseId, type, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Any failure, including cancellation, returns an empty list, so callers see no
                // lookups rather than an error and cannot tell failure from an empty table.
                return new List<PCOLookup>();
            }
        }

        /// <summary>
        ///     Read All Lookups for Project
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="type">Lookup type</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of lookups</returns>
        public async Task<List<PCOLookup>> ReadLookupsForProject(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, CancellationToken token)
        {
            // The cancellation handling matches the enterprise read; only the query scope differs.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                // The query is filtered by both project and type on the shared PCOLookup table,
                // the same call the Pull methods use for their local side.
                var lookups =
                    await PCOLookupRepository.GetLookupsForProject(projectIdentifier, type, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Errors and cancellation both come back as an empty list.
                return new List<PCOLookup>();
            }
        }

        /// <summary>
        ///     Read All Lookup Phases for Project
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of phase lookups</returns>
        public async Task<List<PCOLookupPhase>> ReadLookupPhasesForProject(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Phases come from their own repository, so no lookup type argument is needed.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                // Returns whatever phase rows are stored locally for the project; no server
                // request is made.
                var lookups =
                    await PCOLookupPhaseRepository.ReadByProject(projectIdentifier, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Any exception yields an empty phase list.
                return new List<PCOLookupPhase>();
            }
        }

        /// <summary>
        ///     Read All Cost Type Lookups for a Phase
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="phaseCode">Phase Code for Cost Type</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of cost type lookups</returns>
        public async Task<List<PCOLookupCostType>> ReadLookupCostTypeForPhase(ProjectIdentifier projectIdentifier, string phaseCode, CancellationToken token)
        {
            // The phase code is passed through unescaped, matching the raw code stamped on cost
            // type rows when they were pulled.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                // Local query only; a phase whose cost types were never pulled returns whatever
                // the repository holds for that code.
                var lookups =
                    await PCOLookupCostTypeRepository.ReadByPhaseCode(projectIdentifier, phaseCode, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Failures and cancellation become an empty list.
                return new List<PCOLookupCostType>();
            }
        }

        /// <summary>
        ///     Read All Add Ons Lookups for Project
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of add on lookups</returns>
        public async Task<List<PCOLookupAddOn>> ReadLookupAddOnsForProject(ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // Reads add-ons from the dedicated repository for this project.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                // No request is sent; the data is only as current as the last add-on pull.
                var lookups =
                    await PCOLookupAddOnRepository.ReadByProject(projectIdentifier, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Any exception returns an empty add-on list.
                return new List<PCOLookupAddOn>();
            }
        }

        /// <summary>
        ///     Read All PurchaseOrder for a vendor
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="vendorIdString">Vendor Id</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of purchase order lookups</returns>
        public async Task<List<PCOLookupPurchaseOrder>> ReadLookupPurchaseOrderForVendor(ProjectIdentifier projectIdentifier, string vendorIdString,
                                                                                          CancellationToken token)
        {
            // The vendor id arrives as a string and is parsed inside the try before querying.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                Guid.TryParse(vendorIdString, out var vendorId);

                // Queries the local purchase order table by vendor, the same scope used when
                // purchase orders are pulled.
                var lookups =
                    await PCOLookupPurchaseOrderRepository.ReadByVendorId(projectIdentifier, vendorId, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Any failure yields an empty purchase order list.
                return new List<PCOLookupPurchaseOrder>();
            }
        }

        /// <summary>
        ///     Read All PurchaseOrderItem for a purchase order
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="purchaseOrderIdString">Purchase Order Id</param>
        /// <param name="phaseCostTypeIdString">Phase Cost Type Id</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of purchase order item lookups</returns>
        public async Task<List<PCOLookupPurchaseOrderItem>> ReadLookupPurchaseOrderItemForPO(ProjectIdentifier projectIdentifier, string purchaseOrderIdString,
                                                                                              string phaseCostTypeIdString, CancellationToken token)
        {
            // Both ids are parsed from strings, the same two keys used by the purchase order item
            // pull.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                Guid.TryParse(purchaseOrderIdString, out var purchaseOrderId);
                Guid.TryParse(phaseCostTypeIdString, out var phaseCostTypeId);

                // Local query by purchase order and phase cost type, the same two-key scope the
                // pull merged into.
                var lookups =
                    await PCOLookupPurchaseOrderItemRepository.ReadByPurchaseOrderId(projectIdentifier, purchaseOrderId, phaseCostTypeId, linkedCts.Token)
                                                              .ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Failures and cancellation return an empty item list.
                return new List<PCOLookupPurchaseOrderItem>();
            }
        }

        /// <summary>
        ///     Read All Subcontract Lookups for a vendor
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="vendorIdString">Vendor Id</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of subcontract lookups</returns>
        public async Task<List<PCOLookupSubcontract>> ReadLookupSubcontractForVendor(ProjectIdentifier projectIdentifier, string vendorIdString,
                                                                                      CancellationToken token)
        {
            // Vendor-scoped read of locally stored subcontracts.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                Guid.TryParse(vendorIdString, out var vendorId);

                // Uses the same vendor-id scope as PullSubcontractLookupsForVendor's local read.
                var lookups =
                    await PCOLookupSubcontractRepository.ReadByVendorId(projectIdentifier, vendorId, linkedCts.Token).ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Any exception returns an empty subcontract list.
                return new List<PCOLookupSubcontract>();
            }
        }

        /// <summary>
        ///     Read All SubcontractItem for a subcontract
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier of lookups</param>
        /// <param name="subcontractIdString">Subcontract Id</param>
        /// <param name="phaseCostTypeIdString">Phase Cost Type Id</param>
        /// <param name="token">Token for calling async operations</param>
        /// <returns>List of subcontract item lookups</returns>
        public async Task<List<PCOLookupSubcontractItem>> ReadLookupSubcontractItemForSL(ProjectIdentifier projectIdentifier, string subcontractIdString,
                                                                                          string phaseCostTypeIdString, CancellationToken token)
        {
            // Two-key read of subcontract items: subcontract id plus phase cost type id.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                Guid.TryParse(subcontractIdString, out var subcontractId);
                Guid.TryParse(phaseCostTypeIdString, out var phaseCostTypeId);

                // Matches the scope that PullSubcontractItemLookupsForSL reads and stamps when
                // merging.
                var lookups =
                    await PCOLookupSubcontractItemRepository.ReadBySubcontractId(projectIdentifier, subcontractId, phaseCostTypeId, linkedCts.Token)
                                                            .ConfigureAwait(false);

                return lookups;
            }
            catch
            {
                // Failures and cancellation return an empty subcontract item list.
                return new List<PCOLookupSubcontractItem>();
            }
        }

        #endregion Interface
    }
}
