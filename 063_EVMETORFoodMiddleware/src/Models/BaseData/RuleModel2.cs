using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
   /// <summary>
   /// Holds two numbering rules side by side. The M-suffixed set mirrors the first set field for
   /// field.
   /// </summary>
   public class RuleModel2:BaseViewModel
    {
        #region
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
        #endregion
        #region M
        /// <summary>
        /// 起始数字
        /// </summary>
        public virtual string StartM { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public virtual string ValueM { get; set; }

        /// <summary>
        /// 规则位数
        /// </summary>
        public virtual string DigitM { get; set; }

        /// <summary>
        /// 卡前缀
        /// </summary>
        public virtual string PFGZM { get; set; }

        #endregion
    }
}
