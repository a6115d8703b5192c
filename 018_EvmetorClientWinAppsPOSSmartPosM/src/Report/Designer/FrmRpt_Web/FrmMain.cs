/*
 * Shows a web report page inside an embedded BlinkBrowser. The form hands itself to the browser as
 * its global script object and loads OpenUrl on load with the browser hidden. When the document is
 * ready, it either prompts for a new login or strips the page's menus by script and then shows the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_Web
{
    /// <summary>
    /// 点菜
    /// </summary>
    public partial class FrmMain : FrmSetBase
    {
        private PaginationResult<List<SaleOrderData>> m_pageResult = new PaginationResult<List<SaleOrderData>>();

        /// <summary>
        /// 点菜结果（前端js调用）
        /// </summary>
        public PaginationResult<List<SaleOrderData>> PageResult { get => m_pageResult; set => m_pageResult = value; }

        /// <summary>
        /// Read only once, in InitFace, so it has to be set before the form loads; changing it
        /// later does not reload the page.
        /// </summary>
        private string m_openUrl;

        /// <summary>
        /// 打开的地址
        /// </summary>
        public string OpenUrl { get => m_openUrl; set => m_openUrl = value; }

        public FrmMain()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            // PageResult is marked for front-end script calls, and this line gives the browser the
            // form as its global script object.
            this.blinkBrowser1.GlobalObjectJs = this;            
        }

        #region --1 加载页面--
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        public override void ReloadData()
        {
            
        }
        #endregion

        /// <summary>
        /// 初始化界面设置
        /// </summary>
        private void InitFace()
        {
            // The browser stays hidden while the page loads. Only the ready callback shows it
            // again, after the menus are removed.
            this.blinkBrowser1.Hide();
            blinkBrowser1.DocumentReadyCallback += BlinkBrowser1_DocumentReadyCallback;
            blinkBrowser1.Url = OpenUrl;
            this.blinkBrowser1.Focus();
        }

        public void SetEnabled()
        {
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        private void BlinkBrowser1_DocumentReadyCallback()
        {
            // A page title containing "登录" (login) means the site served its login page. The
            // prompt is shown and the browser stays hidden.
            if (blinkBrowser1.Title.Contains("登录"))
            {

                SysUIAssistor.ShowPrompt("登录失效, 请重新登录!");
                return;
            }
            HideElement();
            this.blinkBrowser1.Show();
        }

        /// <summary>
        /// 隐藏菜单
        /// </summary>
        private void HideElement()
        {
            // Each lookup falls back to an empty {style:{}} object, so a missing element turns its
            // line into a no-op instead of a script error. Only the first element of each class is
            // changed.
            this.blinkBrowser1.InvokeJSW(@"(document.getElementsByClassName('sidebar-menu')[0]||{style:{}}).style.display='none';
                                        (document.getElementsByClassName('horizontal-menu')[0]||{style:{}}).style.display='none';
                                        (document.getElementsByClassName('page-body')[0]||{style:{}}).style.paddingTop='0';
                                        (document.getElementsByClassName('btn-export')[0]||{style:{}}).style.display='none';");
        }
    }
}
