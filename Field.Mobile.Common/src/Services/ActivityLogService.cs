/*
 * Loads the activity logs for one entity and, on request, attaches their change-log and property
 * records by matching each record's ActivityLogId to a log's Id. The three repositories are filled
 * by Unity property injection and must be set before the method runs. A null log result or a
 * cancelled operation yields an empty list rather than null or an exception, while any other
 * exception propagates to the caller.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class ActivityLogService : IActivityLogService
    {
        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        public async Task<List<ActivityLog>> GetActivityLogsAsync(long entityId,
            ICollection<WorkItemEntityType> entityTypes, CancellationToken cancellationToken,
            bool includeChangeLogs = true, bool includeProperties = false)
        {
            try
            {
                var result = await ActivityLogRepository.ReadActivityLogs(entityId, entityTypes, cancellationToken);
                // Returning here means neither optional repository is queried when there are no
                // logs to attach records to.
                if (result == null) return new List<ActivityLog>();

                if (includeChangeLogs)
                {
                    var changeLogs = await ChangeLogRepository.ReadChangeLogs(entityId, cancellationToken);

                    if (changeLogs != null)
                    {
                        // Only logs whose ActionName is exactly "Modified" receive change logs. A
                        // Modified log with no matching records gets an empty list, and logs with
                        // any other action keep whatever ChangeLogs they already had.
                        foreach (var activityLog in result.Where(x => x.ActionName == "Modified"))
                        {
                            activityLog.ChangeLogs =
                                changeLogs.Where(y => y.ActivityLogId == activityLog.Id).ToList();
                        }
                    }
                }

                if (includeProperties)
                {
                    var properities = await ActivityLogPropertyRepository.ReadEntityActivityLogProperties(entityId, cancellationToken);

                    // An empty property set skips the loop entirely, so StateChanged logs keep
                    // their existing Properties instead of being given empty lists.
                    if (properities != null && properities.Any())
                    {
                        foreach (var activityLog in result.Where(x => x.ActionName == "StateChanged"))
                        {
                            activityLog.Properties =
                                properities.Where(y => y.ActivityLogId == activityLog.Id).ToList();
                        }
                    }
                }

                return result;
            }
            catch (OperationCanceledException)
            {
                return new List<ActivityLog>();
            }
        }
    }
}
