using Field.DTOs.Forms.Values;
using DralaRix.Forms.ViewModels.Questions;
using Field.Mobile.Common.Views.Controls.Forms;
using Xunit;

namespace Field.Tests
{
    [Collection(nameof(HostPlatformCollection))]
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

        [Fact]
        public void ANumberAnswerWithAFractionKeepsItsValue()
        {
            TestApp.Start();
            var number = new Number { Value = 3.5 };

            Assert.Equal(3.5, number.Value);
        }
    }
}
