/*
 * Maps a SelectionListType to the settings object for that list.
 */
namespace Field.Mobile.Common.ViewModels
{
    public interface ISelectionListSettingsFactory
    {
        ISelectionListSettings Resolve(SelectionListType type);
    }
}
