using System;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则验证失败(规则的ThrowExceptionWhenFail为true时抛出)
    /// </summary>
    [Serializable]
    public class RuleValidationException : Exception
    {
        public RuleValidationException(string message)
            : base(message)
        {
        }
    }
}
