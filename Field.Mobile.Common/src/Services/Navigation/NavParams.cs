using Prism.Navigation;

namespace Field.Mobile.Common.Services.Navigation
{
    /// <summary>
    /// Use this struct for constants that aren't specific for a nav param.
    /// </summary>
    public struct NavParams
    {
        /// <summary>
        /// Keys in this struct are const and are compiled into callers. Changing a value means
        /// rebuilding every assembly that uses it.
        /// </summary>
        public const string ActionBarAction = "ActionBarAction";
        public const string ShouldRestoreState = "ShouldRestoreState";

        //ProjectIdentifier
        public const string EnterpriseId = "EnterpriseId";
        public const string BusinessUnitId = "BusinessUnitId";
        public const string ProjectId = "ProjectId";

        //ProjectItemIdentifier
        public const string ItemId = "ItemId";
        public const string ItemClientId = "ItemClientId";

        /// <summary>
        /// This is a relative path segment rather than a parameter key. Prism treats it as a step
        /// back in the stack.
        /// </summary>
        public const string DotDotSlash = "../";

        public const string OriginalText = "OriginalText";
        public const string NewText = "NewText";
        public const string EditTextTitle = "EditTextTitle";
        public const string EditTextCompleteText = "EditTextCompleteText";
        public const string EditTextAllowCancel = "EditTextAllowCancel";

        public const string EntityTypeId = "EntityTypeId";
        public const string TopVisibleIndex = "TopVisibleIndex";
        public const string ScrollPositionY = "ScrollPositionY";
        public const string Filter = "Filter";
        public const string FilterChanged = "FilterChanged";
        public const string SortBy = "SortBy";
        public const string IsDescendingSort = "IsDescendingSort";
        public const string GlobalUserId = "GlobalUserId";

        public const string ItemEntityType = "ItemEntityType";
        public const string IsAnnotationToolbarOn = "IsAnnotationToolbarOn";

        public const string WorkflowAction = "WorkflowAction";

        public const string SelectedProjects = "SelectedProjects";

        public const string Title = "Title";
        public const string CanViewNextPrevious = "CanViewNextPrevious";
        public const string DistributionGroupId = "DistributionGroupId";
        public const string SelectedRelatedRecords = "SelectedRelatedRecords";
        public const string IsSingleSelect = "IsSingleSelect";
        public const string RelateFromDrawings = "RelateFromDrawings";

        public const string AuthorizationResult = "AuthorizationResult";

        public const string BackNavigationParamName = "BackNavigationParamName";

        /// <summary>
        /// The same string as CreateEditListNavParams.ListType. Both names read and write the same
        /// entry.
        /// </summary>
        public const string ListType = "ListType";
        public const string ListChanged = "ListChanged";

        public const string RevisionSelected = "RevisionSelected";

        public const string CurrentItem = "CurrentItem";
        public const string Items = "Items";

        public const string SelectedLookup = "SelectedLookup";

        public const string SelectedOrganization = "SelectedOrganization";

        public const string IsViewingRecentRecord = "IsViewingRecentRecord";

        /// <summary>
        /// This parameter name is used to identify the modal navigation should be full modal navigation, instead of modeless
        /// </summary>
        public static string IsFullModal = "IsFullModal";

        /// <summary>
        /// Paramater is  used to let the page know that user is in deep link of the page
        /// so page can navigate 2 pages back in navigation stack.
        /// </summary>
        public static string IsDeepLink = "IsDeepLink";
    }

    /// <summary>
    /// Use this struct for constants that are specific for the create/edit list fields including the people/org picker.
    /// </summary>
    public struct CreateEditListNavParams
    {
        /// <summary>
        /// Also equal to NavParams.ListType, so these two keys collide in a shared parameter set.
        /// </summary>
        public static string ListType = "ListType";
        public static string InitialSelectedItems = "InitialSelectedItems";
        public static string OmittedItems = "OmittedItems";
        public static string IsMultiSelect = "IsMultiSelect";
        public static string ListParameter = "ListParameter";
        public static string AvailableListItems = "AvailableListItems";
        public static string PreviousCreateEditListNavParams = "PreviousCreateEditListNavParams";
    }

    /// <summary>
    /// Use this struct for constants that are for the navigation params on the no access to module page
    /// </summary>
    public struct NoAccessToModuleNavParams
    {
        public static string DesiredNavModule = "DesiredNavModule";
    }

    /// <summary>
    /// Use this struct for constants that are for attachments.
    /// </summary>
    public struct AttachmentNavParams
    {
        /// <summary>
        /// Lower-case unlike the other keys. Lookups are by exact string, so writers and readers
        /// must use this constant.
        /// </summary>
        public static string Attachment = "attachment";

        public static string PDFAttachmentFillableFields = "PDFAttachmentFillableFields";
    }

    /// <summary>
    /// Use this struct for constants that are for documents and attachments.
    /// </summary>
    public struct DocumentNavParams
    {
        public static string Document = "Document";
        public static string Properties = "Properties";
        public static string NativeViewer = "NativeViewer";
        public static string WebViewer = "WebViewer";
        public static string IsPreviewable = "IsPreviewable";
        public static string EmptyPage = "EmptyPage";
        public static string LastVisitedFolder = "LastVisitedFolder";
        public static string LastVisitedDocument = "LastVisitedDocument";
        public static string ParentId = "ParentId";
        public static string ParentClientId = "ParentClientId";
        public static string ItemList = "ItemList";
        public static string FolderForEdit = "FolderForEdit";
        public static string IsEdit = "IsEdit";
        public static string CreatedFolder = "CreatedFolder";
        public static string FolderToRemove = "FolderToRemove";
        public static string ParentFolderType = "ParentFolderType";
        public static string IsRoot = "IsRoot";
    }

    /// <summary>
    /// Use this struct for constants that are for drawings.
    /// </summary>
    public struct DrawingNavParams
    {
        public static string LastVisitedDrawing = "LastVisitedDrawing";
        public static string Drawing = "Drawing";
        public static string ChosenDrawings = "ChosenDrawings";
        public static string SelectedDrawing = "SelectedDrawing";
        public static string SelectedRevision = "SelectedRevision";
        public static string DrawingRevisionNumber = "DrawingRevisionNumber";
        public static string SelectedArea = "SelectedArea";
        public static string DrawingAreaId = "DrawingAreaId";
        public static string DrawingDisciplineId = "DrawingDisciplineId";
    }

}
