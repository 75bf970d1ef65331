/*
 * Records expanded list groups by key and returns the expanded keys for a given project and area.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    public interface IDrawingListStateService
    {
        void AddGroup(string groupKey);
        void RemoveGroup(string groupKey);
        List<string> GetExpandedOrClear(ProjectIdentifier projectIdentifier, string area);
    }
}
