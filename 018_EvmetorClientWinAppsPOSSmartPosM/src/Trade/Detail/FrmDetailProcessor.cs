/*
 * Loads and displays the details of one sale order on the FrmDetail form. SelectInit fetches the
 * print-mode options, and InitData binds them to the footer combo and then calls Select. Select
 * looks the order up by the number already held in Bean.OrderData: online first when allowed,
 * offline otherwise. It stores the result in the bean and passes the object returned by
 * Serial.Copy to ShowData, which fills the info, sale and return panels.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Microsoft.Common.ShareModel;
using Microsoft.Common;
using EasyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Printer;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    public class FrmDetailProcessor : FrmBaseProcessor<FrmDetail, FrmDetailBean, SaleOrderProxy>
    {
        /// <summary>
        /// The caller must set Bean.OrderData, at least its OrderNo, before Select runs, because
        /// both the online and the offline lookup read it.
        /// </summary>
        public FrmDetailProcessor(FrmDetail _face)
        {
            Face = _face;
            Bean = new FrmDetailBean();
            Proxy = new SaleOrderProxy();
        }

        public void SelectInit()
        {
            //查询基本资料
            SaleOrderQuery innerQuery = new SaleOrderQuery();
            innerQuery.Action = "trade-search-child";
            innerQuery.TenantId = Bean.TenantId; //商户归属地ID
            SQLResult<Dictionary<string, Object>> result = Proxy.SelectInit(innerQuery);
            // A non-empty error message stops the method before InitData, so the print-mode combo
            // stays unbound and no order is loaded.
            if (!String.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return;
            }
            InitData(result);
        }

        public void InitData(SQLResult<Dictionary<string, Object>> _result)
        {
            FrmDetail face = Face;

            Dictionary<string, Object> dict = _result.Data;
            int selectIndex = 0;
            //打印方式
            List<ComItemData> printMode = dict["PrintMode"] as List<ComItemData>;
            if (printMode != null)
            {
                // Reads the saved TradePrintMode parameter and falls back to "1" when none is
                // stored.
                String printCode = SQLiteSystemParmProxy.GetValue("TradePrintMode", "1", -1L);
                // The loop has no break, so if several options carry the saved code, the last one
                // wins. With no match, index 0 stays selected. For example, a saved code "2" that
                // matches item 1 gives SelectedIndex 1.
                for (int i = 0; i < printMode.Count; i++)
                {
                    if (printMode[i].Value == printCode)
                    {
                        selectIndex = i;
                    }
                }
            }
            face.footer.cmbPrintMode.comboBox.DataSource = printMode;
            face.footer.cmbPrintMode.comboBox.SelectedIndex = selectIndex;
            // Loading the order is chained here, so one call to SelectInit both prepares the
            // options and shows the order.
            Select();
        }

        /// <summary>
        /// 根据单据编号获取单据详情
        /// </summary>
        public void Select()
        {
            SaveViewState();
            if (!ValidateParameters())
            {
                return;
            }
            //请稍后
            SysUIAssistor.ShowMessage(Face);
            SQLResult<SaleOrderData> result = null;
            try
            {
                //如果没有断网时，优先查询预结算/单据详情的数据
                if (!SysEnvironment.IsBreakNetwork)
                {
                    // The online lookup runs only when the network is up and TradeUseOnline is
                    // exactly "1". Otherwise result is still null when the code reaches the check
                    // below.
                    if (EasyConfigCy.Instance.Config?.environmentConfig?.TradeUseOnline == "1")
                    {
                        result = Proxy.SelectByNo(Bean.OrderData.OrderNo);
                        SysUIAssistor.HideMessage(Face);
                    }
                }
                //表示断网了，使用离线查询出来的数据
                if (SysEnvironment.IsBreakNetwork || !string.IsNullOrEmpty(result?.ErrMessage) || EasyConfigCy.Instance.Config?.environmentConfig?.TradeUseOnline != "1")
                {
                    //寻找参数
                    OfflineOrderQuery query = GetParameters();
                    // This point is reached when the network is down, the online lookup reported
                    // an error, or online lookup is disabled. The null-conditional on result
                    // covers the disabled case, where no online call was made.
                    result = Proxy.SelectOfflineById(query);
                    //请稍后
                    SysUIAssistor.HideMessage(Face);
                    // An offline failure ends the method here, so Bean.OrderData keeps its
                    // previous value and the panels are not refreshed.
                    if (!String.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("查询异常", result.ErrMessage);
                        return;
                    }
                }

                // For presell orders, every item is marked Edit before the data is stored and
                // shown.
                if(result.Data.SaleType == OrderType.OrderPresell)
                {
                    result.Data.ItemList.ForEach(f => {
                        f.ActionType = SeleItemActionType.Edit;
                    });
                }

                Bean.OrderData =  result.Data;
                // The bean keeps the fetched object, while the panels receive the object returned
                // by Serial.Copy instead.
                SaleOrderData need = Serial.Copy(result.Data) as SaleOrderData;
                ShowData(need);
            }
            catch (Exception ex)
            {
                // An exception hides the wait message, then logs and shows the error.
                // Bean.OrderData changes only if the failure came after it was assigned, for
                // example inside ShowData.
                SysUIAssistor.HideMessage(Face);
                GLog.Instance.WriteLog("Trade->FrmDetailProcessor->1:[" + ex.Message + "]", GLogEnum.Exception);
                MessageBox.Show("Trade->FrmDetailProcessor->1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if(Bean.OrderData != null){
                LoadViewState();
            }
        }
        /// <summary>
        /// 表示显示详情
        /// </summary>
        /// <param name="_orderData"></param>
        public void ShowData(SaleOrderData _orderData)
        {
            FrmDetail face = Face;
            // A null order skips the panels, but SetEnabled still runs.
            if (_orderData != null)
            {
                face.baseInfo.ShowData(_orderData);
                face.salePanel.ShowData(_orderData);
                face.returnPanel.ShowData(_orderData);
            }

            face.SetEnabled();
        }

        public void SaveViewState()
        {
        }

        public void LoadViewState()
        {
        }

        public OfflineOrderQuery GetParameters()
        {
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.TenantId = Bean.TenantId; //商户归属地ID 
            // Looks the order up by its number under the current tenant. Status -1 is passed as
            // given.
            query.BillNo = Bean.OrderData.OrderNo;
            query.Status = -1;
            return query;
        }

        public bool ValidateParameters()
        {
            string message = null;
            if (message != null)
            {
                MessageBox.Show(message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

    }
}
