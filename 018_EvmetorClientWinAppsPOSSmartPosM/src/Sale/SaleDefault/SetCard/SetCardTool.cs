/*
 * Assigns a card number to a sale order and checks whether a card number is already used by
 * another order. IsAvailableCardNo asks SaleOrderProxy for other orders of the logged-in tenant
 * that carry the same number, and reports any error or match through SysUIAssistor. SetCard takes
 * the number from the automatic counter or from the FrmSetCard dialog, depending on
 * OtherSettingProxy settings, and can then update the order. Both methods are static and share no
 * state.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SetCard
{
    public class SetCardTool
    {
        /// <summary>判断牌号是否可用;
        /// 步骤:
        ///   1、查询除当前单据外使用相同牌号的详细单据.
        ///   2、如存在此类单据,则提示:牌号已使用,请选择其它牌号
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_cardNo"></param>
        /// <returns></returns>
        public static bool IsAvailableCardNo(SaleOrderData _order, string _cardNo)
        {
            // Excluding the order's own number means re-checking the number it already holds does
            // not count as a conflict.
            var sOrderQuery = new SaleOrderQuery();
            sOrderQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            sOrderQuery.ExceptOrderNo = _order.OrderNo;
            sOrderQuery.CardNo = _cardNo;
            sOrderQuery.IsAttachItems = "1";
            SQLResult<List<SaleOrderData>> rOrder = new SaleOrderProxy().Select(sOrderQuery);
            // A query error is shown to the user and treated as "not available".
            if (!string.IsNullOrEmpty(rOrder.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(rOrder.ErrMessage);
                return false;
            }

            // An empty list also ends up returning true, because the check below needs at least
            // one match.
            if (rOrder.Data == null) return true;//没找到已开单的牌号，可使用当前牌号，否则牌号不可用

            if (rOrder.Data.Count >= 1)
            {
                string msg = string.Format("牌号【{0}】已使用！", _cardNo);
                string hisInfo = "请选择其它牌号！";
                SysUIAssistor.ShowPrompt(msg, hisInfo, 550);
                return false;
            }
            return true;
        }

        /// <summary>设置牌号的操作方法;
        /// 步骤:
        ///   1.单据已有牌号,或单据为堂食/外卖时直接返回
        ///   2.如启用自动牌号,则获取当前牌号直接使用
        ///   3.否则如设置了提示输入牌号,弹出标准的牌号录入界面,如取消则直接返回
        ///   4.牌号不为空且需要保存时,保存单据
        /// </summary>
        /// <param name="_order">单据详细</param>
        /// <param name="_isSave">是否保存订单到本地数据库</param>
        /// <returns></returns>
        public static bool SetCard(SaleOrderData _order, bool _isSave = true)
        {
            #region 判断是否已有牌号 或者 外卖的单据 或者 堂食

            // An order that already has a number, or has either of these sale types, is returned
            // as is, with no prompt and no save.
            if (!string.IsNullOrEmpty(_order.CardNo)
                || _order.SaleType == SmartPosPro.LocalMode.BizCom.OrderType.外汉堂食
                || _order.SaleType == SmartPosPro.LocalMode.BizCom.OrderType.外汉外卖) return true;

            #endregion

            var proxy = new OtherSettingProxy("AutoCardNoData");
            // The automatic counter takes precedence, and the prompt setting is then ignored.
            if (proxy.AutoCardNoData.IsAutoCardNoEnabled)
            {
                SQLResult<int> rNoData = proxy.GetCurrentCardNum();
                if (!string.IsNullOrEmpty(rNoData.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(rNoData.ErrMessage);
                    return false;
                }
                // The counter value is stored as text, so 12 becomes "12".
                _order.CardNo = rNoData.Data.ToString();
            }
            else if (proxy.CardNoTip.CardNoTip)
            {
                using (var fm = new FrmSetCard())
                {
                fm.CardNo = _order.CardNo;
                // A consumer count of 0 is shown as 1, so the dialog never starts at zero.
                fm.ConsumerCount = _order.ConsumerCount == 0 ? 1 : _order.ConsumerCount;
                // Cancelling returns false and leaves the order's number and count unchanged.
                if (fm.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                _order.CardNo = fm.CardNo;
                _order.ConsumerCount = fm.ConsumerCount;
                }
            }

            // With neither setting enabled, the number stays empty, nothing is saved and the
            // method still returns true.
            if (!string.IsNullOrEmpty(_order.CardNo) && _isSave)
            {
                SQLResult<SaleOrderData> rSave = new SaleOrderProxy().Update(_order);
                // A failed update returns false without a message, and the new number stays on the
                // in-memory order.
                if (!string.IsNullOrEmpty(rSave.ErrMessage)) return false;
            }

            return true;
        }
    }
}
