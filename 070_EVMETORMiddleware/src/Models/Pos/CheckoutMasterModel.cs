/*
 * Holds a checkout's header: bill identity, money totals split into a main group, a voucher (Dzq)
 * group and a free-order (MP) group, wipe-off and due amounts, member points and invoice flags.
 * Calcuate fills the three groups from an OrderMasterModel, each amount rounded to cents. It then
 * gets each group's wipe from CalcuateWipeZero, CalcuateWipeZeroDzq or CalcuateWipeZeroMP, and all
 * three hand their base amount to CalcuateBloot, which applies the cashier setting's rule. The due
 * amounts are computed last, so they depend on the wipe values set in the same call. Setting
 * MemberNo clears Promotion, and Details starts as an empty list that callers fill.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Vip.MemberHang;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using System.Linq;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Payment wf.checkout_master
    /// </summary>
    [Serializable]
    public class CheckoutMasterModel
    {
        /// <summary>
        /// 是否是抖音快单模式（无订单状态下取退款接口）
        /// </summary>
        public bool IsTikTokTableModeReturnOrder { get; set; }

        /// <summary>
        /// 抖音请求支付后的返回值 0000 支付成功 其他异常
        /// </summary>
        public string TikTokPayState { get; set; }

        public virtual string Payno { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Tableno { get; set; }
        /// <summary>
        /// Subtracted from the main wipe base in CalcuateWipeZero, and only when it is greater than
        /// zero.
        /// </summary>
        public virtual decimal TotalDishTicketAmt { get; set; }
        /// <summary>
        /// 服务费
        /// </summary>
        public virtual decimal ServiceAmt { get; set; }
        public virtual decimal Cost { get; set; }
        public virtual decimal CostDzq { get; set; }
        public virtual decimal CostMP { get; set; }
        public virtual decimal dzqAmount { get; set; }
        public virtual decimal NumIntend { get; set; }
        public virtual decimal Discount { get; set; }
        public virtual decimal DiscountDzq { get; set; }
        public virtual decimal DiscountMP { get; set; }
        public virtual decimal Present { get; set; }
        public virtual decimal PresentDzq { get; set; }
        public virtual decimal PresentMP { get; set; }
        public virtual decimal Allowance { get; set; }
        public virtual decimal AllowanceDzq { get; set; }
        public virtual decimal AllowanceMP { get; set; }
        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public virtual decimal PointAmount { get; set; }
        public virtual decimal PayDiscount { get; set; }
        /// <summary>
        /// 结账状态,P提取，A结算，C撤销
        /// </summary>
        public virtual string State { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime DtOperdate { get; set; }
        public virtual string Cancel { get; set; }
        public virtual DateTime? DtCancel { get; set; }
        public virtual string Computer { get; set; }

        #region 单据来源
        /// <summary>
        /// 单据来源
        /// </summary>
        public string VchOrigin
        {
            get
            {
                // A null, empty or whitespace Computer gives 其他.
                if (string.IsNullOrWhiteSpace(Computer))
                {
                    return "其他";
                }
                else
                {
                    string computer = "";
                    // The value is split only when the colon comes after the first character.
                    // "POS1:8080" gives "POS1", while ":8080" (colon at index 0) or a value with
                    // no colon is returned whole.
                    if (Computer.IndexOf(':') > 0)
                    {
                        computer = Computer.Substring(0, Computer.IndexOf(':'));
                    }
                    else
                    {
                        computer = Computer;
                    }
                    return computer;
                }
            }
        }
        #endregion

        public virtual decimal Gift { get; set; }
        public virtual decimal Invoice { get; set; }
        public virtual string Bustype { get; set; }
        public virtual string Giftflag { get; set; }
        public virtual string Upflag { get; set; }
        public virtual DateTime DtDate { get; set; }
        //会员卡
        public virtual string MemberNo
        {
            get
            {
                return memberNo;
            }
            set
            {
                memberNo = value;
                // Any assignment drops Promotion, even one that repeats the current member number.
                this.Promotion = null;//切换会员-会员促销原价也变成该会员的价格
            }
        }
        public virtual string secMemberNo { get; set; }

        public virtual string PosNo { get; set; }

        public virtual string Hq { get; set; }

        /// <summary>
        /// 未支付的单号
        /// </summary>
        public virtual string Unpayno { get; set; }

        /// <summary>
        /// 是否是口座易订单
        /// </summary>
        public virtual bool IsKZYOrder { get; set; }

        public string DiscountType { get; set; }

        /// <summary>
        /// 整单折扣
        /// </summary>
        public virtual decimal WMDiscount { get; set; }


        /// <summary>
        /// 口座雅的orderno记录
        /// </summary>
        public virtual string kzorderno { get; set; }

        /// <summary>
        /// 收银计时
        /// </summary>
        public virtual int CheckoutTime { get; set; }

        /// <summary>
        /// 口座易交易单号(KzTradeNo)    
        /// </summary>
        public virtual string KzTradeNo { get;  set; }

        /// <summary>
        /// 计算本单实收,并设置相关的计算值
        /// <date>2015-6-5 检验现金找赎</date>
        /// <date>2015-9-24 根据 应收=菜金-优惠-赠送-其它金额，入帐金额=应收 - 抹零 计算准确</date>
        /// </summary>
        /// <param name="order">订单对象</param>
        /// <param name="setting">找赎参数</param>
        public void Calcuate(OrderMasterModel order, SysSettingModel.CashierSettingModel setting)
        {
            #region 计算出单菜肴金额，优惠金额，赠送金额，折让金额，积分金额，付款折扣

            // Each order total is rounded to two decimals, with halves going away from zero,
            // before anything derived from it is computed. For example, 12.345 becomes 12.35 and
            // −12.345 becomes −12.35.
            this.Cost = Math.Round(order.CalcuateCostAmount(), 2, MidpointRounding.AwayFromZero); //菜肴金额
            this.Present = Math.Round(order.CalcuatePresentAmount(), 2, MidpointRounding.AwayFromZero);//赠送金额
            this.Discount = Math.Round(order.CalcuateDiscountAmount(), 2, MidpointRounding.AwayFromZero);//优惠金额
            this.Allowance = Math.Round(order.CalcuateAllowAnceAmount(), 2, MidpointRounding.AwayFromZero); //折让金额
            this.PointAmount = Math.Round(order.CalcuatePointsAmount(), 2, MidpointRounding.AwayFromZero); //积分金额

            // The three lists are replaced with new empty lists on every call. Entries added
            // before Calcuate are lost, and ChangeDishPoint reads 0 afterwards.
            this.ListCountDish = new List<MemberTypeCountDishModel>();
            this.ListPayHang = new List<PayHangModel>();
            this.ListPointDish = new List<PointDishModel>();

            #region 抹零计算


            // With a null setting, Wipe, WipeDzq and WipeMP are left untouched. They keep their
            // current values (0 on a new object), and the due amounts subtract those.
            if (setting != null)
            {
                // CalcuateWipeZero reads Cost, Present, Discount and Allowance, so it must run
                // after they are assigned above. The result is then forced to 0 when Cost −
                // Present − Discount is exactly 0. Allowance is not part of that test, so Cost 50,
                // Present 20 and Discount 30 give no wipe even when there is an allowance.
                this.Wipe = this.CalcuateWipeZero(setting);

                //菜肴金额-优惠金额=0或菜肴金额-赠送金额=0
                if (this.Cost - this.Present - this.Discount == 0)
                {
                    this.Wipe = 0.00M;
                }
            }
            #endregion

            // The voucher group is rounded the same way. Its wipe below is tested for zero before
            // it is computed rather than after, which leads to the same outcome as the main group.
            this.CostDzq = Math.Round(order.CalcuateCostAmountDzq(), 2, MidpointRounding.AwayFromZero); //菜肴金额
            this.PresentDzq = Math.Round(order.CalcuatePresentAmountDzq(), 2, MidpointRounding.AwayFromZero);//赠送金额
            this.DiscountDzq = Math.Round(order.CalcuateDiscountAmountDzq(), 2, MidpointRounding.AwayFromZero);//优惠金额
            this.AllowanceDzq = Math.Round(order.CalcuateAllowAnceAmountDzq(), 2, MidpointRounding.AwayFromZero); //折让金额

            #region 代金券抹零计算


            if (setting != null)
            {
                //菜肴代金券纯代金券金额-优惠代金券金额=0或菜肴代金券纯代金券金额-赠送代金券金额=0
                if (this.CostDzq - this.PresentDzq - this.DiscountDzq == 0)
                    this.WipeDzq = 0.00M;
                else
                    this.WipeDzq = this.CalcuateWipeZeroDzq(setting);
            }
            #endregion

            this.CostMP = Math.Round(order.CalcuateCostAmountMP(), 2, MidpointRounding.AwayFromZero); //菜肴金额
            this.PresentMP = Math.Round(order.CalcuatePresentAmountMP(), 2, MidpointRounding.AwayFromZero);//赠送金额
            this.DiscountMP = Math.Round(order.CalcuateDiscountAmountMP(), 2, MidpointRounding.AwayFromZero);//优惠金额
            this.AllowanceMP = Math.Round(order.CalcuateAllowAnceAmountMP(), 2, MidpointRounding.AwayFromZero); //折让金额

            #region 代金券抹零计算

            if (setting != null)
            {
                //菜肴代金券金额-优惠代金券金额=0或菜肴代金券金额-赠送代金券金额=0
                if (this.CostMP - this.PresentMP - this.DiscountMP == 0)
                    this.WipeMP = 0.00m;
                else
                    this.WipeMP = this.CalcuateWipeZeroMP(setting);
            }
            #endregion

            //应收
            this.Due = this.Cost - this.Present - this.Discount - this.Wipe - this.Allowance;
            // DueDzq and DueMP use the same formula as Due, each for its own group. A negative
            // wipe from the rounding or tail rules raises the due amount: Cost 123.47 with a wipe
            // of −0.03 gives 123.50.
            this.DueDzq = this.CostDzq - this.PresentDzq - this.DiscountDzq - this.WipeDzq - this.AllowanceDzq;
            this.DueMP = this.CostMP - this.PresentMP - this.DiscountMP - this.WipeMP - this.AllowanceMP;
            #endregion
        }

        /// <summary>
        /// 计算本单实收;payCode为调用方的结账来源代码("02"会员、"WP"、"ZU"...),计算中不用
        /// </summary>
        public void Calcuate(OrderMasterModel order, SysSettingModel.CashierSettingModel setting, string payCode)
        {
            this.Calcuate(order, setting);
        }

        /// <summary>
        /// 计算抹零（主单纯现金金额，计算抹零金额）
        /// </summary>
        /// <returns></returns>
        public decimal CalcuateWipeZero(SysSettingModel.CashierSettingModel setting, string payCode = "")
        {
            decimal CostAmount = this.Cost;
            decimal Discount = this.Discount;
            //2023-06-24  进行真抹零操作计算
            decimal mCostAmount = Cost - Present - Discount - Allowance;
            // The base is what remains to be paid before wiping. For example, Cost 130, Present
            // 10, Discount 5, Allowance 0 and TotalDishTicketAmt 15 give 100. The same figure is
            // passed as both arguments of CalcuateBloot.
            decimal duAmount = Cost - Present - Discount - Allowance;
            if (TotalDishTicketAmt > 0)
            {
                mCostAmount -= TotalDishTicketAmt;
                duAmount -= TotalDishTicketAmt;
            } 
            return this.CalcuateBloot(mCostAmount, duAmount, setting);
        }

        /// <summary>
        /// 计算抹零（主单代金券金额，计算抹零金额）
        /// </summary>
        /// <returns></returns>
        public decimal CalcuateWipeZeroDzq(SysSettingModel.CashierSettingModel setting)
        {
            decimal CostAmount = this.CostDzq;
            decimal Discount = this.DiscountDzq;
            // Same base as the main wipe, but for the voucher group and with no ticket amount
            // deducted.
            decimal CostAmount1 = this.CostDzq - this.PresentDzq - this.DiscountDzq - this.AllowanceDzq;
            decimal duAmount = this.CostDzq - this.PresentDzq - this.DiscountDzq - this.AllowanceDzq;

            return this.CalcuateBloot(CostAmount1, duAmount, setting);
        }

        /// <summary>
        /// 计算抹零（主单免单券金额，计算抹零金额）
        /// </summary>
        /// <returns></returns>
        public decimal CalcuateWipeZeroMP(SysSettingModel.CashierSettingModel setting)
        {
            decimal CostAmount = this.CostMP;
            decimal Discount = this.DiscountMP;
            // Free-order group base, built the same way as the voucher one.
            decimal CostAmount1 = this.CostMP - this.PresentMP - this.DiscountMP - this.AllowanceMP;
            decimal duAmount = this.CostMP - this.PresentMP - this.DiscountMP - this.AllowanceMP;

            return this.CalcuateBloot(CostAmount1, duAmount, setting);
        }

        /// <summary>
        /// Returns the amount to wipe off, computed from costAmount for the truncating and rounding
        /// rules and compared against duAmount in the ten-unit and tail rules; every caller passes
        /// the same value for both. The setting must not be null, because setting.MlType is read
        /// first. MlType picks the rule family, and MlSet, FourHomesFive or Fracion picks the
        /// precision. Any other combination falls through to 0. A positive result lowers the due
        /// amount and a negative one raises it.
        /// </summary>
        public decimal CalcuateBloot(decimal costAmount, decimal duAmount, SysSettingModel.CashierSettingModel setting)
        {
            decimal CostAmount = costAmount;
            decimal DuAmount = duAmount;

            //抹零设置
            //1抹零长度0零头不抹;1留1位后面抹零2留0位后面抹零3做10个数抹零(抹零种类)
            if (setting.MlType == 0)
            {
                // Truncating family. MlSet 1 wipes everything past one decimal, so 123.47 keeps
                // 123.4 and wipes 0.07. MlSet 2 keeps whole units, so the same amount wipes 0.47.
                if (setting.MlSet == 0)
                {
                    return 0.00M;
                }

                //1留1位后面抹零
                if (setting.MlSet == 1)
                {
                    decimal wipeMoney = CostAmount - CostAmount.TruncateDec(1);
                    return wipeMoney;
                }

                //2留0位后面抹零
                if (setting.MlSet == 2)
                {
                    //只保留整数
                    decimal wipeMoney = CostAmount - CostAmount.TruncateDec(0);
                    return wipeMoney;
                }

                //抹0数
                if (setting.MlSet == 3)
                {
                    // The units digit and the fraction are both wiped: 123.47 / 10 = 12.347, cut
                    // to 12, and 123.47 − 120 = 3.47.
                    CostAmount = CostAmount / 10;
                    CostAmount = CostAmount.TruncateDec(0);
                    CostAmount = (DuAmount - CostAmount * 10);
                    return CostAmount;
                }
            }

            //四舍五入法
            if (setting.MlType == 1)
            {
                //0零头不抹
                if (setting.FourHomesFive == 0)
                {
                    return 0.00M;
                }

                //1留1位后面抹零
                if (setting.FourHomesFive == 1)
                {
                    // Rounding family. 123.47 rounds to 123.5, giving a wipe of −0.03, so the
                    // guest pays more; 123.43 gives a wipe of 0.03.
                    decimal wipeMoney = (CostAmount - Math.Round(CostAmount, 1, MidpointRounding.AwayFromZero));
                    return wipeMoney;
                }

                //2留0位后面抹零
                if (setting.FourHomesFive == 2)
                {
                    //四舍五入保留小数点后0位
                    decimal wipeMoney = (CostAmount - Math.Round(CostAmount, 0, MidpointRounding.AwayFromZero));
                    // 123.47 rounds to 123 for a wipe of 0.47, while 123.50 rounds away from zero
                    // to 124 for a wipe of −0.50.
                    return wipeMoney;
                }

                //抹0数
                if (setting.FourHomesFive == 3)
                {
                    //除以10
                    CostAmount = CostAmount / 10;
                    // Rounds to the nearest ten, with halves going up: 125 → 12.5 → 13, a wipe of
                    // −5; 123.47 → 12.347 → 12, a wipe of 3.47.
                    CostAmount = Math.Round(CostAmount, 0, MidpointRounding.AwayFromZero);
                    CostAmount = (DuAmount - CostAmount * 10);

                    return CostAmount;
                }
            }

            //尾数值处理
            if (setting.MlType == 2)
            {
                //1不抹零
                if (setting.Fracion == 0)
                {
                    return 0.00M;
                }

                //2抹一角
                if (setting.Fracion == 1)
                {
                    // Tail family, one decimal. Any remainder below a tenth carries up to the next
                    // tenth, so 123.47 becomes 123.5 and the wipe is −0.03, while 123.40 stays as
                    // it is and wipes 0.
                    CostAmount = ((CostAmount.TruncateDec(1) + ((CostAmount * 10M - Math.Truncate(CostAmount * 10M)) > 0.0M ? 0.1M : 0.0M)));
                    decimal wipeMoney = (DuAmount - CostAmount);
                    return wipeMoney;
                }

                //3抹一块
                if (setting.Fracion == 2)
                {
                    // Any fraction carries to the next yuan: 123.05 gives 124 and a wipe of
                    // −0.95; 123.15 gives 124 and a wipe of −0.85.
                    CostAmount = ((CostAmount.TruncateDec(0) + ((CostAmount - Math.Truncate(CostAmount)) > 0.0M ? 1M : 0.0M)));
                    decimal wipeMoney = (DuAmount - CostAmount);
                    return wipeMoney;
                }

                //4抹十块
                if (setting.Fracion == 3)
                {
                    // Any fraction of Cost/10 carries to the next ten: 123 → 12.3 → 130, a wipe
                    // of −7; 120.9 → 12.09 → 130, a wipe of −9.1.
                    CostAmount = (((CostAmount / 10).TruncateDec(0)) * 10 + (((CostAmount / 10) - Math.Truncate(CostAmount / 10)) > 0 ? 10 : 0));
                    decimal wipeMoney = (DuAmount - CostAmount);
                    return wipeMoney;
                }
            }
            // Reached for an unknown MlType, or when the family's sub-setting holds a value
            // outside 0 to 3.
            return 0.00M;
        }

        /// <summary>
        /// 本单明细，以便插入WF.CHECKOUT_DETAIL
        /// </summary>
        public IList<CheckoutDetailModel> Details { get; set; }
        public IList<MemberSaleTicketSetModel> SaleTicket { get; set; }

        /// <summary>
        /// Backing field for MemberNo. It is public, and writing it directly skips the Promotion
        /// reset done by the property.
        /// </summary>
        public string memberNo = null;

        public CheckoutMasterModel()
        {
            // Only Details and SingleIntegral are set here. The three member lists stay null until
            // Calcuate runs, and ChangeDishPoint allows for that.
            this.Details = new List<CheckoutDetailModel>();
            SingleIntegral = 0.00M;
        }

        /// <summary>
        /// 平台优惠（总）优惠优势部分
        /// </summary>
        public PromotionModel Promotion { get; set; }


        /// <summary>
        /// 应收金额
        /// </summary>
        public virtual decimal Due { get; set; }

        /// <summary>
        /// 代金券应收金额
        /// </summary>
        public virtual decimal DueDzq { get; set; }

        /// <summary>
        /// 免单券应收金额
        /// </summary>
        public virtual decimal DueMP { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public virtual decimal Wipe { get; set; }

        /// <summary>
        /// 代金券抹零金额
        /// </summary>
        public virtual decimal WipeDzq { get; set; }

        /// <summary>
        /// 免单券抹零金额
        /// </summary>
        public virtual decimal WipeMP { get; set; }

        /// <summary>
        /// 会员model
        /// </summary>
        public VipMemberModel VipMember { get; set; }

        /// <summary>
        ///  兑换记录
        /// </summary>
        public List<PointDishModel> ListPointDish { get; set; }

        /// <summary>
        ///  搭配记录
        /// </summary>
        public List<PayHangModel> ListPayHang { get; set; }

        /// <summary>
        ///  再次消费记录
        /// </summary>
        public List<MemberTypeCountDishModel> ListCountDish { get; set; }

        /// <summary>
        /// 本次是积分消费积分
        /// </summary>

        public decimal ConsumeScore { get; set; }
        /// <summary>
        /// 本次消费刷卡积分
        /// </summary>

        public decimal ConsumeTicks { get; set; }

        /// <summary>
        ///  本次存入积分（总点值增加）
        /// </summary>
        public decimal TotalPoint { get; set; }

        /// <summary>
        /// 本单累计会员积分
        /// </summary>
        public decimal AccumulatingPoint
        {
            get
            {
                // Example: TotalPoint 50 with exchanged dishes worth 10 and 5 points gives 65.
                return this.TotalPoint + this.ChangeDishPoint;
            }
        }


        /// <summary>
        /// 单条菜价格
        /// </summary>
        public decimal SingleIntegral { get; set; }

        /// <summary>
        /// 是否强制退出结账
        /// </summary>
        public bool IsExitChcekout { get; set; }

        /// <summary>
        /// 打印发票时的保存路径
        /// </summary>
        public string InvoicePath { get; set; }

        /// <summary>
        /// 发票是否打印
        /// </summary>
        public bool IsPrintInvoice { get; set; }

        /// <summary>
        /// 发票描述
        /// </summary>
        public string InvoiceDescription { get; set; }

        /// <summary>
        /// 本单兑换的菜品的点值
        /// </summary>
        public decimal ChangeDishPoint
        {
            get
            {
                decimal decPoint = 0;
                // A null or empty list gives 0; otherwise the dishes' TotalPoint values are summed
                // again on each read.
                if (this.ListPointDish != null && this.ListPointDish.Count > 0)
                {
                    this.ListPointDish.ForEach(x => { decPoint += x.TotalPoint; });
                }
                return decPoint;
            }
        }

        /// <summary>
        /// 评价单号
        /// </summary>
        public string GetFoodNo { get; set; }

        /// <summary>
        /// 反结账理由
        /// </summary>
        public virtual string Reason { get; set; }

        public virtual string WX_sub_openid { get; set; }

        /// <summary>
        /// 商圈会员卡号
        /// </summary>
        public string SxId { get; set; }

        /// <summary>
        /// 门店云系统ID
        /// </summary>
        public string PlazaBranchNo { get; set; }

        /// <summary>会员价标志(Y按会员价)</summary>
        public string ChVipFalg { get; set; }
        /// <summary>会员价计算后的金额</summary>
        public string Code_Dwzk_PRICE1 { get; set; }
        /// <summary>餐费</summary>
        public decimal NumRepast { get; set; }
        public string XList_Code { get; set; }
    }

    public static class CheckoutMasterExtends
    {
        /// <summary>
        /// Counts the payment lines whose FlagIsManE is false. A null list gives 0, and three lines
        /// with one of them flagged give 2.
        /// </summary>
        public static int DetailCountWithOutManJian(this IList<CheckoutDetailModel> details)
        {
            if (details == null) return 0;

            return details.Count(a => !a.FlagIsManE);
        }
    }
}
