using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a signature question. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class SignaturePadQuestionView : Views.Controls.SignaturePad
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(SignaturePadQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
