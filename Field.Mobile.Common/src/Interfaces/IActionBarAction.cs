/*
 * Describes one action bar entry as mutable properties covering its look, the command it runs, and
 * which project item it targets.
 */
using Field.Mobile.Common.Sync;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.Interfaces
{
    public interface IActionBarAction
    {
        string Image { get; set; }
        Color ImageTint { get; set; }
        ICommand Command { get; set; }
        string ActionText { get; set; }
        bool IsEnabled { get; set; }
        int ActionType { get; set; }
        int CurrentState { get; set; }
        ProjectItemIdentifier ProjectItemIdentifier { get; set; }
    }
}
