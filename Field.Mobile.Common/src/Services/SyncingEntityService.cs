/*
 * Turns a SyncingEntity into a WorkItem summary. It switches on the work item type, reads the
 * matching record from a repository resolved from the Unity container at call time, and copies the
 * record's enterprise, business unit and project plus a few type-specific name/value properties.
 * Every builder returns null when its record cannot be found, and BuildAssociatedWorkItem passes
 * that null on. Documents also get a slash-separated path, built by walking parent folders upward
 * onto a stack. Daily logs reached through a child record are located by trying each child
 * repository in a fixed order until one matches.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Only the three properties below are injected; repositories are resolved from
    /// ContainerProvider inside each method, so ContainerProvider must be set before any Build call
    /// runs.
    /// </summary>
    public class SyncingEntityService : ISyncingEntityService
    {
        [Dependency]
        public IUnityContainer ContainerProvider { get; set; }

        /// <summary>
        /// Used only on the document path, and called with a null-conditional, so an unset logger
        /// just skips the message.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }

        /// <summary>
        /// Every builder fills CustomModuleName from this service, keyed by the record's enterprise
        /// id and the work item type.
        /// </summary>
        [Dependency]
        public ICustomResourceStringService CustomResourceStringService { get; set; }

        /// <summary>
        /// Returns null for the special WorkItemId "-1000" and for any type not listed in the
        /// switch. Otherwise it returns the matching builder's result, which is itself null when
        /// the record is not found.
        /// </summary>
        public async Task<WorkItem> BuildAssociatedWorkItem(SyncingEntity syncingEntity)
        {
            // The raw string is compared before any parsing, so this case never reaches a
            // repository.
            if (syncingEntity.WorkItemId == "-1000")
                return null;

            switch (syncingEntity.WorkItemType)
            {
                case WorkItemEntityType.Rfi:
                    return await BuildRfiWorkItem(syncingEntity);
                case WorkItemEntityType.Document:
                    return await BuildDocumentWorkItem(syncingEntity);
                case WorkItemEntityType.Issue:
                    return await BuildIssueWorkItem(syncingEntity);
                case WorkItemEntityType.DailyLog:
                    return await BuildDailyLogWorkItem(syncingEntity);
                case WorkItemEntityType.Submittal:
                    return await BuildSubmittalWorkItem(syncingEntity);
                case WorkItemEntityType.ProjectForm:
                    return await BuildFormWorkItem(syncingEntity);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks up the form by the syncing entity's own client id, then by the work item client id
        /// when the syncing entity is a child of the form.
        /// </summary>
        private async Task<WorkItem> BuildFormWorkItem(SyncingEntity syncingEntity)
        {
            // Resolved per call rather than kept in a field, which matches how every other builder
            // obtains its repository.
            var formRepository = ContainerProvider.Resolve<IFormRepository>();
            var form = await formRepository.ReadByClientId(syncingEntity.EntityClientId);
            if (form == null && syncingEntity.WorkItemClientId != null)
                form = await formRepository.ReadByClientId(syncingEntity.WorkItemClientId.Value);
            if (form == null)
                return null;

            // Unlike the other builders, EntityId is the form's ClientId guid rather than a
            // numeric Id, and no ProjectDescription is set.
            var workItem = new WorkItem
            {
                EntityId           = form.ClientId.ToString(),
                EntityTypeId       = (int)syncingEntity.WorkItemType,
                EnterpriseId       = form.EnterpriseId,
                BusinessUnitId     = form.BusinessUnitId,
                ProjectId          = form.ProjectId,
                CustomModuleName   = CustomResourceStringService.GetCustomModuleNameForEnterprise(form.EnterpriseId, WorkItemEntityType.ProjectForm),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                    { "ContextId", form.ContextId.ToString() },
                    { "TemplateName", form.TemplateName }
                })
            };
            return workItem;
        }

        private async Task<WorkItem> BuildSubmittalWorkItem(SyncingEntity syncingEntity)
        {
            var submittalRepository = ContainerProvider.Resolve<ISubmittalRepository>();

            // TryParse leaves workItemId at 0 when WorkItemId is null or not numeric. For example,
            // "abc" gives 0, so the identifier then carries ItemId 0 with the client id, or
            // Guid.Empty when that is null.
            long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemId);
            // ProjectIdentifier.Empty means the item is described only by its own ids and type,
            // not by a project.
            var itemAndClientId = new ProjectItemIdentifier
            {
                ItemId = workItemId,
                ItemClientId = syncingEntity.WorkItemClientId ?? Guid.Empty,
                ItemEntityType = syncingEntity.WorkItemType,
                ProjectIdentifier = ProjectIdentifier.Empty
            };

            var submittal = await submittalRepository.ReadExpandedSubmittal(itemAndClientId)
                .ConfigureAwait(true);

            if (submittal == null)
                return null;

            // The empty dictionary gives an empty property list, not null. ProjectDescription here
            // comes from the submittal's own Description.
            var workItem = new WorkItem
            {
                EntityId           = submittal.Id.ToString(),
                EntityTypeId       = (int)syncingEntity.WorkItemType,
                EnterpriseId       = submittal.EnterpriseId,
                BusinessUnitId     = submittal.BusinessUnitId,
                ProjectId          = submittal.ProjectId,
                ProjectDescription = submittal.Description,
                CustomModuleName   = CustomResourceStringService.GetCustomModuleNameForEnterprise(submittal.EnterpriseId, WorkItemEntityType.Submittal),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                })
            };
            return workItem;
        }

        private async Task<WorkItem> BuildRfiWorkItem(SyncingEntity syncingEntity)
        {
            var rfiRepository = ContainerProvider.Resolve<IRfiRepository>();

            // Same id parsing as the submittal builder: a missing or non-numeric WorkItemId
            // becomes 0.
            long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemId);
            var itemAndClientId = new ProjectItemIdentifier
            {
                ItemId = workItemId,
                ItemClientId = syncingEntity.WorkItemClientId ?? Guid.Empty,
                ItemEntityType = syncingEntity.WorkItemType,
                ProjectIdentifier = ProjectIdentifier.Empty
            };

            var rfi = await rfiRepository.ReadExpandedRfi(itemAndClientId)
                .ConfigureAwait(true);

            if (rfi == null)
                return null;

            // ProjectDescription comes from the RFI's ProjectName. The three properties are copied
            // as-is, so null strings pass straight into the property values.
            var workItem = new WorkItem
            {
                EntityId           = rfi.Id.ToString(),
                EntityTypeId       = (int)syncingEntity.WorkItemType,
                EnterpriseId       = rfi.EnterpriseId,
                BusinessUnitId     = rfi.BusinessUnitId,
                ProjectId          = rfi.ProjectId,
                ProjectDescription = rfi.ProjectName,
                CustomModuleName   = CustomResourceStringService.GetCustomModuleNameForEnterprise(rfi.EnterpriseId, WorkItemEntityType.Rfi),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                    { "Number", rfi.Number },
                    { "Subject", rfi.Subject },
                    { "DocumentTypeDescription", rfi.DocumentTypeDescription }
                })
            };
            return workItem;
        }

        /// <summary>
        /// Maps each key/value pair to a WorkItemProperty with the same Name and Value; an empty
        /// dictionary yields an empty list and null values are kept.
        /// </summary>
        private List<WorkItemProperty> DictionaryToPropertyList(Dictionary<string, string> dict)
        {
            return dict.Select(pair => new WorkItemProperty {Name = pair.Key, Value=pair.Value}).ToList();
        }

        private async Task<WorkItem> BuildIssueWorkItem(SyncingEntity syncingEntity)
        {
            var issueRepository = ContainerProvider.Resolve<IIssueRepository>();

            long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemId);
            // ItemEntityType is set to the Issue constant. BuildAssociatedWorkItem only calls this
            // method for Issue, so this equals syncingEntity.WorkItemType.
            var itemAndClientId = new ProjectItemIdentifier
            {
                ItemId = workItemId,
                ItemClientId = syncingEntity.WorkItemClientId ?? Guid.Empty,
                ItemEntityType = WorkItemEntityType.Issue,
                ProjectIdentifier = ProjectIdentifier.Empty
            };

            var issue = await issueRepository.ReadExpandedIssue(itemAndClientId)
                .ConfigureAwait(true);

            if (issue == null)
                return null;

            var workItem = new WorkItem
            {
                EntityId           = issue.Id.ToString(),
                EntityTypeId       = (int)syncingEntity.WorkItemType,
                EnterpriseId       = issue.EnterpriseId,
                BusinessUnitId     = issue.BusinessUnitId,
                ProjectId          = issue.ProjectId,
                ProjectDescription = issue.ProjectName,
                CustomModuleName   = CustomResourceStringService.GetCustomModuleNameForEnterprise(issue.EnterpriseId, WorkItemEntityType.Issue),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                    { "Number", issue.Number },
                    { "Title", issue.Title },
                    { "DocumentTypeDescription", issue.DocumentTypeDescription },
                    { "State", issue.State.ToString() }
                })
            };
            return workItem;
        }

        /// <summary>
        /// Finds the document either by a numeric id in the folder content repository or by client
        /// id in the document repository. It returns null if neither key is usable or the lookup
        /// misses, then builds a folder path from the item's parent up to the project root.
        /// </summary>
        private async Task<WorkItem> BuildDocumentWorkItem(SyncingEntity syncingEntity)
        {
            var navigationGridItemRepository =
                ContainerProvider.Resolve<IFolderContentItemRepository>();
            var projectDocumentsNavigationItemRepository =
                ContainerProvider.Resolve<IFolderMetaDataRepository>();

            long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemIdParsed);
            long workItemId;
            long workItemParentId;
            string workItemName;
            long projectId;
            // A nonzero parsed id selects the folder content lookup; 0, from a missing or
            // unparsable WorkItemId, falls through to the client id branch.
            if (workItemIdParsed != 0)
            {
                var navGridItem = await navigationGridItemRepository.Read(workItemIdParsed)
                    .ConfigureAwait(true);

                if (navGridItem == null)
                    return null;

                workItemId = navGridItem.ItemId;
                workItemParentId = navGridItem.ParentId;
                workItemName = navGridItem.Name;
                projectId = navGridItem.ProjectId;
            }

            else if (syncingEntity.WorkItemClientId != null)
            {
                var documentRepository = ContainerProvider.Resolve<IDocumentRepository>();
                var document = await documentRepository.ReadByClientId(syncingEntity.WorkItemClientId.Value)
                    .ConfigureAwait(true);

                if (document == null)
                    return null;

                workItemId = document.Id;
                workItemParentId = document.ParentId;
                workItemName = document.Name;
                projectId = document.ProjectId;
            }
            else
            {
                return null;
            }


            // GetFolderStack pushes the immediate parent first and each ancestor after it, and a
            // Stack enumerates last-pushed first, so joining it lists the top-most folder first.
            var folderStack = new Stack<string>();
            var rootFolder = await FindRootFolder(projectDocumentsNavigationItemRepository,
                navigationGridItemRepository, projectId, workItemParentId, folderStack);

            // The stack may already hold names at this point; they are discarded along with the
            // null result.
            if (rootFolder == null)
            {
                Logger?.Log($"ERROR - {nameof(SyncingEntityService)} - Could not get root folder for project {projectId}");
                return null;
            }

            // Pushed after the walk, so the root name ends up first in the joined path.
            folderStack.Push(rootFolder.FolderName);


            // Example: item "a.pdf" whose parent "Sub" sits under "Plans", with root "Root", gives
            // Root/Plans/Sub/a.pdf. With no readable parent folder it gives Root/a.pdf.
            var path = string.Join("/", folderStack) + "/" + workItemName;

            // Enterprise, business unit and project come from the root folder rather than the
            // item, and the root folder's name doubles as ProjectDescription.
            var workItem = new WorkItem
            {
                EntityId = workItemId.ToString(),
                EntityTypeId = (int) syncingEntity.WorkItemType,
                EnterpriseId = rootFolder.EnterpriseId,
                BusinessUnitId = rootFolder.BusinessUnitId,
                ProjectId = rootFolder.ProjectId,
                ProjectDescription = rootFolder.FolderName,
                CustomModuleName = CustomResourceStringService.GetCustomModuleNameForEnterprise(rootFolder.EnterpriseId, WorkItemEntityType.Document),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                    { "Path", path }
                })
            };
            return workItem;
        }

        /// <summary>
        /// Reads the project's root folder, then fills folderStack from folderId upward, and
        /// returns only the root folder. The stack is filled even when the root is null, because
        /// the two reads do not depend on each other.
        /// </summary>
        private async Task<FolderMetaData> FindRootFolder(IFolderMetaDataRepository rootFolderRepository,
            IFolderContentItemRepository navigationGridItemRepository, long projectId, long folderId,
            Stack<string> folderStack)
        {
            var rootFolder = await rootFolderRepository.ReadRootFolderByProjectId(projectId);
            await GetFolderStack(navigationGridItemRepository, folderId, folderStack);
            return rootFolder;
        }

        /// <summary>
        /// Recursive walk: each found folder's name is pushed, then its ParentId is read next. The
        /// recursion stops only when Read returns null.
        /// </summary>
        private async Task GetFolderStack(IFolderContentItemRepository navigationGridItemRepository, long folderId,
            Stack<string> folderStack)
        {
            var folder = await navigationGridItemRepository.Read(folderId);
            if (folder != null)
            {
                folderStack.Push(folder.Name);
                await GetFolderStack(navigationGridItemRepository, folder.ParentId, folderStack);
            }
        }

        /// <summary>
        /// Works out either a numeric daily log id or a client id, depending on what kind of entity
        /// is syncing, reads the log by whichever is set, and adds the project description from the
        /// project repository.
        /// </summary>
        private async Task<WorkItem> BuildDailyLogWorkItem(SyncingEntity syncingEntity)
        {
            var projectRepository = ContainerProvider.Resolve<IProjectRepository>();
            var dailyLogRepository = ContainerProvider.Resolve<IDailyLogRepository>();

            long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemId);
            long dailyLogId;
            // A default Guid is Guid.Empty, and it stays that way in the attachment branch
            // whenever a numeric id is found.
            Guid dailyLogClientId = new Guid();

            switch (syncingEntity.EntityType)
            {
                // The daily log itself is syncing, so its own EntityClientId is its client id and
                // the parsed WorkItemId is its numeric id.
                case SyncableEntityType.DailyLog:
                    dailyLogId = workItemId;
                    dailyLogClientId = syncingEntity.EntityClientId;
                    break;
                // An attachment's work item may be a child record of a log. The client id search
                // through child repositories runs only when no numeric id was found at all.
                case SyncableEntityType.Attachment:
                    dailyLogId = await GetDailyLogId(syncingEntity).ConfigureAwait(false);
                    if (dailyLogId == 0)
                    {
                        dailyLogClientId = await GetDailyLogClientId(syncingEntity).ConfigureAwait(false);
                    }

                    break;
                // Any other entity type uses the work item's own ids directly, with a missing
                // client id becoming Guid.Empty.
                default:
                    dailyLogId = workItemId;
                    dailyLogClientId = syncingEntity.WorkItemClientId ?? Guid.Empty;
                    break;
            }

            // A nonzero id wins. Otherwise the client id is used, even when it is Guid.Empty, and
            // the repository's answer to that decides whether null is returned below.
            var dailyLog = dailyLogId != 0
                ? await dailyLogRepository.ReadDailyLogById(dailyLogId)
                .ConfigureAwait(false)
                : await dailyLogRepository.ReadDailyLogByClientId(dailyLogClientId)
                .ConfigureAwait(false);

            if (dailyLog == null)
                return null;

            // The project is read by the daily log's ProjectId and supplies only
            // ProjectDescription.
            var project = await projectRepository.GetProjectWithInfo(dailyLog.ProjectId);

            var workItem = new WorkItem
            {
                EntityId           = dailyLog.Id.ToString(),
                EntityTypeId       = (int)syncingEntity.WorkItemType,
                EnterpriseId       = dailyLog.EnterpriseId,
                BusinessUnitId     = dailyLog.BusinessUnitId,
                ProjectId          = dailyLog.ProjectId,
                ProjectDescription = project.ProjectDescription,
                CustomModuleName   = CustomResourceStringService.GetCustomModuleNameForEnterprise(dailyLog.EnterpriseId, WorkItemEntityType.DailyLog),
                WorkItemProperties = DictionaryToPropertyList(new Dictionary<string, string>
                {
                    { "Title", dailyLog.Title },
                    { "AssignedDate", dailyLog.AssignedDate.ToString() }
                })
            };

            return workItem;
        }

        /// <summary>
        /// Prefers the daily log id of a child record matched by WorkItemClientId; if no child
        /// matches, it falls back to the parsed WorkItemId, giving 0 when that is missing or not
        /// numeric.
        /// </summary>
        private async Task<long> GetDailyLogId(SyncingEntity syncingEntity)
        {
            // CancellationToken.None means this child search cannot be cancelled from outside.
            long dailyLogIdIfWorkItemIdIsChild = await FindDailyLogIdGivenChildClientId(syncingEntity.WorkItemClientId ?? Guid.Empty, CancellationToken.None);
            long dailyLogId;
            if (dailyLogIdIfWorkItemIdIsChild != 0)
            {
                dailyLogId = dailyLogIdIfWorkItemIdIsChild;
            }
            else
            {
                long.TryParse(syncingEntity.WorkItemId?.ToString(), out long workItemId);
                dailyLogId = workItemId;
            }

            return dailyLogId;
        }

        /// <summary>
        /// Returns Guid.Empty without any lookup when WorkItemClientId is null.
        /// </summary>
        private async Task<Guid> GetDailyLogClientId(SyncingEntity syncingEntity)
        {
            return syncingEntity.WorkItemClientId != null
                ? await FindDailyLogClientIdGivenChildClientId((Guid)syncingEntity.WorkItemClientId, CancellationToken.None)
                : Guid.Empty;
        }

        /// <summary>
        /// Tries notes, work, weather, activity, equipment and calls in that order, and the first
        /// match's DailyLogId wins. Each later repository is resolved and queried only through the
        /// continuation, so none run after a match. If all miss, the result is 0.
        /// </summary>
        private async Task<Int64> FindDailyLogIdGivenChildClientId(Guid clientId, CancellationToken token)
        {
            return await TryDailyLogChildRepository<IDailyLogNotesRepository, DailyLogNote>(
                                    (notes) => notes.ReadChildLogByClientId(clientId, token),
                                    (note) => note.DailyLogId,
                                    () => TryDailyLogChildRepository<IDailyLogWorkRepository, DailyLogWork>(
                                          (works) => works.ReadChildLogByClientId(clientId, token),
                                          (work) => work.DailyLogId,
                                          () => TryDailyLogChildRepository<IDailyLogWeatherRepository, DailyLogWeather>(
                                                 (weathers) => weathers.ReadChildLogByClientId(clientId, token),
                                                 (weather) => weather.DailyLogId,
                                                 () => TryDailyLogChildRepository<IDailyLogActivityRepository, DailyLogActivity>(
                                                        (activities) => activities.ReadChildLogByClientId(clientId, token),
                                                        (activity) => activity.DailyLogId,
                                                        () => TryDailyLogChildRepository<IDailyLogEquipmentRepository, DailyLogEquipment>(
                                                               (equipment) => equipment.ReadChildLogByClientId(clientId, token),
                                                               (equipment) => equipment.DailyLogId,
                                                               () => TryDailyLogChildRepository<IDailyLogCallsRepository, DailyLogCallLog>(
                                                                      (calls) => calls.ReadChildLogByClientId(clientId, token),
                                                                      (call) => call.DailyLogId,
                                                                      () => Task.FromResult<long>(0)
                                                               )
                                                        )
                                                 )
                                          )
                                    )
                                  );
        }

        /// <summary>
        /// Same order and short-circuiting as the numeric search, but returns the matched child's
        /// DailyLogClientId, or Guid.Empty when no child matches.
        /// </summary>
        private async Task<Guid> FindDailyLogClientIdGivenChildClientId(Guid clientId, CancellationToken token)
        {
            return await TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogNotesRepository, DailyLogNote>(
                (notes) => notes.ReadChildLogByClientId(clientId, token),
                (note) => note.DailyLogClientId,
                () => TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogWorkRepository, DailyLogWork>(
                    (works) => works.ReadChildLogByClientId(clientId, token),
                    (work) => work.DailyLogClientId,
                    () => TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogWeatherRepository, DailyLogWeather>(
                        (weathers) => weathers.ReadChildLogByClientId(clientId, token),
                        (weather) => weather.DailyLogClientId,
                        () => TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogActivityRepository, DailyLogActivity>(
                            (activites) => activites.ReadChildLogByClientId(clientId, token),
                            (activity) => activity.DailyLogClientId,
                            () => TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogEquipmentRepository, DailyLogEquipment>(
                                (equipment) => equipment.ReadChildLogByClientId(clientId, token),
                                (equipment) => equipment.DailyLogClientId,
                                () => TryDailyLogChildRepositoryWithDailyLogClientId<IDailyLogCallsRepository, DailyLogCallLog>(
                                    (calls) => calls.ReadChildLogByClientId(clientId, token),
                                    (call) => call.DailyLogClientId,
                                    () => Task.FromResult<Guid>(Guid.Empty)
                                )
                            )
                        )
                    )
                )
                );
        }

        /// <summary>
        /// One link of the chain: it resolves the repository and, if one is returned, reads the
        /// child and returns its id. A null repository or a null child moves on to the
        /// continuation.
        /// </summary>
        private async Task<Guid> TryDailyLogChildRepositoryWithDailyLogClientId<TRepository, TChild>(Func<TRepository, Task<TChild>> readFunction, Func<TChild, Guid> idFunction, Func<Task<Guid>> continuation)
        {
            var repository = ContainerProvider.Resolve<TRepository>();
            if (repository != null)
            {
                var child = await readFunction(repository);
                if (child != null)
                {
                    return idFunction(child);
                }
            }
            return await continuation.Invoke();
        }

        /// <summary>
        /// Numeric twin of the helper above; the same rules apply, but it returns a long
        /// DailyLogId.
        /// </summary>
        private async Task<Int64> TryDailyLogChildRepository<TRepository, TChild>(Func<TRepository, Task<TChild>> readFunction, Func<TChild, Int64> idFunction, Func<Task<long>> continuation)
        {
            var repository = ContainerProvider.Resolve<TRepository>();
            if (repository != null)
            {
                var child = await readFunction(repository);
                if (child != null)
                {
                    return idFunction(child);
                }
            }
            return await continuation.Invoke();
        }
    }
}
