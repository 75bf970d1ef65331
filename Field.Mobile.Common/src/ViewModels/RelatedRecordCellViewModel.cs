/*
 * Backs one row in a list of records related to a work item, plus a container for grouping such
 * rows by entity type. The constructor copies display data from the RelatedRecord, picks an SVG
 * icon from the record's entity type, and settles CanRemove once. Selecting the row asks the
 * hosted module service for the module that handles that type, then has it navigate to the related
 * item's detail page. RelatedRecordGroup holds the cells for one type key, along with a custom
 * module name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Prism.Commands;
using PropertyChanged;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// The attribute lets the PropertyChanged weaver raise the declared event whenever an
    /// auto-property setter changes a value, so bindings refresh without hand-written setters.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class RelatedRecordCellViewModel : INotifyPropertyChanged
    {
        private readonly ITeamNavigationService _teamNavigationService;
        private readonly IHostedModuleService _hostedModuleService;
        public IHostedModuleService HostedModuleService { get; set; }
        private readonly ProjectIdentifier _projectIdentifier;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Selected { get; set; } = false;
        public bool IsPendingSend { get; set; }

        public RelatedRecord RelatedRecord { get; private set; }

        public string SvgImage { get; set; }

        public string OtherEntityDisplayString { get; private set; }

        public bool CanRemove { get; private set; }

        private DelegateCommand _relatedRecordSelectedCommand;
        /// <summary>
        /// Created on first access and cached, so every later read returns the same command
        /// instance.
        /// </summary>
        public ICommand RelatedRecordSelectedCommand => _relatedRecordSelectedCommand ?? (_relatedRecordSelectedCommand = new DelegateCommand(OnRelatedRecordSelected));
        
        public RelatedRecordCellViewModel(RelatedRecord r, ITeamNavigationService teamNavigationService, IHostedModuleService hostedModuleService, ProjectIdentifier projectIdentifier, bool canRemove = false)
        {
            RelatedRecord = r;
            _teamNavigationService = teamNavigationService;
            _hostedModuleService = hostedModuleService;
            // A null record leaves the display string, SvgImage and IsPendingSend at their
            // defaults, while CanRemove still takes the passed argument.
            OtherEntityDisplayString = r?.OtherEntityDisplayString;
            _projectIdentifier = projectIdentifier;
            
            if (RelatedRecord != null)
            {
                this.IsPendingSend = RelatedRecord.IsPendingSend;
                // The integer type id is cast straight to the enum, so ids with no matching case
                // in GetImageFromType get an empty icon path.
                this.SvgImage = GetImageFromType((WorkItemEntityType)RelatedRecord.OtherEntityTypeId); 
                
                // I don't like this but we don't want users to be able to remove related drawings.
                if (RelatedRecord.OtherEntityTypeId == 129)
                    canRemove = false;
            }

            CanRemove = canRemove;
        }
        /// <summary>
        /// Builds the target identifier from the related record's server id, client id and type,
        /// scoped to this cell's project. If no module is registered for the type, nothing happens.
        /// </summary>
        private async void OnRelatedRecordSelected()
        {
            var module = _hostedModuleService.GetModuleItemForType((WorkItemEntityType)RelatedRecord.OtherEntityTypeId);
            var itemIdentifier = new ProjectItemIdentifier(RelatedRecord.OtherEntityId, RelatedRecord.OtherEntityClientId, (WorkItemEntityType)RelatedRecord.OtherEntityTypeId, _projectIdentifier);
            if (module != null)
            {
                await module.NavigateToWorkItemDetail(itemIdentifier, _teamNavigationService.PrismNavigationService, false);
            }
        }

        private string GetImageFromType(WorkItemEntityType entityType)
        {
            // Starting value returned for every entity type that no case matches, for example a
            // Drawing set would still get an icon but an unlisted type gets "".
            var g = String.Empty;
            switch (entityType)
            {
                    // Drawings and their revisions share one icon.
                    case (WorkItemEntityType.Drawing):
                    case (WorkItemEntityType.DrawingRevision):
                        g = SVGResourcePaths.Drawings;
                        break;
                    case (WorkItemEntityType.Issue):
                        g = SVGResourcePaths.Issue;
                        break;
                    case (WorkItemEntityType.Rfi):
                        g = SVGResourcePaths.RFIs;
                        break;
                    case (WorkItemEntityType.Submittal):
                        g = SVGResourcePaths.Submittals;
                        break;
                    case (WorkItemEntityType.ProjectForm):
                        g = SVGResourcePaths.Form;
                        break; 
                        case (WorkItemEntityType.PCO):
                        g = SVGResourcePaths.PCO;
                        break;
                }

            return g;
        }
    }

    /// <summary>
    /// Lets a list show related records grouped under their entity type, with a custom name for a
    /// module.
    /// </summary>
    public class RelatedRecordGroup{
        public List<RelatedRecordCellViewModel> RelatedRecords { get; set; }
        public WorkItemEntityType Key { get; set; }
        public string CustomModuleName { get; set; }
    }
}
