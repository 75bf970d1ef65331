using Field.Mobile.Common.Sync.Interfaces;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of the photo module, resolved by interface. Albums and photos are
    /// pulled per project and pushed; album contents are only pulled, per album.
    /// </summary>
    public interface IAlbumSyncProcessor : ISyncProcessor<Album>, IPushRecords { }

    public interface IPhotoSyncProcessor : ISyncProcessor<Photo>, IPushRecords { }

    public interface IAlbumContentSyncProcessor : ISyncProcessor<AlbumContent> { }
}
