/*
 * Remembers which list groups are expanded, by string key, and forgets them when the area or the
 * current project changes. Every read and write takes the same static lock, so updates are
 * serialized across all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Unity;

namespace Field.Mobile.DrawingModule.Services
{
    public class DrawingListStateService : IDrawingListStateService
    {
        private string _currentArea = null;
        private static readonly object _expandedGroupsLock = new object();

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        private List<string> _expandedGroups = new List<string>();

        public void AddGroup(string groupKey)
        {
            lock (_expandedGroupsLock)
            {
                // Duplicate keys are ignored, so each key appears at most once.
                if (!_expandedGroups.Any(x => x == groupKey))
                    _expandedGroups.Add(groupKey);
            }
        }

        public void RemoveGroup(string groupKey)
        {
            lock (_expandedGroupsLock)
            {
                // Removes every match. An absent key leaves the list unchanged.
                _expandedGroups.RemoveAll(x => x == groupKey);
            }
        }

        public List<string> GetExpandedOrClear(ProjectIdentifier projectIdentifier, string area)
        {
            lock (_expandedGroupsLock)
            {
                // For example, a call with area "A" followed by one with "B" clears the list. Two
                // calls with "A" clear it only when AppSettingService.CurrentProject differs from
                // projectIdentifier. The returned list is the same instance that AddGroup and
                // RemoveGroup change.
                if (_currentArea != area)
                {
                    _currentArea = area;
                    _expandedGroups.Clear();
                }
                else
                {
                    if (!AppSettingService.CurrentProject.Equals(projectIdentifier))
                        _expandedGroups.Clear();
                }

                return _expandedGroups;
            }
        }
    }
}
