using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 厨打模型
    /// </summary>
    /// <remarks>
    /// 1、会强行根据数据内容变化厨打内容，无法控制厨打内容，暂时把厨打抽出来；
    /// </remarks>
    public class KitPrintModel
    {
        /// <summary>
        /// 订单数据（菜品信息）
        /// </summary>
        public SaleOrderData OrderData { get; set; }

        /// <summary>
        /// 厨打渠道参数（用于初始化厨打端口及驱动）
        /// </summary>
        public ChannelInitParam Param { get; set; }

        /// <summary>
        /// 厨打类型
        /// </summary>
        /// <remarks>
        /// 点菜厨打(点菜)：现在的点菜界面；
        /// 退菜厨打(退菜)：快餐点菜界面中退菜操作；
        /// 转菜厨打(转菜)：餐桌的转菜操作；
        /// 作废厨打(作废)：当前菜品的点击作废按钮操作；
        /// 加菜厨打(加菜)：餐桌的点菜操作；
        /// 订单临时厨打(订单)：当未做过厨打时，点击厨打按钮的操作，需要注意的是先要保存订单；
        /// </remarks>
        public KitPrintType PrintType { get; set; }

        /// <summary>
        /// 厨打类别
        /// </summary>
        /// <remarks>
        /// 订单：整单点击厨打；
        /// 订单未下单厨打；
        /// 菜品转到其他餐桌（转菜时，所有的菜品以菜品为单位生成记录）；
        /// 订单明细暂停菜品时的厨打；
        /// 订单明细恢复菜品时的厨打；
        /// 订单明细菜品的修改；
        /// 订单明细菜品的作废；
        /// 订单明细菜品的退菜；
        /// 订单明细菜品的赠送；
        /// </remarks>
        private KitPrintCategory m_printCategory = KitPrintCategory.KitOrder;

        /// <summary>
        /// 厨打类别
        /// </summary>
        /// <remarks>
        /// 1、是厨打的一个标志，用于获取指定的内容；
        /// </remarks>
        public KitPrintCategory PrintCategory
        {
            // Defaults to KitOrder, so a model whose category is never set is treated as a
            // whole-order ticket.
            get { return m_printCategory; }
            // No validation; any enum value, including one outside the declared members, is stored
            // as given.
            set { m_printCategory = value; }
        }

        /// <summary>
        /// 原始点菜机/柜台名称
        /// </summary>
        /// <remarks>
        /// 即厨打执行的点菜机/柜台，强制传入该参数为了以防执行操作时已变化；
        /// </remarks>
        public string SourceDeskName { get; set; }

        /// <summary>
        /// 厨打单类型
        /// </summary>
        public KitPrintBillType BillType { get; set; }
    }
}
