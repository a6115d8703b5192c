/*
 * Shows four font-size selectors for a kitchen ticket: table number, quantity, attachment and tail
 * text, each offering small, double height, double width and large. The owning editor is passed to
 * the constructor. When the control loads, it copies the matching size values from that editor's
 * KitchenPrintSchemes into the selectors, choosing the kitchen or the manufacture set by the type
 * string. SetEnable later toggles all four selectors together from that scheme's enable flag for
 * the same type.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
	public class FrmSet_KitchenPrintFontSetting : UserControl
	{
		private FrmEditt_KitchenPrint mainfrm;

		public PrinterTypeEnum printerType;

		/// <summary>
		/// "kit" makes LoadData use the Kit* scheme fields and any other value makes it use the
		/// Manuf* fields, while SetEnable switches to IsEnableManuf only when the value is exactly
		/// "manuf".
		/// </summary>
		private string m_type = "kit";

		public string PrintSize = "";

		private IContainer components = null;

		private Panel panel1;

		private Panel panel3;

		private Panel panel4;

		private Label lblTitle;

		private Panel panel9;

		private Panel panel8;

		private Panel panel13;

		private Panel panel14;

		private Label lblCardFonttSize;

		private Label lblAttachFonttSize;

		private Label lblTailFonttSize;

		public Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcTicketCardFontSize;

		private Label lblQtyFonttSize;

		public Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcTicketAttachFontSize;

		public Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcTicketTailFontSize;

		public Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcTicketQtyFontSize;

		public Panel panel2;

		/// <summary>
		/// _mainfrm and its KitchenPrintSchemes are read on Load, so both must be set before the
		/// control is first shown.
		/// </summary>
		public FrmSet_KitchenPrintFontSetting(FrmEditt_KitchenPrint _mainfrm, string type = "kit")
		{
			this.InitializeComponent();
			this.mainfrm = _mainfrm;
			this.m_type = type;
		}

		/// <summary>
		/// InitFace is empty, so Load does nothing but fill the selectors from the scheme.
		/// </summary>
		private void FrmSet_PrintTicket_Main_Load(object sender, EventArgs e)
		{
			this.InitFace();
			this.LoadData();
		}

		private void LoadData()
		{
			if (this.m_type == "kit")
			{
				this.lblTitle.Text = "厨打字体";
				this.thcTicketCardFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.KitPrintCardFontSize, true);
				this.thcTicketQtyFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.KitPrintQtyFontSize, true);
				this.thcTicketAttachFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.KitPrintAttachFontSize, true);
				this.thcTicketTailFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.KitPrintTailFontSize, true);
			}
			else
			{
				this.lblTitle.Text = "出品字体";
				this.thcTicketCardFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.ManufPrintCardFontSize, true);
				this.thcTicketQtyFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.ManufPrintQtyFontSize, true);
				this.thcTicketAttachFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.ManufPrintAttachFontSize, true);
				this.thcTicketTailFontSize.SetCurrentItem(this.mainfrm.KitchenPrintSchemes.ManufPrintTailFontSize, true);
			}
		}

		public void InitFace()
		{
		}

		public void SetEnable(string _text)
		{
			bool flag = this.mainfrm.KitchenPrintSchemes.IsEnableKitPrint == 1;
			if (this.m_type == "manuf")
			{
				flag = (this.mainfrm.KitchenPrintSchemes.IsEnableManuf == 1);
			}
			// All four selectors always share one Enabled state.
			if (flag)
			{
				this.thcTicketCardFontSize.Enabled = false;
				this.thcTicketQtyFontSize.Enabled = false;
				this.thcTicketAttachFontSize.Enabled = false;
				this.thcTicketTailFontSize.Enabled = false;
			}
			else
			{
				this.thcTicketCardFontSize.Enabled = true;
				this.thcTicketQtyFontSize.Enabled = true;
				this.thcTicketAttachFontSize.Enabled = true;
				this.thcTicketTailFontSize.Enabled = true;
			}
		}

		private void SetData(object sender)
		{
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
		/// Top-docked panels stack with the last added uppermost, so adding them in reverse gives
		/// the rows title, table number, quantity, attachment and tail, followed by empty spacer
		/// rows.
		/// </summary>
		private void InitializeComponent()
		{
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData5 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData6 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData7 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData8 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData9 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData10 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData11 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData12 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData13 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData14 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData15 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData16 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
			Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
			this.panel1 = new Panel();
			this.lblTitle = new Label();
			this.panel3 = new Panel();
			this.thcTicketAttachFontSize = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.lblAttachFonttSize = new Label();
			this.panel4 = new Panel();
			this.panel9 = new Panel();
			this.thcTicketCardFontSize = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.lblCardFonttSize = new Label();
			this.panel13 = new Panel();
			this.thcTicketTailFontSize = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.lblTailFonttSize = new Label();
			this.panel14 = new Panel();
			this.panel8 = new Panel();
			this.lblQtyFonttSize = new Label();
			this.panel2 = new Panel();
			this.thcTicketQtyFontSize = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel13.SuspendLayout();
			this.panel2.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(620, 40);
			this.panel1.TabIndex = 0;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lblTitle.Location = new System.Drawing.Point(21, 11);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(74, 21);
			this.lblTitle.TabIndex = 24;
			this.lblTitle.Text = "打印厨打";
			this.panel3.Controls.Add(this.thcTicketAttachFontSize);
			this.panel3.Controls.Add(this.lblAttachFonttSize);
			this.panel3.Dock = DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 120);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(620, 40);
			this.panel3.TabIndex = 2;
			this.thcTicketAttachFontSize.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcTicketAttachFontSize.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
			this.thcTicketAttachFontSize.CurBar = null;
			this.thcTicketAttachFontSize.DefaultIndex = 0;
			this.thcTicketAttachFontSize.Dock = DockStyle.Fill;
			this.thcTicketAttachFontSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.thcTicketAttachFontSize.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketAttachFontSize.ItemFillMode = (Microsoft.WinControls.Default.TabHeader.ItemFillMode)1;
			tabHeaderData.Data = null;
			tabHeaderData.Form = null;
			tabHeaderData.Icon = null;
			tabHeaderData.IsCanClose = true;
			tabHeaderData.LinkCtrl = null;
			tabHeaderData.LinkNode = null;
			tabHeaderData.LinkParentNode = null;
			tabHeaderData.Name = "headsamll";
			tabHeaderData.Tag = null;
			tabHeaderData.Text = "小";
			tabHeaderData2.Data = null;
			tabHeaderData2.Form = null;
			tabHeaderData2.Icon = null;
			tabHeaderData2.IsCanClose = true;
			tabHeaderData2.LinkCtrl = null;
			tabHeaderData2.LinkNode = null;
			tabHeaderData2.LinkParentNode = null;
			tabHeaderData2.Name = "headdbheight";
			tabHeaderData2.Tag = null;
			tabHeaderData2.Text = "倍高";
			tabHeaderData3.Data = null;
			tabHeaderData3.Form = null;
			tabHeaderData3.Icon = null;
			tabHeaderData3.IsCanClose = true;
			tabHeaderData3.LinkCtrl = null;
			tabHeaderData3.LinkNode = null;
			tabHeaderData3.LinkParentNode = null;
			tabHeaderData3.Name = "headdbwidth";
			tabHeaderData3.Tag = null;
			tabHeaderData3.Text = "倍宽";
			tabHeaderData4.Data = null;
			tabHeaderData4.Form = null;
			tabHeaderData4.Icon = null;
			tabHeaderData4.IsCanClose = true;
			tabHeaderData4.LinkCtrl = null;
			tabHeaderData4.LinkNode = null;
			tabHeaderData4.LinkParentNode = null;
			tabHeaderData4.Name = "headbig";
			tabHeaderData4.Tag = null;
			tabHeaderData4.Text = "大";
			this.thcTicketAttachFontSize.Items.Add(tabHeaderData);
			this.thcTicketAttachFontSize.Items.Add(tabHeaderData2);
			this.thcTicketAttachFontSize.Items.Add(tabHeaderData3);
			this.thcTicketAttachFontSize.Items.Add(tabHeaderData4);
			this.thcTicketAttachFontSize.ItemWidth = 100;
			this.thcTicketAttachFontSize.LastIndex = -100;
			this.thcTicketAttachFontSize.Location = new System.Drawing.Point(126, 0);
			this.thcTicketAttachFontSize.Margin = new Padding(3, 6, 3, 6);
			tabHeaderMarkData.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData.Font = new System.Drawing.Font("Arial", 9f);
			tabHeaderMarkData.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData.IndentX = 30;
			tabHeaderMarkData.IndentY = 30;
			tabHeaderMarkData.LinkCtrl = null;
			tabHeaderMarkData.TextOffsetX = 12;
			tabHeaderMarkData.TextOffsetY = 3;
			this.thcTicketAttachFontSize.MarkData = tabHeaderMarkData;
			this.thcTicketAttachFontSize.Name = "thcTicketAttachFontSize";
			this.thcTicketAttachFontSize.Padding = new Padding(1);
			this.thcTicketAttachFontSize.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.thcTicketAttachFontSize.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketAttachFontSize.Size = new System.Drawing.Size(494, 40);
			this.thcTicketAttachFontSize.TabIndex = 66;
			this.lblAttachFonttSize.Dock = DockStyle.Left;
			this.lblAttachFonttSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lblAttachFonttSize.Location = new System.Drawing.Point(0, 0);
			this.lblAttachFonttSize.Margin = new Padding(3);
			this.lblAttachFonttSize.Name = "lblAttachFonttSize";
			this.lblAttachFonttSize.Size = new System.Drawing.Size(126, 40);
			this.lblAttachFonttSize.TabIndex = 22;
			this.lblAttachFonttSize.Text = "口味加料";
			this.lblAttachFonttSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panel4.Dock = DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 200);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(620, 40);
			this.panel4.TabIndex = 3;
			this.panel9.Controls.Add(this.thcTicketCardFontSize);
			this.panel9.Controls.Add(this.lblCardFonttSize);
			this.panel9.Dock = DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 40);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(620, 40);
			this.panel9.TabIndex = 8;
			this.thcTicketCardFontSize.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcTicketCardFontSize.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
			this.thcTicketCardFontSize.CurBar = null;
			this.thcTicketCardFontSize.DefaultIndex = 0;
			this.thcTicketCardFontSize.Dock = DockStyle.Fill;
			this.thcTicketCardFontSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.thcTicketCardFontSize.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketCardFontSize.ItemFillMode = (Microsoft.WinControls.Default.TabHeader.ItemFillMode)1;
			tabHeaderData5.Data = null;
			tabHeaderData5.Form = null;
			tabHeaderData5.Icon = null;
			tabHeaderData5.IsCanClose = true;
			tabHeaderData5.LinkCtrl = null;
			tabHeaderData5.LinkNode = null;
			tabHeaderData5.LinkParentNode = null;
			tabHeaderData5.Name = "headsamll";
			tabHeaderData5.Tag = null;
			tabHeaderData5.Text = "小";
			tabHeaderData6.Data = null;
			tabHeaderData6.Form = null;
			tabHeaderData6.Icon = null;
			tabHeaderData6.IsCanClose = true;
			tabHeaderData6.LinkCtrl = null;
			tabHeaderData6.LinkNode = null;
			tabHeaderData6.LinkParentNode = null;
			tabHeaderData6.Name = "headdbheight";
			tabHeaderData6.Tag = null;
			tabHeaderData6.Text = "倍高";
			tabHeaderData7.Data = null;
			tabHeaderData7.Form = null;
			tabHeaderData7.Icon = null;
			tabHeaderData7.IsCanClose = true;
			tabHeaderData7.LinkCtrl = null;
			tabHeaderData7.LinkNode = null;
			tabHeaderData7.LinkParentNode = null;
			tabHeaderData7.Name = "headdbwidth";
			tabHeaderData7.Tag = null;
			tabHeaderData7.Text = "倍宽";
			tabHeaderData8.Data = null;
			tabHeaderData8.Form = null;
			tabHeaderData8.Icon = null;
			tabHeaderData8.IsCanClose = true;
			tabHeaderData8.LinkCtrl = null;
			tabHeaderData8.LinkNode = null;
			tabHeaderData8.LinkParentNode = null;
			tabHeaderData8.Name = "headbig";
			tabHeaderData8.Tag = null;
			tabHeaderData8.Text = "大";
			this.thcTicketCardFontSize.Items.Add(tabHeaderData5);
			this.thcTicketCardFontSize.Items.Add(tabHeaderData6);
			this.thcTicketCardFontSize.Items.Add(tabHeaderData7);
			this.thcTicketCardFontSize.Items.Add(tabHeaderData8);
			this.thcTicketCardFontSize.ItemWidth = 100;
			this.thcTicketCardFontSize.LastIndex = -100;
			this.thcTicketCardFontSize.Location = new System.Drawing.Point(126, 0);
			this.thcTicketCardFontSize.Margin = new Padding(3, 6, 3, 6);
			tabHeaderMarkData2.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData2.Font = new System.Drawing.Font("Arial", 9f);
			tabHeaderMarkData2.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData2.IndentX = 30;
			tabHeaderMarkData2.IndentY = 30;
			tabHeaderMarkData2.LinkCtrl = null;
			tabHeaderMarkData2.TextOffsetX = 12;
			tabHeaderMarkData2.TextOffsetY = 3;
			this.thcTicketCardFontSize.MarkData = tabHeaderMarkData2;
			this.thcTicketCardFontSize.Name = "thcTicketCardFontSize";
			this.thcTicketCardFontSize.Padding = new Padding(1);
			this.thcTicketCardFontSize.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.thcTicketCardFontSize.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketCardFontSize.Size = new System.Drawing.Size(494, 40);
			this.thcTicketCardFontSize.TabIndex = 65;
			this.lblCardFonttSize.Dock = DockStyle.Left;
			this.lblCardFonttSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lblCardFonttSize.Location = new System.Drawing.Point(0, 0);
			this.lblCardFonttSize.Margin = new Padding(3);
			this.lblCardFonttSize.Name = "lblCardFonttSize";
			this.lblCardFonttSize.Size = new System.Drawing.Size(126, 40);
			this.lblCardFonttSize.TabIndex = 21;
			this.lblCardFonttSize.Text = "桌号字体";
			this.lblCardFonttSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panel13.Controls.Add(this.thcTicketTailFontSize);
			this.panel13.Controls.Add(this.lblTailFonttSize);
			this.panel13.Dock = DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(0, 160);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(620, 40);
			this.panel13.TabIndex = 11;
			this.thcTicketTailFontSize.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcTicketTailFontSize.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
			this.thcTicketTailFontSize.CurBar = null;
			this.thcTicketTailFontSize.DefaultIndex = 0;
			this.thcTicketTailFontSize.Dock = DockStyle.Fill;
			this.thcTicketTailFontSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.thcTicketTailFontSize.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketTailFontSize.ItemFillMode = (Microsoft.WinControls.Default.TabHeader.ItemFillMode)1;
			tabHeaderData9.Data = null;
			tabHeaderData9.Form = null;
			tabHeaderData9.Icon = null;
			tabHeaderData9.IsCanClose = true;
			tabHeaderData9.LinkCtrl = null;
			tabHeaderData9.LinkNode = null;
			tabHeaderData9.LinkParentNode = null;
			tabHeaderData9.Name = "headsamll";
			tabHeaderData9.Tag = null;
			tabHeaderData9.Text = "小";
			tabHeaderData10.Data = null;
			tabHeaderData10.Form = null;
			tabHeaderData10.Icon = null;
			tabHeaderData10.IsCanClose = true;
			tabHeaderData10.LinkCtrl = null;
			tabHeaderData10.LinkNode = null;
			tabHeaderData10.LinkParentNode = null;
			tabHeaderData10.Name = "headdbheight";
			tabHeaderData10.Tag = null;
			tabHeaderData10.Text = "倍高";
			tabHeaderData11.Data = null;
			tabHeaderData11.Form = null;
			tabHeaderData11.Icon = null;
			tabHeaderData11.IsCanClose = true;
			tabHeaderData11.LinkCtrl = null;
			tabHeaderData11.LinkNode = null;
			tabHeaderData11.LinkParentNode = null;
			tabHeaderData11.Name = "headdbwidth";
			tabHeaderData11.Tag = null;
			tabHeaderData11.Text = "倍宽";
			tabHeaderData12.Data = null;
			tabHeaderData12.Form = null;
			tabHeaderData12.Icon = null;
			tabHeaderData12.IsCanClose = true;
			tabHeaderData12.LinkCtrl = null;
			tabHeaderData12.LinkNode = null;
			tabHeaderData12.LinkParentNode = null;
			tabHeaderData12.Name = "headbig";
			tabHeaderData12.Tag = null;
			tabHeaderData12.Text = "大";
			this.thcTicketTailFontSize.Items.Add(tabHeaderData9);
			this.thcTicketTailFontSize.Items.Add(tabHeaderData10);
			this.thcTicketTailFontSize.Items.Add(tabHeaderData11);
			this.thcTicketTailFontSize.Items.Add(tabHeaderData12);
			this.thcTicketTailFontSize.ItemWidth = 100;
			this.thcTicketTailFontSize.LastIndex = -100;
			this.thcTicketTailFontSize.Location = new System.Drawing.Point(126, 0);
			this.thcTicketTailFontSize.Margin = new Padding(3, 6, 3, 6);
			tabHeaderMarkData3.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData3.Font = new System.Drawing.Font("Arial", 9f);
			tabHeaderMarkData3.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData3.IndentX = 30;
			tabHeaderMarkData3.IndentY = 30;
			tabHeaderMarkData3.LinkCtrl = null;
			tabHeaderMarkData3.TextOffsetX = 12;
			tabHeaderMarkData3.TextOffsetY = 3;
			this.thcTicketTailFontSize.MarkData = tabHeaderMarkData3;
			this.thcTicketTailFontSize.Name = "thcTicketTailFontSize";
			this.thcTicketTailFontSize.Padding = new Padding(1);
			this.thcTicketTailFontSize.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.thcTicketTailFontSize.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketTailFontSize.Size = new System.Drawing.Size(494, 40);
			this.thcTicketTailFontSize.TabIndex = 66;
			this.lblTailFonttSize.Dock = DockStyle.Left;
			this.lblTailFonttSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lblTailFonttSize.Location = new System.Drawing.Point(0, 0);
			this.lblTailFonttSize.Margin = new Padding(3);
			this.lblTailFonttSize.Name = "lblTailFonttSize";
			this.lblTailFonttSize.Size = new System.Drawing.Size(126, 40);
			this.lblTailFonttSize.TabIndex = 22;
			this.lblTailFonttSize.Text = "票尾字体";
			this.lblTailFonttSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panel14.Dock = DockStyle.Top;
			this.panel14.Location = new System.Drawing.Point(0, 240);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(620, 40);
			this.panel14.TabIndex = 11;
			this.panel8.Dock = DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(0, 280);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(620, 50);
			this.panel8.TabIndex = 13;
			this.lblQtyFonttSize.Dock = DockStyle.Left;
			this.lblQtyFonttSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lblQtyFonttSize.Location = new System.Drawing.Point(0, 0);
			this.lblQtyFonttSize.Margin = new Padding(3);
			this.lblQtyFonttSize.Name = "lblQtyFonttSize";
			this.lblQtyFonttSize.Size = new System.Drawing.Size(126, 40);
			this.lblQtyFonttSize.TabIndex = 22;
			this.lblQtyFonttSize.Text = "数量字体";
			this.lblQtyFonttSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panel2.Controls.Add(this.thcTicketQtyFontSize);
			this.panel2.Controls.Add(this.lblQtyFonttSize);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 80);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(620, 40);
			this.panel2.TabIndex = 1;
			this.thcTicketQtyFontSize.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
			this.thcTicketQtyFontSize.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
			this.thcTicketQtyFontSize.CurBar = null;
			this.thcTicketQtyFontSize.DefaultIndex = 0;
			this.thcTicketQtyFontSize.Dock = DockStyle.Fill;
			this.thcTicketQtyFontSize.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.thcTicketQtyFontSize.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketQtyFontSize.ItemFillMode = (Microsoft.WinControls.Default.TabHeader.ItemFillMode)1;
			tabHeaderData13.Data = null;
			tabHeaderData13.Form = null;
			tabHeaderData13.Icon = null;
			tabHeaderData13.IsCanClose = true;
			tabHeaderData13.LinkCtrl = null;
			tabHeaderData13.LinkNode = null;
			tabHeaderData13.LinkParentNode = null;
			tabHeaderData13.Name = "headsamll";
			tabHeaderData13.Tag = null;
			tabHeaderData13.Text = "小";
			tabHeaderData14.Data = null;
			tabHeaderData14.Form = null;
			tabHeaderData14.Icon = null;
			tabHeaderData14.IsCanClose = true;
			tabHeaderData14.LinkCtrl = null;
			tabHeaderData14.LinkNode = null;
			tabHeaderData14.LinkParentNode = null;
			tabHeaderData14.Name = "headdbheight";
			tabHeaderData14.Tag = null;
			tabHeaderData14.Text = "倍高";
			tabHeaderData15.Data = null;
			tabHeaderData15.Form = null;
			tabHeaderData15.Icon = null;
			tabHeaderData15.IsCanClose = true;
			tabHeaderData15.LinkCtrl = null;
			tabHeaderData15.LinkNode = null;
			tabHeaderData15.LinkParentNode = null;
			tabHeaderData15.Name = "headdbwidth";
			tabHeaderData15.Tag = null;
			tabHeaderData15.Text = "倍宽";
			tabHeaderData16.Data = null;
			tabHeaderData16.Form = null;
			tabHeaderData16.Icon = null;
			tabHeaderData16.IsCanClose = true;
			tabHeaderData16.LinkCtrl = null;
			tabHeaderData16.LinkNode = null;
			tabHeaderData16.LinkParentNode = null;
			tabHeaderData16.Name = "headbig";
			tabHeaderData16.Tag = null;
			tabHeaderData16.Text = "大";
			this.thcTicketQtyFontSize.Items.Add(tabHeaderData13);
			this.thcTicketQtyFontSize.Items.Add(tabHeaderData14);
			this.thcTicketQtyFontSize.Items.Add(tabHeaderData15);
			this.thcTicketQtyFontSize.Items.Add(tabHeaderData16);
			this.thcTicketQtyFontSize.ItemWidth = 100;
			this.thcTicketQtyFontSize.LastIndex = -100;
			this.thcTicketQtyFontSize.Location = new System.Drawing.Point(126, 0);
			this.thcTicketQtyFontSize.Margin = new Padding(3, 6, 3, 6);
			tabHeaderMarkData4.BackColor = System.Drawing.Color.Green;
			tabHeaderMarkData4.Font = new System.Drawing.Font("Arial", 9f);
			tabHeaderMarkData4.ForeColor = System.Drawing.Color.White;
			tabHeaderMarkData4.IndentX = 30;
			tabHeaderMarkData4.IndentY = 30;
			tabHeaderMarkData4.LinkCtrl = null;
			tabHeaderMarkData4.TextOffsetX = 12;
			tabHeaderMarkData4.TextOffsetY = 3;
			this.thcTicketQtyFontSize.MarkData = tabHeaderMarkData4;
			this.thcTicketQtyFontSize.Name = "thcTicketQtyFontSize";
			this.thcTicketQtyFontSize.Padding = new Padding(1);
			this.thcTicketQtyFontSize.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
			this.thcTicketQtyFontSize.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.thcTicketQtyFontSize.Size = new System.Drawing.Size(494, 40);
			this.thcTicketQtyFontSize.TabIndex = 66;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.panel8);
			base.Controls.Add(this.panel14);
			base.Controls.Add(this.panel4);
			base.Controls.Add(this.panel13);
			base.Controls.Add(this.panel3);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel9);
			base.Controls.Add(this.panel1);
			base.Name = "FrmSet_KitchenPrintFontSetting";
			base.Size = new System.Drawing.Size(620, 380);
			base.Load += new System.EventHandler(this.FrmSet_PrintTicket_Main_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
