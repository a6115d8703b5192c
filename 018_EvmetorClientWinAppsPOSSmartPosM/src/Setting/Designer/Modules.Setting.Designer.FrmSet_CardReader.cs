/*
 * A settings page for a card reader: the operator picks the reader model, port, baud rate, card
 * type and card source, can test a read, and saves the choices as system parameters. On load,
 * InitFace fills the lists from CardReaderProxy and then InitData restores the saved values over
 * them. The two header strips write the clicked item's text into PricingScaleBaudRate and Ictype,
 * which VerifyData, SetData and Test read back. Save writes only after VerifyData finds all five
 * choices filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
	public class FrmSet_CardReader : FrmSetBase
	{
		private FrmSet_BarScale_Operation makeLabel;
		private FrmSet_BarScale_Set setStyle;
		private IContainer components;
		private Microsoft.WinControls.Default.PanelEx tabsBody;
		private TabHeaderControl thcIctype;
		private Label label7;
		private TabHeaderControl thcPricingScaleBaudRate;
		private Label label6;
		private Label label2;
		private Microsoft.WinControls.Default.ComboBoxUC cmbCardReaderNames;
		private Microsoft.WinControls.Default.ComboBoxUC cmbPost;
		private Label label3;
		private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
		private Microsoft.WinControls.Default.Buttons.ButtonEx btnTest;
		private Microsoft.WinControls.Default.ComboBoxUC cmbCardSources;
		private Label lblCardSource;
		/// <summary>
		/// Text of the selected baud rate and card type headers, assigned only in
		/// tabsHeader_itemClick; they start empty, which VerifyData rejects.
		/// </summary>
		private String PricingScaleBaudRate = "";
		private String Ictype = "";

		/// <summary>
		/// Shared proxy that supplies the reader names and ports for the dropdowns; Test makes its
		/// own instance.
		/// </summary>
		CardReaderProxy cardReaderProxy = new CardReaderProxy();

		public FrmSet_CardReader()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 页面加载完成后执行此方法
		/// </summary>
		private void frm_Load(object sender, EventArgs e)
		{
			InitFace();
		}

		/// <summary>
		/// Both header strips use this handler, told apart by the owning control's Name; a sender
		/// that is not a TabHeaderBar is ignored.
		/// </summary>
		private void tabsHeader_itemClick(object sender, EventArgs e)
		{
			var headerBar = (sender as TabHeaderBar);
			if(headerBar == null) { return; }
			string thcName = headerBar.TabHeaderControl.Name;
			switch(thcName)
			{
				case "thcPricingScaleBaudRate":
					PricingScaleBaudRate = headerBar.Text;
					break;
				case "thcIctype":
					Ictype = headerBar.Text;
					break;
			}
		}

		/// <summary>
		/// 按钮的点击事件
		/// </summary>
		private void btnBack_click(object sender, EventArgs e)
		{
			// Save and Test share this handler and are dispatched by control Name.
			string senderBtnName = ((Button)sender).Name;
			switch(senderBtnName)
			{
				case "btnSave":
					Save();
					break;
				case "btnTest":
					Test();
					break;
			}

		}

		/// <summary>
		/// 初始化界面
		/// </summary>
		public void InitFace()
		{
			// Items must be loaded before InitData sets the stored text and header selections.
			InitComboBoxItem();
			InitData();
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Save()
		{
			if(!VerifyData())
			{
				return;
			}
			if(SetData())
			{
				// The prompt appears only when every write returned true; exceptions are already
				// reported inside SetData.
				SysUIAssistor.ShowPromptWithOffset("保存成功！", "", 30);
			}
		}

		private void Test()
		{
			CardReaderProxy cardReaderProxy = new CardReaderProxy();
			// The password comes from cloud user data, and the card source is chosen inline: the
			// text "美食通+" gives PicMall, any other text gives Default, the same mapping as
			// GetCardSourceValue.
			string userpass = CloudUtil.GetUserData("RFRWPASS");
			//卡片来源
			int source = cmbCardSources.comboBox.Text.Trim().Equals("美食通+") ? (int)CardSource.PicMall : (int)CardSource.Default;

			//检查是否为none
			if(cmbCardReaderNames.comboBox.Text.Trim().Equals("NONE") || Ictype.Equals("NONE"))
			{
				// "NONE" is the reader type InitData shows when nothing better is stored, so a
				// test needs a real selection first.
				SysUIAssistor.ShowPrompt("测试提示", "请先选择读卡器类型和端口！");
				return;
			}

			var result = cardReaderProxy.GetReadWriter(cmbCardReaderNames.comboBox.Text.Trim(),
				Ictype,
				cmbPost.comboBox.Text.Trim());

			//接口出错
			if(!string.IsNullOrEmpty(result.ErrMessage))
			{
				SysUIAssistor.ShowPrompt("测试提示", result.ErrMessage);
				return;
			}

			try
			{
				IReadWriter st_pReadWriter = result.Data;
				// int.Parse turns the header text, e.g. "9600", into 9600; an empty or non-numeric
				// value throws and is shown by the catch below.
				st_pReadWriter.Init(cmbPost.comboBox.Text.Trim(),
					int.Parse(PricingScaleBaudRate),
					userpass,
					source
					);
				// Lets pending window messages run before the blocking card read.
				Application.DoEvents();
				SysUIAssistor.ShowPrompt("测试提示", "会员卡号：" + st_pReadWriter.GetCardId());
			}
			catch(Exception ex)
			{
				SysUIAssistor.ShowPrompt("测试提示", ex.Message);
			}
		}

		public bool SetData()
		{
			try
			{
				bool ret = false;
				// Keys are written in a fixed order, each only if the previous write returned
				// true; a failure partway leaves the earlier keys saved.
				ret = SystemParmProxy.SetValue("rw_type", cmbCardReaderNames.comboBox.Text.Trim());
				if(ret)
				{
					ret = SystemParmProxy.SetValue("rw_com", cmbPost.comboBox.Text.ToString().Trim());
				}
				if(ret)
				{
					ret = SystemParmProxy.SetValue("rw_baudrate", PricingScaleBaudRate);
				}
				if(ret)
				{
					ret = SystemParmProxy.SetValue("sav_ictype", Ictype);
				}
				if(ret)
				{
					// The source is stored as the enum's integer text, which InitData reads back
					// with Enum.TryParse.
					int source = (int)GetCardSourceValue(cmbCardSources.comboBox.Text.Trim());
					ret = SystemParmProxy.SetValue("rw_card_source", source.ToString());
				}
				return ret;
			}
			catch(Exception ex)
			{
				SysUIAssistor.ShowPrompt("保存失败", ex.Message);
				return false;
			}
		}

		private bool VerifyData()
		{
			try
			{
				// Each check throws so that the first empty field's message is shown and false is
				// returned.
				if(string.IsNullOrEmpty(cmbCardReaderNames.comboBox.Text.Trim()))
				{
					throw new Exception("请选择计价称型号！");
				}
				if(string.IsNullOrEmpty(cmbPost.comboBox.Text.Trim()))
				{
					throw new Exception("请选择端口！");
				}
				if(string.IsNullOrEmpty(PricingScaleBaudRate))
				{
					throw new Exception("请选择波特率！");
				}
				if(string.IsNullOrEmpty(Ictype))
				{
					throw new Exception("请选择卡类型！");
				}
				if(string.IsNullOrEmpty(cmbCardSources.comboBox.Text.Trim()))
				{
					throw new Exception("请选择卡片来源！");
				}
			}
			catch(Exception ex)
			{
				SysUIAssistor.ShowPrompt("保存失败", ex.Message);
				return false;
			}

			return true;
		}

		private void InitData()
		{
			cmbCardReaderNames.comboBox.Text = SystemParmProxy.GetValue("rw_type", "NONE");
			cmbPost.comboBox.Text = SystemParmProxy.GetValue("rw_com", "COM1");
			thcPricingScaleBaudRate.SetCurrentItem(SystemParmProxy.GetValue("rw_baudrate", "9600"), true);
			thcIctype.SetCurrentItem(SystemParmProxy.GetValue("sav_ictype", "M1"), true);

			CardSource source;
			// Enum.TryParse also accepts numbers outside the enum; such a value reaches
			// GetCardSourceName and shows as "NONE".
			if(!Enum.TryParse(SystemParmProxy.GetValue("rw_card_source", ((int)CardSource.Default).ToString()), out source))
			{
				source = CardSource.Default;
			}
			cmbCardSources.comboBox.Text = GetCardSourceName(source);
		}

		private void InitComboBoxItem()
		{
			// cmbPost's style is left unchanged here.
			cmbCardReaderNames.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbCardSources.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			cmbCardReaderNames.comboBox.Items.Clear();
			cmbPost.comboBox.Items.Clear();
			cmbCardSources.comboBox.Items.Clear();

			cmbCardReaderNames.comboBox.Items.AddRange(cardReaderProxy.GetName().ToArray());
			cmbCardSources.comboBox.Items.AddRange(GetCardSources().ToArray());
			cmbPost.comboBox.Items.AddRange(cardReaderProxy.GetPort().ToArray());

			// Selects the first item of each strip until InitData applies the stored values.
			thcIctype.SetCurrentItem(0, false);
			thcPricingScaleBaudRate.SetCurrentItem(0, false);
		}

		public List<string> GetCardSources()
		{
			List<string> names = new List<string>();
			// These display names must match the strings GetCardSourceValue switches on.
			names.Add(GetCardSourceName(CardSource.Default));
			names.Add(GetCardSourceName(CardSource.PicMall));
			return names;
		}

		/// <summary>
		/// Inverse of GetCardSourceName; any unknown name maps to Default.
		/// </summary>
		public CardSource GetCardSourceValue(string name)
		{
			switch(name)
			{
				case "NONE":
					return CardSource.Default;
				case "美食通+":
					return CardSource.PicMall;
				default:
					return CardSource.Default;
			}
		}

		public string GetCardSourceName(CardSource type)
		{
			switch(type)
			{
				case CardSource.Default:
					return "NONE";
				case CardSource.PicMall:
					return "美食通+";
				default:
					return "NONE";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires both header strips to tabsHeader_itemClick, both buttons to
		/// btnBack_click and Load to frm_Load.
		/// </summary>
		private void InitializeComponent()
		{
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData5 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData6 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData7 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData8 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			this.tabsBody = new Microsoft.WinControls.Default.PanelEx();
			this.cmbCardSources = new Microsoft.WinControls.Default.ComboBoxUC();
			this.lblCardSource = new System.Windows.Forms.Label();
			this.thcIctype = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.thcPricingScaleBaudRate = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbPost = new Microsoft.WinControls.Default.ComboBoxUC();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbCardReaderNames = new Microsoft.WinControls.Default.ComboBoxUC();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
			this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
			this.tabsBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabsBody
			// 
			this.tabsBody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.tabsBody.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabsBody.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Bottom;
			this.tabsBody.ArrowHeight = 0;
			this.tabsBody.ArrowOffset = 50;
			this.tabsBody.ArrowWidth = 0;
			this.tabsBody.BackColor = System.Drawing.Color.White;
			this.tabsBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.tabsBody.BottomBorderIndent = 0;
			this.tabsBody.Controls.Add(this.cmbCardSources);
			this.tabsBody.Controls.Add(this.lblCardSource);
			this.tabsBody.Controls.Add(this.thcIctype);
			this.tabsBody.Controls.Add(this.thcPricingScaleBaudRate);
			this.tabsBody.Controls.Add(this.label7);
			this.tabsBody.Controls.Add(this.cmbPost);
			this.tabsBody.Controls.Add(this.label6);
			this.tabsBody.Controls.Add(this.cmbCardReaderNames);
			this.tabsBody.Controls.Add(this.label3);
			this.tabsBody.Controls.Add(this.label2);
			this.tabsBody.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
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
			this.tabsBody.Location = new System.Drawing.Point(70, 62);
			this.tabsBody.Name = "tabsBody";
			this.tabsBody.Padding = new System.Windows.Forms.Padding(1);
			this.tabsBody.Radius = 10;
			this.tabsBody.RightBorderIndent = 0;
			this.tabsBody.ShadowColor = System.Drawing.Color.Empty;
			this.tabsBody.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
			this.tabsBody.ShadowWidth = 0;
			this.tabsBody.Size = new System.Drawing.Size(624, 465);
			this.tabsBody.TabIndex = 19;
			// 
			// cmbCardSources
			// 
			this.cmbCardSources.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Triangle;
			this.cmbCardSources.BackColor = System.Drawing.Color.White;
			this.cmbCardSources.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
			this.cmbCardSources.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
			this.cmbCardSources.Location = new System.Drawing.Point(276, 315);
			this.cmbCardSources.Margin = new System.Windows.Forms.Padding(4);
			this.cmbCardSources.Name = "cmbCardSources";
			this.cmbCardSources.OffsetY = 0;
			this.cmbCardSources.Radius = 12;
			this.cmbCardSources.Size = new System.Drawing.Size(284, 45);
			this.cmbCardSources.TabIndex = 63;
			// 
			// lblCardSource
			// 
			this.lblCardSource.AutoSize = true;
			this.lblCardSource.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.lblCardSource.Location = new System.Drawing.Point(64, 324);
			this.lblCardSource.Name = "lblCardSource";
			this.lblCardSource.Size = new System.Drawing.Size(74, 21);
			this.lblCardSource.TabIndex = 62;
			this.lblCardSource.Text = "卡片来源";
			// 
			// thcIctype
			// 
			this.thcIctype.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcIctype.BorderColor = System.Drawing.ColorTranslator.FromHtml("#c9c9c9");
			this.thcIctype.CurBar = null;
			this.thcIctype.DefaultIndex = 0;
			this.thcIctype.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.thcIctype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.thcIctype.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Average;
			tabHeaderData.Data = null;
			tabHeaderData.Form = null;
			tabHeaderData.Icon = null;
			tabHeaderData.IsCanClose = true;
			tabHeaderData.LinkCtrl = null;
			tabHeaderData.LinkNode = null;
			tabHeaderData.LinkParentNode = null;
			tabHeaderData.Name = "header0";
			tabHeaderData.Tag = null;
			tabHeaderData.Text = "M1";
			tabHeaderData2.Data = null;
			tabHeaderData2.Form = null;
			tabHeaderData2.Icon = null;
			tabHeaderData2.IsCanClose = true;
			tabHeaderData2.LinkCtrl = null;
			tabHeaderData2.LinkNode = null;
			tabHeaderData2.LinkParentNode = null;
			tabHeaderData2.Name = "header2";
			tabHeaderData2.Tag = null;
			tabHeaderData2.Text = "SLE4442";
			tabHeaderData3.Data = null;
			tabHeaderData3.Form = null;
			tabHeaderData3.Icon = null;
			tabHeaderData3.IsCanClose = true;
			tabHeaderData3.LinkCtrl = null;
			tabHeaderData3.LinkNode = null;
			tabHeaderData3.LinkParentNode = null;
			tabHeaderData3.Name = "header0";
			tabHeaderData3.Tag = null;
			tabHeaderData3.Text = "SLE4448";
			this.thcIctype.Items.Add(tabHeaderData);
			this.thcIctype.Items.Add(tabHeaderData2);
			this.thcIctype.Items.Add(tabHeaderData3);
			this.thcIctype.ItemWidth = 100;
			this.thcIctype.LastIndex = -100;
			this.thcIctype.Location = new System.Drawing.Point(275, 243);
			this.thcIctype.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			tabHeaderMarkData.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData.Font = new System.Drawing.Font("Arial", 9F);
			tabHeaderMarkData.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData.IndentX = 30;
			tabHeaderMarkData.IndentY = 30;
			tabHeaderMarkData.LinkCtrl = null;
			tabHeaderMarkData.TextOffsetX = 12;
			tabHeaderMarkData.TextOffsetY = 3;
			this.thcIctype.MarkData = tabHeaderMarkData;
			this.thcIctype.Name = "thcIctype";
			this.thcIctype.Padding = new System.Windows.Forms.Padding(1);
			this.thcIctype.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
			this.thcIctype.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.thcIctype.Size = new System.Drawing.Size(285, 36);
			this.thcIctype.TabIndex = 3;
			this.thcIctype.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
			// 
			// thcPricingScaleBaudRate
			// 
			this.thcPricingScaleBaudRate.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcPricingScaleBaudRate.BorderColor = System.Drawing.ColorTranslator.FromHtml("#c9c9c9");
			this.thcPricingScaleBaudRate.CurBar = null;
			this.thcPricingScaleBaudRate.DefaultIndex = 0;
			this.thcPricingScaleBaudRate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.thcPricingScaleBaudRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.thcPricingScaleBaudRate.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Average;
			tabHeaderData4.Data = null;
			tabHeaderData4.Form = null;
			tabHeaderData4.Icon = null;
			tabHeaderData4.IsCanClose = true;
			tabHeaderData4.LinkCtrl = null;
			tabHeaderData4.LinkNode = null;
			tabHeaderData4.LinkParentNode = null;
			tabHeaderData4.Name = "header0";
			tabHeaderData4.Tag = null;
			tabHeaderData4.Text = "1200";
			tabHeaderData5.Data = null;
			tabHeaderData5.Form = null;
			tabHeaderData5.Icon = null;
			tabHeaderData5.IsCanClose = true;
			tabHeaderData5.LinkCtrl = null;
			tabHeaderData5.LinkNode = null;
			tabHeaderData5.LinkParentNode = null;
			tabHeaderData5.Name = "header0";
			tabHeaderData5.Tag = null;
			tabHeaderData5.Text = "2400";
			tabHeaderData6.Data = null;
			tabHeaderData6.Form = null;
			tabHeaderData6.Icon = null;
			tabHeaderData6.IsCanClose = true;
			tabHeaderData6.LinkCtrl = null;
			tabHeaderData6.LinkNode = null;
			tabHeaderData6.LinkParentNode = null;
			tabHeaderData6.Name = "header2";
			tabHeaderData6.Tag = null;
			tabHeaderData6.Text = "4800";
			tabHeaderData7.Data = null;
			tabHeaderData7.Form = null;
			tabHeaderData7.Icon = null;
			tabHeaderData7.IsCanClose = true;
			tabHeaderData7.LinkCtrl = null;
			tabHeaderData7.LinkNode = null;
			tabHeaderData7.LinkParentNode = null;
			tabHeaderData7.Name = "header3";
			tabHeaderData7.Tag = null;
			tabHeaderData7.Text = "9600";
			tabHeaderData8.Data = null;
			tabHeaderData8.Form = null;
			tabHeaderData8.Icon = null;
			tabHeaderData8.IsCanClose = true;
			tabHeaderData8.LinkCtrl = null;
			tabHeaderData8.LinkNode = null;
			tabHeaderData8.LinkParentNode = null;
			tabHeaderData8.Name = "header4";
			tabHeaderData8.Tag = null;
			tabHeaderData8.Text = "19200";
			this.thcPricingScaleBaudRate.Items.Add(tabHeaderData4);
			this.thcPricingScaleBaudRate.Items.Add(tabHeaderData5);
			this.thcPricingScaleBaudRate.Items.Add(tabHeaderData6);
			this.thcPricingScaleBaudRate.Items.Add(tabHeaderData7);
			this.thcPricingScaleBaudRate.Items.Add(tabHeaderData8);
			this.thcPricingScaleBaudRate.ItemWidth = 100;
			this.thcPricingScaleBaudRate.LastIndex = -100;
			this.thcPricingScaleBaudRate.Location = new System.Drawing.Point(172, 172);
			this.thcPricingScaleBaudRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			tabHeaderMarkData2.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData2.Font = new System.Drawing.Font("Arial", 9F);
			tabHeaderMarkData2.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData2.IndentX = 30;
			tabHeaderMarkData2.IndentY = 30;
			tabHeaderMarkData2.LinkCtrl = null;
			tabHeaderMarkData2.TextOffsetX = 12;
			tabHeaderMarkData2.TextOffsetY = 3;
			this.thcPricingScaleBaudRate.MarkData = tabHeaderMarkData2;
			this.thcPricingScaleBaudRate.Name = "thcPricingScaleBaudRate";
			this.thcPricingScaleBaudRate.Padding = new System.Windows.Forms.Padding(1);
			this.thcPricingScaleBaudRate.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
			this.thcPricingScaleBaudRate.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.thcPricingScaleBaudRate.Size = new System.Drawing.Size(388, 38);
			this.thcPricingScaleBaudRate.TabIndex = 3;
			this.thcPricingScaleBaudRate.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.label7.Location = new System.Drawing.Point(63, 251);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(58, 21);
			this.label7.TabIndex = 0;
			this.label7.Text = "卡类型";
			// 
			// cmbPost
			// 
			this.cmbPost.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Triangle;
			this.cmbPost.BackColor = System.Drawing.Color.White;
			this.cmbPost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
			this.cmbPost.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
			this.cmbPost.Location = new System.Drawing.Point(275, 94);
			this.cmbPost.Margin = new System.Windows.Forms.Padding(4);
			this.cmbPost.Name = "cmbPost";
			this.cmbPost.OffsetY = 0;
			this.cmbPost.Radius = 12;
			this.cmbPost.Size = new System.Drawing.Size(284, 45);
			this.cmbPost.TabIndex = 61;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.label6.Location = new System.Drawing.Point(63, 182);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 21);
			this.label6.TabIndex = 0;
			this.label6.Text = "波特率";
			// 
			// cmbCardReaderNames
			// 
			this.cmbCardReaderNames.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Triangle;
			this.cmbCardReaderNames.BackColor = System.Drawing.Color.White;
			this.cmbCardReaderNames.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
			this.cmbCardReaderNames.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
			this.cmbCardReaderNames.Location = new System.Drawing.Point(275, 16);
			this.cmbCardReaderNames.Margin = new System.Windows.Forms.Padding(4);
			this.cmbCardReaderNames.Name = "cmbCardReaderNames";
			this.cmbCardReaderNames.OffsetY = 0;
			this.cmbCardReaderNames.Radius = 12;
			this.cmbCardReaderNames.Size = new System.Drawing.Size(284, 45);
			this.cmbCardReaderNames.TabIndex = 59;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.label3.Location = new System.Drawing.Point(63, 103);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 21);
			this.label3.TabIndex = 60;
			this.label3.Text = "读卡器端口";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.label2.Location = new System.Drawing.Point(63, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 21);
			this.label2.TabIndex = 0;
			this.label2.Text = "读卡器类型";
			// 
			// btnTest
			// 
			this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTest.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTest.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
			this.btnTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
			this.btnTest.CornerTip.ForeColor = System.Drawing.Color.White;
			this.btnTest.CornerTip.Height = 20;
			this.btnTest.CornerTip.MinValue = 99;
			this.btnTest.CornerTip.OffsetY = 0;
			this.btnTest.CornerTip.OffseX = 0;
			this.btnTest.CornerTip.Value = 0;
			this.btnTest.CornerTip.Width = 25;
			this.btnTest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnTest.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.btnTest.DisabledBorderColor = System.Drawing.Color.Silver;
			this.btnTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
			this.btnTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTest.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.btnTest.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnTest.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
			this.btnTest.Location = new System.Drawing.Point(470, 564);
			this.btnTest.Margin = new System.Windows.Forms.Padding(5);
			this.btnTest.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnTest.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.btnTest.Name = "btnTest";
			this.btnTest.Radius = 8;
			this.btnTest.Size = new System.Drawing.Size(135, 46);
			this.btnTest.TabIndex = 64;
			this.btnTest.Text = "测 试";
			this.btnTest.TextOffsetX = 0;
			this.btnTest.TextOffsetY = 0;
			this.btnTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			this.btnTest.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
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
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
			this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
			this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
			this.btnSave.CornerTip.Height = 20;
			this.btnSave.CornerTip.MinValue = 99;
			this.btnSave.CornerTip.OffsetY = 0;
			this.btnSave.CornerTip.OffseX = 0;
			this.btnSave.CornerTip.Value = 0;
			this.btnSave.CornerTip.Width = 25;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
			this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
			this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnSave.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
			this.btnSave.Location = new System.Drawing.Point(615, 564);
			this.btnSave.Margin = new System.Windows.Forms.Padding(5);
			this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.btnSave.Name = "btnSave";
			this.btnSave.Radius = 8;
			this.btnSave.Size = new System.Drawing.Size(135, 46);
			this.btnSave.TabIndex = 63;
			this.btnSave.Text = "保  存";
			this.btnSave.TextOffsetX = 0;
			this.btnSave.TextOffsetY = 0;
			this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
			this.btnSave.Tip.Count = 0;
			this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
			this.btnSave.Tip.OffsetY = 0;
			this.btnSave.Tip.OffseX = 0;
			this.btnSave.Tip.Radius = 8;
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnBack_click);
			// 
			// FrmSet_CardReader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(764, 624);
			this.Controls.Add(this.tabsBody);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnTest);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "FrmSet_CardReader";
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
