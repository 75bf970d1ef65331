namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// Text edited in the rich text editor: the HTML as entered and its plain text.
    /// </summary>
    public class RichText
    {
        public string HtmlText { get; set; }

        public string Text { get; set; }
    }
}
