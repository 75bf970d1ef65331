/*
 * Extension methods on DrawingItem. One builds a RecentRecord from the drawing's identifiers, with
 * a localized description and the current time. The other forwards a telemetry event carrying the
 * drawing's identifiers to TelemetryHelper.
 */
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Helpers;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Enums;
using Field.Strings;
using System;

namespace Field.Mobile.DrawingModule.Extensions
{
    public static class DrawingItemExtensions
    {
        public static RecentRecord CreateRecentRecord(this DrawingItem recentDrawing)
        {
            // ItemGuid takes the drawing's ClientId. Description fills the localized format with
            // sheet number then sheet name. TimeStamp is the local time with offset at the moment
            // of the call, and EntityType stores the enum value as a long.
            return new RecentRecord
            {
                Id = recentDrawing.Id,
                EnterpriseId = recentDrawing.EnterpriseId,
                BusinessUnitId = recentDrawing.BusinessUnitId,
                ProjectId = recentDrawing.ProjectId,
                ItemGuid = recentDrawing.ClientId,
                Description = string.Format(FieldLocalization.Drawing_Display_String_Format, recentDrawing.SheetNumber, recentDrawing.SheetName),
                Type = RfiLocalization.Drawing,
                FileIconType = FileIconType.Drawing,
                TimeStamp = DateTimeOffset.Now,
                EntityType = (long)Field.DTOs.Enums.WorkItemEntityType.Drawing
            };
        }

        /// <summary>
        /// Sends a drawing-module usage event that carries the drawing's identifiers.
        /// </summary>
        public static void AddTelemetryEvent(this DrawingItem drawing, string subject, string action)
        {
            TelemetryHelper.AddTelemetryEvent(new ProjectItemIdentifier(drawing), subject, action);
        }
    }
}
