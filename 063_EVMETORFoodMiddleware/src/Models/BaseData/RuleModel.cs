using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
   /// <summary>
   /// A numbering rule. Start, Value and Digit are strings, so callers must parse them before any
   /// arithmetic.
   /// </summary>
   public class RuleModel:BaseViewModel
    {
        /// <summary>
        /// 起始数字
        /// </summary>
        public virtual string Start { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// 规则位数
        /// </summary>
        public virtual string Digit { get; set; }

        /// <summary>
        /// 卡前缀
        /// </summary>
        public virtual string PFGZ { get; set; }
    }
}
