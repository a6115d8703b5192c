using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.Common.ShareModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 辅助类 桌位
    /// </summary>
    public class DeskTool
    {
        /// <summary>
        /// 取状态选项
        /// </summary>
        /// <returns></returns>
        public static List<ComItemData> GetStateList()
        {
            // Builds the options in a fixed order: All, Free, Using, PrePay, UnClean, Temporary.
            // Each Value is the state name as text and each Tag carries the enum. Disabled is not
            // offered.
            List<ComItemData> items = new List<ComItemData>();

            // The All entry gets literal text because GetStateText returns "" for None. Its Tag is
            // DeskState.None, so a caller filtering by Tag treats None as no filter.
            ComItemData item = new ComItemData();
            item.Text = "全部";
            item.Value = "All";
            item.Tag = DeskState.None;
            items.Add(item);

            item = new ComItemData();
            item.Value = "Free";
            item.Text = GetStateText(DeskState.Free);
            item.Tag = DeskState.Free;
            items.Add(item);
            item = new ComItemData();
            item.Text = GetStateText(DeskState.Using);
            item.Value = "Using";
            item.Tag = DeskState.Using;
            items.Add(item);
            item = new ComItemData();
            item.Value = "PrePay";
            item.Text = GetStateText(DeskState.PrePay);
            item.Tag = DeskState.PrePay;
            items.Add(item);
            item = new ComItemData();
            item.Value = "UnClean";
            item.Text = GetStateText(DeskState.UnClean);
            item.Tag = DeskState.UnClean;
            items.Add(item);

            item = new ComItemData();
            item.Value = "Temporary";
            item.Text = GetStateText(DeskState.Temporary);
            item.Tag = DeskState.Temporary;
            items.Add(item);
            return items;
        }

        /// <summary>
        /// 预约状态选项
        /// </summary>
        /// <returns></returns>
        public static List<ComItemData> GetSubStateList()
        {
            // Values run "0" to "4" in list order (All, Booked, Canceled, Opened, Expired) and are
            // assigned here as text, not taken from the enum. Tran is not offered.
            List<ComItemData> items = new List<ComItemData>();

            ComItemData item = new ComItemData();
            item.Text = "全部";
            item.Value = "0";
            item.Tag = DeskSubState.All;
            items.Add(item);

            item = new ComItemData();
            item.Value = "1";
            item.Text = GetSubStateText(DeskSubState.Booked);
            item.Tag = DeskSubState.Booked;
            items.Add(item);

            item = new ComItemData();
            item.Text = GetSubStateText(DeskSubState.Canceled);
            item.Value = "2";
            item.Tag = DeskSubState.Canceled;
            items.Add(item);
            item = new ComItemData();
            item.Value = "3";
            item.Text = GetSubStateText(DeskSubState.Opened);
            item.Tag = DeskSubState.Opened;
            items.Add(item);
            item = new ComItemData();
            item.Value = "4";
            item.Text = GetSubStateText(DeskSubState.Expired);
            item.Tag = DeskSubState.Expired;
            items.Add(item);
            return items;
        }
        /// <summary>
        /// 取预约状态
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetSubStateText(DeskSubState _state)
        {
            // Only Booked, Canceled, Expired and Opened get text. All, Tran and any other state
            // return "", which is why the list builder gives All a literal.
            string text = "";
            switch (_state)
            {
                case DeskSubState.Booked:
                    text = "已预订";
                    break;
                case DeskSubState.Canceled:
                    text = "已取消";
                    break;
                case DeskSubState.Expired:
                    text = "已过期";
                    break;
                case DeskSubState.Opened:
                    text = "已开台";
                    break;
            }
            return text;
        }
        /// <summary>
        /// 取状态
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetWkbSubText(DeskSubState _state)
        {
            // A separate table that gives text only for Booked, Canceled and Tran, with its own
            // wording for each. Every other state returns an empty string.
            string text = "";
            switch (_state)
            {
                case DeskSubState.Booked:
                    text = "未预订";
                    break;
                case DeskSubState.Canceled:
                    text = "已取消";
                    break;
                case DeskSubState.Tran:
                    text = "已预订";
                    break;
            }
            return text;
        }

        /// <summary>
        /// 取桌台状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        public static DeskState GetState(DeskData _deskData)
        {
            // A null or empty order list means Free, and the order list is not read further. The
            // _deskData argument itself must not be null.
            if (_deskData.OrderList == null || _deskData.OrderList.Count == 0)
            {
                return DeskState.Free;
            }
            // Only the first order decides the state and later orders are ignored. For example, a
            // list of a PrePay order followed by a Using order gives PrePay.
            SaleOrderData orderdata = _deskData.OrderList[0];
            // Free is the fallback for Rejected, Dispatching, UserCancel, AutoCancel, Confirmed
            // and any unlisted state. Every other listed state besides PrePay and Pay maps to
            // Using.
            DeskState state = DeskState.Free;
            switch (orderdata.State)
            {
                case OrderState.UnReceive:
                    state = DeskState.Using;
                    break;
                case OrderState.Received:
                    state = DeskState.Using;
                    break;
                case OrderState.Using:
                    state = DeskState.Using;
                    break;
                case OrderState.Place:
                    state = DeskState.Using;
                    break;
                case OrderState.PrePay:
                    state = DeskState.PrePay;
                    break;
                case OrderState.Pay:
                    state = DeskState.UnClean;
                    break;
                case OrderState.Rejected:
                    break;
                case OrderState.Dispatching:
                    break;
                case OrderState.Advance:
                    state = DeskState.Using;
                    break;
                case OrderState.UserCancel:
                    break;
                case OrderState.AutoCancel:
                    break;
                case OrderState.Confirmed:
                    break;
            }
            return state;
        }
        /// <summary>
        /// 取桌台状态
        /// </summary>
        /// <param name="_orderState"></param>
        /// <returns></returns>
        public static DeskState GetState(OrderState _orderState)
        {
            // This mapping differs from the DeskData overload. UnReceive and Advance stay Free
            // here, while Confirmed becomes Using. For example, a Confirmed order gives Using here
            // but Free through GetState(DeskData).
            DeskState state = DeskState.Free;
            switch (_orderState)
            {
                case OrderState.UnReceive:
                    break;
                case OrderState.Received:
                    state = DeskState.Using;
                    break;
                case OrderState.Using:
                    state = DeskState.Using;
                    break;
                case OrderState.Place:
                    state = DeskState.Using;
                    break;
                case OrderState.PrePay:
                    state = DeskState.PrePay;
                    break;
                case OrderState.Pay:
                    state = DeskState.UnClean;
                    break;
                case OrderState.Rejected:
                    break;
                case OrderState.Dispatching:
                    break;
                case OrderState.Advance:
                    break;
                case OrderState.UserCancel:
                    break;
                case OrderState.AutoCancel:
                    break;
                case OrderState.Confirmed:
                    state = DeskState.Using;
                    break;
            }
            return state;
        }

        public static string ConvertToOrderStateValue(DeskState _deskState)
        {
            // Returns fixed comma-separated number lists. PrePay's "8" and UnClean's "1" also
            // appear inside Using's list. None, Disabled, Temporary and any other state give "".
            string stateValue = "";
            switch (_deskState)
            {
                case DeskState.Free:
                    stateValue = "15,5,6";
                    break;
                case DeskState.Using:
                    stateValue = "9,7,8,1,3";
                    break;
                case DeskState.PrePay:
                    stateValue = "8";
                    break;
                case DeskState.UnClean:
                    stateValue = "1";
                    break;
            }
            return stateValue;
        }

        /// <summary>
        /// 取桌台描述
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetStateText(DeskState _state)
        {
            // Covers Free, Using, PrePay, UnClean, Disabled and Temporary. None and anything else
            // give "".
            string text = "";
            switch (_state)
            {
                case DeskState.Free:
                    text = "空闲";
                    break;
                case DeskState.Using:
                    text = "占用";
                    break;
                case DeskState.PrePay:
                    text = "预结";
                    break;
                case DeskState.UnClean:
                    text = "待清";
                    break;
                case DeskState.Disabled:
                    text = "停用";
                    break;
                case DeskState.Temporary:
                    text = "暂结";
                    break;
            }
            return text;
        }

        #region 取远程状态值
        /// <summary>
        /// 取状态前景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateForeColor(DeskState _state)
        {
            Color colborder = Color.FromArgb(225, 225, 225);
            // The state is never consulted, so every state gets black.
            Color colorFore = Color.Black;
            return colorFore;
        }

        /// <summary>
        /// 取状态上栏背景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateBottomBackColor(DeskState _state)
        {
            // White is the fallback for states not listed, such as Temporary. Disabled uses alpha
            // 150, which draws a translucent light grey over whatever is behind it.
            Color color = Color.FromArgb(255, 255, 255);
            switch (_state)
            {
                case DeskState.None:
                case DeskState.Free:
                    color = Color.FromArgb(208, 208, 208);//灰
                    break;
                case DeskState.Using:
                    color = Color.FromArgb(254, 118, 111);//红
                    break;
                case DeskState.PrePay:
                    color = Color.FromArgb(0, 160, 233);//蓝
                    break;
                case DeskState.UnClean:
                    color = Color.FromArgb(255, 227, 0);//黄
                    break;
                case DeskState.Disabled:
                    color = Color.FromArgb(150, 235, 235, 235);
                    break;
            }
            return color;
        }

        /// <summary>
        /// 取状态下栏背景色
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Color GetStateTopBackColor(DeskData data)
        {
            // Using, UnClean and PrePay share one red. Temporary and any unlisted state stay
            // white, and this grey is lighter than the bottom bar's grey.
            Color color = Color.FromArgb(255, 255, 255);
            switch (data.UseState)
            {
                case DeskState.None:
                case DeskState.Free:
                    color = Color.FromArgb(223, 223, 223);//灰
                    break;
                case DeskState.Using:
                    color = Color.FromArgb(254, 118, 111);//红
                    break;
                case DeskState.UnClean:
                    color = Color.FromArgb(254, 118, 111);//红
                    break;
                case DeskState.PrePay:
                    color = Color.FromArgb(254, 118, 111);//红
                    break;
                case DeskState.Disabled:
                    color = Color.FromArgb(150, 235, 235, 235);
                    break;
            }
            return color;
        }

        public static Color GetStateTopBackColor(DeskData data, DeskColor deskColor)
        {
            // Unlike the overload without a theme, Temporary is coloured here as well. deskColor
            // is read in every branch except Disabled, Free or None with WctState UnReceive, and
            // unlisted states, so it must be non-null for those other branches.
            Color color = Color.FromArgb(255, 255, 255);
            switch (data.UseState)
            {
                case DeskState.None:
                case DeskState.Free:
                    // A free table whose WctState is UnReceive gets a fixed orange that overrides
                    // the theme's top background.
                    if (data.WctState == DeskWctState.UnReceive)
                    {
                        color = Color.FromArgb(255, 195, 0);//橙色
                    }
                    else
                    {
                        color = deskColor.TopBackground;
                    }
                    break;
                case DeskState.Using:
                    color = deskColor.UsingTopBackground;
                    break;
                case DeskState.UnClean:
                    color = deskColor.UsingTopBackground;
                    break;
                case DeskState.PrePay:
                    color = deskColor.UsingTopBackground;
                    break;
                case DeskState.Disabled:
                    color = Color.FromArgb(150, 235, 235, 235);
                    break;
                case DeskState.Temporary:
                    color = deskColor.UsingTopBackground;
                    break;
            }
            return color;
        }

        public static Color GetStateBackColor(DeskData data, DeskColor deskColor)
        {
            // The white initial value is always replaced because the default branch covers every
            // remaining state. Only Using, UnClean and PrePay use the "using" cell colour, while
            // Temporary and Disabled use CellBackColor.
            Color color = Color.FromArgb(255, 255, 255);
            switch (data.UseState)
            {
                case DeskState.Using:
                case DeskState.UnClean:
                case DeskState.PrePay:
                    color = deskColor.UsingCellBackColor;
                    break;
                default:
                    color = deskColor.CellBackColor;
                    break;
            }
            return color;
        }

        /// <summary>
        /// 取状态背景色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateCellBackColor(DeskState _state)
        {
            // Every branch and the initial value are white, so the result is white for any state.
            Color color = Color.FromArgb(255, 255, 255);
            switch (_state)
            {
                case DeskState.None:
                case DeskState.Free:
                    color = Color.White;
                    break;
                case DeskState.Using:
                    color = Color.White;
                    break;
                case DeskState.PrePay:
                    color = Color.White;
                    break;
                case DeskState.UnClean:
                    color = Color.White;
                    break;
                case DeskState.Disabled:
                    color = Color.White;
                    break;
            }
            return color;
        }

        /// <summary>
        /// 取状态描边颜色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateBorderColor(DeskState _state, Color _defaultColor)
        {
            // Free, None, Temporary and unlisted states return the caller's _defaultColor. The
            // Using border red (255,66,54) is darker than the red fill used by the bar methods,
            // while PrePay and UnClean match their bottom-bar colours.
            Color color = _defaultColor;
            switch (_state)
            {
                case DeskState.Using:
                    color = Color.FromArgb(255, 66, 54);
                    break;
                case DeskState.PrePay:
                    color = Color.FromArgb(0, 160, 233);
                    break;
                case DeskState.UnClean:
                    color = Color.FromArgb(255, 227, 0);
                    break;
                case DeskState.Disabled:
                    color = Color.FromArgb(150, 235, 235, 235);
                    break;
            }
            return color;
        }

        /// <summary>
        /// 取桌台状态角标
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetDeskStateIcon(DeskData data)
        {
            // An empty string means no corner icon. That covers Free, Using, Disabled, None and a
            // PrePay desk without OrderData.
            string loadfile = string.Empty;
            switch (data.UseState)
            {
                case DeskState.PrePay:
                    //更新为预结图标
                    if (data.OrderData != null)
                    {
                        // The path is resolved against the process's current working directory,
                        // not the executable's folder, and the file's existence is not checked.
                        // The relative part uses Windows backslashes.
                        loadfile = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Desk\ic_yj.png");
                    }
                    break;
                case DeskState.UnClean:
                    //更新为待清图标
                    loadfile = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Desk\ic_dq.png");
                    break;
                case DeskState.Temporary:
                    //暂结状态图标
                    loadfile = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Desk\ic_zj.png");
                    break;
                default:
                    break;
            }
            return loadfile;
        }
        #endregion
    }
}
