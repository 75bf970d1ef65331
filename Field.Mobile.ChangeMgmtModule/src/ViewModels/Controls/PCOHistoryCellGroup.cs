/*
 * Holds the history cells that share one key string, forming one section of a grouped history
 * list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PropertyChanged;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    [ExcludeFromCodeCoverage]
    [AddINotifyPropertyChangedInterface]
    public class PCOHistoryCellGroup
    {
        public string GroupKey { get; set; }

        public List<PCOHistoryCell> Items { get; set; }
    }
}
