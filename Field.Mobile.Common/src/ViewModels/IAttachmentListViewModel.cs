/*
 * Describes a view model for an attachment list. It keeps one List of attachments plus separate
 * observable collections for images and for files. It also holds add icon and text, flags and
 * commands to add from file, gallery or camera and to remove. Every data member is settable, so
 * AnyAttachmentImages and AnyAttachmentFiles are stored values that the interface does not derive
 * from the collections.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public interface IAttachmentListViewModel
    {
        bool CanAdd { get; set; }
        List<AttachmentCellViewModel> Attachments { get; set; }
        ObservableRangeCollection<AttachmentCellViewModel> AttachmentImages { get; set; }
        ObservableRangeCollection<AttachmentCellViewModel> AttachmentFiles { get; set; }

        bool AnyAttachmentImages { get; set; }
        bool AnyAttachmentFiles { get; set; }
        string AddIcon { get; set; }
        string AddText { get; set; }
        bool IsActionRequired { get; set; }

        ICommand AddFileCommand { get; }
        ICommand AddFromGalleryCommand { get; }
        ICommand AddFromCameraCommand { get; }
        ICommand RemoveCommand { get; }
    }
}
