// Stands in for the XF.Material package: a dialog that stays open until it is dismissed.
using System.Threading.Tasks;

namespace XF.Material.Forms.UI.Dialogs
{
    public interface IMaterialModalPage
    {
        string MessageText { get; set; }

        Task DismissAsync();
    }
}
