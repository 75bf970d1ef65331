using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.DailyLogModule.Models
{
    /// <summary>
    /// Model to Display within a Projecct Item Collection
    /// </summary>
    /// <typeparam name="TDailyLogEntity">Daily Log Entity with attachments</typeparam>
    public class DailyLogChildWithAttachmentCells<TDailyLogEntity>
    {
        /// <summary>
        /// Daily Log Entity
        /// </summary>
        public TDailyLogEntity Item { get; set; }

        /// <summary>
        /// Collection of Attachments
        /// </summary>
        public ObservableCollection<AttachmentCellViewModel> Attachments { get; set; }

        /// <summary>
        /// Count of attachments
        /// </summary>
        public int AttachmentCount { get; set; }

        /// <summary>
        /// Command when the item is selected
        /// </summary>
        public ICommand DetailSelectedCommand { get; set; }

        /// <summary>
        /// Ctor for Daily Log Child Item Cell
        /// </summary>
        /// <param name="item">item to include</param>
        /// <param name="attachments">Collection of attachments to include</param>
        public DailyLogChildWithAttachmentCells(TDailyLogEntity item, IEnumerable<AttachmentCellViewModel> attachments)
        {
            // The item is stored as given; attachments are copied into a new collection.
            Item = item;
            // Throws if attachments is null, because ObservableCollection's constructor needs a
            // collection.
            Attachments = new ObservableCollection<AttachmentCellViewModel>(attachments);
            // The count is taken once here. Later changes to Attachments do not update it.
            AttachmentCount = Attachments.Count;
        }
    }
}
