using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.TabHeader;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public class FrmSet_Pos : Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common.FrmSetBase
    {
        private FrmSet_BarScale_Operation makeLabel;
        private FrmSet_BarScale_Set setStyle;
        private System.ComponentModel.IContainer components;

        private Microsoft.WinControls.Default.PanelEx tabsBody;
        private System.Windows.Forms.Label label6;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcPricingScaleDataBits;
        private System.Windows.Forms.Label label5;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcNames;
        private System.Windows.Forms.Label label2;
        private Microsoft.WinControls.Default.PanelEx panelEx1;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.ComboBoxUC cmbPricingScalePort;
        private System.Windows.Forms.Label label4;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcParity;
        private System.Windows.Forms.Label label8;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private System.Windows.Forms.Label label7;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcPricingScaleStopBits;
        private string Names = "";
        private string PricingScaleDataBits = "";
        private string PricingScaleStopBits = "";
        private string Parity = "";
        private ButtonEx btnTest;
        private ComboBoxUC cmbPricingScaleBaudRate;
        private PosProxy posProxy = new PosProxy();
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx rGetWgt;

        public FrmSet_Pos()
        {
            InitializeComponent();
        }

        private void frm_Load(object sender, EventArgs e)
        {
            InitFace();
        }

        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
            var item = (sender as Microsoft.WinControls.Default.TabHeader.TabHeaderBar);
            if (item == null) return;
            var name = (item.TabHeaderControl as Control).Name;
            switch (name)
            {
                case "thcPricingScaleDataBits":
                    {
                        PricingScaleDataBits = item.Text;
                        break;
                    }
                case "thcPricingScaleStopBits":
                    {
                        PricingScaleStopBits = item.Text;
                        break;
                    }
                case "thcParity":
                    {
                        Parity = item.Text;
                        break;
                    }
                case "thcNames":
                    {
                        Names = item.Text;
                        break;
                    }
            }
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            switch ((sender as Button).Name)
            {
                case "btnSave":
                    Save();
                    break;

                case "btnTest":
                    ScaleTest();
                    break;
            }
        }

        public void InitFace()
        {
            InitializeComboBoxItem();
            InitializeData();
        }

        private bool VerifyData()
        {
            try
            {
                if (string.IsNullOrEmpty(Names))
                    throw new Exception("请选择计价称型号！");
                if (string.IsNullOrEmpty(cmbPricingScalePort.comboBox.Text.Trim()))
                    throw new Exception("请选择端口！");
                if (string.IsNullOrEmpty(PricingScaleDataBits))
                    throw new Exception("请选择数据位！");
                if (string.IsNullOrEmpty(cmbPricingScaleBaudRate.comboBox.Text))
                    throw new Exception("请选择波特率！");
                if (string.IsNullOrEmpty(PricingScaleStopBits))
                    throw new Exception("请选择停止位！");
                if (string.IsNullOrEmpty(Parity))
                    throw new Exception("请选择奇偶验证！");
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("保存失败", ex.Message);
                return false;
            }
            return true;
        }

        public void Save()
        {
            if (!VerifyData())
                return;
            if (SetData())
            {
                SysUIAssistor.ShowPrompt("保存成功！", "");
            }
        }

        public bool SetData()
        {
            try
            {
                bool result = false;
                result = SystemParmProxy.SetValue("SysPosBaudRate", cmbPricingScaleBaudRate.comboBox.Text.Trim());
                if (result)
                    result = SystemParmProxy.SetValue("SysPosDataBits", PricingScaleDataBits);
                if (result)
                    result = SystemParmProxy.SetValue("SysPosStopBits", PricingScaleStopBits);
                if (result)
                    result = SystemParmProxy.SetValue("SysPosParity", Parity);
                if (result)
                    result = SystemParmProxy.SetValue("PosType", Names);
                if (result)
                    result = SystemParmProxy.SetValue("SysPosIsOpen", rGetWgt.Checked ? "1" : "0");
                if (result)
                    result = SystemParmProxy.SetValue("SysPosPortNum", cmbPricingScalePort.comboBox.Text.Trim());
                return result;
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("保存失败", ex.Message);
                return false;
            }
        }

        private void InitializeData()
        {
            PricingScaleDataBits = SystemParmProxy.GetValue("SysPosDataBits", "8");
            PricingScaleStopBits = SystemParmProxy.GetValue("SysPosStopBits", "1");
            Parity = SystemParmProxy.GetValue("SysPosParity", "无");
            Names = SystemParmProxy.GetValue("PosType", "百富S90");
            rGetWgt.Checked = SystemParmProxy.GetValue("SysPosIsOpen", "0") == "1";

            cmbPricingScalePort.comboBox.Text = SystemParmProxy.GetValue("SysPosPortNum", "COM1");
            cmbPricingScaleBaudRate.comboBox.Text = SystemParmProxy.GetValue("SysPosBaudRate", "9600");
            thcNames.SetCurrentItem(Names, true);
            thcPricingScaleStopBits.SetCurrentItem(PricingScaleStopBits, true);
            thcParity.SetCurrentItem(Parity, true);
            thcPricingScaleDataBits.SetCurrentItem(PricingScaleDataBits, true);
        }

        private void InitializeComboBoxItem()
        {
            this.cmbPricingScalePort.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPricingScalePort.comboBox.Items.Clear();
            this.cmbPricingScaleBaudRate.comboBox.Items.Clear();
            this.cmbPricingScalePort.comboBox.Items.AddRange(posProxy.GetPort().ToArray());
            this.cmbPricingScaleBaudRate.comboBox.DataSource = GetScaleBaudRates();
        }

        private void ScaleTest()
        {
            try
            {
                switch (Names)
                {
                    case "百富S90":
                        posProxy.PosType = PosType.BF_S90;
                        break;

                    case "新国都G3":
                        posProxy.PosType = PosType.XGD_G3;
                        break;

                    default:
                        SysUIAssistor.ShowPrompt("测试", "请选择POS机");
                        return;
                }

                posProxy.SerialPort.PortName = cmbPricingScalePort.comboBox.Text;
                posProxy.SerialPort.DataBits = int.Parse(PricingScaleDataBits);
                posProxy.SerialPort.BaudRate = int.Parse(cmbPricingScaleBaudRate.comboBox.Text);
                StopBits sb = (StopBits)Enum.Parse(typeof(StopBits), PricingScaleStopBits);

                if (sb != StopBits.None)
                {
                    posProxy.SerialPort.StopBits = sb;
                }
                posProxy.SerialPort.Parity = PosProxy.ToParity(Parity);
                string msg = "";
                var pos = posProxy.PosPay(0, TradeType.QUERY, out msg);
                if (pos == null)
                {
                    SysUIAssistor.ShowPrompt("测试", msg);
                    return;
                }
                switch (pos.GetType().Name)
                {
                    case "BF_S90Data":
                        var BF = (pos as BF_S90Data);
                        msg = string.Format("金额：{0} 卡号：{1}", BF.PayMoney, BF.CardNum);
                        break;

                    case "XGD_G3Data":
                        var xGD = (pos as XGD_G3Data);
                        msg = string.Format("金额：{0} 卡号：{1}", xGD.PayMoney, xGD.CardNum);
                        break;

                    default:
                        SysUIAssistor.ShowPrompt("测试", "程序异常，获取POS值转换无法找到对应");
                        return;
                }
                SysUIAssistor.ShowPrompt("测试", msg);
            }
            catch (Exception e)
            {
                SysUIAssistor.ShowPrompt("测试", e.Message);
            }
        }

        private List<string> GetScaleBaudRates()
        {
            return new List<string>() { "1200", "2400", "4800", "9600", "19200" };
        }

        #region 程序自动生成代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData5 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData6 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData7 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData8 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData9 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData10 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData11 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData12 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData13 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData14 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData15 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.tabsBody = new Microsoft.WinControls.Default.PanelEx();
            this.thcParity = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.cmbPricingScaleBaudRate = new Microsoft.WinControls.Default.ComboBoxUC();
            this.thcPricingScaleStopBits = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.cmbPricingScalePort = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label8 = new System.Windows.Forms.Label();
            this.thcNames = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcPricingScaleDataBits = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelEx1 = new Microsoft.WinControls.Default.PanelEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.rGetWgt = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.tabsBody.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabsBody
            // 
            this.tabsBody.Anchor = AnchorStyles.Top;
            this.tabsBody.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabsBody.ArrowDockStyle = 0;
            this.tabsBody.ArrowHeight = 0;
            this.tabsBody.ArrowOffset = 50;
            this.tabsBody.ArrowWidth = 0;
            this.tabsBody.BackColor = System.Drawing.Color.White;
            this.tabsBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tabsBody.BottomBorderIndent = 0;
            this.tabsBody.Controls.Add(this.thcParity);
            this.tabsBody.Controls.Add(this.cmbPricingScaleBaudRate);
            this.tabsBody.Controls.Add(this.thcPricingScaleStopBits);
            this.tabsBody.Controls.Add(this.cmbPricingScalePort);
            this.tabsBody.Controls.Add(this.label8);
            this.tabsBody.Controls.Add(this.thcNames);
            this.tabsBody.Controls.Add(this.thcPricingScaleDataBits);
            this.tabsBody.Controls.Add(this.label6);
            this.tabsBody.Controls.Add(this.label7);
            this.tabsBody.Controls.Add(this.panelEx1);
            this.tabsBody.Controls.Add(this.label4);
            this.tabsBody.Controls.Add(this.label5);
            this.tabsBody.Controls.Add(this.label2);
            this.tabsBody.CustomBoderStyle = CustomBorderStyle.None;
            this.tabsBody.HeaderBackColor = System.Drawing.Color.Empty;
            this.tabsBody.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.tabsBody.HeaderBottomLineOffsetWidth = 0;
            this.tabsBody.HeaderBottomLineOffsetX = 0;
            this.tabsBody.HeaderBottomLineOffsetY = 0;
            this.tabsBody.HeaderBottomLineVisible = false;
            this.tabsBody.HeaderHeight = 0;
            this.tabsBody.HeaderWidth = 0;
            this.tabsBody.IsHideBottomBorder = false;
            this.tabsBody.IsHideLeftBorder = false;
            this.tabsBody.IsHideRightBorder = false;
            this.tabsBody.IsHideTopBorder = false;
            this.tabsBody.IsIgnoreBorder = false;
            this.tabsBody.IsIgnoreFillHeaderBackColor = false;
            this.tabsBody.LeftBorderIndent = 0;
            this.tabsBody.Location = new System.Drawing.Point(207, 83);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Padding = new System.Windows.Forms.Padding(1);
            this.tabsBody.Radius = 10;
            this.tabsBody.RightBorderIndent = 0;
            this.tabsBody.ShadowColor = System.Drawing.Color.Empty;
            this.tabsBody.ShadowDirection = ShadowDirection.LeftTop;
            this.tabsBody.ShadowWidth = 0;
            this.tabsBody.Size = new System.Drawing.Size(508, 445);
            this.tabsBody.TabIndex = 19;
            // 
            // thcParity
            // 
            this.thcParity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thcParity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcParity.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcParity.CurBar = null;
            this.thcParity.DefaultIndex = 0;
            this.thcParity.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.thcParity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcParity.ItemFillMode = ItemFillMode.None;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "header0";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "无";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "header1";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "偶";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "header2";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "奇";
            tabHeaderData4.Data = null;
            tabHeaderData4.Form = null;
            tabHeaderData4.Icon = null;
            tabHeaderData4.IsCanClose = true;
            tabHeaderData4.LinkCtrl = null;
            tabHeaderData4.LinkNode = null;
            tabHeaderData4.LinkParentNode = null;
            tabHeaderData4.Name = "header3";
            tabHeaderData4.Tag = null;
            tabHeaderData4.Text = "标志";
            tabHeaderData5.Data = null;
            tabHeaderData5.Form = null;
            tabHeaderData5.Icon = null;
            tabHeaderData5.IsCanClose = true;
            tabHeaderData5.LinkCtrl = null;
            tabHeaderData5.LinkNode = null;
            tabHeaderData5.LinkParentNode = null;
            tabHeaderData5.Name = "header4";
            tabHeaderData5.Tag = null;
            tabHeaderData5.Text = "空格";
            this.thcParity.Items.Add(tabHeaderData1);
            this.thcParity.Items.Add(tabHeaderData2);
            this.thcParity.Items.Add(tabHeaderData3);
            this.thcParity.Items.Add(tabHeaderData4);
            this.thcParity.Items.Add(tabHeaderData5);
            this.thcParity.ItemWidth = 100;
            this.thcParity.LastIndex = -100;
            this.thcParity.Location = new System.Drawing.Point(114, 372);
            this.thcParity.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9f);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.thcParity.MarkData = tabHeaderMarkData1;
            this.thcParity.Name = "thcParity";
            this.thcParity.Padding = new System.Windows.Forms.Padding(1);
            this.thcParity.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcParity.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcParity.Size = new System.Drawing.Size(377, 36);
            this.thcParity.TabIndex = 3;
            this.thcParity.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // cmbPricingScaleBaudRate
            // 
            this.cmbPricingScaleBaudRate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbPricingScaleBaudRate.ArrowStyle = ArrowStyle.Light;
            this.cmbPricingScaleBaudRate.BackColor = System.Drawing.Color.White;
            this.cmbPricingScaleBaudRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cmbPricingScaleBaudRate.Font = new System.Drawing.Font("微软雅黑", 12f, FontStyle.Bold);
            this.cmbPricingScaleBaudRate.Location = new System.Drawing.Point(114, 199);
            this.cmbPricingScaleBaudRate.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPricingScaleBaudRate.Name = "cmbPricingScaleBaudRate";
            this.cmbPricingScaleBaudRate.OffsetY = 0;
            this.cmbPricingScaleBaudRate.Radius = 12;
            this.cmbPricingScaleBaudRate.Size = new System.Drawing.Size(375, 45);
            this.cmbPricingScaleBaudRate.TabIndex = 62;
            // 
            // thcPricingScaleStopBits
            // 
            this.thcPricingScaleStopBits.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thcPricingScaleStopBits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleStopBits.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleStopBits.CurBar = null;
            this.thcPricingScaleStopBits.DefaultIndex = 0;
            this.thcPricingScaleStopBits.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleStopBits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleStopBits.ItemFillMode = ItemFillMode.None;
            tabHeaderData6.Data = null;
            tabHeaderData6.Form = null;
            tabHeaderData6.Icon = null;
            tabHeaderData6.IsCanClose = true;
            tabHeaderData6.LinkCtrl = null;
            tabHeaderData6.LinkNode = null;
            tabHeaderData6.LinkParentNode = null;
            tabHeaderData6.Name = "header0";
            tabHeaderData6.Tag = null;
            tabHeaderData6.Text = "0";
            tabHeaderData7.Data = null;
            tabHeaderData7.Form = null;
            tabHeaderData7.Icon = null;
            tabHeaderData7.IsCanClose = true;
            tabHeaderData7.LinkCtrl = null;
            tabHeaderData7.LinkNode = null;
            tabHeaderData7.LinkParentNode = null;
            tabHeaderData7.Name = "header1";
            tabHeaderData7.Tag = null;
            tabHeaderData7.Text = "1";
            tabHeaderData8.Data = null;
            tabHeaderData8.Form = null;
            tabHeaderData8.Icon = null;
            tabHeaderData8.IsCanClose = true;
            tabHeaderData8.LinkCtrl = null;
            tabHeaderData8.LinkNode = null;
            tabHeaderData8.LinkParentNode = null;
            tabHeaderData8.Name = "header2";
            tabHeaderData8.Tag = null;
            tabHeaderData8.Text = "2";
            tabHeaderData9.Data = null;
            tabHeaderData9.Form = null;
            tabHeaderData9.Icon = null;
            tabHeaderData9.IsCanClose = true;
            tabHeaderData9.LinkCtrl = null;
            tabHeaderData9.LinkNode = null;
            tabHeaderData9.LinkParentNode = null;
            tabHeaderData9.Name = "header3";
            tabHeaderData9.Tag = null;
            tabHeaderData9.Text = "3";
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData6);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData7);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData8);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData9);
            this.thcPricingScaleStopBits.ItemWidth = 100;
            this.thcPricingScaleStopBits.LastIndex = -100;
            this.thcPricingScaleStopBits.Location = new System.Drawing.Point(114, 318);
            this.thcPricingScaleStopBits.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            tabHeaderMarkData2.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData2.Font = new System.Drawing.Font("Arial", 9f);
            tabHeaderMarkData2.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData2.IndentX = 30;
            tabHeaderMarkData2.IndentY = 30;
            tabHeaderMarkData2.LinkCtrl = null;
            tabHeaderMarkData2.TextOffsetX = 12;
            tabHeaderMarkData2.TextOffsetY = 3;
            this.thcPricingScaleStopBits.MarkData = tabHeaderMarkData2;
            this.thcPricingScaleStopBits.Name = "thcPricingScaleStopBits";
            this.thcPricingScaleStopBits.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleStopBits.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleStopBits.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleStopBits.Size = new System.Drawing.Size(377, 36);
            this.thcPricingScaleStopBits.TabIndex = 4;
            this.thcPricingScaleStopBits.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // cmbPricingScalePort
            // 
            this.cmbPricingScalePort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbPricingScalePort.ArrowStyle = ArrowStyle.Light;
            this.cmbPricingScalePort.BackColor = System.Drawing.Color.White;
            this.cmbPricingScalePort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cmbPricingScalePort.Font = new System.Drawing.Font("微软雅黑", 12f, FontStyle.Bold);
            this.cmbPricingScalePort.Location = new System.Drawing.Point(114, 136);
            this.cmbPricingScalePort.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPricingScalePort.Name = "cmbPricingScalePort";
            this.cmbPricingScalePort.OffsetY = 0;
            this.cmbPricingScalePort.Radius = 12;
            this.cmbPricingScalePort.Size = new System.Drawing.Size(375, 45);
            this.cmbPricingScalePort.TabIndex = 61;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(23, 381);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 21);
            this.label8.TabIndex = 0;
            this.label8.Text = "奇偶验证";
            // 
            // thcNames
            // 
            this.thcNames.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thcNames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcNames.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcNames.CurBar = null;
            this.thcNames.DefaultIndex = 0;
            this.thcNames.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.thcNames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcNames.ItemFillMode = ItemFillMode.None;
            tabHeaderData10.Data = null;
            tabHeaderData10.Form = null;
            tabHeaderData10.Icon = null;
            tabHeaderData10.IsCanClose = true;
            tabHeaderData10.LinkCtrl = null;
            tabHeaderData10.LinkNode = null;
            tabHeaderData10.LinkParentNode = null;
            tabHeaderData10.Name = "header0";
            tabHeaderData10.Tag = null;
            tabHeaderData10.Text = "百富S90";
            tabHeaderData11.Data = null;
            tabHeaderData11.Form = null;
            tabHeaderData11.Icon = null;
            tabHeaderData11.IsCanClose = true;
            tabHeaderData11.LinkCtrl = null;
            tabHeaderData11.LinkNode = null;
            tabHeaderData11.LinkParentNode = null;
            tabHeaderData11.Name = "header0";
            tabHeaderData11.Tag = null;
            tabHeaderData11.Text = "新国都G3";
            this.thcNames.Items.Add(tabHeaderData10);
            this.thcNames.Items.Add(tabHeaderData11);
            this.thcNames.ItemWidth = 100;
            this.thcNames.LastIndex = -100;
            this.thcNames.Location = new System.Drawing.Point(114, 82);
            this.thcNames.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData3.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData3.Font = new System.Drawing.Font("Arial", 9f);
            tabHeaderMarkData3.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData3.IndentX = 30;
            tabHeaderMarkData3.IndentY = 30;
            tabHeaderMarkData3.LinkCtrl = null;
            tabHeaderMarkData3.TextOffsetX = 12;
            tabHeaderMarkData3.TextOffsetY = 3;
            this.thcNames.MarkData = tabHeaderMarkData3;
            this.thcNames.Name = "thcNames";
            this.thcNames.Padding = new System.Windows.Forms.Padding(1);
            this.thcNames.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcNames.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcNames.Size = new System.Drawing.Size(375, 36);
            this.thcNames.TabIndex = 2;
            this.thcNames.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // thcPricingScaleDataBits
            // 
            this.thcPricingScaleDataBits.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thcPricingScaleDataBits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleDataBits.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleDataBits.CurBar = null;
            this.thcPricingScaleDataBits.DefaultIndex = 0;
            this.thcPricingScaleDataBits.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleDataBits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleDataBits.ItemFillMode = ItemFillMode.None;
            tabHeaderData12.Data = null;
            tabHeaderData12.Form = null;
            tabHeaderData12.Icon = null;
            tabHeaderData12.IsCanClose = true;
            tabHeaderData12.LinkCtrl = null;
            tabHeaderData12.LinkNode = null;
            tabHeaderData12.LinkParentNode = null;
            tabHeaderData12.Name = "header1";
            tabHeaderData12.Tag = null;
            tabHeaderData12.Text = "5";
            tabHeaderData13.Data = null;
            tabHeaderData13.Form = null;
            tabHeaderData13.Icon = null;
            tabHeaderData13.IsCanClose = true;
            tabHeaderData13.LinkCtrl = null;
            tabHeaderData13.LinkNode = null;
            tabHeaderData13.LinkParentNode = null;
            tabHeaderData13.Name = "header2";
            tabHeaderData13.Tag = null;
            tabHeaderData13.Text = "6";
            tabHeaderData14.Data = null;
            tabHeaderData14.Form = null;
            tabHeaderData14.Icon = null;
            tabHeaderData14.IsCanClose = true;
            tabHeaderData14.LinkCtrl = null;
            tabHeaderData14.LinkNode = null;
            tabHeaderData14.LinkParentNode = null;
            tabHeaderData14.Name = "header0";
            tabHeaderData14.Tag = null;
            tabHeaderData14.Text = "7";
            tabHeaderData15.Data = null;
            tabHeaderData15.Form = null;
            tabHeaderData15.Icon = null;
            tabHeaderData15.IsCanClose = true;
            tabHeaderData15.LinkCtrl = null;
            tabHeaderData15.LinkNode = null;
            tabHeaderData15.LinkParentNode = null;
            tabHeaderData15.Name = "header0";
            tabHeaderData15.Tag = null;
            tabHeaderData15.Text = "8";
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData12);
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData13);
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData14);
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData15);
            this.thcPricingScaleDataBits.ItemWidth = 100;
            this.thcPricingScaleDataBits.LastIndex = -100;
            this.thcPricingScaleDataBits.Location = new System.Drawing.Point(114, 262);
            this.thcPricingScaleDataBits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData4.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData4.Font = new System.Drawing.Font("Arial", 9f);
            tabHeaderMarkData4.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData4.IndentX = 30;
            tabHeaderMarkData4.IndentY = 30;
            tabHeaderMarkData4.LinkCtrl = null;
            tabHeaderMarkData4.TextOffsetX = 12;
            tabHeaderMarkData4.TextOffsetY = 3;
            this.thcPricingScaleDataBits.MarkData = tabHeaderMarkData4;
            this.thcPricingScaleDataBits.Name = "thcPricingScaleDataBits";
            this.thcPricingScaleDataBits.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleDataBits.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleDataBits.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleDataBits.Size = new System.Drawing.Size(377, 38);
            this.thcPricingScaleDataBits.TabIndex = 2;
            this.thcPricingScaleDataBits.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(23, 217);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "波特率";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(23, 327);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 21);
            this.label7.TabIndex = 0;
            this.label7.Text = "停止位";
            // 
            // panelEx1
            // 
            this.panelEx1.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelEx1.ArrowDockStyle = 0;
            this.panelEx1.ArrowHeight = 0;
            this.panelEx1.ArrowOffset = 50;
            this.panelEx1.ArrowWidth = 0;
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.Empty;
            this.panelEx1.BottomBorderIndent = 0;
            this.panelEx1.Controls.Add(this.rGetWgt);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.CustomBoderStyle = CustomBorderStyle.None;
            this.panelEx1.Dock = DockStyle.Top;
            this.panelEx1.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineOffsetWidth = 0;
            this.panelEx1.HeaderBottomLineOffsetX = 0;
            this.panelEx1.HeaderBottomLineOffsetY = 0;
            this.panelEx1.HeaderBottomLineVisible = false;
            this.panelEx1.HeaderHeight = 0;
            this.panelEx1.HeaderWidth = 0;
            this.panelEx1.IsHideBottomBorder = false;
            this.panelEx1.IsHideLeftBorder = false;
            this.panelEx1.IsHideRightBorder = false;
            this.panelEx1.IsHideTopBorder = false;
            this.panelEx1.IsIgnoreBorder = false;
            this.panelEx1.IsIgnoreFillHeaderBackColor = false;
            this.panelEx1.LeftBorderIndent = 0;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx1.Radius = 0;
            this.panelEx1.RightBorderIndent = 0;
            this.panelEx1.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx1.ShadowDirection = ShadowDirection.LeftTop;
            this.panelEx1.ShadowWidth = 0;
            this.panelEx1.Size = new System.Drawing.Size(506, 62);
            this.panelEx1.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(23, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 21);
            this.label3.TabIndex = 26;
            this.label3.Text = "是否启用";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(23, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 21);
            this.label4.TabIndex = 60;
            this.label4.Text = "端口";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(23, 273);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 0;
            this.label5.Text = "数据位";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(23, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "POS机";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnTest.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnTest.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnTest.CornerTip.Height = 20;
            this.btnTest.CornerTip.MinValue = 99;
            this.btnTest.CornerTip.OffsetY = 0;
            this.btnTest.CornerTip.OffseX = 0;
            this.btnTest.CornerTip.Value = 0;
            this.btnTest.CornerTip.Width = 25;
            this.btnTest.Cursor = Cursors.Hand;
            this.btnTest.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnTest.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnTest.FaltStyle = FlatStyle.Flat;
            this.btnTest.FlatStyle = FlatStyle.Flat;
            this.btnTest.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTest.Font = new System.Drawing.Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTest.IgnoreFocused = false;
            this.btnTest.IgnoreMouseOver = true;
            this.btnTest.IgnoreMouseOverOffset = false;
            this.btnTest.Image = null;
            this.btnTest.ImageGrayLevelWhenDisable = 60;
            this.btnTest.ImageOffsetX = 0;
            this.btnTest.ImageOffsetY = 0;
            this.btnTest.IsAloneLayoutImage = false;
            this.btnTest.IsCallMouseDownWhenEnter = true;
            this.btnTest.IsHideVriticalBorder = false;
            this.btnTest.IsIgnoreBrushBorder = false;
            this.btnTest.IsIgnoreEnter = false;
            this.btnTest.IsProcessImageWhenDisable = true;
            this.btnTest.IsProcessTransparentBackground = true;
            this.btnTest.IsShowTip = false;
            this.btnTest.Location = new System.Drawing.Point(630, 735);
            this.btnTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTest.Name = "btnTest";
            this.btnTest.Radius = 8;
            this.btnTest.Size = new System.Drawing.Size(135, 46);
            this.btnTest.TabIndex = 64;
            this.btnTest.Text = "测 试";
            this.btnTest.TextOffsetX = 0;
            this.btnTest.TextOffsetY = 0;
            this.btnTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnTest.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnTest.Tip.Count = 0;
            this.btnTest.Tip.Font = new System.Drawing.Font("微软雅黑", 9f);
            this.btnTest.Tip.ForeColor = System.Drawing.Color.White;
            this.btnTest.Tip.OffsetY = 0;
            this.btnTest.Tip.OffseX = 0;
            this.btnTest.Tip.Radius = 8;
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnBack_click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = FlatStyle.Flat;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new System.Drawing.Point(773, 735);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(135, 46);
            this.btnSave.TabIndex = 63;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9f);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnBack_click);
            // 
            // rGetWgt
            // 
            this.rGetWgt.Align = HorizontalAlignment.Center;
            this.rGetWgt.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.rGetWgt.BackColor = System.Drawing.Color.White;
            this.rGetWgt.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.rGetWgt.ClickScaleX = 0;
            this.rGetWgt.ClickScaleY = 0;
            this.rGetWgt.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.rGetWgt.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Bold);
            this.rGetWgt.CornerTip.ForeColor = System.Drawing.Color.White;
            this.rGetWgt.CornerTip.Height = 20;
            this.rGetWgt.CornerTip.MinValue = 99;
            this.rGetWgt.CornerTip.OffsetY = 0;
            this.rGetWgt.CornerTip.OffseX = 0;
            this.rGetWgt.CornerTip.Value = 0;
            this.rGetWgt.CornerTip.Width = 25;
            this.rGetWgt.Data = null;
            this.rGetWgt.DisabledBackColor = System.Drawing.Color.White;
            this.rGetWgt.DisabledBorderColor = System.Drawing.Color.White;
            this.rGetWgt.DisabledForeColor = System.Drawing.Color.White;
            this.rGetWgt.DisplayMember = null;
            this.rGetWgt.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.rGetWgt.FlatStyle = FlatStyle.Flat;
            this.rGetWgt.Font = new System.Drawing.Font("宋体", 16f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rGetWgt.GetItemContentHandler = null;
            this.rGetWgt.IsFullBounds = true;
            this.rGetWgt.IsIgnoreChecked = false;
            this.rGetWgt.ItemBackColor = System.Drawing.Color.White;
            this.rGetWgt.ItemBorderColor = System.Drawing.Color.Empty;
            this.rGetWgt.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.rGetWgt.ItemForeColor = System.Drawing.Color.Black;
            this.rGetWgt.Items = null;
            this.rGetWgt.Location = new System.Drawing.Point(413, 18);
            this.rGetWgt.MouseOverBackColor = System.Drawing.Color.White;
            this.rGetWgt.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.rGetWgt.Name = "rGetWgt";
            this.rGetWgt.OffsetWidth = 0;
            this.rGetWgt.ParentObject = null;
            this.rGetWgt.Radius = 8;
            this.rGetWgt.SelectedBackColor = System.Drawing.Color.White;
            this.rGetWgt.SelectedBorderColor = System.Drawing.Color.Empty;
            this.rGetWgt.SelectedBottomLineOffsetY = 0;
            this.rGetWgt.SelectedBottomLineWidth = 3;
            this.rGetWgt.SelectedFont = null;
            this.rGetWgt.SelectedForeColor = System.Drawing.Color.Black;
            this.rGetWgt.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.TextBottom;
            this.rGetWgt.Size = new System.Drawing.Size(55, 30);
            this.rGetWgt.TabIndex = 192;
            this.rGetWgt.TextOffsetY = 0;
            this.rGetWgt.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rGetWgt.UseVisualStyleBackColor = false;
            // 
            // FrmSet_Pos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(922, 795);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabsBody);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_Pos";
            this.Text = "FrmSet_BarScale";
            this.Load += new System.EventHandler(this.frm_Load);
            this.Controls.SetChildIndex(this.tabsBody, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.tabsBody.ResumeLayout(false);
            this.tabsBody.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
