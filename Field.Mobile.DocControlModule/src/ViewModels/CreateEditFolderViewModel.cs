/*
 * Drives a page that either creates a document-control folder or renames an existing one.
 * Initialize reads the navigation parameters (project identifier, parent ids, sibling items, edit
 * mode and the folder being edited) and derives the folder type. The FolderName setter checks
 * characters as the user types and keeps ErrorMessage current. CreateFolderCommand runs
 * ValidateAndCreateFolder, which rejects empty, invalid or duplicate names, asks the folder
 * service to create or edit, stores the mapped content item locally and pops back to the previous
 * page. Every service call shares one cancellation token source.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Helpers;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Authorization;
using Field.Models.Enums;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Field.Mobile.Common.Services.Interfaces;
using System;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Extensions;
using Field.Strings;
using System.Text.RegularExpressions;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class CreateEditFolderViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
    {
        private readonly IFolderService _folderService;
        private readonly IProjectService _projectService;

        private ProjectIdentifier _projectIdentifier;

        /// <summary>
        /// Readable list of forbidden characters, shown to the user in ErrorMessage; the regex
        /// below also matches typographic double quotes, which this list does not show.
        /// </summary>
        private readonly string _invalidCharacters = "| < > ? * : / \\ \"";
        private readonly string _invalidCharactersRegex = @"[|<>“”?\*:/\\\""]";

        /// <summary>
        /// A single token source whose token goes to the project-name lookup and to every folder
        /// service call.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        
        public CreateEditFolderViewModel(
            INavigationService navigationService,
            IDocControlNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IFolderService folderService,
            IProjectService projectService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _folderService = folderService;
            _projectService = projectService;
            
            // The command is built once here, and because its setter is private, bindings always
            // see this same instance.
            CreateFolderCommand = new DelegateCommand(async () => await ValidateAndCreateFolder());
        }

        /// <summary>
        /// Sibling cells of the destination folder, used only by the case-insensitive
        /// duplicate-name check, which enumerates it; it must be supplied through navigation
        /// parameters before the command runs.
        /// </summary>
        private ObservableRangeCollection<DocCellViewModel> _itemList;
        public ObservableRangeCollection<DocCellViewModel> ItemList
        {
            get => _itemList;
            set
            {
                if (Equals(ItemList, value)) return;
                _itemList = value;
                RaisePropertyChanged();
            }
        }

        private TeamNavigationBar.LeftButtonType _leftButtonType = TeamNavigationBar.LeftButtonType.Close;
        public TeamNavigationBar.LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value) return;
                _leftButtonType = value;
                RaisePropertyChanged();
            }
        }
        

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            private set
            {
                if (_projectName == value) return;
                _projectName = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _createFolderCommand;
        public ICommand CreateFolderCommand
        {
            get => _createFolderCommand;
            private set
            {
                if (Equals(_createFolderCommand, value)) return;
                _createFolderCommand = value;
                RaisePropertyChanged();
            }
        }

        private string _folderName;
        
        public string FolderName
        {
            get => _folderName;
            set
            {
                if (_folderName == value) return;
                // Validation runs before the value is stored so ErrorMessage follows each
                // keystroke; its result is ignored, so an invalid name is still kept and is
                // blocked only when the command runs.
                IsValidInput(value);
                _folderName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Stays NONE unless a parent folder type (for non-root folders) or the edited folder
        /// supplies one.
        /// </summary>
        private FolderType _folderType = FolderType.NONE;
        public FolderType FolderType
        {
            get => _folderType;
            set
            {
                if (_folderType == value) return;
                _folderType = value;
                RaisePropertyChanged();
            }
        }

        private long _parentId;
        public long ParentId
        {
            get => _parentId;
            set
            {
                if (_parentId == value) return;
                _parentId = value;
                RaisePropertyChanged();
            }
        }

        private Guid _parentClientId;
        public Guid ParentClientId
        {
            get => _parentClientId;
            set
            {
                if (_parentClientId == value) return;
                _parentClientId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only after a parent folder type was received for a non-root folder.
        /// </summary>
        private bool _folderTypeSet;

        public bool FolderTypeSet
        {
            get => _folderTypeSet;
            set
            {
                if (_folderTypeSet == value) return;
                _folderTypeSet = value;
                RaisePropertyChanged();
            }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (_errorMessage == value) return;
                _errorMessage = value;
                RaisePropertyChanged();
            }
        }

        private bool _isEdit;
        public bool IsEdit
        {
            get => _isEdit;
            set
            {
                if (_isEdit == value) return;
                _isEdit = value;
                RaisePropertyChanged();
            }
        }


        private bool _root;
        public bool IsRoot
        {
            get => _root;
            set
            {
                if (_root == value) return;
                _root = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Besides holding the item being renamed, a non-null value changes the duplicate check in
        /// ValidateAndCreateFolder, while the choice between create and edit follows IsEdit.
        /// </summary>
        private FolderContentItem _folderForEdit;
        public FolderContentItem FolderForEdit
        {
            get => _folderForEdit;
            set
            {
                if (Equals(_folderForEdit, value)) return;
                _folderForEdit = value;
                RaisePropertyChanged();
            }
        }

        private bool _folderNameConflict;
        public bool FolderNameConflict
        {
            get => _folderNameConflict;
            set
            {
                if (_folderNameConflict == value) return;
                _folderNameConflict = value;
                RaisePropertyChanged();
            }
        }

        private string _nameConflictErrorText;
        public string FolderNameConflictErrorText
        {
            get => _nameConflictErrorText;
            set
            {
                if (_nameConflictErrorText == value) return;
                _nameConflictErrorText = value;
                RaisePropertyChanged();
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Returns early on back navigation so state the user already entered is not
            // overwritten.
            if (!IsNewNavigation(parameters)) return;

            _projectIdentifier = NavigationParametersExtensions.GetProjectIdentifierFromParams(parameters);

            // Without a project identifier no service call can be scoped, so the error is logged
            // and the page navigates back.
            if (_projectIdentifier.IsEmpty)
            {
                Logger?.Log($"[ERROR] - {nameof(CreateEditFolderViewModel)} - No project identifiers provided for folder creation");
                GoBack();
            }

            // IsRoot is read before the parent folder type because type inheritance below depends
            // on it.
            if (parameters.TryGetValue(DocumentNavParams.IsRoot, out bool isRoot))
            {
                IsRoot = isRoot;
            }

            if (parameters.TryGetValue(DocumentNavParams.ItemList, out ObservableRangeCollection<DocCellViewModel> itemList))
            {
                ItemList = itemList;
            }

            if (parameters.TryGetValue(DocumentNavParams.ParentId, out long parentId))
            {
                ParentId = parentId;
            }

            if (parameters.TryGetValue(DocumentNavParams.ParentClientId, out Guid parentClientId))
            {
                ParentClientId = parentClientId;
            }

            // Workflow parents map to issue-log types: WORKFLOW gives ISSUE_LOG, WORKFLOW_ITEMS
            // gives ISSUE_LOG_ITEMS, and any other parent type is copied. For a root folder the
            // type stays NONE and FolderTypeSet stays false.
            if (parameters.TryGetValue(DocumentNavParams.ParentFolderType, out FolderType parentFolderType))
            {
                if (!IsRoot)
                {
                    if (parentFolderType == FolderType.WORKFLOW)
                    {
                        FolderType = FolderType.ISSUE_LOG;
                    }
                    else if (parentFolderType == FolderType.WORKFLOW_ITEMS)
                    {
                        FolderType = FolderType.ISSUE_LOG_ITEMS;
                    }
                    else
                    {
                        FolderType = parentFolderType;
                    }
                    FolderTypeSet = true;
                }
            }

            // When the IsEdit key is absent or false, the page counts as a creation for telemetry.
            if (parameters.TryGetValue(DocumentNavParams.IsEdit, out bool isEdit))
            {
                IsEdit = isEdit;

                if (IsEdit)
                {
                    TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "EditingFolder");

                    if (parameters.TryGetValue(DocumentNavParams.FolderForEdit, out FolderContentItem folderForEdit))
                    {
                        FolderForEdit = folderForEdit;

                        if (FolderForEdit != null)
                        {
                            // Assigned through the property so the existing name is validated and
                            // ErrorMessage reflects it.
                            FolderName = FolderForEdit.Name;

                            // Same workflow-to-issue-log mapping as for parent types; the edited
                            // folder's own type overrides any type inherited from the parent.
                            if (FolderForEdit.FolderType == FolderType.WORKFLOW)
                            {
                                FolderType = FolderType.ISSUE_LOG;
                            }
                            else if (FolderForEdit.FolderType == FolderType.WORKFLOW_ITEMS)
                            {
                                FolderType = FolderType.ISSUE_LOG_ITEMS;
                            }
                            else
                            {
                                // The edited folder must carry a FolderType here, because Value is
                                // read from the nullable.
                                FolderType = FolderForEdit.FolderType.Value;
                            }
                        }
                    }
                }
                else
                {
                    TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "CreatingFolder");
                }
            }
            else
            {
                TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "CreatingFolder");
            }

            // The project name is fetched last, after all parameter-driven state is set; because
            // Initialize is async void, the caller does not wait for it.
            ProjectName = await _projectService.GetProjectName(_projectIdentifier.ProjectId, _cts.Token);
        }

        /// <summary>
        /// Treats null or whitespace as valid and clears any message, leaving emptiness to
        /// ValidateAndCreateFolder's own alert. For "A/B" the slash matches, ErrorMessage lists the
        /// forbidden characters and false is returned; for "Plans" the message is cleared and true
        /// is returned.
        /// </summary>
        private bool IsValidInput(string folderName)
        {
            var isValid = true;

            if (String.IsNullOrWhiteSpace(folderName))
            {
                if (!string.IsNullOrWhiteSpace(ErrorMessage))
                {
                    ErrorMessage = string.Empty;
                }

                return true;
            }

            var match = Regex.IsMatch(folderName, _invalidCharactersRegex);

            if (match)
            {
                ErrorMessage = $"Folder name cannot contain the following characters: {_invalidCharacters}";
                isValid = false;
            }
            else
            {
                ErrorMessage = string.Empty;
                isValid = true;
            }

            return isValid;

        }

        private async Task ValidateAndCreateFolder()
        {
            // Checks run in a fixed order: empty name, forbidden characters, then trimming, then
            // duplicate name; the first failure shows an alert and stops.
            if (string.IsNullOrWhiteSpace(FolderName))
            {
                await PageDialogService.DisplayAlertAsync(DocLocalization.FolderNameRequiredText, DocLocalization.EmptyFileName_ErrorText, null, DocLocalization.OkText);
                return;
            }

            // Rechecked here because the setter's validation result is not enforced while typing.
            if (!IsValidInput(FolderName))
            {
                await PageDialogService.DisplayAlertAsync(DocLocalization.FolderNameInvalidText, ErrorMessage, null, DocLocalization.OkText);
                return;
            }

            var folderNameExists = false;

            // Trimming happens after validation and goes through the setter, so "  Plans " becomes
            // "Plans" and is revalidated before the duplicate check and the service call.
            if (!FolderName.IsNullOrEmpty())
            {
                var trimmedFolderName = FolderName.Trim();
                FolderName = trimmedFolderName;
            }

            // When renaming, the duplicate check is skipped if the name is unchanged, so the
            // folder's own entry in ItemList does not count as a clash.
            if (FolderForEdit != null)
            {
                if (FolderForEdit.Name != FolderName)
                {
                    // Both sides are upper-cased, so "Plans" and "PLANS" count as the same name.
                    folderNameExists = ItemList.Any(x => x.GridItem.Name.ToUpper() == FolderName.ToUpper());
                }
            }
            else
            {
                folderNameExists = ItemList.Any(x => x.GridItem.Name.ToUpper() == FolderName.ToUpper());
            }

            if (folderNameExists)
            {
                await PageDialogService.DisplayAlertAsync(DocLocalization.ErrorText, DocLocalization.FileNameErrorText, null, DocLocalization.OkText);
                return;
            }

            // The returned parameters always carry the project identifier, so the previous page
            // can scope its refresh.
            var navParams = new NavigationParameters();

            navParams.AddProjectIdentifierParameters(_projectIdentifier);

            if (IsEdit)
            {
                var editedFolder = await EditFolder();

                // A null result from the service is treated as failure: an alert is shown and the
                // page stays open for another try.
                if (editedFolder == null)
                {
                    Logger?.Log($"[ERROR] - {nameof(CreateEditFolderViewModel)} - {nameof(EditFolder)} - Edited folder is null");

                    await PageDialogService.DisplayAlertAsync(
                        DocLocalization.ErrorText,
                        DocLocalization.CreateFolderErrorText,
                        null,
                        DocLocalization.OkText);

                    return;
                }

                if (editedFolder != null)
                {
                    // If mapping yields null, nothing is saved locally and no item is returned,
                    // but the page still pops.
                    var editedFolderContentItem = FolderMetaData.MapToContentItem(editedFolder);

                    if (editedFolderContentItem != null)
                    {
                        // The same object type id is assigned in both the edit and create paths.
                        editedFolderContentItem.ObjectTypeId = 3;

                        // Marked before the local save so that whatever state MarkForSending sets
                        // is stored with the record.
                        editedFolderContentItem.MarkForSending();

                        await _folderService.CreateLocalFolderContentItem(editedFolderContentItem, _cts.Token);

                        // The edited item goes back under the FolderForEdit key; the create path
                        // uses CreatedFolder instead, which lets the previous page tell the two
                        // apart.
                        navParams.Add(DocumentNavParams.FolderForEdit, editedFolderContentItem);

                        editedFolderContentItem.AddTelemetryEvent("ItemDetail", "EditedFolder");
                    }
                }

                // Pops even when mapping failed, passing only the project identifier in that case.
                await TeamNavigationService.Pop(navParams, true);

                return;
            }
            else
            {
                var newFolder = await CreateFolder();

                if (newFolder == null)
                {
                    // Same failure handling as the edit path: log, alert, and stay on the page.
                    Logger?.Log($"[ERROR] - {nameof(CreateEditFolderViewModel)} - {nameof(CreateFolder)} - Created folder is null");

                    await PageDialogService.DisplayAlertAsync(
                        DocLocalization.ErrorText,
                        DocLocalization.CreateFolderErrorText,
                        null,
                        DocLocalization.OkText);

                    return;
                }

                var newContentItem = FolderMetaData.MapToContentItem(newFolder);

                if (newContentItem != null)
                {
                    // Set to the same object type id as in the edit path.
                    newContentItem.ObjectTypeId = 3;

                    // A newly created folder gets every folder content permission locally.
                    newContentItem.ActionAuthorization = FlagAuthorization.GrantAllPermissions<FolderContentAuthorizationType>();

                    // MagicValues - folder created doesn't know its own folderId
                    newContentItem.FolderId  = 0;
                    // Marked for sending only after the FolderId above is set, so the stored
                    // record carries that value.
                    newContentItem.MarkForSending();

                    await _folderService.CreateLocalFolderContentItem(newContentItem, _cts.Token);

                    navParams.Add(DocumentNavParams.CreatedFolder, newContentItem);

                    newContentItem.AddTelemetryEvent("ItemDetail", "CreatedFolder");
                }

                await TeamNavigationService.Pop(navParams, true);
            }
        }

        /// <summary>
        /// Sends the trimmed name, the current folder type and both parent ids; the parent ids are
        /// used only on this path.
        /// </summary>
        private async Task<FolderMetaData> CreateFolder()
        {
            return await _folderService.CreateFolderAsync(_projectIdentifier, FolderName, ParentId, ParentClientId, FolderType, _cts.Token);
        }

        /// <summary>
        /// Sends the original FolderForEdit together with the new trimmed name and the derived
        /// folder type; the parent ids play no part here.
        /// </summary>
        private async Task<FolderMetaData> EditFolder()
        {
            return await _folderService.EditFolderAsync(_projectIdentifier, FolderForEdit, FolderName, FolderType, _cts.Token);
        }
    }
}
