/*
 * One ordered dish line in a POS order, carrying its flags and prices plus the related dish, spec,
 * memo, log and suit objects. The constructor gives each line a sequential GUID, empty memo and
 * log lists and default flags. The derived properties then compute amounts from stored fields.
 * NumPriceAdd combines memo surcharges, the suit surcharge and the allowance, and SumAmount and
 * TotalAmount apply IntDiscount as a percentage to net quantity times NumPrice plus that add-on.
 * CalcuateDiscount returns the amount the discount removes and stores the dish part in
 * DiscountAmt. Several computed properties have empty setters, so any value assigned to them, e.g.
 * by a mapper or serializer, is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class ProceedDishModel
    {
        #region 菜品明细实体属性
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long IntFlowID { get; set; }

        /// <summary>
        /// 加工单号
        /// </summary>
        public virtual string Proceedno { get; set; }

        /// <summary>
        /// 台号
        /// </summary>
        public virtual string ChTableno { get; set; }

        /// <summary>
        /// 菜品ID
        /// </summary>
        public virtual int IntId { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string ChDishno { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public virtual string ChDishName 
        { 
            get 
            {
                // The name always comes from Dish; without a Dish it is empty, and the empty
                // setter discards any assigned name.
                if (Dish != null)
                {
                    return Dish.VchDishname;
                }
                return "";
            }
            set { }
        }


        /// <summary>
        /// 规格
        /// </summary>
        public virtual string VchSpec { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public virtual decimal NumNum { get; set; }

        /// <summary>
        /// 退菜数量
        /// </summary>
        public virtual decimal NumBack { get; set; }

        /// <summary>
        /// 价钱
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal NumMPrice { get; set; }

        /// <summary>
        /// 单价（带规格的计算出来的实际价格）
        /// </summary>
        public virtual decimal NumPriceOrg { get; set; }

        /// <summary>
        /// 加做金额
        /// </summary>
        public virtual decimal NumPriceAdd 
        {
            // Sum over memos of net quantity × per-unit surcharge, plus NumPriceAddSuit, minus
            // NumAllowance; e.g. memos 2×3.00 and 1×1.00 with suit 5 and allowance 2 give 6 + 1 +
            // 5 − 2 = 10. Memo must be non-null here because Sum throws on a null source.
            get { return this.Memo.Sum(m => (m.NumNum - m.NumBack) * m.NumPriceAdd) + this.NumPriceAddSuit - this.NumAllowance; }
            set { } 
        }


        /// <summary>
        /// 折扣1-100
        /// </summary>
        public virtual int IntDiscount { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string VchMemberno { get; set; }

        /// <summary>
        /// 叫起标志
        /// </summary>
        public virtual string ChConsult { get; set; }

        /// <summary>
        /// 套菜标志
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        /// <summary>
        /// 套菜号
        /// </summary>
        public virtual string ChSuitno { get; set; }

        /// <summary>
        /// 特价标志
        /// </summary>
        public virtual string ChSpecialflag { get; set; }

        /// <summary>
        /// 优惠项目
        /// </summary>
        public virtual string ChFaviurable { get; set; }

        /// <summary>
        /// 赠送标志
        /// </summary>
        public virtual string ChPresentflag { get; set; }

        /// <summary>
        /// 房费挂帐标志
        /// </summary>
        public virtual string ChHungflag { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 日期时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        /// <summary>
        /// 计算机名
        /// </summary>
        public virtual string VchComputer { get; set; }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public virtual string ChPayno { get; set; }

        /// <summary>
        /// 厨房单号
        /// </summary>
        public virtual string WirlessNo { get; set; }

        /// <summary>
        /// 特殊说明
        /// </summary>
        public virtual string VchOrspe { get; set; }

        /// <summary>
        /// 挂起单号
        /// </summary>
        public virtual string ChOrdishno { get; set; }

        /// <summary>
        /// 是否已保存
        /// </summary>
        public virtual string ChSaveflag { get; set; }

        /// <summary>
        /// 是否已结账
        /// </summary>
        public virtual string ChAlreadypay { get; set; }

        /// <summary>
        /// 父流水号
        /// </summary>
        public virtual int? ParentFlowid { get; set; }

        /// <summary>
        /// 是否对应的更新原纪录
        /// </summary>
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 套菜明细项目
        /// </summary>
        public virtual int? IntSuititem { get; set; }

        /// <summary>
        /// 套菜加价
        /// </summary>
        public virtual decimal NumPriceAddSuit { get; set; }

        /// <summary>
        /// 点菜分单标志
        /// </summary>
        public virtual string ChDishflag { get; set; }

        /// <summary>
        /// 已结账厨房分单标识
        /// </summary>
        public virtual string VchTablePrint { get; set; }

        /// <summary>
        /// 是否已交接
        /// </summary>
        public virtual string ChHand { get; set; }

        /// <summary>
        /// 处于什么状态，优惠要用到
        /// </summary>
        public virtual string ChOrderstate { get; set; }

        /// <summary>
        /// 点菜时间
        /// </summary>
        public virtual DateTime? DtOrderdate { get; set; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public virtual string VchChktext { get; set; }

        /// <summary>
        /// 明细折扣金额
        /// </summary>
        public virtual decimal NumAmount { get; set; }

        /// <summary>
        /// 菜品特价标识（营销活动中的）
        /// </summary>
        public virtual string ChSpecialflagM { get; set; }

        /// <summary>
        /// 是否是多倍积分菜品
        /// </summary>
        public virtual string ChMcountflag { get; set; }

        /// <summary>
        /// 多倍积分菜品的倍数
        /// </summary>
        public virtual decimal NumMcount { get; set; }

        /// <summary>
        /// 满减标识
        /// </summary>
        public virtual string ChAllowanceflag { get; set; }

        ///<summary>
        ///满减单号
        ///</summary>
        public virtual string ChAllowanceno { get; set; }

        ///<summary>
        ///满减额度
        ///</summary>
        public virtual decimal NumAllowance { get; set; }

        /// <summary>
        /// 原菜品的id（如果有转菜该值有变化）
        /// </summary>
        public virtual int IntOldid { get; set; }

        /// <summary>
        /// 变价后的价格
        /// </summary>
        public virtual decimal NumChangamt { get; set; }

        /// <summary>
        /// 变价后的价格计算操作单价
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }

        /// <summary>
        /// 临时报表标志
        /// </summary>
        public virtual string ChPageflag { get; set; }



        /// <summary>
        /// 设备才编号
        /// </summary>
        public virtual string PosNo { get; set; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public virtual string vch_reason { get; set; }


        /// <summary>
        /// Set once per instance by the constructor; the public setter lets a loader replace it.
        /// </summary>
        public virtual Guid UUID { get; set; }

        public ProceedDishModel()
        {
            // Each new line gets its own identifier by passing a fresh GUID through
            // SequentialGUID.
            this.UUID = EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid());
            // Empty lists let NumPriceAdd and the amount getters run before any memo is added.
            this.Memo = new List<ProceedDishMemoModel>();
            this.Logs = new List<ProceedDishLogModel>();

            //初始化基础字段
            this.ChDishflag = "N";
            this.ChOrderstate = "1";
            this.ChSpecialflag = "N";
            this.ChSpecialflagM = "N";
            this.ChMcountflag = "N";
            this.NumMcount = decimal.Zero;
            this.ChAllowanceflag = "N";
            this.NumChangamt = decimal.Zero;
            // 100 means no discount. The amount getters multiply by IntDiscount × 0.01, which is
            // then 1, and CalcuateDiscount multiplies by (100 − IntDiscount) × 0.01, which is then
            // 0.
            this.IntDiscount = 100;
            this.ChAlreadypay = "N";
            this.ChSaveflag = "0";
            this.ChConsult = "0";
            this.NumPriceAdd = decimal.Zero;
            this.ChPresentflag = "N";
            this.NumMPrice = decimal.Zero;
            this.NumOrgChangePrice = decimal.Zero;
        }

        /// <summary>
        /// Returns the amount removed by IntDiscount: (net qty × NumPriceOrg + NumPriceAddSuit) ×
        /// (100 − IntDiscount)%, plus memo surcharges at the same rate. E.g. 2 net at 30.00, suit 0
        /// and discount 90 give 6.00, and memos worth 4.00 add 0.40, returning 6.40. It uses
        /// NumPriceOrg rather than NumPrice and leaves out NumAllowance.
        /// </summary>
        internal decimal CalcuateDiscount()
        {
            decimal memoPrice = decimal.Zero;

            // Overwrites DiscountAmt on every call with the dish part only; the memo part is
            // returned but not stored.
            this.DiscountAmt = ((NumNum - NumBack) * NumPriceOrg + NumPriceAddSuit) * (100 - this.IntDiscount) * (decimal) 0.01;

            // A null or empty Memo adds nothing, so this method does not throw where NumPriceAdd
            // would.
            if (this.Memo != null && this.Memo.Count > 0)
            {
                memoPrice = this.Memo.Sum(x => (x.NumNum - x.NumBack) * x.NumPriceAdd) * (100 - this.IntDiscount) * (decimal) 0.01;
            }

            return DiscountAmt + memoPrice;
        }


        /// <summary>
        /// Written by CalcuateDiscount; it holds the discount on the dish and suit surcharge,
        /// without memo surcharges.
        /// </summary>
        public decimal DiscountAmt { get; set; }

        #endregion

        #region 作为PosSql.Proceed_Dish_Inster的参数
        /// <summary>
        /// 菜品
        /// </summary>
        public DishModel Dish { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public DishSpecModel SelectedSpec { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public IList<ProceedDishMemoModel> Memo { get; set; }

        /// <summary>
        /// 日志
        /// </summary>
        public IList<ProceedDishLogModel> Logs { get; set; }

        /// <summary>
        /// 套菜主Id
        /// </summary>
        public int SuitMainId { get; set; }

        /// <summary>
        /// 套餐明细
        /// </summary>
        public IList<DishSuitSetModel> SuitDetails { get; set; }

        /// <summary>
        /// 包厢预点菜的标志位（"1"表示打包）
        /// </summary>
        public int PackMark { get; set; }
        #endregion

        public bool IfSuit
        {
            get
            {
                // Only an exact upper-case "Y" counts; null, "N" or "y" give false, and the setter
                // ignores values, as in the other If properties.
                return "Y".Equals(this.ChSuitflag);
            }
            set { }
        }

        public bool IfPresent
        {
            get
            {
                return "Y".Equals(this.ChPresentflag);
            }
            set { }
        }

        public bool IfSpecial
        {
            get
            {
                // True when either the ordinary special flag or the marketing special flag is "Y".
                return "Y".Equals(this.ChSpecialflag) || "Y".Equals(this.ChSpecialflagM);
            }
            set { }
        }

        public bool IfAllowance
        {
            get
            {
                return "Y".Equals(this.ChAllowanceflag);
            }
            set { }
        }

        /// <summary>
        /// A plain stored value, not worked out from NumMPrice or any flag.
        /// </summary>
        public bool IfMemberPrice { get; set; }

        public string RenbenorSpecFlag { get; set; }

        public string ProjectName { get; set; }

        public decimal NumOrgChangePrice { get; set; }

        public decimal SumAmount
        {
            // Discounted line amount = (net qty × NumPrice + NumPriceAdd) × IntDiscount%; e.g. 2
            // net at 30.00 with add-on 10 and discount 90 gives 63.00. Gifted lines still count
            // here, and the setter ignores values.
            get { return ((this.NumNum - this.NumBack) * this.NumPrice + this.NumPriceAdd) * this.IntDiscount * (decimal)0.01; }
            set { }
        }

        public decimal TotalAmount
        {
            get
            {
                // Same formula as SumAmount, except that a line whose ChPresentflag is exactly "Y"
                // counts as zero; null or any other flag is charged.
                if (this.ChPresentflag != "Y")
                    return ((this.NumNum - this.NumBack) * this.NumPrice + this.NumPriceAdd) * this.IntDiscount * (decimal)0.01;
                else
                    return decimal.Zero;
            }
        }

        public string TableName { get; set; }
    }
}
