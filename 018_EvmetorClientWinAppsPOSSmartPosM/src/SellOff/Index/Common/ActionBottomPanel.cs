using Microsoft.Common;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common
{
    /// <summary>
    /// 估清底部操作区
    /// </summary>
    public partial class ActionBottomPanel : UserControl
    {
        /// <summary>
        /// 窗体
        /// </summary>
        private FrmMain mainForm;

        /// <summary>
        /// 视图
        /// </summary>
        private ChooseView view;

        /// <summary>
        /// 购物车
        /// </summary>
        private CartShell cart;

        /// <summary>
        /// One proxy per panel, used for every delete and cancel call.
        /// </summary>
        private SellOffProxy proxy = new SellOffProxy();

        /// <summary>
        /// 估清底部操作区
        /// </summary>
        /// <param name="_mainForm">Main窗体</param>
        /// <param name="_view">ChooseView试图</param>
        /// <param name="_cart">购物车</param>
        public ActionBottomPanel(FrmMain _mainForm, ChooseView _view, CartShell _cart)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
            cart = _cart;
        }

        /// <summary>
        /// 窗体初始化触发事件
        /// </summary>
        /// <param name="e">窗体初始化触发事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //设置状态
            SetEnabled();
        }

        /// <summary>
        /// 按钮触发事件
        /// </summary>
        /// <param name="sender">按钮</param>
        /// <param name="e">触发参数</param>
        void buttons_click(object sender, EventArgs e)
        {
            // Buttons are told apart by control name, so the sender must be a Control.
            string tag = (sender as Control).Name;

            if (tag == btnCancel.Name)
            {
                Cancel();
            }
            // Runs after every click, including a cancelled confirm, so the button follows the
            // current list.
            SetEnabled();
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        public void SetEnabled()
        {
            // Enabled whenever the list has entries, even if all of them are disabled. In that
            // case Cancel finds nothing to cancel and shows the prompt. Cancel is reached only
            // through this button, so SellOffList is not null there.
            btnCancel.Enabled = mainForm.Bean.SellOffList != null && mainForm.Bean.SellOffList.Count > 0;
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel()
        {
            // Only entries whose IsDisabled is not "1" are cancelled. A null IsDisabled counts as
            // active.
            List<SellOffData> sellOffList = mainForm.Bean.SellOffList.Where(f => f.IsDisabled != "1").ToList();

            if (sellOffList.Count == 0)
            {
                SysUIAssistor.ShowPromptWithOffset("没有估清的菜品！");
                return;
            }

            if (SysUIAssistor.ShowConfirmWithOffset(string.Format("确定取消全部菜品估清吗?")) != DialogResult.OK)
            {
                return;
            }

            // Each entry is deleted on its own. The return inside the lambda ends only the current
            // entry, so a failed delete shows its error and the loop goes on to the next one.
            List<SellOffData> failedList = new List<SellOffData>();
            sellOffList.ForEach(f =>
            {
                SQLResult<SellOffData> result = proxy.Delete(f);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    failedList.Add(f);
                    SysUIAssistor.ShowErrorMessage(this.ParentForm, result.ErrMessage, result);
                    return;
                }
            });
            sellOffList.RemoveAll(f => failedList.Contains(f));

            // Receives only the entries whose delete succeeded.
            proxy.CancelClearItem(sellOffList);

            // Keeps only the entries skipped above and those whose delete failed. For example, with
            // 5 entries, 2 of them marked "1", 3 are cancelled and the list shrinks to those 2.
            mainForm.Bean.SellOffList = mainForm.Bean.SellOffList.Where(f => f.IsDisabled == "1" || failedList.Contains(f)).ToList();

            // Reloads both the cart and the dish list, so neither still shows the cancelled marks.
            view.RefreshData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
