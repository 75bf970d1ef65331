/*
 * Fixed string keys naming the issue module's views; each value matches its constant's name.
 */
namespace Field.Mobile.IssueModule.Services
{
    public struct IssueViews
    {
        /// <summary>
        /// These are const, so their values are compiled into any assembly that references them,
        /// and changing one needs those assemblies rebuilt.
        /// </summary>
        public const string IssueList = "IssueList";
        public const string IssueSplitView = "IssueSplitView";
        public const string IssueDetail = "IssueDetail";
        public const string CreateEditIssue = "CreateEditIssue";
        public const string WorkflowActionPage = "WorkflowActionPage";
        public const string UnsentIssues = "UnsentIssues";
        public const string IssueFilters = "IssueFilters";
        public const string IssueStateSelection = "IssueStateSelection";
        public const string IssueCarouselPage = "IssueCarouselPage";
    }
}
