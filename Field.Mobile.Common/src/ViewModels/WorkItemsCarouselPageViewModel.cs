/*
 * Shows work items as swipeable carousel pages. GetEntities loads the work item list from
 * WorkItemsService, and GetSelectedItem picks the starting item by identifier.
 * EntityToSwipeableViewModel turns each work item into a detail view model supplied by the hosted
 * module that claims its type. The right button shows a text glyph for daily logs and an edit icon
 * for every other type, depending on the page at CurrentPosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Field.Models;
using Field.Strings;
using Newtonsoft.Json.Serialization;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class WorkItemsCarouselPageViewModel : BaseCarouselPageViewModel<WorkItem, ITeamNavigationService>
    {
        private IWorkItemsService _workItemsService;

        [Dependency]
        public IWorkItemsService WorkItemsService
        {
            get => _workItemsService;
            set
            {
                if (Equals(_workItemsService, value)) return;
                _workItemsService = value;
                RaisePropertyChanged(nameof(WorkItemsService));
            }
        }

        /// <summary>
        /// This property and CarouselRightButtonImageSource are complementary: a daily log page
        /// gets the glyph text and no image, and any other type gets the edit image and empty text.
        /// CurrentPosition must be a valid index into CarouselViewModels whenever the list is
        /// non-empty.
        /// </summary>
        public override string CarouselRightButtonText
        {
            get 
            {
                if(CarouselViewModels != null && CarouselViewModels.Any())
                {
                    return CarouselViewModels[CurrentPosition]._entityType == WorkItemEntityType.DailyLog ? "🎙" : string.Empty;
                }
                else 
                {
                    return string.Empty;
                }
            }
        }

        public override string CarouselRightButtonImageSource
        {
            get 
            {
                if(CarouselViewModels != null && CarouselViewModels.Any())
                {
                    return CarouselViewModels[CurrentPosition]._entityType != WorkItemEntityType.DailyLog ? SVGResourcePaths.Edit : null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The bar has a Back button on the left and the AssignedToMe title. Its entity action is
        /// wired to ExecuteEntityActionCommand from the base class.
        /// </summary>
        public WorkItemsCarouselPageViewModel(INavigationService navigationService,
                                              ITeamNavigationService teamNavigationService,
                                              IEventAggregator eventAggregator,
                                              INavigationMenuViewModel navigationMenuViewModel,
                                              IUnityContainer unityContainer,
                                              IHostedModuleService hostedModuleService,
                                              ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, hostedModuleService, logger)
        {
            SetupTeamNavigationBar(TeamNavigationBar.LeftButtonType.Back, 
                                   false, 
                                   false, 
                                   false,
                                   string.Empty,
                                   true,
                                   FieldLocalization.AssignedToMe,
                                   null,
                                   new Command(ExecuteEntityActionCommand),
                                   string.Empty,
                                   null,
                                   string.Empty,
                                   false);
        }

        protected override async Task<List<WorkItem>> GetEntities(CancellationToken ct)
        {
            return await WorkItemsService.GetWorkItemsAsync(ct).ConfigureAwait(false);
        }

        /// <summary>
        /// When ItemId is 0, the lookup falls back to ItemClientId. Both are compared by their
        /// string form against EntityId; for example, ItemId 0 and ItemClientId 57 match the entity
        /// whose EntityId is "57". Returns null when nothing matches.
        /// </summary>
        protected override WorkItem GetSelectedItem(ProjectItemIdentifier selectedItemProjectItemIdentifier)
        {
            if (selectedItemProjectItemIdentifier.ItemId == 0)
            {
                return Entities.FirstOrDefault(x => x.EntityId == selectedItemProjectItemIdentifier.ItemClientId.ToString());
            }

            return Entities.FirstOrDefault(x => x.EntityId == selectedItemProjectItemIdentifier.ItemId.ToString());
        }

        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(WorkItem workItem)
        {
            // SingleOrDefault throws if more than one hosted module lists this entity type.
            var module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains((WorkItemEntityType)workItem.EntityTypeId));
            var entityProjectItemIdentifier = new ProjectItemIdentifier(workItem);
            // A null change-detail command is passed here, so these carousel pages get no command
            // for swapping their own detail.
            var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService);
            var swipeableViewModel = viewmodel as ISwipeableViewModel;
            // The identifier and the display module name are stamped on the view model after
            // creation, so the carousel can tell which item each page holds.
            swipeableViewModel._currentItem = entityProjectItemIdentifier;
            swipeableViewModel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);
            return swipeableViewModel;
        }
    }
}
