/*
 * Queries the cached order for the table in Bean.Tableno, displays it, and sends confirm, cancel
 * or edit requests through PBWebBrowserProxy. Connection settings and operator identity are
 * captured once into readonly fields when the processor is built. Select closes the window with
 * DialogResult.OK when no cached order exists. Confirm and cancel retry failed calls and only log
 * the outcome. EditOrder opens a modal browser page and reports errors on screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.Child.SaleInfo;
using WCT3.PBWebBrowser;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.ComfirmOrder.EditBrowser;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, PBWebBrowserProxy>
    {
        /// <summary>
        /// These initializers run when FrmMain's constructor creates the processor, so login data
        /// must already be present then, and later changes are not seen.
        /// </summary>
        readonly string m_baseUrl = SysConfig.WctbaseUrl;
        readonly string m_websocketurl = SysConfig.Wctwebsocketurl;
        readonly long m_tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
        readonly long m_branchId = SysEnvironment.LoginData.OperatorData.BranchId;
        readonly string m_operCode = SysEnvironment.LoginData.OperatorData.UserCode.ToString();
        #region constructor

        public FrmMainProcessor(FrmMain _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
            Proxy = new PBWebBrowserProxy();
        }

        #endregion

        #region event handle

        public void SelectInit()
        {
            // Entry point that FrmMain passes by name to UIAssistor.AsyncCall; InitData ignores
            // its argument and runs Select.
            InitData(null);
        }

        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            Select();
        }
        #endregion

        #region methods
        public void Select()
        {
            Face.lblDefaultTip.Visible = true;
            var tableNo = Bean.Tableno;
            SaveViewState();
            if (ValidateParameters() == false)
            {
                return;
            }
            try
            {
                // A non-empty Msg means the query failed. Returning here still runs the finally
                // block, so the loading hint is hidden.
                APIResult result = Proxy.GetCacheConfimOrder(m_baseUrl, m_tenantId, m_branchId, tableNo);
                if (result.Msg != null && result.Msg != "")
                {
                    SysUIAssistor.ShowPrompt("查询异常", result.Msg);
                    return;
                }
                // No cached order for this table: the window closes itself with DialogResult.OK
                // and Bean.OrderData keeps its previous value.
                if (result.Data == null || string.IsNullOrEmpty(result.Data.ToString()))
                {
                    Face.DialogResult = DialogResult.OK;
                    Face.Close();
                    return;
                }
                Bean.OrderData = (ScanCodeOrderMasterModel)result.Data;
                // The panels receive the result of Serial.Copy instead of the object held in
                // Bean.OrderData.
                var orderData = Microsoft.Common.Serial.Copy(Bean.OrderData) as ScanCodeOrderMasterModel;
                ShowData(orderData);
            }
            catch (Exception ex)
            {
                SysUIAssistor.HideMessage(Face, true);
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Face.lblDefaultTip.Visible = false;
            }
            // The returns inside the try skip this check; it is reached after a successful load or
            // after an exception.
            if (Bean.OrderData != null)
                LoadViewState();
        }

        public void ShowData(ScanCodeOrderMasterModel _orderData)
        {
            FrmMain face = Face;
            // A null order skips the panels, but the footer state is still refreshed.
            if (_orderData != null)
            {
                face.baseInfo.ShowData(_orderData);
                face.salePanel.ShowData(_orderData);
            }
            Face.SetEnabled();
        }

        public void SaveViewState()
        {
        }

        public void LoadViewState()
        {
        }

        public bool ValidateParameters()
        {
            string msg = null;
            if (msg != null)
            {
                MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> ConfirmOrder()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            var tableName = Bean.Tableno;
            var execCount = 0;
            try
            {
                APIResult a = null;
                // execCount is 1 after the first call, and the loop repeats while Msg is non-empty
                // and execCount <= 3. That allows at most four calls, each failed one followed by
                // a 500 ms pause, including the last.
                do
                {
                    execCount++;
                    a = Proxy.ConfimOrder(m_baseUrl, m_websocketurl, m_tenantId, m_branchId, tableName, m_operCode);
                    if (!string.IsNullOrEmpty(a.Msg))
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                } while (!string.IsNullOrEmpty(a.Msg) && execCount <= 3);
                // Only the last attempt's Msg is kept; earlier failures are overwritten.
                if (!string.IsNullOrEmpty(a.Msg))
                {
                    result.ErrMessage = a.Msg;
                    result.Data = false;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            // Errors go only to the log; FrmMain calls this from a background task and discards
            // the result.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("确认订单错误:{0}", result.ErrMessage), GLogEnum.WriteText);
            }
            return result;
        }

        public SQLResult<bool> CancelOrder()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            var tableName = Bean.Tableno;
            var execCount = 0;
            try
            {
                APIResult a = null;
                do
                {
                    execCount++;
                    // Same four-attempt retry as ConfirmOrder, without the operator code.
                    a = Proxy.CancelCacheConfimOrder(m_baseUrl, m_websocketurl, m_tenantId, m_branchId, tableName);
                    if (!string.IsNullOrEmpty(a.Msg))
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                } while (!string.IsNullOrEmpty(a.Msg) && execCount <= 3);
                if (!string.IsNullOrEmpty(a.Msg))
                {
                    result.ErrMessage = a.Msg;
                    result.Data = false;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("取消确认订单错误:{0}", result.ErrMessage), GLogEnum.WriteText);
            }
            return result;
        }

        public SQLResult<bool> EditOrder()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            var tableName = Bean.Tableno;
            // A waiting message covers Face during the modal edit; both the success path and the
            // exception path hide it before any error box appears.
            SysUIAssistor.ShowMessage(Face, true);
            try
            {
                APIResult a = EditCacheConfimOrder(m_baseUrl, m_websocketurl, m_tenantId, m_branchId, tableName, m_operCode);
                SysUIAssistor.HideMessage(Face, true);
                if (!string.IsNullOrEmpty(a.Msg))
                {
                    result.ErrMessage = a.Msg;
                    result.Data = false;
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.HideMessage(Face, true);
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
            }
            return result;
        }
        #endregion
        #region private

        private APIResult EditCacheConfimOrder(string baseUrl, string websocketurl, long tenantId, long branchId, string tableName, string operaCode)
        {
            APIResult result = new APIResult();
            try
            {
                // baseUrl is joined without a separator, so it needs its own trailing slash.
                // Tenant 5, branch 7, table A1 and operator 100 give the suffix
                // Areas/UI/View/index.html?mno=5&sno=7&tno=A1&pc=1&tname=&phone=&sxid=&token=&empno=100#/.
                string url = baseUrl + string.Format("Areas/UI/View/index.html?mno={0}&sno={1}&tno={2}&pc=1&tname=&phone=&sxid=&token=&empno={3}#/", tenantId, branchId, tableName, operaCode);
                // The using block disposes the dialog once ShowDialog returns.
                using (FrmEdit frm = new FrmEdit())
                {
                    frm.OpenUrl(url);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Msg is set only here, so EditOrder reports success whenever the dialog opens and
                // closes without an exception.
                result.Msg = "修改订单出错"+ex.Message;
            }
            return result;
        }
        #endregion
    }
}
