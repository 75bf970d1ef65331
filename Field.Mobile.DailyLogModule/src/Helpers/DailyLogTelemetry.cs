/*
 * Builds a flat string dictionary of identifiers for an attachment on a daily log child item and
 * sends it as one telemetry event. The caller passes only the action; the module name
 * "DailyLogModule" and the subject "ItemDetail" are fixed.
 */
using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.Mobile.Common.Sync;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Helpers
{
    public class DailyLogTelemetry
    {
        public static void AddChildTelemetryAttachmentEvent(string action, ProjectItemIdentifier projectItemIdentifier, AttachmentEntityType attachmentEntityType, Guid entityClientId, long entityId)
        {
            // Combines the child entity's Id and ClientId with the parent daily log, project,
            // business unit and enterprise ids from the identifier, plus the attachment entity
            // type name.
            var itemDetailTelemetryDictionary = new Dictionary<string, string>()
            {
                { "EntityId",  (entityId.ToString() ?? string.Empty)},
                { "EntityClientId", entityClientId.ToString() ?? string.Empty },
                { "DailyLogId",  projectItemIdentifier.ItemId.ToString() ?? string.Empty },
                { "DailyLogClientId",  projectItemIdentifier.ItemClientId.ToString() ?? string.Empty },
                { "Project",  projectItemIdentifier.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", projectItemIdentifier.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", projectItemIdentifier.EnterpriseId.ToString() ?? string.Empty },
                { "AttachmentEntityType", attachmentEntityType.ToString() ?? string.Empty }
            };
            Telemetry.TrackEvent("DailyLogModule", "ItemDetail", action, itemDetailTelemetryDictionary);
        }
    }
}
