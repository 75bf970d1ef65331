namespace Field.Models.PhotoManagement
{
    public enum PhotoStatus
    {
        /// <summary>
        /// Inactive is 0, so a default-initialised photo is inactive.
        /// </summary>
        Inactive = 0,
        Active = 1,
        /// <summary>
        /// Taken on the device and stored there, its file not yet uploaded.
        /// </summary>
        InStore = 2,
    }
}
