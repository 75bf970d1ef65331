namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a yes/no question, with or without N/A; the dictionary's template sets its labels.
    /// </summary>
    public class YesNoQuestionView : PassFailQuestionView
    {
    }
}
