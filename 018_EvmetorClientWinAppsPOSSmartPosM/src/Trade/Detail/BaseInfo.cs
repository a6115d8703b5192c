/*
 * Fills a user control with an order's header details: table card, diner count, source, sale type,
 * order number, checkout time, memo, operator and member. The labels come from the designer part
 * of the class. ShowData copies each field of a SaleOrderData into its label and can be called
 * again for another order. OnLoad runs InitFace and then SetEnabled after the base load.
 */
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SysBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    public partial class BaseInfo : UserControl
    {
        FrmDetail mainForm;
        public BaseInfo(FrmDetail _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            SetEnabled();
        }

        public void ShowData(SaleOrderData _orderData)
        {
            txtDesk.Text = !string.IsNullOrEmpty(_orderData.CardNo) ? _orderData.CardNo : "无";
            // A diner count of zero is shown as 1, so 0 displays "1" and 4 displays "4".
            txtConsumerCount.Text = (_orderData.ConsumerCount == 0 ? 1 : _orderData.ConsumerCount).ToString();
            txtOrderFromType.Text = TransOrderFrom(_orderData.FromType);
            txtOrderType.Text = TransOrderState(_orderData);
            txtOrderNo.Text = _orderData.OrderNo;
            txtAccountTime.Text = _orderData.EndBillDate;
            // Only an exactly empty memo falls back to "无"; any other memo is shown as it is.
            txtMemo.Text = _orderData.Memo== "" ? "无": _orderData.Memo;
            txtOperator.Text = _orderData.OperatorData.UserCode;
            // The member label is reset first so a member from an earlier order does not stay on
            // screen when this order has a MemberId of 0 or less.
            txtMember.Text = "无";
            if (_orderData.MemberId > 0)
            {
                if (_orderData.MemberInfo != null)
                {
                    // Code and name are joined with no separator.
                    txtMember.Text = _orderData.MemberInfo.MemberCode + _orderData.MemberInfo.MemberName;
                }
                else
                {
                    // When there is an id but no loaded member info, the id is shown instead, e.g.
                    // 42 becomes "(id)42".
                    txtMember.Text = string.Format("(id){0}", _orderData.MemberId.ToString());
                }
            }

        }
        public void SetEnabled()
        {
        }
        private void InitFace()
        {
        }

        private string TransOrderState(SaleOrderData _order)
        {
            // A SaleType not matched by the switch leaves this empty string.
            string _result = "";
            switch (_order.SaleType)
            {
                case OrderType.销售:
                    _result = "销售";
                    break;
                case OrderType.退款:
                    _result = "退款";
                    break;
                case OrderType.赠送:
                    _result = "赠送";
                    break;
                case OrderType.重结:
                    _result = "重结";
                    break;
            }
            // Any return record overrides the switch, so a 销售 order with one return entry displays
            // "退款".
            if (_order.ReturnInfoList.Count > 0)
            {
                _result = "退款";
            }
            return _result;
        }
        private string TransOrderFrom(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType _fromType)
        {
            return SaleOrderTool.GetFromTypeText(_fromType);
        }
    }
}
