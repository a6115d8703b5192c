/*
 * Runs a receipt-printer settings page: it builds up to four tab panels (base printer options,
 * receipt head and tail, a detail layout and a newer detail layout), fills them from one
 * PrintTicketProxy, and on Save copies every panel back into that proxy and calls SaveAll. A
 * preview list on the left is rebuilt by RePrintView from a generated sample order and the proxy's
 * saved settings. Its owner-draw handler shifts rows by an accumulated height so that taller fonts
 * push later rows down. The lazily created "more" panel shares the same proxy and is saved first.
 * InitFace must run before InitializeData, because the latter reads the panels the former creates.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public partial class FrmSet_PrintTicket : FrmSetBase
    {
        /// <summary>
        /// Single settings holder shared by every tab. InitializeData reads from it, SaveData
        /// writes into it before SaveAll, and the "more" panel is handed this same instance.
        /// RePrintView lays out the preview from its saved values, not from unsaved edits on the
        /// tabs.
        /// </summary>
        PrintTicketProxy printTicketProxy = new PrintTicketProxy();

        /// <summary>
        /// Tab panels are created once in InitFace. baseInfo also serves as the Load guard, because
        /// it stays null until the first InitFace run.
        /// </summary>
        FrmSet_PrintTicket_Main baseInfo;
        FrmSet_PrintTicket_HeadAndTail headAndTail;
        /// <summary>
        /// Old detail layout tab. SaveData writes its widths and flags first, and the new detail
        /// tab may then overwrite some of them.
        /// </summary>
        Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.FrmSet_PrintTicket_Detail headDetail;//打印明细

        /// <summary>
        /// 新版打印明细 #5184
        /// </summary>
        PrintTicket.FrmSet_PrintTicket_Detail_New m_headDetailNew;

        /// <summary>
        /// Created lazily by ShowPanelKitchenPrintMore the first time More is pressed. While it is
        /// null, SaveData skips it and the tab-click handler has nothing to hide.
        /// </summary>
        private PrintTicket.Child.PanelPrintTicketMore m_panelPrintTicketMore;

        /// <summary>
        /// 预览图绘制时的累计偏移高度
        /// </summary>
        private int lsbReceiptViewHeight;

        public FrmSet_PrintTicket()
        {
            InitializeComponent();
        }

        private void FrmSet_PrintTicket_Load(object sender, EventArgs e)
        {
            // Load runs again each time the hosting settings screen re-parents or shows the page
            // (under Mono): the page is built once, so Save reads the panels the user edits.
            if (baseInfo != null)
            {
                return;
            }
            // InitFace has to come first, because InitializeData dereferences baseInfo,
            // headAndTail and headDetail, which exist only after InitFace has created them and
            // added them to tabsBody.
            InitFace();
            InitializeData();
        }

        /// <summary>
        /// 切换标题栏弹窗小票打印“更多”界面自动关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
            // The "more" panel is docked to fill tabsBody and brought to the front, so if it
            // stayed visible it would cover whichever tab panel the header just switched to.
            if (m_panelPrintTicketMore != null && m_panelPrintTicketMore.Visible)
                m_panelPrintTicketMore.Hide();
        }

        void btn_click(object sender, EventArgs e)
        {
            // The control's Name and Text are logged before the Button check, so a click is logged
            // even when the handler then returns without acting.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Designer.FrmSet_PrintTicket", (sender as Control).Name, (sender as Control).Text), GLogEnum.UILog);
            Button button = sender as Button;
            // Only Button-derived senders are dispatched. The switch below matches the Name
            // strings set in the designer, so renaming btnSave or btnMore there turns those clicks
            // into no-ops without any error.
            if (button == null)
            {
                return;
            }
            switch (button.Name)
            {
                case "btnSave":
                    SaveData();
                    break;
                case "btnMore":
                    this.More();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the tab panels. Each is docked to fill tabsBody and linked to its header item
        /// through LinkCtrl, so the header can show one and hide the rest; only the first starts
        /// visible. It then switches the preview list to owner-draw and fills it once.
        /// </summary>
        public void InitFace()
        {
            FrmSet_PrintTicket_Main frm = baseInfo = new FrmSet_PrintTicket_Main(this);
            frm.Dock = System.Windows.Forms.DockStyle.Fill;
            tabsBody.Controls.Add(frm);
            // Header items are reached by index, so the order of items declared in the designer
            // must match the panel order here: index 0 base settings, 1 head and tail, 2 detail, 3
            // new detail.
            tabsHeader.Items[0].LinkCtrl = frm;

            FrmSet_PrintTicket_HeadAndTail frm2 = headAndTail = new FrmSet_PrintTicket_HeadAndTail(this);
            frm2.Dock = System.Windows.Forms.DockStyle.Fill;
            frm2.Visible = false;
            tabsBody.Controls.Add(frm2);
            tabsHeader.Items[1].LinkCtrl = frm2;

            Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.FrmSet_PrintTicket_Detail frm3 = headDetail = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.FrmSet_PrintTicket_Detail(this);
            frm3.Dock = System.Windows.Forms.DockStyle.Fill;
            frm3.Visible = false;
            tabsBody.Controls.Add(frm3);
            tabsHeader.Items[2].LinkCtrl = frm3;

            // The fourth panel is built only when the header declares at least four items.
            // Otherwise m_headDetailNew stays null, and both InitializeData_ContentNew and
            // SaveData_ContentNew return early.
            if (tabsHeader.Items.Count >= 4)
            {
                m_headDetailNew = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.FrmSet_PrintTicket_Detail_New(this);
                m_headDetailNew.Dock = System.Windows.Forms.DockStyle.Fill;
                m_headDetailNew.Visible = false;
                // The new detail tab asks the form for the current ticket size and content font
                // through this delegate, so it sees unsaved choices on the base tab. See
                // ResetDefaultValueGetConfig for how the font name is shortened.
                m_headDetailNew.GetConfig = this.ResetDefaultValueGetConfig;//获取数据 从ui中获取
                tabsBody.Controls.Add(m_headDetailNew);
                tabsHeader.Items[3].LinkCtrl = m_headDetailNew;
            }

            tabsHeader.SetCurrentItem(0, false);

            #region 效果图
            lsbBillViewMain.DrawMode = DrawMode.OwnerDrawFixed;//一行的高度不一样，需要指定为ownerdraw模式
            // Every preview row is painted by lsbBillViewMain_DrawItem. That handler tells plain
            // strings apart from PrintTicketTool items, which carry a font or a picture.
            lsbBillViewMain.DrawItem += new DrawItemEventHandler(lsbBillViewMain_DrawItem);
            // Disabling the list keeps the preview read-only, because the user cannot select or
            // scroll-select rows in it.
            lsbBillViewMain.Enabled = false;
            #endregion
            //预览图
            PreViewPrint();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void InitializeData()
        {
            baseInfo.numprinterNoteCount.Click += pnlPrintBrowser_Paint;
            //明细

            //票头票尾
            headAndTail.NumFootMargin.Value = printTicketProxy.ReceiptFootModel.BillFootLine;
            // A picture is loaded only when a path is set and the file exists; otherwise the
            // picture box is cleared. FootPath still keeps the stored path either way, so saving
            // writes it back unchanged.
            string footPath = printTicketProxy.ReceiptFootModel.BillFootPicPath;
            headAndTail.FootPath = footPath;
            headAndTail.pcReceiptFootPath.Image = string.IsNullOrEmpty(footPath) || !System.IO.File.Exists(footPath) ? null : System.Drawing.Image.FromFile(footPath);
            headAndTail.txtCustomReceiptFoot.Text = printTicketProxy.ReceiptFootModel.BillFootCustomNote;
            headAndTail.txtCustomReceiptFoot1.Text = printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx;

            headAndTail.txtReceiptHeadTitle.Text = printTicketProxy.ReceiptHeadModel.BillHeadTitle;
            headAndTail.ckbIsBillHeadDblWidth.Checked = printTicketProxy.ReceiptHeadModel.IsBillHeadDblWidth;
            headAndTail.NumHeadMargin.Value = printTicketProxy.ReceiptHeadModel.BillHeadLine;
            string headPath = printTicketProxy.ReceiptHeadModel.BillHeadPicPath;
            headAndTail.HeadPath = headPath;
            headAndTail.pcReceiptHeadPath.Image = string.IsNullOrEmpty(headPath) || !System.IO.File.Exists(headPath) ? null : System.Drawing.Image.FromFile(headPath);
            headAndTail.txtCustomReceiptHead.Text = printTicketProxy.ReceiptHeadModel.BillHeadCustomNote;
            headAndTail.txtCustomReceiptHead1.Text = printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx;


            // Widths are stored as decimals and converted through their text. The text must
            // therefore be a plain whole number such as "16"; text like "16.5" or "16.00" makes
            // int.Parse throw, and nothing in Load catches it.
            headDetail.nudReceiptItemName.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString());
            headDetail.nudReceiptQty.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString());
            headDetail.nudReceiptSalePrice.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString());
            // Control names do not line up one to one with fields. nudReceiptCnt holds
            // BillSalePriceWidth, ckbReceiptCnt holds IsBillPrintSalePrice, and
            // nudReceiptSalePrice holds BillPriceWidth. SaveData uses the same pairing in reverse.
            headDetail.nudReceiptCnt.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString());
            headDetail.nudReceiptPrintAmount.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString());
            headDetail.nudReceiptPayTip.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillTipWidth.ToString());
            headDetail.nudReceiptPayWay.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillPayWayWidth.ToString());
            headDetail.nudReceiptPayAmount.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillPayAmountWidth.ToString());
            headDetail.ckbReceiptItemName.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintName;
            headDetail.ckbReceiptQty.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintQty;
            headDetail.ckbReceiptSalePrice.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintPrice;
            headDetail.ckbReceiptCnt.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice;
            headDetail.ckbReceiptTotalSpecialAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount;
            headDetail.ckbReceiptPayTip.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintPayTip;
            headDetail.ckbReceiptPayWay.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintPayName;
            headDetail.ckbReceiptPayAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintPayAmount;
            headDetail.ckbReceiptPrintAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintAmount;
            headDetail.ckbMemberCode.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode;
            headDetail.ckbReceiptCategory.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintCategory;
            headDetail.ckbDiscount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount;
            headDetail.ckbItemMark.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark;
            headDetail.ckbOrderNo.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo;

            // The new detail tab loads the same ReceiptDetailModel fields as the old detail tab,
            // so both start with identical widths and shared flags. It also reads flags the old
            // tab has no control for, such as item unit, category sum, odd, return and amount due.
            InitializeData_ContentNew();

            //初始化账单基本信息
            baseInfo.swReceiptOpen.Checked = printTicketProxy.PrinterOpened;
            baseInfo.swPrintBillList.Checked = printTicketProxy.IsPrintBillList;
            baseInfo.swMergeSameItem.Checked = printTicketProxy.IsMergeSameItem;

            // Fills the printer name and the port combo according to the saved printer type.
            InitializePrintTypeData();
            baseInfo.mtbIp.Text = printTicketProxy.PrinterTcpIP;
            baseInfo.cmbPricingScalePort.comboBox.Text = printTicketProxy.PrinterTcpPort;
            baseInfo.BaudRate.Text = printTicketProxy.BaudRate;
            baseInfo.Parity.comboBox.Text = printTicketProxy.Parity;
            baseInfo.ByteSize.Text = printTicketProxy.ByteSize;
            baseInfo.StopBits.Text = printTicketProxy.StopBits;

            baseInfo.numprinterNoteCount.Value = printTicketProxy.PrinterNoteCount;
            baseInfo.numTotalprinterNoteCount.Value = printTicketProxy.TotalPrinterNoteCount;
            baseInfo.numprinterNoteSleep.Value = printTicketProxy.PrinterNoteSleep;
            // The size and type bars are selected by their item text. PrinterTypeToString maps the
            // stored enum to that text, and NONE is shown the same way as a driver printer.
            baseInfo.thcReceiptPrintSize.SetCurrentItem(printTicketProxy.PrinterSize, true);
            baseInfo.thcReceiptPrintType.SetCurrentItem(PrinterTypeToString(printTicketProxy.PrinterType), true);
            
            // GetWinPrintTypeName turns the stored WinPrintModel value into the combo text.
            // SaveData reverses this with GetWinPrintTypeValue on the trimmed text.
            baseInfo.WinPrintType.comboBox.Text = baseInfo.GetWinPrintTypeName(printTicketProxy.WinPrintType);
            // Only a driver printer in DOCUMENT mode uses the Win font bars. In that case the
            // saved font names go there and the ESC/POS bars are reset to "小". Otherwise the saved
            // names go to the ESC/POS bars and the Win bars are reset to "小号". SaveData reads back
            // from whichever set the same test selects.
            if (printTicketProxy.WinPrintType == WinPrintModel.DOCUMENT && printTicketProxy.PrinterType == PrinterType.WIN)
            {
                baseInfo.WinThcReceiptTitleFontSize.SetCurrentItem(printTicketProxy.TitleFont, true);
                baseInfo.WinThcReceiptMemoFontSize.SetCurrentItem(printTicketProxy.MemoFont, true);
                baseInfo.WinThcReceiptContentFontSize.SetCurrentItem(printTicketProxy.ContentFont, true);
                baseInfo.WinThcReceiptCardNoFontSize.SetCurrentItem(printTicketProxy.CardNoFont, true);

                baseInfo.thcReceiptTitleFontSize.SetCurrentItem("小", true);
                baseInfo.thcReceiptContentFontSize.SetCurrentItem("小", true);
                baseInfo.thcReceiptMemoFontSize.SetCurrentItem("小", true);
                baseInfo.thcReceiptCardNoFontSize.SetCurrentItem("小", true);
            }
            else
            {
                baseInfo.thcReceiptTitleFontSize.SetCurrentItem(printTicketProxy.TitleFont, true);
                baseInfo.thcReceiptContentFontSize.SetCurrentItem(printTicketProxy.ContentFont, true);
                baseInfo.thcReceiptMemoFontSize.SetCurrentItem(printTicketProxy.MemoFont, true);
                baseInfo.thcReceiptCardNoFontSize.SetCurrentItem(printTicketProxy.CardNoFont, true);

                baseInfo.WinThcReceiptTitleFontSize.SetCurrentItem("小号", true);
                baseInfo.WinThcReceiptMemoFontSize.SetCurrentItem("小号", true);
                baseInfo.WinThcReceiptContentFontSize.SetCurrentItem("小号", true);
                baseInfo.WinThcReceiptCardNoFontSize.SetCurrentItem("小号", true);
            }
        }

        /// <summary>
        /// 新打印明细 数据初始化  #5184
        /// </summary>        
        private void InitializeData_ContentNew()
        {
            // Returns when the fourth panel was not built in InitFace.
            if (this.m_headDetailNew == null)
                return;

            m_headDetailNew.swOpenNewContent.Checked = printTicketProxy.ReceiptDetailModel.EnableNew;

            m_headDetailNew.nudReceiptItemName.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString());
            m_headDetailNew.nudReceiptQty.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString());
            m_headDetailNew.nudReceiptSalePrice.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString());
            m_headDetailNew.nudReceiptCnt.Value = int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString());
            m_headDetailNew.ckbReceiptItemName.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintName;
            m_headDetailNew.ckbReceiptQty.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintQty;
            m_headDetailNew.ckbReceiptSalePrice.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintPrice;
            m_headDetailNew.ckbReceiptPrintAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintAmount;
            m_headDetailNew.ckbReceiptCnt.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice;
            m_headDetailNew.ckbReceiptSaleAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
            m_headDetailNew.ckbReceiptTotalSpecialAmount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount;
            m_headDetailNew.ckbMemberCode.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode;
            m_headDetailNew.ckbReceiptCategory.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintCategory;
            m_headDetailNew.ckbDiscount.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount;
            m_headDetailNew.ckbOrderNo.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo;
            m_headDetailNew.ckbItemMark.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark;
            m_headDetailNew.ckbItemUnit.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit;
            m_headDetailNew.ckbReceiptCategorySum.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum;
            m_headDetailNew.ckbOdd.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintOdd;
            m_headDetailNew.ckbReturn.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintReturn;
            m_headDetailNew.ckbAmountdue.Checked = printTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue;
        }

        private void pnlPrintBrowser_Paint(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts the saved connection target into the base tab for the current printer type. TCP
        /// gets the IP and port, COM and LPT get the printer name plus the serial or parallel port,
        /// and a driver printer gets just the name. NONE leaves the fields as they are.
        /// </summary>
        public void InitializePrintTypeData()
        {
            switch (printTicketProxy.PrinterType)
            {
                case PrinterType.TCP://网口ESCPOS
                    baseInfo.mtbIp.Text = printTicketProxy.PrinterTcpIP;
                    baseInfo.cmbPricingScalePort.comboBox.Text = printTicketProxy.PrinterTcpPort;
                    break;
                case PrinterType.COM://串口
                    baseInfo.cmbReceiptPrintName.comboBox.Text = printTicketProxy.PrintName;
                    baseInfo.cmbPricingScalePort.comboBox.Text = printTicketProxy.PrinterSerialPort;
                    break;
                case PrinterType.LPT://并口
                    baseInfo.cmbReceiptPrintName.comboBox.Text = printTicketProxy.PrintName;
                    baseInfo.cmbPricingScalePort.comboBox.Text = printTicketProxy.PrinterLptPort;
                    break;
                case PrinterType.WIN://win驱动
                    baseInfo.cmbReceiptPrintName.comboBox.Text = printTicketProxy.PrintName;
                    break;
                case PrinterType.NONE:
                default:
                    break;
            }
        }

        /// <summary>
        /// 保存新打印明细具体项 #5184
        /// </summary>        
        private void SaveData_ContentNew()
        {
            // Runs after the old detail tab has been written in SaveData. When the new layout is
            // enabled, its widths and flags replace the ones just saved from the old tab.
            if (this.m_headDetailNew == null)
                return;

            printTicketProxy.ReceiptDetailModel.EnableNew = m_headDetailNew.swOpenNewContent.Checked;
            // With the switch off, only EnableNew is stored, and the values taken from the old
            // detail tab stay in place.
            if (!printTicketProxy.ReceiptDetailModel.EnableNew)
                return;

            // Only four widths are written here. The amount, tip, pay-way and pay-amount widths
            // keep whatever the old detail tab saved.
            printTicketProxy.ReceiptDetailModel.BillItemWidth = decimal.Parse(m_headDetailNew.nudReceiptItemName.Value.ToString());
            printTicketProxy.ReceiptDetailModel.BillQtyWidth = decimal.Parse(m_headDetailNew.nudReceiptQty.Value.ToString());
            printTicketProxy.ReceiptDetailModel.BillPriceWidth = decimal.Parse(m_headDetailNew.nudReceiptSalePrice.Value.ToString());
            printTicketProxy.ReceiptDetailModel.BillSalePriceWidth = decimal.Parse(m_headDetailNew.nudReceiptCnt.Value.ToString());
            printTicketProxy.ReceiptDetailModel.IsBillPrintName = m_headDetailNew.ckbReceiptItemName.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintQty = m_headDetailNew.ckbReceiptQty.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintPrice = m_headDetailNew.ckbReceiptSalePrice.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintAmount = m_headDetailNew.ckbReceiptPrintAmount.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice = m_headDetailNew.ckbReceiptCnt.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount = m_headDetailNew.ckbReceiptSaleAmount.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount = m_headDetailNew.ckbReceiptTotalSpecialAmount.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode = m_headDetailNew.ckbMemberCode.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintCategory = m_headDetailNew.ckbReceiptCategory.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount = m_headDetailNew.ckbDiscount.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo = m_headDetailNew.ckbOrderNo.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark = m_headDetailNew.ckbItemMark.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit = m_headDetailNew.ckbItemUnit.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum = m_headDetailNew.ckbReceiptCategorySum.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintOdd = m_headDetailNew.ckbOdd.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintReturn = m_headDetailNew.ckbReturn.Checked;
            printTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue = m_headDetailNew.ckbAmountdue.Checked;
        }

        /// <summary>
        /// 效果预览展示
        /// </summary>
        public void PreViewPrint()
        {
            // Public entry point used by InitFace and after a successful save. It rebuilds the
            // list preview through RePrintView.
            RePrintView();
        }

        /// <summary>
        /// Toggles the "more" panel. It shows the panel, creating it on first use, when the panel
        /// is absent or hidden, and hides it otherwise. The return value is true on both paths.
        /// </summary>
        private bool More()
        {
            if (m_panelPrintTicketMore == null || !m_panelPrintTicketMore.Visible)
            {
                ShowPanelKitchenPrintMore();
            }
            else
            {
                m_panelPrintTicketMore.Hide();
            }
            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                if (m_panelPrintTicketMore != null)
                {
                    // Saved first because the panel holds the same printTicketProxy instance, so
                    // its edits are in the proxy before SaveAll at the end. When the panel was
                    // never opened, it is skipped and its settings stay as loaded.
                    m_panelPrintTicketMore.SaveData();
                }
                #region 票尾
                // Head and tail values are copied straight from the controls. The picture paths
                // come from FootPath and HeadPath, not from the picture boxes.
                printTicketProxy.ReceiptFootModel.BillFootLine = headAndTail.NumFootMargin.Value;
                printTicketProxy.ReceiptFootModel.BillFootPicPath = headAndTail.FootPath;
                printTicketProxy.ReceiptFootModel.BillFootCustomNote = headAndTail.txtCustomReceiptFoot.Text;
                printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx = headAndTail.txtCustomReceiptFoot1.Text;
                #endregion

                #region 票头
                printTicketProxy.ReceiptHeadModel.BillHeadTitle = headAndTail.txtReceiptHeadTitle.Text;
                printTicketProxy.ReceiptHeadModel.IsBillHeadDblWidth = headAndTail.ckbIsBillHeadDblWidth.Checked;
                printTicketProxy.ReceiptHeadModel.BillHeadLine = headAndTail.NumHeadMargin.Value;
                printTicketProxy.ReceiptHeadModel.BillHeadPicPath = headAndTail.HeadPath;
                printTicketProxy.ReceiptHeadModel.BillHeadCustomNote = headAndTail.txtCustomReceiptHead.Text;
                printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx = headAndTail.txtCustomReceiptHead1.Text;
                #endregion
                #region 打印明细
                // Widths go back into decimals through their text. This block mirrors the
                // control-to-field pairing used in InitializeData.
                printTicketProxy.ReceiptDetailModel.BillItemWidth = decimal.Parse(headDetail.nudReceiptItemName.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillQtyWidth = decimal.Parse(headDetail.nudReceiptQty.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillPriceWidth = decimal.Parse(headDetail.nudReceiptSalePrice.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillSalePriceWidth = decimal.Parse(headDetail.nudReceiptCnt.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillAmountWidth = decimal.Parse(headDetail.nudReceiptPrintAmount.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillTipWidth = decimal.Parse(headDetail.nudReceiptPayTip.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillPayWayWidth = decimal.Parse(headDetail.nudReceiptPayWay.Value.ToString());
                printTicketProxy.ReceiptDetailModel.BillPayAmountWidth = decimal.Parse(headDetail.nudReceiptPayAmount.Value.ToString());
                printTicketProxy.ReceiptDetailModel.IsBillPrintName = headDetail.ckbReceiptItemName.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintQty = headDetail.ckbReceiptQty.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintPrice = headDetail.ckbReceiptSalePrice.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice = headDetail.ckbReceiptCnt.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount = headDetail.ckbReceiptTotalSpecialAmount.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintPayTip = headDetail.ckbReceiptPayTip.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintPayName = headDetail.ckbReceiptPayWay.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintPayAmount = headDetail.ckbReceiptPayAmount.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintAmount = headDetail.ckbReceiptPrintAmount.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode = headDetail.ckbMemberCode.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintCategory = headDetail.ckbReceiptCategory.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount = headDetail.ckbDiscount.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark = headDetail.ckbItemMark.Checked;
                printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo = headDetail.ckbOrderNo.Checked;

                // Must stay after the old detail block, because when the new layout is enabled it
                // overwrites the fields just written.
                SaveData_ContentNew();
                #endregion

                //基本设置
                printTicketProxy.PrinterOpened = baseInfo.swReceiptOpen.Checked;
                printTicketProxy.IsPrintBillList = baseInfo.swPrintBillList.Checked;
                printTicketProxy.IsMergeSameItem = baseInfo.swMergeSameItem.Checked;

                //打印类型 
                printTicketProxy.PrinterType = baseInfo.printerType == PrinterType.NONE ? printTicketProxy.PrinterType : baseInfo.printerType;
                // The IP and printer name are written for every printer type. Only the port text
                // is routed by type below, because one combo serves as TCP port, serial port or
                // LPT port.
                printTicketProxy.PrinterTcpIP = baseInfo.mtbIp.Text;
                printTicketProxy.PrintName = baseInfo.cmbReceiptPrintName.comboBox.Text;
                // When the base tab reports NONE, the stored type is kept, and that type decides
                // which port field receives the combo text.
                switch (printTicketProxy.PrinterType)
                {
                    case PrinterType.TCP://网口ESCPOS
                        printTicketProxy.PrinterTcpPort = baseInfo.cmbPricingScalePort.comboBox.Text;
                        break;
                    case PrinterType.COM://串口
                        // Serial parameters are stored only for COM. Other types leave the saved
                        // baud rate, parity, byte size and stop bits unchanged.
                        printTicketProxy.PrinterSerialPort = baseInfo.cmbPricingScalePort.comboBox.Text;
                        printTicketProxy.BaudRate = baseInfo.BaudRate.Text;
                        printTicketProxy.Parity = baseInfo.Parity.comboBox.Text;
                        printTicketProxy.ByteSize = baseInfo.ByteSize.Text;
                        printTicketProxy.StopBits = baseInfo.StopBits.Text;
                        break;
                    case PrinterType.LPT://并口
                        printTicketProxy.PrinterLptPort = baseInfo.cmbPricingScalePort.comboBox.Text;
                        break;
                    case PrinterType.NONE:
                        break;
                    case PrinterType.WIN:
                        break;
                    default:
                        break;
                }

                //其他属性
                printTicketProxy.PrinterNoteCount = baseInfo.numprinterNoteCount.Value;
                printTicketProxy.TotalPrinterNoteCount = baseInfo.numTotalprinterNoteCount.Value;
                printTicketProxy.PrinterNoteSleep = baseInfo.numprinterNoteSleep.Value;
                // An empty PrintSize from the base tab keeps the stored size, which is the same
                // fallback ResetDefaultValueGetConfig uses.
                printTicketProxy.PrinterSize = baseInfo.PrintSize == "" ? printTicketProxy.PrinterSize : baseInfo.PrintSize;

                // The combo text is converted back to the enum. The font branch below tests the
                // value just assigned, so the Win font bars are read only when the new setting is
                // DOCUMENT with a driver printer.
                printTicketProxy.WinPrintType = baseInfo.GetWinPrintTypeValue(baseInfo.WinPrintType.comboBox.Text.Trim());
                if (printTicketProxy.WinPrintType == WinPrintModel.DOCUMENT && printTicketProxy.PrinterType == PrinterType.WIN)
                {
                    printTicketProxy.TitleFont = baseInfo.WinThcReceiptTitleFontSize.CurBar.Text;
                    printTicketProxy.ContentFont = baseInfo.WinThcReceiptContentFontSize.CurBar.Text;
                    printTicketProxy.MemoFont = baseInfo.WinThcReceiptMemoFontSize.CurBar.Text;
                    printTicketProxy.CardNoFont = baseInfo.WinThcReceiptCardNoFontSize.CurBar.Text;
                }
                else
                {
                    // CurBar is read without a null check, so each font bar needs a current item.
                    // InitializeData selects one for every bar on load.
                    printTicketProxy.TitleFont = baseInfo.thcReceiptTitleFontSize.CurBar.Text;
                    printTicketProxy.ContentFont = baseInfo.thcReceiptContentFontSize.CurBar.Text;
                    printTicketProxy.MemoFont = baseInfo.thcReceiptMemoFontSize.CurBar.Text;
                    printTicketProxy.CardNoFont = baseInfo.thcReceiptCardNoFontSize.CurBar.Text;
                }

                //保存数据
                printTicketProxy.SaveAll();

                // The prompt and the preview refresh happen only after SaveAll returns; a throw
                // anywhere above skips both.
                SysUIAssistor.ShowPromptWithOffset("保存成功！");

                // The preview is rebuilt from the proxy, so after this it shows the values just
                // saved.
                PreViewPrint();
            }
            catch (Exception e)
            {
                // Fields assigned before the exception stay changed in the in-memory proxy, even
                // though the save is reported as failed.
                SysUIAssistor.ShowPrompt("保存失败", e.Message);
            }
        }

        /// <summary>
        /// Turns a loosely typed value into a decimal. Null, DBNull and the empty string give
        /// defDec; otherwise "￥" and "$" are stripped and the rest is parsed. For example "￥12.50"
        /// gives 12.50, while "abc" fails TryParse and gives defDec.
        /// </summary>
        private decimal TryDec(object obj, decimal defDec)
        {
            decimal ret = default(decimal);

            // obj.Equals(string.Empty) matches only an actual empty string. Text of spaces falls
            // through to TryParse, fails there and also returns defDec.
            if (obj == null || obj == DBNull.Value || obj.Equals(string.Empty))
            {
                return defDec;
            }

            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (decimal.TryParse(obj.ToString(), out ret))
            {
                return ret;
            }

            return defDec;

        }

        /// <summary>
        /// 转换打印类型
        /// </summary>
        /// <param name="_printerType"></param>
        /// <returns></returns>
        private string PrinterTypeToString(PrinterType _printerType)
        {
            // Starts with the driver text, so NONE and any unlisted value map to the same bar text
            // as WIN.
            string type = "驱动";
            switch (_printerType)
            {
                case PrinterType.NONE:
                    break;
                case PrinterType.TCP:
                    type = "网口";
                    break;
                case PrinterType.COM:
                    type = "串口";
                    break;
                case PrinterType.LPT:
                    type = "并口";
                    break;
                case PrinterType.WIN:
                    type = "驱动";
                    break;
                default:
                    break;
            }
            return type;
        }

        /// <summary>
        /// 转换为打印驱动程序的打印机类型
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        public PrintDriver.Enum.PrinterTypeEnum ToPrinterTypeEnum(PrinterType _type)
        {
            // Defaults to WIN, so NONE and unlisted types produce a driver channel type.
            PrintDriver.Enum.PrinterTypeEnum type = PrintDriver.Enum.PrinterTypeEnum.WIN;
            switch (_type)
            {
                case PrinterType.WIN:
                    type = PrintDriver.Enum.PrinterTypeEnum.WIN;
                    break;
                case PrinterType.COM:
                    type = PrintDriver.Enum.PrinterTypeEnum.COM;
                    break;
                case PrinterType.LPT:
                    type = PrintDriver.Enum.PrinterTypeEnum.LPT;
                    break;
                case PrinterType.TCP:
                    type = PrintDriver.Enum.PrinterTypeEnum.TCP;
                    break;
                default:
                    break;
            }
            return type;
        }

        #region 
        /// <summary>
        /// 效果图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlPrintBrowser_Paint(object sender, PaintEventArgs e)
        {
            // Draws a fixed sample receipt straight onto the paint surface, using the unsaved
            // values on the head-and-tail and detail tabs rather than the saved settings
            // RePrintView reads. The channel parameters come from the printer type chosen on the
            // base tab.
            PrintDriver.Param.ChannelInitParam channelInitParam = new PrintDriver.Param.ChannelInitParam();
            channelInitParam.PrinterType = ToPrinterTypeEnum(baseInfo.printerType);
            switch (channelInitParam.PrinterType)
            {
                case PrintDriver.Enum.PrinterTypeEnum.TCP:
                    channelInitParam.Ip = baseInfo.mtbIp.Text;
                    // TCP channels use port 9100 here, and the port combo text is not read for
                    // this type.
                    channelInitParam.Port = 9100;
                    break;
                case PrintDriver.Enum.PrinterTypeEnum.COM:
                    // The port number is the port text from its fourth character on. For example "COM3"
                    // gives 3, and "COM12" gives 12. Empty text and "NONE" leave PortNum
                    // unset, and text shorter than four characters makes Substring throw.
                    if (!(baseInfo.cmbPricingScalePort.comboBox.Text == "") && !(baseInfo.cmbPricingScalePort.comboBox.Text == "NONE"))
                        channelInitParam.PortNum = int.Parse(baseInfo.cmbPricingScalePort.comboBox.Text.Substring(3));
                    break;
                case PrintDriver.Enum.PrinterTypeEnum.LPT:
                    channelInitParam.LptName = baseInfo.cmbPricingScalePort.comboBox.Text;
                    break;
                case PrintDriver.Enum.PrinterTypeEnum.WIN:
                    break;
                default:
                    break;
            }

            int offSet = 15;

            #region 售价单
            // The driver is built with 32 as a width argument. The full-line TextLayout calls
            // below also pass 32, and ToDivisionString supplies the divider lines.
            PrintDriver.PrinterDriver printDriver = new PrintDriver.PrinterDriver(channelInitParam, 32, null);
            StringBuilder sbLine = new StringBuilder();
            //明細
            sbLine.Append(printDriver.TextLayout("菜品", 1, headDetail.nudReceiptItemName.Value, -1));
            // The header row always has the item column. Each optional column appears only when
            // its detail checkbox is ticked, and its width comes from the matching numeric editor.
            if (headDetail.ckbReceiptQty.Checked)
                sbLine.Append(printDriver.TextLayout("数量", 1, headDetail.nudReceiptQty.Value, 0));
            if (headDetail.ckbReceiptSalePrice.Checked)
                sbLine.Append(printDriver.TextLayout("单价", 1, headDetail.nudReceiptSalePrice.Value, 0));
            if (headDetail.ckbReceiptCnt.Checked)
                sbLine.Append(printDriver.TextLayout("金额", 1, headDetail.nudReceiptCnt.Value, 0));
            int fontSize = 9;//基本和小标题文本
            // The sample title is drawn at 12 points only when the base tab's title bar shows "大";
            // otherwise it is drawn at 9 points.
            if (baseInfo.thcReceiptTitleFontSize.CurBar.Text == "大")
                fontSize = 12;
            Font titleFont = new Font("宋体", fontSize);
            Font font9 = new Font("宋体", 9);
            Font font12 = new Font("宋体", 12);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            try
            {
            // When the double-width head box is ticked, the title and head lines pass 2 to
            // TextLayout instead of 1.
            e.Graphics.DrawString(printDriver.TextLayout(headAndTail.txtReceiptHeadTitle.Text, headAndTail.ckbIsBillHeadDblWidth.Checked ? 2 : 1, 32, 0), titleFont, blackBrush, new PointF(0, offSet += 20));

            e.Graphics.DrawString(printDriver.TextLayout("牌号:101", headAndTail.ckbIsBillHeadDblWidth.Checked ? 2 : 1, 32, -1), font9, blackBrush, new PointF(0, offSet += 15));
            e.Graphics.DrawString(printDriver.TextLayout("单号:MB888001901010000000001", headAndTail.ckbIsBillHeadDblWidth.Checked ? 2 : 1, 32, -1), font9, blackBrush, new PointF(0, offSet += 15));
            e.Graphics.DrawString(printDriver.TextLayout("收银:1001 2019-01-01 00:00:00", headAndTail.ckbIsBillHeadDblWidth.Checked ? 2 : 1, 32, -1), font9, blackBrush, new PointF(0, offSet += 15));

            // Divider lines use the 12-point font, while content rows use 9 points.
            e.Graphics.DrawString(printDriver.ToDivisionString(), font12, blackBrush, new PointF(0, offSet += 12));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));
            e.Graphics.DrawString(printDriver.ToDivisionString(), font12, blackBrush, new PointF(0, offSet += 12));
            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("香菇回锅肉", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)
                sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)
                sbLine.Append(printDriver.TextLayout("15.00", 1, headDetail.nudReceiptSalePrice.Value, 1));
            if (headDetail.ckbReceiptCnt.Checked)
                sbLine.Append(printDriver.TextLayout("15.00", 1, headDetail.nudReceiptCnt.Value, 0));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            sbLine = new StringBuilder();
            // A long item name gets its own row. Its numbers follow on a row whose item column is
            // laid out from an empty string, much as PrintContentDetailRow handles names that do
            // not fit.
            sbLine.Append(printDriver.TextLayout("香辣排骨鸡腿咕噜套餐饭", 1, headDetail.nudReceiptItemName.Value, -1));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));
            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)
                sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)
                sbLine.Append(printDriver.TextLayout("20.00", 1, headDetail.nudReceiptSalePrice.Value, 1));
            if (headDetail.ckbReceiptCnt.Checked)
                sbLine.Append(printDriver.TextLayout("20.00", 1, headDetail.nudReceiptCnt.Value, 0));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("招牌奶茶", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)
                sbLine.Append(printDriver.TextLayout("2.00", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)
                sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptSalePrice.Value, 1));
            if (headDetail.ckbReceiptCnt.Checked)
                sbLine.Append(printDriver.TextLayout("2.00", 1, headDetail.nudReceiptCnt.Value, 0));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            e.Graphics.DrawString(printDriver.ToDivisionString(), font12, blackBrush, new PointF(0, offSet += 12));
            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("合计金额:", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptSalePrice.Value, 1));
            if (headDetail.ckbReceiptCnt.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptCnt.Value, 1));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("折扣金额:", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptSalePrice.Value, 1));
            if (headDetail.ckbReceiptCnt.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptCnt.Value, 1));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("应付金额:", 1, headDetail.nudReceiptItemName.Value, -1));
            if (headDetail.ckbReceiptQty.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptQty.Value, -1));
            if (headDetail.ckbReceiptSalePrice.Checked)//增加判断，提高明细列数的显示精度
                sbLine.Append(printDriver.TextLayout("", 1, headDetail.nudReceiptSalePrice.Value, 1));
            // The payable row appends the amount column whether or not the amount box is ticked,
            // unlike the two total rows above it.
            sbLine.Append(printDriver.TextLayout("1.00", 1, headDetail.nudReceiptCnt.Value, 0));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));

            //支付
            e.Graphics.DrawString(printDriver.ToDivisionString(), font12, blackBrush, new PointF(0, offSet += 12));
            sbLine = new StringBuilder();
            sbLine.Append(printDriver.TextLayout("现金￥1.00", 1, headDetail.nudReceiptItemName.Value, 1));
            e.Graphics.DrawString(sbLine.ToString(), font9, blackBrush, new PointF(0, offSet += 12));
            }
            finally
            {
                // The fonts and brush are created on each paint call and released here, even when
                // a DrawString throws.
                titleFont.Dispose();
                font9.Dispose();
                font12.Dispose();
                blackBrush.Dispose();
            }
            #endregion

        }

        #region 测试打印
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            //打印模版类用于预览票据格式和打印票据
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate printTemplate = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
            // Sends the generated sample order from TestSaleOrderData through PrintTemplate's
            // TotalReceipt and SaleReceipt.
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData = TestSaleOrderData();//打印数据生成

            Microsoft.Common.SQLResult<string> resultTotalReceipt = printTemplate.TotalReceipt(_saleOrderData, _saleOrderData.ItemList, false);
            // An error message containing "未开启" is not shown; any other non-empty message is shown
            // as an error. The second receipt is attempted whatever the first one returned.
            if (!string.IsNullOrEmpty(resultTotalReceipt.ErrMessage) && !resultTotalReceipt.ErrMessage.Contains("未开启"))
            {
                SysUIAssistor.ShowErrorMessage(resultTotalReceipt.ErrMessage);
            }

            Microsoft.Common.SQLResult<string> resultSaleReceipt = printTemplate.SaleReceipt(_saleOrderData, _saleOrderData.ItemList, "结账单");
            if (!string.IsNullOrEmpty(resultSaleReceipt.ErrMessage) && !resultSaleReceipt.ErrMessage.Contains("未开启"))
            {
                SysUIAssistor.ShowErrorMessage(resultSaleReceipt.ErrMessage);
            }

        }
        #endregion
        #endregion

        #region 预览图
  
        /// <summary>
        /// Paints one preview row. lsbReceiptViewHeight carries extra height between calls: each
        /// row is drawn at its list slot plus that offset, and rows with a taller font add their
        /// surplus to it, so everything below shifts down. After the last item it is reset to 0 for
        /// the next full repaint.
        /// </summary>
        private void lsbBillViewMain_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Font defaultFont = new Font("宋体", 9);
            Font ft = defaultFont;  //指定字体
            try
            {
            // Plain strings take the else branch and use the default font at the current offset.
            // PrintTicketTool items carry their own font or picture.
            if (lsbBillViewMain.Items[e.Index] is PrintTicketTool)
            {
                PrintTicketTool printTicketTool = lsbBillViewMain.Items[e.Index] as PrintTicketTool;
                // Items with either of these Name values are drawn from printTicketTool.Image. A
                // picture item whose Image is null draws nothing and adds no height.
                if (printTicketTool.Name == "BillHeadPicPath" || printTicketTool.Name == "BillFootPicPath")
                {
                    //图片
                    if (printTicketTool.Image != null)
                    {
                        Image img = printTicketTool.Image;
                        // Centers the picture within PrinterByte / 56 of the list width, using
                        // integer arithmetic. For example, PrinterByte 48, list width 263 and
                        // picture width 100 give 48 * 263 / 56 = 225 and x = (225 - 100) / 2 = 62.
                        // The picture itself is not shifted by lsbReceiptViewHeight, but its
                        // height is added for later rows.
                        Rectangle rect = new Rectangle((printTicketProxy.PrinterByte * lsbBillViewMain.Width / 56 - printTicketTool.Width) / 2, e.Bounds.Y, printTicketTool.Width, printTicketTool.Height);
                        g.DrawImage(img, rect);
                        lsbReceiptViewHeight += printTicketTool.Height;
                    }
                }
                else
                {
                    //需要用此方法来计算字体的高度
                    ft = printTicketTool.Font;
                    // Both heights are measured for the same text, so their difference is the
                    // extra space this row takes beyond the fixed 9-point item height. A 9-point
                    // row adds 0; a larger font adds the difference to the offset for every
                    // following row.
                    int tool_height = (int)g.MeasureString(printTicketTool.Value, ft).Height;
                    int default_height = (int)g.MeasureString(printTicketTool.Value, defaultFont).Height;//取默认高度来作为界面字符间距计算
                    Point p = new Point(e.Bounds.X, e.Bounds.Y + lsbReceiptViewHeight);
                    g.DrawString(printTicketTool.Value, ft, Brushes.Black,
                                  p);
                    lsbReceiptViewHeight += (tool_height - default_height);
                }
            }
            else
            {
                int currentHeight = 0;
                Point p = new Point(e.Bounds.X, e.Bounds.Y + lsbReceiptViewHeight + currentHeight);
                g.DrawString(lsbBillViewMain.Items[e.Index].ToString(), ft, Brushes.Black, p);//如果是字符串 用默认的字符间距
            }

            // Resetting on the last index makes the offset start from 0 on the next repaint of the
            // list.
            if (lsbBillViewMain.Items.Count == e.Index + 1)
            {
                lsbReceiptViewHeight = 0;
            }
            }
            finally
            {
                // ft still points at defaultFont for strings and pictures. It is disposed
                // separately only when it was replaced by the tool's font.
                if (ft != defaultFont)
                    ft.Dispose();
                defaultFont.Dispose();
            }
        }

        /// <summary>
        /// 预览打印效果图
        /// </summary>
        private void RePrintView()
        {
            // Tracks whether BeginUpdate is pending, so the catch calls EndUpdate only when
            // BeginUpdate was actually reached.
            bool updating = false;
            try
            {
                // The preview shows generated sample data laid out with the proxy's saved
                // settings, so unsaved edits on the tabs appear only after Save.
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData = TestSaleOrderData();
                List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData> _saleItemDatas = _saleOrderData.ItemList;
                // With merging enabled, the sample items are replaced by the merged list only when
                // the merge reports no error and returns at least one item; otherwise the original
                // list is kept.
                if (printTicketProxy.IsMergeSameItem)
                {
                    Microsoft.Common.SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData>> resultSaleItemData = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderTool.MergeSameSaleItemData(_saleItemDatas);
                    if (string.IsNullOrEmpty(resultSaleItemData.ErrMessage) && resultSaleItemData.Data != null && resultSaleItemData.Data.Count > 0)
                    {
                        _saleItemDatas = resultSaleItemData.Data;
                    }
                }
                // Reset before the list is refilled, so painting the new rows starts with no
                // carried offset.
                lsbReceiptViewHeight = 0;
                #region 票头
                string customNote;

                //头部内容行数配置

                customNote = printTicketProxy.ReceiptHeadModel.BillHeadCustomNote;

                lsbBillViewMain.BeginUpdate();
                updating = true;
                lsbBillViewMain.Items.Clear();
                // Each configured head line adds a placeholder row above the picture and the
                // title.
                for (int i = 0; i < printTicketProxy.ReceiptHeadModel.BillHeadLine; i++)
                {
                    addlsbBillViewMainItem("-\r\n");
                }

                // The head picture row is added only for a non-empty path to an existing file. The
                // row carries the path in Value for the drawing handler.
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                {
                    if (System.IO.File.Exists(printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                    {
                        PrintTicketTool ptc = new PrintTicketTool()
                        {
                            Name = "BillHeadPicPath",
                            Value = printTicketProxy.ReceiptHeadModel.BillHeadPicPath
                        };
                        addlsbBillViewMainItem(ptc);
                    }
                }

                // The title gains "(打包)" when the sample order is marked as a package order.
                string title = "结账单";
                if (_saleOrderData.IsPackage)
                {
                    title += "(打包)";
                }

                // For a driver printer in DOCUMENT mode, the title is centered with multiplier 3
                // and the "大号" font; otherwise it uses 2 and "大". These match the first values
                // ToFontSize returns for those two names.
                if (printTicketProxy.PrinterType == PrinterType.WIN && printTicketProxy.WinPrintType == WinPrintModel.DOCUMENT)
                {
                    addlsbBillViewMainItem(new PrintTicketTool
                    {
                        Name = "",
                        Value = PrintTicketTool.CenterByte(title, printTicketProxy.PrinterByte, ' ', 3),
                        Fontsize = "大号"
                    });
                }
                else
                {
                    addlsbBillViewMainItem(new PrintTicketTool
                    {
                        Name = "",
                        Value = PrintTicketTool.CenterByte(title, printTicketProxy.PrinterByte, ' ', 2),
                        Fontsize = "大"
                    });
                }

                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadTitle))
                {
                    // The first value from ToFontSize is the width multiplier passed to
                    // CenterByte. So "大" or "倍宽" center the title as doubled text, while "倍高"
                    // keeps normal width.
                    int[] FontTitleResult = ToFontSize(printTicketProxy.TitleFont);
                    addlsbBillViewMainItem(new PrintTicketTool
                    {
                        Name = "",
                        Value = PrintTicketTool.CenterByte(printTicketProxy.ReceiptHeadModel.BillHeadTitle, printTicketProxy.PrinterByte, ' ',
                        FontTitleResult[0]),
                        Fontsize = printTicketProxy.TitleFont
                    });
                }

                // The head custom note is centered with the title font setting, not the content
                // font.
                if (!string.IsNullOrEmpty(customNote))
                {
                    int[] FontTitle = ToFontSize(printTicketProxy.TitleFont);

                    addlsbBillViewMainItem(new PrintTicketTool
                    {
                        Name = "",
                        Value = PrintTicketTool.CenterByte(customNote, printTicketProxy.PrinterByte, ' ', FontTitle[0]),
                        Fontsize = printTicketProxy.TitleFont
                    });


                }
                #endregion

                #region 小票头
                int _sumQty;
                // PrintContentHead also returns the score the sample order earns, which
                // PrintFooterConten prints near the end.
                PrintContentHead(_saleOrderData, out _sumQty);
                #endregion
                // A full-width rule: RightByte pads an empty string with '-' up to PrinterByte.
                addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));
                #region 小票体
                //打印表头
                PrintContentDetailTitle("菜品", "数量", "单价", "金额", "售价");
                //分割线

                addlsbBillViewMainItem(string.Empty);
                //数据体
                addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));

                // Grand totals for the footer: quantity, original amount and sale price. They come
                // either from one pass over all items or from adding up each category group.
                decimal summ1 = 0, summ2 = 0, summ3 = 0;
                if (!printTicketProxy.ReceiptDetailModel.IsBillPrintCategory)
                {
                    // A SaleAmount of 0 marks the order as free, and PrintContentDetail then
                    // prefixes each item name with "(免)".
                    PrintContentDetail(_saleItemDatas, out summ1, out summ2, out summ3, _saleOrderData.SaleAmount == 0);
                    addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));
                }
                else
                {
                    Dictionary<string, List<SaleItemData>> dicSaleItemDataGroups = new Dictionary<string, List<SaleItemData>>();

                    // Only items with no parent start or join a category group. A package's
                    // children are appended right after it in the parent's category.
                    foreach (SaleItemData saleItemData in _saleItemDatas)
                    {
                        //脱离套餐的子项，起始为没有父项的
                        if (saleItemData.ParentNo <= 0)
                        {
                            //按大类分组
                            if (dicSaleItemDataGroups.ContainsKey(saleItemData.ItemCategoryName))
                            {
                                dicSaleItemDataGroups[saleItemData.ItemCategoryName].Add(saleItemData);
                            }
                            else
                            {
                                dicSaleItemDataGroups.Add(saleItemData.ItemCategoryName, new List<SaleItemData>() { saleItemData });
                            }
                            //如果是套餐，则将套餐子菜加入组
                            if (saleItemData.ChildItems.Count > 0)
                            {
                                dicSaleItemDataGroups[saleItemData.ItemCategoryName].AddRange(saleItemData.ChildItems);
                            }
                        }
                    }


                    // Each group prints a "name:" line, its item rows, a subtotal row and a rule,
                    // and its three sums are added to the grand totals.
                    foreach (string calssName in dicSaleItemDataGroups.Keys)
                    {
                        string _class = calssName + ":";
                        addlsbBillViewMainItem(_class);
                        decimal sumQty = 0, sumPrice = 0, sumAmount = 0;
                        PrintContentDetail(dicSaleItemDataGroups[calssName], out sumQty, out sumPrice, out sumAmount, _saleOrderData.SaleAmount == 0);

                        //计算单档小计
                        summ1 += sumQty;
                        summ2 += sumPrice;
                        summ3 += sumAmount;

                        // In the subtotal row, sumPrice goes to the sale-price column and
                        // sumAmount to the amount column, following PrintContentDetailRow's
                        // parameter order. Format "#.00" drops a zero integer part, so 0.5 prints
                        // as ".50" and 0 as ".00".
                        PrintContentDetailRow("小计:", sumQty.ToString("0.##"), "", sumPrice.ToString("#.00"), sumAmount.ToString("#.00"));
                        addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));
                    }
                }

                //照打表格数据尾
                PrintConteFooter(_saleOrderData, summ1, summ2, summ3);
                addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));

                #endregion

                #region 收银
                // Prints payments, change and rounding, then the earned score when the "more"
                // settings enable it.
                PrintFooterConten(_saleOrderData, _sumQty);
                #endregion

                #region 票尾
                // The foot note is centered over the full PrinterByte width using CenterByte's
                // shorter overload.
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                {
                    title = PrintTicketTool.CenterByte(printTicketProxy.ReceiptFootModel.BillFootCustomNote, printTicketProxy.PrinterByte);
                    addlsbBillViewMainItem(title);
                }
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    if (System.IO.File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                    {
                        PrintTicketTool ptc = new PrintTicketTool()
                        {
                            Name = "BillHeadPicPath",
                            Value = printTicketProxy.ReceiptFootModel.BillFootPicPath
                        };
                        addlsbBillViewMainItem(ptc);
                    }
                }
                // Foot lines are empty rows, which show as blank space at the bottom of the
                // preview.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    addlsbBillViewMainItem("");
                }
                #endregion

                lsbBillViewMain.EndUpdate();
                updating = false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and painting is turned back on, so the list keeps
                // whatever rows were added before the failure.
                if (updating)
                    lsbBillViewMain.EndUpdate();
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("error from FrmSet_PrintTicket.RePrintView():" + ex.Message, GLogEnum.ErrorLog);
            }
        }

        /// <summary>
        /// Single place where preview rows are appended. Items are either strings or
        /// PrintTicketTool instances, the two cases lsbBillViewMain_DrawItem distinguishes.
        /// </summary>
        private void addlsbBillViewMainItem(object _item)
        {
            lsbBillViewMain.Items.Add(_item);
        }

        /// <summary>
        /// 小票头部
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="CurrentSroce"></param>
        private void PrintContentHead(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData, out int CurrentSroce)
        {
            // Adds the order header rows and returns through CurrentSroce the score this order
            // earns. That score is 0 unless the member branch below computes one.
            int CurrentSroce1 = 0;
            string cardNo = _saleOrderData.CardNo;
            //单台号模式
            int[] FontAbst = ToFontSize(printTicketProxy.CardNoFont);

            string othername = string.Empty;
            // Other desks on the order are listed after the card number. For example, CardNo "A1"
            // with desks A1, A2 and A3 gives "(A2,A3)": the desk matching CardNo is skipped, names
            // are joined with commas, and the trailing comma is trimmed. With no other desks,
            // othername stays empty.
            if (_saleOrderData.DeskList != null)
            {
                foreach (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData deskData in _saleOrderData.DeskList.FindAll(f => f.DeskName != _saleOrderData.CardNo))
                {
                    othername = othername + deskData.DeskName + ",";
                }
                if (!string.IsNullOrEmpty(othername))
                {
                    othername = othername.Substring(0, othername.Length - 1);
                    othername = "(" + othername + ")";
                }
            }
            // This row uses the card-number font setting. The order number, cashier, head count
            // and time rows that follow are plain strings in the default font.
            addlsbBillViewMainItem(new PrintTicketTool() { Name = "", Value = "桌牌号:" + cardNo + othername, Fontsize = printTicketProxy.CardNoFont });
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo)
            {
                addlsbBillViewMainItem("单号:" + _saleOrderData.OrderNo);
            }
            // OperatorData is dereferenced directly; TestSaleOrderData fills it from the login
            // data.
            addlsbBillViewMainItem("收银员:" + _saleOrderData.OperatorData.UserName + "(" + _saleOrderData.OperatorData.UserCode + ")");//流水操作员

            if (printTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount)
            {
                addlsbBillViewMainItem("人数:" + _saleOrderData.ConsumerCount);
            }

            addlsbBillViewMainItem("时间:" + _saleOrderData.BillDate);

            #region

            string reM8 = "";
            // Member rows appear only for a member with a non-zero MemberId; the sample order uses
            // 10086.
            if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId != 0)
            {
                if (!string.IsNullOrEmpty(_saleOrderData.MemberInfo.MemberCode))
                {
                    // With member codes turned off, the code is passed through
                    // PrintTemplate.HideStr instead of being shown in full.
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
                    {
                        reM8 = "会员:" + _saleOrderData.MemberInfo.MemberCode + "  " + _saleOrderData.MemberInfo.MemberName;
                    }
                    else
                    {
                        reM8 = "会员:" + Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate.HideStr(_saleOrderData.MemberInfo.MemberCode) + "  " + _saleOrderData.MemberInfo.MemberName;
                    }

                    addlsbBillViewMainItem(reM8);
                }

                if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.MemberTypeData.IsSaving == "1")//如果会员卡是储蓄会员卡
                {
                    // Stored-value balance: RemainAmount less a positive ConsumeAmount, rounded to
                    // 2 places and formatted with "0.##". For the sample, 999 with no consumption
                    // prints "999", and a balance of 12.5 would print "12.5".
                    decimal _remainamount = _saleOrderData.MemberInfo.RemainAmount;

                    if (_saleOrderData.MemberInfo.ConsumeAmount > 0)
                    {
                        _remainamount -= _saleOrderData.MemberInfo.ConsumeAmount;
                    }
                    reM8 = "储值余额：" + System.Convert.ToDecimal(Math.Round(System.Convert.ToDecimal(_remainamount), 2)).ToString("0.##");
                    addlsbBillViewMainItem(reM8);
                }

                if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                {
                    // Subtracts this visit's consumed score from RemainScore on the order object
                    // itself, before the earned score is added back further down.
                    _saleOrderData.MemberInfo.RemainScore = _saleOrderData.MemberInfo.RemainScore - _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;
                    reM8 = "本次消费积分:" + _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;
                    addlsbBillViewMainItem(reM8);
                }

                // Earned score is added only when the member still has a positive RemainScore
                // after that subtraction.
                if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.RemainScore > 0)
                {
                    int _score = 0;
                    // Return orders earn 0. Otherwise the score is the sale amount divided by the
                    // ScoreCardinal system parameter and truncated to an int; a cardinal of 0 or
                    // less also gives 0.
                    if (_saleOrderData.SaleType != SmartPosPro.LocalMode.BizCom.OrderType.RETURN)
                    {
                        int _scoreCardinal = 0;
                        // A non-numeric ScoreCardinal makes int.Parse throw. The exception reaches
                        // RePrintView's catch, and the preview keeps only the rows added so far.
                        _scoreCardinal = int.Parse(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("ScoreCardinal", "0"));
                        if (_scoreCardinal > 0)
                        {
                            string isScoreNoScore = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("IsScorePayingNoScoring", "N");
                            // When score paying is allowed and score-paid amounts earn nothing,
                            // the amount paid with pay mode "SCO" is deducted first. For example,
                            // SaleAmount 27, an SCO payment of 7 and cardinal 10 give (27 - 7) /
                            // 10 = 2; with no SCO payment found, the deduction is 0.
                            if (Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("IsAllowScorePaying", "N") == "Y" && isScoreNoScore == "Y")
                            {
                                //当存在积分支付时候
                                SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData SCOPayIndffno = _saleOrderData.PayList.Find(p => p.PayMode.PayModeCode == "SCO");
                                decimal PayModeScoreDifference = 0;
                                if (SCOPayIndffno != null)
                                {
                                    PayModeScoreDifference = SCOPayIndffno.PayAmount;
                                }
                                _score = (int)((_saleOrderData.SaleAmount - PayModeScoreDifference) / _scoreCardinal);//此时可获得的积分
                            }
                            else
                            {
                                _score = (int)(_saleOrderData.SaleAmount / _scoreCardinal);//此时可获得的积分
                            }
                        }
                    }
                    // The earned score is both returned to the caller and added to RemainScore,
                    // and the updated balance is printed.
                    CurrentSroce1 = _score;
                    _saleOrderData.MemberInfo.RemainScore = _saleOrderData.MemberInfo.RemainScore + _score;
                    reM8 = "可用积分：" + _saleOrderData.MemberInfo.RemainScore;
                    addlsbBillViewMainItem(reM8);
                }

            }
            #endregion

            #region 打印备注
            if (!string.IsNullOrEmpty(_saleOrderData.Memo))
            {
                FontAbst = ToFontSize(printTicketProxy.MemoFont);
                // The memo is wrapped to PrinterByte using the memo font's width multiplier, and
                // each piece becomes its own row in the memo font. A null result falls back to one
                // unwrapped string row.
                List<string> strings = PrintTicketTool.BlockByte("整单备注:" + _saleOrderData.Memo, printTicketProxy.PrinterByte, FontAbst[0]);
                if (strings != null)
                {
                    foreach (var item in strings)
                    {
                        addlsbBillViewMainItem(new PrintTicketTool() { Name = "", Value = item, Fontsize = (printTicketProxy.MemoFont) });
                    }
                }
                else
                {
                    addlsbBillViewMainItem("整单备注:" + _saleOrderData.Memo);
                }
            }

            #endregion

            CurrentSroce = CurrentSroce1;
        }
        #endregion

        /// <summary>
        /// 打印菜品基本信息
        /// </summary>
        /// <param name="_saleItemDatas"></param>
        /// <param name="_sumQty"></param>
        /// <param name="_sumPrice"></param>
        /// <param name="_sumAmount"></param>
        /// <returns></returns>
        private void PrintContentDetail(List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData> _saleItemDatas, out decimal _sumQty, out decimal _sumPrice, out decimal _sumAmount, bool isFree = false)
        {
            // Adds one row per item, followed by package child rows and attachment rows. It
            // returns three sums over all items: quantity, original amount, and sale price, where
            // each item's sale price is added once rather than multiplied by quantity.
            _sumQty = 0;
            _sumPrice = 0;
            _sumAmount = 0;
            decimal salePrice = 0, originalRealAmount = 0;
            string printItemName = string.Empty;
            foreach (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData saleItemData in _saleItemDatas)
            {
                // Sale price is the item price plus its spec price. Original amount adds the real
                // amount and three attachment-related original amounts.
                salePrice = saleItemData.SalePrice + saleItemData.SpecPrice;  //售价
                originalRealAmount = saleItemData.OriginalRealAmount + saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;//原价格

                _sumQty += saleItemData.SaleQuantity;
                _sumPrice += originalRealAmount;
                _sumAmount += salePrice;

                // For a free order, the plain ItemName with "(免)" is used instead of
                // PrintItemName.
                if(isFree)
                {
                    printItemName = "(免)"+saleItemData.ItemName;
                }
                else
                {
                    printItemName=saleItemData.PrintItemName;
                }
                // When discount printing is on, the item's discount attachment text is appended to
                // the name.
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount)
                {
                    printItemName += saleItemData.PrintAttachroperty_Discount;//商品价格折扣
                }
                // Columns passed: the quantity formatted as "0.##", the retail price plus the
                // original spec price as the price, originalRealAmount as the sale-price column,
                // and salePrice as the amount column. For example, a quantity of 2 prints "2" and
                // a value of 12.5 prints "12.5".
                PrintContentDetailRow(printItemName
                    , saleItemData.SaleQuantity.ToString("0.##"),
                    (saleItemData.ItemData.PriceData.RetailPrice + saleItemData.OriginalSpecPrice).ToString("#0.##"),
                    originalRealAmount.ToString("#0.##"),
                    salePrice.ToString("#0.##"));

                //明细增加套餐折扣打印 
                foreach (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData itemdata1 in saleItemData.ChildItems)
                {
                    // Each package child prints as a "  [套]" row that shows the parent's quantity
                    // with zeros in the money columns, using multiplier 1 whatever the content
                    // font is.
                    PrintContentDetailRow("  [套]" + itemdata1.ItemData.ItemName, saleItemData.SaleQuantity.ToString("0.##"), "0", "0", "0", new int[] { 1, 1 });

                    #region 打印套餐附属
                    // Attachments whose PropertyCode is "spec" are left out. The rest are joined
                    // as "(name:qty￥price)" and wrapped to the full width, so taste "口味0" with
                    // quantity 1 and price 0 becomes "(口味0:1￥0)".
                    List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData> listattachpropertyitem = itemdata1.AttachPropertyItemList.FindAll(f => f.PropertyCode != "spec");
                    string attachProperty = "";
                    foreach (SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData ap in listattachpropertyitem)
                    {
                        attachProperty += "(" + ap.PropertyItemName + ":" + ap.Quantity + "￥" + ap.Price + ")";
                    }
                    List<string> strs = Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.PrintTicketTool.BlockByte(attachProperty, printTicketProxy.PrinterByte, 1);
                    foreach (string str in strs)
                    {
                        addlsbBillViewMainItem(str);
                    }

                    #endregion
                }

                #region 打印附属
                // The item's own attachments are listed the same way as those of package children.
                List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData> listattachpropertyitem1 = saleItemData.AttachPropertyItemList.FindAll(f => f.PropertyCode != "spec");
                string attachProperty1 = "";
                foreach (SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData ap in listattachpropertyitem1)
                {
                    attachProperty1 += "(" + ap.PropertyItemName + ":"+  ap.Quantity + "￥" + ap.Price + ")";
                } 
                List<string> strss = Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.PrintTicketTool.BlockByte(attachProperty1, printTicketProxy.PrinterByte, 1);
                foreach (string str in strss)
                {
                    addlsbBillViewMainItem(str);
                }

                #endregion
            }
        }


        /// <summary>
        /// 打印菜品基本信息
        /// </summary>
        private void PrintContentDetailTitle(string _itemName, string _saleQuantity,
            string _price, string _salePrice, string _saleAmount, int[] _contentFont = null)
        {
            // Builds the heading row for the detail columns. Unlike PrintContentDetailRow it never
            // wraps, so a heading longer than BillItemWidth is left to LeftByte.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
            }
            //品名
            string contentRow = "";

            // Column order and flags match PrintContentDetailRow: the item, then quantity
            // centered, then price, amount and sale price right-aligned. RePrintView passes "金额"
            // as the sale-price heading and "售价" as the amount heading.
            contentRow += PrintTicketTool.LeftByte(_itemName, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), ' ', _contentFont[0], false);

            {
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                {
                    contentRow += PrintTicketTool.CenterByte(_saleQuantity , int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                {
                    contentRow += PrintTicketTool.RightByte(_price, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                {
                    contentRow += PrintTicketTool.RightByte(_saleAmount, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                {
                    contentRow += PrintTicketTool.RightByte(_salePrice, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), ' ', _contentFont[0]);
                }
            }

            PrintTicketTool printTicketTool = new PrintTicketTool() { Name = "", Value = contentRow, Fontsize = printTicketProxy.ContentFont };
            addlsbBillViewMainItem(printTicketTool);
        }

        /// <summary>
        /// 打印菜品基本信息
        /// </summary>
        private void PrintContentDetailRow(string _itemName, string _saleQuantity,
            string _price, string _salePrice, string _saleAmount, int[] _contentFont = null)
        {
            // Lays out one detail row using the saved widths. A single-line name that fits
            // BillItemWidth, as counted by GetBytesCount with the font multiplier, goes on the
            // same row as the numbers. Otherwise the name is split at '\n', each part is wrapped
            // to the full PrinterByte, and the numbers follow on their own row under a blank item
            // column.
            string contentRow = "";
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
            }

            string[] itemNames = _itemName.Split('\n');
            // For example, with BillItemWidth 16, a name counting 10 stays inline, while one
            // counting 20 or containing a newline takes the wrapping branch.
            if (itemNames.Length < 2 && int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()) >= PrintTicketTool.GetBytesCount(_itemName, _contentFont[0]))
            {
                contentRow += PrintTicketTool.LeftByte(_itemName, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), ' ', _contentFont[0], false);
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                {
                    contentRow += PrintTicketTool.CenterByte(_saleQuantity, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                {
                    contentRow += PrintTicketTool.RightByte(_price, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                {
                    contentRow += PrintTicketTool.RightByte(_saleAmount, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                {
                    contentRow += PrintTicketTool.RightByte(_salePrice, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), ' ', _contentFont[0]);
                }
                PrintTicketTool printTicketTool = new PrintTicketTool() { Name = "", Value = contentRow, Fontsize = printTicketProxy.ContentFont };
                addlsbBillViewMainItem(printTicketTool);
            }
            else
            {
                for (int k = 0; k < itemNames.Length; k++)
                {
                    foreach (string item in Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.PrintTicketTool.BlockByte(itemNames[k], printTicketProxy.PrinterByte, _contentFont[0]))
                    {
                        PrintTicketTool itemTool = new PrintTicketTool() { Name = "", Value = item, Fontsize = printTicketProxy.ContentFont };
                        addlsbBillViewMainItem(itemTool);
                    }
                }

                contentRow += PrintTicketTool.LeftByte("", int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), ' ', _contentFont[0], false);

                if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                {
                    contentRow += PrintTicketTool.CenterByte(_saleQuantity, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                {
                    contentRow += PrintTicketTool.RightByte(_price, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                {
                    contentRow += PrintTicketTool.RightByte(_saleAmount, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), ' ', _contentFont[0]);
                }
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                {
                    contentRow += PrintTicketTool.RightByte(_salePrice, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), ' ', _contentFont[0]);
                }

                PrintTicketTool printTicketTool = new PrintTicketTool() { Name = "", Value = contentRow, Fontsize = printTicketProxy.ContentFont };
                addlsbBillViewMainItem(printTicketTool);
            }
        }

        /// <summary>
        /// 打印菜品基本信息
        /// </summary>
        private void PrintContentDetailRows(string _itemName, string _saleQuantity,
            string _price, string _salePrice, string _saleAmount, int[] _contentFont = null)//自动换行
        {
            // Alternative layout that wraps the name inside the item column. The first block
            // carries the number columns, and later blocks only continue the name.
            string contentRow = "";
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
            }

            List<string> blockByte = PrintTicketTool.BlockByte(_itemName, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), _contentFont[0]);
            for (int i = 0; i < blockByte.Count; i++)
            {
                contentRow = "";
                contentRow += PrintTicketTool.LeftByte(blockByte[i], int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), ' ', _contentFont[0], false);
                if (i == 0)
                {
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        contentRow += PrintTicketTool.CenterByte(_saleQuantity, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), ' ', _contentFont[0]);
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                    {
                        contentRow += PrintTicketTool.RightByte(_price, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), ' ', _contentFont[0]);
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                    {
                        contentRow += PrintTicketTool.RightByte(_saleAmount, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), ' ', _contentFont[0]);
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                    {
                        contentRow += PrintTicketTool.RightByte(_salePrice, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), ' ', _contentFont[0]);
                    }
                }
                PrintTicketTool printTicketTool = new PrintTicketTool();
                printTicketTool.Name = "";
                printTicketTool.Value = contentRow;
                printTicketTool.Fontsize = printTicketProxy.ContentFont;
                addlsbBillViewMainItem(new PrintTicketTool() { Name = "", Value = contentRow, Fontsize = printTicketProxy.ContentFont });
            }
        }

        /// <summary>
        /// 小票数据体尾
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_sumQty"></param>
        /// <param name="_sumPrice"></param>
        /// <param name="_sumAmount"></param>
        /// <returns></returns>
        private void PrintConteFooter(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData
            , decimal _sumQty, decimal _sumPrice, decimal _sumAmount)
        {
            // The footer total takes the absolute value of the summed amount and negates it for
            // return orders, so a return never shows a positive total.
            decimal mysaleamount = Math.Abs(_sumAmount);
            if (_saleOrderData.SaleType == SmartPosPro.LocalMode.BizCom.OrderType.Return)
            {
                mysaleamount = mysaleamount * -1;
            }
            // The "合计:" row fills only quantity and amount; the two price columns get empty
            // strings.
            PrintContentDetailRow("合计:", _sumQty.ToString("0.##"), "", "", mysaleamount.ToString("0.##"));
            addlsbBillViewMainItem(PrintTicketTool.RightByte("", printTicketProxy.PrinterByte, '-'));

            #region 价格合计
            // Label and value each take half of PrinterByte by integer division; a width of 32
            // gives 16 + 16.
            string priceTotalMsg = PrintTicketTool.LeftByte("合计金额", printTicketProxy.PrinterByte / 2, ' ', 1, false)
                + PrintTicketTool.RightByte(_saleOrderData.OriginalAmount.ToString("#0.00"), printTicketProxy.PrinterByte / 2, ' ', 1);
            addlsbBillViewMainItem(priceTotalMsg);

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount)
            {
                string discountTitle = "折扣金额:";
                // A SaleAmount of 0 labels the discount row "免单:", matching the "(免)" prefix on
                // items.
                if (_saleOrderData.SaleAmount == 0)
                {
                    discountTitle = "免单:";
                }
                string discountMsg = PrintTicketTool.LeftByte(discountTitle, printTicketProxy.PrinterByte / 2, ' ', 1, false)
                    + PrintTicketTool.RightByte(_saleOrderData.DiscountAmount.ToString("#0.00"), printTicketProxy.PrinterByte / 2, ' ', 1);
                addlsbBillViewMainItem(discountMsg);
            }

            // Payable is the order's stored SaleAmount, not a figure derived from the printed
            // sums.
            decimal payableAmount = _saleOrderData.SaleAmount;
            string payableMsg = PrintTicketTool.LeftByte("应付金额", printTicketProxy.PrinterByte / 2, ' ', 1, false)
                + PrintTicketTool.RightByte(payableAmount.ToString("#0.00"), printTicketProxy.PrinterByte / 2, ' ', 1);
            addlsbBillViewMainItem(payableMsg);
            #endregion
        }

        /// <summary>
        /// 打印收银信息
        /// </summary>
        private void PrintFooterConten(
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData, int CurrentSroce = 0)
        {
            //支付总额
            List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData> payItemDatas = _saleOrderData.PayList
                .FindAll(item => { return item.PayAction == SmartPosPro.LocalMode.BizCom.PayAction.Pay; });//付款

            // Pay, Change and ODD entries are picked from PayList by PayAction, and each group
            // prints only when it has entries.
            PrintFooterContenItem(payItemDatas, "付款");

            payItemDatas = _saleOrderData.PayList.FindAll(item => { return item.PayAction == SmartPosPro.LocalMode.BizCom.PayAction.Change; });//找零
            PrintFooterContenItem(payItemDatas, "找零");

            payItemDatas = _saleOrderData.PayList.FindAll(item => { return item.PayAction == SmartPosPro.LocalMode.BizCom.PayAction.ODD; });//抹零
            PrintFooterContenItem(payItemDatas, "抹零");

            #region 新增打印积分

            // Prints the score passed in from PrintContentHead when the "more" settings enable it.
            if (printTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce)
            {
                string sorDEERPayFeeInfo1 = Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.PrintTicketTool.LeftByte("本次获得积分", printTicketProxy.PrinterByte / 2, ' ', 1, false);
                sorDEERPayFeeInfo1 += Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.PrintTicketTool.RightByte(CurrentSroce.ToString(), printTicketProxy.PrinterByte / 2, ' ', 1);
                addlsbBillViewMainItem(sorDEERPayFeeInfo1);
            }
            #endregion

        }

        /// <summary>
        /// 打印支付Item
        /// </summary>
        /// <param name="_paylist"></param>
        /// <param name="_payactionName"></param>
        /// <returns></returns>
        private void PrintFooterContenItem(List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData> _paylist, string _payactionName)
        {
            string item = string.Empty;
            // A null or empty list prints nothing. The first entry shares its row with the group
            // label: the label takes a quarter of PrinterByte and "name￥amount" is right-aligned
            // in three quarters. Later entries are right-aligned across the full width. With
            // PrinterByte 42, integer division gives 10 and 30, two short of the full width.
            if (_paylist != null && _paylist.Count > 0)
            {
                bool _bl = true;
                foreach (SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData items in _paylist)
                {
                    if (_bl)
                    {
                        item = PrintTicketTool.LeftByte(_payactionName, printTicketProxy.PrinterByte / 4, ' ', 1, false);
                        item += PrintTicketTool.RightByte(items.PayMode.PayModeName + "￥" + items.PayAmount, printTicketProxy.PrinterByte / 4 * 3, ' ', 1);
                        addlsbBillViewMainItem(item);
                        _bl = false;
                    }
                    else
                    {
                        item = PrintTicketTool.RightByte(items.PayMode.PayModeName + "￥" + items.PayAmount, printTicketProxy.PrinterByte, ' ', 1);
                        addlsbBillViewMainItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// order数据用于测试打印
        /// </summary>
        /// <returns></returns>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData TestOrderData()
        {
            // Small sample order with one item and three attachments; PrintContentDetail would
            // skip the "spec" attachment.
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData()
            {
                OrderNo = "test888021903181123070001",
                BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                CardNo = "5号台",
            };
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData saleItemData = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData();
            saleItemData.ItemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData()
            {
                ItemName = "青春饭馆菜",
                ItemCode = "111",
            };
            saleItemData.ItemData.PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData()
            {
                RetailPrice = 10
            };
            saleItemData.ItemData.PrintOptionData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemOptionPrintData()
            {
                LabelPrintOpened = "Y",
                PrinterNo = "1",
            };
            saleItemData.SalePrice = 10;
            List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData> attachPropertyItemDatas = new List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_0 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "taste",
                PropertyItemName = "口味1",
                Price = 1,
                Quantity = 2
            };
            attachPropertyItemDatas.Add(attachPropertyItemData_0);
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_1 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "condiments",
                PropertyItemName = "加料1",
                Price = 2,
                Quantity = 2,
            };
            attachPropertyItemDatas.Add(attachPropertyItemData_1);
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_2 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "spec",
                PropertyItemName = "规格1",
                Price = 3,
                Quantity = 3,
            };
            attachPropertyItemDatas.Add(attachPropertyItemData_2);

            saleItemData.AttachPropertyItemList = attachPropertyItemDatas;

            List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData> saleItemDatas = new List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData>();
            saleItemDatas.Add(saleItemData);

            saleOrderData.ItemList = saleItemDatas;

            return saleOrderData;
        }

        /// <summary>
        /// SaleOrderData数据用于测试打印
        /// </summary>
        /// <returns></returns>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData TestSaleOrderData()
        {
            // Sample order for the preview and the test print. Tenant, branch and operator come
            // from the current login data, so this needs a logged-in session. Everything else is
            // fixed: a saving-type member, a memo and four payments of 13.5 each.
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData();

            saleOrderData.OrderNo = "TEST888021903181123070001";
            saleOrderData.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            saleOrderData.TenantCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantCode;
            saleOrderData.TenantName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantName;
            saleOrderData.BranchId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId;
            saleOrderData.BranchCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchCode;
            saleOrderData.SaleAmount = 27;
            saleOrderData.CardNo = "A1";
            saleOrderData.DiscountRate = 100;
            //折扣类型
            saleOrderData.DiscountType = SmartPosPro.LocalMode.BizCom.DiscountType.None;
            //人数
            saleOrderData.ConsumerCount = 7;
            //订单类型
            saleOrderData.SaleType = SmartPosPro.LocalMode.BizCom.OrderType.Sale;
            //订单来源类型
            saleOrderData.FromType = SmartPosPro.LocalMode.BizCom.OrderFromType.POS;
            //订单状态
            saleOrderData.State = SmartPosPro.LocalMode.BizCom.OrderState.Pay;
            //订单支付状态
            saleOrderData.PayState = SmartPosPro.LocalMode.BizCom.OrderPayState.UnPay;
            saleOrderData.DeskList = new List<SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>();
            SmartPosPro.LocalMode.Member.Archive.MemberData memberData = new SmartPosPro.LocalMode.Member.Archive.MemberData();
            memberData.MemberId = 10086;
            memberData.MemberCode = "10086";
            memberData.MemberName = "10086";
            SmartPosPro.LocalMode.Member.Archive.ConsumeInfoData consumeInfoData = new SmartPosPro.LocalMode.Member.Archive.ConsumeInfoData()
            {
                //消费折扣率
                DiscountRate = 80  //假定八折
            };

            memberData.CurrentConsumeInfoData = consumeInfoData;
            memberData.RemainScore = 999;
            SmartPosPro.LocalMode.Member.MemberType.MemberTypeData memberTypeData = new SmartPosPro.LocalMode.Member.MemberType.MemberTypeData();
            memberTypeData.MemberTypeName = "金卡";
            memberData.MemberTypeData = memberTypeData;
            memberData.MemberTypeData.IsSaving = "1";
            //会员余额
            memberData.RemainAmount = 999;
            saleOrderData.MemberInfo = memberData;
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User.UserData user = new SmartPosPro.LocalMode.Authorize.User.UserData();
            user = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData;
            saleOrderData.OperatorData = user;
            saleOrderData.Memo = "测试打印数据，金额数据不一定准确";
            SmartPosPro.LocalMode.Sale.SaleOrder.OrderCustomerData customerData = new SmartPosPro.LocalMode.Sale.SaleOrder.OrderCustomerData();
            customerData.CustomerName = "示例餐饮云餐饮";
            customerData.Telephone = "12345678910";
            saleOrderData.CustomerInfo = customerData;
            saleOrderData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            saleOrderData.EndBillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            saleOrderData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            saleOrderData.SourceBillNo = "TEST888021903181123070000";
            saleOrderData.ReturnReason = "测试退款数据";
            saleOrderData.State = SmartPosPro.LocalMode.BizCom.OrderState.Waiting;
            saleOrderData.PayState = SmartPosPro.LocalMode.BizCom.OrderPayState.UnPay;
            saleOrderData.ItemList = new List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData>();
            // Two default items, one ten-character name and two long names in category 2. This
            // gives the preview both inline and wrapped names across two categories.
            for (int i = 0; i < 2; i++)
            {
                saleOrderData.ItemList.Add(TestSaleItemData());
            }
            saleOrderData.ItemList.Add(TestSaleItemData("十位自定义测试菜品名"));
            for (int i = 0; i < 2; i++)
            {
                saleOrderData.ItemList.Add(TestSaleItemData("示例餐饮专供特长菜品名的菜品-煎炒蒸煮烤-自定义测试菜品", 2));
            }
            saleOrderData.PayList = new List<SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData>();
            saleOrderData.PayList.Add(TestPayItemData("示例Pay微信支付"));
            saleOrderData.PayList.Add(TestPayItemData("示例Pay支付宝支付"));
            saleOrderData.PayList.Add(TestPayItemData("储值卡"));
            saleOrderData.PayList.Add(TestPayItemData());
            return saleOrderData;
        }

        /// <summary>
        /// SaleItemData数据用于测试打印
        /// </summary>
        /// <returns></returns>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData TestSaleItemData(string itemName = "鸡蛋炒饭", int categoryId = 1)
        {
            // Builds one sample line item. The category id picks a fixed category name, and
            // unknown ids get "默认类别".
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData saleItemData = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData();
            //itemdata 信息
            saleItemData.RowNo = 0;
            saleItemData.ServerRowNo = 0;
            SmartPosPro.LocalMode.BaseInfo.Item.ItemData itemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData();
            itemData.ItemId = 1;
            itemData.ItemCode = "1002";
            itemData.ItemName = itemName;
            itemData.CategoryId = categoryId;
            switch (categoryId)
            {
                case 1:
                    itemData.CategoryName = "小炒";
                    break;
                case 2:
                    itemData.CategoryName = "用于测试的很长很长的长菜品类别";
                    break;
                case -1:
                    itemData.CategoryName = "临时菜";
                    break;
                default:
                    itemData.CategoryName = "默认类别";
                    break;
            }
            SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData itemPriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData();
            itemPriceData.RetailPrice = 15;
            itemData.PriceData = itemPriceData;
            saleItemData.ItemData = itemData;
            //简单菜品信息
            Random _qtyRandom = new Random();
            // Quantity is random from 1 to 9, because Next's upper bound is exclusive, so the
            // preview's numbers can change between refreshes. SaleAmount is 12 times that
            // quantity.
            saleItemData.SaleQuantity = _qtyRandom.Next(1, 10);
            saleItemData.DiscountType = SmartPosPro.LocalMode.BizCom.DiscountType.DiscountOne;
            saleItemData.Memo = "单品折扣";
            saleItemData.ActionType = SmartPosPro.LocalMode.BizCom.SeleItemActionType.Normal;
            saleItemData.SalePrice = 12;
            saleItemData.SaleAmount = saleItemData.SalePrice * saleItemData.SaleQuantity;
            saleItemData.UnitName = "碟";
            //附属信息
            List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData> attachPropertyItemDatas = new List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
            // Each loop runs once with i = 0, so the taste and condiments attachments get price 0
            // and quantity 1. The spec attachment at price 15 is dropped from detail printing by
            // its "spec" code.
            for (int i = 0; i < 1; i++)
            {
                SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_0 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
                {
                    PropertyCode = "taste",
                    PropertyItemName = "口味" + i.ToString(),
                    Price = i,
                    Quantity = i + 1
                };
                attachPropertyItemDatas.Add(attachPropertyItemData_0);
            }
            for (int i = 0; i < 1; i++)
            {
                SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_1 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
                {
                    PropertyCode = "condiments",
                    PropertyItemName = "加料" + i.ToString(),
                    Price = i,
                    Quantity = i + 1,
                };
                attachPropertyItemDatas.Add(attachPropertyItemData_1);
            }
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData attachPropertyItemData_2 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "spec",
                PropertyItemName = "规格",
                Price = 15,
                Quantity = 1
            };
            attachPropertyItemDatas.Add(attachPropertyItemData_2);
            saleItemData.AttachPropertyItemList = attachPropertyItemDatas;
            saleItemData.TPPaidMeg = "";
            


            return saleItemData;
        }
        /// <summary>
        /// PayItemData数据用于打印测试
        /// </summary>
        /// <returns></returns>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData TestPayItemData(string _payModeName = "现金")
        {
            // Every sample payment is 13.5 with code "CASH"; only the display name varies.
            SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData payItemData = new SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData()
            {
                //支付行号
                RowNo = 1,
                PayId = 1,
                PayAmount = 13.5M,
                PayCardNo = "",
                PayScore = 0,
                PayOrderNo = "",
                Memo = "测试支付备注",
            };
            SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeData payModeData = new SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeData()
            {
                CurrencyId = 1,
                CurrencyRate = 1,
                PayModeCode = "CASH",
                PayModeName = _payModeName,
                CurrencyName = "人民币",
            };
            payItemData.PayMode = payModeData;
            return payItemData;
        }
        /// <summary>
        /// 新高度转换
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        private int[] ToFontSize(string _name)
        {
            // Maps a font setting name to two factors. Index 0 is the one passed to the layout
            // helpers as the width multiplier. "倍宽" gives {2,1}, "倍高" {1,2}, "大" {2,2}, "大号" {3,1}
            // and "中号" {2,1}. "小", "小号" and any other name, including null, give {1,1}.
            int[] results = new int[2];
            switch (_name)
            {
                case "小":
                    results[1] = 1;
                    results[0] = 1;
                    break;
                case "大":
                    results[1] = 2;
                    results[0] = 2;
                    break;
                case "倍宽":
                    results[1] = 1;
                    results[0] = 2;
                    break;
                case "倍高":
                    results[1] = 2;
                    results[0] = 1;
                    break;
                case "小号":
                    results[1] = 1;
                    results[0] = 1;
                    break;
                case "大号":
                    results[1] = 1;
                    results[0] = 3;
                    break;
                case "中号":
                    results[1] = 1;
                    results[0] = 2;
                    break;
                default:
                    results[1] = 1;
                    results[0] = 1;
                    break;
            }
            return results;
        }

        /// <summary>
        /// 修改获取config的值
        /// </summary>
        /// <param name="printerSize">打印票据大小</param>
        /// <param name="contentFon">票据内容</param>
        private void ResetDefaultValueGetConfig(out string printerSize, out string contentFon)
        {
            // Supplies the new detail tab with the current, unsaved ticket size, falling back to
            // the saved size when the bar is empty, and with the content font. The font family is
            // chosen by the saved print type and printer type, not by the ones currently selected
            // on the base tab.
            printerSize = baseInfo.PrintSize == "" ? printTicketProxy.PrinterSize : baseInfo.PrintSize;
            if (printTicketProxy.WinPrintType == WinPrintModel.DOCUMENT && printTicketProxy.PrinterType == PrinterType.WIN)
            {
                contentFon = baseInfo.WinThcReceiptContentFontSize.CurBar.Text;
            }
            else
            {
                contentFon = baseInfo.thcReceiptContentFontSize.CurBar.Text;
            }
            // The font text is cut to its first character, so "小号" becomes "小" and "大号" becomes
            // "大", matching the one-character names of the ESC/POS bars.
            if (contentFon.Length > 1)
            {
                contentFon = contentFon.Remove(1);
            }
        }

        #region 进入更多板块
        private void ShowPanelKitchenPrintMore()
        {
            // Created once and kept; later calls only bring it to the front and show it. It
            // receives the form's proxy, so its settings land in the same object SaveData saves.
            if (m_panelPrintTicketMore == null)
            {
                m_panelPrintTicketMore = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.Child.PanelPrintTicketMore();
                m_panelPrintTicketMore.PrintTicketProxy = printTicketProxy;
                m_panelPrintTicketMore.Dock = System.Windows.Forms.DockStyle.Fill;
                tabsBody.Controls.Add(m_panelPrintTicketMore);
            }
            m_panelPrintTicketMore.BringToFront();
            m_panelPrintTicketMore.Show();
        }
        #endregion

        #region 字符串换行工具
        /// <summary>
        /// 为了填充空白
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        private string Dashed(int width)
        {
            // Returns width dashes; for example 3 gives "---", and 0 or a negative width gives an
            // empty string.
            string empty = "";
            for (int z = 0; z < width; z++)
            {
                empty += "-";
            }
            return empty;
        }

        /// <summary>
        /// 字符串布局
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="width"></param>
        /// <param name="Align"></param>
        /// <returns></returns>
        private string ToBlank(string _str, int width, bool Align = false, bool iSmax = false)
        {
            // Pads _str with spaces up to width, counting each character as 2 columns, or 5 when
            // iSmax is set. For example, "ab" with width 10 gives 6 spaces, placed after the text
            // or, with Align, before it. When the text already uses the whole width, no padding is
            // added.
            if (iSmax)
            {
                width = width - (_str.Length * 5);
            }
            else
            {
                width = width - (_str.Length * 2);
            }
            string empty = "";
            for (int z = 0; z < width; z++)
            {
                empty += " ";
            }
            if (Align) return empty + _str;
            return _str + empty;
        }
        #endregion

        /// <summary>
        /// 获取单据数据
        /// </summary>
        /// <returns></returns>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData GetTextOrderData()
        {
            // Returns a sample order with card "101" and a flow number, whose items carry only a
            // name, a retail price, a quantity and a sale price.
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData()
            {
                BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                CardNo = "101",
                EndBillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                FlowNo = "MB8880652215322100001",
            };
            List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData> _list = new List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData>();
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData _SaleItemData = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData();
            _SaleItemData.ItemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData()
            {
                ItemName = "回锅肉",
                PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData()
                {
                    RetailPrice = 35.50M,
                }
            };
            _SaleItemData.SaleQuantity = 1;
            _SaleItemData.SalePrice = 35.50M;

            _list.Add(_SaleItemData);

            _SaleItemData.ItemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData()
            {
                ItemName = "麻辣香锅",
                PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData()
                {
                    RetailPrice = 32.00M,
                }
            };
            _SaleItemData.SaleQuantity = 1;
            _SaleItemData.SalePrice = 35.50M;

            _list.Add(_SaleItemData);

            _SaleItemData.ItemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData()
            {
                ItemName = "剁椒炒鱼头",
                PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData()
                {
                    RetailPrice = 1.50M,
                }
            };
            _SaleItemData.SaleQuantity = 1;
            _SaleItemData.SalePrice = 35.50M;

            _list.Add(_SaleItemData);
            saleOrderData.ItemList = _list;
            return saleOrderData;
        }
    }
}
