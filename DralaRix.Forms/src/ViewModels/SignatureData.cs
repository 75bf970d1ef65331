namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// The answer of a signature or initials question: the names typed and the image as a data URL.
    /// </summary>
    public class SignatureData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ImageData { get; set; }
        public bool IsGenerated { get; set; }

        public SignatureData()
        {
        }

        /// <summary>
        /// A copy, so a control can hand a new instance to its binding after changing the fields.
        /// </summary>
        public SignatureData(SignatureData other)
        {
            FirstName = other.FirstName;
            LastName = other.LastName;
            ImageData = other.ImageData;
            IsGenerated = other.IsGenerated;
        }
    }
}
