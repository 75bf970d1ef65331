/*
 * Wraps Prism navigation for the app's fixed pages and mirrors each move on a static stack of
 * NavigationStackItem. Pushes go through Push or NavigateToPageWithStackCheck, which record the
 * page and then call Prism. PushToDoList, PushProjectList and GetRootNav replace the stack with a
 * fresh path from the root, and ResetToIntroScreen drops it. Because the field is static, every
 * instance and derived service reads and writes the same stack, and pushes skip recording while it
 * is null. SaveCurrentNavigationStack turns the stack into a URL for state restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Enums;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.Common.Services.Navigation
{
    /// <summary>
    /// The app's page changes, by page name (CommonViews) and parameter key (NavParams). Every
    /// push records the page on a navigation stack shared by all the navigation services (the
    /// modules' services derive from this one), so the stack can be saved for state restore and
    /// a module can tell whether its page is already on top. The first page of a signed-in user
    /// is the work item list ("Assigned to me") under RootNavigation.
    /// </summary>
    public class TeamNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// The top entry is the page now shown. The stack is null before a start method runs and
        /// after ResetToIntroScreen, which is why the methods below use null-conditional access on
        /// it.
        /// </summary>
        protected static Stack<NavigationStackItem> _navigationStack;

        private readonly IEventAggregator _eventAggregator;
        private readonly IRuntimePlatformService _runtimePlatformService;

        public TeamNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService)
        {
            _eventAggregator = eventAggregator;
            _runtimePlatformService = runtimePlatformService;
        }

        /// <summary>
        /// Assigned after construction. Every navigation call below goes through it, so it must be
        /// set before the first push.
        /// </summary>
        public INavigationService PrismNavigationService { get; set; }

        /// <summary>
        /// The modules' navigation services build their page paths with it and log failures.
        /// </summary>
        protected readonly NavigationUriBuilder _uriBuilder = new NavigationUriBuilder();

        /// <summary>
        /// Gives derived module services the platform service, which is held in a private field.
        /// </summary>
        protected IRuntimePlatformService RuntimePlatformService => _runtimePlatformService;

        [Dependency]
        public ILogger Logger { get; set; }

        [Dependency]
        public IStateRestoreService StateRestoreService { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        [Dependency]
        public IHostedModuleService HostedModuleService { get; set; }

        /// <summary>
        /// Tablets show lists and details side by side (the split views).
        /// </summary>
        protected bool _usingMasterDetail => _runtimePlatformService?.ShouldUseMasterDetailPage() ?? false;

        /// <summary>
        /// Builds an absolute URI that starts at the root page. RootUri(Projects, ProjectHome)
        /// gives "/" followed by the values of RootNavigation, Projects and ProjectHome joined by
        /// slashes.
        /// </summary>
        private static string RootUri(params string[] pages) => "/" + string.Join("/", new[] { CommonViews.RootNavigation }.Concat(pages));

        /// <summary>
        /// The stack records whichever page name is chosen here, so later checks against the top
        /// entry must use the same choice.
        /// </summary>
        private string ToDoListPage => _usingMasterDetail ? CommonViews.WorkItemsSplitView : CommonViews.WorkItems;

        /// <summary>
        /// The start of a URI for a module's list. With resetToRoot the stack is rebuilt from the
        /// root, the project list and the project home (which the caller's project parameters
        /// open); otherwise the page goes on top of the current one.
        /// </summary>
        protected string GetRootNav(bool resetToRoot, ProjectNavigationItem? navigationItem = null)
        {
            // An empty prefix leaves the caller with a relative URI, so Prism pushes the list on
            // top of the current page and the stack is not rebuilt.
            if (!resetToRoot)
            {
                return string.Empty;
            }

            // Replaces the shared stack with exactly the three pages the returned absolute URI
            // opens, so the record matches what Prism shows before the caller adds its list.
            _navigationStack = new Stack<NavigationStackItem>();
            _navigationStack.Push(new NavigationStackItem(CommonViews.RootNavigation));
            _navigationStack.Push(new NavigationStackItem(CommonViews.Projects));
            _navigationStack.Push(new NavigationStackItem(CommonViews.ProjectHome));
            // The trailing slash lets the caller append its list page. PushNewProjectHome trims it
            // so the URI ends at the project home.
            return RootUri(CommonViews.Projects, CommonViews.ProjectHome) + "/";
        }

        /// <summary>
        /// True when the page on top is one of the pages named and shows the project.
        /// </summary>
        protected bool IsNavigationStackAtDesiredPage(ProjectIdentifier projectIdentifier, params string[] desiredPages)
        {
            // A null or empty stack counts as not being at the page.
            var top = _navigationStack?.Any() == true ? _navigationStack.Peek() : null;
            if (top == null || !desiredPages.Contains(top.ViewName))
            {
                return false;
            }

            // Only ProjectId is compared; the enterprise and business unit ids in the parameters
            // play no part.
            var parameters = new NavigationParameters(top.QueryParams);
            return parameters.GetProjectIdentifierFromParams().ProjectId == projectIdentifier.ProjectId;
        }

        public void SaveCurrentNavigationStack()
        {
            // Nothing is saved before navigation has started or when no restore service was
            // injected.
            if (_navigationStack == null || StateRestoreService == null)
            {
                return;
            }

            // A Stack enumerates from the top, so Reverse puts the root first. Each item's
            // ToString gives its segment, producing "/root/.../top".
            StateRestoreService.LastStateRestoreUrl = "/" + string.Join("/", _navigationStack.Reverse().Select(item => item.ToString()));
        }

        public void UpdateCurrentPageNavParams(INavigationParameters navParams)
        {
            // With no stack or an empty one there is no entry to update.
            if (_navigationStack?.Any() != true)
            {
                return;
            }

            // Keeps the top entry's view name and master-page flag and swaps only its parameters,
            // so a later SaveCurrentNavigationStack writes the new parameters.
            var current = _navigationStack.Pop();
            _navigationStack.Push(new NavigationStackItem(current.ViewName, navParams, current.IsMasterPage));
        }

        public Task SetCurrentProject(ProjectIdentifier projectIdentifier)
        {
            // Without the settings service the project is not stored, yet the returned task still
            // completes.
            if (AppSettingService != null)
            {
                AppSettingService.CurrentProject = projectIdentifier;
            }
            return Task.CompletedTask;
        }

        public async Task Pop(INavigationParameters navParams = null, bool animate = true)
        {
            // With a single entry left, the stack is not popped, so the root stays recorded while
            // Prism still goes back.
            if (_navigationStack?.Count > 1)
            {
                _navigationStack.Pop();
            }
            // Back from the page on top (a modal one too), through that page's own navigation service.
            var top = PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current?.MainPage)?.BindingContext as ITeamNavigationViewModel;
            // Falls back to this service's Prism navigation when the top page's view model does
            // not implement the interface or gives no service.
            await (top?.PrismNavigationService ?? PrismNavigationService).GoBackAsync(navParams, null, animate);
        }

        /// <summary>
        /// Going back from a split view takes the same path as any other back.
        /// </summary>
        public Task PopFromMasterDetailPage() => Pop();

        /// <summary>
        /// The saved home page (a project's home, or its module's list), else the to-do list.
        /// </summary>
        public async Task StartFieldNavigationStack()
        {
            // A saved home page is used only when it names no module or a module that is hosted.
            // Otherwise, and when nothing is saved, the to-do list opens.
            var homePage = AppSettingService?.CustomHomePage;
            var module = homePage == null ? null : GetModule(homePage.Module);
            if (homePage != null && (homePage.Module == ModuleName.None || module != null))
            {
                var projectIdentifier = new ProjectIdentifier { ProjectId = homePage.ProjectId, EnterpriseId = homePage.EnterpriseId, BusinessUnitId = homePage.BusinessUnitId };
                // The modules reset to their lists only from a recorded stack.
                _navigationStack = new Stack<NavigationStackItem>();
                // The project is stored before any page opens, so it is already current when the
                // project home or the module list appears.
                await SetCurrentProject(projectIdentifier);
                // With no module, the project home opens with a rebuilt stack; with a module, that
                // module opens its own list for the project.
                await (module == null ? PushNewProjectHome(projectIdentifier) : module.ResetToModuleList(projectIdentifier, PrismNavigationService));
                return;
            }
            await PushToDoList();
        }

        public async Task PushToDoList()
        {
            // Rebuilds the stack as root plus to-do list, matching the absolute URI Prism resets
            // to on the next line.
            _navigationStack = new Stack<NavigationStackItem>();
            _navigationStack.Push(new NavigationStackItem(CommonViews.RootNavigation));
            _navigationStack.Push(new NavigationStackItem(ToDoListPage));
            await PrismNavigationService.NavigateAsync(RootUri(ToDoListPage));
        }

        /// <summary>
        /// A page already on top is not pushed a second time.
        /// </summary>
        public async Task NavigateToPageWithStackCheck(string pageName, INavigationParameters navigationParameters = null, bool? useModalNavigation = null, bool animated = true, INavigationParameters stackItemParameters = null)
        {
            // Only the view name is compared, so the same page with other parameters is not pushed
            // either.
            if (_navigationStack?.Any() == true && _navigationStack.Peek().ViewName == pageName)
            {
                return;
            }

            // When given, stackItemParameters are what the stack records, while the page itself
            // receives navigationParameters.
            _navigationStack?.Push(new NavigationStackItem(pageName, stackItemParameters ?? navigationParameters));
            await PrismNavigationService.NavigateAsync(pageName, navigationParameters, useModalNavigation, animated);
        }

        private Task Push(string pageName, INavigationParameters parameters = null, bool modal = false, bool removeCurrentPage = false)
        {
            // Requiring more than one entry keeps the root on the stack when the replaced page is
            // popped from the record.
            if (removeCurrentPage && _navigationStack?.Count > 1)
            {
                _navigationStack.Pop();
            }
            _navigationStack?.Push(new NavigationStackItem(pageName, parameters));
            // The DotDotSlash prefix tells Prism to drop the current page and open the new one in
            // its place, in step with the pop above.
            var uri = removeCurrentPage ? NavParams.DotDotSlash + pageName : pageName;
            // A modal flag of true forces modal navigation, and false passes null so Prism
            // decides. Null parameters become an empty set.
            return PrismNavigationService.NavigateAsync(uri, parameters ?? new NavigationParameters(), modal ? true : (bool?)null);
        }

        private static INavigationParameters ProjectParameters(ProjectIdentifier projectIdentifier) =>
            new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

        private static INavigationParameters ItemParameters(ProjectItemIdentifier itemIdentifier) =>
            new NavigationParameters().AddProjectItemIdentifierParameters(itemIdentifier);

        /// <summary>
        /// The login, environment and region pages call Prism directly and are not recorded on the
        /// stack.
        /// </summary>
        public Task PushLoginModal() => PrismNavigationService.NavigateAsync(CommonViews.Login, null, true);

        public Task PushToEnvironmentSelection() => PrismNavigationService.NavigateAsync(CommonViews.EnvironmentSelection);

        public Task PushRegionSelectionPage() => PrismNavigationService.NavigateAsync(CommonViews.RegionSelection);

        /// <summary>
        /// Leaves the signed-in pages: the stack starts again at the intro screen.
        /// </summary>
        public async Task ResetToIntroScreen()
        {
            // A null stack makes later pushes skip recording until a start method builds a new
            // one.
            _navigationStack = null;
            await PrismNavigationService.NavigateAsync(RootUri(CommonViews.IntroScreen));
        }

        /// <summary>
        /// Returns null when no module service was injected or when no hosted module has the name.
        /// </summary>
        private IHostedModuleItem GetModule(ModuleName name) =>
            HostedModuleService?.GetModuleItems().FirstOrDefault(module => module.ModuleName == name);

        public async Task PushProjectItemPage(ModuleName name, ProjectIdentifier projectIdentifier)
        {
            var module = GetModule(name);
            if (module != null)
            {
                // A module that is not hosted is skipped, and the returned task completes without
                // navigating.
                await module.ResetToModuleList(projectIdentifier, PrismNavigationService, false);
            }
        }

        public async Task PushEntityListPageWithFilter(ModuleName type, FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            var module = GetModule(type);
            if (module != null)
            {
                // The filter is handed to the module before its list opens.
                await module.SetListFilter(filterProperties, projectIdentifier);
                await module.ResetToModuleList(projectIdentifier, PrismNavigationService, false);
            }
        }

        /// <summary>
        /// Goes through the stack check, so asking for the bulletin list while it is already on top
        /// does nothing.
        /// </summary>
        public Task PushBulletinList() => NavigateToPageWithStackCheck(CommonViews.BulletinList);

        public async Task PushProjectList()
        {
            // Resets the stack to root plus project list, matching the absolute URI below.
            _navigationStack = new Stack<NavigationStackItem>();
            _navigationStack.Push(new NavigationStackItem(CommonViews.RootNavigation));
            _navigationStack.Push(new NavigationStackItem(CommonViews.Projects));
            await PrismNavigationService.NavigateAsync(RootUri(CommonViews.Projects));
        }

        public async Task PushProjectHome(ProjectIdentifier projectIdentifier)
        {
            await SetCurrentProject(projectIdentifier);
            // Pushes onto the current page, unlike PushNewProjectHome, which rebuilds the whole
            // stack from the root.
            await Push(CommonViews.ProjectHome, ProjectParameters(projectIdentifier));
        }

        /// <summary>
        /// Opens a project from the start: the project list with the project's home on top.
        /// </summary>
        public async Task PushNewProjectHome(ProjectIdentifier projectIdentifier)
        {
            await SetCurrentProject(projectIdentifier);
            // GetRootNav(true) both rebuilds the stack with the project home on top and returns
            // its URI. Trimming the slash leaves a URI that ends at the project home, which then
            // receives the project parameters.
            var uri = GetRootNav(true).TrimEnd('/');
            await PrismNavigationService.NavigateAsync(uri, ProjectParameters(projectIdentifier));
        }

        public Task PushInviteContactPage(ProjectIdentifier projectIdentifier) => Push(CommonViews.InviteProjectContactPage, ProjectParameters(projectIdentifier));

        public Task PushAboutPage() => Push(CommonViews.AboutPage);

        public Task PushRichTextEditor(string richText, string richTextNavParamKey, bool hasTextLimit = false, string editObject = null)
        {
            var parameters = new NavigationParameters
            {
                // The editor page loads only for text that is set: a new text starts empty.
                { "HtmlTextString", richText ?? string.Empty },
                { "RichTextNavParamKey", richTextNavParamKey },
                { "HasTextLimit", hasTextLimit },
                { "EditObjectId", editObject }
            };
            // The rich text editor opens as a modal.
            return Push(CommonViews.RichTextEditor, parameters, true);
        }

        public Task PushSettingsPage() => Push(CommonViews.SettingsPage);

        public Task PushSettingsHomePage() => Push(CommonViews.SettingsHomePage);

        public Task PushSettingsNavigationFavorites() => Push(CommonViews.SettingsNavFavoritesPage);

        public Task PushDrawingPreferences() => Push(CommonViews.DrawingPreferences);

        public Task PushPhotoPreferences() => Push(CommonViews.PhotoPreferences);

        public Task PushProjectSelectionPage(List<ProjectIdentifier> selectedProjects, bool isMultiSelect = false)
        {
            var parameters = new NavigationParameters
            {
                { "SelectedProjects", selectedProjects },
                { CreateEditListNavParams.IsMultiSelect, isMultiSelect }
            };
            return Push(CommonViews.ProjectSelectionPage, parameters);
        }

        public Task PushModuleSelectionPage(ProjectIdentifier projectIdentifier, IHostedModuleItem module, bool isProjectHomeSelected)
        {
            // The module is added only when it is set, so the page can tell "no module" apart from
            // a given module.
            var parameters = ProjectParameters(projectIdentifier)
                .AddParameterIf(module != null, "HomePageModule", module);
            parameters.Add("HomePageIsProjectHomePage", isProjectHomeSelected);
            return Push(CommonViews.ModuleSelectionPage, parameters);
        }

        public Task PushThirdPartyLicensesPage() => Push(CommonViews.ThirdPartyLicenses);

        public Task PushDebugPage() => Push(CommonViews.Debug);

        public Task PushNoAccessToModulePage(ProjectIdentifier projectIdentifier, ProjectNavigationItem? projectNavigationItem)
        {
            // The desired module goes in only when a value is given.
            var parameters = ProjectParameters(projectIdentifier)
                .AddParameterIf(projectNavigationItem.HasValue, NoAccessToModuleNavParams.DesiredNavModule, projectNavigationItem);
            return Push(CommonViews.NoAccessToModulePage, parameters);
        }

        /// <summary>
        /// A tab of the quick navigation footer opens the project home, the contacts or a
        /// module's list.
        /// </summary>
        public Task NavigateFromQuickTabs(ProjectIdentifier projectIdentifier, ProjectNavigationItem navigationItem)
        {
            // Any other tab is converted to a module name. A tab whose module is not hosted leads
            // nowhere, because PushProjectItemPage skips it.
            switch (navigationItem)
            {
                case ProjectNavigationItem.ProjectHome:
                    return PushNewProjectHome(projectIdentifier);
                case ProjectNavigationItem.Contacts:
                    return PushProjectContactListPage(projectIdentifier);
                default:
                    return PushProjectItemPage(EnumConverter.ConvertProjectNavigationItemToModuleName(navigationItem), projectIdentifier);
            }
        }

        public Task PushEditTextModal(string originalText, string title, string completeText = null, bool allowCancel = false)
        {
            var parameters = new NavigationParameters
            {
                { NavParams.OriginalText, originalText },
                { NavParams.EditTextTitle, title },
                // Without a text of its own, the modal's right button saves: the callers read the
                // edited text only from that save.
                { NavParams.EditTextCompleteText, completeText ?? Field.Strings.FieldLocalization.Save_AllCaps }
            }.AddParameterIf(allowCancel, NavParams.EditTextAllowCancel, true);
            // The edit text page opens as a modal.
            return Push(CommonViews.EditTextModal, parameters, true);
        }

        public Task PushProjectInfoPage(ProjectIdentifier projectIdentifier) => Push(CommonViews.ProjectInfo, ProjectParameters(projectIdentifier));

        public Task PushSelectionListModal(ProjectIdentifier projectIdentifier, SelectionListType listType, IList currentSelections, IList visibleItems = null,
            bool isMultiSelect = false, object listParameter = null, IList omittedItems = null, string backNavParamName = null, bool removeCurrentPage = false)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(CreateEditListNavParams.ListType, listType);
            parameters.Add(CreateEditListNavParams.InitialSelectedItems, currentSelections);
            parameters.Add(CreateEditListNavParams.IsMultiSelect, isMultiSelect);
            // Each optional value is added only when it is given, so the page can tell a missing
            // list apart from an empty one.
            parameters.AddParameterIf(visibleItems != null, CreateEditListNavParams.AvailableListItems, visibleItems)
                .AddParameterIf(listParameter != null, CreateEditListNavParams.ListParameter, listParameter)
                .AddParameterIf(omittedItems != null, CreateEditListNavParams.OmittedItems, omittedItems)
                .AddParameterIf(backNavParamName != null, NavParams.BackNavigationParamName, backNavParamName);
            // With removeCurrentPage set, the selection list replaces the page now on top instead
            // of stacking on it.
            return Push(CommonViews.SelectionList, parameters, true, removeCurrentPage);
        }

        /// <summary>
        /// The participants go under the key they come back under.
        /// </summary>
        public Task PushParticipantListModal(ProjectIdentifier projectIdentifier, List<Assignment> participants, string title,
            string backNavParamName = CreateEditNavParams.SelectedParticipants, SelectionListType listType = SelectionListType.Participant)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(NavParams.Title, title);
            parameters.Add(NavParams.ListType, listType);
            parameters.Add(NavParams.BackNavigationParamName, backNavParamName);
            // The participants are stored under backNavParamName, the same key that
            // BackNavigationParamName carries.
            parameters.Add(backNavParamName, participants);
            return Push(CommonViews.ParticipantList, parameters, true);
        }

        /// <summary>
        /// The selection goes back as a one-entry parameter set under the caller's key.
        /// </summary>
        public Task PopCreateEditListModal(string selectedParamKey, object selectedItem) =>
            Pop(new NavigationParameters { { selectedParamKey, selectedItem } });

        public Task PushAttachmentPreviewModal(ProjectIdentifier projectIdentifier, Attachment attachment, object ItemId = null, string fillableFieldsString = null)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(AttachmentNavParams.Attachment, attachment);
            parameters.AddParameterIf(ItemId != null, NavParams.ItemId, ItemId)
                .AddParameterIf(fillableFieldsString != null, AttachmentNavParams.PDFAttachmentFillableFields, fillableFieldsString);
            return Push(CommonViews.AttachmentPreview, parameters, true);
        }

        public Task PushUnsupportedAttachmentModal(ProjectIdentifier projectIdentifier, Attachment attachment)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(AttachmentNavParams.Attachment, attachment);
            return Push(CommonViews.UnsupportedAttachment, parameters, true);
        }

        public Task PushProjectContactListPage(ProjectIdentifier projectIdentifier) => Push(CommonViews.ProjectContactList, ProjectParameters(projectIdentifier));

        public Task PushContactDetailPage(Guid globalUserId, ProjectIdentifier projectIdentifier)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(NavParams.GlobalUserId, globalUserId);
            return Push(CommonViews.ProjectContactDetail, parameters);
        }

        /// <summary>
        /// A group opens the contact list of its members; the list keeps the path of groups.
        /// </summary>
        public Task PushDistributionGroupDetailPage(List<Guid> distributionGroups, ProjectIdentifier projectIdentifier)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add("DistributionGroupNavigationList", distributionGroups);
            // The group id list travels to the contact list page.
            return Push(CommonViews.ProjectContactList, parameters);
        }

        public Task PushDrawingListModal(ProjectItemIdentifier identifier, WorkItemEntityType entityType)
        {
            var parameters = ItemParameters(identifier);
            parameters.Add(NavParams.EntityTypeId, entityType);
            return Push(CommonViews.AddDrawingList, parameters, true);
        }

        /// <summary>
        /// The chosen drawings go back under ChosenDrawings.
        /// </summary>
        public Task PopDrawingListModal(List<DrawingItem> selectedDrawings) =>
            Pop(new NavigationParameters { { DrawingNavParams.ChosenDrawings, selectedDrawings } });

        public Task PushProjectBulletinPage(ProjectIdentifier projectIdentifier) => Push(CommonViews.ProjectBulletin, ProjectParameters(projectIdentifier));

        public Task PushCurrentlySyncingList() => Push(CommonViews.CurrentlySyncingList);

        public Task PushHistoryPage(ProjectItemIdentifier itemIdentifier)
        {
            var parameters = ItemParameters(itemIdentifier);
            parameters.Add(NavParams.ItemEntityType, itemIdentifier.ItemEntityType);
            return Push(CommonViews.HistoryPage, parameters);
        }

        public Task PushDateTypeSelection(string title, DateFilterType currentType)
        {
            var parameters = new NavigationParameters
            {
                { NavParams.Title, title },
                { FilterNavParams.SelectedDateType, currentType }
            };
            return Push(CommonViews.DateTypeSelection, parameters, true);
        }

        public Task PushProjectMetricDetailPage(ProjectIdentifier projectIdentifier, WorkItemEntityType metricEntityType)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(NavParams.EntityTypeId, metricEntityType);
            return Push(CommonViews.ProjectMetricsDetail, parameters);
        }

        public Task PushImpersonateUserPage() => Push(CommonViews.ImpersonateUser);

        public Task PushRelatedRecordSelection(ProjectIdentifier identifier, WorkItemEntityType entityType, bool removeCurrentPage = false,
            bool isSingleSelect = false, bool allowCreate = true, List<string> filteredAlreadyRelatedItemIds = null)
        {
            var parameters = ProjectParameters(identifier);
            parameters.Add(NavParams.EntityTypeId, entityType);
            parameters.Add(NavParams.IsSingleSelect, isSingleSelect);
            parameters.Add("AllowRelatedRecordCreate", allowCreate);
            parameters.AddParameterIf(filteredAlreadyRelatedItemIds != null, "AlreadyRelatedEntities", filteredAlreadyRelatedItemIds);
            return Push(CommonViews.RelatedRecordSelection, parameters, true, removeCurrentPage);
        }

        public Task PushRelatedRecordTypeSelection(ProjectIdentifier identifier, bool removeCurrentPage = false, bool isSingleSelect = false,
            bool allowCreate = true, IEnumerable<WorkItemEntityType> allowedEntityTypes = null, List<RelatedRecordOtherEntity> alreadyRelatedItems = null,
            ProjectItemIdentifier? currentItem = null)
        {
            // When a current item is given, its item identifier parameters are used instead of the
            // project parameters alone.
            var parameters = currentItem.HasValue ? ItemParameters(currentItem.Value) : ProjectParameters(identifier);
            parameters.Add(NavParams.IsSingleSelect, isSingleSelect);
            parameters.Add("AllowRelatedRecordCreate", allowCreate);
            // ToList turns the allowed types into a list before they are added, and the two
            // optional values are added only when given.
            parameters.AddParameterIf(allowedEntityTypes != null, "AllowedEntities", allowedEntityTypes?.ToList())
                .AddParameterIf(alreadyRelatedItems != null, "AlreadyRelatedEntities", alreadyRelatedItems);
            return Push(CommonViews.RelatedRecordTypeSelection, parameters, true, removeCurrentPage);
        }

        public Task PushDailyLogNotificationsPage() => Push(CommonViews.DailyLogNotificationSettings);

        public Task NavigateToProfileEditPage() => Push(CommonViews.ProfileEditView);

        public Task PushWorkItemsPage(ProjectItemIdentifier projectItemIdentifier)
        {
            var parameters = ItemParameters(projectItemIdentifier);
            parameters.Add(NavParams.ItemEntityType, projectItemIdentifier.ItemEntityType);
            return Push(CommonViews.WorkItemsCarouselPage, parameters);
        }

        public Task PushPdfGenerationOptionsPage(ProjectItemIdentifier itemIdentifierToGenerate, bool canToggleCoverSheet = true)
        {
            var parameters = ItemParameters(itemIdentifierToGenerate);
            parameters.Add(NavParams.ItemEntityType, itemIdentifierToGenerate.ItemEntityType);
            parameters.Add("CanToggleCoverSheet", canToggleCoverSheet);
            return Push(CommonViews.GeneratePdfOptions, parameters);
        }

        /// <summary>
        /// removeCurrentPage defaults to true, so by default the generation page replaces the page
        /// now on top.
        /// </summary>
        public Task PushPdfGenerationPage(ProjectItemIdentifier itemIdentifierToGenerate, WorkItemEntityType itemType, bool coverSheet = false,
            bool comments = false, bool history = false, bool removeCurrentPage = true)
        {
            var parameters = ItemParameters(itemIdentifierToGenerate);
            parameters.Add(NavParams.ItemEntityType, itemType);
            parameters.Add("IncludeCoverSheet", coverSheet);
            parameters.Add("IncludeComments", comments);
            parameters.Add("IncludeHistory", history);
            // LogoUrl is always passed as null from here.
            parameters.Add("LogoUrl", null);
            return Push(CommonViews.GeneratePdf, parameters, true, removeCurrentPage);
        }

        public Task PushCreateNewPackagePage(ProjectIdentifier projectIdentifier, INavigationParameters previousSelectionListNavigationParameters)
        {
            var parameters = ProjectParameters(projectIdentifier);
            // The earlier list parameters travel along under PreviousCreateEditListNavParams.
            parameters.Add(CreateEditListNavParams.PreviousCreateEditListNavParams, previousSelectionListNavigationParameters);
            return Push(CommonViews.CreatePackage, parameters, true);
        }

        /// <summary>
        /// Goes back with the created package under SelectedPackage.
        /// </summary>
        public Task PopFromCreatePackagePage(Package selectedPackage) =>
            Pop(new NavigationParameters { { CreateEditNavParams.SelectedPackage, selectedPackage } });

        public Task PushCreateNewEquipmentPage(ProjectIdentifier projectIdentifier, INavigationParameters previousSelectionListNavigationParameters)
        {
            var parameters = ProjectParameters(projectIdentifier);
            parameters.Add(CreateEditListNavParams.PreviousCreateEditListNavParams, previousSelectionListNavigationParameters);
            // The equipment page receives the earlier list parameters in the same way as the
            // package page.
            return Push(CommonViews.CreateEquipment, parameters, true);
        }

        /// <summary>
        /// Goes back with the created equipment under SelectedEquipment.
        /// </summary>
        public Task PopFromCreateEquipmentPage(Equipment selectedEquipment) =>
            Pop(new NavigationParameters { { CreateEditNavParams.SelectedEquipment, selectedEquipment } });

        public Task PushSlideupTest() => Push(CommonViews.SlideupTest);

        public Task PushPCOCellDisplaySelectionPage() => Push(CommonViews.PCOCellDisplaySelectionPage);
    }
}
