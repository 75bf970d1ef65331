using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a number question; percent and currency questions reuse it with their own sign. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class NumberQuestionView : Number
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(NumberQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
