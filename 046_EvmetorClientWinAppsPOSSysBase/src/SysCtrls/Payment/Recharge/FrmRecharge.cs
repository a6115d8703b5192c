/*
 * Opens a recharge window that embeds one child form and takes on its size. The parameterless
 * constructor reads the saving-gift mode from member settings. It builds FrmRechargeDefault for
 * "none" or "smallsaving" and FrmRechargeSelectRule for any other value. The constructor taking
 * apply data always builds FrmRechargeDefault. On load, OpenFrom re-centres and resizes this
 * window around the child and docks the child into panelFrom. Closing the child copies its
 * DialogResult here and closes this window, so the caller's result comes from the child.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Com;


namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge
{
    /// <summary>
    /// 会员充值界面
    /// </summary>
    /// <lastmodifytime>2015-12-30</lastmodifytime>
    public class FrmRecharge : Form
    {
        /// <summary>
        /// Child form built in a constructor and shown inside panelFrom on load; its DialogResult
        /// becomes this window's result.
        /// </summary>
        private FlatMaskBase m_form; //容器窗体
        private MemberData m_merberInfo;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelFrom;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmRecharge()
        {

            this.InitializeComponent();
            if (m_form != null) { m_form.Close(); m_form.Dispose(); }
            //获取赠送规则配置
            string ruleConfig = new MemberSettingProxy().SavingGiftMode;

            // Any other value, including null, selects the rule-selection form.
            if (ruleConfig == "none" || ruleConfig == "smallsaving")//不赠送
            {
                var frmRechargeDefault = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child.FrmRechargeDefault(this);
                m_form = frmRechargeDefault;
            }
            else
            {
                var frmRechargeSelectRule = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child.FrmRechargeSelectRule(this);
                m_form = frmRechargeSelectRule;
            }

            // TopMost is set while the child is still a standalone form; OpenFrom later turns it
            // into a non-top-level control inside the panel.
            m_form.TopMost = true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmRecharge(MemberApplyData<string> applyData)
        {
            this.InitializeComponent();
            if (m_form != null) { m_form.Close(); m_form.Dispose(); }
            Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child.FrmRechargeDefault form = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child.FrmRechargeDefault(this, applyData);
            m_form = form;
            m_form.TopMost = true;
        }


        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberInfo
        {
            set
            {
                m_merberInfo = value;
            }

            get
            {
                return m_merberInfo;
            }
        }

        private string m_childPanel = "FrmRechargeSelectRule";

        /// <summary>
        /// 窗体加载前
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, which runs Form_Load.
            base.OnLoad(e);
        }
        #region 事件



        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        /// <lastmodifytime>2015-12-30</lastmodifytime>
        private void Form_Load(object sender, EventArgs e)
        {
            // Embeds the child only if one was built and it is not already shown.
            if (m_form != null && !m_form.Visible)
            {
                try
                {
                    this.OpenFrom(m_form);
                }
                catch (Exception ex)
                {


                    // On failure the message is shown and this window closes without a child, so a
                    // caller waiting on it gets control back.
                    SysUIAssistor.ShowErrorMessage("充值界面加载窗体事件异常:" + ex.Message);
                    Close();
                }
            }
        }

        /// <summary>
        /// 关闭子窗体
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        /// <lastmodifytime>2015-12-30</lastmodifytime>
        private void ChildFormClosed(object sender, FormClosedEventArgs e)
        {
            // Copying the child's result before Close lets the code that showed this window read
            // the child's outcome.
            this.DialogResult = m_form.DialogResult;
            this.Close();
        }

        #endregion



        /// <summary>
        /// 打开窗体
        /// </summary>
        /// <param name="objFrm">窗体类</param>
        /// <lastmodifytime>2015-12-30</lastmodifytime>
        private void OpenFrom(Form objFrm)
        {
            //控制容器窗体的左上角坐标，使新窗体可以相对居中显示。
            int x = this.Location.X - ((objFrm.Width - this.Width) / 2), y = this.Location.Y - ((objFrm.Height - this.Height) / 2);
            // Example: a window at (500,300) sized 365x346 with an 800x600 child gives x = 500 -
            // 435/2 = 283 and y = 300 - 254/2 = 173. Negative results are clamped to 0 so the
            // top-left corner never sits left of or above the screen origin.
            if (x < 0)
            {
                x = 0;
            }

            if (y < 0)
            {
                y = 0;
            }

            this.Location = new System.Drawing.Point() { X = x, Y = y };
            this.Width = objFrm.Width;
            this.Height = objFrm.Height;

            // A Form must stop being top-level before it can be parented inside a panel.
            // Maximizing it and removing the border make it fill panelFrom.
            objFrm.TopLevel = false;
            objFrm.WindowState = FormWindowState.Maximized;
            objFrm.FormBorderStyle = FormBorderStyle.None;
            objFrm.Parent = this.panelFrom;
            // Subscribed before Show, so closing the child always closes this window too.
            objFrm.FormClosed += new FormClosedEventHandler(ChildFormClosed);
            objFrm.Show();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">释放标记</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFrom = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelFrom
            // 
            this.panelFrom.AutoSize = true;
            this.panelFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrom.Location = new System.Drawing.Point(0, 0);
            this.panelFrom.Name = "panelFrom";
            this.panelFrom.Size = new System.Drawing.Size(365, 346);
            this.panelFrom.TabIndex = 0;
            // 
            // FrmRecharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(365, 346);
            this.ControlBox = false;
            this.Controls.Add(this.panelFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecharge";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
