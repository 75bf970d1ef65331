/*
 * Keeps the editable list of records linked to one project item, tracking pending additions and
 * removals in memory until Commit sends them to the related-record service. Load fetches and sorts
 * the existing links into cell view models, and every later change rebuilds the bound collection
 * from that working list on the main thread. Selections that come back through navigation
 * parameters are reconciled against earlier removals, and RemoveRecord cancels pending additions
 * instead of recording a deletion. SaveState and RestoreState carry the pending sets across a
 * state restore, and Load must run before any other method because it creates the working list and
 * the navigation service.
 */
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using PropertyChanged;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// PropertyChanged.Fody's attribute has its weaver add the change notifications for properties
    /// such as CanAdd and CanRemove.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class EditRelatedRecordsViewModel : INotifyPropertyChanged
    {
        // Injected
        private Services.Interfaces.IRelatedRecordService _relatedRecordService;
        private IHostedModuleService _hostedModuleService;
        private IProjectService _projectService;
        private ICustomResourceStringService _customResourceStringService;

        // Set on Load.
        private ITeamNavigationService _teamNavigationService;
        /// <summary>
        /// Kept from Load; AddCurrentRecordToRelatedRecordList reads it to describe the current
        /// item.
        /// </summary>
        private ProjectItemIdentifier _projectItemIdentifier;
        private ProjectIdentifier _projectIdentifier;

        /// <summary>
        /// Links chosen since Load that are not yet saved; Commit creates them as one batch.
        /// </summary>
        private List<RelatedRecordCellViewModel> _addedRecords;
        /// <summary>
        /// Links that existed at Load and were removed since; Commit deletes each one separately.
        /// </summary>
        private List<RelatedRecordCellViewModel> _removedRecords;
        /// <summary>
        /// Working list of every cell now shown, including pending additions and excluding pending
        /// removals; it stays null until Load runs.
        /// </summary>
        private List<RelatedRecordCellViewModel> _relatedRecords;
        /// <summary>
        /// The collection the view binds to; it is only refilled from _relatedRecords and never
        /// edited on its own.
        /// </summary>
        private ObservableRangeCollection<RelatedRecordCellViewModel> _boundRelatedRecords = new ObservableRangeCollection<RelatedRecordCellViewModel>();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool CanAdd { get; private set; }
        public bool CanRemove { get; private set; }

        /// <summary>
        /// True until Commit or Load clears both pending lists, even when an addition and a removal
        /// would cancel out.
        /// </summary>
        public bool HasChanges => _addedRecords.Any() || _removedRecords.Any();

        public ObservableRangeCollection<RelatedRecordCellViewModel> RelatedRecords
        {
            get => _boundRelatedRecords;
            set
            {
                // Skips the assignment when the same collection instance is passed in again.
                if (Equals(RelatedRecords, value))
                {
                    return;
                }
                _boundRelatedRecords = value;
            }
        }

        public ICommand AddCommand { get; }
        public ICommand RemoveCommand { get; }

        public EditRelatedRecordsViewModel(Services.Interfaces.IRelatedRecordService relatedRecordService,
            IHostedModuleService hostedModuleService, ICustomResourceStringService customResourceService, 
            IProjectService projectService)
        {
            _relatedRecordService = relatedRecordService;
            _hostedModuleService = hostedModuleService;
            _customResourceStringService = customResourceService;

            _addedRecords = new List<RelatedRecordCellViewModel>();
            _removedRecords = new List<RelatedRecordCellViewModel>();
            _projectService = projectService;

            // A null entity type reaches OpenRelatedRecordSelection, which then does nothing.
            AddCommand = new Command<WorkItemEntityType?>(async (x) => await OpenRelatedRecordSelection(x));
            RemoveCommand = new Command<RelatedRecordCellViewModel>(RemoveRecord);
        }

        /// <summary>
        /// Replaces any earlier state: pending edits are dropped and the working list is rebuilt
        /// from the service.
        /// </summary>
        public async Task Load(ITeamNavigationService teamNav, ProjectItemIdentifier itemIdentifier, bool canRemove, bool canAdd)
        {
            var cancellationToken = CancellationToken.None;

            _teamNavigationService = teamNav;
            _projectItemIdentifier = itemIdentifier;
            _projectIdentifier = itemIdentifier.ProjectIdentifier;

            _addedRecords.Clear();
            _removedRecords.Clear();

            // canRemove is copied into each cell as it is created, so changing CanRemove later
            // does not update cells that already exist.
            CanAdd = canAdd;
            CanRemove = canRemove;

            IEnumerable<RelatedRecord> relatedRecords = (await _relatedRecordService.GetEntityRelatedRecords(itemIdentifier, false, cancellationToken));
            // Records with a null display string sort as an empty string.
            relatedRecords = relatedRecords.OrderBy(relatedRecord => relatedRecord.OtherEntityDisplayString ?? string.Empty, new StringsAsNumbersComparer());
            _relatedRecords = relatedRecords.Select(r => new RelatedRecordCellViewModel(r, _teamNavigationService, _hostedModuleService,
                                                        itemIdentifier.ProjectIdentifier, CanRemove)).ToList();

            UpdateRelatedRecordCells();
        }

        /// <summary>
        /// The action is queued rather than run at once, so the bound collection can briefly lag
        /// behind _relatedRecords.
        /// </summary>
        private void UpdateRelatedRecordCells()
        {
            // This may not be necessary
            Device.BeginInvokeOnMainThread(() =>
            {
                RelatedRecords.ReplaceRange(_relatedRecords);
            });
        }

        /// <summary>
        /// Does nothing when CanAdd is false; a missing key is treated as an empty selection.
        /// </summary>
        public void HandleSelectionResult(INavigationParameters parameters)
        {
            if (CanAdd)
            {
                var added = new List<RelatedRecord>();
                if (parameters.TryGetValue("SelectedRelatedRecords", out IList selectedRelatedRecords))
                {
                    added = selectedRelatedRecords.OfType<RelatedRecord>().ToList();
                }

                var drawings = new List<DrawingItem>();
                if (parameters.TryGetValue(DrawingNavParams.ChosenDrawings, out IList selectedDrawings))
                {
                    drawings = selectedDrawings.OfType<DrawingItem>().ToList();
                }

                var cellViewModels = new List<RelatedRecordCellViewModel>();

                foreach (var record in added)
                {
                    // A record the user removed earlier and then picked again reuses its old cell
                    // and leaves the removed list, so Commit neither deletes it nor creates it.
                    var wasRemoved = _removedRecords.FirstOrDefault(x => x.RelatedRecord.OtherEntityId == record.OtherEntityId && x.RelatedRecord.OtherEntityTypeId == record.OtherEntityTypeId);
                    RelatedRecordCellViewModel cellToAdd = null;
                    if (wasRemoved != null)
                    {
                        cellToAdd = wasRemoved;
                        _removedRecords.Remove(wasRemoved);
                    }
                    else if (!_relatedRecords.Any(r => r.RelatedRecord.OtherEntityTypeId == record.OtherEntityTypeId && r.RelatedRecord.OtherEntityId == record.OtherEntityId))
                    {
                        // Only selections not already shown become new pending additions; one that
                        // is already in the list is skipped, so it never appears twice.
                        cellToAdd = new RelatedRecordCellViewModel(record, _teamNavigationService, _hostedModuleService, _projectIdentifier, CanRemove);
                        _addedRecords.Add(cellToAdd);
                    }

                    if (cellToAdd != null)
                    {
                        cellViewModels.Add(cellToAdd);
                    }

                }

                foreach (var drawing in drawings)
                {
                    // Drawings are matched on their Id converted to a string together with the
                    // Drawing entity type.
                    var wasRemoved = _removedRecords.FirstOrDefault(x => x.RelatedRecord.OtherEntityId == drawing.Id.ToString() && x.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing);
                    RelatedRecordCellViewModel cellToAdd = null;
                    if (wasRemoved != null)
                    {
                        cellToAdd = wasRemoved;
                        _removedRecords.Remove(wasRemoved);
                    }
                    else if (!_relatedRecords.Any(r => r.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing && r.RelatedRecord.OtherEntityId == drawing.Id.ToString()))
                    {
                        cellToAdd = CreatePlaceholderForAddedDrawing(drawing);
                        _addedRecords.Add(cellToAdd);
                    }

                    if (cellToAdd != null)
                    {
                        cellViewModels.Add(cellToAdd);
                    }
                }

                // New cells go to the end of the list and are not re-sorted the way Load sorts.
                _relatedRecords.AddRange(cellViewModels);
                UpdateRelatedRecordCells();
            }
        }

        /// <summary>
        /// Builds a minimal RelatedRecord holding only the id, display string and Drawing type;
        /// other fields keep their defaults.
        /// </summary>
        private RelatedRecordCellViewModel CreatePlaceholderForAddedDrawing(DrawingItem added)
        {
            var record = new RelatedRecord
            {
                OtherEntityId = added.Id.ToString(),
                OtherEntityDisplayString = added.RelatedRecordDisplay,
                OtherEntityTypeId = (int)WorkItemEntityType.Drawing
            };


            return new RelatedRecordCellViewModel(record, _teamNavigationService, _hostedModuleService, _projectIdentifier, CanRemove);
        }

        /// <summary>
        /// For example, after loading A and B, removing A and adding C, this creates [C] and then
        /// deletes A.
        /// </summary>
        public async Task Commit(ProjectItemIdentifier primaryItemIdentifier)
        {
            if (_addedRecords.Any())
            {
                await _relatedRecordService.CreateRelatedRecords(primaryItemIdentifier, _addedRecords.Select(x => x.RelatedRecord).ToList(), CancellationToken.None);
            }
            foreach (var removed in _removedRecords)
            {
                await _relatedRecordService.DeleteRelatedRecord(removed.RelatedRecord, CancellationToken.None);
            }
            // The lists are cleared only after every call succeeds, so if one throws, the pending
            // edits stay and HasChanges remains true.
            _addedRecords.Clear();
            _removedRecords.Clear();
        }

        private async Task OpenRelatedRecordSelection(WorkItemEntityType? entityType)
        {
            if(!entityType.HasValue) { return; }

            switch (entityType)
            {
                // Drawings use the project drawing picker; every other type goes to the
                // related-record selection list in single-select mode.
                case WorkItemEntityType.Drawing:
                    await OpenAddDrawingSelectionList();
                    break;
                default:
                    // Anything that's not overridden here should be a valid Selection List Option for related items directly
                    await _teamNavigationService.PushRelatedRecordSelection(_projectIdentifier, entityType.Value, isSingleSelect: true);
                    break;
            }
        }

        public async Task OpenAddDrawingSelectionList()
        {
            var projectDrawings = await _projectService.GetProjectDrawings(_projectIdentifier.ProjectId, CancellationToken.None);
            // Inner join: drawing links whose id is absent from the project's drawing list are
            // left out of the already-related set passed to the picker.
            var currentRelatedDrawings = RelatedRecords.Where(rr => rr.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing)
                                                        .Join(projectDrawings, cell => cell.RelatedRecord.OtherEntityId, drawing => drawing.Id.ToString(), (cell, drawing) => drawing).ToList();

            await _teamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.Drawing, new List<DrawingItem>(), null, true, null, currentRelatedDrawings);
        }

        public void AddCurrentRecordToRelatedRecordList(List<RelatedRecordOtherEntity> relatedRecordOtherEntities)
        {
            // Throws CurrentItemIsEmptyException when the stored item identifier is empty.
            if (_projectItemIdentifier.IsEmpty()) throw new CurrentItemIsEmptyException();

            // An ItemId of 0 makes it fall back to ItemClientId as the entity id string; otherwise
            // ItemId is used.
            relatedRecordOtherEntities.Add(new RelatedRecordOtherEntity(_projectItemIdentifier.ItemId == 0 ?
                                                _projectItemIdentifier.ItemClientId.ToString() :
                                                _projectItemIdentifier.ItemId.ToString(),
                                                (int)_projectItemIdentifier.ItemEntityType));
        }

        public void RemoveRecord(RelatedRecordCellViewModel toRemove)
        {
            _relatedRecords.Remove(toRemove);
            RelatedRecordCellViewModel added;
            // For type id 99, ids are compared as 64-bit numbers rather than as strings, so "007"
            // and "7" count as the same record.
            if (toRemove.RelatedRecord.OtherEntityTypeId == 99)
            {
                added = _addedRecords.FirstOrDefault(item => Convert.ToInt64(item.RelatedRecord.OtherEntityId) == Convert.ToInt64(toRemove.RelatedRecord.OtherEntityId)
                                                                && item.RelatedRecord.OtherEntityTypeId == 99);
            }
            else
            {
                added = _addedRecords.FirstOrDefault(item => item.RelatedRecord.OtherEntityId == toRemove.RelatedRecord.OtherEntityId
                                                                && item.RelatedRecord.OtherEntityTypeId == toRemove.RelatedRecord.OtherEntityTypeId);
            }

            // Removing a link that was only a pending addition just cancels the addition; removing
            // an existing link records it for deletion at Commit.
            if (added == null)
            {
                _removedRecords.Add(toRemove);
            }
            else
            {
                _addedRecords.Remove(added);
            }

            UpdateRelatedRecordCells();
        }

        /// <summary>
        /// Only the RelatedRecord models are saved, not the cells, so RestoreState has to rebuild
        /// cells.
        /// </summary>
        public void SaveState(IStateRestoreService stateRestoreService)
        {
            stateRestoreService.SaveData("CreateEditAddedRelatedRecords", _addedRecords.Select(v => v.RelatedRecord).ToList());
            stateRestoreService.SaveData("CreateEditRemovedRelatedRecords", _removedRecords.Select(v => v.RelatedRecord).ToList());
        }

        public void RestoreState(IStateRestoreService stateRestoreService)
        {
            var savedAdded = stateRestoreService.GetSavedStateData<List<RelatedRecord>>("CreateEditAddedRelatedRecords");
            if (savedAdded?.Any() ?? false)
            {
                // Restored additions become new cells and are appended to the working list loaded
                // by Load.
                _addedRecords.AddRange(savedAdded.Select(x => new RelatedRecordCellViewModel(x, _teamNavigationService, _hostedModuleService, _projectIdentifier, CanRemove)));
                _relatedRecords.AddRange(_addedRecords);
            }

            var savedRemoved = stateRestoreService.GetSavedStateData<List<RelatedRecord>>("CreateEditRemovedRelatedRecords");
            if (savedRemoved != null)
            {
                // Saved removals are matched to loaded cells by RelatedRecord equality; saved
                // records with no loaded match are dropped.
                var removed = savedRemoved.Join(_relatedRecords, i => i, v => v.RelatedRecord, (_, cell) => cell).ToList();
                foreach (var item in removed)
                {
                    _removedRecords.Add(item);
                    _relatedRecords.Remove(item);
                }
            }

            UpdateRelatedRecordCells();
        }
    }
}
