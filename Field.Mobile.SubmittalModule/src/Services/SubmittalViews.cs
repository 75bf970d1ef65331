/*
 * Holds string constants naming the submittal module's views.
 */
namespace Field.Mobile.SubmittalModule.Services
{
    public struct SubmittalViews
    {
        /// <summary>
        /// Every constant except SubmittalDetails takes its value from its own member name through
        /// nameof.
        /// </summary>
        public const string SubmittalList = nameof(SubmittalList);
        public const string SubmittalSplitView = nameof(SubmittalSplitView);
        /// <summary>
        /// This value lacks the trailing s of the member name, so any lookup must use
        /// "SubmittalDetail".
        /// </summary>
        public const string SubmittalDetails = "SubmittalDetail";
        public const string SubmittalFilters = nameof(SubmittalFilters);
        public const string SubmittalStateSelection = nameof(SubmittalStateSelection);
        public const string SubmittalActionPage = nameof(SubmittalActionPage);
        public const string SubmittalCreateEdit = nameof(SubmittalCreateEdit);
        public const string SubmittalRevisionList = nameof(SubmittalRevisionList);
        public const string SubmittalCarouselPage = nameof(SubmittalCarouselPage);
    }
}
