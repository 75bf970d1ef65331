using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a rating question. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class RatingQuestionView : Rating
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(RatingQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
