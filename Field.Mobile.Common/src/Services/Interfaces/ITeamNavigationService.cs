/*
 * Declares the app's navigation contract built on Prism. It exposes the underlying Prism
 * INavigationService and a state restore service, and offers one awaitable method per destination
 * page or modal, most of them named Push or Pop. Callers pass identifiers such as
 * ProjectIdentifier or ProjectItemIdentifier plus optional flags, and values travel between pages
 * under string keys such as those in CreateEditNavParams. Several Push methods have a Pop
 * counterpart that takes the chosen value, for example drawings, packages and equipment. Every
 * Push, Pop and Navigate method returns a Task, so callers can await the transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Enums;
using Prism.Navigation;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ITeamNavigationService
    {
        /// <summary>
        /// Exposes the raw Prism navigator and is settable, so it can be assigned after the service
        /// is constructed.
        /// </summary>
        INavigationService PrismNavigationService { get; set; }

        /// <summary>
        /// Settable like PrismNavigationService, so it can be supplied after the service is built.
        /// </summary>
        IStateRestoreService StateRestoreService { get; set; }

        void SaveCurrentNavigationStack();
        
        void UpdateCurrentPageNavParams(INavigationParameters navParams);

        Task SetCurrentProject(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// navParams defaults to null and animate to true, so a bare Pop() goes back with animation
        /// and passes no parameters.
        /// </summary>
        Task Pop(INavigationParameters navParams = null, bool animate = true);

        Task PopFromMasterDetailPage();

        Task StartFieldNavigationStack();

        /// <summary>
        /// useModalNavigation is a nullable bool: true or false forces the mode, and null leaves it
        /// unset. stackItemParameters is a separate parameter set from navigationParameters.
        /// </summary>
        Task NavigateToPageWithStackCheck(string pageName, INavigationParameters navigationParameters = null, bool? useModalNavigation = null, bool animated = true, INavigationParameters stackItemParameters = null);

        Task PushLoginModal();

        Task PushToEnvironmentSelection();

        Task ResetToIntroScreen();

        Task PushProjectItemPage(ModuleName name, ProjectIdentifier projectIdentifier);

        Task PushEntityListPageWithFilter(ModuleName type, FilterProperties filterProperties, 
            ProjectIdentifier projectIdentifier);
        
        Task PushBulletinList();
        
        Task PushToDoList();

        Task PushProjectList();

        Task PushProjectHome(ProjectIdentifier projectIdentifier);

        Task PushNewProjectHome(ProjectIdentifier projectIdentifier);
        
        Task PushInviteContactPage(ProjectIdentifier projectIdentifier); 

        Task PushAboutPage();

        /// <summary>
        /// richTextNavParamKey is a string key, for example one of the RichTextNavParams constants.
        /// hasTextLimit defaults to false and editObject to null.
        /// </summary>
        Task PushRichTextEditor(string richText, string richTextNavParamKey, bool hasTextLimit = false,
            string editObject = null);

        Task PushSettingsPage();

        Task PushSettingsHomePage();

        Task PushSettingsNavigationFavorites();

        Task PushDrawingPreferences();

        Task PushPhotoPreferences();

        /// <summary>
        /// isMultiSelect defaults to false, so a call without it requests single selection.
        /// </summary>
        Task PushProjectSelectionPage(List<ProjectIdentifier> selectedProjects, bool isMultiSelect = false);

        Task PushModuleSelectionPage(ProjectIdentifier projectIdentifier, IHostedModuleItem module, bool isProjectHomeSelected);

        Task PushThirdPartyLicensesPage();

        Task PushDebugPage();

        Task PushRegionSelectionPage();

        /// <summary>
        /// projectNavigationItem is nullable, so callers may open this page without naming a
        /// navigation item.
        /// </summary>
        Task PushNoAccessToModulePage(ProjectIdentifier projectIdentifier, ProjectNavigationItem? projectNavigationItem);

        Task NavigateFromQuickTabs(ProjectIdentifier projectIdentifier, ProjectNavigationItem navigationItem);

        Task PushEditTextModal(string originalText, string title, string completeText = null, bool allowCancel = false);

        Task PushProjectInfoPage(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// Only projectIdentifier, listType and currentSelections are required. The lists are
        /// untyped IList, so any item type can be passed, and removeCurrentPage defaults to false.
        /// </summary>
        Task PushSelectionListModal(ProjectIdentifier projectIdentifier, SelectionListType listType,
            IList currentSelections, IList visibleItems = null, bool isMultiSelect = false, object listParameter = null,
            IList omittedItems = null, string backNavParamName = null, bool removeCurrentPage = false);

        /// <summary>
        /// backNavParamName defaults to CreateEditNavParams.SelectedParticipants and listType to
        /// SelectionListType.Participant, so a call with only the first three arguments uses the
        /// participant key and list type.
        /// </summary>
        Task PushParticipantListModal(ProjectIdentifier projectIdentifier, List<Assignment> participants,
            string title, string backNavParamName = CreateEditNavParams.SelectedParticipants, SelectionListType listType = SelectionListType.Participant);

        /// <summary>
        /// Takes a string key and an untyped value, matching the string-keyed navigation parameter
        /// constants such as those in CreateEditNavParams.
        /// </summary>
        Task PopCreateEditListModal(string selectedParamKey, object selectedItem);

        Task PushAttachmentPreviewModal(ProjectIdentifier projectIdentifier, Attachment attachment, object ItemId = null, string fillableFieldsString = null);

        Task PushUnsupportedAttachmentModal(ProjectIdentifier projectIdentifier, Attachment attachment);

        Task PushProjectContactListPage(ProjectIdentifier projectIdentifier);

        Task PushContactDetailPage(Guid globalUserId, ProjectIdentifier projectIdentifier);

        Task PushDistributionGroupDetailPage(List<Guid> distributionGroups, ProjectIdentifier projectIdentifier);
        
        Task PushDrawingListModal(ProjectItemIdentifier identifier, WorkItemEntityType entityType);

        /// <summary>
        /// Counterpart of PushDrawingListModal that takes the List&lt;DrawingItem&gt; being
        /// returned.
        /// </summary>
        Task PopDrawingListModal(List<DrawingItem> selectedDrawings);
        
        Task PushProjectBulletinPage(ProjectIdentifier projectIdentifier);

        Task PushCurrentlySyncingList();
        
        Task PushHistoryPage(ProjectItemIdentifier itemIdentifier);

        Task PushDateTypeSelection(string title, DateFilterType currentType);

        Task PushProjectMetricDetailPage(ProjectIdentifier projectIdentifier, WorkItemEntityType metricEntityType);

        Task PushImpersonateUserPage();

        /// <summary>
        /// The flags default to removeCurrentPage false, isSingleSelect false and allowCreate true.
        /// filteredAlreadyRelatedItemIds is optional and defaults to null.
        /// </summary>
        Task PushRelatedRecordSelection(ProjectIdentifier identifier, WorkItemEntityType entityType, bool removeCurrentPage = false, bool isSingleSelect = false, bool allowCreate = true, List<string> filteredAlreadyRelatedItemIds = null);

        /// <summary>
        /// Uses the same flag defaults as PushRelatedRecordSelection. allowedEntityTypes,
        /// alreadyRelatedItems and the nullable currentItem are all optional.
        /// </summary>
        Task PushRelatedRecordTypeSelection(ProjectIdentifier identifier, bool removeCurrentPage = false, bool isSingleSelect = false, bool allowCreate = true, IEnumerable<WorkItemEntityType> allowedEntityTypes = null, List<RelatedRecordOtherEntity> alreadyRelatedItems = null, ProjectItemIdentifier? currentItem = null);
        
        Task PushDailyLogNotificationsPage();
        
        Task NavigateToProfileEditPage();

        Task PushWorkItemsPage(ProjectItemIdentifier projectItemIdentifier);

        /// <summary>
        /// canToggleCoverSheet defaults to true.
        /// </summary>
        Task PushPdfGenerationOptionsPage(ProjectItemIdentifier itemIdentifierToGenerate, bool canToggleCoverSheet = true);

        /// <summary>
        /// Unlike the other methods with a removeCurrentPage flag, this one defaults it to true.
        /// coverSheet, comments and history each default to false.
        /// </summary>
        Task PushPdfGenerationPage(ProjectItemIdentifier itemIdentifierToGenerate, WorkItemEntityType itemType,
            bool coverSheet = false, bool comments = false, bool history = false, bool removeCurrentPage = true);

        /// <summary>
        /// Takes the navigation parameters of the selection list it was opened from.
        /// PopFromCreatePackagePage takes the resulting Package.
        /// </summary>
        Task PushCreateNewPackagePage(ProjectIdentifier projectIdentifier, INavigationParameters previousSelectionListNavigationParameters);

        Task PopFromCreatePackagePage(Package selectedPackage);
        
        /// <summary>
        /// Mirrors PushCreateNewPackagePage. PopFromCreateEquipmentPage takes the resulting
        /// Equipment.
        /// </summary>
        Task PushCreateNewEquipmentPage(ProjectIdentifier projectIdentifier, INavigationParameters previousSelectionListNavigationParameters);

        Task PopFromCreateEquipmentPage(Equipment selectedEquipment);

        Task PushSlideupTest();

        Task PushPCOCellDisplaySelectionPage();
    }
}
