using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 交班统计表实休类
    /// </summary>
    [Serializable]
    public class HandoverModel
    {


        #region CLASS ORM属性

        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// 交班工号
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }

        /// <summary>
        /// 起始时间
        /// </summary>
        public virtual DateTime dtBegin
        {
            // dtBegin and dtEnd are non-nullable, so an unset shift boundary reads
            // DateTime.MinValue rather than null.
            get;
            set;
        }

        /// <summary>
        ///  截止时间
        /// </summary>
        public virtual DateTime dtEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 本班备用金
        /// </summary>
        public virtual decimal? Spare
        {
            // Spare, Money, Reserve and the Hand* totals are nullable. Summing them needs null
            // handling, because any null operand makes the result null.
            get;
            set;
        }

        /// <summary>
        ///  交班标志
        /// </summary>
        public virtual string Flag
        {
            get;
            set;
        }

        /// <summary>
        /// 接班工号
        /// </summary>
        public virtual string AcceptOperID
        {
            get;
            set;
        }

        /// <summary>
        ///  备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 现金收入
        /// </summary>
        public virtual decimal? Money
        {
            get;
            set;
        }

        /// <summary>
        ///  上传标志N-未上传 Y-已上传
        /// </summary>
        public virtual string Upflag
        {
            get;
            set;
        }

        /// <summary>
        /// 删除标志N-未删除 Y-已删除
        /// </summary>
        public virtual string Delflag
        {
            // String flag that stays null until set; only "N" and "Y" are documented.
            get;
            set;
        }

        /// <summary>
        /// 备用金
        /// </summary>
        public virtual decimal? Reserve
        {
            get;
            set;
        }

        /// <summary>
        /// 总额
        /// </summary>
        public virtual decimal? Handtotal
        {
            get;
            set;
        }

        /// <summary>
        /// 已审额
        /// </summary>
        public virtual decimal? Handalready
        {
            get;
            set;
        }

        /// <summary>
        /// 已审现金额
        /// </summary>
        public virtual decimal? Handmoney
        {
            get;
            set;
        }

        /// <summary>
        /// 前班差价
        /// </summary>
        public virtual decimal? Diffmoney
        {
            get;
            set;
        }

        /// <summary>
        /// 交班类型0：离店带款交班；1:开店放款交班
        /// </summary>
        public virtual string Type
        {
            // Compare as the strings "0" and "1", not as numbers.
            get;
            set;
        }
        /// <summary>
        /// Operator and AcceptOperator sit beside OperID and AcceptOperID, which hold the staff
        /// numbers.
        /// </summary>
        public virtual string Computer { get; set; }
        public virtual string Operator { get; set; }
        public virtual string AcceptOperator { get; set; }
        /// <summary>
        /// 保证唯一性，供移动端使用此字段
        /// </summary>
        public virtual Guid UUID { get; set; }
        #endregion
    }
}
