namespace Field.Mobile.Common.Enums.FileAccess
{
    /// <summary>
    /// How picked files are filtered: by default a file over the attachment size limit is
    /// dropped.
    /// </summary>
    public class FileSelectionOptions
    {
        public static FileSelectionOptions Default => new FileSelectionOptions { ApplyAttachmentSizeLimit = true };

        public bool ApplyAttachmentSizeLimit { get; set; }
    }
}
