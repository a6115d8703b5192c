using EVMETOR.Renbenor.ExControls;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// Designer half of the till's sale screen, written from the controls the code-behind names:
    /// header (plTop), sale list (tblSale), common keys (tblComFunc), number pad or item pages
    /// (tblNum / tblClsAndItem), the weighing row (tblSaleRowWeight) and the bottom key bar (tblBottom).
    /// Sale keys carry their key id in Tag and run through picSaleFunc_Click, the common keys carry
    /// a caption of the other-function list and run through ListFunc_Click; the form's own events are hooked
    /// in InitEventLoad.
    /// </summary>
    public partial class FrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblMain = new TableLayoutPanelEx();
            this.plTop = new PanelEx();
            this.picLogo = new PictureBoxEx();
            this.picProductName = new PictureBoxEx();
            this.plMiddleLeft = new PanelEx();
            this.lbVipName = new Label();
            this.lbVipNameTips = new Label();
            this.lbPosTip = new Label();
            this.lbPosId = new Label();
            this.lbCashier = new Label();
            this.lbCashierTips = new Label();
            this.lbSaleManTips = new Label();
            this.lbSaleMan = new Label();
            this.tblMiddleRight = new TableLayoutPanelEx();
            this.plAmtLeft = new PanelEx();
            this.plAmtCenter = new PanelEx();
            this.lbTotalAmt = new Label();
            this.lbAmtTip = new Label();
            this.plSaleTitle = new PanelEx();
            this.GvSaleFlow = new DataGridView();
            this.plSaleDown = new PanelEx();
            this.tblBottom = new TableLayoutPanelEx();
            this.tblClsAndItem = new TableLayoutPanelEx();
            this.lbInput = new Label();
            this.btnSaleForWdd = new ButtonForPos();
            this.btnSaleForRet = new ButtonForPos();
            this.btnForItem = new ButtonForPos();
            this.btnSaleForVip = new ButtonForPos();
            this.btnSaleForTot = new ButtonForPos();
            this.btnSaleForOther = new ButtonForPos();
            this.btnSaleForExit = new ButtonForPos();
            this.btnSaleForLeft = new ButtonForPos();
            this.btnSaleForRight = new ButtonForPos();
            this.btnSaleForUp = new ButtonForPos();
            this.btnSaleForDown = new ButtonForPos();
            this.lbCursor = new Label();
            this.plItemPredict = new PanelEx();
            this.lblMsg = new LabelEx();
            this.plNotice = new PanelEx();
            this.btnSaleDown = new ButtonForPos();
            this.btnSaleUp = new ButtonForPos();
            this.panelEx2 = new PanelEx();
            this.lbLastSheet = new Label();
            this.lbLastSheetText = new Label();
            this.lbLastChgText = new Label();
            this.lbLastPreText = new Label();
            this.lbLastQtyText = new Label();
            this.lbLastAmtText = new Label();
            this.lbLastChg = new Label();
            this.lbLastQty = new Label();
            this.lbLastPre = new Label();
            this.lbLastAmt = new Label();
            this.plLastCenter = new PanelEx();
            this.plLastLeft = new PanelEx();
            this.plLastRight = new PanelEx();
            this.lbBranchNo = new Label();
            this.lbBalQnty = new Label();
            this.btnFuncItemPredict = new ButtonForPos();
            this.plOtherFuncEx = new PanelEx();
            this.plSalePosNum = new PanelEx();
            this.panelEx3 = new PanelEx();
            this.lbSaleTotalAmt = new Label();
            this.lbSaleTotalQty = new Label();
            this.plSalePosNum2 = new PanelEx();
            this.tlCenter = new TableLayoutPanelEx();
            this.btnNum7 = new ButtonForPos();
            this.btnNumDot = new ButtonForPos();
            this.btnNum00 = new ButtonForPos();
            this.btnNum0 = new ButtonForPos();
            this.btnNumEnter = new ButtonForPos();
            this.btnNum3 = new ButtonForPos();
            this.btnNum2 = new ButtonForPos();
            this.btnNum1 = new ButtonForPos();
            this.btnNumReset = new ButtonForPos();
            this.btnNum6 = new ButtonForPos();
            this.btnNum5 = new ButtonForPos();
            this.btnNum4 = new ButtonForPos();
            this.btnNumBack = new ButtonForPos();
            this.btnNum9 = new ButtonForPos();
            this.btnNum8 = new ButtonForPos();
            this.tableLayoutPanelEx1 = new TableLayoutPanelEx();
            this.lbLockNo = new LabelEx();
            this.lbSpecTitle = new LabelEx();
            this.label2 = new Label();
            this.tblNum = new TableLayoutPanelEx();
            this.tblSale = new TableLayoutPanelEx();
            this.plClsBig = new PanelEx();
            this.plBottom = new PanelEx();
            this.plClsSmall = new PanelEx();
            this.plButton = new PanelEx();
            this.plItem = new PanelEx();
            this.btnWddNum = new ButtonForPos();
            this.tblComFunc = new TableLayoutPanelEx();
            this.btnSaleForNum = new ButtonForPos();
            this.btnSaleForCan = new ButtonForPos();
            this.plComFunc = new PanelEx();
            this.lbMessage = new Label();
            this._bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.btnSaleForPrc = new ButtonForPos();
            this.btnSaleForDct = new ButtonForPos();
            this.btnQL = new ButtonForPos();
            this.btnQp = new ButtonForPos();
            this.btnAqp = new ButtonForPos();
            this.btnSaleForGdj = new ButtonForPos();
            this.btnSaleForGiv = new ButtonForPos();
            this.btnSaleForDou = new ButtonForPos();
            this.btnSaleForJy = new ButtonForPos();
            this.btnForDZ = new ButtonForPos();
            this.btnForWeight = new ButtonForPos();
            this.btnForZjm = new ButtonForPos();
            this.btnForHelp = new ButtonForPos();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.labelAmt = new Label();
            this.lbAmt = new Label();
            this.lbMTime = new Label();
            this.lbNet = new Label();
            this.lbOdd = new Label();
            this.label1Odd = new Label();
            this.lbSaleAmt = new Label();
            this.lbTare = new Label();
            this.lbType = new Label();
            this.lblDown = new LabelEx();
            this.plWd = new Panel();
            this.plLw = new Panel();
            this.plPz = new Panel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panelEx1 = new PanelEx();
            this.picProduct = new PictureBoxEx();
            this.tblSaleRowWeight = new TableLayoutPanelEx();
            this.timerIsmart = new System.Windows.Forms.Timer(this.components);
            this.wddNumRefreshTimer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSaleFlow)).BeginInit();
            this.SuspendLayout();
            // tblMain
            this.tblMain.Name = "tblMain";
            this.tblMain.ColumnCount = 1;
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblMain.Controls.Add(this.plTop, 0, 0);
            this.tblMain.Controls.Add(this.tblBottom, 0, 2);
            this.tblMain.Controls.Add(this.tlCenter, 0, 1);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            // plTop
            this.plTop.Name = "plTop";
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.picProductName);
            this.plTop.Controls.Add(this.lbVipName);
            this.plTop.Controls.Add(this.lbVipNameTips);
            this.plTop.Controls.Add(this.lbPosTip);
            this.plTop.Controls.Add(this.lbPosId);
            this.plTop.Controls.Add(this.lbCashier);
            this.plTop.Controls.Add(this.lbCashierTips);
            this.plTop.Controls.Add(this.lbSaleManTips);
            this.plTop.Controls.Add(this.lbSaleMan);
            this.plTop.Controls.Add(this.lbBranchNo);
            this.plTop.Controls.Add(this.lbLockNo);
            this.plTop.Controls.Add(this.lbSpecTitle);
            this.plTop.Controls.Add(this.label2);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Fill;
            // picLogo
            this.picLogo.Name = "picLogo";
            // picProductName
            this.picProductName.Name = "picProductName";
            // plMiddleLeft
            this.plMiddleLeft.Name = "plMiddleLeft";
            this.plMiddleLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbVipName
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.AutoSize = true;
            // lbVipNameTips
            this.lbVipNameTips.Name = "lbVipNameTips";
            this.lbVipNameTips.Text = "会员:";
            this.lbVipNameTips.AutoSize = true;
            // lbPosTip
            this.lbPosTip.Name = "lbPosTip";
            this.lbPosTip.Text = "款台:";
            this.lbPosTip.AutoSize = true;
            // lbPosId
            this.lbPosId.Name = "lbPosId";
            this.lbPosId.AutoSize = true;
            // lbCashier
            this.lbCashier.Name = "lbCashier";
            this.lbCashier.AutoSize = true;
            // lbCashierTips
            this.lbCashierTips.Name = "lbCashierTips";
            this.lbCashierTips.Text = "收银员:";
            this.lbCashierTips.AutoSize = true;
            // lbSaleManTips
            this.lbSaleManTips.Name = "lbSaleManTips";
            this.lbSaleManTips.Text = "营业员:";
            this.lbSaleManTips.AutoSize = true;
            // lbSaleMan
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.AutoSize = true;
            // tblMiddleRight
            this.tblMiddleRight.Name = "tblMiddleRight";
            this.tblMiddleRight.ColumnCount = 1;
            this.tblMiddleRight.RowCount = 2;
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblMiddleRight.Controls.Add(this.plAmtLeft, 0, 0);
            this.tblMiddleRight.Controls.Add(this.panelEx2, 0, 1);
            this.tblMiddleRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblMiddleRight.Height = 110;
            // plAmtLeft
            this.plAmtLeft.Name = "plAmtLeft";
            this.plAmtLeft.Controls.Add(this.lbTotalAmt);
            this.plAmtLeft.Controls.Add(this.lbAmtTip);
            this.plAmtLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            // plAmtCenter
            this.plAmtCenter.Name = "plAmtCenter";
            this.plAmtCenter.Controls.Add(this.plSalePosNum);
            this.plAmtCenter.Controls.Add(this.panelEx3);
            this.plAmtCenter.Controls.Add(this.plSalePosNum2);
            this.plAmtCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbTotalAmt
            this.lbTotalAmt.Name = "lbTotalAmt";
            this.lbTotalAmt.Text = "0.00";
            this.lbTotalAmt.AutoSize = true;
            // lbAmtTip
            this.lbAmtTip.Name = "lbAmtTip";
            this.lbAmtTip.Text = "应收";
            this.lbAmtTip.AutoSize = true;
            // plSaleTitle
            this.plSaleTitle.Name = "plSaleTitle";
            this.plSaleDown.Controls.Add(this.lbInput);
            this.plSaleDown.Controls.Add(this.lbMessage);
            this.plSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            // GvSaleFlow
            this.GvSaleFlow.Name = "GvSaleFlow";
            this.GvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            // plSaleDown
            this.plSaleDown.Name = "plSaleDown";
            this.plSaleDown.Controls.Add(this.tblMiddleRight);
            this.plSaleDown.Dock = System.Windows.Forms.DockStyle.Fill;
            // tblBottom
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.ColumnCount = 10;
            this.tblBottom.RowCount = 1;
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            // tblClsAndItem
            this.tblClsAndItem.Name = "tblClsAndItem";
            this.tblClsAndItem.ColumnCount = 1;
            this.tblClsAndItem.RowCount = 6;
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblClsAndItem.Controls.Add(this.plItemPredict, 0, 0);
            this.tblClsAndItem.Controls.Add(this.plClsBig, 0, 1);
            this.tblClsAndItem.Controls.Add(this.plItem, 0, 2);
            this.tblClsAndItem.Controls.Add(this.plClsSmall, 0, 3);
            this.tblClsAndItem.Controls.Add(this.plButton, 0, 4);
            this.tblClsAndItem.Controls.Add(this.plBottom, 0, 5);
            this.tblClsAndItem.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbInput
            this.lbInput.Name = "lbInput";
            this.lbInput.Controls.Add(this.lbCursor);
            // btnSaleForWdd
            this.btnSaleForWdd.Name = "btnSaleForWdd";
            this.btnSaleForWdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForWdd.MyText = "订单";
            this.btnSaleForWdd.Tag = "wdd";
            this.btnSaleForWdd.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForRet
            this.btnSaleForRet.Name = "btnSaleForRet";
            this.btnSaleForRet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForRet.MyText = "退货";
            this.btnSaleForRet.Tag = "ret";
            this.btnSaleForRet.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnForItem
            this.btnForItem.Name = "btnForItem";
            this.btnForItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForItem.MyText = "商品";
            this.btnForItem.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForVip
            this.btnSaleForVip.Name = "btnSaleForVip";
            this.btnSaleForVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForVip.MyText = "会员";
            this.btnSaleForVip.Tag = "vip";
            this.btnSaleForVip.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForTot
            this.btnSaleForTot.Name = "btnSaleForTot";
            this.btnSaleForTot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForTot.MyText = "结算";
            this.btnSaleForTot.Tag = "tot";
            this.btnSaleForTot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForOther
            this.btnSaleForOther.Name = "btnSaleForOther";
            this.btnSaleForOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForOther.MyText = "其他";
            this.btnSaleForOther.Tag = "other";
            this.btnSaleForOther.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForExit
            this.btnSaleForExit.Name = "btnSaleForExit";
            this.btnSaleForExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForExit.MyText = "退出";
            this.btnSaleForExit.Tag = "exit";
            this.btnSaleForExit.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForLeft
            this.btnSaleForLeft.Name = "btnSaleForLeft";
            this.btnSaleForLeft.MyText = "<";
            this.btnSaleForLeft.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForRight
            this.btnSaleForRight.Name = "btnSaleForRight";
            this.btnSaleForRight.MyText = ">";
            this.btnSaleForRight.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForUp
            this.btnSaleForUp.Name = "btnSaleForUp";
            this.btnSaleForUp.MyText = "上页";
            this.btnSaleForUp.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForDown
            this.btnSaleForDown.Name = "btnSaleForDown";
            this.btnSaleForDown.MyText = "下页";
            this.btnSaleForDown.Click += new System.EventHandler(this.picSaleFunc_Click);
            // lbCursor
            this.lbCursor.Name = "lbCursor";
            this.lbCursor.AutoSize = true;
            // plItemPredict
            this.plItemPredict.Name = "plItemPredict";
            this.plItemPredict.Dock = System.Windows.Forms.DockStyle.Fill;
            // lblMsg
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.AutoSize = true;
            // plNotice
            this.plNotice.Name = "plNotice";
            // btnSaleDown
            this.btnSaleDown.Name = "btnSaleDown";
            this.btnSaleDown.MyText = "下";
            this.btnSaleDown.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleUp
            this.btnSaleUp.Name = "btnSaleUp";
            this.btnSaleUp.MyText = "上";
            this.btnSaleUp.Click += new System.EventHandler(this.picSaleFunc_Click);
            // panelEx2
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Controls.Add(this.plLastRight);
            this.panelEx2.Controls.Add(this.plLastCenter);
            this.panelEx2.Controls.Add(this.plLastLeft);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbLastSheet
            this.lbLastSheet.Name = "lbLastSheet";
            this.lbLastSheet.Text = "上单号";
            this.lbLastSheet.AutoSize = true;
            // lbLastSheetText
            this.lbLastSheetText.Name = "lbLastSheetText";
            this.lbLastSheetText.AutoSize = true;
            // lbLastChgText
            this.lbLastChgText.Name = "lbLastChgText";
            this.lbLastChgText.AutoSize = true;
            // lbLastPreText
            this.lbLastPreText.Name = "lbLastPreText";
            this.lbLastPreText.AutoSize = true;
            // lbLastQtyText
            this.lbLastQtyText.Name = "lbLastQtyText";
            this.lbLastQtyText.AutoSize = true;
            // lbLastAmtText
            this.lbLastAmtText.Name = "lbLastAmtText";
            this.lbLastAmtText.AutoSize = true;
            // lbLastChg
            this.lbLastChg.Name = "lbLastChg";
            this.lbLastChg.Text = "上单找零";
            this.lbLastChg.AutoSize = true;
            // lbLastQty
            this.lbLastQty.Name = "lbLastQty";
            this.lbLastQty.Text = "上单数量";
            this.lbLastQty.AutoSize = true;
            // lbLastPre
            this.lbLastPre.Name = "lbLastPre";
            this.lbLastPre.Text = "上单优惠";
            this.lbLastPre.AutoSize = true;
            // lbLastAmt
            this.lbLastAmt.Name = "lbLastAmt";
            this.lbLastAmt.Text = "上单金额";
            this.lbLastAmt.AutoSize = true;
            // plLastCenter
            this.plLastCenter.Name = "plLastCenter";
            this.plLastCenter.Controls.Add(this.lbLastQtyText);
            this.plLastCenter.Controls.Add(this.lbLastAmtText);
            this.plLastCenter.Controls.Add(this.lbLastQty);
            this.plLastCenter.Controls.Add(this.lbLastAmt);
            this.plLastCenter.Dock = System.Windows.Forms.DockStyle.Top;
            this.plLastCenter.Height = 18;
            // plLastLeft
            this.plLastLeft.Name = "plLastLeft";
            this.plLastLeft.Controls.Add(this.lbLastSheet);
            this.plLastLeft.Controls.Add(this.lbLastSheetText);
            this.plLastLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.plLastLeft.Height = 18;
            // plLastRight
            this.plLastRight.Name = "plLastRight";
            this.plLastRight.Controls.Add(this.lbLastChgText);
            this.plLastRight.Controls.Add(this.lbLastPreText);
            this.plLastRight.Controls.Add(this.lbLastChg);
            this.plLastRight.Controls.Add(this.lbLastPre);
            this.plLastRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.plLastRight.Height = 18;
            // lbBranchNo
            this.lbBranchNo.Name = "lbBranchNo";
            this.lbBranchNo.AutoSize = true;
            // lbBalQnty
            this.lbBalQnty.Name = "lbBalQnty";
            this.lbBalQnty.AutoSize = true;
            // btnFuncItemPredict
            this.btnFuncItemPredict.Name = "btnFuncItemPredict";
            this.btnFuncItemPredict.MyText = "键盘";
            this.btnFuncItemPredict.Click += new System.EventHandler(this.picSaleFunc_Click);
            // plOtherFuncEx
            this.plOtherFuncEx.Name = "plOtherFuncEx";
            // plSalePosNum
            this.plSalePosNum.Name = "plSalePosNum";
            this.plSaleDown.Controls.Add(this.lbSaleTotalQty);
            this.plSalePosNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.plSalePosNum.Width = 120;
            // panelEx3
            this.panelEx3.Name = "panelEx3";
            // lbSaleTotalAmt
            this.lbSaleTotalAmt.Name = "lbSaleTotalAmt";
            this.lbSaleTotalAmt.Text = "0.00";
            this.lbSaleTotalAmt.AutoSize = true;
            // lbSaleTotalQty
            this.lbSaleTotalQty.Name = "lbSaleTotalQty";
            this.lbSaleTotalQty.Text = "0";
            this.lbSaleTotalQty.AutoSize = true;
            // plSalePosNum2
            this.plSalePosNum2.Name = "plSalePosNum2";
            this.plSaleDown.Controls.Add(this.lbSaleTotalAmt);
            this.plSalePosNum2.Dock = System.Windows.Forms.DockStyle.Left;
            this.plSalePosNum2.Width = 120;
            // tlCenter
            this.tlCenter.Name = "tlCenter";
            this.tlCenter.ColumnCount = 3;
            this.tlCenter.RowCount = 1;
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 365F));
            this.tlCenter.Controls.Add(this.tblSale, 0, 0);
            this.tlCenter.Controls.Add(this.tableLayoutPanelEx1, 2, 0);
            this.tlCenter.Controls.Add(this.plComFunc, 1, 0);
            this.tlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnNum7
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum7.MyText = "7";
            this.btnNum7.Tag = "7";
            this.btnNum7.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNumDot
            this.btnNumDot.Name = "btnNumDot";
            this.btnNumDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumDot.MyText = ".";
            this.btnNumDot.Tag = "dot";
            this.btnNumDot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum00
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum00.MyText = "00";
            this.btnNum00.Tag = "00";
            this.btnNum00.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum0
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum0.MyText = "0";
            this.btnNum0.Tag = "0";
            this.btnNum0.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNumEnter
            this.btnNumEnter.Name = "btnNumEnter";
            this.btnNumEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumEnter.MyText = "确认";
            this.btnNumEnter.Tag = "enter";
            this.btnNumEnter.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum3
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum3.MyText = "3";
            this.btnNum3.Tag = "3";
            this.btnNum3.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum2
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum2.MyText = "2";
            this.btnNum2.Tag = "2";
            this.btnNum2.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum1
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum1.MyText = "1";
            this.btnNum1.Tag = "1";
            this.btnNum1.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNumReset
            this.btnNumReset.Name = "btnNumReset";
            this.btnNumReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumReset.MyText = "清除";
            this.btnNumReset.Tag = "reset";
            this.btnNumReset.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum6
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum6.MyText = "6";
            this.btnNum6.Tag = "6";
            this.btnNum6.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum5
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum5.MyText = "5";
            this.btnNum5.Tag = "5";
            this.btnNum5.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum4
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum4.MyText = "4";
            this.btnNum4.Tag = "4";
            this.btnNum4.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNumBack
            this.btnNumBack.Name = "btnNumBack";
            this.btnNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumBack.MyText = "退格";
            this.btnNumBack.Tag = "backspace";
            this.btnNumBack.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum9
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum9.MyText = "9";
            this.btnNum9.Tag = "9";
            this.btnNum9.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnNum8
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum8.MyText = "8";
            this.btnNum8.Tag = "8";
            this.btnNum8.Click += new System.EventHandler(this.picSaleFunc_Click);
            // tableLayoutPanelEx1
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.ColumnCount = 1;
            this.tableLayoutPanelEx1.RowCount = 2;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelEx1.Controls.Add(this.tblClsAndItem, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.tblNum, 0, 1);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbLockNo
            this.lbLockNo.Name = "lbLockNo";
            this.lbLockNo.AutoSize = true;
            // lbSpecTitle
            this.lbSpecTitle.Name = "lbSpecTitle";
            this.lbSpecTitle.AutoSize = true;
            // label2
            this.label2.Name = "label2";
            this.label2.Text = "牌号";
            this.label2.AutoSize = true;
            // tblNum
            this.tblNum.Name = "tblNum";
            this.tblNum.ColumnCount = 4;
            this.tblNum.RowCount = 4;
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.Controls.Add(this.btnNum7, 0, 0);
            this.tblNum.Controls.Add(this.btnNumDot, 2, 3);
            this.tblNum.Controls.Add(this.btnNum00, 1, 3);
            this.tblNum.Controls.Add(this.btnNum0, 0, 3);
            this.tblNum.Controls.Add(this.btnNumEnter, 3, 2);
            this.tblNum.Controls.Add(this.btnNum3, 2, 2);
            this.tblNum.Controls.Add(this.btnNum2, 1, 2);
            this.tblNum.Controls.Add(this.btnNum1, 0, 2);
            this.tblNum.Controls.Add(this.btnNumReset, 3, 1);
            this.tblNum.Controls.Add(this.btnNum6, 2, 1);
            this.tblNum.Controls.Add(this.btnNum5, 1, 1);
            this.tblNum.Controls.Add(this.btnNum4, 0, 1);
            this.tblNum.Controls.Add(this.btnNumBack, 3, 0);
            this.tblNum.Controls.Add(this.btnNum9, 2, 0);
            this.tblNum.Controls.Add(this.btnNum8, 1, 0);
            this.tblNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblNum.Height = 365;
            // tblSale
            this.tblSale.Name = "tblSale";
            this.tblSale.ColumnCount = 1;
            this.tblSale.RowCount = 5;
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tblSale.Controls.Add(this.plMiddleLeft, 0, 0);
            this.tblSale.Controls.Add(this.plSaleTitle, 0, 1);
            this.tblSale.Controls.Add(this.GvSaleFlow, 0, 2);
            this.tblSale.Controls.Add(this.plSaleDown, 0, 4);
            this.tblSale.Dock = System.Windows.Forms.DockStyle.Fill;
            // plClsBig
            this.plClsBig.Name = "plClsBig";
            this.plClsBig.Dock = System.Windows.Forms.DockStyle.Fill;
            // plBottom
            this.plBottom.Name = "plBottom";
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            // plClsSmall
            this.plClsSmall.Name = "plClsSmall";
            this.plClsSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            // plButton
            this.plButton.Name = "plButton";
            this.plButton.Controls.Add(this.btnSaleForLeft);
            this.plButton.Controls.Add(this.btnSaleForRight);
            this.plButton.Controls.Add(this.btnSaleForUp);
            this.plButton.Controls.Add(this.btnSaleForDown);
            this.plButton.Controls.Add(this.btnSaleDown);
            this.plButton.Controls.Add(this.btnSaleUp);
            this.plButton.Controls.Add(this.btnFuncItemPredict);
            this.plButton.Dock = System.Windows.Forms.DockStyle.Fill;
            // plItem
            this.plItem.Name = "plItem";
            this.plItem.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnWddNum
            this.btnWddNum.Name = "btnWddNum";
            this.btnWddNum.MyText = "0";
            // tblComFunc
            this.tblComFunc.Name = "tblComFunc";
            this.tblComFunc.ColumnCount = 1;
            this.tblComFunc.RowCount = 14;
            this.tblComFunc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.1F));
            this.tblComFunc.Controls.Add(this.btnSaleForNum, 0, 4);
            this.tblComFunc.Controls.Add(this.btnSaleForCan, 0, 6);
            this.tblComFunc.Controls.Add(this.btnSaleForPrc, 0, 12);
            this.tblComFunc.Controls.Add(this.btnSaleForDct, 0, 13);
            this.tblComFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnSaleForNum
            this.btnSaleForNum.Name = "btnSaleForNum";
            this.btnSaleForNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForNum.MyText = "数量";
            this.btnSaleForNum.Tag = "num";
            this.btnSaleForNum.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForCan
            this.btnSaleForCan.Name = "btnSaleForCan";
            this.btnSaleForCan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForCan.MyText = "删除";
            this.btnSaleForCan.Tag = "can";
            this.btnSaleForCan.Click += new System.EventHandler(this.picSaleFunc_Click);
            // plComFunc
            this.plComFunc.Name = "plComFunc";
            this.plComFunc.Controls.Add(this.tblComFunc);
            this.plComFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbMessage
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(3, 72);
            // btnSaleForPrc
            this.btnSaleForPrc.Name = "btnSaleForPrc";
            this.btnSaleForPrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForPrc.MyText = "单价";
            this.btnSaleForPrc.Tag = "prc";
            this.btnSaleForPrc.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForDct
            this.btnSaleForDct.Name = "btnSaleForDct";
            this.btnSaleForDct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForDct.MyText = "折扣";
            this.btnSaleForDct.Tag = "dct";
            this.btnSaleForDct.Click += new System.EventHandler(this.picSaleFunc_Click);
            // lbInput
            this.lbInput.Location = new System.Drawing.Point(3, 20);
            this.lbInput.Size = new System.Drawing.Size(300, 50);
            this.lbInput.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lbCursor.Size = new System.Drawing.Size(2, 30);
            this.lbCursor.AutoSize = false;
            this.lbCursor.BackColor = System.Drawing.Color.Black;
            this.lbBalQnty.Location = new System.Drawing.Point(420, 30);
            this.lbTotalAmt.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold);
            this.lbTotalAmt.Location = new System.Drawing.Point(28, 0);
            this.lbLastSheetText.Location = new System.Drawing.Point(55, 0);
            this.lbLastChgText.Location = new System.Drawing.Point(55, 0);
            this.lbLastPreText.Location = new System.Drawing.Point(150, 0);
            this.lbLastQtyText.Location = new System.Drawing.Point(55, 0);
            this.lbLastAmtText.Location = new System.Drawing.Point(150, 0);
            this.lbLastPre.Location = new System.Drawing.Point(105, 0);
            this.lbLastAmt.Location = new System.Drawing.Point(105, 0);
            this.lbPosTip.Location = new System.Drawing.Point(200, 50);
            this.lbPosId.Location = new System.Drawing.Point(250, 50);
            this.lbCashierTips.Location = new System.Drawing.Point(320, 50);
            this.lbCashier.Location = new System.Drawing.Point(380, 50);
            this.lbSaleManTips.Location = new System.Drawing.Point(460, 50);
            this.lbSaleMan.Location = new System.Drawing.Point(520, 50);
            this.lbVipNameTips.Location = new System.Drawing.Point(580, 50);
            this.lbVipName.Location = new System.Drawing.Point(630, 50);
            this.lbBranchNo.Location = new System.Drawing.Point(200, 20);
            this.lbLockNo.Location = new System.Drawing.Point(400, 18);
            this.label2.Location = new System.Drawing.Point(850, 50);
            this.label2.Visible = false;
            this.picLogo.Size = new System.Drawing.Size(150, 70);
            this.picProductName.Location = new System.Drawing.Point(900, 5);
            this.btnWddNum.Size = new System.Drawing.Size(40, 20);
            this.plOtherFuncEx.Visible = false;
            this.tblNum.Visible = false;
            this.plSaleTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.plSaleTitle_Paint);
            // GvSaleFlow: rows are drawn by GvSaleFlow_RowPostPaint from _bindingSaleFlow
            this.GvSaleFlow.AllowUserToAddRows = false;
            this.GvSaleFlow.AllowUserToDeleteRows = false;
            this.GvSaleFlow.ReadOnly = true;
            this.GvSaleFlow.RowHeadersVisible = false;
            this.GvSaleFlow.ColumnHeadersVisible = false;
            this.GvSaleFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlow.DataSource = this._bindingSaleFlow;
            this.GvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // Mono adds the bound rows without RowsAdded: they take _rowSize when the current row moves
            this.GvSaleFlow.RowStateChanged += (s, e) => this.GvSaleFlow_RowsAdded(s, null);
            // timer1: the clock and the input cursor
            this.tblBottom.Controls.Add(this.btnQL, 0, 0);
            this.tblBottom.Controls.Add(this.btnQp, 1, 0);
            this.tblBottom.Controls.Add(this.btnAqp, 2, 0);
            this.tblBottom.Controls.Add(this.btnSaleForWdd, 3, 0);
            this.tblBottom.Controls.Add(this.btnSaleForRet, 4, 0);
            this.tblBottom.Controls.Add(this.btnSaleForGdj, 5, 0);
            this.tblBottom.Controls.Add(this.btnSaleForVip, 6, 0);
            this.tblBottom.Controls.Add(this.btnSaleForTot, 7, 0);
            this.tblBottom.Controls.Add(this.btnSaleForOther, 8, 0);
            this.tblBottom.Controls.Add(this.btnSaleForExit, 9, 0);
            // btnQL
            this.btnQL.Name = "btnQL";
            this.btnQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQL.MyText = "清零";
            this.btnQL.Click += new System.EventHandler(this.btnQL_Click);
            // btnQp
            this.btnQp.Name = "btnQp";
            this.btnQp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQp.MyText = "清皮";
            this.btnQp.Click += new System.EventHandler(this.btnQp_Click);
            // btnAqp
            this.btnAqp.Name = "btnAqp";
            this.btnAqp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAqp.MyText = "安全取皮";
            this.btnAqp.Click += new System.EventHandler(this.btnAqp_Click);
            // btnSaleForGdj
            this.btnSaleForGdj.Name = "btnSaleForGdj";
            this.btnSaleForGdj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForGdj.MyText = "挂单";
            this.btnSaleForGdj.Tag = "挂单";
            this.btnSaleForGdj.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForGiv
            this.btnSaleForGiv.Name = "btnSaleForGiv";
            this.btnSaleForGiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForGiv.MyText = "赠送";
            this.btnSaleForGiv.Tag = "giv";
            this.btnSaleForGiv.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForDou
            this.btnSaleForDou.Name = "btnSaleForDou";
            this.btnSaleForDou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForDou.MyText = "重复";
            this.btnSaleForDou.Tag = "dou";
            this.btnSaleForDou.Click += new System.EventHandler(this.picSaleFunc_Click);
            // btnSaleForJy
            this.btnSaleForJy.Name = "btnSaleForJy";
            this.btnSaleForJy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForJy.MyText = "非交易";
            this.btnSaleForJy.Tag = "非交易";
            this.btnSaleForJy.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForDZ
            this.btnForDZ.Name = "btnForDZ";
            this.btnForDZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForDZ.MyText = "收银对账";
            this.btnForDZ.Tag = "收银对账";
            this.btnForDZ.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForWeight
            this.btnForWeight.Name = "btnForWeight";
            this.btnForWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForWeight.MyText = "电子秤";
            this.btnForWeight.Tag = "电子秤";
            this.btnForWeight.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForZjm
            this.btnForZjm.Name = "btnForZjm";
            this.btnForZjm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForZjm.MyText = "助记码";
            this.btnForZjm.Tag = "助记码";
            this.btnForZjm.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForHelp
            this.btnForHelp.Name = "btnForHelp";
            this.btnForHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForHelp.MyText = "帮助";
            this.btnForHelp.Tag = "帮助";
            this.btnForHelp.Click += new System.EventHandler(this.ListFunc_Click);
            this.btnForItem.Click -= new System.EventHandler(this.picSaleFunc_Click);
            this.btnForItem.Tag = "itemchange";
            this.btnForItem.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.tblComFunc.Controls.Add(this.btnForDZ, 0, 0);
            this.tblComFunc.Controls.Add(this.btnForWeight, 0, 1);
            this.tblComFunc.Controls.Add(this.btnForZjm, 0, 2);
            this.tblComFunc.Controls.Add(this.btnForHelp, 0, 3);
            this.tblComFunc.Controls.Add(this.btnSaleForJy, 0, 5);
            this.tblComFunc.Controls.Add(this.btnForItem, 0, 7);
            this.tblComFunc.Controls.Add(this.btnSaleForGiv, 0, 8);
            this.tblComFunc.Controls.Add(this.btnSaleForDou, 0, 9);
            // tblSaleRowWeight
            this.tblSaleRowWeight.Name = "tblSaleRowWeight";
            this.tblSaleRowWeight.ColumnCount = 4;
            this.tblSaleRowWeight.RowCount = 1;
            this.tblSaleRowWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSaleRowWeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblSaleRowWeight.Controls.Add(this.plPz, 0, 0);
            this.plPz.Name = "plPz";
            this.plPz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Text = "皮重";
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbTare.Text = "0";
            this.lbTare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTare.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plPz.Controls.Add(this.lbTare);
            this.plPz.Controls.Add(this.label5);
            this.tblSaleRowWeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblSaleRowWeight.Controls.Add(this.plWd, 1, 0);
            this.plWd.Name = "plWd";
            this.plWd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Text = "净重";
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbNet.Text = "0";
            this.lbNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plWd.Controls.Add(this.lbNet);
            this.plWd.Controls.Add(this.label3);
            this.tblSaleRowWeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblSaleRowWeight.Controls.Add(this.plLw, 2, 0);
            this.plLw.Name = "plLw";
            this.plLw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Text = "单价";
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSaleAmt.Text = "0";
            this.lbSaleAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSaleAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plLw.Controls.Add(this.lbSaleAmt);
            this.plLw.Controls.Add(this.label6);
            this.tblSaleRowWeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblSaleRowWeight.Controls.Add(this.panel1, 3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAmt.Text = "金额";
            this.labelAmt.AutoSize = true;
            this.labelAmt.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbAmt.Text = "0";
            this.lbAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.panel1.Controls.Add(this.lbAmt);
            this.panel1.Controls.Add(this.labelAmt);
            this.plPz.Paint += new System.Windows.Forms.PaintEventHandler(this.plPz_Paint);
            this.plWd.Paint += new System.Windows.Forms.PaintEventHandler(this.plWd_Paint);
            this.plLw.Paint += new System.Windows.Forms.PaintEventHandler(this.plLw_Paint);
            this.tblSale.RowStyles[3].Height = 60F;
            this.tblSale.Controls.Add(this.tblSaleRowWeight, 0, 3);
            // the change of the last sale, the till type and the product picture
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Width = 160;
            this.label1Odd.Text = "找零";
            this.label1Odd.AutoSize = true;
            this.label1Odd.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbOdd.Text = "0.00";
            this.lbOdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Controls.Add(this.lbOdd);
            this.panel2.Controls.Add(this.label1Odd);
            this.plMiddleLeft.Controls.Add(this.panel2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Width = 120;
            this.picProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Controls.Add(this.picProduct);
            this.plMiddleLeft.Controls.Add(this.panelEx1);
            this.lbType.AutoSize = true;
            this.lbMTime.AutoSize = true;
            this.lbMTime.Location = new System.Drawing.Point(700, 50);
            this.lbType.Location = new System.Drawing.Point(200, 18);
            this.plTop.Controls.Add(this.lbType);
            this.plTop.Controls.Add(this.lbMTime);
            this.label4.AutoSize = true;
            this.label7.AutoSize = true;
            this.plSaleTitle.Controls.Add(this.label4);
            this.plSaleTitle.Controls.Add(this.label7);
            this.lblDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plItem.Controls.Add(this.lblDown);
            // timerIsmart: the Toledo iSmart weight read; wddNumRefreshTimer: the WeChat order count
            this.timerIsmart.Interval = 200;
            this.timerIsmart.Tick += new System.EventHandler(this.timerIsmart_Tick);
            this.wddNumRefreshTimer.Interval = 60000D;
            this.wddNumRefreshTimer.SynchronizingObject = this;
            // FrmMain
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.tblMain);
            this.Controls.Add(this.btnWddNum);
            this.Controls.Add(this.plOtherFuncEx);
            this.btnWddNum.BringToFront();
            this.plOtherFuncEx.BringToFront();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSaleFlow)).EndInit();
            this.ResumeLayout(true);
        }
    }
}
