using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A bill header (selrofen_u_master), the view of Entities.Pos.OrderMaster.
    /// </summary>
    [Serializable]
    public class OrderMasterModel
    {
        #region SelrofenResto.SelrofenPos
        public virtual String Billno { get; set; }
        public virtual String State { get; set; }
        public virtual String Workno { get; set; }
        public virtual String OperID { get; set; }
        /// <summary>
        /// Mapped as optional but typed as a non-nullable DateTime, so a row always carries some
        /// value here.
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        public virtual String Cancel { get; set; }
        /// <summary>
        /// Nullable because a bill that was never cancelled has no cancel time.
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        public virtual Int32 Hangbillno { get; set; }
        public virtual String Disproject { get; set; }
        /// <summary>
        /// 营业时段(同 OrderTempMasterModel.sx_id)
        /// </summary>
        public virtual string sx_id { get; set; }
        public virtual String MainTableno { get; set; }
        public virtual String Busmode { get; set; }
        public virtual String Bustype { get; set; }
        public virtual String Upflag { get; set; }
        public virtual Int32 FlowNo { get; set; }
        public virtual String Business { get; set; }
        public virtual String ChBillnoOnLine { get; set; }
        public virtual String DiscountMemo { get; set; }
        #endregion

        #region 临时成员

        /// <summary>
        /// 账单的台位(每台含点菜明细OrderDishes)
        /// </summary>
        public IList<OrderTableModel> Tables { get; set; } = new List<OrderTableModel>();

        /// <summary>
        /// 外卖发票抬头(打印结账小票用)
        /// </summary>
        public TakeAwayInvoiceModel TakeAwayInvoice { get; set; }

        /// <summary>
        /// 业务标志（外卖退单为 "S"）
        /// </summary>
        public virtual string FlagBussiness { get; set; }

        /// <summary>
        /// 取餐号
        /// </summary>
        public string GetFoodNo { get; set; }

        /// <summary>
        /// 经营模式标志("Z"等;为空时按门店设置)
        /// </summary>
        public string KcFlag { get; set; }

        /// <summary>
        /// 原单号
        /// </summary>
        public string Billnoold { get; set; }

        /// <summary>
        /// 就餐(取餐/送达)时间
        /// </summary>
        public DateTime Diningtime { get; set; }

        /// <summary>
        /// 就餐方式("2"自取)
        /// </summary>
        public string fEatModel { get; set; }

        /// <summary>KZ scheduled dining time, as the KZ order pushes it.</summary>
        public string fScheduledTime { get; set; }

        /// <summary>
        /// 首次点菜时间(未取到为DateTime.MinValue)
        /// </summary>
        public DateTime FristOrderDishDate { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// 外卖单
        /// </summary>
        public bool IsWMOrder { get; set; }

        /// <summary>
        /// 先付款
        /// </summary>
        public bool IsPrePay { get; set; }

        /// <summary>
        /// 循环结算
        /// </summary>
        public bool IsMultPay { get; set; }

        /// <summary>
        /// 是否厨打
        /// </summary>
        public bool IsKitchenPrint { get; set; }

        /// <summary>
        /// 外卖附加项已选
        /// </summary>
        public bool IsWMAdditionalSelected { get; set; }

        /// <summary>
        /// 外卖/外带操作员
        /// </summary>
        public string TogoOperID { get; set; }

        /// <summary>
        /// 外卖单的收货人、电话、地址、备注、配送费，来源（"WCT"、"XX"...）与是否退单：打印用
        /// </summary>
        public string WmOrderPerson { get; set; }
        public string GuestTel { get; set; }
        public string GuestAddress { get; set; }
        public string WmMemo { get; set; }
        public decimal DeliveryAmt { get; set; }
        public string WmType { get; set; }
        public bool IsWmReturn { get; set; }

        /// <summary>
        /// 当前使用的会员菜品券
        /// </summary>
        public VipDishTicketModel CurUseVipDishTicketModel { get; set; }

        private IEnumerable<OrderTableModel> AllTables
        {
            get { return Tables ?? Enumerable.Empty<OrderTableModel>(); }
        }

        /// <summary>
        /// 各台菜肴金额之和
        /// </summary>
        public decimal CalcuateCostAmount()
        {
            return AllTables.Sum(t => t.CalcuateCostAmount());
        }

        public decimal CalcuateCostAmountDzq()
        {
            return AllTables.Sum(t => t.CalcuateCostAmountDzq());
        }

        public decimal CalcuateCostAmountMP()
        {
            return AllTables.Sum(t => t.CalcuateCostAmountMP());
        }

        /// <summary>
        /// 各台赠送金额之和
        /// </summary>
        public decimal CalcuatePresentAmount()
        {
            return AllTables.Sum(t => t.CalcuatePresentAmount());
        }

        public decimal CalcuatePresentAmountDzq()
        {
            return AllTables.Sum(t => t.CalcuatePresentAmountDzq());
        }

        public decimal CalcuatePresentAmountMP()
        {
            return AllTables.Sum(t => t.CalcuatePresentAmountMP());
        }

        /// <summary>
        /// 各台优惠(折扣)金额之和
        /// </summary>
        public decimal CalcuateDiscountAmount()
        {
            return AllTables.Sum(t => t.CalcuateDiscountAmount());
        }

        public decimal CalcuateDiscountAmountDzq()
        {
            return AllTables.Sum(t => t.CalcuateDiscountAmountDzq());
        }

        public decimal CalcuateDiscountAmountMP()
        {
            return AllTables.Sum(t => t.CalcuateDiscountAmountMP());
        }

        /// <summary>
        /// 各台折让金额之和
        /// </summary>
        public decimal CalcuateAllowAnceAmount()
        {
            return AllTables.Sum(t => t.CalcuateAllowAnceAmount());
        }

        public decimal CalcuateAllowAnceAmountDzq()
        {
            return AllTables.Sum(t => t.CalcuateAllowAnceAmountDzq());
        }

        public decimal CalcuateAllowAnceAmountMP()
        {
            return AllTables.Sum(t => t.CalcuateAllowAnceAmountMP());
        }

        /// <summary>
        /// 各台积分抵扣金额之和
        /// </summary>
        public decimal CalcuatePointsAmount()
        {
            return AllTables.Sum(t => t.CalcuatePointAmount());
        }

        /// <summary>
        /// 满足促销(低消)条件的菜品总金额
        /// </summary>
        public decimal CalcuatePromotionSum(CheckoutMasterModel checkout)
        {
            return AllTables.Sum(t => t.CalcuatePromotion(checkout));
        }
        #endregion

        /// <summary>自助点餐打印结账单时打印菜品类别名称</summary>
        public bool AutoOderPrintTypeName { get; set; }
        /// <summary>套餐标志(1为套餐订单)</summary>
        public byte BytPkgFalg { get; set; }
        /// <summary>套餐类型</summary>
        public byte BytPkgType { get; set; }
        /// <summary>会员卡类型</summary>
        public string VchVipKind { get; set; }
        /// <summary>会员折扣率</summary>
        public decimal NumVipRate { get; set; }
        /// <summary>会员类别编码</summary>
        public string VchVipCode { get; set; }
        public string XList_Code { get; set; }
    }
}
