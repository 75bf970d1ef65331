/*
 * Fills the Prism dependency container for the app. The first part registers singletons: the
 * object mapper, data and offline services, one data view manager per entity list type, and menu,
 * photo, alert and permission helpers. The second part pairs each page and popup view with a view
 * model under a navigation key. Prism calls RegisterTypes during startup, before any navigation
 * happens. A singleton registered here is built on its first resolution, and any factory lambda
 * runs at that point. Views resolve their view models through this container, so constructor
 * parameters that name registered services are filled in by injection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using Field.Mobile.Application.Config;
using Field.Mobile.Application.Helpers;
using Field.Mobile.Common.DataServices.Abstract;
using Field.Mobile.Common.DataServices.Concrete;
using Field.Mobile.Common.Menu.ViewModels;
using Field.Mobile.Common.Menu.Views;
using Field.Mobile.Common.JsonContext;
using Field.Mobile.Common.Models.MenuItems;
using Field.Mobile.Common.Strings;
using Field.Mobile.Common.StringsResources;
using Field.Mobile.Common.Utilities;
using Field.Mobile.Common.Utilities.Navigation;
using Prism;
using Prism.Ioc;
using Prism.Unity;
using Prism.Navigation;
using XF.Material.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.Licensing;
using Field.Mobile.Common.Login.ViewModels;
using Field.Mobile.Common.Login.Views;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Popups;
using Field.Mobile.Common.ActionSheets.ActionSheetContext;
using Field.Mobile.Common.ActionSheets.Views;
using Field.Mobile.Common.Models.ActionSheetItems;
using Field.Mobile.Common.Views.Templates;
using Field.Mobile.ChangeMgmtModule.Views;
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Field.Mobile.DatabaseModule.Views;
using Field.Mobile.DatabaseModule.ViewModels;
using Field.Mobile.DeveloperModule.Views;
using Field.Mobile.DeveloperModule.ViewModels;
using Field.Mobile.DrawingModule.Views;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Mobile.DocControlModule.Views;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Mobile.Common.Services;
using Field.Mobile.FormModule.ViewModels;
using Field.Mobile.FormModule.Views;
using Field.Mobile.RfiModule.ViewModels;
using Field.Mobile.RfiModule.Views;
using Field.Mobile.DailyLogModule.Views;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.DrawingModule.Views.Popups;
using System.Diagnostics;
using DralaRix.Telemetry;
using System.Security.Claims;
using System.ComponentModel;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using IdentityModel.OidcClient;
using DralaRix.Storage;
using Field.Mobile.PhotoModule.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Mobile.IssueModule.Views;
using Field.Mobile.IssueModule.ViewModels;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Field.Mobile.SubmittalModule.Views;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.Common.DataManager.Concrete;
using Field.Mobile.Common.DataManager.Abstract;
using Field.Mobile.Common.Dependency.Abstract;
using Field.Mobile.Common.Dependency;

namespace Field.Mobile.Application
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Registers and resolves types.
        /// </summary>
        /// <param name="container"></param>
        protected override void RegisterTypes(IContainerRegistry container)
        {
            /// If resolving view or view model does not require any parameter, container will pass itself silently if needed as parameter to constructor. 
            /// If one of view model constructor parameter is a service, container will resolve service silently if needed. 
            /// Do not manually resolve service and pass as parameter to view model constructor if service is registered in container, unless it needs other than default value.


            /// Register pages, model views, and resolve any constructor arguments to corresponsing views
            /// (Note: All references in prism registration are case sensitive).

            #region Models
            container.RegisterSingleton<IDependencyService, TypedDependencyService>();
            #endregion

            #region Services
            // The factory runs once, on the first request for IMapper. After that, every consumer
            // gets the same mapper and the mapping configuration built by
            // MapConfig.InitializeAutomapper.
            container.RegisterSingleton<IMapper>(()=>MapConfig.InitializeAutomapper());

            // The lambda reads the application's Container when IFieldService is first resolved,
            // not while RegisterTypes runs. IDataServiceFacade therefore only has to be resolvable
            // by that first request; if it is not, resolving IFieldService throws.
            container.RegisterSingleton<IFieldService, FieldService>(() => new FieldService(Container.Resolve<IDataServiceFacade>()));
            // One shared instance means every consumer of ICurrentMenuItem reads and writes the
            // same current-menu state.
            container.RegisterSingleton<ICurrentMenuItem, CurrentMenuItem>();


            // Registered as a type mapping with no factory, so the container builds
            // OfflineDataService from its constructor and injects any registered parameters.
            container.RegisterSingleton<IOfflineDataService, OfflineDataService>();

            // Like the other type mappings, the container builds DataManager once and then returns
            // that same instance to every consumer.
            container.RegisterSingleton<IDataManager, DataManager>();

            // Each closed generic interface is a separate registration key. For example,
            // IDataViewManager<IReadOnlyList<DocumentStatus>> and
            // IDataViewManager<IReadOnlyList<Project>> each hold their own singleton. With Unity,
            // registering the same closed interface a second time replaces the earlier mapping.
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<DocumentStatus>>, StatusBasedDocumentDataViewManager>();
            // Entity types without custom view logic share the generic
            // FilterSortSearchDataViewManager<T>. Each type argument still gets its own instance,
            // so filter, sort and search state for one entity never reaches another.
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<AccAppToNavProperty>>, FilterSortSearchDataViewManager<AccAppToNavProperty>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<CorrespondenceType>>, FilterSortSearchDataViewManager<CorrespondenceType>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<CostCode>>, FilterSortSearchDataViewManager<CostCode>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<FileType>>, FilterSortSearchDataViewManager<FileType>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<LineItemType>>, FilterSortSearchDataViewManager<LineItemType>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<Project>>, FilterSortSearchDataViewManager<Project>>();
            // PunchListHeader lists are served by the dedicated IssueSummaryDataViewManager, not
            // the generic manager. Consumers asking for
            // IDataViewManager<IReadOnlyList<PunchListHeader>> get that class.
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<PunchListHeader>>, IssueSummaryDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<Activity>>, FilterSortSearchDataViewManager<Activity>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<SelfPerformedPhotoGroup>>, FilterSortSearchDataViewManager<SelfPerformedPhotoGroup>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<PhotoGroup>>, FilterSortSearchDataViewManager<PhotoGroup>>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<Status>>, FilterSortSearchDataViewManager<Status>>();
            // This key is built on a filter configuration type, not a list. Consumers must request
            // IDataViewManager<ProjectFileViewDataFilterConfig> to reach
            // ProjectFileViewDataManager.
            container.RegisterSingleton<IDataViewManager<ProjectFileViewDataFilterConfig>, ProjectFileViewDataManager>();

            // Each of these entity lists maps to its own specialised manager class. Changing one
            // mapping only affects consumers of that exact closed interface.
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<PunchListItem>>, PunchListItemDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<InspChecklistHeader>>, InsChecklistHeaderDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<InspChklistItem>>, InspChecklistItemDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<Drawing>>, DrawingsDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<DailyLogItem>>, DailyLogDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<SelfPerformedDailyLogItem>>, SelfPerformedLogDataViewManager>();
            container.RegisterSingleton<IDataViewManager<IReadOnlyList<Document>>, DocumentsDataViewManager>();


            // BaseMenuItem is registered as a concrete type, and the container itself is passed to
            // its constructor. The lambda runs on first resolution, and that single BaseMenuItem
            // is then shared.
            container.RegisterSingleton<BaseMenuItem>(() => new BaseMenuItem(this.Container));
            // These three services follow the same singleton pattern, so state held inside them
            // lives for the whole application session.
            container.RegisterSingleton<IPunchListItemPhotoService, PunchListItemPhotoService>();
            container.RegisterSingleton<IAlertService, AlertService>();
            container.RegisterSingleton<IApplicationPermissionService, ApplicationPermissionService>();
            #endregion


            #region Register Popups
            // Each popup is registered under a key from PopupPageViews, not its class name.
            // Navigation calls must use the same constant to open the popup.
            container.RegisterForNavigation<PageItemSelectionPopupView, PageItemSelectionPopupViewModel>(PopupPageViews.PageItemSelectionPopupView);
            container.RegisterForNavigation<CloseAttachmentPopupView, CloseAttachmentPopupViewModel>(PopupPageViews.CloseAttachmentPopupView);
            container.RegisterForNavigation<SubsetSelectionPopupView, SubsetSelectionPopupViewModel>(PopupPageViews.SubsetSelectionPopupView);
            container.RegisterForNavigation<ActionSheetItemSelectionPopupView, ActionSheetItemSelectionPopupViewModel>(PopupPageViews.ActionSheetItemSelectionPopupView);
            container.RegisterForNavigation<FormFilterPopupView, FormFilterPopupViewModel>(PopupPageViews.FormFilterPopupView);
            container.RegisterForNavigation<FilterSortPopupView, FilterSortPopupViewModel>(PopupPageViews.FilterSortPopupView);
            container.RegisterForNavigation<DrawingFilterSortPopupView, DrawingFilterSortPopupViewModel>(PopupPageViews.DrawingFilterSortPopupView);
            container.RegisterForNavigation<ProjectFilterSortPopupView, ProjectFilterSortPopupViewModel>(PopupPageViews.ProjectFilterSortPopupView);
            container.RegisterForNavigation<DailyLogFilterSortPopupView, DailyLogFilterSortPopupViewModel>(PopupPageViews.DailyLogFilterSortPopupView);
            container.RegisterForNavigation<SelfPerformedLogFilterSortPopupView, SelfPerformedLogFilterSortPopupViewModel>(PopupPageViews.SelfPerformedLogFilterSortPopupView);
            container.RegisterForNavigation<CorrespondenceFilterSortPopupView, CorrespondenceFilterSortPopupViewModel>(PopupPageViews.CorrespondenceFilterSortPopupView);
            container.RegisterForNavigation<PunchListItemFilterSortPopupView, PunchListItemFilterSortPopupViewModel>(PopupPageViews.PunchListItemFilterSortPopupView);
            container.RegisterForNavigation<PunchListItemSummaryFilterSortPopupView, PunchListItemSummaryFilterSortPopupViewModel>(PopupPageViews.PunchListItemSummaryFilterSortPopupView);
            container.RegisterForNavigation<InspChecklistHeaderFilterSortPopupView, InspChecklistHeaderFilterSortPopupViewModel>(PopupPageViews.InspChecklistHeaderFilterSortPopupView);
            // This view and its view model use different naming, and the key is the
            // PopupPageViews.InspChklistItemtFilterSortPopupView constant as spelled there. A
            // separate checklist-item filter popup is registered under its own key further down,
            // so callers choose between the two by key.
            container.RegisterForNavigation<InspChklistItemFilterSortPopupView, InspectionChecklistDetailsFilterSortPopupViewModel>(PopupPageViews.InspChklistItemtFilterSortPopupView);
            container.RegisterForNavigation<SubmittalFilterSortPopupView, SubmittalFilterSortPopupViewModel>(PopupPageViews.SubmittalFilterSortPopupView);
            // The key constant SelectActivityItemPopupView does not match the view class
            // ActivityItemSelectionPopupView. Callers must navigate with the constant, not the
            // class name.
            container.RegisterForNavigation<ActivityItemSelectionPopupView, ActivityItemSelectionPopupViewModel>(PopupPageViews.SelectActivityItemPopupView);
            container.RegisterForNavigation<ImagePopupView, ImagePopupViewModel>(PopupPageViews.ImagePopupView);
            // This second checklist-item filter popup has its own key,
            // InspChecklistItemFilterSortPopupView, so it can be opened independently of the one
            // registered above.
            container.RegisterForNavigation<InspChecklistItemFilterSortPopupView, InspChecklistItemFilterSortPopupViewModel>(PopupPageViews.InspChecklistItemFilterSortPopupView);
            container.RegisterForNavigation<SubmittalPackageFilterSortPopupView, SubmittalPackageFilterSortPopupViewModel>(PopupPageViews.SubmittalPackageFilterSortPopupView);
            #endregion

            #region Register Databinding And Navigation Views
            // With no name argument, Prism uses the view type's name as the navigation key, so
            // this page is reached with the key "LoginView".
            container.RegisterForNavigation<LoginView, LoginViewModel>();
            // LeftMenuView and LeftMenuHorizontalView below are both paired with
            // LeftMenuViewModel. A change to that view model's members affects both layouts.
            container.RegisterForNavigation<LeftMenuView, LeftMenuViewModel>();
            container.RegisterForNavigation<LeftMenuHorizontalView, LeftMenuViewModel>();
            // This call gives only a view type with no view model pairing. Navigating to
            // "LoginPresentationPreview" therefore takes no view model mapping from here.
            container.RegisterForNavigation<LoginPresentationPreview>();
            // Page views in this region are keyed by their class names. Renaming a view class
            // changes its navigation key and breaks any navigation string that still uses the old
            // name.
            container.RegisterForNavigation<ProjectListView, ProjectListViewModel>();
            container.RegisterForNavigation<AccountingAppToNavPropertyListView, AccountingAppToNavPropertyListViewModel>();
            container.RegisterForNavigation<ChangeOrderListView, ChangeOrderListViewModel>();
            // Several views here pair with view models whose names differ slightly, such as the
            // plural ChangeOrders prefix. The navigation key still follows the view class,
            // "ChangeOrderDetailView".
            container.RegisterForNavigation<ChangeOrderDetailView, ChangeOrdersDetailViewModel>();
            container.RegisterForNavigation<ChangeOrderDetailOverviewView, ChangeOrdersDetailOverviewViewModel>();
            container.RegisterForNavigation<ChangeOrderDetailLineItemsView, ChangeOrdersDetailLineItemsViewModel>();
            container.RegisterForNavigation<ChangeOrderDetailLineItemDetailView, ChangeOrdersDetailLineItemDetailViewModel>();
            container.RegisterForNavigation<SubmittalsListView, SubmittalsListViewModel>();
            container.RegisterForNavigation<CorrespondenceListView, CorrespondenceListViewModel>();
            container.RegisterForNavigation<SelfPerformedPhotoGroupListView, SelfPerformedPhotoGroupListViewModel>();
            container.RegisterForNavigation<PhotoGroupListView, PhotoGroupListViewModel>();
            container.RegisterForNavigation<CorrespondenceDetailView, CorrespondenceDetailViewModel>();
            container.RegisterForNavigation<ImageDetailView, ImageDetailViewModel>();
            container.RegisterForNavigation<FormTemplateListView, FormTemplateListViewModel>();
            container.RegisterForNavigation<SelfPerformedDailyLogListView, SelfPerformedDailyLogListViewModel>();
            container.RegisterForNavigation<DailyLogListView, DailyLogListViewModel>();

            container.RegisterForNavigation<PunchListItemListView, PunchListItemListViewModel>();
            container.RegisterForNavigation<PunchListItemSummaryListView, PunchListItemSummaryViewModel>();
            container.RegisterForNavigation<EditablePunchListView, EditablePunchListViewModel>();
            container.RegisterForNavigation<PunchListItemView, PunchListItemViewModel>();
            container.RegisterForNavigation<InspChecklistHeaderListView, InspChecklistHeaderListViewModel>();
            container.RegisterForNavigation<InspChecklistItemListView, InspChecklistItemListViewModel>();
            container.RegisterForNavigation<InspChecklistItemView, InspectionChecklistDetailViewModel>();
            container.RegisterForNavigation<InspChecklistHeaderView, InspectionChecklistHeaderViewModel>();
            container.RegisterForNavigation<RFIListView, RFIListViewModel>();
            container.RegisterForNavigation<SubmittalPackageListView, SubmittalPackageListViewModel>();
            container.RegisterForNavigation<RFIEditView, RFIEditViewModel>();
            container.RegisterForNavigation<RFIView, RFIViewModel>();
            container.RegisterForNavigation<SubmittalView, SubmittalViewModel>();
            container.RegisterForNavigation<SubmittalEditView, SubmittalEditViewModel>();
            container.RegisterForNavigation<DrawingsListView, DrawingsListViewModel>();
            container.RegisterForNavigation<FormSummaryListView, FormSummaryListViewModel>();
            container.RegisterForNavigation<FormListView, FormListViewModel>();
            container.RegisterForNavigation<FormUsersListView, FormUsersListViewModel>();
            // The key is "PriceChangeRequestListView", taken from the view, while the bound view
            // model is ChangeOrderRequestListViewModel. Callers navigate by the PriceChangeRequest
            // name.
            container.RegisterForNavigation<PriceChangeRequestListView, ChangeOrderRequestListViewModel>();
            container.RegisterForNavigation<PriceChangeRequestDetailView, ChangeOrderRequestDetailViewModel>();
            container.RegisterForNavigation<PriceChangeRequestCreateView, ChangeOrderRequestCreateViewModel>();
            container.RegisterForNavigation<DocumentView, DocumentViewModel>();
            container.RegisterForNavigation<DocumentListView, DocumentListViewModel>();
            // Like LoginPresentationPreview, this folder view is registered without a view model
            // type.
            container.RegisterForNavigation<DocControlFolderView>();
            #endregion

            #region Register Developer Popups
            // The developer popup is keyed by a constant from DeveloperPopupViews, a separate set
            // of key constants from PopupPageViews, so callers must reference
            // DeveloperPopupViews.DeveloperOptions.
            container.RegisterForNavigation<DeveloperOptionsPopup, DeveloperOptionsViewModel>(DeveloperPopupViews.DeveloperOptions);
            #endregion
        }
    }
}
