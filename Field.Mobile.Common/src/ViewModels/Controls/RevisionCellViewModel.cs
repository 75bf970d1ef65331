/*
 * Builds a selectable list cell holding a submittal's revision number and identifier, starting
 * unselected.
 */
using Xamarin.Forms;
using Field.Models;
using Field.Mobile.Common.Sync;
using PropertyChanged;
using Syncfusion.DataSource;

namespace Field.Mobile.Common.ViewModels.Controls
{
    /// <summary>
    /// The attribute makes every property raise change notifications, so bound views update when
    /// IsSelected changes.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class RevisionCellViewModel
    {
        public bool IsSelected { get; set; } = false;

        public int Revision { get; set; }

        public ProjectItemIdentifier EntityIdentifier { get; set; }

        /// <summary>
        /// Revision is copied once, so later changes to the submittal don't show here; a null
        /// submittal throws.
        /// </summary>
        public RevisionCellViewModel(Submittal submittal)
        {
            IsSelected = false;
            Revision = submittal.Revision;
            EntityIdentifier = new ProjectItemIdentifier(submittal);
        }
    }
}
