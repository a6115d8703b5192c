using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 礼品卡扩展实体类
    /// </summary>
    [Serializable]
    public class GiftExtendModel
    {
        #region ORM属性
        /// <summary>
        /// 流水号Id
        /// </summary>
        public virtual long FlowID
        {
            get;
            set;
        }

        /// <summary>
        /// 支付流水号
        /// </summary>
        public virtual string Payno
        {
            get;
            set;
        }

        /// <summary>
        /// 礼品卡类型
        /// </summary>
        public virtual string Type
        {
            get;
            set;
        }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Base
        {
            // Base, Balance and Real are nullable, and arithmetic with any null gives null, so
            // handle null separately from 0.
            get;
            set;
        }

        /// <summary>
        /// 余额
        /// </summary>
        public virtual decimal? Balance
        {
            get;
            set;
        }


        /// <summary>
        /// 实际金额或修改前的金额
        /// </summary>
        public virtual decimal? Real
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员Id
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate
        {
            // Nullable, unlike the non-nullable dates in the ticket models.
            get;
            set;
        }

        /// <summary>
        /// 外卡备注信息 例如下单商家名称和交易金额
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标志N-未上传 Y-已上传
        /// </summary>
        public virtual string Upflag
        {
            // Null until set; only "N" and "Y" are documented.
            get;
            set;
        }
        #endregion
    }
}
