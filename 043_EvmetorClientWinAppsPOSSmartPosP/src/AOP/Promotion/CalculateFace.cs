/*
 * Static entry points for promotion calculation: each reads the clock once, writes date and time
 * strings plus call-specific values into a new ReferParameter, and passes it with the order to a
 * new Calculator. Because every call creates its own Calculator, this class carries no state from
 * one call to the next. The methods differ in which ReferParameter fields they fill.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion
{
    public class CalculateFace
    {
        /// <summary>
        /// _action defaults to "add" and is passed to the calculator unchanged.
        /// </summary>
        public static SQLResult<bool> Calculate(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrder, string _action = "add")
        {
            ReferParameter _workTime = new ReferParameter();
            // Date and time come from one read of DateTime.Now, so they match.
            DateTime _now = DateTime.Now;
            // The date is a four-digit year, then month and day, dash-separated and zero-padded;
            // the time uses the 24-hour clock with seconds.
            _workTime.WorkDate = _now.ToString("yyyy-MM-dd");
            _workTime.WorkTime = _now.ToString("HH:mm:ss");
            _workTime.Action = _action;
            Calculator _calc = new Calculator();
            return _calc.Calculate(_saleOrder, _workTime);
        }

        /// <summary>
        /// 单笔商品促销计算
        /// </summary>
        /// <param name="_saleOrder">原始商品促销信息</param>
        /// <param name="_saleitemData">当前操作的商品</param>
        /// <param name="_saleCurOrder">已经促销计算完商品信息</param>
        public static SQLResult<bool> CalculateSing(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrder, LocalMode.Sale.SaleOrder.SaleItemData _saleitemData, LocalMode.Sale.SaleOrder.SaleOrderData _saleCurOrder, string _action = "add")
        {
            ReferParameter _workTime = new ReferParameter();
            DateTime _now = DateTime.Now;
            _workTime.WorkDate = _now.ToString("yyyy-MM-dd");
            _workTime.WorkTime = _now.ToString("HH:mm:ss");
            _workTime.Action = _action;
            Calculator _calc = new Calculator();
            // Passes the original order, the item being changed and the already-calculated order
            // to the calculator together with the timing parameters.
            return _calc.CalculateSing(_saleOrder,_saleitemData, _saleCurOrder, _workTime);
        }
        public static SQLResult<List<LocalMode.AOP.Promotion.RegularData>> GetEffectPromotionList(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrder)
        {
            ReferParameter _workTime = new ReferParameter();
            // Only the date is set here; WorkTime and Action keep whatever a new ReferParameter
            // holds.
            _workTime.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            Calculator _calc = new Calculator();
            return _calc.GetEffectPromotionList(_saleOrder, _workTime);
        }

        public static SQLResult<bool> CalculateEffectPromotionList(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrder,long proid)
        {
            ReferParameter _workTime = new ReferParameter();
            DateTime _now = DateTime.Now;
            _workTime.WorkDate = _now.ToString("yyyy-MM-dd");
            _workTime.WorkTime = _now.ToString("HH:mm:ss");
            // ProId selects the promotion to apply; Action is not set on this path.
            _workTime.ProId = proid;
            Calculator _calc = new Calculator();
            return _calc.CalculateEffectPromotionList(_saleOrder, _workTime);
        }

    }
}
