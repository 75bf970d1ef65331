namespace DralaRix.Storage
{
    /// <summary>
    /// What creating a file or folder does when one of that name is already there.
    /// </summary>
    public enum CreationCollisionOption
    {
        /// <summary>Creates the item under the name with a number added: "name (2).ext".</summary>
        GenerateUniqueName,
        /// <summary>Deletes the existing item and creates a new one.</summary>
        ReplaceExisting,
        /// <summary>Throws an IOException.</summary>
        FailIfExists,
        /// <summary>Returns the existing item.</summary>
        OpenIfExists,
    }
}
