/*
 * Runs order lookups and printing on this machine through SaleOrderProxy, KitchenPrintProxy and
 * PrintTemplate. SelectByOrderNo, KitPrint and PrintLabel catch exceptions, log them and return
 * null or an error string. SaleReceipt and TotalReceipt do not catch and pass back only the
 * ErrMessage of the print result. Every print method takes the items from the order's own
 * ItemList.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService
{
    /// <summary>
    /// WebService代理
    /// </summary>
    public class WebServiceProxy
    {
        private readonly SaleOrderProxy m_saleorderproxy = new SaleOrderProxy();
        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();
        private readonly PrintTemplate m_printtemplate = new PrintTemplate();

        /// <summary>
        /// 根据单号获取订单信息
        /// </summary>
        /// <param name="_orderno"></param>
        /// <returns></returns>
        public SaleOrderData SelectByOrderNo(string _orderno)
        {
            SaleOrderData orderData = null;
            try
            {
                // The order number is trimmed; a null number, or a null result from the lookup,
                // throws here and is logged, which leaves null as the return value.
                orderData = m_saleorderproxy.SelectByOrderNo(_orderno.Trim(), false).Data;
            }
            catch (Exception ee)
            {
                GLog.Instance.WriteLog($"根据单号获取订单信息(WebServiceProxy)异常，原因:{ee.Message}", GLogEnum.RUNDATA);
            }
            return orderData;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="orderData">订单详情（直接把订单详情对象传过来）</param>
        /// <param name="printType">1：所有厨房打印机不打印；2： 所有厨房打印机全部打印；3： 所有厨房打印机打印变动菜品</param>
        /// <param name="sourceAreaName">换位和并单前的厨打打印机名称</param>
        /// <returns>如果结果有错误信息返回，如果没有返回空字符</returns>
        public string KitPrint(SaleOrderData orderData, int printType, string sourceAreaName = null)
        {
            string returnResult = string.Empty;
            try
            {
                // printType is cast to KitPrintType without a range check, so values other than
                // those listed reach KitchenPrintProxy as given. An empty return string means only
                // that no exception was thrown.
                m_kitchenprintproxy.KitPrint(orderData, orderData.ItemList, (KitPrintType)printType, sourceAreaName);
            }
            catch (Exception ee)
            {
                returnResult = $"打印厨打失败，原因：{ee.Message}";
                GLog.Instance.WriteLog("(WebServiceProxy)" + returnResult, GLogEnum.RUNDATA);
            }
            return returnResult;
        }

        /// <summary>
        /// 补打标签
        /// </summary>
        /// <param name="saleOrderData">订单详情</param>
        /// <returns>如果结果有错误信息返回，如果没有返回空字符</returns>
        public string PrintLabel(SaleOrderData saleOrderData)
        {
            //保存标签打印
            string returnResult = string.Empty;
            try
            {
                // Prints labels for all items in the order with the fixed arguments true and 1,
                // whose effect is decided by PrintTemplate.PrintLabel.
                m_printtemplate.PrintLabel(saleOrderData, saleOrderData.ItemList, true, 1);
            }
            catch (Exception ee)
            {
                returnResult = $"打印标签失败，原因：{ee.Message}";
                GLog.Instance.WriteLog("(WebServiceProxy)" + returnResult, GLogEnum.RUNDATA);
            }
            return returnResult;
        }

        /// <summary>
        /// 结账单打印
        /// </summary>
        /// <param name="saleOrderData">订单详情</param>
        /// <returns>如果结果有错误信息返回，如果没有返回空字符</returns>
        public string SaleReceipt(SaleOrderData saleOrderData, string _title = "结账单")
        {
            // Exceptions from PrintTemplate are not caught here and reach the caller, and a null
            // saleOrderData throws before the call.
            return m_printtemplate.SaleReceipt(saleOrderData, saleOrderData.ItemList, _title, 3).ErrMessage;
        }

        /// <summary>
        /// 餐饮总单打印
        /// </summary>
        /// <param name="saleOrderData">订单详情</param>
        /// <returns>如果结果有错误信息返回，如果没有返回空字符</returns>
        public string TotalReceipt(SaleOrderData saleOrderData, bool PrintAgain = false, bool isReturn = false)
        {
            // The reprint and return flags pass through unchanged; as in SaleReceipt, only the
            // result's ErrMessage is returned.
            return m_printtemplate.TotalReceipt(saleOrderData, saleOrderData.ItemList, PrintAgain, isReturn, 3).ErrMessage;
        }
    }

}
