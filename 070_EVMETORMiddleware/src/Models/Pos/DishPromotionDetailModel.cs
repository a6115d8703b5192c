using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜品促销档实体类
    /// </summary>
    [Serializable]
    public class DishPromotionDetailModel
    {
        #region Constructors

        /// <summary>
        ///  空初始化
        /// </summary>
        public DishPromotionDetailModel()
        {
            // String members start empty rather than null, and ChSuitflag starts at "N". Num,
            // NumAmt, OrgPrice, SpecPrice and the dates keep their type defaults, 0 and
            // DateTime.MinValue.
            Sheetno = string.Empty;
            IntId = 0;
            Dishno = string.Empty;
            Spec = string.Empty;
            Memo = string.Empty;
            DishName = string.Empty;
            DishSpell = string.Empty;
            Sheetno = string.Empty;
            ChSuitflag = "N";
            Spec = string.Empty;
        }

        #endregion Constructors

        /// <summary>
        /// Gets or sets the value of the Sheetno
        ///  
        /// </summary>
        public virtual string Sheetno { get; set; }
        /// <summary>
        /// Gets or sets 流水号Id
        ///  
        /// </summary>
        public virtual int IntId { get; set; }
        /// <summary>
        /// Gets or sets 菜品编号
        ///  
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// Gets or sets 规格
        ///  
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// Gets or sets 数量
        ///  
        /// </summary>
        public virtual decimal Num { get; set; }

        /// <summary>
        /// Gets or sets 菜品名称
        ///  
        /// </summary>
        public virtual string DishName { get; set; }
        /// <summary>
        /// Gets or sets 菜品拼音简码
        ///  
        /// </summary>
        public virtual string DishSpell { get; set; }
        /// <summary>
        /// Gets or sets 备注
        ///  
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// Gets or sets 库存量
        /// 为了兼容旧的
        /// </summary>
        public virtual decimal NumAmt { get; set; }

        /// <summary>
        /// Gets or sets 开始日期
        ///  
        /// </summary>
        public virtual DateTime BeginDate { get; set; }
        /// <summary>
        /// Gets or sets 结束日期
        ///  
        /// </summary>
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// Gets or sets begintime
        ///  
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        /// <summary>
        /// Gets or sets endtime
        ///  
        /// </summary>
        public virtual DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets 当地时间
        ///  
        /// </summary>
        public virtual System.DateTime LocalDate
        {
            // Always the local date at the moment of reading, never a stored value, so two reads
            // either side of midnight differ. The setter discards what it is given: assigning is
            // allowed but has no effect.
            get { return DateTime.Now.Date; }
            set { }
        }


        /// <summary>
        /// Gets or sets 原价(servier使用字段)
        ///  
        /// </summary>
        public virtual decimal OrgPrice { get; set; }
        /// <summary>
        /// Gets or sets 特价标识
        ///  
        /// </summary>
        public virtual string ChSuitflag { get; set; }
        /// <summary>
        /// SpecPrice is the only member here that is not virtual, and the constructor gives it no
        /// starting value.
        /// </summary>
        public decimal SpecPrice { get; set; }

    }
}
