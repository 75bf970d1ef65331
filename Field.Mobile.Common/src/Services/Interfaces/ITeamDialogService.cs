using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Dialogs for the whole app that are not tied to one screen.
    /// </summary>
    public interface ITeamDialogService
    {
        /// <summary>
        /// Takes the navigation service so the dialog can move to other pages when needed.
        /// </summary>
        Task AlertNewFeatures(ITeamNavigationService teamNavigationService);

        /// <summary>
        /// Asks the user if they are sure they want to sign out. Returns true
        /// if the user accepted, false if not.
        /// </summary>
        Task<bool> AskUserIfTheyWantToSignOut();
    }
}
