/*
 * Holds string keys for photo pages, such as albums, tagging, captured or new photos, and
 * annotation. Each value equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct PhotoNavParams
    {
        public const string AlbumContent = nameof(AlbumContent);

        public const string EmptyPage = nameof(EmptyPage);

        public const string DisplayPhotoClientId = nameof(DisplayPhotoClientId);

        public const string LastVisitedAlbum = nameof(LastVisitedAlbum);

        public const string PhotosForTagging = nameof(PhotosForTagging);

        /// <summary>
        /// Holds the same string as CreateEditNavParams.SelectedTags, so both constants name the
        /// same key.
        /// </summary>
        public const string SelectedTags = nameof(SelectedTags);

        public const string TagsToRemove = nameof(TagsToRemove);

        public const string NewPhotos = nameof(NewPhotos);

        public const string ParentAlbum = nameof(ParentAlbum);

        public const string NewPhotosAdded = nameof(NewPhotosAdded);

        public const string CanTag = nameof(CanTag);

        public const string Timeline = nameof(Timeline);

        public const string CapturedPhotos = nameof(CapturedPhotos);

        public const string Annotate = nameof(Annotate);

        public const string ThumbnailAssociation = nameof(ThumbnailAssociation);

        public const string Properties = nameof(Properties);

        public const string Path = nameof(Path);

        public const string Location = nameof(Location);
    }
}
