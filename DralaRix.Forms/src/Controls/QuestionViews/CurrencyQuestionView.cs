namespace DralaRix.Forms.Controls.QuestionViews
{
    /// <summary>
    /// The input of a currency question; the dictionary's template sets its labels.
    /// </summary>
    public class CurrencyQuestionView : NumberQuestionView
    {
    }
}
