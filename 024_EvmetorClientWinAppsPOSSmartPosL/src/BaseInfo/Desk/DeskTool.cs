/*
 * Static helpers that connect desk states with order states and with their display. GetStateList
 * builds the filter choices, and the two GetState overloads derive a desk state from order data.
 * ConvertToOrderStateValue goes the other way, producing comma-separated order-state codes for
 * queries. The text and color methods map a state to a label or to a foreground, bottom, cell or
 * border color. Every method is a self-contained switch over its argument with no shared state, so
 * the methods can be called in any order.
 */
using System.Collections.Generic;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌号工具类
    /// </summary>
    public class DeskTool
    {

        /// <summary>
        /// 获取桌台状态集
        /// </summary>
        /// <returns></returns>
        public static List<ComItemData> GetStateList()
        {
            // Builds five entries in a fixed order: All, Free, Using, PrePay, UnClean. Disabled is
            // not offered. Each Tag holds the DeskState so a selection can be used directly as
            // DeskQuery.State.
            List<ComItemData> datas = new List<ComItemData>();

            ComItemData item = new ComItemData();
            // A literal label, because GetStateText has no text for None and would return "".
            item.Text = "全部";
            item.Value = "All";
            item.Tag = DeskState.None;
            datas.Add(item);

            item = new ComItemData();
            item.Value = "Free";
            item.Text = GetStateText(DeskState.Free);
            item.Tag = DeskState.Free;
            datas.Add(item);

            item = new ComItemData();
            item.Text = GetStateText( DeskState.Using);
            item.Value = "Using";
            item.Tag = DeskState.Using;
            datas.Add(item);

            item = new ComItemData();
            item.Value = "PrePay";
            item.Text = GetStateText( DeskState.PrePay);
            item.Tag = DeskState.PrePay;
            datas.Add(item);

            item = new ComItemData();
            item.Value = "UnClean";
            item.Text = GetStateText( DeskState.UnClean);
            item.Tag = DeskState.UnClean;
            datas.Add(item);

            return datas;
        }

        /// <summary>
        /// 获取当前桌位对应状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        public static DeskState GetState(DeskData _deskData)
        {
            // No orders means Free. A null _deskData is not checked, so it throws
            // NullReferenceException.
            if (_deskData.OrderList == null || _deskData.OrderList.Count == 0)
            {
                return DeskState.Free;
            }

            //当前使用只会有1个订单，故使用第一个订单值即可
            SaleOrderData _orderData= _deskData.OrderList[0];
            // Order states that are not listed below, such as Advance or UserCancel, leave the
            // desk Free in this overload.
            DeskState _deskState = DeskState.Free;
            switch (_orderData.State)
            {
                case OrderState.PrePay:
                    _deskState = DeskState.PrePay;
                    break;
                case OrderState.UnReceive:
                case OrderState.Received:
                case OrderState.Using:
                case OrderState.Place:
                // Here UnReceive counts as Using, but the OrderState overload below
                // does not list it, so the two overloads can disagree for the same order.
                case OrderState.Confirmed:
                    _deskState = DeskState.Using;
                    break;
                // A paid order leaves the desk UnClean until it is cleared.
                case OrderState.Pay:
                    _deskState = DeskState.UnClean;
                    break;
            }
            return _deskState;
        }

        /// <summary>
        /// 获取当前桌位对应状态
        /// </summary>
        /// <param name="_orderState"></param>
        /// <returns></returns>
        public static DeskState GetState(OrderState _orderState)
        {
            // Unlisted order states, including Advance and UserCancel, fall through to Free.
            // DeskData.UseState calls this overload.
            DeskState _deskState = DeskState.Free;
            switch (_orderState)
            {
                
                case OrderState.PrePay:
                    _deskState = DeskState.PrePay;
                    break;
                case OrderState.Received:
                case OrderState.Using:
                case OrderState.Place:
                // Confirmed counts as Using here, as in the DeskData overload above.
                case OrderState.Confirmed:
                    _deskState = DeskState.Using;
                    break;
                case OrderState.Pay:
                    _deskState = DeskState.UnClean;
                    break;
            }
            return _deskState;
        }

        /// <summary>
        /// 将桌位状态转换为订单状态值
        /// </summary>
        /// <param name="_deskState"></param>
        /// <returns></returns>
        public static string ConvertToOrderStateValue(DeskState _deskState)
        {
            // Starts empty, so None and Disabled return "" because they have no case.
            string _orderStateValue = "";
            switch (_deskState)
            {
                case DeskState.Free:
                    // The integer codes are joined with commas and no spaces. Pay appears both
                    // here and in the UnClean list, so those two lookups overlap.
                    _orderStateValue = string.Concat((int)OrderState.Pay, ",", (int)OrderState.Advance, ",", (int)OrderState.UserCancel);
                    break;
                case DeskState.PrePay:
                    _orderStateValue = string.Concat((int)OrderState.PrePay);
                    break;
                case DeskState.UnClean:
                    // UnClean is looked up by the Pay code, matching GetState, which maps Pay to
                    // UnClean.
                    _orderStateValue = string.Concat((int)OrderState.Pay);
                    break;
                case DeskState.Using:
                    // Covers five order states. PrePay is among them even though GetState maps a
                    // PrePay order to the PrePay desk state, so a Using lookup also returns
                    // pre-paid desks.
                    _orderStateValue = string.Concat((int)OrderState.Received, ",",
                        (int)OrderState.Using, ",", (int)OrderState.PrePay, ",", (int)OrderState.UnReceive, ",", (int)OrderState.Confirmed);
                    break;
            }
            return _orderStateValue;
        }

        /// <summary>
        /// 获取桌号文本
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetStateText(DeskState _state)
        {
            // Returns "" for None and for any value without a case.
            string _stateText = "";
            switch (_state)
            {
                case DeskState.Free:
                    _stateText = "空闲";
                    break;
                case DeskState.Using:
                    _stateText = "占用";
                    break;
                case DeskState.PrePay:
                    _stateText = "预结";
                    break;
                case DeskState.UnClean:
                    _stateText = "待清";
                    break;
                case DeskState.Disabled:
                    _stateText = "停用";
                    break;
            }
            return _stateText;
        }

        /// <summary>
        /// 获取桌台状态字前景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static System.Drawing.Color GetStateForeColor(DeskState _state)
        {
            // The starting value is the same as the default branch, so None and any unlisted state
            // get RGB(225, 225, 225).
            System.Drawing.Color _color = System.Drawing.Color.FromArgb(225, 225, 225);

            switch (_state)
            {
                case DeskState.Free:
                    _color = System.Drawing.Color.FromArgb(75, 75, 75);
                    break;
                case DeskState.Using:
                case DeskState.UnClean:
                case DeskState.PrePay:
                    // These three states use white text, which sits on the darker bottom colors
                    // that GetStateBottomBackColor gives them.
                    _color = System.Drawing.Color.White;
                    break;
                case DeskState.Disabled:
                    _color = System.Drawing.Color.FromArgb(150, 150, 150);
                    break;
                default:
                    _color = System.Drawing.Color.FromArgb(225, 225, 225);
                    break;
            }
            return _color;
        }

        /// <summary>
        /// 获取桌台状态底边背景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static System.Drawing.Color GetStateBottomBackColor(DeskState _state)
        {
            System.Drawing.Color _color = System.Drawing.Color.FromArgb(255, 255, 255);

            switch (_state)
            {
                // None is drawn like Free, in a near-white grey.
                case DeskState.None:
                case DeskState.Free:
                    _color = System.Drawing.Color.FromArgb(247, 248, 248);
                    break;
                case DeskState.Using:
                    _color = System.Drawing.Color.FromArgb(255, 100, 89);
                    break;
                case DeskState.PrePay:
                    // The four-argument FromArgb takes alpha first. Alpha 100 out of 255 makes a
                    // tint of Color.Green that is about 39% opaque.
                    _color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Green.R,
                        System.Drawing.Color.Green.G, System.Drawing.Color.Green.B);
                    break;
                case DeskState.UnClean:
                    _color = System.Drawing.Color.FromArgb(143, 148, 159);
                    break;
                case DeskState.Disabled:
                    // Alpha 150 over RGB(235, 235, 235) gives a half-transparent light grey.
                    _color = System.Drawing.Color.FromArgb(150, 235, 235, 235);
                    break;
                default:
                    _color = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
            }
            return _color;
        }

        /// <summary>
        /// 获取桌台状态单元区背景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static System.Drawing.Color GetStateCellBackColor(DeskState _state)
        {
            System.Drawing.Color _color = System.Drawing.Color.FromArgb(255, 255, 255);

            switch (_state)
            {
                case DeskState.None:
                case DeskState.Free:
                    _color = System.Drawing.Color.White;
                    break;
                case DeskState.Using:
                    _color = System.Drawing.Color.FromArgb(255, 245, 244);
                    break;
                case DeskState.PrePay:
                    // Alpha 10 makes only a faint (about 4%) green wash over the cell.
                    _color = System.Drawing.Color.FromArgb(10, System.Drawing.Color.Green.R,
                        System.Drawing.Color.Green.G, System.Drawing.Color.Green.B);
                    break;
                case DeskState.UnClean:
                    _color = System.Drawing.Color.FromArgb(250, 250, 250);
                    break;
                case DeskState.Disabled:
                    _color = System.Drawing.Color.FromArgb(150, 245, 245, 245);
                    break;
                default:
                    _color = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
            }
            return _color;
        }

        /// <summary>
        /// 获取桌台状态单元区边框色
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_defaultColor"></param>
        /// <returns></returns>
        public static System.Drawing.Color GetStateBorderColor(DeskState _state, System.Drawing.Color _defaultColor)
        {
            // The caller's color is returned for Free, None and any unlisted state, so only the
            // four listed states override it.
            System.Drawing.Color _color = _defaultColor;

            switch (_state)
            {
                case DeskState.Using:
                    _color = System.Drawing.Color.FromArgb(220, 220, 220);
                    break;
                case DeskState.PrePay:
                    // The same green as the other PrePay colors, at alpha 200, so the border is
                    // more opaque than the cell and bottom fills.
                    _color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Green.R,
                        System.Drawing.Color.Green.G, System.Drawing.Color.Green.B);
                    break;
                case DeskState.UnClean:
                    _color = System.Drawing.Color.FromArgb(130, 136, 149);
                    break;
                case DeskState.Disabled:
                    _color = System.Drawing.Color.FromArgb(150, 235, 235, 235);
                    break;
                default:
                    break;
            }
            return _color;
        }
    }

}
