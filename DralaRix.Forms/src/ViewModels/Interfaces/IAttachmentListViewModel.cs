/*
 * Describes the view model for a list of attachment cells, kept in an ObservableCollection so
 * bound views see additions and removals, with add-action display settings and add and remove
 * commands.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    public interface IAttachmentListViewModel
    {
        bool CanAdd { get; set; }
        bool IsAddActionVisible { get; set; }
        ObservableCollection<IAttachmentCellViewModel> Attachments { get; set; }
        string AddIcon { get; set; }
        string AddText { get; set; }
        bool IsAttachmentIconVisible { get; set; }
        bool IsActionRequired { get; set; }
        ICommand AddFromCameraCommand { get; }
        ICommand AddFromGalleryCommand { get; }
        ICommand AddFileCommand { get; }
        ICommand RemoveCommand { get; }
    }
}
