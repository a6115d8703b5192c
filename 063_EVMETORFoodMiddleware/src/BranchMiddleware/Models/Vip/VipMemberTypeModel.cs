using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
    /// 会员类型
	/// </summary>
	[Serializable]
	public class VipMemberTypeModel
	{
        /// <summary>
        /// Defaults set here apply only to new instances; values read from storage replace them.
        /// </summary>
        public VipMemberTypeModel()
        {
            //非储值卡免门店号
            FranchiseesNo = "00";

            //不是挂账类型的会员卡
            IsGZ = "0";
            // Zero is the same as the int default, so this line only makes the starting count
            // plain.
            PickupCardNum = 0;
        }

        /// <summary>
        /// 会员类型编号
        /// </summary>
		public virtual string Typeno{ get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>

		public virtual string Typename{ get; set; }

        /// <summary>
        /// 会员性质
        /// </summary>

		public virtual string Attribute{ get; set; }

        /// <summary>
        /// 是否优惠(1优惠 2不优惠)
        /// </summary>

		public virtual string Favourable{ get; set; }

        /// <summary>
        /// 价格类别(I商品价 II特价 III会员价 IV第四价格 R会员优惠价)
        /// </summary>

		public virtual string Pricekind{ get; set; }

        /// <summary>
        /// 会员折扣率
        /// </summary>

		public virtual int Discount{ get; set; }

        /// <summary>
        /// 天计消费计数
        /// </summary>

		public virtual System.Nullable<int> DayUsedNum{ get; set; }

        /// <summary>
        /// 行级优惠
        /// </summary>

		public virtual string Projectno{ get; set; }

        /// <summary>
        /// 计算标志(1会员金额2积分3餐券6会员金额积分7会员金额餐券8积分餐券9全部)
        /// </summary>

		public virtual string Ch_calc{ get; set; }

        /// <summary>
        /// 计算方式(1金额2次数)
        /// </summary>

		public virtual string CalcType{ get; set; }

        /// <summary>
        /// 计算单位(每金额x)
        /// </summary>

		public virtual System.Nullable<int> CalcUnit{ get; set; }

        /// <summary>
        /// 金额返现率(%)
        /// </summary>

		public virtual System.Nullable<int> BackcashRate{ get; set; }

        /// <summary>
        /// 开卡金
        /// </summary>

		public virtual System.Nullable<int> CardBaseamount{ get; set; }

        /// <summary>
        /// 本地区域标识(V中央 Y本地)
        /// </summary>

		public virtual string AreaFlag{ get; set; }

        /// <summary>
        /// DBL_BD 数据同步时间
        /// </summary>

		public virtual System.Nullable<System.DateTime> Lastupdatetime{ get; set; }

        /// <summary>
        /// 升级时，升级所需积分
        /// </summary>

		public virtual System.Nullable<decimal> LevelPoint{ get; set; }

        /// <summary>
        /// 计算积分所需最低消费
        /// </summary>

		public virtual System.Nullable<decimal> PointMinAmt{ get; set; }

        /// <summary>
        /// 积分每兑换1元所需要的积分数
        /// </summary>

		public virtual System.Nullable<decimal> PointExchange{ get; set; }

        /// <summary>
        /// 默认储值金额
        /// </summary>

		public virtual System.Nullable<decimal> Defamt{ get; set; }

        /// <summary>
        /// 兑换积分
        /// </summary>
		public virtual System.Nullable<decimal> PointChange{ get; set; }

        /// <summary>
        /// 行级优惠打折次数（对应会员类型设置 ）
        /// </summary>

		public virtual System.Nullable<int> Int_calc{ get; set; }

        /// <summary>
        /// 会员优惠
        /// </summary>

		public virtual string FavourableSn{ get; set; }

        /// <summary>
        /// 价格
        /// </summary>

		public virtual string PricekindSn{ get; set; }

        /// <summary>
        /// 折扣
        /// </summary>

		public virtual System.Nullable<int> DiscountSn{ get; set; }

        /// <summary>
        /// 行级优惠
        /// </summary>

		public virtual string ProjectnoSn{ get; set; }

        /// <summary>
        /// 中央或本地
        /// </summary>

		public virtual string Area{ get; set; }

        /// <summary>
        /// 门店范围1
        /// </summary>

		public virtual string BranchNO_0{ get; set; }

        /// <summary>
        /// 门店范围2
        /// </summary>

		public virtual string BranchNO_1{ get; set; }

        /// <summary>
        /// 是否允许礼物赠送(1允许 0不允许)
        /// </summary>

		public virtual string CountPresent{ get; set; }

        /// <summary>
        /// 是否允许积分兑换(1允许 0不允许)
        /// </summary>

		public virtual string CountPointchange{ get; set; }

        /// <summary>
        /// 是否允许优惠(1允许 0不允许)
        /// </summary>

		public virtual string CountPriceoff{ get; set; }

        /// <summary>
        /// 是否允许双倍积分(1允许 0不允许)
        /// </summary>

		public virtual string CountDouble{ get; set; }

        /// <summary>
        /// 是否允许特殊服务(1允许 0不允许)
        /// </summary>

		public virtual string CountSpecial{ get; set; }

        /// <summary>
        /// 是否允许津贴与生日(1允许 0不允许)
        /// </summary>

		public virtual string CountAllowance{ get; set; }

        /// <summary>
        /// 是否允许优惠券(1允许 0不允许)
        /// </summary>

		public virtual string CountFaviurable{ get; set; }

        /// <summary>
        /// 加盟商编码
        /// </summary>

		public virtual string FranchiseesNo{ get; set; }

        /// <summary>
        /// 是否挂账会员
        /// </summary>

		public virtual string IsGZ{ get; set; }

        /// <summary>
        /// 会员卡押金是否可退
        // 1退回，0不退回
        /// </summary>
		public virtual string IsReturnCard{ get; set; }

        /// <summary>
        /// 是否退款
        /// 1退回，0不退回
        /// </summary>
		public virtual string IsBackMoney{ get; set; }

        /// <summary>
        /// 会计项管理使用 是否为会计会员类型历史交班数据
        /// </summary>
        public bool IsHistoryDataForPlazaHandover { get; set; }

        /// <summary>
        /// 作用于台位管理 会员类型编码-会员类型名称
        /// </summary>
        public string TypenameAndNo
        {
            // When the object holds historical handover data, the stored text is returned as is
            // and never rebuilt from the current name and number.
            get
            {
                if (IsHistoryDataForPlazaHandover)
                {
                    return this.TypenameAndNoForHistory;
                }
                else
                {
                    // Builds "name(number)", or just the name or just the number when only one is
                    // present. For example, Gold and 01 give "Gold(01)", and if only 01 is set the
                    // result is "01". Blank or whitespace-only parts are skipped, so if both are
                    // blank the result is an empty string.
                    var typenameAndNo = "";
                    if (!string.IsNullOrWhiteSpace(Typename))
                    {
                        typenameAndNo += Typename;
                    }

                    if (!string.IsNullOrWhiteSpace(Typeno))
                    {
                        if (string.IsNullOrWhiteSpace(typenameAndNo))
                        {
                            // The number goes in without brackets when there is no name ahead of
                            // it.
                            typenameAndNo += Typeno;
                        }
                        else
                        {
                            typenameAndNo += string.Format("({0})", Typeno);
                        }
                    }

                    return typenameAndNo;
                }
            }
        }

        /// <summary>
        /// 存储历史交班数据的TypenameAndNo
        /// </summary>
        public string TypenameAndNoForHistory { set; get; }

        /// <summary>
        /// 是否可用于广场消费
        /// </summary>
        public virtual bool IsPlazaUse { set; get; }

        /// <summary>
        /// 会员类型拥有的提成提货卡数量
        /// </summary>
        public virtual int PickupCardNum { set; get; }
        /// <summary>
        /// 退卡数量
        /// </summary>
        public virtual int PlazaCheckoutCardNum { get; set; }

        /// <summary>
        /// 会计项目消费金额
        /// </summary>
        public virtual decimal PlazaCostAmt
        {
            // For live data the cost is deposits minus refunds plus card deposits; for example 500
            // - 100 + 20 gives 420. For historical data the stored value is used instead.
            get { return this.IsHistoryDataForPlazaHandover ? this.PlazaCostAmtForHistory : (this.PlazaDepositAmt - this.PlazaRefundAmt + this.PlazaHandinYJ); }
        }

        /// <summary>
        /// 用于历史数据的会计项目消费金额
        /// </summary>
        public virtual decimal PlazaCostAmtForHistory { get; set; }

        /// <summary>
        /// 广场储值金额
        /// </summary>
        public virtual decimal PlazaDepositAmt { get; set; }

        /// <summary>
        /// 退卡金额
        /// </summary>
        public virtual decimal PlazaRefundAmt { get; set; }

        /// <summary>
        /// 卡押金
        /// </summary>
        public virtual decimal PlazaHandinYJ { get; set; }
	}
}
