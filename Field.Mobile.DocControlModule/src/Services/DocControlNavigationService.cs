/*
 * Routes the document-control screens through Prism navigation, picking the target view by layout
 * mode and file type. Each navigating method builds a NavigationParameters set, usually holding
 * the project identifier. It then pushes a NavigationStackItem for the target view onto the
 * inherited _navigationStack and calls PrismNavigationService.NavigateAsync with the same
 * parameters. Because the push comes before the navigate call, the stack already records the view
 * when navigation starts. The inherited _usingMasterDetail flag chooses between the split view and
 * the single-page explorer, and it skips the separate DocDetail page in the methods that check it.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Unity;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Navigation;
using Prism.Events;
using Prism.Navigation;
using DralaRix.Telemetry;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Mobile.DocControlModule.Views;
using Field.Mobile.Common.Views;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.DocControlModule.Services
{
    /// <summary>
    /// Holds no state of its own: the layout flag, URI builder, stack, logger and Prism service all
    /// come from TeamNavigationService.
    /// </summary>
    public class DocControlNavigationService : TeamNavigationService, IDocControlNavigationService
    {
        /// <summary>
        /// Set by Unity property injection after construction; only the PDF branch of OpenDocViewer
        /// reads it, so it must be resolved before that call.
        /// </summary>
        [Dependency]
        public IFeatureService FeatureService
        {
            get;
            set;
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public DocControlNavigationService(IEventAggregator eventAggregator,
                                            IRuntimePlatformService runtimePlatformService)
            : base(eventAggregator, runtimePlatformService)
        {
            
        }

        /// <summary>
        /// The parameters carry only the project identifier.
        /// </summary>
        public async Task PushDocumentExplorerPage(ProjectIdentifier projectIdentifier, bool isModuleNav = false)
        {
            var navigationParameters = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            var viewUri = new StringBuilder("");
            try
            {                
                // In master-detail the URI goes through _uriBuilder and the split-view stack item
                // is flagged true. The single-page path navigates by bare view name with the flag
                // false.
                if (_usingMasterDetail)
                {
                    viewUri.Append(_uriBuilder.Build((nameof(DocSplitView))));
                    _navigationStack.Push(new NavigationStackItem(nameof(DocSplitView), navigationParameters, true));
                }
                else
                {
                    viewUri.Append((nameof(DocumentExplorer)));
                    _navigationStack.Push(new NavigationStackItem(nameof(DocumentExplorer), navigationParameters, false));
                }

                // Any exception thrown while building, pushing or navigating is caught below, so
                // the returned task completes normally and the caller cannot tell that navigation
                // failed.
                await PrismNavigationService.NavigateAsync(viewUri.ToString(), navigationParameters);
              
            }
            catch (Exception ex)
            {
                // Logger is null-conditional, so with no logger the failure leaves no trace. A
                // stack item pushed before the failure stays on the stack.
                Logger?.Log("Exception: " + ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// projectIdentifier is used only when navParams is empty by IsNullOrEmpty. Otherwise the
        /// caller's set is used as-is, so it must already hold whatever the explorer needs.
        /// </summary>
        public async Task PushDocumentExplorerPage(ProjectIdentifier projectIdentifier, NavigationParameters navParams, bool isModuleNav = false)
        {
            NavigationParameters navigationParameters = new NavigationParameters();

            if (navParams.IsNullOrEmpty())
            {
                navigationParameters.AddProjectIdentifierParameters(projectIdentifier);
            }
            else
            {
                // Assigns the caller's instance, so the stack item, the navigation call and the
                // caller all refer to one parameter object.
                navigationParameters = navParams;
            }

            var viewUri = new StringBuilder("");

            try
            {
                if (_usingMasterDetail)
                {
                    viewUri.Append(_uriBuilder.Build((nameof(DocSplitView))));
                    _navigationStack.Push(new NavigationStackItem(nameof(DocSplitView), navigationParameters, true));
                }
                else
                {
                    viewUri.Append((nameof(DocumentExplorer)));
                    _navigationStack.Push(new NavigationStackItem(nameof(DocumentExplorer), navigationParameters, false));
                }

                await PrismNavigationService.NavigateAsync(viewUri.ToString(), navigationParameters);

            }
            catch (Exception ex)
            {
                Logger?.Log("Exception: " + ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Unlike the explorer methods there is no try/catch here, so exceptions from the feature
        /// lookup or navigation reach the caller.
        /// </summary>
        public async Task OpenDocViewer(ProjectIdentifier projectIdentifier, FolderContentItem document, bool isFullModal = false)
        {
            if (document == null)
            {
                Telemetry.TrackLog("Rejecting navigation request without document");
                return;
            }

            // Previewability is decided per platform and also sent to the target page, so the page
            // receives the same decision that chose the route.
            var previewable = document.IsPreviewable(RuntimePlatformService);

            var navigationParameters = new NavigationParameters
            {
                { DocumentNavParams.Document, document },
                { DocumentNavParams.IsPreviewable, previewable }
            }.AddProjectIdentifierParameters(projectIdentifier);

            // The key is added only when true; a receiving page sees it absent, not false, for
            // non-modal opens.
            if (isFullModal)
            {
                navigationParameters.Add(NavParams.IsFullModal, true);
            }

            // Previewable routing by file type: Pdf goes to PdfPreview, Ms, Iw and Cad go to
            // OfficePdfPreview, and any other previewable type goes to FileWebPreview.
            if (previewable)
            {
                var type = document.GetFileType(RuntimePlatformService);

                switch (type)
                {
                    case FileType.Pdf:
                        // The markup toolbar is gated per enterprise by the "DocsMarkupEnabled"
                        // feature. The lookup is awaited before the push, so if it throws the
                        // stack is left unchanged.
                        var isToolbarVisible = await FeatureService.IsFeatureEnabled(projectIdentifier.EnterpriseId, "DocsMarkupEnabled");
                        navigationParameters.Add("IsAnnotationToolbarOn", isToolbarVisible);
                        _navigationStack.Push(new NavigationStackItem(nameof(PdfPreview), navigationParameters, false));
                        await PrismNavigationService.NavigateAsync(nameof(PdfPreview), navigationParameters);
                        break;
                    case FileType.Ms:
                    case FileType.Iw:
                    case FileType.Cad:
                        _navigationStack.Push(new NavigationStackItem(nameof(OfficePdfPreview), navigationParameters, false));
                        await PrismNavigationService.NavigateAsync(nameof(OfficePdfPreview), navigationParameters);
                        break;
                    default:
                        _navigationStack.Push(new NavigationStackItem(nameof(FileWebPreview), navigationParameters, false));
                        await PrismNavigationService.NavigateAsync(nameof(FileWebPreview), navigationParameters);
                        break;
                }

                // Telemetry is recorded only after navigation returns, with "ViewedPreview" here
                // and "ViewedUnsupported" for the non-previewable path.
                document.AddTelemetryEvent("ItemDetail", "ViewedPreview");
            }
            else
            {
                _navigationStack.Push(new NavigationStackItem(nameof(UnsupportedDocument), navigationParameters, false));
                await PrismNavigationService.NavigateAsync(nameof(UnsupportedDocument), navigationParameters);
                document.AddTelemetryEvent("ItemDetail", "ViewedUnsupported");
            }
        }

        /// <summary>
        /// Carries only the document and project identifier. In master-detail mode nothing is
        /// pushed and no navigation happens.
        /// </summary>
        public async Task OpenProperties(ProjectIdentifier projectIdentifier, FolderContentItem document)
        {
            if (document == null)
            {
                Telemetry.TrackLog("Rejecting navigation request without document");
                return;
            }
            var navigationParameters = new NavigationParameters
            {
                { DocumentNavParams.Document, document }
            }.AddProjectIdentifierParameters(projectIdentifier);

            if (!_usingMasterDetail)
            {
                _navigationStack.Push(new NavigationStackItem(nameof(DocDetail), navigationParameters, false));
                await PrismNavigationService.NavigateAsync(nameof(DocDetail), navigationParameters);
            }
        }

        public async Task PushDocViewer(NavigationParameters navParams)
        {
            // The document is read back from the caller's parameters, which are then passed on
            // unchanged to whichever view is chosen.
            var document = navParams.GetParameterWithTelemetry<FolderContentItem>(DocumentNavParams.Document);
            // Unlike OpenDocViewer, this routes on file type alone without checking
            // previewability, and Image goes to the web preview while every other unmatched type
            // goes to UnsupportedDocument.
            var fileType = document.GetFileType(RuntimePlatformService);
            switch (fileType)
            {
                case FileType.Ms:
                case FileType.Iw:
                case FileType.Cad:
                    _navigationStack.Push(new NavigationStackItem(nameof(OfficePdfPreview), navParams, false));
                    // Each branch in this method builds its URI with a fresh NavigationUriBuilder
                    // rather than the shared _uriBuilder, and stores the caller's own navParams in
                    // the stack item.
                    await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(OfficePdfPreview))), navParams);
                    break;
                case FileType.Pdf:
                    _navigationStack.Push(new NavigationStackItem(nameof(PdfPreview), navParams, false));
                    await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(PdfPreview))), navParams);
                    break;
                case FileType.Image:
                    _navigationStack.Push(new NavigationStackItem(nameof(FileWebPreview), navParams, false));
                    await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(FileWebPreview))), navParams);
                    break;
                default:
                    _navigationStack.Push(new NavigationStackItem(nameof(UnsupportedDocument), navParams, false));
                    await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(UnsupportedDocument))), navParams);
                    break;
            }
        }

        /// <summary>
        /// Pushes PdfPreview with no file-type check; the caller is responsible for choosing this
        /// viewer.
        /// </summary>
        public async Task PushPdfPreviewDocViewer(NavigationParameters navParams)
        {
            _navigationStack.Push(new NavigationStackItem(nameof(PdfPreview), navParams, false));
            await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(PdfPreview))), navParams);
        }

        /// <summary>
        /// Same as above for UnsupportedDocument: no routing, just push and navigate.
        /// </summary>
        public async Task PushUnsupportedDocViewer(NavigationParameters navParams)
        {
            _navigationStack.Push(new NavigationStackItem(nameof(UnsupportedDocument), navParams, false));
            await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(UnsupportedDocument))), navParams);
        }

        /// <summary>
        /// Same flow as OpenProperties, with the Properties flag set to true in the parameters. It
        /// likewise does nothing in master-detail mode.
        /// </summary>
        public async Task PushDocPropertiesViewer(ProjectIdentifier projectIdentifier, FolderContentItem document)
        { 
            if (document == null)
            {
                Telemetry.TrackLog("Rejecting navigation request view properties without document");
                return;
            }
            var navigationParameters = new NavigationParameters
            {
                { DocumentNavParams.Document, document },
                { DocumentNavParams.Properties, true }
            }.AddProjectIdentifierParameters(projectIdentifier);
            if (!_usingMasterDetail)
            {
                _navigationStack.Push(new NavigationStackItem(nameof(DocDetail), navigationParameters, false));
                await PrismNavigationService.NavigateAsync(nameof(DocDetail), navigationParameters);
            }
        }

        public async Task PushEmptyPageViewer(ProjectIdentifier projectIdentifier, FolderContentItem document)
        {
            if (document == null)
            {
                Telemetry.TrackLog("Rejecting navigation request view empty page without document");
                return;
            }
            var navigationParameters = new NavigationParameters
            {
                { DocumentNavParams.Document, document },
                { DocumentNavParams.EmptyPage, true }
            }.AddProjectIdentifierParameters(projectIdentifier);
        }

        /// <summary>
        /// Acts only when DocDetail is on top of the stack; in any other state the call does
        /// nothing. Example: a stack of DocumentExplorer then DocDetail becomes DocumentExplorer,
        /// now holding navParams as its QueryParams, then EmptyPage.
        /// </summary>
        public async Task PushEmptyPageViewer(NavigationParameters navParams)
        {
            if (_navigationStack.Peek().ViewName == nameof(DocDetail))
            {
                // Remove the 'DocDetail' view from the back stack (coming from drawer)
                _navigationStack.Pop();
                // Needed when clicking 'back' from the 'EmptyPage' view
                _navigationStack.Peek().QueryParams = navParams.ToString();

                // Pushing after the pop and the QueryParams update makes EmptyPage sit directly
                // above the page that back navigation should restore.
                _navigationStack.Push(new NavigationStackItem(nameof(EmptyPage), navParams, false));
                await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(EmptyPage))), navParams);
            }
        }

        /// <summary>
        /// Counterpart of the navParams overload of PushEmptyPageViewer, but the pop has no check:
        /// whatever is on top is replaced by DocDetail. Example: DocumentExplorer then EmptyPage
        /// becomes DocumentExplorer, with QueryParams set, then DocDetail.
        /// </summary>
        public async Task PushDocPropertiesViewer(NavigationParameters navParams)
        {
            // Remove the 'EmptyPage' view from the back stack (coming from drawer)
            _navigationStack.Pop();
            // Needed when clicking 'back' from the 'DocDetail' view
            _navigationStack.Peek().QueryParams = navParams.ToString();

            _navigationStack.Push(new NavigationStackItem(nameof(DocDetail), navParams, false));
            await PrismNavigationService.NavigateAsync(new NavigationUriBuilder().Build((nameof(DocDetail))), navParams);
        }

        /// <summary>
        /// Unlike PushDocumentExplorerPage, this method has no try/catch, so navigation errors
        /// propagate to the caller.
        /// </summary>
        public async Task ResetToDocumentExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot)
        {

            if (_navigationStack == null)
            {
                return;
            }

            // If the stack is already at either explorer view for this project, the method
            // returns. A repeated reset therefore pushes no second explorer entry and triggers no
            // navigation.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, new string[] { nameof(DocSplitView), nameof(DocumentExplorer) }))
            {
                return;
            }

            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

            // GetRootNav supplies a prefix that depends on resetToRoot and the Documents section.
            // The view name is then appended by plain string concatenation, not through
            // _uriBuilder.
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Documents);

            if (_usingMasterDetail)
            {
                viewUri += nameof(DocSplitView);
                // Here the split-view stack item is flagged false, whereas
                // PushDocumentExplorerPage pushes the same view with true.
                _navigationStack.Push(new NavigationStackItem((nameof(DocSplitView)), navParams, false));
            }
            else
            {
                viewUri += nameof(DocumentExplorer);
                _navigationStack.Push(new NavigationStackItem((nameof(DocumentExplorer)), navParams, false));
            }

            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        /// <summary>
        /// The project identifier is derived from the parent folder itself. Both its server Id and
        /// its ClientId are sent, and IsRoot is always true.
        /// </summary>
        public async Task PushFolderCreationViewerWithRoot(FolderMetaData parentFolder, ObservableRangeCollection<DocCellViewModel> itemList)
        {
            if (parentFolder == null)
            {
                Telemetry.TrackLog("Rejecting navigation request folder creation without valid parent folder");
                return;
            }

            var navigationParameters = new NavigationParameters();

            navigationParameters.AddProjectIdentifierParameters(new ProjectIdentifier(parentFolder));
            navigationParameters.Add(DocumentNavParams.ParentId, parentFolder.Id);
            navigationParameters.Add(DocumentNavParams.ParentClientId, parentFolder.ClientId);
            // The caller's collection instance is passed along, so the folder page receives the
            // same list object that the caller holds.
            navigationParameters.Add(DocumentNavParams.ItemList, itemList);
            navigationParameters.Add(DocumentNavParams.IsRoot, true);

            _navigationStack.Push(new NavigationStackItem(nameof(CreateEditFolder), navigationParameters, false));
            await PrismNavigationService.NavigateAsync(nameof(CreateEditFolder), navigationParameters);
        }

        /// <summary>
        /// The item's meaning depends on isEdit. When editing, the item is the folder being
        /// changed, so parent values come from its ParentId and ParentClientId. When creating, the
        /// item is the parent, so its own Id and ClientId are used.
        /// </summary>
        public async Task PushFolderCreationViewerWithContentItem(FolderContentItem folderContentItem, ObservableRangeCollection<DocCellViewModel> itemList, bool isEdit = false, bool isRoot = false)
        {
            if (folderContentItem == null)
            {
                Telemetry.TrackLog("Rejecting navigation request folder creation without valid parent folder");
                return;
            }

            var navigationParameters = new NavigationParameters();

            navigationParameters.AddProjectIdentifierParameters(new ProjectIdentifier(folderContentItem));

            // Only the edit path adds FolderForEdit, IsEdit and IsRoot. In create mode those keys
            // are absent and isRoot is ignored, even if the caller passes true.
            if (isEdit)
            {
                navigationParameters.Add(DocumentNavParams.FolderForEdit, folderContentItem);
                navigationParameters.Add(DocumentNavParams.ParentId, folderContentItem.ParentId);
                navigationParameters.Add(DocumentNavParams.ParentClientId, folderContentItem.ParentClientId);
                navigationParameters.Add(DocumentNavParams.ParentFolderType, folderContentItem.FolderType);
                navigationParameters.Add(DocumentNavParams.IsEdit, isEdit);
                navigationParameters.Add(DocumentNavParams.IsRoot, isRoot);
            }
            else
            {
                // Example: creating inside a folder with Id 42 sends ParentId 42, whereas editing
                // that same folder would send its own ParentId instead.
                navigationParameters.Add(DocumentNavParams.ParentId, folderContentItem.Id);
                navigationParameters.Add(DocumentNavParams.ParentClientId, folderContentItem.ClientId);
                navigationParameters.Add(DocumentNavParams.ParentFolderType, folderContentItem.FolderType);
            }

            // The item list is added in both modes, after the mode-specific keys.
            navigationParameters.Add(DocumentNavParams.ItemList, itemList);

            _navigationStack.Push(new NavigationStackItem(nameof(CreateEditFolder), navigationParameters, false));
            await PrismNavigationService.NavigateAsync(nameof(CreateEditFolder), navigationParameters);
        }
    }
}
