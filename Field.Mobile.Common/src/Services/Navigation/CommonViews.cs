/*
 * Lists the page names used as navigation targets. Most values come from nameof and so equal the
 * member name. Login, Debug, RichTextEditor, CreatePackage and CreateEquipment instead hold
 * literal strings that differ from their member names.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    // These names must correspond to the names provided in Prism's RegisterTypesForNavigation() which are cached in Prism's Container
    // Referenced in ViewModels without using the nameof() method
    public struct CommonViews
    {
        /// <summary>
        /// For every nameof constant, renaming the member changes its value. The registered page
        /// name and any literal uses in view models would then have to change with it.
        /// </summary>
        public const string RootNavigation = nameof(RootNavigation);

        public const string AboutPage = nameof(AboutPage);

        public const string SettingsPage = nameof(SettingsPage);
        
        public const string SettingsHomePage = nameof(SettingsHomePage);

        public const string SettingsNavFavoritesPage = nameof(SettingsNavFavoritesPage);

        public const string DrawingPreferences = nameof(DrawingPreferences);

        public const string PhotoPreferences = nameof(PhotoPreferences);

        public const string ProjectSelectionPage = nameof(ProjectSelectionPage);

        public const string ModuleSelectionPage = nameof(ModuleSelectionPage);

        public const string ThirdPartyLicenses = nameof(ThirdPartyLicenses);

        public const string IntroScreen = nameof(IntroScreen);

        /// <summary>
        /// The value is LoginPage, not Login, so code that uses the literal must match LoginPage.
        /// </summary>
        public const string Login = "LoginPage";

        public const string EnvironmentSelection = nameof(EnvironmentSelection);

        public const string Landing = nameof(Landing);

        public const string ProjectHome = nameof(ProjectHome);

        public const string LogsSubMenu = nameof(LogsSubMenu);

        public const string FilesSubMenu = nameof(FilesSubMenu);

        public const string Projects = nameof(Projects);

        public const string WorkItems = nameof(WorkItems);

        /// <summary>
        /// A key separate from WorkItems, naming its own page.
        /// </summary>
        public const string WorkItemsSplitView = nameof(WorkItemsSplitView);

        public const string BulletinList = nameof(BulletinList);

        /// <summary>
        /// The value is DebugPage rather than the member name Debug.
        /// </summary>
        public const string Debug = "DebugPage";

        public const string RegionSelection = nameof(RegionSelection);
        
        public const string EditTextModal = nameof(EditTextModal);

        public const string ProjectInfo = nameof(ProjectInfo);

        public const string SelectionList = nameof(SelectionList);

        public const string AttachmentPreview = nameof(AttachmentPreview);

        public const string AttachmentPdfPreview = nameof(AttachmentPdfPreview);

        public const string UnsupportedAttachment = nameof(UnsupportedAttachment);

        public const string ProjectHomePlaceholder = nameof(ProjectHomePlaceholder);

        public const string ProjectContactList = nameof(ProjectContactList);

        public const string ProjectContactDetail = nameof(ProjectContactDetail);

        public const string AddDrawingList = nameof(AddDrawingList);

        public const string ProjectBulletin = nameof(ProjectBulletin);

        public const string ProjectMetricsDetail = nameof(ProjectMetricsDetail);

        public const string ParticipantList = nameof(ParticipantList);

        public const string CurrentlySyncingList = nameof(CurrentlySyncingList);

        public const string HistoryPage = nameof(HistoryPage);

        public const string DateTypeSelection = nameof(DateTypeSelection);

        public const string ImpersonateUser = nameof(ImpersonateUser);

        /// <summary>
        /// The value is RichTextEditorWebView, so the member name RichTextEditor is not the
        /// registered string.
        /// </summary>
        public const string RichTextEditor = "RichTextEditorWebView";

        public const string RelatedRecordSelection = nameof(RelatedRecordSelection);

        public const string RelatedRecordTypeSelection = nameof(RelatedRecordTypeSelection);

        public const string DailyLogNotificationSettings = nameof(DailyLogNotificationSettings);

        public const string ProfileEditView = nameof(ProfileEditView);

        public const string GeneratePdfOptions = nameof(GeneratePdfOptions);

        public const string GeneratePdf = nameof(GeneratePdf);

        public const string NoAccessToModulePage = nameof(NoAccessToModulePage);

        /// <summary>
        /// The value is CreatePackagePage. Renaming the member does not change it, but the literal
        /// must keep matching the registration.
        /// </summary>
        public const string CreatePackage = "CreatePackagePage";
        
        /// <summary>
        /// The value is CreateEquipmentPage. Like CreatePackage, its literal is decoupled from the
        /// member name.
        /// </summary>
        public const string CreateEquipment = "CreateEquipmentPage";

        public const string WorkItemsCarouselPage = nameof(WorkItemsCarouselPage);

        public const string InviteProjectContactPage = nameof(InviteProjectContactPage);

        public const string SlideupTest = nameof(SlideupTest);

        public const string PCOCellDisplaySelectionPage = nameof(PCOCellDisplaySelectionPage);
    }
}
