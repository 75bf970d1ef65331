/*
 * Wraps one folder-content item as a bindable cell, turning its name, size, date, folder type and
 * sync flags into display strings, an icon, a label color and error text. Each property raises
 * PropertyChanged only when its value changes, and every notification goes through
 * RaisePropertyChanged. That method first recomputes derived state: a GridItem change rebuilds all
 * display fields through UpdateCellInformation, and a HasError change refreshes ErrorText. The
 * conflict, pending and send-error flags have no backing fields here; they read and write the
 * wrapped item, so the item is state shared with whoever else holds it. SetCellViewData refreshes
 * the cell in place, and equality and ordering defer to the wrapped item.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Xamarin.Forms;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Strings;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class DocCellViewModel : INotifyPropertyChanged, IEquatable<DocCellViewModel>, IComparable<DocCellViewModel>
    {
        /// <summary>
        /// Used only to resolve the file type and icon for documents in UpdateCellInformation, so
        /// it must be assigned before GridItem is first set.
        /// </summary>
        private readonly IRuntimePlatformService _runtimePlatformService;
        private FolderContentItem _gridItem;
        private string _fileExtension;
        private string _fileDetails;
        private string _fileType;
        private string _fileSize;
        private string _fileDateModified;
        private string _fileIcon;
        private string _errorText;
        /// <summary>
        /// Starts at the color for cells with no pending or error flag; UpdateCellInformation
        /// switches it to the inactive gray when any such flag is set.
        /// </summary>
        private Color _docCellLabelColor = Colors.BritetecAsphaltDark;
        private ICommand _navigateToOptionsMenuCommand;
        private ICommand _navigateToDocumentItemCommand;
        private ICommand _retryDocumentErrorCommand;

        public FolderContentItem GridItem
        {
            get => _gridItem;
            set
            {
                // The static object.Equals defers to the item's own Equals, so an item that
                // compares equal leaves the cell untouched and raises nothing.
                if (Equals(_gridItem, value))
                {
                    return;
                }

                _gridItem = value;

                // The Has* changes are to force the trigger checks.
                RaisePropertyChanged(nameof(HasDetails));
                RaisePropertyChanged(nameof(HasNameConflict));
                RaisePropertyChanged(nameof(HasError));
                RaisePropertyChanged(nameof(IsPendingSend));
                RaisePropertyChanged(nameof(IsFromOnline));
                RaisePropertyChanged(nameof(HasSendError));
                // GridItem is raised last because its case in RaisePropertyChanged runs
                // UpdateCellInformation, so every display field is rebuilt before listeners see
                // the new item. The HasError raise above has already refreshed ErrorText.
                RaisePropertyChanged(nameof(GridItem));
            }
        }

        public string FileExtension
        {
            get => _fileExtension;
            set
            {
                if (string.Equals(_fileExtension, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileExtension = value;
                RaisePropertyChanged(nameof(FileExtension));
            }
        }

        public string FileDetails
        {
            get => _fileDetails;
            set
            {
                if (string.Equals(_fileDetails, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileDetails = value;
                RaisePropertyChanged(nameof(FileDetails));
            }
        }

        public string FileType
        {
            get => _fileType;
            set
            {
                if (string.Equals(_fileType, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileType = value;
                RaisePropertyChanged(nameof(FileType));
            }
        }

        /// <summary>
        /// True only for items whose ObjectTypeId is the documents type; only those get a size,
        /// date and file icon in UpdateCellInformation.
        /// </summary>
        public bool HasDetails => GridItem.ObjectTypeId == (int)DocControlObjectType.DOCUMENTS;

        public string FileSize
        {
            get => _fileSize;
            set
            {
                if (string.Equals(_fileSize, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileSize = value;
                RaisePropertyChanged(nameof(FileSize));
            }
        }

        public string FileDateModified
        {
            get => _fileDateModified;
            set
            {
                if (string.Equals(_fileDateModified, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileDateModified = value;
                RaisePropertyChanged(nameof(FileDateModified));
            }
        }

        public string FileIcon
        {
            get => _fileIcon;
            set
            {
                if (string.Equals(_fileIcon, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileIcon = value;
                RaisePropertyChanged(nameof(FileIcon));
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (string.Equals(_errorText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _errorText = value;
                RaisePropertyChanged(nameof(ErrorText));
            }
        }

        public Color DocCellLabelColor
        {
            get => _docCellLabelColor;
            set
            {
                if (_docCellLabelColor == value)
                {
                    return;
                }

                _docCellLabelColor = value;
                RaisePropertyChanged(nameof(DocCellLabelColor));
            }
        }

        /// <summary>
        /// Reads and writes the wrapped item directly. HasError is raised before this property, so
        /// ErrorText is already recomputed when the flag's own event fires. The label color and
        /// folder icon are not recomputed here, only through UpdateCellInformation.
        /// </summary>
        public bool HasNameConflict
        {
            get => GridItem.HasNameConflict;
            set
            {
                if (HasNameConflict == value)
                {
                    return;
                }

                GridItem.HasNameConflict = value;
                RaisePropertyChanged(nameof(HasError));
                RaisePropertyChanged(nameof(HasNameConflict));
            }
        }

        /// <summary>
        /// A pending send alone is not an error; it only grays the labels.
        /// </summary>
        public bool HasError => HasNameConflict || HasSendError;

        /// <summary>
        /// Always the inverse of IsPendingSend, which is why the IsPendingSend setter raises both
        /// names.
        /// </summary>
        public bool IsFromOnline => !IsPendingSend;

        public bool IsPendingSend
        {
            get => GridItem.IsPendingSend;
            set
            {
                if (IsPendingSend == value)
                {
                    return;
                }

                GridItem.IsPendingSend = value;
                RaisePropertyChanged(nameof(IsFromOnline));
                RaisePropertyChanged(nameof(IsPendingSend));
            }
        }

        /// <summary>
        /// Like HasNameConflict, it notifies HasError first so ErrorText follows the flag. For
        /// example, setting this true while there is no name conflict yields the sync error text.
        /// </summary>
        public bool HasSendError
        {
            get => GridItem.HasSendError;
            set
            {
                if (HasSendError == value)
                {
                    return;
                }

                GridItem.HasSendError = value;
                RaisePropertyChanged(nameof(HasError));
                RaisePropertyChanged(nameof(HasSendError));
            }
        }

        public ICommand NavigateToOptionsMenuCommand
        {
            get => _navigateToOptionsMenuCommand;
            set
            {
                if (Equals(_navigateToOptionsMenuCommand, value))
                {
                    return;
                }

                _navigateToOptionsMenuCommand = value;
                RaisePropertyChanged(nameof(NavigateToOptionsMenuCommand));
            }
        }

        public ICommand NavigateToDocumentItemCommand
        {
            get => _navigateToDocumentItemCommand;
            set
            {
                if (Equals(_navigateToDocumentItemCommand, value))
                {
                    return;
                }

                _navigateToDocumentItemCommand = value;
                RaisePropertyChanged(nameof(NavigateToDocumentItemCommand));
            }
        }

        public ICommand RetryDocumentErrorCommand
        {
            get => _retryDocumentErrorCommand;
            set
            {
                if (Equals(_retryDocumentErrorCommand, value))
                {
                    return;
                }

                _retryDocumentErrorCommand = value;
                RaisePropertyChanged(nameof(RetryDocumentErrorCommand));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Derived state is refreshed before the event fires, so a handler reading ErrorText or
        /// FileIcon already sees the new values. Setters called from these hooks raise their own
        /// events through this method again; other names pass straight through.
        /// </summary>
        private void RaisePropertyChanged(string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(GridItem):
                    UpdateCellInformation();
                    break;
                case nameof(HasError):
                    SetErrorText();
                    break;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Name conflict wins over send error, so with both flags true the name-conflict text is
        /// shown. With neither set the text becomes an empty string, which its setter raises only
        /// if it was not already empty.
        /// </summary>
        private void SetErrorText()
        {
            if (HasError)
            {
                if (HasNameConflict)
                {
                    ErrorText = DocLocalization.DocCell_NameConflict_ErrorText;
                }
                else if (HasSendError)
                {
                    ErrorText = DocLocalization.DocCell_SyncError_ErrorText;
                }
            }
            else
            {
                ErrorText = "";
            }
        }

        /// <summary>
        /// Commands and the service are assigned before GridItem because setting GridItem
        /// immediately runs UpdateCellInformation, which needs the service.
        /// </summary>
        public DocCellViewModel(FolderContentItem gridItem, IRuntimePlatformService runtimePlatformService, ICommand navigateToItem, ICommand navigateToOptionsMenuCommand, ICommand retryDocError)
        {
            _runtimePlatformService = runtimePlatformService;
            NavigateToDocumentItemCommand = navigateToItem;
            NavigateToOptionsMenuCommand = navigateToOptionsMenuCommand;
            RetryDocumentErrorCommand = retryDocError;
            GridItem = gridItem;
        }

        /// <summary>
        /// Rebuilds display state from GridItem. FileExtension must be set before FileType and
        /// FileIcon, which derive from it. FileSize and FileDateModified must be set before
        /// FileDetails, which joins them with a single space.
        /// </summary>
        private void UpdateCellInformation()
        {
            if (GridItem.ObjectTypeId == (int)DocControlObjectType.DOCUMENTS)
            {
                FileExtension = FileHelper.GetFileExtension(GridItem.Name);
                // The byte count is passed to the formatter in its string form.
                FileSize = FileHelper.FormatByteSizeWithSuffix(GridItem.FileSize.ToString());
                FileDateModified = FileHelper.FormatModifiedDate(GridItem.ModifiedDate);
                FileDetails = FileSize + " " + FileDateModified;
                FileType = FileHelper.GetFileType(FileExtension, _runtimePlatformService).ToString();
                FileIcon = FileHelper.GetFileIconType(FileExtension, _runtimePlatformService).ToString();
            }
            else
            {
                // A non-document item with no folder type keeps whatever FileIcon it already had.
                if (GridItem.FolderType != null)
                {
                    // Folders should be grayed out if pending send, send error or HasNameConflict
                    if ((GridItem.IsFolder && GridItem.IsPendingSend) ||
                        GridItem.HasSendError || GridItem.HasNameConflict)
                    {
                        // pendingfolder to disabled folder
                        if (GridItem.FolderType == FolderType.PendingFolder)
                        {
                            GridItem.FolderType = FolderType.DisabledFolder;
                        }
                        // folder to disabled folder
                        else if (GridItem.FolderType == FolderType.Folder)
                        {
                            GridItem.FolderType = FolderType.DisabledFolderFromFolder;
                        }

                        // The icon is chosen after the remap, so a disabled item gets the disabled
                        // icon. Other folder types are left unchanged. Pending send disables only
                        // items flagged IsFolder, while send error or name conflict disables any
                        // item. This method never maps a disabled type back, so the change to the
                        // shared item persists.
                        FileIcon = FileHelper.GetFolderIconType(GridItem.FolderType.Value).ToString();
                    }
                    else
                    {
                        FileIcon = FileHelper.GetFolderIconType(GridItem.FolderType.Value).ToString();
                    }
                }
            }

            // Color property for labels when metadata col view cell has error state(GridItem.IsPendingSend || GridItem.HasNameConflict || GridItem.HasSendError)
            if (GridItem.IsPendingSend || GridItem.HasNameConflict || GridItem.HasSendError)
            {
                // Any pending, conflict or send-error flag grays the labels, for documents as well
                // as folders. In that case ErrorText is left to the HasError notifications.
                DocCellLabelColor = Colors.BritetecGrayInactive;
            }
            else
            {
                DocCellLabelColor = Colors.BritetecAsphaltDark;
                // Neither error flag can be set on this path, so this clears ErrorText.
                SetErrorText();
            }
        }

        public void SetCellViewData(FolderContentItem item)
        {
            // The existing item is updated in place rather than replaced, so no GridItem change is
            // raised, only the error flags. Only derived fields whose values change notify, through
            // their own setters.
            GridItem.CopyFrom(item);
            RaisePropertyChanged(nameof(HasNameConflict));
            RaisePropertyChanged(nameof(HasSendError));
            RaisePropertyChanged(nameof(HasError));
            // IsPendingSend and IsFromOnline are not raised here, but UpdateCellInformation still
            // uses the copied pending flag for the folder icon and the label color.
            UpdateCellInformation();
        }

        public bool HasSameParent(DocCellViewModel viewModel)
        {
            // Returns false instead of throwing when either cell or its wrapped item is missing.
            if (GridItem == null || viewModel == null || viewModel.GridItem == null)
            {
                return false;
            }

            var other = viewModel.GridItem;
            // Only the parent ids are compared; no other field of the two items is checked.
            if (GridItem.ParentId != other.ParentId)
            {
                return false;
            }
            
            return true;
        }

        public bool Equals(DocCellViewModel other)
        {
            // Two cells are equal when their wrapped items are equal by the item's Equals. A
            // missing item on either side makes them unequal.
            return GridItem != null && other.GridItem != null && GridItem.Equals(other.GridItem);
        }

        public int CompareTo(DocCellViewModel other)
        {
            // A missing item on either side makes the two cells compare as equal, so such a cell
            // has no defined place in a sorted order.
            if (GridItem == null || other.GridItem == null)
            {
                return 0;
            }

            return GridItem.CompareTo(other.GridItem);
        }
    }
}
