using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.DocControlModule.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of the documents module, resolved by interface. Documents and their
    /// versions only push; folder metadata is pulled per project and folder contents per folder.
    /// </summary>
    public interface IDocumentSyncProcessor : IPushRecords { }

    public interface IDocumentVersionSyncProcessor : IPushRecords { }

    public interface IFolderMetaDataSyncProcessor : ISyncProcessor<FolderMetaData>, IPushRecords { }

    public interface IFolderContentItemSyncProcessor : ISyncProcessor<FolderContentItem>,
        IPullIndividualRecords<FolderContentItem, ProjectItemIdentifier>, IPushRecords { }
}
