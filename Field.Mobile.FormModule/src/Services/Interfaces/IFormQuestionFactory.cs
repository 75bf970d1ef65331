using Field.Models;
using DralaRix.Forms.ViewModels.Interfaces;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    public interface IFormQuestionFactory
    {
        /// <summary>
        /// A question of the element's kind holding its saved answer.
        /// </summary>
        IFormQuestion CreateFormQuestion(FormElement formElement);
    }
}
