/*
 * Reads, creates, updates and deletes daily logs through DailyLogRepository and enriches each
 * loaded log with the name and organization of its responsible assignment. It also ties a log's
 * child sections to it and schedules the daily log reminder notification. Each method links the
 * caller's token with BaseService.Token, except DeleteDailyLog, which uses BaseService.Token
 * alone. Methods that catch OperationCanceledException answer null, an empty list or 0 on
 * cancellation instead of throwing. SendUpdatedDailyLog is the path that marks a log for sending:
 * it persists the log, then publishes PostProjectItemEvent and starts a background push through
 * SyncManager. UpdateDailyLog only persists the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Enums;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Prism.Events;
using Unity;
using Field.Strings;
using Newtonsoft.Json;
using Field.Mobile.Common.Events;
using Field.DTOs;

namespace Field.Mobile.DailyLogModule.Services
{
    /// <summary>
    /// Daily log service.
    /// </summary>
    public class DailyLogService : BaseDailyLogService, IDailyLogService
    {
        /// <summary>
        /// The daily log repository.
        /// </summary>
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        /// <summary>
        /// The daily log section use repository.
        /// </summary>
        [Dependency]
        public IDailyLogSectionUseRepository DailyLogSectionUseRepository { get; set; }

        /// <summary>
        /// The work log repository.
        /// </summary>
        [Dependency]
        public IDailyLogWorkRepository WorkLogRepository { get; set; }

        /// <summary>
        /// The participant repository.
        /// </summary>
        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        /// <summary>
        /// The event aggregator.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Contacts Repository
        /// </summary>
        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        /// <summary>
        /// Gets or sets the app setting service.
        /// </summary>
        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        /// <summary>
        /// The assignment service.
        /// </summary>
        [Dependency]
        public IAssignmentService AssignmentService { get; set; }

        /// <summary>
        /// The local notification service.
        /// </summary>
        [Dependency]
        public ILocalNotificationService LocalNotificationService { get; set; }

        /// <summary>
        /// The service for daily log activities.
        /// </summary>
        [Dependency]
        public IDailyLogActivityService DailyLogActivityService { get; set; }

        /// <summary>
        /// The service for daily log calls.
        /// </summary>
        [Dependency]
        public IDailyLogCallsService DailyLogCallsService { get; set; }

        /// <summary>
        /// The service for daily log equipment.
        /// </summary>
        [Dependency]
        public IDailyLogEquipmentService DailyLogEquipmentService { get; set; }

        /// <summary>
        /// The service for daily log notes.
        /// </summary>
        [Dependency]
        public IDailyLogNoteService DailyLogNoteService { get; set; }

        /// <summary>
        /// The service for daily log weather.
        /// </summary>
        [Dependency]
        public IDailyLogWeatherService DailyLogWeatherService { get; set; }

        /// <summary>
        /// The service for daily log work.
        /// </summary>
        [Dependency]
        public IDailyLogWorkService DailyLogWorkService { get; set; }

        /// <summary>
        /// Gets the daily log section use.
        /// </summary>
        /// <returns>The daily log section use.</returns>
        /// <param name="dailyLogId">Daily log identifier.</param>
        /// <param name="ct">Ct.</param>
        public async Task<Field.Models.DailyLogSectionUse> GetDailyLogSectionUse(long dailyLogId, CancellationToken ct)
        {
            // Cancelling either the caller's token or the service-wide token stops the reads
            // below. The linked source is disposed when the using block ends.
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    // Fails fast before any repository work. The exception is caught below and
                    // turned into a null result.
                    linkedCts.Token.ThrowIfCancellationRequested();
                    DailyLog log = await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);
                    if (log != null)
                    {
                        // Section use is looked up by the log's project and its
                        // DailyLogConfigurationTypeId, not by the log id. Logs sharing a project
                        // and configuration type therefore get the same result.
                        DailyLogSectionUse dailyLogSectionUse = await DailyLogSectionUseRepository.GetSectionUse(log.ProjectId, log.DailyLogConfigurationTypeId, linkedCts.Token).ConfigureAwait(false);
                        return dailyLogSectionUse;
                    }
                    return null;
                }
                catch (OperationCanceledException)
                {
                    // Cancellation and a missing log both yield null, so callers cannot tell them
                    // apart.
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the daily logs in aysnc.
        /// </summary>
        /// <returns>The daily logs in aysnc.</returns>
        public async Task<List<DailyLog>> GetDailyLogsAsync(int projectId, CancellationToken ct, bool includeHasChildError = false)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    // Only the caller's token is checked here. Cancellation of BaseService.Token
                    // is observed through linkedCts at the repository call.
                    ct.ThrowIfCancellationRequested();
                    // All logs of the project are read, then those with an AssignedDate later than
                    // today's local midnight are dropped. For example, a log assigned tomorrow is
                    // hidden until that day.
                    var dailyLogs = await DailyLogRepository.ReadAllDailyLogsForProject(projectId, linkedCts.Token).ConfigureAwait(false);

                    // filter not due yet daily logs
                    dailyLogs = dailyLogs.Where(x => x.AssignedDate <= DateTime.Now.Date).ToList();

                    foreach(var dailyLog in dailyLogs)
                    {
                        // A log counts as assigned to the current user only when its
                        // ResponsibleAssignmentId equals the current user's global user id and its
                        // state orders before Submitted. A submitted log the user is responsible
                        // for therefore gets false.
                        dailyLog.IsAssignedToMe = dailyLog.ResponsibleAssignmentId == AppSettingService.CurrentUserGlobalUserId && dailyLog.State < DailyLogState.Submitted;
                    }
                    // Each log reported with a child error is matched by Id against the
                    // date-filtered list. Matches are flagged through ChildHasError, and logs that
                    // were filtered out find no match and are skipped. FirstOrDefault scans the
                    // list once per error log.
                    if (includeHasChildError)
                    {
                        var dailyLogsWithChildError = await DailyLogRepository.ReadAllDailyLogsWithChildError(projectId, linkedCts.Token).ConfigureAwait(false);
                        foreach(var logWithError in dailyLogsWithChildError)
                        {
                            var log = dailyLogs.FirstOrDefault(x => x.Id == logWithError.Id);
                            if(log != null)
                            {
                                log.ChildHasError = true;
                            }
                        }
                    }

                    // The result is ordered newest AssignedDate first. If the list were null, an
                    // empty list would be returned instead.
                    return dailyLogs?.OrderByDescending(x => x.AssignedDate).ToList() ?? new List<DailyLog>();
                }
                catch (OperationCanceledException)
                {
                    // Cancellation yields an empty list rather than null, so callers can iterate
                    // without a null check.
                    return new List<DailyLog>();
                }
            }
        }

        /// <summary>
        /// Gets the daily log async.
        /// </summary>
        /// <returns>The daily log async.</returns>
        /// <param name="projectItemIdentifier">Id of the daily log that we are retrieving.</param>
        public async Task<DailyLog> GetDailyLogAsync(ProjectItemIdentifier projectItemIdentifier, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    DailyLog log;
                    // An ItemId of 0 means the log has no server id yet, so it is looked up by its
                    // client Guid instead. For example, an identifier with ItemId 0 and a ClientId
                    // goes to ReadDailyLogByClientId.
                    if (projectItemIdentifier.ItemId != 0)
                        log = await DailyLogRepository.ReadDailyLogById(projectItemIdentifier.ItemId, linkedCts.Token).ConfigureAwait(false);
                    else
                        log = await DailyLogRepository.ReadDailyLogByClientId(projectItemIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);

                    if (log != null)
                    {
                        // A missing assignment leaves AssignedToName null. An organization is
                        // added only for company assignments.
                        Assignment assignedTo = await AssignmentService.GetAssignment(log.ResponsibleAssignmentId, log.ResponsibleAssignmentType, linkedCts.Token).ConfigureAwait(false);
                        log.AssignedToName = assignedTo?.Name;
                        if (assignedTo != null && assignedTo.AssignmentType == Field.Models.Enums.AssignmentType.Company)
                        {
                            // This overload reads the organization name from ContactRepository
                            // using the responsible assignment id. The id and Guid overloads copy
                            // Assignment.OrgName instead.
                            var org = await ContactRepository.GetContactsOrg(log.ResponsibleAssignmentId, linkedCts.Token).ConfigureAwait(false);
                            log.AssignedToOrg = org?.OrganizationName;
                        }
                    }
                    return log;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads by server id and applies the same assignment enrichment, taking the organization
        /// name directly from the assignment.
        /// </summary>
        public async Task<DailyLog> GetDailyLogAsync(long dailyLogId, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    DailyLog log = await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);

                    if (log != null)
                    {
                        Assignment assignedTo = await AssignmentService.GetAssignment(log.ResponsibleAssignmentId, log.ResponsibleAssignmentType, linkedCts.Token).ConfigureAwait(false);
                        log.AssignedToName = assignedTo?.Name;
                        if (assignedTo != null && assignedTo.AssignmentType == Field.Models.Enums.AssignmentType.Company)
                        {
                            log.AssignedToOrg = assignedTo.OrgName;
                        }
                    }
                    return log;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads by client Guid, for logs that may not yet have a server id, with the same
        /// enrichment as the id overload.
        /// </summary>
        public async Task<DailyLog> GetDailyLogAsync(Guid dailyLogClientId, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    DailyLog log = await DailyLogRepository.ReadDailyLogByClientId(dailyLogClientId, linkedCts.Token).ConfigureAwait(false);

                    if (log != null)
                    {
                        Assignment assignedTo = await AssignmentService.GetAssignment(log.ResponsibleAssignmentId, log.ResponsibleAssignmentType, linkedCts.Token).ConfigureAwait(false);
                        log.AssignedToName = assignedTo?.Name;
                        if (assignedTo != null && assignedTo.AssignmentType == Field.Models.Enums.AssignmentType.Company)
                        {
                            log.AssignedToOrg = assignedTo.OrgName;
                        }
                    }
                    return log;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Createi the daily log.
        /// </summary>
        /// <returns>The daily log.</returns>
        /// <param name="dailyLog">Daily log.</param>
        public async Task<int> CreateDailyLog(DailyLog dailyLog, List<Assignment> additionalParticipants, CancellationToken ct)
        {
            // Stays 0 if cancellation happens before Create returns. After Create succeeds, the id
            // is returned even if the participant merge is then cancelled.
            int createId = 0;
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    createId = await DailyLogRepository.Create(dailyLog, linkedCts.Token);
                    var identifier = new ProjectItemIdentifier(dailyLog);
                    // One participant is built per additional assignment and merged for this daily
                    // log. A null list makes Select throw ArgumentNullException, which is not
                    // caught here.
                    var participants = additionalParticipants.Select(x => CreateParticipantFromAssignment(x, dailyLog)).ToList();
                    await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(participants, identifier, ParticipantEntityType.DailyLog, linkedCts.Token).ConfigureAwait(false);
                }
                catch(OperationCanceledException)
                {

                }

                // Returned from inside the using block, so the linked source is disposed after the
                // value is produced.
                return createId;
            }
        }


        /// <summary>
        /// Gets previous daily log.
        /// </summary>
        /// <returns>The previous daily log.</returns>
        /// <param name="currentDailyLog">Current daily log.</param>
        /// <param name="ct">Ct.</param>
        public async Task<DailyLog> GetPreviousDailyLog(DailyLog currentDailyLog, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    DailyLog previousDailyLog = null;
                    // A null current log yields null without touching the repository.
                    if (currentDailyLog != null)
                    {
                        previousDailyLog = await DailyLogRepository.ReadPreviousDailyLogFromSeries(currentDailyLog, linkedCts.Token).ConfigureAwait(false);
                    }
                    return previousDailyLog;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sometimes we have daily log children with a daily log id of 0. In some cases we need to update
        /// that id. It seems to happen when we're creating data with the app offline and it allows the user
        /// to successfully save  the child.
        /// </summary>
        /// <returns>The daily log dependants ids for previously offline data.</returns>
        /// <param name="dailyLog">Daily log.</param>
        /// <param name="ct">cancellation token</param>
        public async Task UpdateDailyLogIdsForPreviouslyOfflineData(DailyLog dailyLog, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    // The identifier keeps the log's other identifying values but has ItemId
                    // forced to 0. This matches children saved while the log still had id 0, and
                    // each child service receives that identifier together with the log's real Id.
                    ProjectItemIdentifier dailyLogIdentifier = new ProjectItemIdentifier(dailyLog);
                    dailyLogIdentifier.ItemId = 0;
                    // The six section services are updated one after another. Cancellation part
                    // way leaves earlier sections updated and later ones unchanged, and it returns
                    // without error.
                    await DailyLogActivityService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                    await DailyLogCallsService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                    await DailyLogEquipmentService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                    await DailyLogNoteService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                    await DailyLogWeatherService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                    await DailyLogWorkService.UpdateChildItemsWithDailyLogId(dailyLogIdentifier, dailyLog.Id, linkedCts.Token).ConfigureAwait(false);
                }
                catch(OperationCanceledException)
                {

                }
            }
        }

        /// <summary>
        /// Updates the daily log.
        /// </summary>
        /// <returns>The daily log.</returns>
        /// <param name="dailyLog">Daily log.</param>
        /// <param name="ct">Ct.</param>
        public async Task UpdateDailyLog(DailyLog dailyLog, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // Persists the log without marking it for sending, so no push is started from
                    // here.
                    await DailyLogRepository.Upsert(dailyLog, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Updates the daily log and marks the daily log for sending
        /// </summary>
        /// <returns>The daily log.</returns>
        /// <param name="dailyLog">Daily log.</param>
        /// <param name="ct">Ct.</param>
        public async Task SendUpdatedDailyLog(DailyLog dailyLog, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The send mark and a fresh UpdatedDate are set before the Upsert so the
                    // stored record carries both. The event and the background push follow only
                    // after the Upsert completes.
                    dailyLog.MarkForSending();
                    dailyLog.UpdatedDate = DateTimeOffset.Now;
                    await DailyLogRepository.Upsert(dailyLog, linkedCts.Token).ConfigureAwait(false);
                    var identifier = new ProjectItemIdentifier(dailyLog);
                    EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(true, false, identifier, false));
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Deletes the daily log.
        /// </summary>
        /// <returns>The daily log.</returns>
        /// <param name="dailyLogId">Daily log identifier.</param>
        public async Task DeleteDailyLog(long dailyLogId)
        {
            // Uses BaseService.Token only and catches nothing, so cancellation propagates to the
            // caller. An id with no stored log does nothing.
            var dailyLog = await DailyLogRepository.ReadDailyLogById(dailyLogId, BaseService.Token).ConfigureAwait(false);
            if (dailyLog != null)
            {
              await DailyLogRepository.Delete(dailyLog, BaseService.Token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reschedules today's daily log reminder notification for next week, in the case that there are no open daily logs
        /// </summary>
        public async Task ScheduleDailyLogNotificationForNextWeekIfNoOpenDailyLogs(CancellationToken token)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    // Today's reminder is moved to next week only when both queries return
                    // nothing. A single open log or open work item keeps the reminder where it is.
                    var openDailyLogs = await DailyLogRepository.ReadOpenDailyLogsNotInWorkItemTable(linkedCts.Token).ConfigureAwait(false);
                    var dailyLogWorkItems = await DailyLogRepository.ReadOpenDailyLogWorkItemsIfLatest(linkedCts.Token).ConfigureAwait(false);
                    if (!openDailyLogs.Any() && !dailyLogWorkItems.Any())
                    {
                        RepeatNotificationDays notificationSettings = AppSettingService.DailyLogNotificationDays;
                        // Uses the user's repeat-day settings, the daily log notification ids and
                        // localized title and message texts.
                        LocalNotificationService.RescheduleTodaysNotificationForNextWeek(notificationSettings, NotificationIds.DailyLogIds, FieldLocalization.Reminder, FieldLocalization.DailyLogReminderNotification);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Creates a participant of the daily log from the given assignment.
        /// </summary>
        /// <param name="assignment">the assignment to turn into a participant</param>
        /// <param name="dailyLog">the daily log the participant belongs to</param>
        /// <returns>The new participant.</returns>
        private Participant CreateParticipantFromAssignment(Assignment assignment, DailyLog dailyLog)
        {
            // Id 0 marks the participant as new. The entity fields link it to the daily log by
            // both server id and client id, and the enterprise is taken from the log.
            Participant requiredParticipant = new Participant()
            {
                EnterpriseId = dailyLog.EnterpriseId,
                AssignmentId = assignment.AssignmentId,
                AssignmentType = assignment.AssignmentType,
                Id = 0,
                EntityId = dailyLog.Id,
                EntityClientId = dailyLog.ClientId,
                EntityType = ParticipantEntityType.DailyLog
            };
            return requiredParticipant;
        }
    }
}
