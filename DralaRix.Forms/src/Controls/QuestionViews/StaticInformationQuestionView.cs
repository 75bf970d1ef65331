using DralaRix.Forms.ViewModels.Interfaces;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a static information question, which takes no answer. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class StaticInformationQuestionView : ContentView
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(StaticInformationQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
