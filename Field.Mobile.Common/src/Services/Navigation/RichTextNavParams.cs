/*
 * Holds keys for the rich text editor. HtmlTextString, HasTextLimit, EditObjectId and
 * RichTextNavParamKey describe the request, and the remaining constants name the fields whose
 * edited text travels under them. Each value equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    // Referenced in ViewModels without using the nameof() method
    public struct RichTextNavParams
    {
        public const string HtmlTextString = nameof(HtmlTextString);

        public const string HasTextLimit = nameof(HasTextLimit);

        public const string EditObjectId = nameof(EditObjectId);

        /// <summary>
        /// Carries the key the caller chose, which is the richTextNavParamKey argument of
        /// PushRichTextEditor.
        /// </summary>
        public const string RichTextNavParamKey = nameof(RichTextNavParamKey);

        /// <summary>
        /// The constants from here to the end of the struct each name one rich text field. One of
        /// them can be passed as the richTextNavParamKey argument.
        /// </summary>
        public const string NoteRichTextString = nameof(NoteRichTextString);

        public const string QuestionRichTextString = nameof(QuestionRichTextString); 

        public const string SuggestionRichTextString = nameof(SuggestionRichTextString);

        public const string ResponseRichTextString = nameof(ResponseRichTextString);

        public const string DescriptionRichTextString = nameof(DescriptionRichTextString);

        public const string CommentRichTextString = nameof(CommentRichTextString);

        public const string WorkSummaryRichTextString = nameof(WorkSummaryRichTextString);

        public const string DailyLogNoteRichTextString = nameof(DailyLogNoteRichTextString);

        public const string DailyLogActivityRichTextString = nameof(DailyLogActivityRichTextString);

        public const string DailyLogWeatherRichTextString = nameof(DailyLogWeatherRichTextString);
    }
}
