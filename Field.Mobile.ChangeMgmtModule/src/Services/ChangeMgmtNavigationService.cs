/*
 * Drives navigation between the change-management (PCO) screens on top of the inherited
 * TeamNavigationService. Each method builds a Prism NavigationParameters set and records a
 * NavigationStackItem on the inherited _navigationStack. It then awaits
 * PrismNavigationService.NavigateAsync with a route name taken from ChangeViews. The stack entry
 * is pushed before navigation is awaited, so the recorded stack already names the target while the
 * page is loading. Many methods do nothing when the stack is null, and some also stop when the
 * stack is already at the requested page for the same project.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    /// <summary>
    /// Keeps no state of its own; the navigation stack and the Prism service come from the base
    /// class.
    /// </summary>
    public class ChangeMgmtNavigationService : TeamNavigationService, IChangeMgmtNavigationService
    {
        /// <summary>
        /// Passes both dependencies straight to the base constructor.
        /// </summary>
        public ChangeMgmtNavigationService(
            IEventAggregator eventAggregator,
            IRuntimePlatformService runtimePlatformService) : base(eventAggregator, runtimePlatformService)
        {
        }

        /// <summary>
        /// Opens the PCO filter page for a project, at most once in a row for the same project.
        /// </summary>
        public async Task PushPCOFilters(ProjectIdentifier projectIdentifier)
        {
            // With no stack, nothing is recorded and no navigation happens; the task completes
            // without error.
            if (_navigationStack == null)
            {
                return;
            }

            // Returns when the inherited check reports the stack already at the filter page for
            // this project, so a repeated tap does not push a second copy.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, ChangeViews.PCOFilter))
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);
            var viewUri = ChangeViews.PCOFilter;

            // The stack item stores the bare view name and the same parameters passed to Prism.
            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOFilter, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }
        /// <summary>
        /// Opens the shared SelectionList page in multi-select mode for PCO statuses, with
        /// pcoStatusList preselected.
        /// </summary>
        public async Task PushPCOStatusSelection(ProjectIdentifier projectIdentifier, List<string> pcoStatusList)
        {
            var navParams = new NavigationParameters()
            {
                { CreateEditListNavParams.ListType, SelectionListType.PCOStatus },
                { CreateEditListNavParams.InitialSelectedItems, pcoStatusList },
                { CreateEditListNavParams.IsMultiSelect, true }
            }.AddProjectIdentifierParameters(projectIdentifier);
            // The route key is the type name, so the SelectionList page must be registered under
            // "SelectionList".
            var view = nameof(SelectionList);

            _navigationStack.Push(new NavigationStackItem(view, navParams, false));
            // AddModalNav is applied at the Prism call so the list opens as a modal page.
            await PrismNavigationService.NavigateAsync(view, navParams.AddModalNav());
        }

        /// <summary>
        /// Same flow as the status selection, but the list type is PCOType and pcoTypeList supplies
        /// the initial selection.
        /// </summary>
        public async Task PushPCOTypesSelection(ProjectIdentifier projectIdentifier, List<string> pcoTypeList)
        {
            var navParams = new NavigationParameters()
            {
                { CreateEditListNavParams.ListType, SelectionListType.PCOType },
                { CreateEditListNavParams.InitialSelectedItems, pcoTypeList },
                { CreateEditListNavParams.IsMultiSelect, true }
            }.AddProjectIdentifierParameters(projectIdentifier);
            var view = nameof(SelectionList);

            _navigationStack.Push(new NavigationStackItem(view, navParams, false));
            await PrismNavigationService.NavigateAsync(view, navParams.AddModalNav());
        }

        /// <summary>
        /// Opens a single PCO's detail page from its item identifier, with no null-stack or
        /// duplicate check.
        /// </summary>
        public async Task PushPCODetailPage(ProjectItemIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters()
                .AddProjectItemIdentifierParameters(projectIdentifier);
            var view = ChangeViews.PCODetail;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCODetail, navParams, false));
            await PrismNavigationService.NavigateAsync(view, navParams);
        }

        /// <summary>
        /// Hands the view model object to the add-on page under the "ViewModel" key, which the
        /// target page must read under that exact name.
        /// </summary>
        public async Task PushPCOItemAddOnPage(PCOAddOnViewModel vm)
        {
            var navParams = new NavigationParameters
            {
                { "ViewModel", vm }
            };
            var view = ChangeViews.PCOItemAddOn;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOItemAddOn, navParams, false));
            await PrismNavigationService.NavigateAsync(view, navParams);
        }

        /// <summary>
        /// Same pattern as the add-on page, for the cost view model.
        /// </summary>
        public async Task PushPCOItemCostPage(PCOCostViewModel vm)
        {
            var navParams = new NavigationParameters
            {
                { "ViewModel", vm }
            };
            var view = ChangeViews.PCOItemCost;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOItemCost, navParams, false));
            await PrismNavigationService.NavigateAsync(view, navParams);
        }

        /// <summary>
        /// Same pattern again, for the markup view model.
        /// </summary>
        public async Task PushPCOItemMarkupPage(PCOMarkupViewModel vm)
        {
            var navParams = new NavigationParameters
            {
                { "ViewModel", vm }
            };
            var view = ChangeViews.PCOItemMarkup;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOItemMarkup, navParams, false));
            await PrismNavigationService.NavigateAsync(view, navParams);
        }

        /// <summary>
        /// Shows the project's PCO log, by default rebuilding navigation from the project root.
        /// </summary>
        public async Task ResetToProjectChangMgmtList(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            if (_navigationStack == null)
            {
                return;
            }

            // Skips navigation when the stack is already at the log for this project.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, ChangeViews.PCOLog))
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);
            // GetRootNav supplies a prefix chosen by resetToRoot and the PCOLog navigation item,
            // and the log route name is appended to it. The stack item keeps only the bare PCOLog
            // name, not the full URI.
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.PCOLog);
            viewUri += ChangeViews.PCOLog;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOLog, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the shared create/edit page in edit mode. There is no duplicate check, so two
        /// calls push two entries.
        /// </summary>
        public async Task PushPCOEdit(ProjectItemIdentifier projectItemIdentifier)
        {
            if (_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
            .AddProjectItemIdentifierParameters(projectItemIdentifier);
            // The "EditMode" flag is the only thing that separates this request from
            // PushPCOCreate.
            navParams.Add("EditMode", true);
            var viewUri = ChangeViews.PCOCreateEditPage;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOCreateEditPage, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the same create/edit page as PushPCOEdit, but with only the project identifier and
        /// no "EditMode" key, which puts it in create mode.
        /// </summary>
        public async Task PushPCOCreate(ProjectIdentifier projectIdentifier)
        {
            if (_navigationStack == null)
            {
                return;
            }

            if (IsNavigationStackAtDesiredPage(projectIdentifier, ChangeViews.PCOCreateEditPage))
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);
            var viewUri = ChangeViews.PCOCreateEditPage;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOCreateEditPage, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens a lookup picker. returnNavParamKey names the parameter under which the chosen
        /// value is expected to come back to the caller.
        /// </summary>
        public async Task PushPCOLookupSelection(ProjectIdentifier projectIdentifier, string returnNavParamKey, ChangeLookupTypes type, params string[] additionalIds)
        {
            if (_navigationStack == null)
            {
                return;
            }

            if (IsNavigationStackAtDesiredPage(projectIdentifier, ChangeViews.PCOLookupSelection))
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);
            navParams.Add("BackNavigationParamName", returnNavParamKey);
            navParams.Add("SelectedLookupType", type);
            // When the caller passes no additional ids, params supplies an empty array rather than
            // null.
            navParams.Add("SelectedLookupAdditionalIds", additionalIds);
            var viewUri = ChangeViews.PCOLookupSelection;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOLookupSelection, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the line-item page. A null pcoItemId means create; a value means edit that line
        /// item.
        /// </summary>
        public async Task PushPCOLineItemCreateEdit(ProjectItemIdentifier projectItemIdentifier, System.Guid? pcoItemId = null)
        {
            if (_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectItemIdentifierParameters(projectItemIdentifier);
            // The edit keys are added only when an id is given, so in create mode the target page
            // sees neither "EditMode" nor "LineItemId".
            if (pcoItemId != null)
            {
                navParams.Add("EditMode", true);
                navParams.Add("LineItemId", pcoItemId);
            }
            var viewUri = ChangeViews.PCOCreateEditLineItem;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOCreateEditLineItem, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the shared add/update cost page to add a cost. It passes the whole PCOItem and the
        /// current cost count, and omits the edit flag.
        /// </summary>
        public async Task PushAddCostPage(PCOItem item, int costCount, ProjectIdentifier projectIdentifier)
        {
            if(_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);

            navParams.Add("CurrentItem", item);
            navParams.Add("ItemCount", costCount);
            var viewUri = ChangeViews.PCOAddUpdateCost;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOAddUpdateCost, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the same cost page in edit mode. Only the cost's ClientId is passed, so item must
        /// be non-null.
        /// </summary>
        public async Task PushEditCostPage(PCOCost item, ProjectIdentifier projectIdentifier)
        {
            if (_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);

            navParams.Add("EditMode", true);
            navParams.Add("CostItemId", item.ClientId);
            var viewUri = ChangeViews.PCOAddUpdateCost;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOAddUpdateCost, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Opens the markup page with only the markup's ClientId. There is no edit flag because
        /// this page only updates markups.
        /// </summary>
        public async Task PushUpdateMarkupPage(PCOMarkup item, ProjectIdentifier projectIdentifier)
        {
            if (_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);

            navParams.Add("MarkupItemId", item.ClientId);

            var viewUri = ChangeViews.PCOUpdateMarkup;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOUpdateMarkup, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Add counterpart for add-ons, shaped like PushAddCostPage: it passes the parent item and
        /// the add-on count.
        /// </summary>
        public async Task PushAddAddOnPage(PCOItem item, int addOnCount, ProjectIdentifier projectIdentifier)
        {
            if(_navigationStack == null)
            {
                return;
            }

            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);

            navParams.Add("CurrentItem", item);
            navParams.Add("ItemCount", addOnCount);
            var viewUri = ChangeViews.PCOAddUpdateAddOn;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOAddUpdateAddOn, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// Edit counterpart for add-ons: it sets "EditMode" and passes the add-on's ClientId, so
        /// item must be non-null.
        /// </summary>
        public async Task PushEditAddOnPage(PCOAddOn item, ProjectIdentifier projectIdentifier)
        {
            if (_navigationStack == null)
            {
                return;
            }
            var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(projectIdentifier);
            
            navParams.Add("EditMode", true);
            navParams.Add("AddOnItemId", item.ClientId);
            var viewUri = ChangeViews.PCOAddUpdateAddOn;

            _navigationStack.Push(new NavigationStackItem(ChangeViews.PCOAddUpdateAddOn, navParams, false));
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }
        
        /// <summary>
        /// Route names for every change-management page, which must match the names the pages are
        /// registered under. The nameof entries equal their own constant name, so PCOLog is
        /// "PCOLog", while others carry a suffix, as PCOFilter is "PCOFilterPage".
        /// </summary>
        public struct ChangeViews
        {
            public const string PCOLog = nameof(PCOLog);
            public const string PCOFilter = "PCOFilterPage";
            public const string PCODetail = "PCODetailPage";
            public const string PCOItemCost = "PCOItemCostPage";
            public const string PCOItemAddOn = "PCOItemAddOnPage";
            public const string PCOItemMarkup = "PCOItemMarkupPage";
            public const string PCOCreateEditPage = nameof(PCOCreateEditPage);
            public const string PCOLookupSelection = nameof(PCOLookupSelection);
            public const string PCOCreateEditLineItem = nameof(PCOCreateEditLineItem);
            public const string PCOAddUpdateCost = nameof(PCOAddUpdateCost);
            public const string PCOAddUpdateAddOn = nameof(PCOAddUpdateAddOn);
            public const string PCOUpdateMarkup = nameof(PCOUpdateMarkup);
        }
    }
}
