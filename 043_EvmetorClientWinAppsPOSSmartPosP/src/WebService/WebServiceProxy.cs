/*
 * Runs lookup and print jobs on this terminal through SaleOrderProxy, KitchenPrintProxy and
 * PrintTemplate and reports results as plain values. SelectByOrderNo, KitPrint, PrintLabel and
 * ServerVersion catch exceptions, log them and return null, an empty string or a message; for the
 * print methods, an empty string means success. SaleReceipt and TotalReceipt have no catch, so
 * their exceptions reach the caller. GetCurrentTakeNo asks TakeNoProxy locally instead of calling
 * over HTTP.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class WebServiceProxy
    {

        #region 全局属性的实例化


        private readonly SaleOrderProxy m_saleorderproxy = new SaleOrderProxy();

        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();

        private readonly PrintTemplate m_printtemplate = new PrintTemplate();

        #endregion

        #region 根据单号获取订单信息

        /// <summary>
        /// 根据单号获取订单信息。
        /// </summary>
        /// <param name="_orderno"></param>
        /// <returns></returns>
        public LocalMode.Sale.SaleOrder.SaleOrderData SelectByOrderNo(string _orderno)
        {
            LocalMode.Sale.SaleOrder.SaleOrderData _model = null;
            try
            {
                // A null order number or a null result from SelectByOrderNo throws here and is
                // caught, so null comes back for any failed lookup.
                _model = m_saleorderproxy.SelectByOrderNo(_orderno.Trim(),false).Data;

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("根据单号获取订单信息(WebServiceProxy)异常，原因:{0}", ex.Message), GLogEnum.logInfo);
            }

            return _model;
        }

        #endregion

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="orderData"></param>
        /// <param name="printType"></param>
        /// <param name="sourceAreaName"></param>
        /// <returns></returns>
        public string KitPrint(SaleOrderData orderData, int printType,string sourceAreaName = null)
        {
            string msg = string.Empty;
            try
            {
                // The int is cast to KitPrintType without a range check, and the items printed are
                // orderData.ItemList.
                m_kitchenprintproxy.KitPrint(orderData, orderData.ItemList, (KitPrintType)printType, sourceAreaName);
            }
            catch (Exception ex)
            {
                // Only a thrown exception produces a non-empty result.
                msg = "打印厨打失败，原因：" + ex.Message;
                GLog.Instance.WriteLog("(WebServiceProxy)" + msg, GLogEnum.logInfo);
            }

            return msg;
        }

        /// <summary>
        /// 打标签功能
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public string PrintLabel(SaleOrderData saleOrderData)
        {
            string msg = string.Empty;
            try
            {
                // Labels are printed from the order's own ItemList; a null saleOrderData throws
                // and comes back as a message.
                m_printtemplate.PrintLabel(saleOrderData, saleOrderData.ItemList);
            }
            catch (Exception ex)
            {
                msg = "打印标签失败，原因：" + ex.Message;
                GLog.Instance.WriteLog("(WebServiceProxy)" + msg, GLogEnum.logInfo);
            }

            return msg;
        }


        /// <summary>
        /// 按菜重打
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_title"></param>
        /// <returns></returns>
        public string SaleReceipt(LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData,string _title = "结账单")
        {
            // Returns PrintTemplate's ErrMessage as is; a null saleOrderData throws to the caller,
            // since nothing is caught here.
            return m_printtemplate.SaleReceipt(saleOrderData, saleOrderData.ItemList, _title).ErrMessage;

        }

        /// <summary>
        /// 按总单重打
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="PrintAgain"></param>
        /// <param name="isReturn"></param>
        /// <returns></returns>
        public string TotalReceipt(LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData, bool PrintAgain = false, bool isReturn = false)
        {
            // PrintAgain and isReturn are passed through unchanged; as with SaleReceipt,
            // exceptions are not caught.
            return m_printtemplate.PrintTotalReceipt(saleOrderData, saleOrderData.ItemList, PrintAgain, isReturn).ErrMessage;
        }

        /// <summary>
        /// 获取网关版本号
        /// </summary>
        /// <returns></returns>
        public string ServerVersion()
        {
            string msg = "";
            try
            {
                //查询当前程序版本
                msg = SysEnvironment.SysVersionsNo;

                return msg;
            }
            catch (Exception ex)
            {
                msg = string.Format("获取当前版本号失败，原因：" + ex.Message);
                GLog.Instance.WriteLog("(WebServiceProxy)" + msg, GLogEnum.logInfo);
                // On failure the error is only logged and an empty string is returned, which
                // callers cannot tell apart from an empty version number.
                return "";
            }
        }

        /// <summary>
        /// 获取当前取餐号
        /// </summary>
        /// <returns></returns>
        public SQLResult<String> GetCurrentTakeNo()
        {
            // Served by the local TakeNoProxy singleton, whereas
            // WebServiceClientProxy.GetCurrentTakeNo asks the master cashier over HTTP.
            return TakeNoProxy.Instance.GetCurrentTakeNo();
        }



    }
}
