using Field.DTOs.Forms.Values;
using DralaRix.Forms.ViewModels.Questions;
using Xunit;

namespace Field.Tests
{
    public class FormsTests
    {
        [Fact]
        public void RequiredQuestionNeedsAnAnswer()
        {
            var question = new TextQuestion { IsRequired = true };
            Assert.False(question.HasRequiredFields());

            question.Value = "Checked";
            Assert.True(question.HasRequiredFields());
        }

        [Fact]
        public void PassFailAnswerOfNoneCountsAsUnanswered()
        {
            var question = new PassFailQuestion { IsRequired = true, Value = (int)PassFailTypeEnumDto.None };
            Assert.False(question.HasRequiredFields());

            question.Value = (int)PassFailTypeEnumDto.Fail;
            Assert.True(question.HasRequiredFields());
        }
    }
}
