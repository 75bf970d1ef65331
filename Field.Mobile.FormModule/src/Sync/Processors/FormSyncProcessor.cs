/*
 * Synchronises project form instances between local storage and the server in both directions.
 * Pull fetches a project's template instance list and delta-merges it into the non-draft local
 * forms, while PullItem fetches one instance's detail through FormService and then simple-merges
 * that form's related records. Push takes a lock, gathers forms pending send or delete and, if
 * online, runs the create, delete and update steps in that order, each returning an error message
 * or null. Server responses go through ProcessPushResult, ProcessPushError or ProcessServerError,
 * which update the local send state, store server errors and publish PostProjectItemEvent so
 * subscribers see each form's outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Requests;
using Field.DTOs.Relations;
using Field.Models;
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
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.Sync.Filters;
using Field.Mobile.FormModule.Sync.Interfaces;
using Field.Strings;
using Newtonsoft.Json;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.FormModule.Sync.Processors
{
    /// <summary>
    /// Repository, Logger, RestService, EventAggregator, TryFetchRemoteEntities and FinishPush are
    /// not declared here and are inherited, with Repository typed as IFormRepository over Form.
    /// </summary>
    public class FormSyncProcessor : BaseSyncProcessor<IFormRepository, Form>, IFormSyncProcessor
    {
        /// <summary>
        /// These Dependency properties are filled by the Unity container through property
        /// injection, so they stay null unless the processor is resolved through the container.
        /// </summary>
        [Dependency]
        public IFormService FormService { get; set; }

        [Dependency]
        public IFormElementRepository FormElementRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

        [Dependency]
        public IFormElementCommentRepository FormElementCommentRepository { get; set; }

        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        /// <summary>
        /// The identifier must be a ProjectIdentifier, because the cast throws InvalidCastException
        /// for any other type. The project-scoped "Forms" endpoint built here is the base for the
        /// list, detail, post, put, patch and bulkdelete URIs below.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "Forms");
        }

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // With no project identifier there is nothing to scope the request to, so the pull
            // silently does nothing.
            if (identifier == null)
                return;
            await PullForms((ProjectIdentifier)identifier, userRequested, token).ConfigureAwait(false);
        }

        private async Task PullForms(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);

            // The project-form sync delay and userRequested flag are passed through to the base
            // fetch helper, which returns a failure key together with the result.
            var result = await TryFetchRemoteEntities<List<TemplateInstanceDto>>(requestUri,
                $"Template instances",
                AppSettingService.SyncDelay.ProjectFormSyncDelaySeconds,
                token,
                userRequested)
                .ConfigureAwait(false);

            // Local forms are read before the failure check so they are on hand for the NotFound
            // cleanup below.
            var localForms = await Repository.ReadAllFormsForProject(projectIdentifier.ProjectId, token).ConfigureAwait(false);

            if (result.Key != FailedSyncKey.None)
            {
                // A NotFound response deletes every local form of the project, drafts included.
                // Any other failure leaves local data as it is. In both cases the method logs and
                // returns without publishing a success event.
                if (result.Key == FailedSyncKey.NotFound)
                {
                    foreach (var form in localForms)
                    {
                        await Repository.Delete(form, token).ConfigureAwait(false);
                    }
                }
                
                Logger.Log($"Unsuccessful fetch for project {projectIdentifier.ProjectId} Forms");
                return;
            }

            List<TemplateInstanceDto> results = result.Result;
            
            // A null payload with no failure key is still treated as a failed fetch, and nothing
            // is merged.
            if (results == null)
            {
                Logger.Log("Not merging results from Project Form fetch since exception was thrown");
                return;
            }

            // Non-deleted DTOs become the add-or-update set. Each mapped form is stamped with the
            // identifier's project, enterprise and business unit ids, so the merged rows carry
            // this project's keys whatever the mapper set.
            var remoteForms = results.Where(x => !x.Deleted).Select(x =>
            {
                var form = TeamMapper.Instance.Map<Form>(x);

                form.ProjectId = projectIdentifier.ProjectId;
                form.EnterpriseId = projectIdentifier.EnterpriseId;
                form.BusinessUnitId = projectIdentifier.BusinessUnitId;

                return form;
            }).ToList();

            // DTOs flagged Deleted are mapped and stamped the same way and are passed to
            // DeltaMerge as the deleted set.
            var deletedForms = results.Where(x => x.Deleted).Select(x =>
            {
                var form = TeamMapper.Instance.Map<Form>(x);

                form.ProjectId = projectIdentifier.ProjectId;
                form.EnterpriseId = projectIdentifier.EnterpriseId;
                form.BusinessUnitId = projectIdentifier.BusinessUnitId;

                return form;
            }).ToList();

            // Drafts are filtered out of the local side before merging, so local drafts are never
            // merge candidates. Example: local drafts D1 and non-draft F1, remote list F1 and F2;
            // DeltaMerge sees only F1 locally against F1 and F2 remotely.
            var localList = await Repository.ReadAllFormsForProject(projectIdentifier.ProjectId, token).ConfigureAwait(false);
            var mergeResult = await Repository.DeltaMerge(localList.Where(x => !x.IsDraft).ToList(), remoteForms, deletedForms, token).ConfigureAwait(false);
            Logger.Log(mergeResult.MergeMessage);
            // SyncSuccessfulEvent with SyncKey.Forms is published only after the merge has
            // finished.
            EventAggregator.GetEvent<SyncSuccessfulEvent<SyncKey>>().Publish(SyncKey.Forms);
        }

        public async Task PullItem(ProjectItemIdentifier projectItemIdentifier, bool userRequested, CancellationToken token)
        {
            // NotSyncingEvent is published before throwing, so subscribers hear that no sync is
            // running even though the caller gets an exception.
            if (projectItemIdentifier.ItemClientId == Guid.Empty)
            {
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                throw new ArgumentException("Form Instance Id is null");
            }

            // The detail pull returns without throwing when it skips a merge, so related records
            // are still pulled for a form that has local changes or a failed fetch.
            await PullFormInstance(projectItemIdentifier, userRequested, token)
                .ConfigureAwait(false);

            await PullRelatedRecords(projectItemIdentifier, token).ConfigureAwait(false);
        }

        public async Task PullFormInstance(ProjectItemIdentifier formIdentifier, bool userRequested, CancellationToken token)
        {
            //Get the local form
            var form = await Repository.ReadByClientId(formIdentifier.ItemClientId, token).ConfigureAwait(false);

            //If the form has changes locally or has a pending delete don't merge
            if (form != null &&
                (form.IsPendingSend || form.HasSendError || form.IsPendingDelete))
                return;

            //Fetch form
            var requestUri = $"{GetRequestUri(formIdentifier.ProjectIdentifier)}/{formIdentifier.ItemClientId}";

            // The detail request uses its own delay setting, FormInstanceSyncDelaySeconds, rather
            // than the project list delay.
            var response = await TryFetchRemoteEntities<TemplateInstanceDetailDto>(
                requestUri,
                "Form Instance Detail",
                AppSettingService.SyncDelay.FormInstanceSyncDelaySeconds,
                token,
                userRequested)
                .ConfigureAwait(false);

            var result = response.Result;
            // The failure key is passed to the base NotifyIfErrorOccured, which reports it. A true
            // return or a null payload stops the merge.
            var hasError = NotifyIfErrorOccured(response.Key, formIdentifier, $"form instance {formIdentifier.ItemClientId}", userRequested);
                        
            if (result == null || hasError)
            {
                Logger.Log($"Not merging results from form instance ({formIdentifier.ItemClientId}) fetch since exception was thrown");
                return;
            }

            // The success event is published only after MergeFormInstance has written the detail
            // into local storage.
            await FormService.MergeFormInstance(result).ConfigureAwait(false);
            EventAggregator.GetEvent<FormInstanceSyncSuccessfulEvent>().Publish(formIdentifier);
        }

        private async Task PullRelatedRecords(ProjectItemIdentifier identifier, CancellationToken token)
        {
            // The form is identified to the relations service by its client id as text, and the
            // ProjectForm entity type is sent as its integer value in string form.
            var relatedEntityRequest = new RelatedEntityRequestDto
            {
                BusinessUnitId = identifier.BusinessUnitId,
                EnterpriseId = identifier.EnterpriseId,
                EntityId = identifier.ItemClientId.ToString(),
                EntityTypeId = ((int)WorkItemEntityType.ProjectForm).ToString(),
                ProjectId = identifier.ProjectId
            };

            var requestUri = RequestUriBuilder.BuildEndpoint("relations", "RelatedEntities");

            var response = await RestService.Post<RelatedEntityRequestDto, MobileResponse<RelatedEntitiesDto>>(requestUri, relatedEntityRequest, token)
                .ConfigureAwait(false);

            // There are three outcomes. A null response is turned into an error response and the
            // method returns. A response with a null Result and HasError set also returns. A
            // response with a null Result and no error is merged as an empty remote list, so
            // SimpleMerge compares the local records against nothing.
            var result = response?.Result;

            if (result == null)
            {
                response = response ?? new MobileResponse<RelatedEntitiesDto> { HasError = true };

                if (response.HasError)
                {
                    Logger.Log($"Not merging results from submittal related records ({identifier.ItemId}) fetch since exception was thrown");
                    return;
                }

                result = new RelatedEntitiesDto { RelatedEntities = new List<RelatedEntityDto>() };
            }
            
            var localRecords = await RelatedRecordRepository
                .ReadRelatedRecordsForEntity(identifier.ItemClientId.ToString(), WorkItemEntityType.ProjectForm, true, token)
                .ConfigureAwait(false);

            // Each remote record is tied to this form's client id and the ProjectForm type, so
            // the merge compares like with like.
            var remoteRecords = result.RelatedEntities.Select(dto => RelatedRecord.MapFromDto(identifier.ItemClientId.ToString(), (int) WorkItemEntityType.ProjectForm, dto)).ToList();

            // The merge message is logged, and FormsSyncSuccessfulEvent with RelatedRecords is
            // raised only when the merge completes.
            var mergeResult = await RelatedRecordRepository.SimpleMerge(localRecords, remoteRecords, token).ConfigureAwait(false);
            Logger.Log(mergeResult);
            EventAggregator.GetEvent<FormsSyncSuccessfulEvent>().Publish(FormSyncKey.RelatedRecords);
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // This returns true when at least one form is pending send or pending delete. A form
            // that only failed to send is not counted here.
            var dirtyForms = await Repository.GetAllPendingSend(token).ConfigureAwait(false);
            var formsPendingDelete = await Repository.GetAllPendingDelete(token).ConfigureAwait(false);

            return dirtyForms.Any() || formsPendingDelete.Any();
        }

        /// <summary>
        /// Pending forms come first, followed by failed ones. No de-duplication is done between the
        /// two lists.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pending = await Repository.GetAllPendingSend(token).ConfigureAwait(false);
            var errored = await Repository.GetAllFailedToSend(token).ConfigureAwait(false);

            var syncingForms = pending.Select(CreateSyncingEntityFromForm).ToList();

            syncingForms.AddRange(errored.Select(CreateSyncingEntityFromForm));

            return syncingForms;
        }

        private SyncingEntity CreateSyncingEntityFromForm(Form form)
        {
            // The client id is passed three times, twice as a string and once as a Guid, together
            // with the description, the FormInstance and ProjectForm types and the enterprise id.
            return new SyncingEntity(form, form.ClientId.ToString(), form.Description, SyncableEntityType.FormInstance, form.ClientId.ToString(), form.ClientId, WorkItemEntityType.ProjectForm, form.EnterpriseId);
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // Only one push runs at a time. A second call while the lock is held returns a
            // NoRecords result without reading anything. Every return here and in StartPushAsync
            // ends in FinishPush.
            var pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return FinishPush(PushResultType.NoRecords, $"[FORM.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[FORM.PUSH] Push starting...");

            // These reads run outside the try block, so a repository exception here propagates to
            // the caller instead of becoming an Error result.
            var dirtyForms = await Repository.GetAllPendingSend(token).ConfigureAwait(false);
            var deletedForms = await Repository.GetAllPendingDelete(token).ConfigureAwait(false);

            if (!dirtyForms.Any() && !deletedForms.Any())
            {
                return FinishPush(PushResultType.NoRecords, "[FORM.PUSH] No dirty records to push");
            }

            // CancellationToken.None keeps the caller's token from cancelling the connectivity
            // check. Being offline is reported as NoRecords, not Error, and the pending forms stay
            // as they are.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

            if (!isOnline)
            {
                return FinishPush(PushResultType.NoRecords, "[FORM.PUSH] Offline. Push aborted.");
            }

            try
            {
                // The ETag decides the route. A dirty form with no ETag is posted as new, a
                // deleted form with an ETag is bulk-deleted, and a dirty form with an ETag is sent
                // with PUT. Example: dirty A (no ETag) and B (ETag set), deleted C (ETag set) and
                // D (no ETag): A is posted, C is deleted, B is put, and D is not sent at all.
                var createFormsError = await PushNewForms(dirtyForms.Where(x => string.IsNullOrEmpty(x.ETag)).ToList(), token);
                var deleteFormsError = await PushDeleteForms(deletedForms.Where(x => !string.IsNullOrEmpty(x.ETag)).ToList(), token);
                var updateFormsError = await PushUpdatedForms(dirtyForms.Where(x => !string.IsNullOrEmpty(x.ETag)).ToList(), token);

                // An error from the create, delete or update step makes the push report an error.
                // If all of them return null, the push is reported as a success.
                var pushError = createFormsError ?? deleteFormsError ?? updateFormsError;
                // All three steps run before this check. The ?? chain keeps only the first
                // non-null message in create, delete, update order, so a create error hides any
                // later delete or update message.
                if (pushError != null)
                {
                    return FinishPush(PushResultType.Error, pushError);
                }

                return FinishPush(PushResultType.Success, $"[FORM.PUSH] Push complete!");

            }
            catch (OperationCanceledException e)
            {
                // On cancellation a post-state change is published with no form identifier and the
                // exception message is returned. Unlike the general handler below, nothing is
                // passed to LogException.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is logged, announced through the same post-state event, and
                // returned as an Error result. Forms handled before the exception keep whatever
                // state they had already reached.
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// Deletes are sent one request per project, because the bulkdelete URI is project-scoped.
        /// </summary>
        private async Task<string> PushDeleteForms(List<Form> forms, CancellationToken token)
        {
            //Group all deleted records by project, and send them
            var groupedByProject = forms.GroupBy(form => form.ProjectId).ToList();

            foreach (var projectGroup in groupedByProject)
            {
                var project = await ProjectRepository.Read(projectGroup.Key, token).ConfigureAwait(false);
                // If a project row is missing, the whole delete step stops and returns this
                // message. Later project groups are not sent during this push.
                if (project == null)
                {
                    return $"[FORM.DELETE] Can't build a project identifier for project FORM {projectGroup.Key}";
                }

                var projectIdentifier = new ProjectIdentifier(project);

                var deleteUri = $"{GetRequestUri(projectIdentifier)}/bulkdelete";

                // Forms are soft-deleted on the server (IsPermanentDelete false) and are
                // identified by their client ids.
                var listOfFormsToDelete = new InstanceDeleteRequestDto
                {
                    IsPermanentDelete = false,
                    TemplateInstanceIds = projectGroup.Select(x => x.ClientId).ToList()
                };

                Logger.Log($"[FORM.DELETE] Deleting {listOfFormsToDelete.TemplateInstanceIds.Count} for project {project.ProjectDescription}");

                try
                {
                    var result = await RestService.Put<InstanceDeleteRequestDto, MobileResponse<object>>(deleteUri, listOfFormsToDelete, token).ConfigureAwait(false);

                    // Local rows are removed only when the response has no error. Otherwise they
                    // stay in local storage. DeleteEntityEvent is published in both cases.
                    if (!result.HasError)
                        await Repository.DeleteMany(projectGroup.ToList(), token);

                    EventAggregator.GetEvent<DeleteEntityEvent>().Publish(projectIdentifier);
                }
                catch (ServerErrorException e)
                {
                    // A ServerErrorException stops the loop, so the remaining project groups are
                    // not sent.
                    return $"[Form.Delete] {e.Message}";
                }
            }

            return null;
        }

        /// <summary>
        /// The PATCH body holds only the elements the repository marks as pending send, together
        /// with the form's ETag. Its response goes through the same ProcessPushResult and
        /// ProcessServerError handling as PUT and POST.
        /// </summary>
        private async Task PatchInstance(Form form, CancellationToken token)
        {
            var elements = await FormElementRepository.GetPendingSendForTemplateInstance(form.ClientId, token).ConfigureAwait(false);
            // StaticInformation elements carry no answer, so they are never sent in patch, put or
            // post bodies.
            elements = elements.Where(x => x.ResponseType != (int)ResponseTypeEnumDto.StaticInformation).ToList();
            var identifier = new ProjectItemIdentifier(form);

            var requestUri = GetRequestUri(identifier.ProjectIdentifier) + $"/{identifier.ItemClientId}";

            var patchRequestDto = await PopulatePatchRequestDto(form, elements).ConfigureAwait(false);

            try
            {
                var result = await RestService.Patch<InstancePatchRequestDto, MobileResponse<TemplateInstanceDetailDto>>(requestUri, patchRequestDto, token).ConfigureAwait(false);
                await ProcessPushResult(result, identifier, token).ConfigureAwait(false);
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(identifier, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike PATCH, PUT sends every non-StaticInformation element of the instance, so the
        /// server receives the full set of answers.
        /// </summary>
        private async Task PutInstance(Form form, CancellationToken token)
        {
            var elements = await FormElementRepository.GetFormElementsForTemplateInstance(form.ClientId, token).ConfigureAwait(false);
            elements = elements.Where(x => x.ResponseType != (int)ResponseTypeEnumDto.StaticInformation).ToList();
            var identifier = new ProjectItemIdentifier(form);

            var requestUri = GetRequestUri(identifier.ProjectIdentifier) + $"/{identifier.ItemClientId}";

            var putRequestDto = await PopulatePutRequestDto(form, elements).ConfigureAwait(false);

            try
            {
                // Only ServerErrorException is handled here, by marking the form failed to send.
                // Any other exception propagates to the general handler in StartPushAsync and ends
                // the push.
                var result = await RestService.Put<InstanceModifyRequestDto, MobileResponse<TemplateInstanceDetailDto>>(requestUri, putRequestDto, token).ConfigureAwait(false);
                await ProcessPushResult(result, identifier, token).ConfigureAwait(false);
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(identifier, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// All attachments pending send are read once. A form with any pending attachment is
        /// skipped in this push. Example: attachments pending for form X only, so X is not put and
        /// every other form is. This step always returns null, so its failures surface only through
        /// the failed-to-send state and events.
        /// </summary>
        protected async Task<string> PushUpdatedForms(List<Form> forms, CancellationToken token)
        {
            var attachments = await FormElementAttachmentRepository.GetAllAttachmentsPendingSend(token).ConfigureAwait(false);

            foreach (var form in forms)
            {
                var comments = await FormElementCommentRepository.ReadFormElementCommentsForFormInstanceId(form.ClientId).ConfigureAwait(false);

                if (attachments.Any(x => x.FormInstanceId == form.ClientId))
                {
                    continue;
                }

                // PUT
                await PutInstance(form, token).ConfigureAwait(false);
            }
            return null;
        }

        /// <summary>
        /// Each new form is built and posted on its own, so one form's server error does not stop
        /// the rest.
        /// </summary>
        protected async Task<string> PushNewForms(List<Form> forms, CancellationToken token)
        {
            foreach (var form in forms)
            {
                List<FormElement> elements;
                List<FormElementAttachment> attachments;
                List<FormElementComment> comments;

                // In this branch the element list is not filtered by response type, so
                // StaticInformation elements are included in the post body. Only the draft branch
                // below removes them.
                if (!form.IsDraft)
                {
                    //If the form isn't still in draft state then we will have all of the attachments made
                    elements = await FormElementRepository.GetFormElementsForTemplateInstance(form.ClientId, token).ConfigureAwait(false);
                    attachments = await FormElementAttachmentRepository.ReadFormElementAttachmentsForFormInstanceId(form.ClientId, token).ConfigureAwait(false);
                    comments = await FormElementCommentRepository.ReadFormElementCommentsForFormInstanceId(form.ClientId).ConfigureAwait(false);
                }
                else
                {
                    //If the form is still in draft state then we only want to push the non signature and non image elements
                    elements = await FormElementRepository.GetFormElementsForTemplateInstance(form.ClientId, token).ConfigureAwait(false);
                    elements = elements.Where(x => x.ResponseType != (int)ResponseTypeEnumDto.StaticInformation).ToList();
                    // The filter runs on elements that already exclude StaticInformation. The
                    // signature and image ids found here are used only to drop their attachments.
                    var signatureAndImageElements = elements.AsQueryable().Where(CollectionFilters<FormElement>.IsSignatureOrImageElement()).ToList();
                    attachments = await FormElementAttachmentRepository.ReadFormElementAttachmentsForFormInstanceId(form.ClientId, token).ConfigureAwait(false);
                    // Attachments on signature or image elements are dropped. Example: text
                    // element E1 with attachment a1 and signature element E2 with attachment a2
                    // gives an attachment list of a1 only.
                    attachments = attachments.Where(x => !signatureAndImageElements.Any(y => y.Id == x.FormElementId)).ToList();
                    comments = await FormElementCommentRepository.ReadFormElementCommentsForFormInstanceId(form.ClientId).ConfigureAwait(false);
                }

                var postableForm = new InstancePostRequestDto
                {
                    Id = form.ClientId,
                    TemplateId = form.TemplateId,
                    ProjectId = form.ProjectId,
                    GroupInstances = new List<GroupInstanceDto>()
                };

                // Only elements with a GroupId are posted. Elements are sorted by GroupPosition
                // before grouping, so groups appear in order of their first element. Within each
                // group, elements are sorted again by ElementInGroupPosition.
                var groupIdToElementsMap = elements.Where(x => x.GroupId != null)
                    .OrderBy(x => x.GroupPosition)
                    .GroupBy(x => x.GroupId)
                    .Select(z => z.ToList()
                        .OrderBy(p => p.ElementInGroupPosition)
                        .ToList())
                    .ToList();

                foreach (var groupList in groupIdToElementsMap)
                {
                    var groupInstanceDto = new GroupInstanceDto
                    {
                        Id = groupList.First().GroupId,
                        FormElementInstances = new List<FormElementInstanceDto>()
                    };

                    foreach (var element in groupList)
                    {
                        var elementDto = new FormElementInstanceDto();
                        elementDto.Id = element.Id;
                        // Values are stored locally as JSON text and are parsed back into an
                        // object, so they are sent as structured JSON rather than as a quoted
                        // string.
                        elementDto.Value = element.Value != null ? JsonConvert.DeserializeObject(element.Value) : null;
                        elementDto.ResponseType = (ResponseTypeEnumDto)element.ResponseType;
                        // Attachments and Comments are lazy LINQ queries over the lists read
                        // above, and they are evaluated when the request body is serialised.
                        elementDto.Attachments = attachments.Where(x => x.FormElementId == element.Id).Select(AttachmentMapper.MapToPostDto);
                        elementDto.Comments = comments.Where(x => x.FormElementId == element.Id).Select(x => TeamMapper.Instance.Map<FormCommentDto>(x));
                        groupInstanceDto.FormElementInstances.Add(elementDto);
                    }

                    postableForm.GroupInstances.Add(groupInstanceDto);
                }

                var requestUri = GetRequestUri(new ProjectItemIdentifier(form).ProjectIdentifier);

                try
                {
                    var result = await RestService.Post<InstancePostRequestDto, MobileResponse<TemplateInstanceDetailDto>>(requestUri, postableForm, token)
                        .ConfigureAwait(false);

                    // A response with HasError goes straight to ProcessPushError. Any other
                    // response goes to ProcessPushResult, which checks again for null and errors.
                    if (!result.HasError)
                    {
                        await ProcessPushResult(result, new ProjectItemIdentifier(form), token).ConfigureAwait(false);
                    }
                    else
                    {
                        await ProcessPushError(result, new ProjectItemIdentifier(form), token).ConfigureAwait(false);
                    }

                }
                catch (ServerErrorException)
                {
                    // A server error marks only this form as failed to send, and the loop
                    // continues with the next form.
                    await ProcessServerError(new ProjectItemIdentifier(form), token).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // Any other exception ends the loop and returns its message. Forms after this
                    // one are not posted during this push.
                    Logger.Log($"Error during push: {e.StackTrace}");
                    return e.Message;
                }
            }
            return null;
        }

        /// <summary>
        /// Each server error is tagged with the form's client id, once on the DTO before mapping
        /// and once on the mapped error. The form is marked failed only if at least one error
        /// exists. Telemetry and the post-state event are always sent, even when the response is
        /// null.
        /// </summary>
        private async Task ProcessPushError<T>(MobileResponse<T> result, ProjectItemIdentifier identifier, CancellationToken token)
        {
            Logger.Log("[FORM.PUSH] Errors from push");

            var errors = result?.TeamErrors?.Select(x =>
            {
                x.EntityClientId = identifier.ItemClientId.ToString();
                var error = TeamError.MapFromDto(x);
                error.ItemClientId = identifier.ItemClientId;
                return error;
            }).ToList();

            if (errors?.Any() == true)
            {
                await Repository.UpdateFailedToSend(identifier.ItemClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("FormModule", "FormSyncProcessor", "PushError");

            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }

        /// <summary>
        /// The local form is looked up by the Id the server returns, which is matched against local
        /// client ids. IsDraft is cleared and the new ETag is stored before the detail is merged,
        /// so later pushes of this form take the ETag route.
        /// </summary>
        private async Task ProcessPushSuccess(TemplateInstanceDetailDto result, ProjectItemIdentifier identifier, CancellationToken token)
        {
            Logger.Log($"[FORM.PUSH] Updating {result} as sent");

            var form = await Repository.ReadByClientId(result.Id, token).ConfigureAwait(false);
            form.IsDraft = false;
            form.ETag = result.ETag;

            await Repository.UpdateFromServer(form, token).ConfigureAwait(false);
            await FormService.MergeFormInstance(result, true).ConfigureAwait(false);

            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, identifier, true));
        }

        /// <summary>
        /// The form is marked failed to send without recording any error details, and subscribers
        /// are told that the post failed for this identifier.
        /// </summary>
        private async Task ProcessServerError(ProjectItemIdentifier identifier, CancellationToken token)
        {
            Logger.Log("[FORM.PUSH] Server Error");

            await Repository.UpdateFailedToSend(identifier.ItemClientId, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }

        /// <summary>
        /// A null response is sent down the error path, where ProcessPushError handles the missing
        /// errors and stores nothing.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<TemplateInstanceDetailDto> result, ProjectItemIdentifier identifier, CancellationToken token)
        {
            if (result != null && !result.HasError)
            {
                await ProcessPushSuccess(result.Result, identifier, token);
            }
            else
            {
                await ProcessPushError(result, identifier, token);
            }
        }

        /// <summary>
        /// The patch body carries the ETag and only elements that have a GroupId. Groups are
        /// ordered by GroupPosition and elements by ElementInGroupPosition. On every element pass,
        /// all attachments and comments of the instance are read again and then filtered to that
        /// element.
        /// </summary>
        private async Task<InstancePatchRequestDto> PopulatePatchRequestDto(Form form, List<FormElement> elements)
        {
            var dto = new InstancePatchRequestDto
            {
                Description = form.Description,
                MarkClosed = form.IsClosed,
                FormElementInstances = new List<FormElementInstanceRequestDto>(),
                ETag = form.ETag
            };

            var groups = elements
                .Where(elem => elem.GroupId != null)
                .OrderBy(elem => elem.GroupPosition)
                .GroupBy(elem => elem.GroupId)
                .Select(g => g.ToList()
                    .OrderBy(p => p.ElementInGroupPosition)
                    .ToList()).ToList();

            foreach (var group in groups)
            {
                foreach (var formElelement in group)
                {
                    var formElementInstanceDto = new FormElementInstanceRequestDto
                    {
                        Id = formElelement.Id,
                        Value = formElelement.Value != null ? JsonConvert.DeserializeObject(formElelement.Value) : null,
                        ResponseType = (ResponseTypeEnumDto)formElelement.ResponseType
                    };

                    // attachments
                    var attachments = await FormElementAttachmentRepository
                        .ReadFormElementAttachmentsForFormInstanceId(form.ClientId)
                        .ConfigureAwait(false);

                    formElementInstanceDto.Attachments = attachments
                        .Where(x => x.FormElementId == formElelement.Id)
                        .Select(AttachmentMapper.MapToPatchDto);

                    // comments
                    var comments = await FormElementCommentRepository
                        .ReadFormElementCommentsForFormInstanceId(form.ClientId)
                        .ConfigureAwait(false);

                    formElementInstanceDto.Comments = comments
                            .Where(x => x.FormElementId == formElelement.Id)
                            .Select(x =>
                            {
                                var comment = TeamMapper.Instance.Map<FormCommentDto>(x);
                                // Each comment is sent with its version raised by one. Live
                                // comments lose their Id, while deleted ones keep it. Example:
                                // deleted comment Id 7 at version 2 is sent as Id 7 version 3, and
                                // live comment Id 8 at version 1 is sent with a null Id and
                                // version 2.
                                comment.Version = x.Version + 1;

                                if (!comment.IsDeleted)
                                {
                                    comment.Id = null;
                                }

                                return comment;
                            });

                    dto.FormElementInstances.Add(formElementInstanceDto);
                }
            }

            return dto;
        }

        private async Task<InstanceModifyRequestDto> PopulatePutRequestDto(Form form, List<FormElement> elements)
        {
            var dto = new InstanceModifyRequestDto
            {
                Id = form.ClientId,
                Description = form.Description,
                MarkClosed = form.IsClosed,
                Assignment = TeamMapper.Instance.Map<TemplateInstanceDto>(form).Assignment,
                ETag = form.ETag
            };

            // Each element becomes one FormElementRequest carrying its own attachments and
            // comments. The comments use the same version and Id rules as the patch body.
            var groupRequests = new List<FormElementRequest>();
            foreach (var element in elements)
            {
                var attachments = await FormElementAttachmentRepository
                    .ReadFormElementAttachmentsForFormInstanceId(form.ClientId)
                    .ConfigureAwait(false);

                var attachmentDtos = attachments
                    .Where(attachment => attachment.FormElementId == element.Id)
                    .Select(AttachmentMapper.MapToPutDto);

                var comments = await FormElementCommentRepository
                        .ReadFormElementCommentsForFormInstanceId(form.ClientId);

                var commentDtos = comments
                            .Where(x => x.FormElementId == element.Id)
                            .Select(x =>
                            {
                                var comment = TeamMapper.Instance.Map<FormCommentDto>(x);
                                comment.Version = x.Version + 1;

                                if (!comment.IsDeleted)
                                {
                                    comment.Id = null;
                                }

                                return comment;
                            });

                var formElementRequest = new FormElementRequest()
                {
                    Id = element.Id,
                    Value = element.Value != null ? JsonConvert.DeserializeObject(element.Value) : null,
                    GroupId = element.GroupId,
                    GroupName = element.GroupName,
                    ResponseType = (ResponseTypeEnumDto)element.ResponseType,
                    Comments = commentDtos,
                    Attachments = attachmentDtos
                };

                groupRequests.Add(formElementRequest);
            }

            // generate form element groups
            dto.Groups = groupRequests.GroupBy(x => x.GroupId)
                .Where(x => !string.IsNullOrEmpty(x.Key)).Select(group =>
                {
                    return new FormElementGroupRequestDto()
                    {
                        Id = group.Key,
                        Name = group?.FirstOrDefault()?.GroupName,
                        FormElementInstances = group.ToList()
                    };
                }).ToList();

            // Elements with no GroupId are sent as separate entries after the grouped ones, so
            // every non-StaticInformation element appears in the body once.
            var separateFormElements = elements.Where(x => string.IsNullOrEmpty(x.GroupId));
            foreach (var element in separateFormElements)
            {
                var attachments = await FormElementAttachmentRepository
                    .ReadFormElementAttachmentsForFormInstanceId(form.ClientId)
                    .ConfigureAwait(false);

                var attachmentDtos = attachments
                    .Where(attachment => attachment.FormElementId == element.Id)
                    .Select(AttachmentMapper.MapToPutDto);

                var comments = await FormElementCommentRepository
                        .ReadFormElementCommentsForFormInstanceId(form.ClientId);

                var commentDtos = comments
                            .Where(x => x.FormElementId == element.Id)
                            .Select(x =>
                            {
                                var comment = TeamMapper.Instance.Map<FormCommentDto>(x);
                                comment.Version = x.Version + 1;

                                if (!comment.IsDeleted)
                                {
                                    comment.Id = null;
                                }

                                return comment;
                            });

                var formElementRequest = new FormElementRequest()
                {
                    Id = element.Id,
                    Value = element.Value != null ? JsonConvert.DeserializeObject(element.Value) : null,
                    ResponseType = (ResponseTypeEnumDto)element.ResponseType,
                    Comments = commentDtos,
                    Attachments = attachmentDtos
                };

                // Each ungrouped element is wrapped in a group of its own with no Id or Name. This
                // Add works because Groups was built above as a List.
                dto.Groups.Add(new FormElementGroupRequestDto { FormElementInstances = new List<FormElementInstanceRequestDto> { formElementRequest } });
            }

            return dto;
        }
    }
}
