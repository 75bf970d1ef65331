/*
 * Turns a WorkItem into display strings for a list cell. Construction picks property values by
 * entity type into the number, title, type and state fields. The two-argument constructor also
 * starts a background query for responses pending send under the item's entity id, and sets
 * IsPendingSync when the query finishes. Without a repository no query runs and IsPendingSync
 * stays false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Field.Models;
using PropertyChanged;
using Field.Mobile.Common.Repositories;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.ViewModels
{
    [AddINotifyPropertyChangedInterface]
    public class WorkItemCellViewModel
    {
        /// <summary>
        /// Only SetPendingSync writes this, so it stays false until that query has completed.
        /// </summary>
        public bool IsPendingSync { get; private set; }
        public Field.Models.WorkItem WorkItem { get; set; }
        public string NumberOrDate { get; set; }
        public string SubjectOrTitle { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public bool TypeIsVisible { get; set; }

        /// <summary>
        /// Stays null when the single-argument constructor is used, and SetPendingSync dereferences
        /// it.
        /// </summary>
        private readonly IResponseRepository _responseRepository;

        public WorkItemCellViewModel(WorkItem workItem)
        {
            WorkItem = workItem;
            SetCellViewByEntity(workItem);
        }

        /// <summary>
        /// Chaining to this(workItem) fills the display fields before the repository is stored and
        /// the query starts.
        /// </summary>
        public WorkItemCellViewModel(WorkItem workItem, IResponseRepository responseRepository) : this(workItem)
        {
            _responseRepository = responseRepository;
            // The task is not awaited, so the constructor returns at once and IsPendingSync may
            // change after the cell is already shown.
            Task.Run(async () =>
            {
                await SetPendingSync();
            });
        }

        /// <summary>
        /// Public so callers can re-run the check later, but only on an instance built with a
        /// repository.
        /// </summary>
        public async Task SetPendingSync()
        {
            // EntityId is converted to a long for the lookup. Any returned record sets the flag to
            // true, and an empty result sets it to false.
            IsPendingSync = (await _responseRepository.GetAllRecordsPendingSendForRfi(Convert.ToInt64(WorkItem.EntityId))).Any();
        }

        private void SetCellViewByEntity(Field.Models.WorkItem workItem)
        {
            // Property names match case-sensitively, and the first match wins. Default, DailyLog
            // and any kind without a branch here leave every display field null.
            switch ((WorkItemEntityType)workItem.EntityTypeId)
            {
                case WorkItemEntityType.PCO:
                    // Concatenating null gives just "#". A Number value of 17 shows "#17", while a
                    // missing Number property shows "#".
                    NumberOrDate = "#" + workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Number"))?.Value;
                    SubjectOrTitle = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Subject"))?.Value;

                    // Get Type
                    Type = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("DocumentTypeDescription"))?.Value;
                    // Type stays visible only when a DocumentTypeDescription property was found.
                    TypeIsVisible = Type != null;
                    break;
                case WorkItemEntityType.ProjectForm:
                    NumberOrDate = "#" + workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("ContextId"))?.Value;
                    SubjectOrTitle = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("TemplateName"))?.Value;
                    // Forms never show a type, even though Type is left unset here.
                    TypeIsVisible = false;
                    break;
                case WorkItemEntityType.Default:
                    break;
                case WorkItemEntityType.Rfi:
                    NumberOrDate = "#" + workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Number"))?.Value;
                    SubjectOrTitle = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Title"))?.Value;

                    // Get Type
                    Type = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("DocumentTypeDescription"))?.Value;
                    TypeIsVisible = Type != null;

                    // Get State
                    State = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("WorkItemCustomState"))?.Value.ToUpper();
                    break;
                case WorkItemEntityType.Submittal:
                    NumberOrDate = "#" + workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Number"))?.Value;
                    SubjectOrTitle = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Title"))?.Value;

                    // Get Type
                    Type = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("DocumentTypeDescription"))?.Value;
                    TypeIsVisible = Type != null;

                    // Get State
                    State = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("State"))?.Value.ToUpper();
                    break;
                case WorkItemEntityType.DailyLog:
                    break;
                case WorkItemEntityType.Issue:
                    // Only the title is set, so issues show no number, type or state.
                    SubjectOrTitle = workItem.WorkItemProperties.FirstOrDefault(prop => prop.Name.Equals("Path"))?.Value;
                    break;
            }
            return;
        }
    }
}
