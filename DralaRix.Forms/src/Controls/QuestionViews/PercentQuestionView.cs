namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a percent question; the dictionary's template sets its labels.
    /// </summary>
    public class PercentQuestionView : NumberQuestionView
    {
    }
}
