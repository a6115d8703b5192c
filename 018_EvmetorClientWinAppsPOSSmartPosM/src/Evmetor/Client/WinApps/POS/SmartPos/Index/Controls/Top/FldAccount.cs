/*
 * Shows the logged-in tenant code and branch name beside an icon button that pops up the account
 * summary form. InitFace runs on load, once the control sits on its form, because it reads
 * ParentForm to hand the main form to the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AccountSummary;
using Evmetor.Client.WinApps.POS.SmartPos.Index;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Top {
    /// <summary>
    /// 操作员表框
    /// （系统界面左侧的按钮区域）
    /// </summary>
    public partial class FldAccount : UserControl {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FldAccount() {
            InitializeComponent();
        }
        public FrmIndex mainForm;
        /// <summary>
        /// 加载视图
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.InitFace();
        }

        public System.EventHandler CustomClick;

        /// <summary>
        /// 初始化界面参数
        /// </summary>
        private void InitFace() {
            // The label reads as the tenant code in square brackets, followed by the branch name.
            lblAccount.Text = "[" + ((BaseData)SysEnvironment.LoginData.OperatorData).TenantCode + "]" + SysEnvironment.LoginData.OperatorData.BranchName;
            var accountSummary = new FrmAccountSummary();
            accountSummary.FrmIndex = this.ParentForm as FrmIndex;
            // Both offsets below read this popup's width, so it must be assigned first; for
            // example, a 700-wide popup gives OffsetLeft -620 and ArrowLefOffset 620.
            this.btnAccount.PopupForm = accountSummary;
            this.btnAccount.PopupExtensionData.BackColor = Color.White;
            //让他向左偏移，偏移量为弹出窗口的宽度，实现右对齐效果
            this.btnAccount.PopupExtensionData.OffsetLeft = 0 - (this.btnAccount.PopupForm.Width) + 80;
            //调整三角形箭头的位置，操作按钮移动了，所以三角箭头也要调整
            this.btnAccount.PopupExtensionData.ArrowLefOffset = this.btnAccount.PopupForm.Width - 80;
        }
    }
}
