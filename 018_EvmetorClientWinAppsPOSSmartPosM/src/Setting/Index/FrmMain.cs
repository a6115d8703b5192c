/*
 * Hosts the POS settings area: it checks the operator's setting permission and embeds a home panel
 * of buttons that fills the form. A click on a button is logged, and the button name is mapped to
 * a form type name. That form is created from the main executable by reflection, docked inside
 * this form as a child, and the home panel is hidden. When the child closes, the home panel comes
 * back. ReloadData repeats the permission check and rebuilds the home panel, which is held in the
 * shared frmHome field.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Home;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ButtonItem = Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Index
{
    public class FrmMain : FrmBaseChild
    {
        /// <summary>
        /// Created by InitFace, replaced on every ReloadData, and shown again whenever a child
        /// settings form closes.
        /// </summary>
        FrmHome frmHome;
        public FrmMain()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            // An operator without the setting grant must pass the authorization dialog; if it does
            // not return OK, OnLoad returns before base.OnLoad and InitFace, so the form stays
            // empty.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.PosSetting)
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.PosSetting), false, null, true) != DialogResult.OK)
                { return; }
            }
            base.OnLoad(e);
            InitFace();
            InitData();
        }
        #region 事件
        /// <summary>
        /// Hooked to FrmHome.AfterItemClick; the sender is expected to be the clicked ButtonItem,
        /// whose Name selects the child form.
        /// </summary>
        private void frmHome_itemClick(object sender, EventArgs e)
        {
            ShowChild(sender as ButtonItem);
        }

        /// <summary>
        /// Subscribed on each child form built by GetChildForm, so closing any settings page brings
        /// the home panel back.
        /// </summary>
        private void frmChild_closed(object sender, FormClosedEventArgs e)
        {
            frmHome.Visible = true;
            frmHome.BringToFront();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Finds the first control that is not the home panel, normally the open child settings
            // form; only that one control is moved.
            Control ctrlOther = null;
            foreach (Control ctrl in this.Controls)
            {
                if (!(ctrl is FrmHome))
                {
                    ctrlOther = ctrl;
                    break;
                }
            }
            if (ctrlOther != null)
            {
                // Removing and adding it again puts it through layout in the resized form, and
                // BringToFront keeps it above the docked home panel.
                this.Controls.Remove(ctrlOther);
                this.Controls.Add(ctrlOther);
                ctrlOther.BringToFront();
            }
        }
        #endregion

        #region 初始化界面数据
        public void InitFace()
        {
            // Also stored in frmHome, because frmChild_closed, ShowChild and ReloadData all act on
            // that field.
            FrmHome frm = frmHome = new FrmHome();
            // A Form must have TopLevel false before it can be added to another control's Controls
            // collection.
            frm.TopLevel = false;
            frm.Dock = DockStyle.Fill;
            this.Controls.Add(frm);
            frm.AfterItemClick = frmHome_itemClick;
            frm.Show();
        }
        void InitData()
        {

        }
        #endregion
        public override void ReloadData()
        {
            // Same permission check as OnLoad, but here a refused dialog hides the whole form
            // instead of leaving it blank.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.PosSetting)
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.PosSetting), false, null, true) != DialogResult.OK)
                {
                    this.Visible = false;
                    return;
                }
            }
            if (frmHome != null)
            {
                // The old panel is removed and disposed before InitFace builds a new one, so
                // repeated reloads do not stack home panels.
                this.Controls.Remove(frmHome);
                frmHome.Dispose();
            }
            InitFace();
        }
        void DispatchAction(string _key)
        {
            switch (_key)
            {
                case "btnBack":
                    frmHome.BringToFront();
                    break;
                default: break;
            }
        }

        void ShowChild(ButtonItem _button)
        {
            GLog.Instance.WriteLog(string.Format("点击{0}[{1}]设置:{2}", _button.ItemText, _button.Name, "SmartPos.Modules.Setting.Index"), GLogEnum.InteractionLog);
            // For example, a button named btnCashBox maps to FrmSet_CashBox.
            string strformName = GetMappingFormName(_button.Name);
            // A new form is created on each click; when no form comes back, the home panel stays
            // in front and a message box is shown instead.
            Form frm = GetChildForm(strformName) as Form;
            if (frm != null)
            {
                frmHome.Visible = false;
                (frm as FrmSetBase).Caption = _button.ItemText;
                frm.Show();
                frm.BringToFront();
            }
            else
            {
                frmHome.Visible = true;
                frmHome.BringToFront();
                MessageBox.Show("功能未实现！");
            }
        }

        string GetMappingFormName(string _buttonName)
        {
            // A name not listed falls to default and is returned unchanged, so a button named
            // exactly like a form type still resolves.
            string _mapping = _buttonName;
            switch (_buttonName)
            {
                case "btnPrintTicket": _mapping = "FrmSet_PrintTicket"; break;
                case "btnScreen": _mapping = "FrmSet_DoubleScreen"; break;
                case "btnCashBox": _mapping = "FrmSet_CashBox"; break;
                case "btnBarScale": _mapping = "FrmSet_BarScale"; break;
                case "btnValuateScale": _mapping = "FrmSet_ValuateScale"; break;
                case "btnCardReader": _mapping = "FrmSet_CardReader"; break;
                case "btnPos": _mapping = "FrmSet_Pos"; break;
                // These two targets contain a dot, so after the namespace prefix in GetChildForm
                // they resolve to types below the Designer namespace rather than directly in it.
                case "btnKitchenPrint": _mapping = "KitchenPrint.FrmMain"; break;
                case "btnAppResponse": _mapping = "FrmSet_AppResponse"; break;
                case "btnShortKeys": _mapping = "FrmSet_ShortKeys"; break;
                case "btnOther": _mapping = "FrmSet_Other"; break;
                case "btnPrintLabel": _mapping = "FrmSet_PrintLabel"; break;
                case "btnShortcutKey": _mapping = "FrmSet_ShortcutKey"; break;
                case "btnBackupsData": _mapping = "FrmSet_BackupsData"; break;
                case "btnDownloadAPP": _mapping = "FrmSet_DownloadApp"; break;
                case "btnDataSynchronization": _mapping = "FrmSet_DataSynchronization"; break;
                case "btnCustDisplay": _mapping = "FrmSet_CustDisplay"; break;
                case "btnNewKitchenPrint": _mapping = "KitchenPrintNew.FrmMain"; break;
                default: break;
            }
            return _mapping;
        }

        /// <summary>
        /// 加载子窗口
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        Form GetChildForm(string _name)
        {
            // The name is appended to the Designer namespace and looked up in the main executable
            // in the run path; for example, FrmSet_Pos becomes
            // Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.FrmSet_Pos.
            Form form = Assemble.CreateInstance(AppTool.GetRunPath() + "\\Evmetor.Client.WinApps.POS.SmartPos.exe", "Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer." + _name) as Form;
            if (form is FrmSet_Other)//支付方式需要操作主页面事件
            {
                // Besides the usual embedding steps, this form receives the top-level FrmIndex
                // that contains this form.
                FrmSet_Other f = form as FrmSet_Other;
                if (f != null)
                {
                    f._frmIndex = UIAssistor.GetTopForm(this) as FrmIndex;
                    f.Dock = DockStyle.Fill;
                    f.TopMost = false;
                    f.TopLevel = false;
                    if (_name != "FrmSet_CustDisplay")
                    {
                        f.Visible = true;
                    }
                    this.Controls.Add(f);
                    form.FormClosed += frmChild_closed;//关闭后的动作
                }
                return f;
            }
            if (form != null)
            {
                form.Dock = DockStyle.Fill;
                form.TopMost = false;
                form.TopLevel = false;
                // Other forms become visible as soon as they are added; FrmSet_CustDisplay is left
                // hidden until the Show call in ShowChild.
                if (_name != "FrmSet_CustDisplay")
                {
                    form.Visible = true;
                }
                this.Controls.Add(form);
                form.FormClosed += frmChild_closed;//关闭后的动作
            }
            return form;
        }

        #region Base Method

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region  IContainer components;
        private IContainer components = null;
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // FrmMain
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(721, 584);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
