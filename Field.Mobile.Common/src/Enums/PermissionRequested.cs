namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Enumeration for identification of permissions that are checked for at runtime
    /// </summary>
    public enum PermissionRequested
    {
        /// <summary>
        /// Device permission for write of external storage
        /// </summary>
        WriteExternalStorage,
        /// <summary>
        /// Device permission for camera
        /// </summary>
        Camera,
        /// <summary>
        /// Device permission for location
        /// </summary>
        Location
    }

}
