/*
 * Returns the action bar entries to show for an integer state value.
 */
using System.Collections.Generic;

namespace Field.Mobile.Common.Interfaces
{
    public interface IActionBar
    {
        IList<IActionBarAction> GetActionBarActions(int state);
    }
}
