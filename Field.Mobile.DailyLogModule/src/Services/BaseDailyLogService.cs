/*
 * Base for the daily log child-item services: subclasses get an injected attachment repository, a
 * telemetry helper, and an attachment lookup that callers can await without handling cancellation
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Models;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Services
{
    public class BaseDailyLogService : BaseService
    {
        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        /// <summary>
        /// Sends one event under the "DailyLogModule" and "BaseDailyLogService" names, with the
        /// action and the three ids turned into string properties.
        /// </summary>
        protected void TrackDailyLogEntityChangeTelemetry(string action, Guid clientId, int enterpriseId, long dailyLogId)
        {
            var properties = new Dictionary<string, string>()
            {
                { "ClientId", clientId.ToString() },
                { "Enterprise", enterpriseId.ToString() },
                { "DailyLogId", dailyLogId.ToString() },
            };
            Telemetry.TrackEvent("DailyLogModule", "BaseDailyLogService", action, properties);
        }

        public async Task<List<Attachment>> GetAttachmentsForDailyLogChildItem(AttachmentEntityType entityType,
            long entityId,
            Guid entityClientId,
            CancellationToken ct)
        {
            // Links the caller's token with the inherited service Token, so either one can cancel
            // the read.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var identifier = new ProjectItemIdentifier(entityId, entityClientId);

                    return await AttachmentRepository.ReadAttachments(identifier, entityType, linkedCts.Token)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is swallowed, so callers get an empty list instead of an
                    // exception and can keep going.
                    return new List<Attachment>();
                }
            }
        }
    }
}
