/*
 * A settings dialog that collects API credentials for up to three delivery platforms, one tab
 * each. The caller sets isMt, isElm and isBD before showing the form, and the Load handler
 * rebuilds the tab control from them. On save, each tab still present is validated and then
 * written to an INI file. The ELM and BD values are also pushed into AppSetting. The dialog closes
 * with DialogResult.Yes only when every shown tab passes.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Core.Utils;

namespace EVMETOR.DeliveryService
{
    public partial class MTSetting : Form
    {
        /// <summary>
        /// Set these flags after construction and before the form is shown, because MTSetting_Load
        /// reads them only once, on Load.
        /// </summary>
        public bool isMt = true;
        public bool isElm = true;
        public bool isBD = true;
        public MTSetting()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(MTSetting_Load);
        }

        void MTSetting_Load(object sender, EventArgs e)
        {
            // The tabs are cleared and re-added so the subset always keeps the order MT, ELM, BD.
            // btnSave_Click uses tab presence to decide what to validate and write.
            this.tcSetting.TabPages.Clear();
            if (this.isMt)
            {
                this.tcSetting.TabPages.Add(this.tabmt);
            }
            if (this.isElm)
            {
                this.tcSetting.TabPages.Add(this.tabelm);
            }
            if (this.isBD)
            {
                this.tcSetting.TabPages.Add(this.tabbd);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The INI file is resolved next to the executable, so every section below goes to that
            // one file.
            string _settingPath = Application.StartupPath + @"\ThridPara.ini";

            // Tabs are handled in order. An empty field returns early and leaves the form open,
            // but sections from earlier tabs have already been written to the INI.
            if (this.tcSetting.TabPages.Contains(this.tabmt))
            {
                if (txtAppid.Text.Trim() == "")
                {
                    MessageBox.Show("请输入在美团注册的AppID！");
                    txtAppid.Focus();
                    return;
                }
                if (txtSecret.Text.Trim() == "")
                {
                    MessageBox.Show("请输入秘钥！");
                    txtSecret.Focus();
                    return;
                }
                // If rdbCS is checked this writes "Test", otherwise "ZS". Both radio buttons are
                // hidden, and rdbZS is checked in the designer.
                IniFileHelper.SetLocalSysParam("MT", "Type", this.rdbCS.Checked ? "Test" : "ZS", _settingPath);
                IniFileHelper.SetLocalSysParam("MT", "AppID", txtAppid.Text.Trim(), _settingPath);
                IniFileHelper.SetLocalSysParam("MT", "app_poi_code", txtAppCode.Text.Trim(), _settingPath);
                IniFileHelper.SetLocalSysParam("MT", "consumer_secret", txtSecret.Text.Trim(), _settingPath);
            }
            if (this.tcSetting.TabPages.Contains(this.tabelm))
            {
                if (txtconsumer_key.Text.Trim() == "")
                {
                    MessageBox.Show("请输入在饿了么注册的consumer_key！");
                    txtconsumer_key.Focus();
                    return;
                }
                if (txtconsumer_secret.Text.Trim() == "")
                {
                    MessageBox.Show("请输入饿了么密钥！");
                    txtconsumer_secret.Focus();
                    return;
                }

                // ELM and BD also update the in-memory AppSetting values. MT values go only to the
                // INI.
                AppSetting.ELM_Consumer_Key = txtconsumer_key.Text.Trim();
                AppSetting.ELM_Consumer_Secret = txtconsumer_secret.Text.Trim();
                AppSetting.ELM_Restaurant_Id = txtrestaurant_id.Text.Trim();

                IniFileHelper.SetLocalSysParam("ELM", "ELM_Consumer_Key", txtconsumer_key.Text.Trim(), _settingPath);
                IniFileHelper.SetLocalSysParam("ELM", "ELM_Consumer_Secret", txtconsumer_secret.Text.Trim(), _settingPath);
                IniFileHelper.SetLocalSysParam("ELM", "ELM_Restaurant_Id", txtrestaurant_id.Text.Trim(), _settingPath);
            }
            if (this.tcSetting.TabPages.Contains(this.tabbd))
            {
                if (txtBDID.Text.Trim() == "")
                {
                    MessageBox.Show("请输入合作方帐号！");
                    txtBDID.Focus();
                    return;
                }
                if (txtBDSecret.Text.Trim() == "")
                {
                    MessageBox.Show("请输入百度密钥！");
                    txtBDSecret.Focus();
                    return;
                }

                AppSetting.BD_Consumer_Key = txtBDID.Text.Trim();
                AppSetting.BD_Consumer_Secret = txtBDSecret.Text.Trim();

                IniFileHelper.SetLocalSysParam("BD", "BD_Consumer_Key", txtBDID.Text.Trim(), _settingPath);
                IniFileHelper.SetLocalSysParam("BD", "BD_Consumer_Secret", txtBDSecret.Text.Trim(), _settingPath);

            }
            // This is reached only after every shown tab passed its checks and was written.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    }
}
