/*
 * Describes one member type and, for plaza handover, its card counts and deposit amounts. Two
 * read-only properties switch on IsHistoryDataForPlazaHandover. When it is true, they return the
 * stored history fields as they are. Otherwise TypenameAndNo is built from Typename and Typeno,
 * and PlazaCostAmt is computed from the three deposit amounts. Set the flag together with the
 * matching history fields, because the flag alone makes both properties return whatever those
 * fields hold.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipMemberTypeModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberTypeModel
    {
        /// <summary>
        /// These presets stay whenever a caller or mapper leaves the property unassigned, so
        /// FranchiseesNo, IsGZ and IsReturnCard are non-null on a fresh instance. Formatter-based
        /// deserialization of a [Serializable] type does not run constructors, so there only the
        /// serialized values apply.
        /// </summary>
        public VipMemberTypeModel()
        {
            FranchiseesNo = "00";
            IsGZ = "0";
            IsReturnCard = "Y";
            PickupCardNum = 0;
        }
        #region Model
        public virtual string Typeno { get; set; }
        public virtual string Typename { get; set; }
        public virtual string Attribute { get; set; }
        public virtual string Favourable { get; set; }
        public virtual string Pricekind { get; set; }
        /// <summary>
        /// Discount is a non-nullable int, so a missing value reads as 0.
        /// </summary>
        public virtual int Discount { get; set; }
        public virtual int? DayUsedNum { get; set; }
        public virtual string Projectno { get; set; }
        public virtual string Ch_calc { get; set; }
        public virtual string CalcType { get; set; }
        public virtual int? CalcUnit { get; set; }
        public virtual int? BackcashRate { get; set; }
        public virtual int? CardBaseamount { get; set; }
        public virtual string AreaFlag { get; set; }
        public virtual DateTime? Lastupdatetime { get; set; }

        public virtual decimal? LevelPoint { get; set; }
        public virtual decimal? PointMinAmt { get; set; }
        public virtual decimal? PointExchange { get; set; }
        public virtual decimal? Defamt { get; set; }
        public virtual decimal? PointChange { get; set; }
        public virtual int? Int_calc { get; set; }
        public virtual string FavourableSn { get; set; }
        public virtual string PricekindSn { get; set; }
        public virtual int? DiscountSn { get; set; }
        public virtual string ProjectnoSn { get; set; }
        public virtual string Area { get; set; }
        public virtual string BranchNO_0 { get; set; }
        public virtual string BranchNO_1 { get; set; }
        public virtual string CountPresent { get; set; }
        public virtual string CountPointchange { get; set; }
        public virtual string CountPriceoff { get; set; }
        public virtual string CountDouble { get; set; }
        public virtual string CountSpecial { get; set; }
        public virtual string CountAllowance { get; set; }
        public virtual string CountFaviurable { get; set; }
        public virtual string FranchiseesNo { get; set; }
        public virtual string IsGZ { get; set; }
        public virtual string IsReturnCard { get; set; }

        /// <summary>
        /// 是否是广场交接里使用的历史数据
        /// </summary>
        public bool IsHistoryDataForPlazaHandover { get; set; }

        /// <summary>
        /// 会员类型编号和名称
        /// </summary>
        public string TypenameAndNo
        {
            get
            {
                // In history mode, TypenameAndNoForHistory is returned unchanged, even when it is
                // null and even when Typename and Typeno are set.
                if(IsHistoryDataForPlazaHandover)
                {
                    return TypenameAndNoForHistory;
                }

                // Outside history mode the result is never null. With neither a name nor a number
                // set, it is the empty string.
                string str = "";
                // Whitespace-only values count as absent, so a name of "  " is skipped entirely.
                if(!string.IsNullOrWhiteSpace(Typename))
                {
                    str += Typename;
                }
                if (!string.IsNullOrWhiteSpace(Typeno))
                {
                    // Typeno is bracketed only when a name came first. For example, Typename
                    // "Gold" with Typeno "02" gives "Gold(02)", while a blank name with Typeno
                    // "02" gives just "02".
                    if(string.IsNullOrWhiteSpace(str))
                    {
                        str += Typeno;
                    }
                    else
                    {
                        str += $"({Typeno})";
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// 会员类型编号和名称（广场核销以前的历史盘点使用的类型名称编号）
        /// </summary>
        public string TypenameAndNoForHistory { get; set; }

        /// <summary>
        /// 是否广场正在使用
        /// </summary>
        public virtual bool IsPlazaUse { get; set; }

        /// <summary>
        /// 广场用卡数量
        /// </summary>
        public virtual int PickupCardNum { get; set; }
         /// <summary>
        /// 广场结卡数量
        /// </summary>
        public virtual int PlazaCheckoutCardNum { get; set; }
        /// <summary>
        /// 广场成本值
        /// </summary>
        public virtual decimal PlazaCostAmt
        {
            get
            {
                // History rows return the stored PlazaCostAmtForHistory instead of recomputing
                // from the three deposit amounts.
                if (IsHistoryDataForPlazaHandover)
                {
                    return PlazaCostAmtForHistory;
                }
                // The result is deposit minus refund plus hand-in. For example, deposit 500,
                // refund 120 and hand-in 30 give 410. Each term defaults to 0, so unset amounts
                // drop out of the sum.
                return PlazaDepositAmt - PlazaRefundAmt + PlazaHandinYJ;
            }
        }

        /// <summary>
        /// 广场成本值（广场核销以前的历史盘点使用的成本值）
        /// </summary>
        public virtual decimal PlazaCostAmtForHistory { get; set; }

        /// <summary>
        /// 广场押金
        /// </summary>
        public virtual decimal PlazaDepositAmt { get; set; }
        /// <summary>
        /// 退还押金
        /// </summary>
        public virtual decimal PlazaRefundAmt { get; set; }
        /// <summary>
        /// 上缴押金
        /// </summary>
        public virtual decimal PlazaHandinYJ { get; set; }

        #endregion Model



        /// <summary>
        /// 是否退款
        /// 1退回，0不退回
        /// </summary>
		public virtual string IsBackMoney{ get; set; }

        /// <summary>会员类别编码(即 Typeno)</summary>
        public virtual string VipCode => Typeno;
    }
}
