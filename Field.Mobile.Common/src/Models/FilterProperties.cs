using Field.Models.Enums;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A list filter chosen from a project metric chart: the metric, the bar's label and the due
    /// state of the bar.
    /// </summary>
    public class FilterProperties
    {
        public ProjectMetricType FilterType { get; set; }

        public string FilterName { get; set; }

        public DueDateState DueDateState { get; set; }
    }
}
