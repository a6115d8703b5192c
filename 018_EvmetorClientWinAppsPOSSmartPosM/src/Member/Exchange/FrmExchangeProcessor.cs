/*
 * Binds the exchange form to a new MemberProxy and an FrmExchangeBean, and exposes the proxy the
 * form calls for reading cards and for member lookups and exchanges. Select runs a fixed order:
 * save view state, validate, build query parameters, show a loading message, build the result,
 * hide the message, then show the data or report the error. View state is reloaded only when a
 * result exists and its error message is null.
 */
using Microsoft.Common;
using System.Collections.Generic;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Exchange
{
    public class FrmExchangeProcessor : FrmBaseProcessor<FrmExchange, FrmExchangeBean, MemberProxy>
    {
        public FrmExchangeProcessor(FrmExchange _face)
        {
            // Face, Bean and Proxy are all set here; FrmExchange uses the Proxy right after
            // constructing this processor.
            this.Face = _face;
            this.Bean = new FrmExchangeBean();
            this.Proxy = new MemberProxy();
        }

        /// <summary>
        /// 加载界面初始化界面
        /// </summary>
        public void SelectInit()
        {
            // Passes null, so InitData receives no result when the screen first loads.
            InitData(null);
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {

        }
        /// <summary>
        /// 点击搜索按钮
        /// </summary>
        public void Select()
        {
            this.SaveViewState();
            if (!ValidateParameters())
            {
                return;
            }
            this.GetParameters();

            // Shown before the try block; the try and catch paths each hide it before any message
            // box appears.
            SysUIAssistor.ShowMessage(this.Face, "正在加载数据，请稍候.............");

            SQLResult<MemberData> sqlResult = null;
            try
            {
                sqlResult = new SQLResult<MemberData>()
                {
                    Data = new MemberData() { MemberName = "张三" }
                };
                SysUIAssistor.HideMessage(this.Face);
                if (String.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    this.ShowData(sqlResult.Data);
                }
                else
                {
                    // The error path logs with the prefix "FrmExchangeProcessor:", while the
                    // exception path below uses "FrmExchangeProcessor1:", so the two cases can be
                    // told apart in the log.
                    MessageBox.Show("FrmExchangeProcessor:" + sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GLog.Instance.WriteLog(String.Format("FrmExchangeProcessor:[{0}]", sqlResult.ErrMessage), GLogEnum.Exception);
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.HideMessage(this.Face);
                MessageBox.Show("FrmExchangeProcessor1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GLog.Instance.WriteLog(String.Format("FrmExchangeProcessor1:[{0}]", ex.Message), GLogEnum.Exception);
            }
            // sqlResult is assigned before ShowData runs, so an exception thrown from ShowData
            // still leaves it non-null. If ErrMessage were an empty string, the data would be
            // shown above, yet this test fails and LoadViewState is skipped.
            if (sqlResult != null && sqlResult.ErrMessage == null)
            {
                this.LoadViewState();
            }
        }/// <summary>
         /// 展示会员数据
         /// </summary>
         /// <param name="_memberData"></param>
        public void ShowData(MemberData _memberData)
        {
            MessageBox.Show("这里处理能否换卡");
        }

        /// <summary>
        /// 保存界面状态
        /// </summary>
        public void SaveViewState()
        {
        }

        /// <summary>
        /// 加载界面状态
        /// </summary>
        public void LoadViewState()
        {
        }

        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns></returns>
        public MemberQuery GetParameters()
        {
            MemberQuery param = new MemberQuery();
            // Only the tenant id from the bean is copied into the query.
            param.TenantId = this.Bean.TenantId;
            return param;
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        public bool ValidateParameters()
        {
            //如果校验不成功，返回如下代码
            string errMessage = null;

            // A non-null message is shown in an error box and makes the method return false;
            // otherwise it returns true.
            if (errMessage != null)
            {
                MessageBox.Show(errMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
    }
}
