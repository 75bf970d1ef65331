/*
 * Sets up the Prism application. RegisterTypes fills the Unity container with every page, under
 * the string name its callers navigate to, and with the services, repositories, named
 * selection-list settings and sync processors. It also appends the interface types of pushing
 * processors to the static SyncManager.ProcessorsThatPush list. Prism then calls
 * ConfigureModuleCatalog, and after that OnInitialized, which hands each module's project home
 * builder and relatable entity to the shared services, awaits the local database's initialization
 * and then starts the lifecycle handler's launch flow. The lifecycle overrides only forward to
 * IHandleAppLifecycle, and LoadDataTemplate adds the page template that puts a bound navigation
 * bar above each page's content.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

using Prism;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;

using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Syncfusion.Licensing;
using AutoMapper;
using Acr.UserDialogs;
using DralaRix.DocumentCache;
using DralaRix.Storage;

using Field.Mobile.Application.Auth;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Services.Rest;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.ChangeMgmtModule;
using Field.Mobile.ChangeMgmtModule.Helpers;
using Field.Mobile.ChangeMgmtModule.Helpers.Interface;
using Field.Mobile.ChangeMgmtModule.Services;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.ChangeMgmtModule.Sync.Processors;
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Field.Mobile.ChangeMgmtModule.Views;
using Field.Mobile.DailyLogModule;
using Field.Mobile.DailyLogModule.Services;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Mobile.DailyLogModule.Sync.Processors;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.DailyLogModule.Views;
using Field.Mobile.DatabaseModule;
using Field.Mobile.DatabaseModule.Repositories;
using Field.Mobile.DatabaseModule.Repositories.Banners;
using Field.Mobile.DatabaseModule.Repositories.PCOs;
using Field.Mobile.DeveloperModule.Services;
using Field.Mobile.DeveloperModule.Services.Interfaces;
using Field.Mobile.DeveloperModule.ViewModels;
using Field.Mobile.DeveloperModule.Views;
using Field.Mobile.DocControlModule;
using Field.Mobile.DocControlModule.Services;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Field.Mobile.DocControlModule.Sync.Processors;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Mobile.DocControlModule.Views;
using Field.Mobile.DrawingModule;
using Field.Mobile.DrawingModule.Services;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.Mobile.DrawingModule.Sync.Processors;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Mobile.DrawingModule.Views;
using Field.Mobile.FormModule;
using Field.Mobile.FormModule.Services;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.Sync.Interfaces;
using Field.Mobile.FormModule.Sync.Processors;
using Field.Mobile.FormModule.ViewModels;
using Field.Mobile.FormModule.Views;
using Field.Mobile.IssueModule;
using Field.Mobile.IssueModule.Services;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.Sync.Interfaces;
using Field.Mobile.IssueModule.Sync.Processors;
using Field.Mobile.IssueModule.ViewModels;
using Field.Mobile.IssueModule.Views;
using Field.Mobile.PhotoModule;
using Field.Mobile.PhotoModule.Services;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Mobile.PhotoModule.Sync.Interfaces;
using Field.Mobile.PhotoModule.Sync.Processors;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Mobile.PhotoModule.Views;
using Field.Mobile.RfiModule;
using Field.Mobile.RfiModule.Services;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Mobile.RfiModule.Sync.Processors;
using Field.Mobile.RfiModule.ViewModels;
using Field.Mobile.RfiModule.Views;
using Field.Mobile.SubmittalModule;
using Field.Mobile.SubmittalModule.Services;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Processors;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.SubmittalModule.Views;



namespace Field.Mobile.Application
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        #region Constructors
        /// <remarks>
        /// The Xamarin Forms XAML Previewer in Visual Studio uses the
        /// default constructor(without arguments) to create an instance
        /// of App because it cannot guess the platform initializer.
        /// </remarks>
        [Obsolete("App(): This constructor is obsolete, use a constructor with a platform initializer instead.")]
        [ExcludeFromCodeCoverage]
        public App()
        {
            // Loads App.xaml, which defines the shared TabBodyTemplate that detail pages use for
            // next/previous, error, skeleton and loading states.
            InitializeComponent();
        }

        /// <summary>
        /// The constructor the platform head calls (Android: new App(new AndroidInitializer())).
        /// Prism registers the platform's services, then this app's types, fills the module
        /// catalog and calls OnInitialized, all before this body runs.
        /// </summary>
        public App(IPlatformInitializer initializer) : base(initializer)
        {
        }
        #endregion

        /// <summary>
        /// Resolves from the container on every read rather than keeping a field.
        /// IRecentRecordRepository is registered below as a singleton, so each read returns the
        /// same RecentRecordsRepository object.
        /// </summary>
        private IRecentRecordRepository RecentRecordRepository => Container.Resolve<IRecentRecordRepository>();

        /// <summary>
        /// Registers every page under the name its callers navigate to, and the services, sync
        /// processors and repositories they resolve, one region per module.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            #region Services
            // The static MessagingCenter.Instance is registered, so code that gets
            // IMessagingCenter from the container and code that calls MessagingCenter directly
            // share one set of subscriptions.
            containerRegistry.RegisterInstance(typeof(IMessagingCenter), MessagingCenter.Instance);
            // Register rather than RegisterSingleton, so
            // CrossDownloadManager.Current.PlatformFileDownloader is read again on every resolve
            // instead of being captured once.
            containerRegistry.Register<IDownloadFile>(()=>CrossDownloadManager.Current.PlatformFileDownloader);
            #region third party services
            // CrossMedia.Current is read once here and that same object is returned for every
            // IMedia resolve.
            containerRegistry.RegisterInstance(typeof(IMedia), CrossMedia.Current);
            // Written out in full because Xamarin.Essentials, also imported, has its own
            // FileSystem type, and the bare name would be ambiguous. As with IMedia above, Current
            // is read once here, and that one object answers every IFileSystem resolve.
            containerRegistry.RegisterInstance(typeof(IFileSystem), DralaRix.Storage.FileSystem.Current);
            #endregion
            #endregion

            #region Common
            // The one AutoMapper configuration of the app (every map of Helpers/Mappings).
            containerRegistry.RegisterInstance(typeof(IMapper), TeamMapper.Instance);
            // From here on, RegisterSingleton means one instance per container. Unity builds it on
            // the first resolve and hands it to every later resolve, so any state a service keeps
            // is shared by every page and view model that asks for it. Register, used further down
            // for some types, builds a new object on each resolve instead, and that choice decides
            // whether state lives on between uses.
            containerRegistry.RegisterSingleton<ILogger, Logger>();
            containerRegistry.RegisterSingleton<IAppSettingService, AppSettingService>();
            containerRegistry.RegisterSingleton<IConnectionService, ConnectionService>();
            containerRegistry.RegisterSingleton<IRestService, RestService>();
            containerRegistry.RegisterSingleton<IEnterpriseRestService, EnterpriseRestService>();
            containerRegistry.RegisterSingleton<IOidcService, OidcService>();
            containerRegistry.RegisterSingleton<IAuthenticationService, AuthenticationService>();
            containerRegistry.RegisterSingleton<IAuthorizationService, AuthorizationService>();
            // IHandleAppLifecycle is resolved again in OnInitialized and in each lifecycle
            // override. As a singleton it is the same object every time, so whatever OnAppLaunch
            // leaves in it is still there when OnSleep, OnResume or an app link arrives.
            containerRegistry.RegisterSingleton<IHandleAppLifecycle, HandleAppLifecycleService>();
            containerRegistry.RegisterSingleton<IDemoModeService, DemoModeService>();
            containerRegistry.RegisterSingleton<IStateRestoreService, StateRestoreService>();
            // SyncManager is one instance, but ProcessorsThatPush is a static member reached
            // through the type name. This method fills it while registering, before any
            // SyncManager object exists. The list is not cleared here, so each run of
            // RegisterTypes appends its entries again.
            containerRegistry.RegisterSingleton<ISyncManager, SyncManager>();
            containerRegistry.RegisterSingleton<ISignalRService, SignalRService>();
            containerRegistry.RegisterSingleton<IChangeSignalRService, ChangeSignalRService>();
            // This single HostedModuleService is the one OnInitialized feeds with every module's
            // project home builder. It knows about a module only once that method has added the
            // module's builder.
            containerRegistry.RegisterSingleton<IHostedModuleService, HostedModuleService>();
            // RegisterRelatableEntity is called on this one instance in OnInitialized for the
            // change order, drawing, form, issue, RFI and submittal entities. The daily log,
            // document control and photo modules register none.
            containerRegistry.RegisterSingleton<IRelatedRecordService, RelatedRecordService>();
            containerRegistry.RegisterSingleton<IDeepLinkService, ModuleDeepLinkService>();
            // Each view model hands its own page's Prism navigation service to the one it gets, so
            // every resolve makes a new one; the page stack they keep is shared (static).
            containerRegistry.Register<ITeamNavigationService, TeamNavigationService>();
            // One menu view model is shared by every page that shows the navigation menu, so any
            // state it holds is the same whichever page is on screen.
            containerRegistry.RegisterSingleton<INavigationMenuViewModel, NavigationMenuViewModel>();
            containerRegistry.RegisterSingleton<ITeamDialogService, TeamDialogService>();
            containerRegistry.RegisterSingleton<IActivityLogService, ActivityLogService>();
            containerRegistry.RegisterSingleton<IAssignmentService, AssignmentService>();
            containerRegistry.RegisterSingleton<IAttachmentService, AttachmentService>();
            // Not one instance: each resolve takes the IFileCacheService registered then (demo mode swaps in its own).
            containerRegistry.Register<IAttachmentCacheService, AttachmentCacheService>();
            // This singleton is the default file cache. A singleton that took IFileCacheService in
            // its constructor would keep the first object for the life of the container. The
            // attachment and document cache services are registered per resolve, so each new one
            // picks up whatever is registered at that moment.
            containerRegistry.RegisterSingleton<IFileCacheService, FileCacheService>();
            containerRegistry.RegisterSingleton<IBulletinService, BulletinService>();
            containerRegistry.RegisterSingleton<IContactService, ContactService>();
            containerRegistry.RegisterSingleton<IContactRoleService, ContactRoleService>();
            containerRegistry.RegisterSingleton<ICustomResourceStringService, CustomResourceStringService>();
            containerRegistry.RegisterSingleton<IDistributionGroupService, DistributionGroupService>();
            containerRegistry.RegisterSingleton<IEnterpriseService, EnterpriseService>();
            containerRegistry.RegisterSingleton<IEquipmentService, EquipmentService>();
            containerRegistry.RegisterSingleton<IFeatureService, FeatureService>();
            containerRegistry.RegisterSingleton<IFileChoiceService, FileChoiceService>();
            containerRegistry.RegisterSingleton<IFilePickerWrapper, FilePickerWrapper>();
            containerRegistry.RegisterSingleton<IFileSystemWrapper, FileSystemWrapper>();
            containerRegistry.RegisterSingleton<IFileWrapper, FileWrapper>();
            containerRegistry.RegisterSingleton<IDirectoryWrapper, DirectoryWrapper>();
            containerRegistry.RegisterSingleton<IGeneratePdfService, GeneratePdfService>();
            // This is an open generic registration. Unity closes IGuidLookupService<T> with
            // GuidLookupService<T> for each T that is asked for, and each closed type gets its own
            // singleton, so the lookup services for two different entity types are two separate
            // objects.
            containerRegistry.RegisterSingleton(typeof(IGuidLookupService<>), typeof(GuidLookupService<>));
            // The same per-type rule holds here: each type argument used with IClipboardService
            // gets its own ClipboardService singleton.
            containerRegistry.RegisterSingleton(typeof(IClipboardService<>), typeof(ClipboardService<>));
            containerRegistry.RegisterSingleton<ILauncherService, LauncherService>();
            containerRegistry.RegisterSingleton<IListFilterService, ListFilterService>();
            containerRegistry.RegisterSingleton<IListPageNavigationGuard, ListPageNavigationGuard>();
            containerRegistry.RegisterSingleton<ILocalNotificationService, LocalNotificationService>();
            containerRegistry.RegisterSingleton<IOfficeToPdfWrapperService, OfficeToPdfWrapperService>();
            containerRegistry.RegisterSingleton<IPdfCompareWrapperService, PdfCompareWrapperService>();
            containerRegistry.RegisterSingleton<IPackageService, PackageService>();
            containerRegistry.RegisterSingleton<IPermissionService, PermissionService>();
            containerRegistry.RegisterSingleton<IProfileService, ProfileService>();
            containerRegistry.RegisterSingleton<IProjectService, ProjectService>();
            containerRegistry.RegisterSingleton<IProjectMetricsService, ProjectMetricsService>();
            containerRegistry.RegisterSingleton<IProjectPaginationService, ProjectPaginationService>();
            containerRegistry.RegisterSingleton<IRelationshipService, RelationshipService>();
            containerRegistry.RegisterSingleton<ISettingsService, SettingsService>();
            containerRegistry.RegisterSingleton<ISyncInfoService, SyncInfoService>();
            containerRegistry.RegisterSingleton<ISyncingEntityService, SyncingEntityService>();
            containerRegistry.RegisterSingleton<IUrlDownloadService, UrlDownloadService>();
            containerRegistry.RegisterSingleton<IWorkItemsService, WorkItemsService>();
            containerRegistry.RegisterSingleton<ITagManagementService, TagManagementService>();
            containerRegistry.RegisterSingleton<IUserImpersonationService, UserImpersonationService>();
            // Each settings registration below is keyed by the name of its enum member, because
            // ToString on an enum value returns that name. For example,
            // SelectionListType.ToAssignment.ToString() gives "ToAssignment", and that string is
            // the registration name the factory must ask for.
            containerRegistry.RegisterSingleton<ISelectionListSettingsFactory, SelectionListSettingsFactory>();
            // These use Register, not RegisterSingleton, so each time the selection list asks for
            // one it gets a fresh settings object. Nothing one list stored in its settings object
            // carries over to the next list.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsToAssignment>(SelectionListType.ToAssignment.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsFromAssignment>(SelectionListType.FromAssignment.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsDocumentType>(SelectionListType.DocumentType.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsStatusCode>(SelectionListType.StatusCode.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsSpecSection>(SelectionListType.SpecSection.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsOrganization>(SelectionListType.Organization.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsEnterpriseForImpersonation>(SelectionListType.EnterpriseForImpersonation.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsContactForImpersonation>(SelectionListType.ContactForImpersonation.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsPackage>(SelectionListType.Package.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsParticipant>(SelectionListType.Participant.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsOrganizationContacts>(SelectionListType.OrganizationContacts.ToString());
            // Unity keeps one registration per interface and name. Registering a second class
            // under a name already used replaces the first for every later resolve, so each
            // SelectionListType name should appear only once across all regions and modules.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsContactsRoles>(SelectionListType.ContactsRoles.ToString());

            // Sync processors, resolved by interface (SyncManager finds the one registration whose
            // interface is ISyncProcessor<T>); the pushing ones go into ProcessorsThatPush.
            containerRegistry.Register<IEnterpriseSyncProcessor, EnterpriseSyncProcessor>();
            // The common processors are registered per resolve, so each one SyncManager resolves
            // starts without fields left over from an earlier sync. The daily log, form, issue,
            // RFI and submittal regions register theirs as singletons instead, and those keep one
            // object between syncs.
            containerRegistry.Register<IProjectSyncProcessor, ProjectSyncProcessor>();
            containerRegistry.Register<IProjectEntityMetricsSyncProcessor, ProjectEntityMetricsSyncProcessor>();
            containerRegistry.Register<IWorkItemSyncProcessor, WorkItemSyncProcessor>();
            containerRegistry.Register<IActivityLogSyncProcessor, ActivityLogSyncProcessor>();
            containerRegistry.Register<IBannerMessageSyncProcessor, BannerMesageSyncProcessor>();
            containerRegistry.Register<ICompanySyncProcessor, CompanySyncProcessor>();
            containerRegistry.Register<IContactSyncProcessor, ContactSyncProcessor>();
            containerRegistry.Register<IEquipmentSyncProcessor, EquipmentSyncProcessor>();
            containerRegistry.Register<IProfileSyncProcessor, ProfileSyncProcessor>();
            containerRegistry.Register<ISpecSectionSyncProcessor, SpecSectionSyncProcessor>();
            containerRegistry.Register<IStatusCodeSyncProcessor, StatusCodeSyncProcessor>();
            containerRegistry.Register<ITagSyncProcessor, TagSyncProcessor>();
            containerRegistry.Register<IAttachmentSyncProcessor, AttachmentSyncProcessor>();
            containerRegistry.Register<IRelatedRecordSyncProcessor, RelatedRecordSyncProcessor>();
            containerRegistry.Register<ICommentSyncProcessor, CommentSyncProcessor>();
            // ProcessorsThatPush holds interface types, the same keys the processors are
            // registered under above. This is the first Add in the method, so project changes come
            // first in the list, ahead of every module's records. The enterprise, metrics, work
            // item, activity log, banner, company, contact, spec section and status code
            // processors are registered but never added to the list.
            SyncManager.ProcessorsThatPush.Add(typeof(IProjectSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IProfileSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IEquipmentSyncProcessor));
            // Project, profile, equipment and tag are the only common types added in this block.
            // Attachments, related records and comments are registered here as well, but they are
            // added to the list only at the end of the method, after every module region.
            SyncManager.ProcessorsThatPush.Add(typeof(ITagSyncProcessor));

            // Pages: the names are CommonViews.
            containerRegistry.RegisterForNavigation<RootNavigation>(CommonViews.RootNavigation);
            // RootNavigation is the only page in this file registered without a view model type.
            // Any view model it gets comes from Prism's naming convention, not from this line.
            containerRegistry.RegisterForNavigation<AboutPage, AboutPageViewModel>(CommonViews.AboutPage);
            // Each page here is named by a CommonViews constant. Navigating to a name that is not
            // registered fails, so a caller works only while it passes the same constant that is
            // registered here.
            containerRegistry.RegisterForNavigation<SettingsPage, SettingsPageViewModel>(CommonViews.SettingsPage);
            containerRegistry.RegisterForNavigation<SettingsHomePage, SettingsHomePageViewModel>(CommonViews.SettingsHomePage);
            containerRegistry.RegisterForNavigation<SettingsNavFavoritesPage, SettingsNavFavoritesPageViewModel>(CommonViews.SettingsNavFavoritesPage);
            containerRegistry.RegisterForNavigation<DrawingPreferences, DrawingPreferencesViewModel>(CommonViews.DrawingPreferences);
            containerRegistry.RegisterForNavigation<PhotoPreferences, PhotoPreferencesViewModel>(CommonViews.PhotoPreferences);
            containerRegistry.RegisterForNavigation<ProjectSelectionPage, ProjectSelectionPageViewModel>(CommonViews.ProjectSelectionPage);
            containerRegistry.RegisterForNavigation<ModuleSelectionPage, ModuleSelectionPageViewModel>(CommonViews.ModuleSelectionPage);
            containerRegistry.RegisterForNavigation<ThirdPartyLicenses, ThirdPartyLicensesViewModel>(CommonViews.ThirdPartyLicenses);
            containerRegistry.RegisterForNavigation<ProjectHome, ProjectHomeViewModel>(CommonViews.ProjectHome);
            // The view model named here decides the page's binding. Projects gets
            // ProjectPaginatedListViewModel, which Prism's naming convention alone would not find
            // from the page's name.
            containerRegistry.RegisterForNavigation<Projects, ProjectPaginatedListViewModel>(CommonViews.Projects);
            containerRegistry.RegisterForNavigation<WorkItems, WorkItemsViewModel>(CommonViews.WorkItems);
            containerRegistry.RegisterForNavigation<WorkItemsSplitView, WorkItemsSplitViewViewModel>(CommonViews.WorkItemsSplitView);
            containerRegistry.RegisterForNavigation<BulletinList, BulletinListViewModel>(CommonViews.BulletinList);
            containerRegistry.RegisterForNavigation<EditTextModal, EditTextModalViewModel>(CommonViews.EditTextModal);
            containerRegistry.RegisterForNavigation<ProjectInfo, ProjectInfoViewModel>(CommonViews.ProjectInfo);
            // Each navigation builds a new SelectionList page and view model. What the page lists
            // comes from the settings object registered for the SelectionListType it is opened
            // with.
            containerRegistry.RegisterForNavigation<SelectionList, SelectionListViewModel>(CommonViews.SelectionList);
            containerRegistry.RegisterForNavigation<ProjectHomePlaceholder, ProjectHomePlaceholderViewModel>(CommonViews.ProjectHomePlaceholder);
            containerRegistry.RegisterForNavigation<ProjectContactList, ProjectContactListViewModel>(CommonViews.ProjectContactList);
            containerRegistry.RegisterForNavigation<ProjectContactDetail, ProjectContactDetailViewModel>(CommonViews.ProjectContactDetail);
            containerRegistry.RegisterForNavigation<ProjectBulletin, ProjectBulletinViewModel>(CommonViews.ProjectBulletin);
            containerRegistry.RegisterForNavigation<ProjectMetricsDetail, ProjectMetricsDetailViewModel>(CommonViews.ProjectMetricsDetail);
            containerRegistry.RegisterForNavigation<ParticipantList, ParticipantListViewModel>(CommonViews.ParticipantList);
            containerRegistry.RegisterForNavigation<CurrentlySyncingList, CurrentlySyncingListViewModel>(CommonViews.CurrentlySyncingList);
            containerRegistry.RegisterForNavigation<HistoryPage, HistoryPageViewModel>(CommonViews.HistoryPage);
            containerRegistry.RegisterForNavigation<DateTypeSelection, DateTypeSelectionViewModel>(CommonViews.DateTypeSelection);
            containerRegistry.RegisterForNavigation<ImpersonateUser, ImpersonateUserViewModel>(CommonViews.ImpersonateUser);
            containerRegistry.RegisterForNavigation<RichTextEditorWebView, RichTextEditorViewModel>(CommonViews.RichTextEditor);
            containerRegistry.RegisterForNavigation<RelatedRecordSelection, RelatedRecordSelectionViewModel>(CommonViews.RelatedRecordSelection);
            containerRegistry.RegisterForNavigation<RelatedRecordTypeSelection, RelatedRecordTypeSelectionViewModel>(CommonViews.RelatedRecordTypeSelection);
            containerRegistry.RegisterForNavigation<DailyLogNotificationSettings, DailyLogNotificationSettingsViewModel>(CommonViews.DailyLogNotificationSettings);
            containerRegistry.RegisterForNavigation<ProfileEditView, ProfileEditViewModel>(CommonViews.ProfileEditView);
            containerRegistry.RegisterForNavigation<GeneratePdfOptions, GeneratePdfOptionsViewModel>(CommonViews.GeneratePdfOptions);
            containerRegistry.RegisterForNavigation<GeneratePdf, GeneratePdfViewModel>(CommonViews.GeneratePdf);
            containerRegistry.RegisterForNavigation<NoAccessToModulePage, NoAccessToModulePageViewModel>(CommonViews.NoAccessToModulePage);
            containerRegistry.RegisterForNavigation<CreatePackagePage, CreatePackagePageViewModel>(CommonViews.CreatePackage);
            containerRegistry.RegisterForNavigation<CreateEquipmentPage, CreateEquipmentPageViewModel>(CommonViews.CreateEquipment);
            containerRegistry.RegisterForNavigation<WorkItemsCarouselPage, WorkItemsCarouselPageViewModel>(CommonViews.WorkItemsCarouselPage);
            containerRegistry.RegisterForNavigation<InviteProjectContactPage, InviteProjectContactViewModel>(CommonViews.InviteProjectContactPage);
            containerRegistry.RegisterForNavigation<SlideupTest, SlideupTestViewModel>(CommonViews.SlideupTest);
            #endregion

            #region Auth
            // The intro screen and the sign-in pages that its view models and the navigation
            // service open (CommonViews.IntroScreen, EnvironmentSelection, RegionSelection, Login).
            containerRegistry.RegisterForNavigation<IntroScreen, IntroScreenViewModel>(CommonViews.IntroScreen);
            containerRegistry.RegisterForNavigation<EnvironmentSelection, EnvironmentSelectionViewModel>(CommonViews.EnvironmentSelection);
            containerRegistry.RegisterForNavigation<RegionSelection, RegionSelectionViewModel>(CommonViews.RegionSelection);
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>(CommonViews.Login);
            #endregion

            #region Database Module
            // One LocalDatabase for the app: it caches the shared async connections (user and demo).
            // Nothing resolves IDebugLocalDatabase (LocalDatabase implements it too), so only ILocalDatabase is registered.
            containerRegistry.RegisterSingleton<ILocalDatabase, LocalDatabase>();

            // Repositories: each interface of Field.Mobile.Common -> its Field.Mobile.DatabaseModule implementation. They take LocalDatabase and
            // ILogger (and some, other repositories) by Unity property injection ([Dependency]).
            containerRegistry.RegisterSingleton<IActivityLogPropertyRepository, ActivityLogPropertyRepository>();
            // Every repository is a singleton, so all services share one object per repository
            // interface. Their dependencies arrive by property injection, which Unity performs
            // only after the constructor returns. A repository constructor that used LocalDatabase
            // or ILogger would find them still null.
            containerRegistry.RegisterSingleton<IActivityLogRepository, ActivityLogRepository>();
            containerRegistry.RegisterSingleton<IAdditionalApproverRepository, AdditionalApproverRepository>();
            containerRegistry.RegisterSingleton<IAdditionalReviewerRepository, AdditionalReviewerRepository>();
            containerRegistry.RegisterSingleton<IAlbumContentRepository, AlbumContentRepository>();
            containerRegistry.RegisterSingleton<IAlbumRepository, AlbumRepository>();
            containerRegistry.RegisterSingleton<IAttachmentRepository, AttachmentRepository>();
            containerRegistry.RegisterSingleton<IBannerMessageRepository, BannerMessageRepository>();
            containerRegistry.RegisterSingleton<IBulletinRepository, BulletinRepository>();
            containerRegistry.RegisterSingleton<IChangeLogRepository, ChangeLogRepository>();
            containerRegistry.RegisterSingleton<ICommentRepository, CommentRepository>();
            containerRegistry.RegisterSingleton<ICompanyRepository, CompanyRepository>();
            containerRegistry.RegisterSingleton<IContactPhoneNumberRepository, ContactPhoneNumberRepository>();
            containerRegistry.RegisterSingleton<IContactRepository, ContactRepository>();
            containerRegistry.RegisterSingleton<ICustomAnnotationRepository, CustomAnnotationRepository>();
            containerRegistry.RegisterSingleton<ICustomResourceStringRepository, CustomResourceStringRepository>();
            containerRegistry.RegisterSingleton<IDailyLogActivityRepository, DailyLogActivityRepository>();
            containerRegistry.RegisterSingleton<IDailyLogCallsRepository, DailyLogCallsRepository>();
            containerRegistry.RegisterSingleton<IDailyLogCapturedWeatherRepository, DailyLogCapturedWeatherRepository>();
            containerRegistry.RegisterSingleton<IDailyLogCapturedWeatherSettingsRepository, DailyLogCapturedWeatherSettingsRepository>();
            containerRegistry.RegisterSingleton<IDailyLogCapturedWeatherSummaryRepository, DailyLogCapturedWeatherSummaryRepository>();
            containerRegistry.RegisterSingleton<IDailyLogEquipmentRepository, DailyLogEquipmentRepository>();
            containerRegistry.RegisterSingleton<IDailyLogNotesRepository, DailyLogNotesRepository>();
            containerRegistry.RegisterSingleton<IDailyLogProjectSettingsRepository, DailyLogProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<IDailyLogRepository, DailyLogRepository>();
            containerRegistry.RegisterSingleton<IDailyLogSectionUseRepository, DailyLogSectionUseRepository>();
            containerRegistry.RegisterSingleton<IDailyLogWeatherRepository, DailyLogWeatherRepository>();
            containerRegistry.RegisterSingleton<IDailyLogWorkRepository, DailyLogWorkRepository>();
            containerRegistry.RegisterSingleton<IDistributionGroupMemberRepository, DistributionGroupMemberRepository>();
            containerRegistry.RegisterSingleton<IDistributionGroupRepository, DistributionGroupRepository>();
            containerRegistry.RegisterSingleton<IDocumentRepository, DocumentRepository>();
            containerRegistry.RegisterSingleton<IDocumentTypeRepository, DocumentTypeRepository>();
            containerRegistry.RegisterSingleton<IDocumentVersionRepository, DocumentVersionRepository>();
            containerRegistry.RegisterSingleton<IDrawingAreaRepository, DrawingAreaRepository>();
            containerRegistry.RegisterSingleton<IDrawingBlobRepository, DrawingBlobRepository>();
            containerRegistry.RegisterSingleton<IDrawingDisciplineRepository, DrawingDisciplineRepository>();
            containerRegistry.RegisterSingleton<IDrawingManagementRepository, DrawingManagementRepository>();
            containerRegistry.RegisterSingleton<IDrawingProjectSettingsRepository, DrawingProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<IDrawingRepository, DrawingRepository>();
            containerRegistry.RegisterSingleton<IDrawingRevisionRepository, DrawingRevisionRepository>();
            containerRegistry.RegisterSingleton<IDrawingSetRepository, DrawingSetRepository>();
            containerRegistry.RegisterSingleton<IDrawingVersionRepository, DrawingVersionRepository>();
            containerRegistry.RegisterSingleton<IEnterpriseFeatureRepository, EnterpriseFeatureRepository>();
            containerRegistry.RegisterSingleton<IEnterpriseRepository, EnterpriseRepository>();
            containerRegistry.RegisterSingleton<IEquipmentRepository, EquipmentRepository>();
            containerRegistry.RegisterSingleton<IFolderContentItemRepository, FolderContentItemRepository>();
            containerRegistry.RegisterSingleton<IFolderMetaDataRepository, FolderMetaDataRepository>();
            containerRegistry.RegisterSingleton<IFormElementAttachmentRepository, FormElementAttachmentRepository>();
            containerRegistry.RegisterSingleton<IFormElementCommentRepository, FormElementCommentRepository>();
            containerRegistry.RegisterSingleton<IFormElementLookupListItemRepository, FormElementLookupListItemRepository>();
            containerRegistry.RegisterSingleton<IFormElementRepository, FormElementRepository>();
            containerRegistry.RegisterSingleton<IFormRepository, FormRepository>();
            containerRegistry.RegisterSingleton<IFormTemplateRepository, FormTemplateRepository>();
            containerRegistry.RegisterSingleton<IGeneratePdfSessionRepository, GeneratePdfSessionRepository>();
            containerRegistry.RegisterSingleton<IGuidLookupRepository, GuidLookupRepository>();
            containerRegistry.RegisterSingleton<IIssueProjectSettingsRepository, IssueProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<IIssueRepository, IssueRepository>();
            containerRegistry.RegisterSingleton<IListFilterRepository, ListFilterRepository>();
            containerRegistry.RegisterSingleton<IOrganizationRepository, OrganizationRepository>();
            containerRegistry.RegisterSingleton<IPCOAddOnRepository, PCOAddOnRepository>();
            containerRegistry.RegisterSingleton<IPCOCommentRepository, PCOCommentRepository>();
            containerRegistry.RegisterSingleton<IPCOCostRepository, PCOCostRepository>();
            containerRegistry.RegisterSingleton<IPCOHistoryRepository, PCOHistoryRepository>();
            containerRegistry.RegisterSingleton<IPCOItemRepository, PCOItemRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupAddOnRepository, PCOLookupAddOnRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupCostTypeRepository, PCOLookupCostTypeRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupPhaseRepository, PCOLookupPhaseRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupPurchaseOrderItemRepository, PCOLookupPurchaseOrderItemRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupPurchaseOrderRepository, PCOLookupPurchaseOrderRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupRepository, PCOLookupRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupSubcontractItemRepository, PCOLookupSubcontractItemRepository>();
            containerRegistry.RegisterSingleton<IPCOLookupSubcontractRepository, PCOLookupSubcontractRepository>();
            containerRegistry.RegisterSingleton<IPCOMarkupRepository, PCOMarkupRepository>();
            containerRegistry.RegisterSingleton<IPCOProjectSettingsRepository, PCOProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<IPCORepository, PCORepository>();
            containerRegistry.RegisterSingleton<IPCOTotalRepository, PCOTotalRepository>();
            containerRegistry.RegisterSingleton<IPCOViewRepository, PCOViewRepository>();
            containerRegistry.RegisterSingleton<IPackageRepository, PackageRepository>();
            containerRegistry.RegisterSingleton<IParticipantRepository, ParticipantRepository>();
            containerRegistry.RegisterSingleton<IPhotoRepository, PhotoRepository>();
            containerRegistry.RegisterSingleton<IProfileRepository, ProfileRepository>();
            containerRegistry.RegisterSingleton<IProjectAddressRepository, ProjectAddressRepository>();
            containerRegistry.RegisterSingleton<IProjectContactRepository, ProjectContactRepository>();
            containerRegistry.RegisterSingleton<IProjectEntityMetricsRepository, ProjectEntityMetricsRepository>();
            containerRegistry.RegisterSingleton<IProjectEntitySubMetricsRepository, ProjectEntitySubMetricsRepository>();
            containerRegistry.RegisterSingleton<IProjectPhoneNumberRepository, ProjectPhoneNumberRepository>();
            containerRegistry.RegisterSingleton<IProjectRepository, ProjectRepository>();
            containerRegistry.RegisterSingleton<IProjectSettingsRepository, ProjectSettingsRepository>();
            // This is the registration that the RecentRecordRepository property of this class
            // resolves; the implementing class is named RecentRecordsRepository.
            containerRegistry.RegisterSingleton<IRecentRecordRepository, RecentRecordsRepository>();
            containerRegistry.RegisterSingleton<IRelatedRecordRepository, RelatedRecordRepository>();
            containerRegistry.RegisterSingleton<IRelationshipRepository, RelationshipRepository>();
            containerRegistry.RegisterSingleton<IResponseRepository, ResponseRepository>();
            containerRegistry.RegisterSingleton<IRfiAdditionalResponderRepository, RfiAdditionalResponderRepository>();
            containerRegistry.RegisterSingleton<IRfiProjectSettingsRepository, RfiProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<IRfiRepository, RfiRepository>();
            containerRegistry.RegisterSingleton<IRoleByDocumentTypeRepository, RoleByDocumentTypeRepository>();
            containerRegistry.RegisterSingleton<ISpecSectionRepository, SpecSectionRepository>();
            containerRegistry.RegisterSingleton<IStatusCodeRepository, StatusCodeRepository>();
            containerRegistry.RegisterSingleton<ISubmittalProjectSettingsRepository, SubmittalProjectSettingsRepository>();
            containerRegistry.RegisterSingleton<ISubmittalRepository, SubmittalRepository>();
            containerRegistry.RegisterSingleton<ISubmittalWorkflowActionRepository, SubmittalWorkflowActionRepository>();
            containerRegistry.RegisterSingleton<ISyncInfoRepository, SyncInfoRepository>();
            containerRegistry.RegisterSingleton<ITagRepository, TagRepository>();
            containerRegistry.RegisterSingleton<ITemplateFormElementAttachmentRepository, TemplateFormElementAttachmentRepository>();
            containerRegistry.RegisterSingleton<ITemplateFormElementRepository, TemplateFormElementRepository>();
            containerRegistry.RegisterSingleton<IThumbnailRepository, ThumbnailRepository>();
            containerRegistry.RegisterSingleton<IUserByDocumentTypeRepository, UserByDocumentTypeRepository>();
            containerRegistry.RegisterSingleton<IWeatherCaptureTimeRepository, WeatherCaptureTimeRepository>();
            containerRegistry.RegisterSingleton<IWorkItemPropertyRepository, WorkItemPropertyRepository>();
            containerRegistry.RegisterSingleton<IWorkItemRepository, WorkItemRepository>();
            containerRegistry.RegisterSingleton<IWorkflowActionUpdateParticipantRepository, WorkflowActionUpdateParticipantRepository>();
            containerRegistry.RegisterSingleton<IWorkflowActionUpdateRepository, WorkflowActionUpdateRepository>();
            // The two repositories that Field.Mobile.Common itself implements (Field.Mobile.Common.Repositories):
            containerRegistry.RegisterSingleton<ITeamErrorRepository, TeamErrorRepository>();
            containerRegistry.RegisterSingleton<ISystemSyncRepository, SystemSyncRepository>();

            // The migrations' runner needs no registration: LocalDatabase builds the SimpleMigrator over the
            // migration classes of this assembly (GetMigrator). It runs in InitializeDatabaseAsync: a new
            // database file is created from the models and recorded at the latest version (Baseline); an
            // existing one is migrated to the latest. Nothing calls it at app launch yet: ResetToEmptyDatabase
            // (sign-in, HandleAppLifecycleService) does, but OnAppLaunch with a saved session does not. So the
            // App's start (OnInitialized, before HandleAppLifecycleService.OnAppLaunch) should run:
            //     await Container.Resolve<ILocalDatabase>().InitializeDatabaseAsync();
            #endregion

            #region Change Management Module

            // Pages: the names are ChangeMgmtNavigationService.ChangeViews, the module's InitialUri and CommonViews.
            // The view model names differ from the page names (PCOItemCostPage -> PCOCostPageViewModel...), so
            // each page names its view model here.
            containerRegistry.RegisterForNavigation<PCOLog, PCOLogViewModel>("ChangeMgmt");   // ModuleSetup.InitialUri
            // PCOLog is registered under two names: the literal "ChangeMgmt" and the ChangeViews
            // constant. Either name builds a new PCOLog with a new PCOLogViewModel, so the two
            // routes share no page object.
            containerRegistry.RegisterForNavigation<PCOLog, PCOLogViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOLog);
            containerRegistry.RegisterForNavigation<PCOFilterPage, PCOFilterPageViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOFilter);
            containerRegistry.RegisterForNavigation<PCODetailPage, PCODetailViewModel>(ChangeMgmtNavigationService.ChangeViews.PCODetail);
            // From here the page and view model names diverge: PCOItemAddOnPage takes
            // PCOAddOnPageViewModel, and PCOLookupSelection takes PCOLookupViewModel. Renaming
            // either type means changing its pair here, because no convention links them.
            containerRegistry.RegisterForNavigation<PCOItemCostPage, PCOCostPageViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOItemCost);
            containerRegistry.RegisterForNavigation<PCOItemAddOnPage, PCOAddOnPageViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOItemAddOn);
            containerRegistry.RegisterForNavigation<PCOItemMarkupPage, PCOMarkupPageViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOItemMarkup);
            containerRegistry.RegisterForNavigation<PCOCreateEditPage, PCOCreateEditViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOCreateEditPage);
            containerRegistry.RegisterForNavigation<PCOLookupSelection, PCOLookupViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOLookupSelection);
            containerRegistry.RegisterForNavigation<PCOCreateEditLineItem, PCOCreateEditLineItemViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOCreateEditLineItem);
            containerRegistry.RegisterForNavigation<PCOAddUpdateCost, PCOAddUpdateCostViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOAddUpdateCost);
            containerRegistry.RegisterForNavigation<PCOAddUpdateAddOn, PCOAddUpdateAddOnViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOAddUpdateAddOn);
            containerRegistry.RegisterForNavigation<PCOUpdateMarkup, PCOUpdateMarkupViewModel>(ChangeMgmtNavigationService.ChangeViews.PCOUpdateMarkup);
            // Opened from the settings page (ITeamNavigationService.PushPCOCellDisplaySelectionPage).
            containerRegistry.RegisterForNavigation<PCOCellDisplaySelectionPage, PCOCellDisplaySelectionViewModel>(CommonViews.PCOCellDisplaySelectionPage);
            // PushPCOStatusSelection/PushPCOTypesSelection open the shared SelectionList page (common region)
            // with SelectionListType.PCOStatus / PCOType; SelectionListSettingsFactory gives these two
            // for those types, by name:
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsPCOStatus>(SelectionListType.PCOStatus.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsPCOType>(SelectionListType.PCOType.ToString());

            // Services. The navigation service keeps the page stack, so one instance serves the module.
            containerRegistry.RegisterSingleton<IChangeMgmtNavigationService, ChangeMgmtNavigationService>();
            containerRegistry.RegisterSingleton<IPCOService, PCOService>();
            containerRegistry.RegisterSingleton<IPCOViewService, PCOViewService>();
            containerRegistry.RegisterSingleton<IPCOLookupService, PCOLookupService>();
            containerRegistry.RegisterSingleton<IPCOErpValidationService, PCOErpValidationService>();
            containerRegistry.RegisterSingleton<IPCOCreateService, PCOCreateService>();
            containerRegistry.RegisterSingleton<IPCOHelper, PCOHelper>();
            // Registered by concrete class with no interface, because OnInitialized resolves
            // PCOProjectHomeBuilder and PCORelatableEntity by class. As singletons, the objects
            // handed to the hosted module and related record services are the same ones any later
            // resolve returns.
            containerRegistry.RegisterSingleton<PCOProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<PCORelatableEntity>();

            // Sync processors, resolved by interface; all six push, the change order one first and then its
            // line items, so that new orders and items have their server ids before their children go.
            containerRegistry.Register<IPCOSyncProcessor, PCOSyncProcessor>();
            // These are registered per resolve, like the common processors. The Add calls below
            // run from parent to child: order, item, cost, add-on, markup, comment. Moving one of
            // them changes when its records go out relative to their parent.
            containerRegistry.Register<IPCOItemSyncProcessor, PCOItemSyncProcessor>();
            containerRegistry.Register<IPCOCostSyncProcessor, PCOCostSyncProcessor>();
            containerRegistry.Register<IPCOAddOnSyncProcessor, PCOAddOnSyncProcessor>();
            containerRegistry.Register<IPCOMarkupSyncProcessor, PCOMarkupSyncProcessor>();
            containerRegistry.Register<IPCOCommentSyncProcessor, PCOCommentSyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOItemSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOCostSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOAddOnSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOMarkupSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPCOCommentSyncProcessor));
            #endregion

            #region Daily Logs
            // DailyLog answers to both the DailyLogViews constant and the literal "DailyLogs", and
            // each name builds its own page and view model. The other daily log pages are reached
            // only through DailyLogViews constants.
            containerRegistry.RegisterForNavigation<DailyLog, DailyLogViewModel>(DailyLogViews.DailyLog);
            containerRegistry.RegisterForNavigation<DailyLog, DailyLogViewModel>("DailyLogs");
            containerRegistry.RegisterForNavigation<DailyLogCarouselPage, DailyLogCarouselPageViewModel>(DailyLogViews.DailyLogCarouselPage);
            containerRegistry.RegisterForNavigation<CreateDailyLogPage, CreateDailyLogPageViewModel>(DailyLogViews.CreateDailyLogPage);
            containerRegistry.RegisterForNavigation<DetailPage, DetailPageViewModel>(DailyLogViews.DetailPage);
            containerRegistry.RegisterForNavigation<ReviewPage, ReviewPageViewModel>(DailyLogViews.ReviewPage);
            containerRegistry.RegisterForNavigation<WorkList, WorkListViewModel>(DailyLogViews.WorkList);
            containerRegistry.RegisterForNavigation<CreateEditWorkLog, CreateEditWorkLogViewModel>(DailyLogViews.CreateEditWorkLog);
            containerRegistry.RegisterForNavigation<EquipmentList, EquipmentListViewModel>(DailyLogViews.EquipmentList);
            containerRegistry.RegisterForNavigation<CreateEditEquipmentLog, CreateEditEquipmentLogViewModel>(DailyLogViews.CreateEditEquipmentLog);
            containerRegistry.RegisterForNavigation<ActivityList, ActivityListViewModel>(DailyLogViews.ActivityListPage);
            containerRegistry.RegisterForNavigation<CreateEditActivity, CreateEditActivityViewModel>(DailyLogViews.CreateEditActivity);
            containerRegistry.RegisterForNavigation<NotesList, NotesListViewModel>(DailyLogViews.NotesListPage);
            containerRegistry.RegisterForNavigation<CreateEditNote, CreateEditNoteViewModel>(DailyLogViews.CreateEditNote);
            containerRegistry.RegisterForNavigation<CallList, CallListViewModel>(DailyLogViews.CallList);
            containerRegistry.RegisterForNavigation<CreateEditCallLog, CreateEditCallLogViewModel>(DailyLogViews.CreateEditCallLog);
            containerRegistry.RegisterForNavigation<WeatherList, WeatherListViewModel>(DailyLogViews.WeatherList);
            containerRegistry.RegisterForNavigation<CreateEditWeatherObservation, CreateEditWeatherObservationViewModel>(DailyLogViews.CreateEditWeatherObservation);
            containerRegistry.RegisterForNavigation<CopyPreviousSelectionList, CopyPreviousSelectionListViewModel>(DailyLogViews.CopyPreviousSelectionList);
            containerRegistry.RegisterForNavigation<BotPage, BotPageViewModel>(DailyLogViews.BotPage);

            // One navigation service keeps the module's page stack.
            containerRegistry.RegisterSingleton<IDailyLogNavigationService, DailyLogNavigationService>();
            containerRegistry.RegisterSingleton<IDailyLogService, DailyLogService>();
            containerRegistry.RegisterSingleton<IDailyLogRoleService, DailyLogRoleService>();
            // Each daily log section (work, activity, equipment, notes, calls, weather) has its
            // own singleton service here, matching a list page and create/edit page pair above and
            // a sync processor below.
            containerRegistry.RegisterSingleton<IDailyLogWorkService, DailyLogWorkService>();
            containerRegistry.RegisterSingleton<IDailyLogActivityService, DailyLogActivityService>();
            containerRegistry.RegisterSingleton<IDailyLogEquipmentService, DailyLogEquipmentService>();
            containerRegistry.RegisterSingleton<IDailyLogNoteService, DailyLogNoteService>();
            containerRegistry.RegisterSingleton<IDailyLogCallsService, DailyLogCallsService>();
            containerRegistry.RegisterSingleton<IDailyLogWeatherService, DailyLogWeatherService>();
            // The activity type, note type, equipment and organization-or-contact lists open on
            // the shared selection page with these settings. A new settings object is built on
            // every resolve, keyed by the enum member's name.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsDailyLogActivityType>(SelectionListType.DailyLogActivityType.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsNoteType>(SelectionListType.NoteType.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsEquipment>(SelectionListType.Equipment.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsOrganizationOrContact>(SelectionListType.OrganizationOrContact.ToString());

            // Sync: SyncManager finds pullers by registration (ISyncProcessor<T>, IPullIndividualRecords<DailyLog, ProjectItemIdentifier>,
            // IPullIndividualRecords<DailyLogWork, DailyLogWork> and the like for the children), so each processor is registered under
            // its own interface only. The log pushes before its children: a child is posted to its log's server id (children saved
            // before that are repaired by ResolveChildrenWithMissingDailyLogIds on their next push).
            containerRegistry.RegisterSingleton<IDailyLogSyncProcessor, DailyLogSyncProcessor>();
            // Unlike the common and change management processors, these are singletons.
            // SyncManager gets the same object on every sync, so any field a processor sets
            // survives into the next run.
            containerRegistry.RegisterSingleton<IDailyLogWorkSyncProcessor, DailyLogWorkSyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogActivitySyncProcessor, DailyLogActivitySyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogEquipmentSyncProcessor, DailyLogEquipmentSyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogNoteSyncProcessor, DailyLogNoteSyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogCallsSyncProcessor, DailyLogCallsSyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogWeatherSyncProcessor, DailyLogWeatherSyncProcessor>();
            // The captured weather and captured weather summary processors are registered but are
            // not among the Add calls below, so the push list never includes them.
            containerRegistry.RegisterSingleton<IDailyLogCapturedWeatherSyncProcessor, DailyLogCapturedWeatherSyncProcessor>();
            containerRegistry.RegisterSingleton<IDailyLogCapturedWeatherSummarySyncProcessor, DailyLogCapturedWeatherSummarySyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogWorkSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogActivitySyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogEquipmentSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogNoteSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogCallsSyncProcessor));
            // Weather observations are the last daily log entry, and the log itself is the first.
            // Attachments and comments on a log go much later, through the entries at the end of
            // this method, after every module.
            SyncManager.ProcessorsThatPush.Add(typeof(IDailyLogWeatherSyncProcessor));

            // This is only a project home builder. No relatable entity is registered for daily
            // logs, so OnInitialized adds this module to the hosted module service but not to the
            // related record service.
            containerRegistry.RegisterSingleton<DailyLogProjectHomeBuilder>();
            // Repositories used (IDailyLogRepository and the IDailyLog*Repository of each child, IDailyLogSectionUseRepository,
            // IDailyLogProjectSettingsRepository, IDailyLogCapturedWeather*Repository, IWeatherCaptureTimeRepository, IParticipantRepository,
            // IAttachmentRepository, ITeamErrorRepository, IEquipmentRepository, IProjectRepository...) are the Database Module's, registered in its region.
            #endregion

            #region Developer
            containerRegistry.RegisterForNavigation<DebugPage, DebugPageViewModel>(CommonViews.Debug);
            // DebugPage answers to CommonViews.Debug and to the literal "Utilities", and both
            // names open the same page type with a new view model each time.
            containerRegistry.RegisterForNavigation<DebugPage, DebugPageViewModel>("Utilities");
            containerRegistry.RegisterSingleton<IChaosModeService, ChaosModeService>();
            containerRegistry.RegisterSingleton<IBackdoorTestService, BackdoorTestService>();
            #endregion

            #region Document Control Module

            // Pages: the names are DocControlViews (the nameof()s DocControlNavigationService navigates to) and
            // the module's InitialUri ("DocumentExplorer"). On a tablet the explorer opens as DocSplitView, which
            // shows the previewers and DocProperty (the properties/history of DocDetail) in its detail pane.
            containerRegistry.RegisterForNavigation<DocumentExplorer, DocumentExplorerViewModel>(DocControlViews.DocumentExplorer);
            containerRegistry.RegisterForNavigation<DocSplitView, DocSplitViewViewModel>(DocControlViews.DocSplitView);
            containerRegistry.RegisterForNavigation<CreateEditFolder, CreateEditFolderViewModel>(DocControlViews.FolderCreation);
            containerRegistry.RegisterForNavigation<DocDetail, DocDetailViewModel>(DocControlViews.DocDetail);
            containerRegistry.RegisterForNavigation<PdfPreview, PdfPreviewViewModel>(DocControlViews.PdfPreview);
            containerRegistry.RegisterForNavigation<OfficePdfPreview, OfficePdfPreviewViewModel>(DocControlViews.OfficePdfPreview);
            containerRegistry.RegisterForNavigation<FileWebPreview, FileWebPreviewViewModel>(DocControlViews.FilePreview);
            containerRegistry.RegisterForNavigation<UnsupportedDocument, UnsupportedDocumentViewModel>(DocControlViews.UnsupportedDocument);
            // DocControlNavigationService.PushEmptyPageViewer(NavigationParameters) opens Field.Mobile.Common's EmptyPage under
            // this name.
            containerRegistry.RegisterForNavigation<Field.Mobile.Common.Views.EmptyPage, Field.Mobile.Common.ViewModels.EmptyPageViewModel>(DocControlViews.EmptyPage);

            // Services. The navigation service keeps the page stack, so one instance serves the module.
            containerRegistry.RegisterSingleton<IDocControlNavigationService, DocControlNavigationService>();
            containerRegistry.RegisterSingleton<IDocumentControlService, DocumentControlService>();
            containerRegistry.RegisterSingleton<IFolderService, FolderService>();
            // Not one instance: each resolve takes the IFileCacheService registered then (demo mode swaps in its own).
            containerRegistry.Register<IDocumentCacheService, DocumentCacheService>();
            containerRegistry.RegisterSingleton<IBlobClient, AzureBlobClient>();
            // Resolved by class in OnInitialized and added to the hosted module service. This
            // module registers no relatable entity.
            containerRegistry.RegisterSingleton<DocControlProjectHomeBuilder>();
            // Unusual: UnsupportedDocumentViewModel resolves the loading dialog as IUserDialogs; the stand-in's
            // one instance serves the app.
            containerRegistry.RegisterInstance<IUserDialogs>(UserDialogs.Instance);

            // Sync processors, resolved by interface (SyncManager finds the registration whose interface is
            // ISyncProcessor<T> / IPullIndividualRecords<FolderContentItem, ProjectItemIdentifier>). All four push:
            // folders first, so that new folders have their server ids before their contents and documents go.
            containerRegistry.Register<IFolderMetaDataSyncProcessor, FolderMetaDataSyncProcessor>();
            // These are registered per resolve. The four Add calls below keep the order folder
            // metadata, folder contents, documents, versions, so each level goes out after the one
            // above it.
            containerRegistry.Register<IFolderContentItemSyncProcessor, FolderContentItemSyncProcessor>();
            containerRegistry.Register<IDocumentSyncProcessor, DocumentSyncProcessor>();
            containerRegistry.Register<IDocumentVersionSyncProcessor, DocumentVersionSyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IFolderMetaDataSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IFolderContentItemSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDocumentSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IDocumentVersionSyncProcessor));
            #endregion

            #region Drawing Module

            // Pages: the names are DrawingNavigationService.DrawingViews and the module's InitialUri ("DrawingExplorer").
            // "DrawingComparison" is DrawingViews.DrawingCompare.
            containerRegistry.RegisterForNavigation<DrawingExplorer, DrawingExplorerViewModel>(DrawingNavigationService.DrawingViews.DrawingExplorer);
            containerRegistry.RegisterForNavigation<DrawingRecentlyViewed, DrawingRecentlyViewedViewModel>(DrawingNavigationService.DrawingViews.DrawingRecentlyViewed);
            containerRegistry.RegisterForNavigation<DrawingPdfViewerCarouselPage, DrawingPdfViewerCarouselPageViewModel>(DrawingNavigationService.DrawingViews.DrawingPdfViewerCarouselPage);
            containerRegistry.RegisterForNavigation<DrawingPdfViewer, DrawingPdfViewerViewModel>(DrawingNavigationService.DrawingViews.DrawingPdfViewer);
            containerRegistry.RegisterForNavigation<DrawingComparison, DrawingComparisonViewModel>(DrawingNavigationService.DrawingViews.DrawingCompare);
            containerRegistry.RegisterForNavigation<DrawingItemSelection, DrawingItemSelectionViewModel>(DrawingNavigationService.DrawingViews.DrawingItemSelection);
            containerRegistry.RegisterForNavigation<DrawingRevisionSelection, DrawingRevisionSelectionViewModel>(DrawingNavigationService.DrawingViews.DrawingRevisionSelection);
            containerRegistry.RegisterForNavigation<DrawingAreaSelection, DrawingAreaSelectionViewModel>(DrawingNavigationService.DrawingViews.DrawingAreaSelection);

            // Services. The navigation service keeps the page stack and the list state service the open
            // groups, so one instance of each serves the module. IDrawingService is registered as
            // DrawingProjectHomeBuilder.DemoModeUnitySetup/DemoModeunityTeardown register it (DemoDrawingService
            // in demo mode, DrawingService otherwise).
            containerRegistry.RegisterSingleton<IDrawingNavigationService, DrawingNavigationService>();
            // Per resolve: every resolve builds a new object from whatever class is registered for
            // IDrawingService at that moment, rather than reusing one built earlier.
            containerRegistry.Register<IDrawingService, DrawingService>();
            containerRegistry.RegisterSingleton<IDrawingDataService, DrawingDataService>();
            containerRegistry.RegisterSingleton<IDrawingListStateService, DrawingListStateService>();
            containerRegistry.RegisterSingleton<ICustomAnnotationService, CustomAnnotationService>();
            // The decorator registered next receives this same background cache singleton, so the
            // copies this service keeps are the ones the decorator serves first.
            containerRegistry.RegisterSingleton<IDrawingBackgroundCacheService, DrawingBackgroundCacheService>();
            // Unusual: the drawing file cache is a decorator; it serves the offline copy kept by the
            // background cache first and hands a miss to the plain DrawingManagementCacheService it wraps.
            containerRegistry.RegisterSingleton(typeof(IDrawingManagementCacheService), c => new DrawingBackgroundCacheServiceDecorator(
                c.Resolve<DrawingManagementCacheService>(), c.Resolve<IDrawingVersionRepository>(),
                c.Resolve<IDrawingBackgroundCacheService>(), c.Resolve<IFileWrapper>(), c.Resolve<ILogger>()));
            // DrawingManagementCacheService, which the decorator factory above resolves by class,
            // is not registered in this method. Unity builds such a concrete class on demand, and
            // since the factory sits behind a singleton registration it runs once, so one wrapped
            // instance exists. Registering a class as itself, as on this line, is the same as
            // naming it once.
            containerRegistry.RegisterSingleton<DrawingProjectHomeBuilder, DrawingProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<DrawingRelatableEntity, DrawingRelatableEntity>();

            // Sync processors, resolved by interface (SyncManager finds the registration whose interface is
            // ISyncProcessor<T> / IPullIndividualRecords<T, ProjectItemIdentifier>); only the version
            // processor pushes (offline markups saved as new versions).
            containerRegistry.Register<IDrawingManagementSyncProcessor, DrawingManagementSyncProcessor>();
            containerRegistry.Register<IDrawingAreaSyncProcessor, DrawingAreaSyncProcessor>();
            containerRegistry.Register<IDrawingDisciplineSyncProcessor, DrawingDisciplineSyncProcessor>();
            containerRegistry.Register<IDrawingSetSyncProcessor, DrawingSetSyncProcessor>();
            containerRegistry.Register<IDrawingRevisionSyncProcessor, DrawingRevisionSyncProcessor>();
            containerRegistry.Register<IDrawingVersionSyncProcessor, DrawingVersionSyncProcessor>();
            // This Add comes after the document control entries and before the form entries, so
            // drawing versions go out between those two groups.
            SyncManager.ProcessorsThatPush.Add(typeof(IDrawingVersionSyncProcessor));
            #endregion

            #region Forms
            // FormList answers to both "Forms" and "FormList". The form pages are named by string
            // literals rather than constants, so a caller's name must match these exact strings,
            // and a typo shows up only when that navigation is tried.
            containerRegistry.RegisterForNavigation<FormList, FormListViewModel>("Forms");
            containerRegistry.RegisterForNavigation<FormList, FormListViewModel>("FormList");
            containerRegistry.RegisterForNavigation<FormSplitView, FormSplitViewViewModel>("FormSplitView");
            containerRegistry.RegisterForNavigation<FormDetail, FormDetailViewModel>("FormDetail");
            containerRegistry.RegisterForNavigation<FormCarouselPage, FormCarouselPageViewModel>("FormCarouselPage");
            containerRegistry.RegisterForNavigation<CreateForm, CreateFormViewModel>("CreateForm");
            containerRegistry.RegisterForNavigation<FormFilters, FormFilterViewModel>("FormFilters");

            // The shared SelectionList page (common region) opens these lists for forms; SelectionListSettingsFactory
            // gives them for their types, by the type's name. ToAssignment (the form's "Assign" row, with the
            // template's assignable roles as list parameter) is the common assignment list, not this module's.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsFormTemplateCategory>(SelectionListType.FormTemplateCategory.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsFormTemplate>(SelectionListType.FormTemplate.ToString());
            // The key is FormStateMultiSelect while the class is SelectionListSettingsFormState.
            // Lookups go by the enum member's name, not the class name.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsFormState>(SelectionListType.FormStateMultiSelect.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsFormMultiSelect>(SelectionListType.FormMultiSelect.ToString());

            // One navigation service keeps the module's page stack.
            containerRegistry.RegisterSingleton<IFormNavigationService, FormNavigationService>();
            containerRegistry.RegisterSingleton<IFormService, FormService>();
            containerRegistry.RegisterSingleton<IFormRoleService, FormRoleService>();
            containerRegistry.RegisterSingleton<IFormQuestionFactory, FormQuestionFactory>();
            containerRegistry.RegisterSingleton<IFormElementAttachmentService, FormElementAttachmentService>();
            containerRegistry.RegisterSingleton<IFormTemplateService, FormTemplateService>();

            // Sync: SyncManager finds the pullers by interface (ISyncProcessor<Form>, IPullIndividualRecords<Form, ProjectItemIdentifier>,
            // ISyncProcessor<FormTemplate>, ISyncProcessor<FormElementLookupListItem>), so each processor is registered under its own
            // interface only. Answer files push before forms: a form with a file still unsent is skipped by the form push.
            containerRegistry.RegisterSingleton<IFormSyncProcessor, FormSyncProcessor>();
            // These are singletons, like the daily log processors. The template and lookup list
            // item processors are not added to ProcessorsThatPush, so templates and lookup lists
            // are never in the push list.
            containerRegistry.RegisterSingleton<ITemplateSyncProcessor, TemplateSyncProcessor>();
            containerRegistry.RegisterSingleton<IFormElementLookupListItemSyncProcessor, FormElementLookupListItemSyncProcessor>();
            containerRegistry.RegisterSingleton<IFormElementAttachmentSyncProcessor, FormElementAttachmentSyncProcessor>();
            // Registration order (form, template, lookup, attachment) is not push order. Here the
            // attachment processor is added before the form processor, the reverse of how they are
            // registered, and only the Add calls decide the push sequence.
            SyncManager.ProcessorsThatPush.Add(typeof(IFormElementAttachmentSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IFormSyncProcessor));

            // Both are resolved by class in OnInitialized: the builder goes to the hosted module
            // service, and the relatable entity goes to the related record service.
            containerRegistry.RegisterSingleton<FormProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<FormRelatableEntity>();
            // Repositories used (IFormRepository, IFormTemplateRepository, IFormElementRepository, IFormElementAttachmentRepository,
            // IFormElementCommentRepository, IFormElementLookupListItemRepository, ITemplateFormElementRepository,
            // ITemplateFormElementAttachmentRepository, IRelatedRecordRepository, ITeamErrorRepository, IProjectRepository,
            // IAttachmentRepository) are the Database Module's, registered in its region; IAttachmentCacheService, IAttachmentService,
            // IAssignmentService, IListFilterService, IStateRestoreService, IFeatureService are common.
            #endregion

            #region Issues
            containerRegistry.RegisterForNavigation<IssueList, IssuePaginatedLogViewModel>("Issues");
            // IssueList is registered under the literal "Issues" and the IssueViews.IssueList
            // constant. Both registrations use IssuePaginatedLogViewModel, a name Prism's
            // convention would not derive from IssueList.
            containerRegistry.RegisterForNavigation<IssueList, IssuePaginatedLogViewModel>(IssueViews.IssueList);
            containerRegistry.RegisterForNavigation<IssueSplitView, IssueSplitViewViewModel>(IssueViews.IssueSplitView);
            containerRegistry.RegisterForNavigation<IssueDetail, IssueDetailViewModel>(IssueViews.IssueDetail);
            containerRegistry.RegisterForNavigation<IssueCarouselPage, IssueCarouselPageViewModel>(IssueViews.IssueCarouselPage);
            containerRegistry.RegisterForNavigation<CreateEditIssue, CreateEditIssueViewModel>(IssueViews.CreateEditIssue);
            containerRegistry.RegisterForNavigation<WorkflowActionPage, WorkflowActionPageViewModel>(IssueViews.WorkflowActionPage);
            containerRegistry.RegisterForNavigation<IssueFilters, IssueFiltersViewModel>(IssueViews.IssueFilters);
            containerRegistry.RegisterForNavigation<IssueStateSelection, IssueStateSelectionViewModel>(IssueViews.IssueStateSelection);

            // One navigation service keeps the module's page stack.
            containerRegistry.RegisterSingleton<IIssueNavigationService, IssueNavigationService>();
            containerRegistry.RegisterSingleton<IIssueService, IssueService>();
            containerRegistry.RegisterSingleton<IIssueRoleService, IssueRoleService>();

            // Sync: SyncManager finds the puller by the registered interface (ISyncProcessor<Issue>,
            // IPullIndividualRecords<Issue, ProjectItemIdentifier>), so IssueSyncProcessor is registered under IIssueSyncProcessor only.
            // It pushes new/edited/deleted issues (POST P/issues) and each pending state change (PUT I/send, I/workflowaction/{type}).
            containerRegistry.RegisterSingleton<IIssueSyncProcessor, IssueSyncProcessor>();
            // Issues push after forms and before photos, because the Add calls run region by
            // region from the top of this method down.
            SyncManager.ProcessorsThatPush.Add(typeof(IIssueSyncProcessor));

            containerRegistry.RegisterSingleton<IssueProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<IssueRelatableEntity>();
            // Repositories used (IIssueRepository, IIssueProjectSettingsRepository, IParticipantRepository, IWorkflowActionUpdateRepository,
            // IWorkflowActionUpdateParticipantRepository, ITeamErrorRepository, ICommentRepository, IActivityLogRepository...) are the Database Module's.
            #endregion

            #region Photo Module

            // Pages: the names PhotoNavigationService navigates to and the module's InitialUri ("PhotoExplorer").
            // On UWP the explorer is PhotoExplorerUWP (PhotoNavigationService.PhotoViews).
            containerRegistry.RegisterForNavigation<PhotoExplorer, PhotoExplorerViewModel>(PhotoNavigationService.PhotoViews.PhotoExplorer);
            // PhotoExplorerUWP uses the same view model type as PhotoExplorer, but each navigation
            // still builds its own view model object.
            containerRegistry.RegisterForNavigation<PhotoExplorerUWP, PhotoExplorerViewModel>(PhotoNavigationService.PhotoViews.PhotoExplorerUWP);
            // The remaining photo pages use literal names, so the strings here and the names
            // passed by callers must match exactly.
            containerRegistry.RegisterForNavigation<PhotoViewer, PhotoViewerViewModel>("PhotoViewer");
            containerRegistry.RegisterForNavigation<PhotoTimeline, PhotoTimelineViewModel>("PhotoTimeline");
            containerRegistry.RegisterForNavigation<PhotoFilters, PhotoFiltersViewModel>("PhotoFilters");
            containerRegistry.RegisterForNavigation<PhotoTagging, PhotoTaggingViewModel>("PhotoTagging");
            containerRegistry.RegisterForNavigation<PhotoTagList, PhotoTagListViewModel>("PhotoTagList");
            containerRegistry.RegisterForNavigation<PhotoCamera, PhotoCameraViewModel>("PhotoCamera");
            containerRegistry.RegisterForNavigation<PhotoAnnotate, PhotoAnnotateViewModel>("PhotoAnnotate");
            containerRegistry.RegisterForNavigation<PhotoDetail, PhotoDetailViewModel>("PhotoDetail");
            containerRegistry.RegisterForNavigation<PhotoThumbnailViewer, PhotoThumbnailViewerViewModel>("PhotoThumbnailViewer");
            // The photo filter's "uploaded by" row opens the shared SelectionList page (common region) with
            // SelectionListType.TakenBy; SelectionListSettingsFactory gives this one for it, by name:
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsTakenBy>(SelectionListType.TakenBy.ToString());

            // Services. The navigation service keeps the page stack, so one instance serves the module.
            containerRegistry.RegisterSingleton<IPhotoNavigationService, PhotoNavigationService>();
            containerRegistry.RegisterSingleton<IPhotoService, PhotoService>();
            // Resolved by class in OnInitialized and added to the hosted module service. The photo
            // module registers no relatable entity.
            containerRegistry.RegisterSingleton<PhotoProjectHomeBuilder>();
            // Unusual: the photo cache has its own document cache ("Photos", 200 MB), built as
            // PhotoProjectHomeBuilder.DemoModeunityTeardown builds it (demo mode swaps in DemoPhotoCacheService):
            containerRegistry.Register<IPhotoCacheService>(cacheContainer =>
            {
                // The size limit is 1024 * 1024 * 200 = 209,715,200 bytes. This factory is
                // registered with Register, so every resolve of IPhotoCacheService builds a new
                // FileCacheService from two new DocumentCache objects, each with its own
                // DocumentCacheDelegate. Both caches get the same name and size, and both
                // delegates receive the one IConnectionService singleton.
                var fileCacheService = new FileCacheService(new DocumentCache<Field.Mobile.Common.Services.DocumentCache.CacheFile>(new DocumentCacheDelegate(cacheContainer.Resolve<IConnectionService>()), new DocumentCacheOptions("Photos", 1024 * 1024 * 200)), new DocumentCache<Field.Mobile.Common.Services.DocumentCache.CacheFile>(new DocumentCacheDelegate(cacheContainer.Resolve<IConnectionService>()), new DocumentCacheOptions("Photos", 1024 * 1024 * 200)));
                // The new PhotoCacheService gets that file cache plus the container's single REST,
                // connection and app setting services. The container keeps no reference to it, so
                // each caller holds its own instance.
                return new PhotoCacheService(fileCacheService, cacheContainer.Resolve<IRestService>(), cacheContainer.Resolve<IConnectionService>(), cacheContainer.Resolve<IAppSettingService>());
            });

            // Sync processors, resolved by interface (SyncManager finds the registration whose interface is
            // ISyncProcessor<Album> / <AlbumContent> / <Photo>). Albums and photos push, albums first so that a
            // new album has its server id before its photos go.
            containerRegistry.Register<IAlbumSyncProcessor, AlbumSyncProcessor>();
            // AlbumContentSyncProcessor is registered but not added below, so only albums and
            // photos join the push list from this module.
            containerRegistry.Register<IAlbumContentSyncProcessor, AlbumContentSyncProcessor>();
            containerRegistry.Register<IPhotoSyncProcessor, PhotoSyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IAlbumSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IPhotoSyncProcessor));
            #endregion

            #region RFIs
            // RfiLog takes RfiPaginatedLogViewModel. Unlike issues, forms and submittals, the RFI
            // log is registered under only its RfiViews name, with no second literal.
            containerRegistry.RegisterForNavigation<RfiLog, RfiPaginatedLogViewModel>(RfiViews.RfiLog);
            containerRegistry.RegisterForNavigation<RfiSplitView, RfiSplitViewViewModel>(RfiViews.RfiSplitView);
            containerRegistry.RegisterForNavigation<RfiDetail, RfiDetailViewModel>(RfiViews.RfiDetail);
            containerRegistry.RegisterForNavigation<RfiCarouselPage, RfiCarouselPageViewModel>(RfiViews.RfiCarouselPage);
            containerRegistry.RegisterForNavigation<CreateEdit, CreateEditViewModel>(RfiViews.CreateEdit);
            containerRegistry.RegisterForNavigation<UnsentItems, UnsentItemsViewModel>(RfiViews.UnsentItems);
            containerRegistry.RegisterForNavigation<AddResponse, AddResponseViewModel>(RfiViews.AddResponse);
            containerRegistry.RegisterForNavigation<ForwardRfi, ForwardRfiViewModel>(RfiViews.ForwardRfi);
            containerRegistry.RegisterForNavigation<RfiFilters, RfiFiltersViewModel>(RfiViews.RfiFilters);
            containerRegistry.RegisterForNavigation<RfiStateSelection, RfiStateSelectionViewModel>(RfiViews.RfiStateSelection);
            // The three attachment preview pages are common pages with CommonViews names,
            // registered in this region. Registrations belong to the whole container, so any
            // module reaches them under those same names.
            containerRegistry.RegisterForNavigation<AttachmentPreview, AttachmentPreviewViewModel>(CommonViews.AttachmentPreview);
            containerRegistry.RegisterForNavigation<AttachmentPdfPreview, AttachmentPdfPreviewViewModel>(CommonViews.AttachmentPdfPreview);
            containerRegistry.RegisterForNavigation<UnsupportedAttachment, UnsupportedAttachmentViewModel>(CommonViews.UnsupportedAttachment);

            // One navigation service keeps the module's page stack.
            containerRegistry.RegisterSingleton<IRfiNavigationService, RfiNavigationService>();
            containerRegistry.RegisterSingleton<IRfiService, RfiService>();
            containerRegistry.RegisterSingleton<IRfiRoleService, RfiRoleService>();

            // Sync: SyncManager finds the puller by the registered interface (ISyncProcessor<Rfi>,
            // IPullIndividualRecords<Rfi, ProjectItemIdentifier>), so RfiSyncProcessor is registered under IRfiSyncProcessor only
            // (a second registration that also implements ISyncProcessor<Rfi> makes that lookup throw). RFIs push before
            // responses: a response is posted to its RFI's server id.
            containerRegistry.RegisterSingleton<IRfiSyncProcessor, RfiSyncProcessor>();
            // The response processor is also a singleton. Its Add call comes right after the RFI
            // one, so a response created together with its RFI on the device goes out after that
            // RFI in the same push.
            containerRegistry.RegisterSingleton<IResponseSyncProcessor, ResponseSyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IRfiSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(IResponseSyncProcessor));

            containerRegistry.RegisterSingleton<RfiProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<RfiRelatableEntity>();
            // Repositories used (IRfiRepository, IResponseRepository, IRfiProjectSettingsRepository, IRfiAdditionalResponderRepository,
            // IParticipantRepository, IWorkflowActionUpdateRepository, IWorkflowActionUpdateParticipantRepository, ITeamErrorRepository,
            // IRoleByDocumentTypeRepository, IUserByDocumentTypeRepository...) are the Database Module's, registered in its region.
            #endregion

            #region Submittals
            containerRegistry.RegisterForNavigation<SubmittalList, SubmittalPaginatedLogViewModel>("Submittals");
            // SubmittalList answers to "Submittals" and "SubmittalList". Like the form pages, the
            // submittal pages use literal names that callers must spell the same way.
            containerRegistry.RegisterForNavigation<SubmittalList, SubmittalPaginatedLogViewModel>("SubmittalList");
            containerRegistry.RegisterForNavigation<SubmittalSplitView, SubmittalSplitViewViewModel>("SubmittalSplitView");
            containerRegistry.RegisterForNavigation<SubmittalDetail, SubmittalDetailViewModel>("SubmittalDetail");
            containerRegistry.RegisterForNavigation<SubmittalCarouselPage, SubmittalCarouselPageViewModel>("SubmittalCarouselPage");
            containerRegistry.RegisterForNavigation<SubmittalFilters, SubmittalFiltersViewModel>("SubmittalFilters");
            containerRegistry.RegisterForNavigation<SubmittalStateSelection, SubmittalStateSelectionViewModel>("SubmittalStateSelection");
            containerRegistry.RegisterForNavigation<SubmittalActionPage, SubmittalActionPageViewModel>("SubmittalActionPage");
            containerRegistry.RegisterForNavigation<SubmittalCreateEdit, SubmittalCreateEditViewModel>("SubmittalCreateEdit");
            containerRegistry.RegisterForNavigation<SubmittalRevisionList, SubmittalRevisionListViewModel>("SubmittalRevisionList");

            containerRegistry.RegisterSingleton<ISubmittalNavigationService, SubmittalNavigationService>();
            containerRegistry.RegisterSingleton<ISubmittalService, SubmittalService>();
            containerRegistry.RegisterSingleton<ISubmittalRoleService, SubmittalRoleService>();
            containerRegistry.RegisterSingleton<ISubmittalCustomResourceService, SubmittalCustomResourceService>();
            containerRegistry.RegisterSingleton<ISubmittalWorkflowActionService, SubmittalWorkflowActionService>();
            containerRegistry.RegisterSingleton<ISubmittalPaginationService, SubmittalPaginationService>();

            // The submittal form's and workflow actions' lists on the shared SelectionList page (common region);
            // SelectionListSettingsFactory gives these by name:
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsSubmitter>(SelectionListType.Submitter.ToString());
            // These are the reviewer, approver and additional approver and reviewer lists. Each
            // resolve gives a fresh settings object, keyed by its SelectionListType name.
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsReviewer>(SelectionListType.Reviewer.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsApprover>(SelectionListType.Approver.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsAdditionalApprovers>(SelectionListType.AdditionalApprovers.ToString());
            containerRegistry.Register<ISelectionListSettings, SelectionListSettingsAdditionalReviewers>(SelectionListType.AdditionalReviewers.ToString());

            // Sync processors: SyncManager finds pullers by registration (ISyncProcessor<Submittal>, ISyncProcessor<Package>,
            // IPullIndividualRecords<Submittal, ProjectItemIdentifier>) and pushes through SyncManager.ProcessorsThatPush in order.
            containerRegistry.RegisterSingleton<ISubmittalSyncProcessor, SubmittalSyncProcessor>();
            // Registration order here (submittal, package, workflow action) differs from push
            // order (package, submittal, workflow action); only the Add calls below decide the
            // push order.
            containerRegistry.RegisterSingleton<IPackageSyncProcessor, PackageSyncProcessor>();
            containerRegistry.RegisterSingleton<ISubmittalWorkflowActionSyncProcessor, SubmittalWorkflowActionSyncProcessor>();
            SyncManager.ProcessorsThatPush.Add(typeof(IPackageSyncProcessor));      // packages first: new submittals point at them
            SyncManager.ProcessorsThatPush.Add(typeof(ISubmittalSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(ISubmittalWorkflowActionSyncProcessor));

            containerRegistry.RegisterSingleton<SubmittalProjectHomeBuilder>();
            containerRegistry.RegisterSingleton<SubmittalRelatableEntity>();
            // Repositories used (ISubmittalRepository, ISubmittalWorkflowActionRepository, IPackageRepository, ISubmittalProjectSettingsRepository,
            // IAdditionalReviewerRepository, IAdditionalApproverRepository...) are the Database Module's, registered in its region.
            #endregion

            // Attachments, related records and comments belong to the records above, so they push
            // after them: a child is posted to its parent's server id.
            SyncManager.ProcessorsThatPush.Add(typeof(IAttachmentSyncProcessor));
            // These three come after every module region, so they are the last entries in
            // ProcessorsThatPush. A new module's push entries must go above them, or its records
            // would push after their own attachments, related records and comments.
            SyncManager.ProcessorsThatPush.Add(typeof(IRelatedRecordSyncProcessor));
            SyncManager.ProcessorsThatPush.Add(typeof(ICommentSyncProcessor));
        }

        /// <summary>
        /// Prism calls this after RegisterTypes and initializes each listed module before
        /// OnInitialized. A module's own registrations therefore run after the ones above, so one
        /// that reuses an interface and name from RegisterTypes replaces it for later resolves.
        /// </summary>
        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            moduleCatalog.AddModule<Field.Mobile.ChangeMgmtModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.DailyLogModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.DeveloperModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.DocControlModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.DrawingModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.FormModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.IssueModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.PhotoModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.RfiModule.ModuleSetup>();
            moduleCatalog.AddModule<Field.Mobile.SubmittalModule.ModuleSetup>();
        }

        /// <summary>
        /// Called once the container and the modules are ready: loads the resources, hands the
        /// modules to the services that list them, opens the database and shows the first page
        /// (the intro screen, or the work items of a signed-in user).
        /// </summary>
        protected override async void OnInitialized()
        {
            // Loads App.xaml, whose resources the pages need. It runs before LoadDataTemplate, so
            // the template is added to the dictionary the XAML has set up.
            InitializeComponent();
            // The template is added here, before OnAppLaunch below shows the first page, so a page
            // that uses this key finds it when the page is built.
            LoadDataTemplate();

            // The project home, the work items and the related records know a module only once
            // it is added to them.
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<PCOProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<PCORelatableEntity>());
            // Init runs once here on the singleton IPCOCreateService. Any later resolve gets this
            // already initialized object.
            Container.Resolve<IPCOCreateService>().Init();
            // GeneratePdfService gets the same one-time Init. Since it is a singleton, the setup
            // done here holds for the rest of the app.
            Container.Resolve<IGeneratePdfService>().Init();
            // The lines below follow one pattern per module: the project home builder goes to the
            // hosted module service, and, where the module has one, the relatable entity goes to
            // the related record service. A new module needs its lines here as well as its
            // registrations, or those services will not know it.
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<DailyLogProjectHomeBuilder>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<DocControlProjectHomeBuilder>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<DrawingProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<DrawingRelatableEntity>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<FormProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<FormRelatableEntity>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<IssueProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<IssueRelatableEntity>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<PhotoProjectHomeBuilder>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<RfiProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<RfiRelatableEntity>());
            Container.Resolve<IHostedModuleService>().AddModuleItem(Container.Resolve<SubmittalProjectHomeBuilder>());
            Container.Resolve<IRelatedRecordService>().RegisterRelatableEntity(Container.Resolve<SubmittalRelatableEntity>());

            // Awaited before OnAppLaunch, so the launch flow runs against an initialized database.
            // OnInitialized is async void: it returns to Prism at the first await that does not
            // finish at once, and Prism does not wait for the rest. OnStart and the other
            // lifecycle calls can therefore arrive while this is still running, and an exception
            // thrown after that point does not reach Prism's caller.
            await Container.Resolve<ILocalDatabase>().InitializeDatabaseAsync();
            // Runs only after the database step has completed, because the two awaits are
            // sequential. It chooses the first page, as the summary above describes.
            await Container.Resolve<IHandleAppLifecycle>().OnAppLaunch();
        }

        /// <summary>
        /// Called when app is starting.
        /// </summary>
        protected override void OnStart()
        {
            // Calls Prism's OnStart first, then hands the start over to the single lifecycle
            // handler.
            base.OnStart();
            Container.Resolve<IHandleAppLifecycle>().OnStart();
        }

        /// <summary>
        /// Like OnInitialized, this is async void. The platform's sleep call gets control back at
        /// the first pending await, so the handler's OnSleep work can still be running after this
        /// method has returned.
        /// </summary>
        protected override async void OnSleep()
        {
            await Container.Resolve<IHandleAppLifecycle>().OnSleep();
        }

        /// <summary>
        /// Forwarded to the same singleton handler that received OnSleep.
        /// </summary>
        protected override void OnResume()
        {
            Container.Resolve<IHandleAppLifecycle>().OnResume();
        }

        /// <summary>
        /// Passes the link URI unchanged to the lifecycle handler. As async void, this returns to
        /// the platform before the handler's awaited work has finished.
        /// </summary>
        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            await Container.Resolve<IHandleAppLifecycle>().OnAppLinkRequestReceived(uri);
        }

        /// <summary>
        /// Adds one resource, MainTabbedPageDefaultTemplate. It is a DataTemplate whose factory
        /// builds a two-row grid, with a TeamNavigationBar on top and the page's own content
        /// underneath.
        /// </summary>
        private void LoadDataTemplate() 
        {
            // ResourceDictionary.Add throws if this key is already present, so this method must
            // run only once per App instance.
            Resources.Add("MainTabbedPageDefaultTemplate", new DataTemplate(() =>
            {
                // The factory runs once for each page that uses the template, so every page gets
                // its own navigation bar.
                var navigationBar = new TeamNavigationBar();
                // Row 0 is the Auto row defined below, so the bar takes only the height it needs.
                navigationBar.SetValue(Grid.RowProperty, 0);
                // TemplateBinding paths are resolved at runtime against the templated page's
                // BindingContext (its view model). A renamed view-model property breaks its
                // binding without any compile error.
                navigationBar.SetBinding(TeamNavigationBar.LeftButtonStyleProperty, new TemplateBinding("BindingContext.LeftButtonType"));
                // The back and close commands are both bound. A view model that lacks one of them
                // leaves that bar property at its default, and a binding failure in Xamarin.Forms
                // is only logged as a warning.
                navigationBar.SetBinding(TeamNavigationBar.BackCommandProperty, new TemplateBinding("BindingContext.BackCommand"));
                navigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, new TemplateBinding("BindingContext.CloseCommand"));
                // The bar's IsSyncing takes the view model's IsFetchingData, a different name on
                // each side, so renaming one does not rename the other.
                navigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, new TemplateBinding("BindingContext.IsFetchingData"));
                navigationBar.SetBinding(TeamNavigationBar.IsRightButtonVisibleProperty, new TemplateBinding("BindingContext.IsRightButtonVisible"));
                navigationBar.SetBinding(TeamNavigationBar.IsRightButtonEnabledProperty, new TemplateBinding("BindingContext.IsRightButtonEnabled"));
                // For example, a view model whose PageTitle is "Daily Log" gives the bar a
                // ModalTitle of "Daily Log", and the bar updates whenever the view model raises a
                // change for PageTitle.
                navigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, new TemplateBinding("BindingContext.PageTitle"));
                navigationBar.SetBinding(TeamNavigationBar.IsTitleVisibleProperty, new TemplateBinding("BindingContext.IsPageTitleVisible"));
                navigationBar.SetBinding(TeamNavigationBar.ModalSubtitleProperty, new TemplateBinding("BindingContext.PageSubtitle"));
                // The secondary right button's command, visibility and text each come from their
                // own view model property, so a page can show that button without a command, or
                // with a command and no text.
                navigationBar.SetBinding(TeamNavigationBar.SecondaryRightButtonCommandProperty, new TemplateBinding("BindingContext.SecondaryRightButtonCommand"));
                navigationBar.SetBinding(TeamNavigationBar.IsSecondaryRightButtonVisibleProperty, new TemplateBinding("BindingContext.IsSecondaryRightButtonVisible"));
                navigationBar.SetBinding(TeamNavigationBar.SecondaryRightButtonTextProperty, new TemplateBinding("BindingContext.SecondaryRightButtonText"));
                // The main right button takes text, an image source and a command from separate
                // properties. A view model sets whichever of these its page needs and leaves the
                // rest unset.
                navigationBar.SetBinding(TeamNavigationBar.RightButtonTextProperty, new TemplateBinding("BindingContext.RightButtonText"));
                navigationBar.SetBinding(TeamNavigationBar.RightButtonImageSourceProperty, new TemplateBinding("BindingContext.RightButtonImageSource"));
                navigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, new TemplateBinding("BindingContext.RightButtonCommand"));
                // IsImpersonating and UserName are also read from each page's view model, so every
                // view model that should show them on the bar must expose both.
                navigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, new TemplateBinding("BindingContext.IsImpersonating"));
                navigationBar.SetBinding(TeamNavigationBar.UserNameProperty, new TemplateBinding("BindingContext.UserName"));

                // ContentPresenter shows the page's own content in the second row, below the bar.
                var contentPresenter = new ContentPresenter();
                // Row 1 is the Star row, so the page's content fills whatever height the bar
                // leaves.
                contentPresenter.SetValue(Grid.RowProperty, 1);

                // The colour lookup runs each time a page is built, and it throws if
                // "BritetecWhite" is missing from the application resources. The Auto row sizes to
                // the bar, and the Star row gives the rest to the content.
                var grid = new Grid
                {
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["BritetecWhite"],
                    RowSpacing = 0,
                    RowDefinitions = { 
                        new RowDefinition { Height = new GridLength(0,GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1,GridUnitType.Star) }
                    },
                    Children = {
                        navigationBar,
                        contentPresenter
                    }
                };

                // A new grid, bar and presenter are returned for every page that uses the
                // template; none of them are shared between pages.
                return grid;
            }));

        }
    }
}
