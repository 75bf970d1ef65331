using DralaRix.Forms.ViewModels.Interfaces;
using Xamarin.Forms;

namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a PDF question, whose PDF is its attachment. Question is what the shared FormQuestionTemplate frame shows around it.
    /// </summary>
    public class PDFQuestionView : ContentView
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(IFormQuestion), typeof(PDFQuestionView));

        public IFormQuestion Question
        {
            get => (IFormQuestion)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }
    }
}
