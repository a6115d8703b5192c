using EVMETOR.Core.BusinessRules;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class BusinessRuleTests
    {
        [Fact]
        public void RequiredRuleRejectsBlankText()
        {
            var rule = new RequiredRule();
            rule.CheckRule("  ");
            Assert.False(rule.IsValid);
            rule.CheckRule(0);
            Assert.True(rule.IsValid);
        }

        [Fact]
        public void BetweenRuleExcludesBothBoundsAndConvertsText()
        {
            var rule = new BetweenRule<int> { Min = 1, Max = 10 };
            rule.CheckRule("5");
            Assert.True(rule.IsValid);
            rule.CheckRule(10);
            Assert.False(rule.IsValid);
            rule.CheckRule(1);
            Assert.False(rule.IsValid);
        }

        [Fact]
        public void StringLengthRuleMeasuresTextAndLetsNullPass()
        {
            var rule = new StringLengthRule { MaxLength = 4, ThrowExceptionWhenFail = true };
            rule.CheckRule(null);
            Assert.True(rule.IsValid);
            var ex = Assert.Throws<RuleValidationException>(() => { rule.ErrorMessage = "too long"; rule.CheckRule(12345); });
            Assert.Equal("too long", ex.Message);
        }

        [Fact]
        public void CustomCheckRuleUsesItsValidation()
        {
            var rule = new CustomCheckRule(r => r.PropertyName == "Name") { PropertyName = "Other" };
            rule.CheckRule("x");
            Assert.False(rule.IsValid);
        }
    }
}
