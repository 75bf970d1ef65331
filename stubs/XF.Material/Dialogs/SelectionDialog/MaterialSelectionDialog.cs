// Stands in for the XF.Material package: a selection dialog, answered through the current page's
// own DisplayActionSheet.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace XF.Material.Forms.UI.Dialogs.SelectionDialog
{
    public static class MaterialSelectionDialog
    {
        /// <summary>
        /// The index of the chosen item, or -1 when the sheet was dismissed.
        /// </summary>
        public static Task<int> SelectAsync(string title, IList<string> items, string dismissiveText)
        {
            return CurrentPage.AskAsync(async page =>
            {
                var chosen = await page.DisplayActionSheet(title, dismissiveText, null, items.ToArray());
                return chosen == null || chosen == dismissiveText ? -1 : items.IndexOf(chosen);
            }, -1);
        }
    }
}
