using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a pass/fail question; yes/no questions reuse it with their own labels. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class PassFailQuestionView : PassFail
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(PassFailQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
