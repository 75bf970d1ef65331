namespace Field.Models.PhotoManagement
{
    public enum PhotoStatus
    {
        /// <summary>
        /// Inactive is 0, so a default-initialised photo is inactive.
        /// </summary>
        Inactive = 0,
        Active = 1,
    }
}
