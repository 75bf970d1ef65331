/*
 * Maps each question object to the data template that renders it. The templates are set from
 * outside as properties, and OnSelectTemplate tests the item's runtime type against each question
 * class in turn, returning the matching property's value.
 */
using DralaRix.Forms.ViewModels.Questions;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// Picks the template of a question by its kind. A kind without a template of its own shows
    /// as static information: its title and help text only.
    /// </summary>
    public class FormQuestionTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Values are returned exactly as set; the selector adds no fallback of its own except for
        /// types it does not list.
        /// </summary>
        public DataTemplate DropdownDataTemplate { get; set; }
        public DataTemplate InitialsDataTemplate { get; set; }
        public DataTemplate MultilineTextDataTemplate { get; set; }
        public DataTemplate SingleLineTextDataTemplate { get; set; }
        public DataTemplate NumberDataTemplate { get; set; }
        public DataTemplate PercentDataTemplate { get; set; }
        public DataTemplate CurrencyDataTemplate { get; set; }
        public DataTemplate PassFailDataTemplate { get; set; }
        public DataTemplate YesNoDataTemplate { get; set; }
        public DataTemplate YesNoNADataTemplate { get; set; }
        public DataTemplate RatingDataTemplate { get; set; }
        public DataTemplate CheckboxListDataTemplate { get; set; }
        public DataTemplate RadioButtonDataTemplate { get; set; }
        public DataTemplate SignaturePadDataTemplate { get; set; }
        public DataTemplate DateDataTemplate { get; set; }
        public DataTemplate TimeDataTemplate { get; set; }
        public DataTemplate CheckboxDataTemplate { get; set; }
        public DataTemplate PDFDataTemplate { get; set; }
        public DataTemplate StaticInformationTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Type patterns are tried from top to bottom and the first match wins. If one listed
            // question class derives from another, it must stay above its base, or it would get
            // the base class's template. Keep that in mind before reordering the cases or adding a
            // new one.
            switch (item)
            {
                case DropdownQuestion _: return DropdownDataTemplate;
                case RadioButtonQuestion _: return RadioButtonDataTemplate;
                case CheckboxListQuestion _: return CheckboxListDataTemplate;
                case InitialsQuestion _: return InitialsDataTemplate;
                case MultilineTextQuestion _: return MultilineTextDataTemplate;
                case TextQuestion _: return SingleLineTextDataTemplate;
                case NumberQuestion _: return NumberDataTemplate;
                case PercentQuestion _: return PercentDataTemplate;
                case CurrencyQuestion _: return CurrencyDataTemplate;
                case PassFailQuestion _: return PassFailDataTemplate;
                case YesNoQuestion _: return YesNoDataTemplate;
                case YesNoNAQuestion _: return YesNoNADataTemplate;
                case RatingQuestion _: return RatingDataTemplate;
                case SignaturePadQuestion _: return SignaturePadDataTemplate;
                case DateQuestion _: return DateDataTemplate;
                case TimeQuestion _: return TimeDataTemplate;
                case CheckboxQuestion _: return CheckboxDataTemplate;
                case PDFQuestion _: return PDFDataTemplate;
                // Null lands here as well as any unlisted type, because a type pattern never
                // matches null.
                default: return StaticInformationTemplate;
            }
        }
    }
}
