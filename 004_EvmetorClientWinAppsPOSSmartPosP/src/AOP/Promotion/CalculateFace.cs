/*
 * Builds a fresh Calculator for each pricing request and hands it the sale order plus a
 * ReferParameter. The ReferParameter is stamped with the current local date as "yyyy-MM-dd" and,
 * for most calls, the 24-hour time as "HH:mm:ss". The static methods differ only in which
 * parameter fields they fill and which Calculator method they call. Each one returns the
 * Calculator's SQLResult unchanged.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.AOP.Promotion
{
    public class CalculateFace
    {

        public CalculateFace()
        {
        }

        /// <summary>
        /// 计价
        /// </summary>
        /// <param name="_saleOrder">与输出订单的输入订单</param>
        /// <param name="_action">交易状态, 
        /// add:新单, 
        /// modify:改单(包括异常退菜）, 
        /// deposit:订金, 
        /// view:查单(包括桌台信息等也发生改变的查询)</param>
        /// <returns></returns>
        public static SQLResult<bool> Calculate(SaleOrderData _saleOrder, string _action = "add")
        {
            // Date and time are taken from a single read of DateTime.Now, so they always come
            // from the same moment.
            DateTime _now = DateTime.Now;
            // Action is passed through as given; callers that omit it get "add".
            ReferParameter _parameter = new ReferParameter() {
                WorkDate = _now.ToString("yyyy-MM-dd"),
                WorkTime = _now.ToString("HH:mm:ss"),
                Action = _action
            };
            
            Calculator _calculator = new Calculator();
            // The Calculator's result is returned as is, with no error handling at this level.
            return _calculator.Calculate(_saleOrder, _parameter);
        }

        /// <summary>
        /// 单品计价
        /// </summary>
        /// <param name="_saleOrder">与输出订单的输入订单</param>
        /// <param name="_saleitemData">单品信息</param>
        /// <param name="_saleCurOrder">专为券行计价新增的订单参数</param>
        /// <param name="_action">交易状态, 
        /// add:新单, 
        /// modify:改单(包括异常退菜）, 
        /// deposit:订金, 
        /// view:查单(包括桌台信息等也发生改变的查询)</param>
        /// <returns></returns>
        public static SQLResult<bool> CalculateSing(SaleOrderData _saleOrder, SaleItemData _saleitemData, SaleOrderData _saleCurOrder, string _action = "add")
        {
            DateTime _now = DateTime.Now;
            ReferParameter _parameter = new ReferParameter()
            {
                WorkDate = _now.ToString("yyyy-MM-dd"),
                WorkTime = _now.ToString("HH:mm:ss"),
                Action = _action
            };

            Calculator _calculator = new Calculator();
            // The full order, the single item and _saleCurOrder all go to the Calculator together.
            // The parameter carries the same date, time and action fields as in Calculate.
            return _calculator.CalculateSing(_saleOrder, _saleitemData,  _saleCurOrder, _parameter);
        }

        public static SQLResult<List<RegularData>> GetEffectPromotionList(SaleOrderData _saleOrder)
        {
            // Only WorkDate is set here; WorkTime and Action keep whatever defaults ReferParameter
            // has.
            ReferParameter _parameter = new ReferParameter()
            {
                WorkDate = DateTime.Now.ToString("yyyy-MM-dd"),
            };

            Calculator _calculator = new Calculator();
            return _calculator.GetEffectPromotionList(_saleOrder, _parameter);
        }

        public static SQLResult<bool> CalculateEffectPromotionList(SaleOrderData _saleOrder, long proid)
        {
            DateTime _now = DateTime.Now;
            // The promotion id travels in ProId next to the date and time. Action is not set here,
            // unlike in Calculate and CalculateSing.
            ReferParameter _parameter = new ReferParameter()
            {
                WorkDate = _now.ToString("yyyy-MM-dd"),
                WorkTime = _now.ToString("HH:mm:ss"),
                ProId = proid,
            };

            Calculator _calculator = new Calculator();
            return _calculator.CalculateEffectPromotionList(_saleOrder, _parameter);
        }
    }
}
