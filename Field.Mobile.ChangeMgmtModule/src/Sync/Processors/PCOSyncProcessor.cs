/*
 * Keeps a project's PCO records in step with the server in both directions. Pull fetches the
 * project's PCO summary list into PCOView rows, then the project's PCO settings. PullItem fetches
 * one PCO in full: the PCO itself, its totals, its items with their markups, add-ons and costs,
 * and its attachments and comments, then its related records. Push takes the push lock and opens
 * one SignalR connection. It registers that connection id with the server, then sends pending
 * creates, updates of PCOs that have no SignalRMessageId, and deletes. After a successful create
 * it pulls that item back so the local view receives the server's data.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Attachments;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.Filters;
using Field.DTOs.ChangeManagement.ProjectSettings;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
	/// <summary>
	/// Uses the base processor's Repository (IPCOViewRepository) for summary views; the other
	/// repositories hold the full PCO and its child tables, and implementing IPullIndividualRecords
	/// lets callers refresh one PCO by ProjectItemIdentifier.
	/// </summary>
	public class PCOSyncProcessor : BaseSyncProcessor<IPCOViewRepository, PCOView>,
		IPCOSyncProcessor, IPullIndividualRecords<PCOView, ProjectItemIdentifier>
	{
		/// <summary>
		/// Unity property injection fills these after construction, so the processor must be
		/// resolved or built up through the container before any pull or push runs.
		/// </summary>
		[Dependency]
		public IPCORepository PCORepository { get; set; }

		[Dependency]
		public IPCOItemRepository PCOItemRepository { get; set; }

		[Dependency]
		public IPCOTotalRepository PCOTotalRepository { get; set; }

		[Dependency]
		public IPCOMarkupRepository PCOMarkupRepository { get; set; }

		[Dependency]
		public IPCOCostRepository PCOCostRepository { get; set; }

		[Dependency]
		public IPCOAddOnRepository PCOAddOnRepository { get; set; }

		[Dependency]
		public IPCOCommentRepository PCOCommentRepository { get; set; }

		[Dependency]
		public IAttachmentRepository AttachmentRepository { get; set; }

		[Dependency]
		public ITeamErrorRepository TeamErrorRepository { get; set; }

		[Dependency]
		public IChangeSignalRService ChangeSignalRService { get; set; }

		[Dependency]
		public IPCOProjectSettingsRepository PCOProjectSettingsRepository { get; set; }

		[Dependency]
		public IRelatedRecordRepository RelatedRecordRepository { get; set; }

		/// <summary>
		/// The identifier must be a ProjectIdentifier, since the cast throws on any other type. The
		/// view list is pulled before the settings, and an error in the list pull is caught inside
		/// PullPCOViewList, so the settings pull still runs.
		/// </summary>
		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			var projectIdentifier = (ProjectIdentifier)identifier;

			if (projectIdentifier.Equals(ProjectIdentifier.Empty))
			{
				Logger.Log($"[PCOSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
				return;
			}

			await PullPCOViewList(projectIdentifier,
								  userRequested,
								  token);

			await PullPCOProjectSettings(projectIdentifier,
										 userRequested,
										 token);
		}

		/// <summary>
		/// The same base URI serves the list POST, the per-item GET (with segments appended),
		/// comment fetches, and the sync-info key in PullPCOViewList.
		/// </summary>
		protected override string GetRequestUri(object identifier)
		{
			return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier,
												   "change/ChangeOrders");
		}

		/// <summary>
		/// Replaces the project's stored settings wholesale. A null result leaves the local
		/// settings untouched. Otherwise the old rows for the project are deleted before the mapped
		/// row is upserted, so the project keeps a single settings record.
		/// </summary>
		private async Task PullPCOProjectSettings(ProjectIdentifier projectIdentifier,
												  bool userRequested,
												  CancellationToken token)
		{
			var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier,
															 "change/changeorders/projectsettings");

			// The project-settings sync delay and the userRequested flag are passed through to the
			// base fetch helper, and its Result is checked for null below.
			var settingsResponse =
				await TryFetchRemoteEntities<PcoProjectSettingsDto>(requestUri,
																	"PCO Project Settings",
																	AppSettingService.SyncDelay
																					 .ProjectSettingsSyncDelaySeconds,
																	token,
																	userRequested)
					.ConfigureAwait(false);

			var settingsResult = settingsResponse.Result;

			if (settingsResult == null)
			{
				Logger.Log(
					$"Not merging results from project settings fetch since exception was thrown");
				return;
			}

			// The project and enterprise ids are taken from the request's identifier, so the
			// stored row is tied to the project it was fetched for and the delete below finds it
			// next time.
			var projectSettings = TeamMapper.Instance.Map<PCOProjectSettings>(settingsResult);
			projectSettings.ProjectId = projectIdentifier.ProjectId;
			projectSettings.EnterpriseId = projectIdentifier.EnterpriseId;

			await PCOProjectSettingsRepository
				.DeletePCOProjectSettingsForProject(projectIdentifier.ProjectId,
													token)
				.ConfigureAwait(false);

			await PCOProjectSettingsRepository.Upsert(projectSettings, token)
											  .ConfigureAwait(false);

			// The success event goes out only after both the delete and the upsert have completed.
			EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>()
						   .Publish(ProjectSyncKey.PCOSettings);
		}

		/// <summary>
		/// Replaces the local PCO view list for a project with the server's summaries. The request
		/// is a POST with a null filter body. Any exception is logged and swallowed, so no event is
		/// published and local views stay as they were.
		/// </summary>
		private async Task PullPCOViewList(
			ProjectIdentifier projectIdentifier,
			bool userRequested,
			CancellationToken token)
		{
			var requestUri = GetRequestUri(projectIdentifier);

			try
			{
				var response =
					await RestService.Post<MobileRequest<ChangeFilterDto>,
								  MobileResponse<PcoSummaryDto>>(requestUri,
																 null,
																 token)
									 .ConfigureAwait(false);

				var results = response?.Result;

				// A missing response, Result or Items list all end here. The merge never runs
				// against an empty remote list, so local views are not wiped by a failed fetch.
				if (results?.Items == null)
				{
					Logger.Log(
						"Not merging results from Project PCOs fetch since exception was thrown");
					return;
				}

				var localPcoViews =
					await Repository
						.ReadAllByProjectId(projectIdentifier.ProjectId,
											token,
											true)
						.ConfigureAwait(false);

				var remotePcoViews = results.Items
											.Select(x => TeamMapper.Instance.Map<PCOView>(x))
											.ToList();

				// The merge compares the full local set with the full remote set. The sync time is
				// recorded only afterwards, keyed by the request URI, using the server's
				// ResponseDate rather than the device clock.
				var mergeMsg = await Repository.SimpleMergePerformant(localPcoViews,
																	  remotePcoViews,
																	  token: token)
											   .ConfigureAwait(false);
				await SyncInfoService.UpdateSyncInfoForSyncKey(requestUri, null,
															   response.ResponseDate,
															   token)
									 .ConfigureAwait(false);

				Logger.Log(mergeMsg);
				EventAggregator.GetEvent<ChangeSyncSuccessfulEvent>()
							   .Publish(ChangeSyncKey.PCOLog);
			}
			catch (Exception e)
			{
				Logger.Log($"{e.Message}");
			}
		}

		/// <summary>
		/// The core data is pulled before the related records. PullRelatedRecords has no try/catch,
		/// so its exceptions reach the caller, while core-data failures are logged inside
		/// PullCoreDataAsync.
		/// </summary>
		public async Task PullItem(ProjectItemIdentifier identifier, bool userRequested,
								   CancellationToken token)
		{
			await PullCoreDataAsync(identifier,
									userRequested,
									token)
				.ConfigureAwait(false);

			await PullRelatedRecords(identifier,
									 token)
				.ConfigureAwait(false);
		}

		/// <summary>
		/// Copies the server PCO's summary fields onto the local view, including the server Id.
		/// This is how a view created offline, whose Id is still the default Guid, gets its server
		/// Id after PushNewPCO pulls it back. It also clears the view's SignalRMessageId.
		/// </summary>
		private async Task UpdatePCOViewFields(PCOView view, PCO pco,
											   CancellationToken token)
		{
			view.Number = pco.Number;
			view.Rom = pco.Rom;
			view.OriginationDate = pco.OriginationDate;
			view.Source = pco.Source;
			view.Status = pco.Status;
			view.Type = pco.Type;
			view.Description = pco.Description;

			view.Id = pco.Id;

			view.SignalRMessageId = null;
			
			await Repository.Upsert(view, token)
							.ConfigureAwait(false);
		}

		/// <summary>
		/// Fetches one PCO and rewrites its local tables. The local view is read first because its
		/// Source value is the last URI segment. For client id C with source S the URI becomes
		/// "{project base}/C/Source/S". Any exception is logged, and the PCOCoreData event is then
		/// skipped.
		/// </summary>
		public async Task PullCoreDataAsync(ProjectItemIdentifier identifier,
											bool userRequested,
											CancellationToken token)
		{
			var pcoView = await Repository
							  .ReadByClientId(identifier.ItemClientId,
											  token)
							  .ConfigureAwait(false);

			var requestUri =
				$"{GetRequestUri(identifier.ProjectIdentifier)}" +
				$"/{identifier.ItemClientId}" +
				$"/{ChangeItemType.Source.ToString()}" +
				$"/{pcoView?.Source}";

			try
			{
				var response =
					await RestService
						.Get<MobileResponse<PcoDto>>(requestUri,
													 token)
						.ConfigureAwait(false);

				var result = response?.Result;

				if (result == null)
				{
					Logger.Log(
						$"Not merging results from PCO fetch for {identifier.ItemClientId} since exception was thrown");
					return;
				}

				// The server DTO is mapped and then stamped with the enterprise, business unit and
				// project from the request identifier.
				var pco = TeamMapper.Instance.Map<PCO>(result);

				//Not for this processor, set here
				pco.EnterpriseId = identifier.EnterpriseId;
				pco.BusinessUnitId = identifier.BusinessUnitId;
				pco.ProjectId = identifier.ProjectId;

				// Existing totals for the PCO are always deleted. A new row is created only when
				// the response carries Totals, so a response without totals leaves the PCO with
				// none locally.
				PCOTotal pcoTotals = null;
				if(result.Totals != null)
				{
					pcoTotals = TeamMapper.Instance.Map<PCOTotal>(result.Totals);
					pcoTotals.PCOId = result.Id;
				}
				await PCOTotalRepository.DeletePCOTotalsByPCOId(result.Id, token).ConfigureAwait(false);
				if (pcoTotals != null)
				{
					await PCOTotalRepository.Create(pcoTotals, token).ConfigureAwait(false);
				}

				#region SyncData

				// The PCO row is written before its view and before the child tables that
				// reference pco.Id.
				await PCORepository.Upsert(pco, token)
								   .ConfigureAwait(false);

				await UpdatePCOViewFields(pcoView, pco, token)
					.ConfigureAwait(false);

				// The local child rows are read by the server PCO id from the response. These are
				// the sets the remote lists are merged against below.
				var localItems =
					await PCOItemRepository.ReadPCOItemsByPCOId(result.Id,
																token,
																true)
										   .ConfigureAwait(false);
				var localCosts =
					await PCOCostRepository.ReadPCOCostsByPCOId(result.Id,
																token,
																true)
										   .ConfigureAwait(false);
				var localMarkups =
					await PCOMarkupRepository.ReadPCOMarkupsByPCOId(result.Id,
																	token)
											 .ConfigureAwait(false);
				var localAddOns = await
									  PCOAddOnRepository.ReadPCOAddOnsByPCOId(result.Id,
																			  token,
																			  true)
														.ConfigureAwait(false);

				// Each item's markups, add-ons and costs are flattened into per-table lists. Each
				// child is stamped with its parent item's ClientId, the PCO Id and the item's
				// server Id. Position is the child's index within that item's list, so an item's
				// third cost gets Position 2. A null child list adds nothing.
				var remoteItems = new List<PCOItem>();
				var remoteMarkups = new List<PCOMarkup>();
				var remoteAddOns = new List<PCOAddOn>();
				var remoteCosts = new List<PCOCost>();

				if (result.Items != null)
				{
					foreach (var item in result.Items)
					{
						var pcoItem = TeamMapper.Instance.Map<PCOItem>(item);
						pcoItem.PCOId = pco.Id;
						remoteItems.Add(pcoItem);

						var pcoMarkups = item.MarkupItems?.Select((x, i) =>
						{
							var pcoMarkup = TeamMapper.Instance.Map<PCOMarkup>(x);
							pcoMarkup.PCOItemClientId = pcoItem.ClientId;
							pcoMarkup.PCOId = pco.Id;
							pcoMarkup.PCOItemId = item.Id;
							pcoMarkup.Position = i;
							return pcoMarkup;
						});
						remoteMarkups.AddRange(pcoMarkups ??
											   new List<PCOMarkup>());

						var pcoAddOns = item.AddOnItems?.Select((x, i) =>
						{
							var pcoAddOn = TeamMapper.Instance.Map<PCOAddOn>(x);
							pcoAddOn.PCOItemClientId = pcoItem.ClientId;
							pcoAddOn.PCOId = pco.Id;
							pcoAddOn.PCOItemId = item.Id;
							pcoAddOn.Position = i;
							return pcoAddOn;
						});
						remoteAddOns.AddRange(pcoAddOns ??
											  new List<PCOAddOn>());

						var pcoCosts = item.CostItems?.Select((x, i) =>
						{
							var pcoCost = TeamMapper.Instance.Map<PCOCost>(x);
							pcoCost.PCOItemClientId = pcoItem.ClientId;
							pcoCost.PCOId = pco.Id;
							pcoCost.PCOItemId = item.Id;
							pcoCost.Position = i;
							return pcoCost;
						});
						remoteCosts.AddRange(pcoCosts ??
											 new List<PCOCost>());
					}
				}

				// Local attachments are looked up by the item identifier with the PCO entity type.
				// Remote ones go through PCOAttachment.MapFromDto and take the PCO's business
				// unit.
				var localAttachments =
					await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.PCO, token)
						.ConfigureAwait(false);

				var remoteAttachments = new List<Attachment>();

				if (result.Attachments != null)
				{
					remoteAttachments.AddRange(result.Attachments.Select(x =>
					{
						var dbDtoMap = PCOAttachment.MapFromDto(x);
						dbDtoMap.BusinessUnitId = pco.BusinessUnitId;
						return dbDtoMap;
					}));
				}

				// Each child table is merged separately against the lists built above. Because the
				// remote lists start empty, a server PCO with no items makes each merge run
				// against empty remote sets.
				await PCOItemRepository.SimpleMergePerformant(localItems, remoteItems,
															  token: token).ConfigureAwait(false);
				await PCOCostRepository.SimpleMergePerformant(localCosts, remoteCosts,
															  token: token).ConfigureAwait(false);
				await PCOMarkupRepository.SimpleMergePerformant(localMarkups, remoteMarkups,
																token: token).ConfigureAwait(false);
				await PCOAddOnRepository.SimpleMergePerformant(localAddOns, remoteAddOns,
															   token: token).ConfigureAwait(false);
				await AttachmentRepository.SimpleMergePerformant(localAttachments, remoteAttachments,
															  token: token).ConfigureAwait(false);

				// The comments pull runs inside this try. If it throws, the PCOCoreData event
				// below is not published. If it only gets a null result, it returns and the event
				// still fires.
				await PullComments(identifier, token).ConfigureAwait(false);

				#endregion

				EventAggregator.GetEvent<ChangeSyncSuccessfulEvent>()
							   .Publish(ChangeSyncKey.PCOCoreData);
			}
			catch (Exception e)
			{
				Logger.Log($"{e.Message}");
			}
		}

		/// <summary>
		/// Only one push runs at a time. If the base lock is already held, the call returns
		/// NothingToPush straight away instead of queueing.
		/// </summary>
		public async Task<Common.Sync.Interfaces.PushResult> Push(CancellationToken token)
		{
			var pushLockObtained = TryGetPushLock();

			if (pushLockObtained)
			{
				return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
			}
			else
			{
				return FinishPush(PushResultType.NothingToPush,
								  "[PCO.PUSH] Push already running. Ignoring new push request.");
			}
		}

		protected async Task<Common.Sync.Interfaces.PushResult> StartPushAsync(CancellationToken token)
		{
			Logger.Log("[PCO.PUSH] Push starting...");

			// Pending views drive creates and deletes, and pending PCOs drive updates.
			// PushDirtyPCO stores the server's returned Guid in SignalRMessageId, so PCOs that
			// still carry a value from an earlier update are filtered out here.
			var dirtyPCOViews = await Repository.GetAllRecordsPendingSend(token)
												.ConfigureAwait(false);
			
			var dirtyUpdatedPCOs = await PCORepository.GetAllRecordsPendingSend(token, false)
											  .ConfigureAwait(false);
			dirtyUpdatedPCOs = dirtyUpdatedPCOs.Where(x => !x.SignalRMessageId.HasValue).ToList();

			// The empty check comes before the connectivity check, so an idle push never probes
			// the network.
			if (!dirtyPCOViews.Any() && !dirtyUpdatedPCOs.Any())
			{
				return FinishPush(PushResultType.NothingToPush,
								  "[PCO.PUSH] No dirty records to push");
			}

			var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

			if (!isOnline)
			{
				return FinishPush(PushResultType.NothingToPush,
								  "[PCO.PUSH] Offline. Push aborted.");
			}

			try
			{
				// Views with the default Guid as Id that are not pending delete are creates. They
				// are grouped by ProjectId so the SignalR connection id is registered once per
				// project before that project's creates are sent.
				var groupedNewPCOs = dirtyPCOViews.Where(x => x.Id == new Guid() && !x.IsPendingDelete)
												  .GroupBy(x => x.ProjectId);

				// One SignalR connection id is obtained per push and reused for every create and
				// update registration below.
				var connectionId = await ChangeSignalRService.Connect();
				foreach (var pcosToCreate in groupedNewPCOs)
				{
					// The group's first view supplies the enterprise and business unit ids for the
					// whole project group.
					var pco = pcosToCreate.First();
					var projectIdentifier = new ProjectIdentifier
					{
						EnterpriseId = pco.EnterpriseId,
						ProjectId = pco.ProjectId,
						BusinessUnitId = pco.BusinessUnitId
					};
					
					var signalrRequestUri =
						RequestUriBuilder.BuildEndpoint(
							projectIdentifier,
							"Change/ChangeOrders/AddSignalRId");
					var setConnectionIdResult =
						await RestService.Post<string, MobileResponse<object>>(signalrRequestUri, connectionId, token)
										 .ConfigureAwait(false);

					foreach (var newPCO in pcosToCreate)
					{
						var newPCOError = await PushNewPCO(newPCO,
														   projectIdentifier,
														   token)
							.ConfigureAwait(false);
					}
				}

				// Updates register the connection id per PCO, through an endpoint that includes
				// the PCO's server Id, before each update is posted.
				foreach (var dirtyPCO in dirtyUpdatedPCOs)
				{
					var projectIdentifier = new ProjectIdentifier
					{
						EnterpriseId = dirtyPCO.EnterpriseId,
						ProjectId = dirtyPCO.ProjectId,
						BusinessUnitId = dirtyPCO.BusinessUnitId
					};
					var signalrRequestUri =
						RequestUriBuilder.BuildEndpoint(
							projectIdentifier,
							$"Change/ChangeOrders/{dirtyPCO.Id}/AddSignalRId");
					var setConnectionIdResult =
						await RestService.Post<string, MobileResponse<object>>(signalrRequestUri, connectionId, token)
										 .ConfigureAwait(false);
					var newPCOError = await PushDirtyPCO(dirtyPCO,
														 projectIdentifier,
														 token)
						.ConfigureAwait(false);
				}


				// Deletes are limited to views that are pending delete and have a non-default Id.
				// A view pending delete that still has the default Id falls into neither the
				// create set nor the delete set.
				var deletePCOViews = dirtyPCOViews.Where(x => x.IsPendingDelete && x.Id != new Guid());

				foreach (var deletePCOView in deletePCOViews)
				{
					var projectIdentifier = new ProjectIdentifier
					{
						EnterpriseId = deletePCOView.EnterpriseId,
						ProjectId = deletePCOView.ProjectId,
						BusinessUnitId = deletePCOView.BusinessUnitId
					};
					await PushDeletePCOView(deletePCOView,
											projectIdentifier,
											token)
						.ConfigureAwait(false);
				}

				return FinishPush(PushResultType.Success,
								  "[PCO.PUSH] Push complete!");
			}
			catch (OperationCanceledException e)
			{
				EventAggregator.GetEvent<PostProjectItemEvent>()
							   .Publish(new ProjectItemPostStateChanged(false,
																		true,
																		new ProjectItemIdentifier(),
																		false));
				return FinishPush(PushResultType.Error, e.Message);
			}
			catch (Exception e)
			{
				LogException(e);
				EventAggregator.GetEvent<PostProjectItemEvent>()
							   .Publish(new ProjectItemPostStateChanged(false,
																		true,
																		new ProjectItemIdentifier(),
																		false));
				return FinishPush(PushResultType.Error, e.Message);
			}
		}

		/// <summary>
		/// Posts one locally created view as a create DTO. On success the view stops being pending
		/// send and a PCOPostEvent is published, then the item is pulled with ItemId 0 so the view
		/// and its tables take the server's data. A failed response marks the view failed. A
		/// ServerErrorException also records a TeamError, and other exceptions propagate to
		/// StartPushAsync.
		/// </summary>
		protected async Task<string> PushNewPCO(PCOView pco,
												ProjectIdentifier projectIdentifier,
												CancellationToken token)
		{
			var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier,
															 "Change/ChangeOrders/Create");

			var pcoToSendDto = TeamMapper.Instance.Map<PcoCreateDto>(pco);

			try
			{
				var result = await RestService.Post<PcoCreateDto, MobileResponse<Guid>>(requestUri, pcoToSendDto,
																						 token)
											  .ConfigureAwait(false);
				if (result != null && !result.HasError)
				{
					pco.IsPendingSend = false;

					await Repository.Upsert(pco, token).ConfigureAwait(false);
					EventAggregator.GetEvent<PCOPostEvent>()
								   .Publish(new ChangePostStateChanged(pco.ClientId, true, false));

					await PullItem(new ProjectItemIdentifier(0,
															 pco.ClientId,
															 WorkItemEntityType.PCO,
															 projectIdentifier),
								   true, token).ConfigureAwait(false);
				}
				else
				{
					pco.MarkAsFailedSend();
					await Repository.Upsert(pco, token).ConfigureAwait(false);
				}
			}
			catch (ServerErrorException)
			{
				await ProcessServerError(pco, token);
			}

			return null;
		}


		/// <summary>
		/// Posts an edited PCO to its Update endpoint. On success the PCO stops being pending send
		/// and keeps the returned Guid as its SignalRMessageId. An error response or a
		/// ServerErrorException marks it failed to send and saves it.
		/// </summary>
		protected async Task<string> PushDirtyPCO(PCO pco,
												  ProjectIdentifier projectIdentifier,
												  CancellationToken token)
		{
			var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier,
															 $"Change/ChangeOrders/{pco.Id}/Update");

			var pcoToSendDto = TeamMapper.Instance.Map<PcoUpdateDto>(pco);

			try
			{
				var result = await RestService.Post<PcoUpdateDto, MobileResponse<Guid>>(requestUri, pcoToSendDto, token)
											  .ConfigureAwait(false);
				if (result != null && !result.HasError)
				{
					pco.SignalRMessageId = null;
					pco.IsPendingSend = false;
					pco.SignalRMessageId = result.Result;

					await PCORepository.Upsert(pco, token).ConfigureAwait(false);
					
					EventAggregator.GetEvent<PCOUpdateEvent>()
								   .Publish(new ChangePostStateChanged(pco.ClientId, true, false));
				}
				else
				{
					pco.MarkAsFailedSend();
					await PCORepository.Upsert(pco, token).ConfigureAwait(false);
				}
			}
			catch (ServerErrorException)
			{
				pco.MarkAsFailedSend();
				await PCORepository.Upsert(pco, token).ConfigureAwait(false);
			}

			return null;
		}

		/// <summary>
		/// Asks the server to delete a PCO. Only a successful response removes the local view and,
		/// if one exists with the same Id, the PCO row, followed by a PCOLog event. An error
		/// response changes nothing locally, and a ServerErrorException is only logged.
		/// </summary>
		public async Task PushDeletePCOView(PCOView pcoView, ProjectIdentifier projectIdentifier,
											CancellationToken token)
		{
			var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier,
															 $"Change/ChangeOrders/{pcoView.Id}/delete");

			try
			{
				var result = await RestService.Post<object, MobileResponse<Guid>>(requestUri, null, token)
											  .ConfigureAwait(false);

				//Removed from remote
				if (result != null && !result.HasError)
				{
					await Repository.Delete(pcoView, token).ConfigureAwait(false);

					var pco = await PCORepository.GetPCOById(pcoView.Id, token).ConfigureAwait(false);
					if (pco != null)
					{
						await PCORepository.Delete(pco, token).ConfigureAwait(false);
					}

					EventAggregator.GetEvent<ChangeSyncSuccessfulEvent>()
								   .Publish(ChangeSyncKey.PCOLog);
				}
			}
			catch (ServerErrorException e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// Fetches the PCO's related records from the relations service, which is not scoped to the
		/// project path. Both the entity id (the item's client id) and the numeric PCO entity type
		/// are sent as strings.
		/// </summary>
		private async Task PullRelatedRecords(ProjectItemIdentifier identifier, CancellationToken token)
		{
			var relatedEntityRequest = new RelatedEntityRequestDto
			{
				BusinessUnitId = identifier.BusinessUnitId,
				EnterpriseId = identifier.EnterpriseId,
				EntityId = identifier.ItemClientId.ToString(),
				EntityTypeId = ((int)WorkItemEntityType.PCO).ToString(),
				ProjectId = identifier.ProjectId
			};

			var requestUri = RequestUriBuilder.BuildEndpoint("relations", "RelatedEntities");

			var response =
				await RestService.Post<RelatedEntityRequestDto, MobileResponse<RelatedEntitiesDto>>(requestUri,
																									relatedEntityRequest,
																									token)
								 .ConfigureAwait(false);

			var result = response?.Result;

			// A null response is treated as an error. A response that carries no Result and no
			// error flag is treated as having no relations, so the local records are then merged
			// against an empty list.
			if (result == null)
			{
				response = response ?? new MobileResponse<RelatedEntitiesDto> { HasError = true };

				if (response.HasError)
				{
					Logger.Log($"Not merging results from PCO related records ({identifier.ItemId}) fetch since exception was thrown");
					return;
				}

				// no related entities doesn't constitute an error but the result is null since the request returned no data
				result = new RelatedEntitiesDto { RelatedEntities = new List<RelatedEntityDto>() };
			}

			var localRecords =
				await RelatedRecordRepository.ReadRelatedRecordsForEntity(identifier.ItemClientId.ToString(),
																		  WorkItemEntityType.PCO,
																		  true,
																		  token)
											 .ConfigureAwait(false);

			var remoteRecords = result.RelatedEntities
									  .Select(dto => RelatedRecord.MapFromDto(identifier.ItemClientId.ToString(),
																			  (int)WorkItemEntityType.PCO, dto))
									  .ToList();

			var mergeResult = await RelatedRecordRepository.SimpleMerge(localRecords, remoteRecords, token)
													 .ConfigureAwait(false);
			EventAggregator.GetEvent<ChangeSyncSuccessfulEvent>().Publish(ChangeSyncKey.RelatedRecords);
			Logger.Log(mergeResult);
		}

		/// <summary>
		/// Fetches the PCO's comments from "{project base}/{client id}/Comments". A null result
		/// skips the merge. A null Comments list becomes an empty remote set.
		/// </summary>
		private async Task PullComments(ProjectItemIdentifier identifier, CancellationToken token)
		{
			var requestUri = GetRequestUri(identifier.ProjectIdentifier) +
				$"/{identifier.ItemClientId}" +
				$"/{ChangeItemType.Comments.ToString()}";

			var response =
				await RestService
					.Get<MobileResponse<PcoCommentsDto>>(requestUri,
														 token)
					.ConfigureAwait(false);

			var result = response?.Result;

			if (result == null)
			{
				Logger.Log($"Not merging results from Comments fetch for PCO {identifier.ItemClientId} since exception was thrown");
				return;
			}

			var remoteComments = new List<PCOComment>();

			if (result.Comments != null)
			{
				remoteComments.AddRange(result.Comments.Select(x => TeamMapper.Instance.Map<PCOComment>(x)));
			}

			// Local comments are read by the item's client id, whereas the core-data child tables
			// are read by the server PCO id.
			var localComments = await PCOCommentRepository
									  .ReadPCOCommentsByPCOId(identifier.ItemClientId, token)
									  .ConfigureAwait(false);

			await PCOCommentRepository.SimpleMergePerformant(localComments, remoteComments, token: token)
									  .ConfigureAwait(false);
		}

		/// <summary>
		/// Reports work waiting to go out when either pending PCOs or pending views exist. The PCO
		/// query here passes true, while StartPushAsync passes false.
		/// </summary>
		public async Task<bool> HasPendingPush(CancellationToken token)
		{
			var dirtyPCOs = await PCORepository.GetAllRecordsPendingSend(token, true);
			var anyDirtyPCOs = dirtyPCOs.Any();
			
			var dirtyPCOViews = await Repository.GetAllRecordsPendingSend(token);
			var anyDirtyPCOViews = dirtyPCOViews.Any();

			return anyDirtyPCOs || anyDirtyPCOViews;
		}

		/// <summary>
		/// Builds the sync status list from views only: pending views first, followed by views with
		/// a send error.
		/// </summary>
		public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
		{
			var pendingPCOs = await Repository.GetAllRecordsPendingSend(token)
											  .ConfigureAwait(false);
			var erroredPCOs = await Repository.GetAllRecordsWithSendError(token)
											  .ConfigureAwait(false);

			var syncingPCOs = pendingPCOs.Select(CreateSyncingEntityFromPCO)
										 .ToList();

			syncingPCOs.AddRange(erroredPCOs.Select(CreateSyncingEntityFromPCO));

			return syncingPCOs;
		}

		/// <summary>
		/// Marks a view failed after a server error on create and stores one TeamError whose
		/// ClientId and ItemClientId are both the view's ClientId. It then publishes a failed post
		/// state for that PCO so listeners can show the error.
		/// </summary>
		private async Task ProcessServerError(PCOView pco, CancellationToken token)
		{
			Logger.Log("[PCO.PUSH] Server Error");
			pco.MarkAsFailedSend();
			await Repository.Upsert(pco, token).ConfigureAwait(false);

			var errors = new List<TeamError>
			{
				new TeamError
				{
					ClientId = pco.ClientId,
					ItemClientId = pco.ClientId,
					Message = "Server Internal Error"
				}
			};
			await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);

			var identifier = new ProjectItemIdentifier(0, pco.ClientId, WorkItemEntityType.PCO);

			EventAggregator.GetEvent<PostProjectItemEvent>()
						   .Publish(new ProjectItemPostStateChanged(
										false,
										true,
										identifier,
										false));
		}

		/// <summary>
		/// Wraps a view for sync status with its Title and ClientId, and passes zero for the
		/// numeric arguments.
		/// </summary>
		private SyncingEntity CreateSyncingEntityFromPCO(PCOView pco) => new SyncingEntity(
			pco, 0, pco.Title,
			SyncableEntityType.PCO, 0,
			pco.ClientId,
			WorkItemEntityType.PCO,
			0);
	}
}
