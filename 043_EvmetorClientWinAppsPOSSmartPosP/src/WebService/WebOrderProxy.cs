/*
 * Checks and applies mobile or tablet POS requests against local sale orders: presenting a dish
 * for free or cancelling that, and deleting an order with a logged reason. PresentDish loads the
 * operator and checks their present permission, finds the table, requires exactly one order on it
 * and finds the item by row number and item id. It then runs a chain of business checks before
 * passing the order and item to the sale-order proxy's reward or cancel-reward call. Failures come
 * back in SQLResult.ErrMessage, not as exceptions, and each successful action goes to the special
 * operation log.
 */
using System;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using System.Web;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using System.Data;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.ICBCMis;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using System.Dynamic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShift;
using System.Windows.Forms.VisualStyles;
using Microsoft.AjaxJsonEx;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy: WebBaseMobileShopProxy
    {
        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();
        private readonly PrintTemplate m_printtemplate = new PrintTemplate();
        private readonly OperatorProxy m_operatorProxy = new OperatorProxy();
        private readonly SellOffProxy m_sellOffProxy = new SellOffProxy();
        protected readonly TableLockProxy m_tableLockProxy = new TableLockProxy();
        protected readonly SaleOrderDao m_saleorderdao = new SaleOrderDao();
        protected readonly DeskProxy m_deskproxy = new DeskProxy();
        private readonly OtherSettingProxy m_otherSettingProxy = new OtherSettingProxy("");
        private readonly SaleOrderProxy m_orderProxy = new SaleOrderProxy();

        protected readonly PayModeProxy m_paymodeproxy = new PayModeProxy();

        private readonly OperatorDao m_operatorDao = new OperatorDao();

        private readonly DishOutDao m_dishOutDao = new DishOutDao();
        private readonly DishOutProxy m_dishOutProxy = new DishOutProxy();

        private readonly TransferShiftProxy _transferShiftProxy = new TransferShiftProxy();

        public OutputModel response;

        private WebDinnerTableProxy m_dinnerTableProxy = new WebDinnerTableProxy();

        readonly AllowanceProxy m_allowanceProxy=new AllowanceProxy();

        DeskProxy deskProxy = new DeskProxy();
        /// <summary>
        /// 来源类型
        /// </summary>
        protected OrderFromType m_fromType = OrderFromType.MobilePos;

        /// <summary>
        /// 来源类型
        /// </summary>
        string FromTypeStr
        {
            get
            {
                // Gives the display label for the order source; any source other than MobilePos or
                // PadPos gets an empty string.
                switch (m_fromType)
                {
                    case OrderFromType.MobilePos: return "移动POS";
                    case OrderFromType.PadPos: return "平板POS";
                    default: return "";
                }
            }
        }
        string[] _paycode = {"ZFB","WX","SXP","EF","SXP_ALI","SXP_WX","CITICIB","SXP_UNIONPAY","SXYLP"};

        #region 菜单赠送
        /// <summary>
        /// 菜单赠送
        /// </summary>
        public SQLResult<bool> PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string presentmemo = string.Empty;
            // Only the exact value "Y" means present; any other value, null included, means
            // cancel. The label chosen here goes into the error and failure messages below.
            if (presentFlag == "Y")
            { presentmemo = "赠项"; }
            else { presentmemo = "取消赠项"; }

            try
            {

                OperatorData m_operatorData = GetMobileUser(operId);
                // This one grant covers both presenting and cancelling a present, so an operator
                // without it can do neither.
                if (!new SmartPosPro.LocalMode.Authorize.Grant.GrantData { Grant = m_operatorData.PosGrant }.ItemSalePresent)
                {
                    result.ErrMessage = "您没有品项赠送权限，请联系管理员";
                    return result;
                }
                // Only the first table matching the card number is used; when none matches, the
                // request ends with an error.
                DeskData desk = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                if (desk == null)
                {
                    result.ErrMessage = "没有找到对应的桌台!";
                    return result;
                }

                // With the check below, this requires exactly one order on the table: more than
                // one must be handled at the front desk, and none is an error.
                if (desk.OrderList != null && desk.OrderList.Count > 1)
                {
                    result.ErrMessage = "餐桌存在多订单，不允许赠，请到前台赠!";
                    return result;
                }

                if (desk.OrderList == null || desk.OrderList.Count < 1)
                {
                    result.ErrMessage = "没有找到对应的单号!";
                    return result;
                }
                SaleOrderData m_sale = desk.OrderList[0];

                // Both row number and item id must match, so the same dish ordered on two rows is
                // told apart by its row. A non-numeric dishIntId makes Convert.ToInt32 throw; the
                // catch at the end turns that into a failure message.
                var tmpSaleItemData = m_sale.ItemList.Where(x => x.RowNo == Convert.ToInt32(dishIntId) && x.ItemId.ToString() == dishNo).FirstOrDefault();

                if (tmpSaleItemData == null)
                {
                    result.ErrMessage = "没有找到对应的点菜记录!";
                    return result;
                }

                // Any item with a positive SpellItemId is refused for both actions and sent to the
                // front desk.
                if (tmpSaleItemData.SpellItemId > 0)
                {
                    result.ErrMessage = "拼项不允许" + presentmemo + "，请到前台!";
                    return result;
                }

                if (m_sale != null)
                {
                    // Any recorded payment on the order blocks both presenting and cancelling.
                    if (m_sale.PayList != null && m_sale.PayList.Count > 0)
                    {
                        result.ErrMessage = string.Format("订单[{0}]已支付,不能进行" + presentmemo + "！", m_sale.OrderNo);

                        return result;
                    }
                }

                if (presentFlag == "Y")
                {
                    // An item already marked ItemPresent can't be presented again.
                    if (tmpSaleItemData.DiscountType == DiscountType.ItemPresent)
                    {
                        result.ErrMessage = string.Format("已经赠送,不能再赠送！");

                        return result;
                    }
                    // Items whose Memo is "Premium" are surcharges and are refused for both
                    // actions.
                    if (tmpSaleItemData.Memo == "Premium")
                    {
                        result.ErrMessage = string.Format("附加费用不能赠送！");

                        return result;
                    }


                    // The amount is captured before the reward call, so the log shows the item's
                    // amount as it stood before it was presented.
                    string presrealamt = tmpSaleItemData.OriginalRealAmount.ToShow();
                    // The whole SaleQuantity of the line is presented, so part of a line can't be
                    // presented here.
                    var resultcpy = m_saleorderproxy.RewardItem(m_sale, tmpSaleItemData, tmpSaleItemData.SaleQuantity);
                    if (!string.IsNullOrEmpty(resultcpy.ErrMessage))
                    {
                        result.ErrMessage = resultcpy.ErrMessage;
                        return result;
                    }
                    // Data becomes true only after the proxy reports no error; on every earlier
                    // return it keeps its default.
                    result.Data = true;

                    SpecialOperLogService.WriteSpecialOperLog(string.Format("赠送品项“{0}”，金额：{1}元", tmpSaleItemData.ItemName, presrealamt),
                        m_sale?.OrderNo, LogAction.送菜, m_operatorData.Code);
                }
                else
                {
                    if (tmpSaleItemData.Memo == "Premium")
                    {
                        result.ErrMessage = string.Format("附加费用不能取消赠送！");

                        return result;
                    }
                    // A cancel needs the item to be marked ItemPresent and to have a SalePrice
                    // that isn't positive. Failing either check gives the same message.
                    if (tmpSaleItemData.DiscountType != DiscountType.ItemPresent)
                    {
                        result.ErrMessage = string.Format("未赠送,不需要取消赠送！");

                        return result;
                    }
                    if (tmpSaleItemData.SalePrice > 0)
                    {
                        result.ErrMessage = string.Format("未赠送,不需要取消赠送！");

                        return result;
                    }
                    // Any error text from the proxy is passed back to the caller unchanged.
                    var resultcccpy = m_saleorderproxy.CancelRewardItem(m_sale, tmpSaleItemData);
                    if (!string.IsNullOrEmpty(resultcccpy.ErrMessage))
                    {
                        result.ErrMessage = resultcccpy.ErrMessage;
                        return result;
                    }
                    result.Data = true;
                    // Only the cancel path writes this general log entry; presenting writes only
                    // the special operation log.
                    GLog.Instance.WriteLog(string.Format("撤赠品项[{0}*{1}]已完成", tmpSaleItemData.ItemName, tmpSaleItemData.SaleQuantity), GLogEnum.GLogCancel);

                    // The "#.##" format drops trailing zeros and shows zero as an empty string, so
                    // 12.50 logs as "12.5" and 0 logs as nothing before the currency word.
                    SpecialOperLogService.WriteSpecialOperLog(string.Format("撤赠品项“{0}”，金额：{1}元", tmpSaleItemData.ItemName, tmpSaleItemData.SaleRealAmount.ToString("#.##")),
                        m_sale?.OrderNo, LogAction.消赠, m_operatorData.Code);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including a failed conversion or lookup, is
                // reported with the present or cancel label as a prefix, and Data stays false.
                result.ErrMessage = presentmemo + "失败:" + ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 删除本地订单，删除原因写入日志
        /// </summary>
        protected bool DeleteSaleOrderData(string _billno, string _reason)
        {
            // The reason is logged before the delete runs, so it is recorded even when the delete
            // then fails. The returned bool is whatever the mobile proxy's delete reports.
            GLog.Instance.WriteLog(string.Format("删除订单[{0}]：{1}", _billno, _reason), GLogEnum.MobileOrderLog);
            return new Mobile.MobileProxy().DeleteSaleOrderData(_billno);
        }
    }
}
