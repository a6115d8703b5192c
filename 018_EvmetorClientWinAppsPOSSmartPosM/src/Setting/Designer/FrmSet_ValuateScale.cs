/*
 * Edits the serial settings of a pricing scale and runs a test weighing. On load, frm_Load calls
 * InitFace, which fills the drop-down lists and then reads the stored parameters into the
 * controls. Clicks on the tab-header rows copy the chosen text into five string fields. Those
 * fields are read by VerifyData, SetData and ScaleTest. Both buttons go through btnBack_click,
 * which routes Save to validate-then-write and Test to a weighing through BalanceProxy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
	public class FrmSet_ValuateScale : FrmSetBase
	{
		private FrmSet_BarScale_Operation makeLabel;
		private System.ComponentModel.IContainer components = null;
        private PanelEx tabsBody;
		private Label label7;
		private Label label6;
		private Label label4;
		private Label label8;
        private TabHeaderControl thcPricingScaleBaudRate;
        private TabHeaderControl thcPricingScaleStopBits;
        private TabHeaderControl thcPricingScaleBuff;
		private Label label2;
		private Label label3;
		private Label label57;
		private Label label56;
        private TabHeaderControl thcPricingScaleCparity;
		private Label label9;
		private ButtonEx btnSave;
		private ButtonEx btnTest;
        private ComboBoxUC cmbPricingScale;
        private ComboBoxUC cmbPricingScalePort;
		private Label label5;
        private TabHeaderControl thcPricingScaleDataBits;
		/// <summary>
		/// These five fields start empty and are written only in tabsHeader_itemClick, so
		/// VerifyData rejects a save until each row has raised an ItemClick.
		/// </summary>
		private string PricingScaleByteSize = "";
		private string PricingScaleBaudRate = "";
		private string PricingScaleStopBits = "";
		private string PricingScaleCparity = "";
		private string PricingScaleBuff = "";
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx rGetWgt;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx rSelf_MotionGetData;
        private ComboBoxUC cmbResponseTime;
        private Label label10;
		public FrmSet_ValuateScale()
		{
			this.InitializeComponent();
		}
		private void frm_Load(object sender, EventArgs e)
		{
			this.InitFace();
		}
        /// <summary>
        /// Dispatches on the owning control's Name, so the case labels must match the Name strings
        /// set in InitializeComponent. A renamed row falls through and updates nothing. Example:
        /// clicking "9600" in thcPricingScaleBaudRate sets PricingScaleBaudRate to "9600".
        /// </summary>
        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
            TabHeaderBar tb = sender as TabHeaderBar;
            // Senders that are not a TabHeaderBar are ignored.
            if (tb == null) { return; }
            switch (tb.TabHeaderControl.Name)
            {
                case "thcPricingScaleDataBits":
                    this.PricingScaleByteSize = tb.Text;
                    break;
                case "thcPricingScaleBaudRate":
                    this.PricingScaleBaudRate = tb.Text;
                    break;
                case "thcPricingScaleStopBits":
                    this.PricingScaleStopBits = tb.Text;
                    break;
                case "thcPricingScaleBuff":
                    this.PricingScaleBuff = tb.Text;
                    break;
                case "thcPricingScaleCparity":
                    this.PricingScaleCparity = tb.Text;
                    break;
            }
        }
		/// <summary>
		/// Click handler shared by btnSave and btnTest, which are told apart by their designer
		/// Name.
		/// </summary>
		private void btnBack_click(object sender, EventArgs e)
		{
			ButtonEx bu = sender as ButtonEx;
            // Both saving and testing are refused while the ordering screen's fast weighing mode
            // is visible. The user is asked to close it there first.
            if (ModuleCache.WeightInfoMode == WeightInfoMode.visible)
            {
                MessageBox.Show("请先在点餐界面关闭极速取重模式", "提示");
                return;
            }
			switch (bu.Name)
			{
				case "btnSave":
					this.Save();
					break;
				case "btnTest":
					this.ScaleTest();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// The lists are filled before InitializeData assigns their Text, so a stored value can
		/// match one of the DropDownList items.
		/// </summary>
		public void InitFace()
		{
			this.InitializeComboBoxItem();
			this.InitializeData();
		}
		/// <summary>
		/// Checks run in a fixed order, and each failure throws. Only the first missing value is
		/// reported through the catch below, and the method then returns false.
		/// </summary>
		private bool VerifyData()
		{
			try
			{
				// "NONE" is also the default name InitializeData uses when none is stored, so an
				// unconfigured scale cannot be saved.
				if (string.IsNullOrEmpty(this.cmbPricingScale.comboBox.Text.Trim()) || this.cmbPricingScale.comboBox.Text == "NONE")
				{
					throw new Exception("请选择计价称型号！");
				}
				if (string.IsNullOrEmpty(this.cmbPricingScalePort.comboBox.Text.Trim()))
				{
					throw new Exception("请选择端口！");
				}
				if (string.IsNullOrEmpty(this.PricingScaleByteSize))
				{
					throw new Exception("请选择数据位！");
				}
				if (string.IsNullOrEmpty(this.PricingScaleBaudRate))
				{
					throw new Exception("请选择波特率！");
				}
				if (string.IsNullOrEmpty(this.PricingScaleStopBits))
				{
					throw new Exception("请选择停止位！");
				}
				if (string.IsNullOrEmpty(this.PricingScaleCparity))
				{
					throw new Exception("请选择校验位！");
				}
				if (string.IsNullOrEmpty(this.PricingScaleBuff))
				{
					throw new Exception("请选择缓存！");
				}
                if (string.IsNullOrEmpty(this.cmbResponseTime.comboBox.Text.Trim()))
                {
                    throw new Exception("请选择响应时间！");
                }
			}
			catch (Exception ex)
			{
                SysUIAssistor.ShowPrompt("保存失败", ex.Message, 0, 0, 0, null, false);
				return false;
			}
			return true;
		}
		/// <summary>
		/// The success prompt appears only when every write in SetData returned true. A false
		/// return without an exception shows nothing.
		/// </summary>
		public void Save()
		{
			if (!this.VerifyData())
			{
				return;
			}
			if (this.SetData())
			{
                SysUIAssistor.ShowPromptWithOffset("保存成功！", "", 30, null, false);
            }
		}
		/// <summary>
		/// Ten parameters are written as a chain, where each write runs only if the previous one
		/// returned true. The first false stops the remaining writes, and the earlier ones stay
		/// written. The key names must match those read in InitializeData.
		/// </summary>
		public bool SetData()
		{
			try
			{
                SQLiteSyncSaleProxy SQlite = new SQLiteSyncSaleProxy();
                string ClientGuid = SysTool.GetClientGuid();
                var saleType = SQlite.SyncSaleType;
                bool result = false;
                // Check states are stored as "Y" or "N".
                result = SystemParmProxy.SetValue("PricingscaleGetWgt", this.rGetWgt.Checked ? "Y" : "N", -1, ClientGuid);//计价秤是否取重
                if (result)
				{
                    result = SystemParmProxy.SetValue("PricingscaleName", this.cmbPricingScale.comboBox.Text.Trim(), -1, ClientGuid);//计价秤类型
                }
                if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleContisGetWgt", this.rSelf_MotionGetData.Checked ? "Y" : "N", -1, ClientGuid);//自动取重
                }
                if (result)
				{
                    result = SystemParmProxy.SetValue("PricingscalePort", this.cmbPricingScalePort.comboBox.Text.Trim(), -1, ClientGuid);//计价秤端口
                }
				if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleByteSize", this.PricingScaleByteSize, -1, ClientGuid);//计价秤位数
                }
				if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleBaudRate", this.PricingScaleBaudRate, -1, ClientGuid);//计价秤波特率
                }
				if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleStopBits", this.PricingScaleStopBits, -1, ClientGuid);//计价秤停止位
                }
				if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleBuff", this.PricingScaleBuff, -1, ClientGuid);
                }
				if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleCparity", this.PricingScaleCparity, -1, ClientGuid);//计价秤校检位
                }
                if (result)
                {
                    result = SystemParmProxy.SetValue("PricingscaleResponseTime", this.cmbResponseTime.comboBox.Text.Trim(), -1, ClientGuid);//响应时间

                }
				return result;
			}
			catch (Exception ex)
			{
                SysUIAssistor.ShowPrompt("保存失败", ex.Message, 0, 0, 0, null, false);
				return false;
			}
		}
		/// <summary>
		/// Each parameter is read with a fallback used when nothing is stored. For example, the
		/// fallbacks are port "COM1", data bits "8", baud "9600", stop bits "1", buffer "1024",
		/// parity "N" and response time "100".
		/// </summary>
		private void InitializeData()
		{
            var LocalIP = new SQLiteSyncSaleProxy().LocalIP;
            string ClientGuid = SysTool.GetClientGuid();
            // The comparison is an exact, case-sensitive match with "Y", so any other stored text
            // shows as unchecked.
            this.rGetWgt.Checked = SystemParmProxy.GetValue("PricingscaleGetWgt", "N", -1L, LocalIP, ClientGuid).Equals("Y");
            this.rSelf_MotionGetData.Checked = SystemParmProxy.GetValue("PricingscaleContisGetWgt", "N", -1L, LocalIP, ClientGuid).Equals("Y");//自动不停取重
			this.cmbPricingScale.comboBox.Text = SystemParmProxy.GetValue("PricingscaleName", "NONE", -1L, LocalIP, ClientGuid);//计价秤类型
            this.cmbPricingScalePort.comboBox.Text = SystemParmProxy.GetValue("PricingscalePort", "COM1", -1L, LocalIP, ClientGuid); // 计价秤端口
			this.thcPricingScaleDataBits.SetCurrentItem(SystemParmProxy.GetValue("PricingscaleByteSize", "8", -1L, LocalIP, ClientGuid), true); // 计价秤数据位
			this.thcPricingScaleBaudRate.SetCurrentItem(SystemParmProxy.GetValue("PricingscaleBaudRate", "9600", -1L, LocalIP, ClientGuid), true); // 计价秤波特率
			this.thcPricingScaleStopBits.SetCurrentItem(SystemParmProxy.GetValue("PricingscaleStopBits", "1", -1L, LocalIP, ClientGuid), true);  // 计价秤停止位
			this.thcPricingScaleBuff.SetCurrentItem(SystemParmProxy.GetValue("PricingscaleBuff", "1024", -1L, LocalIP, ClientGuid), true); // 计价秤缓冲
			this.thcPricingScaleCparity.SetCurrentItem(SystemParmProxy.GetValue("PricingscaleCparity", "N", -1L, LocalIP, ClientGuid), true); // 计价秤效验位
            this.cmbResponseTime.comboBox.Text = SystemParmProxy.GetValue("PricingscaleResponseTime", "100", -1L, LocalIP, ClientGuid);//响应时间
		}
		/// <summary>
		/// DropDownList limits each box to the listed items. Clearing first keeps a repeated
		/// InitFace from duplicating them.
		/// </summary>
		private void InitializeComboBoxItem()
		{
			this.cmbPricingScale.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPricingScalePort.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbResponseTime.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPricingScale.comboBox.Items.Clear();
			this.cmbPricingScalePort.comboBox.Items.Clear();
            this.cmbResponseTime.comboBox.Items.Clear();
            this.cmbPricingScale.comboBox.Items.AddRange(BalanceProxy.GetName().ToArray());
            this.cmbPricingScalePort.comboBox.Items.AddRange(BalanceProxy.GetListPost());
            this.cmbResponseTime.comboBox.Items.AddRange(BalanceProxy.GetResponseTimes());
		}
		/// <summary>
		/// Does nothing unless rGetWgt is checked. Errors raised in the try block are shown in a
		/// message box rather than thrown to the caller.
		/// </summary>
		private void ScaleTest()
		{
            if (this.rGetWgt.Checked)//启用取重
            {
                try
                {
                    BalanceType balancetype = BalanceProxy.GetEnums(this.cmbPricingScale.comboBox.Text.Trim());
                    // StopBits and PrinterPort are assigned through the BalanceProxy type, so they
                    // stay set after this test. byte.Parse throws if no stop-bit item has been
                    // clicked, and that error lands in the catch below.
                    BalanceProxy.StopBits = byte.Parse(this.PricingScaleStopBits);
                    BalanceProxy.PrinterPort = this.cmbPricingScalePort.comboBox.Text.Trim();
                    // For this type the test ends with no message, after the port and stop bits
                    // have already been assigned.
                    if (balancetype == BalanceType.无取重)
                    {
                        return;
                    }
                    decimal wgt = 0.00M;
                    bool isStable = false;
                    // The weight and its stability flag are shown only when GetData returns true.
                    // A false return gives no feedback.
                    if (BalanceProxy.GetData(balancetype, out wgt, out isStable))
                    {
                        System.Windows.Forms.MessageBox.Show("重量：" + wgt + "是否稳定：" + (isStable ? "是" : "否"), "测试取重");
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "取重失败");
                }
            }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout. The five tab-header rows have fixed items: data bits 6–8, baud
		/// 1200–19200, stop bits 0–3, buffer 255–8192, and parity N/O/E/M/S. Their ItemClick events
		/// feed tabsHeader_itemClick. Both buttons' Click events go to btnBack_click, and Load goes
		/// to frm_Load.
		/// </summary>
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
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData10 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData11 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData12 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData13 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData14 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData15 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData16 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData17 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData18 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData19 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData20 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData21 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData22 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData23 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData5 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.tabsBody = new Microsoft.WinControls.Default.PanelEx();
            this.rSelf_MotionGetData = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.rGetWgt = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.thcPricingScaleCparity = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcPricingScaleBuff = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label56 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbPricingScalePort = new Microsoft.WinControls.Default.ComboBoxUC();
            this.thcPricingScaleStopBits = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label57 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.thcPricingScaleBaudRate = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbPricingScale = new Microsoft.WinControls.Default.ComboBoxUC();
            this.thcPricingScaleDataBits = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbResponseTime = new Microsoft.WinControls.Default.ComboBoxUC();
            this.tabsBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabsBody
            // 
            this.tabsBody.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsBody.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.tabsBody.ArrowHeight = 0;
            this.tabsBody.ArrowOffset = 50;
            this.tabsBody.ArrowWidth = 0;
            this.tabsBody.BackColor = System.Drawing.Color.White;
            this.tabsBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tabsBody.BottomBorderIndent = 0;
            this.tabsBody.Controls.Add(this.cmbResponseTime);
            this.tabsBody.Controls.Add(this.label10);
            this.tabsBody.Controls.Add(this.rSelf_MotionGetData);
            this.tabsBody.Controls.Add(this.rGetWgt);
            this.tabsBody.Controls.Add(this.thcPricingScaleCparity);
            this.tabsBody.Controls.Add(this.thcPricingScaleBuff);
            this.tabsBody.Controls.Add(this.label56);
            this.tabsBody.Controls.Add(this.label9);
            this.tabsBody.Controls.Add(this.cmbPricingScalePort);
            this.tabsBody.Controls.Add(this.thcPricingScaleStopBits);
            this.tabsBody.Controls.Add(this.label57);
            this.tabsBody.Controls.Add(this.label2);
            this.tabsBody.Controls.Add(this.thcPricingScaleBaudRate);
            this.tabsBody.Controls.Add(this.label4);
            this.tabsBody.Controls.Add(this.label7);
            this.tabsBody.Controls.Add(this.cmbPricingScale);
            this.tabsBody.Controls.Add(this.thcPricingScaleDataBits);
            this.tabsBody.Controls.Add(this.label3);
            this.tabsBody.Controls.Add(this.label6);
            this.tabsBody.Controls.Add(this.label8);
            this.tabsBody.Controls.Add(this.label5);
            this.tabsBody.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BorderRadius;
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
            this.tabsBody.Location = new System.Drawing.Point(43, 76);
            this.tabsBody.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Padding = new System.Windows.Forms.Padding(1);
            this.tabsBody.Radius = 10;
            this.tabsBody.RightBorderIndent = 0;
            this.tabsBody.ShadowColor = System.Drawing.Color.Empty;
            this.tabsBody.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.tabsBody.ShadowWidth = 0;
            this.tabsBody.Size = new System.Drawing.Size(858, 570);
            this.tabsBody.TabIndex = 19;
            // 
            // rSelf_MotionGetData
            // 
            this.rSelf_MotionGetData.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.rSelf_MotionGetData.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.rSelf_MotionGetData.BackColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.ON_OFF;
            this.rSelf_MotionGetData.ClickScaleX = 0;
            this.rSelf_MotionGetData.ClickScaleY = 0;
            this.rSelf_MotionGetData.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.rSelf_MotionGetData.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.rSelf_MotionGetData.CornerTip.ForeColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.CornerTip.Height = 20;
            this.rSelf_MotionGetData.CornerTip.MinValue = 99;
            this.rSelf_MotionGetData.CornerTip.OffsetY = 0;
            this.rSelf_MotionGetData.CornerTip.OffseX = 0;
            this.rSelf_MotionGetData.CornerTip.Value = 0;
            this.rSelf_MotionGetData.CornerTip.Width = 25;
            this.rSelf_MotionGetData.Data = null;
            this.rSelf_MotionGetData.DisabledBackColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.DisabledBorderColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.DisabledForeColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.DisplayMember = null;
            this.rSelf_MotionGetData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.rSelf_MotionGetData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rSelf_MotionGetData.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rSelf_MotionGetData.GetItemContentHandler = null;
            this.rSelf_MotionGetData.IsFullBounds = true;
            this.rSelf_MotionGetData.IsIgnoreChecked = false;
            this.rSelf_MotionGetData.ItemBackColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.ItemBorderColor = System.Drawing.Color.Empty;
            this.rSelf_MotionGetData.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.rSelf_MotionGetData.ItemForeColor = System.Drawing.Color.Black;
            this.rSelf_MotionGetData.Items = null;
            this.rSelf_MotionGetData.Location = new System.Drawing.Point(739, 22);
            this.rSelf_MotionGetData.MouseOverBackColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.rSelf_MotionGetData.Name = "rSelf_MotionGetData";
            this.rSelf_MotionGetData.OffsetWidth = 0;
            this.rSelf_MotionGetData.ParentObject = null;
            this.rSelf_MotionGetData.Radius = 8;
            this.rSelf_MotionGetData.SelectedBackColor = System.Drawing.Color.White;
            this.rSelf_MotionGetData.SelectedBorderColor = System.Drawing.Color.Empty;
            this.rSelf_MotionGetData.SelectedBottomLineOffsetY = 0;
            this.rSelf_MotionGetData.SelectedBottomLineWidth = 3;
            this.rSelf_MotionGetData.SelectedFont = null;
            this.rSelf_MotionGetData.SelectedForeColor = System.Drawing.Color.Black;
            this.rSelf_MotionGetData.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.rSelf_MotionGetData.Size = new System.Drawing.Size(55, 30);
            this.rSelf_MotionGetData.TabIndex = 194;
            this.rSelf_MotionGetData.TextOffsetY = 0;
            this.rSelf_MotionGetData.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rSelf_MotionGetData.UseVisualStyleBackColor = false;
            // 
            // rGetWgt
            // 
            this.rGetWgt.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.rGetWgt.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.rGetWgt.BackColor = System.Drawing.Color.White;
            this.rGetWgt.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.ON_OFF;
            this.rGetWgt.ClickScaleX = 0;
            this.rGetWgt.ClickScaleY = 0;
            this.rGetWgt.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.rGetWgt.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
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
            this.rGetWgt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rGetWgt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rGetWgt.GetItemContentHandler = null;
            this.rGetWgt.IsFullBounds = true;
            this.rGetWgt.IsIgnoreChecked = false;
            this.rGetWgt.ItemBackColor = System.Drawing.Color.White;
            this.rGetWgt.ItemBorderColor = System.Drawing.Color.Empty;
            this.rGetWgt.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.rGetWgt.ItemForeColor = System.Drawing.Color.Black;
            this.rGetWgt.Items = null;
            this.rGetWgt.Location = new System.Drawing.Point(305, 22);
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
            this.rGetWgt.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.rGetWgt.Size = new System.Drawing.Size(55, 30);
            this.rGetWgt.TabIndex = 193;
            this.rGetWgt.TextOffsetY = 0;
            this.rGetWgt.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rGetWgt.UseVisualStyleBackColor = false;
            // 
            // thcPricingScaleCparity
            // 
            this.thcPricingScaleCparity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleCparity.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleCparity.DefaultIndex = 0;
            this.thcPricingScaleCparity.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleCparity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleCparity.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.AutoWithMaxLimit;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "header_N";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "N";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "header_O";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "O";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "header_E";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "E";
            tabHeaderData4.Data = null;
            tabHeaderData4.Form = null;
            tabHeaderData4.Icon = null;
            tabHeaderData4.IsCanClose = true;
            tabHeaderData4.LinkCtrl = null;
            tabHeaderData4.LinkNode = null;
            tabHeaderData4.LinkParentNode = null;
            tabHeaderData4.Name = "header_M";
            tabHeaderData4.Tag = null;
            tabHeaderData4.Text = "M";
            tabHeaderData5.Data = null;
            tabHeaderData5.Form = null;
            tabHeaderData5.Icon = null;
            tabHeaderData5.IsCanClose = true;
            tabHeaderData5.LinkCtrl = null;
            tabHeaderData5.LinkNode = null;
            tabHeaderData5.LinkParentNode = null;
            tabHeaderData5.Name = "header_S";
            tabHeaderData5.Tag = null;
            tabHeaderData5.Text = "S";
            this.thcPricingScaleCparity.Items.Add(tabHeaderData1);
            this.thcPricingScaleCparity.Items.Add(tabHeaderData2);
            this.thcPricingScaleCparity.Items.Add(tabHeaderData3);
            this.thcPricingScaleCparity.Items.Add(tabHeaderData4);
            this.thcPricingScaleCparity.Items.Add(tabHeaderData5);
            this.thcPricingScaleCparity.ItemWidth = 100;
            this.thcPricingScaleCparity.LastIndex = -100;
            this.thcPricingScaleCparity.Location = new System.Drawing.Point(197, 451);
            this.thcPricingScaleCparity.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.thcPricingScaleCparity.MarkData = tabHeaderMarkData1;
            this.thcPricingScaleCparity.Name = "thcPricingScaleCparity";
            this.thcPricingScaleCparity.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleCparity.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleCparity.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleCparity.Size = new System.Drawing.Size(551, 36);
            this.thcPricingScaleCparity.TabIndex = 3;
            this.thcPricingScaleCparity.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // thcPricingScaleBuff
            // 
            this.thcPricingScaleBuff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleBuff.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleBuff.CurBar = null;
            this.thcPricingScaleBuff.DefaultIndex = 0;
            this.thcPricingScaleBuff.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleBuff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleBuff.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.AutoWithMaxLimit;
            tabHeaderData6.Data = null;
            tabHeaderData6.Form = null;
            tabHeaderData6.Icon = null;
            tabHeaderData6.IsCanClose = true;
            tabHeaderData6.LinkCtrl = null;
            tabHeaderData6.LinkNode = null;
            tabHeaderData6.LinkParentNode = null;
            tabHeaderData6.Name = "header2";
            tabHeaderData6.Tag = null;
            tabHeaderData6.Text = "255";
            tabHeaderData7.Data = null;
            tabHeaderData7.Form = null;
            tabHeaderData7.Icon = null;
            tabHeaderData7.IsCanClose = true;
            tabHeaderData7.LinkCtrl = null;
            tabHeaderData7.LinkNode = null;
            tabHeaderData7.LinkParentNode = null;
            tabHeaderData7.Name = "header0";
            tabHeaderData7.Tag = null;
            tabHeaderData7.Text = "512";
            tabHeaderData8.Data = null;
            tabHeaderData8.Form = null;
            tabHeaderData8.Icon = null;
            tabHeaderData8.IsCanClose = true;
            tabHeaderData8.LinkCtrl = null;
            tabHeaderData8.LinkNode = null;
            tabHeaderData8.LinkParentNode = null;
            tabHeaderData8.Name = "header0";
            tabHeaderData8.Tag = null;
            tabHeaderData8.Text = "1024";
            tabHeaderData9.Data = null;
            tabHeaderData9.Form = null;
            tabHeaderData9.Icon = null;
            tabHeaderData9.IsCanClose = true;
            tabHeaderData9.LinkCtrl = null;
            tabHeaderData9.LinkNode = null;
            tabHeaderData9.LinkParentNode = null;
            tabHeaderData9.Name = "header2048";
            tabHeaderData9.Tag = null;
            tabHeaderData9.Text = "2048";
            tabHeaderData10.Data = null;
            tabHeaderData10.Form = null;
            tabHeaderData10.Icon = null;
            tabHeaderData10.IsCanClose = true;
            tabHeaderData10.LinkCtrl = null;
            tabHeaderData10.LinkNode = null;
            tabHeaderData10.LinkParentNode = null;
            tabHeaderData10.Name = "header4096";
            tabHeaderData10.Tag = null;
            tabHeaderData10.Text = "4096";
            tabHeaderData11.Data = null;
            tabHeaderData11.Form = null;
            tabHeaderData11.Icon = null;
            tabHeaderData11.IsCanClose = true;
            tabHeaderData11.LinkCtrl = null;
            tabHeaderData11.LinkNode = null;
            tabHeaderData11.LinkParentNode = null;
            tabHeaderData11.Name = "header8192";
            tabHeaderData11.Tag = null;
            tabHeaderData11.Text = "8192";
            this.thcPricingScaleBuff.Items.Add(tabHeaderData6);
            this.thcPricingScaleBuff.Items.Add(tabHeaderData7);
            this.thcPricingScaleBuff.Items.Add(tabHeaderData8);
            this.thcPricingScaleBuff.Items.Add(tabHeaderData9);
            this.thcPricingScaleBuff.Items.Add(tabHeaderData10);
            this.thcPricingScaleBuff.Items.Add(tabHeaderData11);
            this.thcPricingScaleBuff.ItemWidth = 100;
            this.thcPricingScaleBuff.LastIndex = -100;
            this.thcPricingScaleBuff.Location = new System.Drawing.Point(197, 391);
            this.thcPricingScaleBuff.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            tabHeaderMarkData2.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData2.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData2.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData2.IndentX = 30;
            tabHeaderMarkData2.IndentY = 30;
            tabHeaderMarkData2.LinkCtrl = null;
            tabHeaderMarkData2.TextOffsetX = 12;
            tabHeaderMarkData2.TextOffsetY = 3;
            this.thcPricingScaleBuff.MarkData = tabHeaderMarkData2;
            this.thcPricingScaleBuff.Name = "thcPricingScaleBuff";
            this.thcPricingScaleBuff.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleBuff.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleBuff.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleBuff.Size = new System.Drawing.Size(551, 36);
            this.thcPricingScaleBuff.TabIndex = 3;
            this.thcPricingScaleBuff.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // label56
            // 
            this.label56.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label56.Location = new System.Drawing.Point(3, 1);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(169, 72);
            this.label56.TabIndex = 24;
            this.label56.Text = "是否开启计价秤";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(111, 458);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 21);
            this.label9.TabIndex = 0;
            this.label9.Text = "校检位";
            // 
            // cmbPricingScalePort
            // 
            this.cmbPricingScalePort.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Double;
            this.cmbPricingScalePort.BackColor = System.Drawing.Color.White;
            this.cmbPricingScalePort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cmbPricingScalePort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPricingScalePort.Location = new System.Drawing.Point(513, 74);
            this.cmbPricingScalePort.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPricingScalePort.Name = "cmbPricingScalePort";
            this.cmbPricingScalePort.OffsetY = 0;
            this.cmbPricingScalePort.Radius = 12;
            this.cmbPricingScalePort.Size = new System.Drawing.Size(304, 45);
            this.cmbPricingScalePort.TabIndex = 59;
            // 
            // thcPricingScaleStopBits
            // 
            this.thcPricingScaleStopBits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleStopBits.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleStopBits.CurBar = null;
            this.thcPricingScaleStopBits.DefaultIndex = 0;
            this.thcPricingScaleStopBits.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleStopBits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleStopBits.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.AutoWithMaxLimit;
            tabHeaderData12.Data = null;
            tabHeaderData12.Form = null;
            tabHeaderData12.Icon = null;
            tabHeaderData12.IsCanClose = true;
            tabHeaderData12.LinkCtrl = null;
            tabHeaderData12.LinkNode = null;
            tabHeaderData12.LinkParentNode = null;
            tabHeaderData12.Name = "header0";
            tabHeaderData12.Tag = null;
            tabHeaderData12.Text = "0";
            tabHeaderData13.Data = null;
            tabHeaderData13.Form = null;
            tabHeaderData13.Icon = null;
            tabHeaderData13.IsCanClose = true;
            tabHeaderData13.LinkCtrl = null;
            tabHeaderData13.LinkNode = null;
            tabHeaderData13.LinkParentNode = null;
            tabHeaderData13.Name = "header1";
            tabHeaderData13.Tag = null;
            tabHeaderData13.Text = "1";
            tabHeaderData14.Data = null;
            tabHeaderData14.Form = null;
            tabHeaderData14.Icon = null;
            tabHeaderData14.IsCanClose = true;
            tabHeaderData14.LinkCtrl = null;
            tabHeaderData14.LinkNode = null;
            tabHeaderData14.LinkParentNode = null;
            tabHeaderData14.Name = "header2";
            tabHeaderData14.Tag = null;
            tabHeaderData14.Text = "2";
            tabHeaderData15.Data = null;
            tabHeaderData15.Form = null;
            tabHeaderData15.Icon = null;
            tabHeaderData15.IsCanClose = true;
            tabHeaderData15.LinkCtrl = null;
            tabHeaderData15.LinkNode = null;
            tabHeaderData15.LinkParentNode = null;
            tabHeaderData15.Name = "header3";
            tabHeaderData15.Tag = null;
            tabHeaderData15.Text = "3";
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData12);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData13);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData14);
            this.thcPricingScaleStopBits.Items.Add(tabHeaderData15);
            this.thcPricingScaleStopBits.ItemWidth = 100;
            this.thcPricingScaleStopBits.LastIndex = -100;
            this.thcPricingScaleStopBits.Location = new System.Drawing.Point(197, 331);
            this.thcPricingScaleStopBits.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            tabHeaderMarkData3.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData3.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData3.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData3.IndentX = 30;
            tabHeaderMarkData3.IndentY = 30;
            tabHeaderMarkData3.LinkCtrl = null;
            tabHeaderMarkData3.TextOffsetX = 12;
            tabHeaderMarkData3.TextOffsetY = 3;
            this.thcPricingScaleStopBits.MarkData = tabHeaderMarkData3;
            this.thcPricingScaleStopBits.Name = "thcPricingScaleStopBits";
            this.thcPricingScaleStopBits.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleStopBits.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleStopBits.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleStopBits.Size = new System.Drawing.Size(551, 36);
            this.thcPricingScaleStopBits.TabIndex = 3;
            this.thcPricingScaleStopBits.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label57.Location = new System.Drawing.Point(454, 1);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(169, 72);
            this.label57.TabIndex = 2;
            this.label57.Text = "是否自动取重";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(111, 398);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "缓存";
            // 
            // thcPricingScaleBaudRate
            // 
            this.thcPricingScaleBaudRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleBaudRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleBaudRate.CurBar = null;
            this.thcPricingScaleBaudRate.DefaultIndex = 0;
            this.thcPricingScaleBaudRate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleBaudRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleBaudRate.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.AutoWithMaxLimit;
            tabHeaderData16.Data = null;
            tabHeaderData16.Form = null;
            tabHeaderData16.Icon = null;
            tabHeaderData16.IsCanClose = true;
            tabHeaderData16.LinkCtrl = null;
            tabHeaderData16.LinkNode = null;
            tabHeaderData16.LinkParentNode = null;
            tabHeaderData16.Name = "header0";
            tabHeaderData16.Tag = null;
            tabHeaderData16.Text = "1200";
            tabHeaderData17.Data = null;
            tabHeaderData17.Form = null;
            tabHeaderData17.Icon = null;
            tabHeaderData17.IsCanClose = true;
            tabHeaderData17.LinkCtrl = null;
            tabHeaderData17.LinkNode = null;
            tabHeaderData17.LinkParentNode = null;
            tabHeaderData17.Name = "header0";
            tabHeaderData17.Tag = null;
            tabHeaderData17.Text = "2400";
            tabHeaderData18.Data = null;
            tabHeaderData18.Form = null;
            tabHeaderData18.Icon = null;
            tabHeaderData18.IsCanClose = true;
            tabHeaderData18.LinkCtrl = null;
            tabHeaderData18.LinkNode = null;
            tabHeaderData18.LinkParentNode = null;
            tabHeaderData18.Name = "header2";
            tabHeaderData18.Tag = null;
            tabHeaderData18.Text = "4800";
            tabHeaderData19.Data = null;
            tabHeaderData19.Form = null;
            tabHeaderData19.Icon = null;
            tabHeaderData19.IsCanClose = true;
            tabHeaderData19.LinkCtrl = null;
            tabHeaderData19.LinkNode = null;
            tabHeaderData19.LinkParentNode = null;
            tabHeaderData19.Name = "header3";
            tabHeaderData19.Tag = null;
            tabHeaderData19.Text = "9600";
            tabHeaderData20.Data = null;
            tabHeaderData20.Form = null;
            tabHeaderData20.Icon = null;
            tabHeaderData20.IsCanClose = true;
            tabHeaderData20.LinkCtrl = null;
            tabHeaderData20.LinkNode = null;
            tabHeaderData20.LinkParentNode = null;
            tabHeaderData20.Name = "header4";
            tabHeaderData20.Tag = null;
            tabHeaderData20.Text = "19200";
            this.thcPricingScaleBaudRate.Items.Add(tabHeaderData16);
            this.thcPricingScaleBaudRate.Items.Add(tabHeaderData17);
            this.thcPricingScaleBaudRate.Items.Add(tabHeaderData18);
            this.thcPricingScaleBaudRate.Items.Add(tabHeaderData19);
            this.thcPricingScaleBaudRate.Items.Add(tabHeaderData20);
            this.thcPricingScaleBaudRate.ItemWidth = 100;
            this.thcPricingScaleBaudRate.LastIndex = -100;
            this.thcPricingScaleBaudRate.Location = new System.Drawing.Point(197, 269);
            this.thcPricingScaleBaudRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData4.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData4.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData4.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData4.IndentX = 30;
            tabHeaderMarkData4.IndentY = 30;
            tabHeaderMarkData4.LinkCtrl = null;
            tabHeaderMarkData4.TextOffsetX = 12;
            tabHeaderMarkData4.TextOffsetY = 3;
            this.thcPricingScaleBaudRate.MarkData = tabHeaderMarkData4;
            this.thcPricingScaleBaudRate.Name = "thcPricingScaleBaudRate";
            this.thcPricingScaleBaudRate.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleBaudRate.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleBaudRate.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleBaudRate.Size = new System.Drawing.Size(551, 38);
            this.thcPricingScaleBaudRate.TabIndex = 3;
            this.thcPricingScaleBaudRate.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(463, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "端口";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(111, 338);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 21);
            this.label7.TabIndex = 0;
            this.label7.Text = "停止位";
            // 
            // cmbPricingScale
            // 
            this.cmbPricingScale.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Double;
            this.cmbPricingScale.BackColor = System.Drawing.Color.White;
            this.cmbPricingScale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cmbPricingScale.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPricingScale.Location = new System.Drawing.Point(120, 74);
            this.cmbPricingScale.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPricingScale.Name = "cmbPricingScale";
            this.cmbPricingScale.OffsetY = 0;
            this.cmbPricingScale.Radius = 12;
            this.cmbPricingScale.Size = new System.Drawing.Size(305, 45);
            this.cmbPricingScale.TabIndex = 58;
            // 
            // thcPricingScaleDataBits
            // 
            this.thcPricingScaleDataBits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcPricingScaleDataBits.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcPricingScaleDataBits.DefaultIndex = 0;
            this.thcPricingScaleDataBits.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcPricingScaleDataBits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleDataBits.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.AutoWithMaxLimit;
            tabHeaderData21.Data = null;
            tabHeaderData21.Form = null;
            tabHeaderData21.Icon = null;
            tabHeaderData21.IsCanClose = true;
            tabHeaderData21.LinkCtrl = null;
            tabHeaderData21.LinkNode = null;
            tabHeaderData21.LinkParentNode = null;
            tabHeaderData21.Name = "header2";
            tabHeaderData21.Tag = null;
            tabHeaderData21.Text = "6";
            tabHeaderData22.Data = null;
            tabHeaderData22.Form = null;
            tabHeaderData22.Icon = null;
            tabHeaderData22.IsCanClose = true;
            tabHeaderData22.LinkCtrl = null;
            tabHeaderData22.LinkNode = null;
            tabHeaderData22.LinkParentNode = null;
            tabHeaderData22.Name = "header0";
            tabHeaderData22.Tag = null;
            tabHeaderData22.Text = "7";
            tabHeaderData23.Data = null;
            tabHeaderData23.Form = null;
            tabHeaderData23.Icon = null;
            tabHeaderData23.IsCanClose = true;
            tabHeaderData23.LinkCtrl = null;
            tabHeaderData23.LinkNode = null;
            tabHeaderData23.LinkParentNode = null;
            tabHeaderData23.Name = "header0";
            tabHeaderData23.Tag = null;
            tabHeaderData23.Text = "8";
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData21);
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData22);
            this.thcPricingScaleDataBits.Items.Add(tabHeaderData23);
            this.thcPricingScaleDataBits.ItemWidth = 100;
            this.thcPricingScaleDataBits.LastIndex = -100;
            this.thcPricingScaleDataBits.Location = new System.Drawing.Point(197, 207);
            this.thcPricingScaleDataBits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData5.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData5.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData5.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData5.IndentX = 30;
            tabHeaderMarkData5.IndentY = 30;
            tabHeaderMarkData5.LinkCtrl = null;
            tabHeaderMarkData5.TextOffsetX = 12;
            tabHeaderMarkData5.TextOffsetY = 3;
            this.thcPricingScaleDataBits.MarkData = tabHeaderMarkData5;
            this.thcPricingScaleDataBits.Name = "thcPricingScaleDataBits";
            this.thcPricingScaleDataBits.Padding = new System.Windows.Forms.Padding(1);
            this.thcPricingScaleDataBits.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcPricingScaleDataBits.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcPricingScaleDataBits.Size = new System.Drawing.Size(551, 38);
            this.thcPricingScaleDataBits.TabIndex = 2;
            this.thcPricingScaleDataBits.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(23, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "选择称型号";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(111, 278);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "波特率";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.label8.Location = new System.Drawing.Point(116, 135);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(691, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "     注：大部分计价秤可以采取以下默认的波特率、数据位、串口参数等，没有特殊需求无需修改";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(111, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 0;
            this.label5.Text = "数据位";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnTest.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnTest.CornerTip.Height = 20;
            this.btnTest.CornerTip.MinValue = 99;
            this.btnTest.CornerTip.OffsetY = 0;
            this.btnTest.CornerTip.OffseX = 0;
            this.btnTest.CornerTip.Value = 0;
            this.btnTest.CornerTip.Width = 25;
            this.btnTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTest.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnTest.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTest.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.btnTest.Location = new System.Drawing.Point(636, 712);
            this.btnTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnTest.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTest.Name = "btnTest";
            this.btnTest.Radius = 8;
            this.btnTest.Size = new System.Drawing.Size(135, 46);
            this.btnTest.TabIndex = 63;
            this.btnTest.Text = "测 试";
            this.btnTest.TextOffsetX = 0;
            this.btnTest.TextOffsetY = 0;
            this.btnTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnTest.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnTest.Tip.Count = 0;
            this.btnTest.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnTest.Tip.ForeColor = System.Drawing.Color.White;
            this.btnTest.Tip.OffsetY = 0;
            this.btnTest.Tip.OffseX = 0;
            this.btnTest.Tip.Radius = 8;
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnBack_click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.btnSave.Location = new System.Drawing.Point(777, 712);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(135, 46);
            this.btnSave.TabIndex = 62;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnBack_click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(111, 518);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 21);
            this.label10.TabIndex = 195;
            this.label10.Text = "响应时间";
            // 
            // cmbResponseTime
            // 
            this.cmbResponseTime.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Double;
            this.cmbResponseTime.BackColor = System.Drawing.Color.White;
            this.cmbResponseTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cmbResponseTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbResponseTime.Location = new System.Drawing.Point(197, 512);
            this.cmbResponseTime.Margin = new System.Windows.Forms.Padding(4);
            this.cmbResponseTime.Name = "cmbResponseTime";
            this.cmbResponseTime.OffsetY = 0;
            this.cmbResponseTime.Radius = 12;
            this.cmbResponseTime.Size = new System.Drawing.Size(150, 35);
            this.cmbResponseTime.TabIndex = 196;
            // 
            // FrmSet_ValuateScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(924, 771);
            this.Controls.Add(this.tabsBody);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnTest);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_ValuateScale";
            this.Text = "FrmSet_BarScale";
            this.Load += new System.EventHandler(this.frm_Load);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.tabsBody, 0);
            this.tabsBody.ResumeLayout(false);
            this.tabsBody.PerformLayout();
            this.ResumeLayout(false);
		}
	}
}
