/*
 * Navigation contract for the document module, extending ITeamNavigationService with pushes for
 * the document explorer, folder creation and editing, the document viewers, properties and empty
 * pages, plus a reset back to the explorer. Several destinations come in two forms: one takes a
 * project identifier and a document, and the other takes Prism NavigationParameters the caller has
 * already built.
 */
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Models;
using Prism.Navigation;

namespace Field.Mobile.DocControlModule.Services.Interfaces
{
    public interface IDocControlNavigationService : ITeamNavigationService
	{
        Task PushDocumentExplorerPage(ProjectIdentifier projectIdentifier, bool isModuleNav = false);
        Task PushDocumentExplorerPage(ProjectIdentifier projectIdentifier, NavigationParameters navParams, bool isModuleNav = false);
        Task OpenDocViewer(ProjectIdentifier projectIdentifier, FolderContentItem document, bool isFullModal = false);
        Task OpenProperties(ProjectIdentifier projectIdentifier, FolderContentItem document);
        Task PushFolderCreationViewerWithRoot(FolderMetaData parentFolder, ObservableRangeCollection<DocCellViewModel> itemList);
        /// <summary>
        /// Both folder-creation pushes take the explorer's cell collection along with the target;
        /// isEdit and isRoot default to false.
        /// </summary>
        Task PushFolderCreationViewerWithContentItem(FolderContentItem folderContentItem, ObservableRangeCollection<DocCellViewModel> itemList, bool isEdit = false, bool isRoot = false);
        Task PushDocViewer(NavigationParameters navParams);
        Task PushUnsupportedDocViewer(NavigationParameters navParams);
        Task PushPdfPreviewDocViewer(NavigationParameters navParams);
        Task PushDocPropertiesViewer(ProjectIdentifier projectIdentifier, FolderContentItem document);
        Task PushDocPropertiesViewer(NavigationParameters navParams);
        Task PushEmptyPageViewer(ProjectIdentifier projectIdentifier, FolderContentItem document);
        Task PushEmptyPageViewer(NavigationParameters navParams);
        Task ResetToDocumentExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot);        
	}
}
