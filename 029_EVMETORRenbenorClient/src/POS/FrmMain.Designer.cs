using EVMETOR.Renbenor.ExControls;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// Designer half of the till's sale screen, written from the controls the code-behind names:
    /// header (plTop), sale list (tblSale), common keys (tblComFunc), number pad or item pages
    /// (tblNum / tblClsAndItem) and the bottom key bar (tblBottom). Function buttons carry their
    /// t_rm_function id in Tag and run through ListFunc_Click; the form's own events are hooked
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
            this.lbTime = new Label();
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
            this.btnSaleForExp = new ButtonForPos();
            this.btnSaleForRet = new ButtonForPos();
            this.btnSaleForRecharge = new ButtonForPos();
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
            this.plAmtRight = new PanelEx();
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
            this.btnSaleForWgt = new ButtonForPos();
            this.lblPreferAmt = new LabelEx();
            this.label1 = new Label();
            this.lblWeight = new LabelEx();
            this.lblMoney = new LabelEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new Label();
            this.lblRankingNo = new Label();
            this.tblNum = new TableLayoutPanelEx();
            this.tblSale = new TableLayoutPanelEx();
            this.plClsBig = new PanelEx();
            this.plBottom = new PanelEx();
            this.plClsSmall = new PanelEx();
            this.plButton = new PanelEx();
            this.plItem = new PanelEx();
            this.btnWddNum = new ButtonForPos();
            this.tblComFunc = new TableLayoutPanelEx();
            this.btnOrderInfo = new ButtonForPos();
            this.btnPrtInfo = new ButtonForPos();
            this.btnVipInfo = new ButtonForPos();
            this.btnSaleForNum = new ButtonForPos();
            this.btnForMake = new ButtonForPos();
            this.btnSaleForCan = new ButtonForPos();
            this.btnForAccount = new ButtonForPos();
            this.btnSaleForZjm = new ButtonForPos();
            this.btnSaleForCashbox = new ButtonForPos();
            this.plComFunc = new PanelEx();
            this.lbMessage = new Label();
            this.plMsg = new Panel();
            this.lblMemo = new LabelEx();
            this.lblRemainNum = new LabelEx();
            this.lblVipBirthday = new LabelEx();
            this.lblActDate = new LabelEx();
            this.lblMobile = new LabelEx();
            this.lblCardType = new LabelEx();
            this.lblCardName = new LabelEx();
            this.lblCardNo = new LabelEx();
            this._bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.btnSaleForOrder = new ButtonForPos();
            this.btnForTrade = new ButtonForPos();
            this.btnSaleForPrc = new ButtonForPos();
            this.btnSaleForDct = new ButtonForPos();
            this.lstMsg = new ListBox();
            this.lblNoTips = new LabelEx();
            this.lblInfoTips = new LabelEx();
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
            this.plTop.Controls.Add(this.lbTime);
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
            this.plTop.Controls.Add(this.lblRankingNo);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Fill;
            // picLogo
            this.picLogo.Name = "picLogo";
            // picProductName
            this.picProductName.Name = "picProductName";
            // plMiddleLeft
            this.plMiddleLeft.Name = "plMiddleLeft";
            this.plMiddleLeft.Controls.Add(this.plMsg);
            this.plMiddleLeft.Controls.Add(this.lblMemo);
            this.plMiddleLeft.Controls.Add(this.lblRemainNum);
            this.plMiddleLeft.Controls.Add(this.lblVipBirthday);
            this.plMiddleLeft.Controls.Add(this.lblActDate);
            this.plMiddleLeft.Controls.Add(this.lblMobile);
            this.plMiddleLeft.Controls.Add(this.lblCardType);
            this.plMiddleLeft.Controls.Add(this.lblCardName);
            this.plMiddleLeft.Controls.Add(this.lblCardNo);
            this.plMiddleLeft.Controls.Add(this.lblNoTips);
            this.plMiddleLeft.Controls.Add(this.lblInfoTips);
            this.plMiddleLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbTime
            this.lbTime.Name = "lbTime";
            this.lbTime.AutoSize = true;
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
            this.tblMiddleRight.ColumnCount = 3;
            this.tblMiddleRight.RowCount = 1;
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblMiddleRight.Controls.Add(this.plAmtLeft, 0, 0);
            this.tblMiddleRight.Controls.Add(this.plAmtCenter, 1, 0);
            this.tblMiddleRight.Controls.Add(this.plAmtRight, 2, 0);
            this.tblMiddleRight.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.plSaleDown.Controls.Add(this.lbBalQnty);
            this.plSaleDown.Controls.Add(this.lblPreferAmt);
            this.plSaleDown.Controls.Add(this.label1);
            this.plSaleDown.Controls.Add(this.lblWeight);
            this.plSaleDown.Controls.Add(this.lblMoney);
            this.plSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            // GvSaleFlow
            this.GvSaleFlow.Name = "GvSaleFlow";
            this.GvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            // plSaleDown
            this.plSaleDown.Name = "plSaleDown";
            this.plSaleDown.Controls.Add(this.tblMiddleRight);
            this.plSaleDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleDown.Padding = new System.Windows.Forms.Padding(0, 64, 0, 0);
            // tblBottom
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.ColumnCount = 9;
            this.tblBottom.RowCount = 1;
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            this.tblBottom.Controls.Add(this.btnSaleForWdd, 0, 0);
            this.tblBottom.Controls.Add(this.btnSaleForExp, 1, 0);
            this.tblBottom.Controls.Add(this.btnSaleForRet, 4, 0);
            this.tblBottom.Controls.Add(this.btnSaleForRecharge, 3, 0);
            this.tblBottom.Controls.Add(this.btnForItem, 2, 0);
            this.tblBottom.Controls.Add(this.btnSaleForVip, 5, 0);
            this.tblBottom.Controls.Add(this.btnSaleForTot, 6, 0);
            this.tblBottom.Controls.Add(this.btnSaleForOther, 7, 0);
            this.tblBottom.Controls.Add(this.btnSaleForExit, 8, 0);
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
            this.btnSaleForWdd.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForExp
            this.btnSaleForExp.Name = "btnSaleForExp";
            this.btnSaleForExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForExp.MyText = "外送";
            this.btnSaleForExp.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForRet
            this.btnSaleForRet.Name = "btnSaleForRet";
            this.btnSaleForRet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForRet.MyText = "退货";
            this.btnSaleForRet.Tag = "ret";
            this.btnSaleForRet.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForRecharge
            this.btnSaleForRecharge.Name = "btnSaleForRecharge";
            this.btnSaleForRecharge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForRecharge.MyText = "充值";
            this.btnSaleForRecharge.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForItem
            this.btnForItem.Name = "btnForItem";
            this.btnForItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForItem.MyText = "商品";
            this.btnForItem.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForVip
            this.btnSaleForVip.Name = "btnSaleForVip";
            this.btnSaleForVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForVip.MyText = "会员";
            this.btnSaleForVip.Tag = "vip";
            this.btnSaleForVip.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForTot
            this.btnSaleForTot.Name = "btnSaleForTot";
            this.btnSaleForTot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForTot.MyText = "结算";
            this.btnSaleForTot.Tag = "tot";
            this.btnSaleForTot.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForOther
            this.btnSaleForOther.Name = "btnSaleForOther";
            this.btnSaleForOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForOther.MyText = "其他";
            this.btnSaleForOther.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForExit
            this.btnSaleForExit.Name = "btnSaleForExit";
            this.btnSaleForExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForExit.MyText = "退出";
            this.btnSaleForExit.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForLeft
            this.btnSaleForLeft.Name = "btnSaleForLeft";
            this.btnSaleForLeft.MyText = "<";
            this.btnSaleForLeft.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForRight
            this.btnSaleForRight.Name = "btnSaleForRight";
            this.btnSaleForRight.MyText = ">";
            this.btnSaleForRight.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForUp
            this.btnSaleForUp.Name = "btnSaleForUp";
            this.btnSaleForUp.MyText = "上页";
            this.btnSaleForUp.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForDown
            this.btnSaleForDown.Name = "btnSaleForDown";
            this.btnSaleForDown.MyText = "下页";
            this.btnSaleForDown.Click += new System.EventHandler(this.ListFunc_Click);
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
            this.btnSaleDown.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleUp
            this.btnSaleUp.Name = "btnSaleUp";
            this.btnSaleUp.MyText = "上";
            this.btnSaleUp.Click += new System.EventHandler(this.ListFunc_Click);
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
            this.plLastCenter.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLastCenter.Width = 120;
            // plLastLeft
            this.plLastLeft.Name = "plLastLeft";
            this.plLastLeft.Controls.Add(this.lbLastSheet);
            this.plLastLeft.Controls.Add(this.lbLastSheetText);
            this.plLastLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLastLeft.Width = 120;
            // plLastRight
            this.plLastRight.Name = "plLastRight";
            this.plLastRight.Controls.Add(this.lbLastChgText);
            this.plLastRight.Controls.Add(this.lbLastPreText);
            this.plLastRight.Controls.Add(this.lbLastChg);
            this.plLastRight.Controls.Add(this.lbLastPre);
            this.plLastRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLastRight.Width = 120;
            // lbBranchNo
            this.lbBranchNo.Name = "lbBranchNo";
            this.lbBranchNo.AutoSize = true;
            // plAmtRight
            this.plAmtRight.Name = "plAmtRight";
            this.plAmtRight.Controls.Add(this.panelEx2);
            this.plAmtRight.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbBalQnty
            this.lbBalQnty.Name = "lbBalQnty";
            this.lbBalQnty.AutoSize = true;
            // btnFuncItemPredict
            this.btnFuncItemPredict.Name = "btnFuncItemPredict";
            this.btnFuncItemPredict.MyText = "键盘";
            this.btnFuncItemPredict.Click += new System.EventHandler(this.ListFunc_Click);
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
            this.tlCenter.Controls.Add(this.tableLayoutPanelEx1, 0, 0);
            this.tlCenter.Controls.Add(this.tblSale, 2, 0);
            this.tlCenter.Controls.Add(this.plComFunc, 1, 0);
            this.tlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnNum7
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum7.MyText = "7";
            // btnNumDot
            this.btnNumDot.Name = "btnNumDot";
            this.btnNumDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumDot.MyText = ".";
            // btnNum00
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum00.MyText = "00";
            // btnNum0
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum0.MyText = "0";
            // btnNumEnter
            this.btnNumEnter.Name = "btnNumEnter";
            this.btnNumEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumEnter.MyText = "确认";
            // btnNum3
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum3.MyText = "3";
            // btnNum2
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum2.MyText = "2";
            // btnNum1
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum1.MyText = "1";
            // btnNumReset
            this.btnNumReset.Name = "btnNumReset";
            this.btnNumReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumReset.MyText = "清除";
            // btnNum6
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum6.MyText = "6";
            // btnNum5
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum5.MyText = "5";
            // btnNum4
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum4.MyText = "4";
            // btnNumBack
            this.btnNumBack.Name = "btnNumBack";
            this.btnNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumBack.MyText = "退格";
            // btnNum9
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum9.MyText = "9";
            // btnNum8
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum8.MyText = "8";
            // tableLayoutPanelEx1
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.ColumnCount = 1;
            this.tableLayoutPanelEx1.RowCount = 2;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelEx1.Controls.Add(this.tblClsAndItem, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.tblNum, 0, 1);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbLockNo
            this.lbLockNo.Name = "lbLockNo";
            this.lbLockNo.AutoSize = true;
            // lbSpecTitle
            this.lbSpecTitle.Name = "lbSpecTitle";
            this.lbSpecTitle.AutoSize = true;
            // btnSaleForWgt
            this.btnSaleForWgt.Name = "btnSaleForWgt";
            this.btnSaleForWgt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForWgt.MyText = "重量";
            this.btnSaleForWgt.Tag = "wgt";
            this.btnSaleForWgt.Click += new System.EventHandler(this.ListFunc_Click);
            // lblPreferAmt
            this.lblPreferAmt.Name = "lblPreferAmt";
            this.lblPreferAmt.AutoSize = true;
            // label1
            this.label1.Name = "label1";
            this.label1.Text = "重量";
            this.label1.AutoSize = true;
            // lblWeight
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.AutoSize = true;
            // lblMoney
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.AutoSize = true;
            // label2
            this.label2.Name = "label2";
            this.label2.Text = "牌号";
            this.label2.AutoSize = true;
            // lblRankingNo
            this.lblRankingNo.Name = "lblRankingNo";
            this.lblRankingNo.AutoSize = true;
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
            // tblSale
            this.tblSale.Name = "tblSale";
            this.tblSale.ColumnCount = 1;
            this.tblSale.RowCount = 4;
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblSale.Controls.Add(this.plMiddleLeft, 0, 3);
            this.tblSale.Controls.Add(this.plSaleTitle, 0, 0);
            this.tblSale.Controls.Add(this.GvSaleFlow, 0, 1);
            this.tblSale.Controls.Add(this.plSaleDown, 0, 2);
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
            this.tblComFunc.Controls.Add(this.btnSaleForWgt, 0, 0);
            this.tblComFunc.Controls.Add(this.btnOrderInfo, 0, 1);
            this.tblComFunc.Controls.Add(this.btnPrtInfo, 0, 2);
            this.tblComFunc.Controls.Add(this.btnVipInfo, 0, 3);
            this.tblComFunc.Controls.Add(this.btnSaleForNum, 0, 4);
            this.tblComFunc.Controls.Add(this.btnForMake, 0, 5);
            this.tblComFunc.Controls.Add(this.btnSaleForCan, 0, 6);
            this.tblComFunc.Controls.Add(this.btnForAccount, 0, 7);
            this.tblComFunc.Controls.Add(this.btnSaleForZjm, 0, 8);
            this.tblComFunc.Controls.Add(this.btnSaleForCashbox, 0, 9);
            this.tblComFunc.Controls.Add(this.btnSaleForOrder, 0, 10);
            this.tblComFunc.Controls.Add(this.btnForTrade, 0, 11);
            this.tblComFunc.Controls.Add(this.btnSaleForPrc, 0, 12);
            this.tblComFunc.Controls.Add(this.btnSaleForDct, 0, 13);
            this.tblComFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnOrderInfo
            this.btnOrderInfo.Name = "btnOrderInfo";
            this.btnOrderInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOrderInfo.MyText = "订单信息";
            this.btnOrderInfo.Click += new System.EventHandler(this.ListFunc_Click);
            // btnPrtInfo
            this.btnPrtInfo.Name = "btnPrtInfo";
            this.btnPrtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrtInfo.MyText = "打印信息";
            this.btnPrtInfo.Click += new System.EventHandler(this.ListFunc_Click);
            // btnVipInfo
            this.btnVipInfo.Name = "btnVipInfo";
            this.btnVipInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVipInfo.MyText = "会员信息";
            this.btnVipInfo.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForNum
            this.btnSaleForNum.Name = "btnSaleForNum";
            this.btnSaleForNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForNum.MyText = "数量";
            this.btnSaleForNum.Tag = "num";
            this.btnSaleForNum.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForMake
            this.btnForMake.Name = "btnForMake";
            this.btnForMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForMake.MyText = "做法";
            this.btnForMake.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForCan
            this.btnSaleForCan.Name = "btnSaleForCan";
            this.btnSaleForCan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForCan.MyText = "删除";
            this.btnSaleForCan.Tag = "can";
            this.btnSaleForCan.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForAccount
            this.btnForAccount.Name = "btnForAccount";
            this.btnForAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForAccount.MyText = "对账";
            this.btnForAccount.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForZjm
            this.btnSaleForZjm.Name = "btnSaleForZjm";
            this.btnSaleForZjm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForZjm.MyText = "折零";
            this.btnSaleForZjm.Tag = "zjm";
            this.btnSaleForZjm.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForCashbox
            this.btnSaleForCashbox.Name = "btnSaleForCashbox";
            this.btnSaleForCashbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForCashbox.MyText = "开钱箱";
            this.btnSaleForCashbox.Tag = "opd";
            this.btnSaleForCashbox.Click += new System.EventHandler(this.ListFunc_Click);
            // plComFunc
            this.plComFunc.Name = "plComFunc";
            this.plComFunc.Controls.Add(this.tblComFunc);
            this.plComFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            // lbMessage
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.AutoSize = true;
            // plMsg
            this.plMsg.Name = "plMsg";
            this.plMsg.Controls.Add(this.lblMsg);
            this.plMsg.Controls.Add(this.plNotice);
            this.plMsg.Controls.Add(this.lbMessage);
            this.plMsg.Controls.Add(this.lstMsg);
            // DisplayMsg shows the controls whose Tag names the message type (VIP, PRT, ORDER):
            // the prompt and notices always, the list with promotions and orders.
            this.lblMsg.Tag = this.plNotice.Tag = this.lbMessage.Tag = "VIP,PRT,ORDER";
            this.lstMsg.Tag = "PRT,ORDER";
            this.plMsg.Dock = System.Windows.Forms.DockStyle.Right;
            this.plMsg.Width = 300;
            // lblMemo
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.AutoSize = true;
            // lblRemainNum
            this.lblRemainNum.Name = "lblRemainNum";
            this.lblRemainNum.AutoSize = true;
            // lblVipBirthday
            this.lblVipBirthday.Name = "lblVipBirthday";
            this.lblVipBirthday.AutoSize = true;
            // lblActDate
            this.lblActDate.Name = "lblActDate";
            this.lblActDate.AutoSize = true;
            // lblMobile
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.AutoSize = true;
            // lblCardType
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.AutoSize = true;
            // lblCardName
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.AutoSize = true;
            // lblCardNo
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.AutoSize = true;
            // btnSaleForOrder
            this.btnSaleForOrder.Name = "btnSaleForOrder";
            this.btnSaleForOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForOrder.MyText = "订货";
            this.btnSaleForOrder.Tag = "ord";
            this.btnSaleForOrder.Click += new System.EventHandler(this.ListFunc_Click);
            // btnForTrade
            this.btnForTrade.Name = "btnForTrade";
            this.btnForTrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnForTrade.MyText = "换货";
            this.btnForTrade.Tag = "hhj";
            this.btnForTrade.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForPrc
            this.btnSaleForPrc.Name = "btnSaleForPrc";
            this.btnSaleForPrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForPrc.MyText = "单价";
            this.btnSaleForPrc.Tag = "prc";
            this.btnSaleForPrc.Click += new System.EventHandler(this.ListFunc_Click);
            // btnSaleForDct
            this.btnSaleForDct.Name = "btnSaleForDct";
            this.btnSaleForDct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleForDct.MyText = "折扣";
            this.btnSaleForDct.Tag = "dct";
            this.btnSaleForDct.Click += new System.EventHandler(this.ListFunc_Click);
            // lstMsg
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            // lblNoTips
            this.lblNoTips.Name = "lblNoTips";
            this.lblNoTips.Text = "卡号";
            this.lblNoTips.AutoSize = true;
            // lblInfoTips
            this.lblInfoTips.Name = "lblInfoTips";
            this.lblInfoTips.Text = "会员信息";
            this.lblInfoTips.AutoSize = true;
            // lbInput
            this.lbInput.Location = new System.Drawing.Point(3, 3);
            this.lbInput.Size = new System.Drawing.Size(300, 50);
            this.lbInput.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lbCursor.Size = new System.Drawing.Size(2, 30);
            this.lbCursor.AutoSize = false;
            this.lbCursor.BackColor = System.Drawing.Color.Black;
            this.lblWeight.Location = new System.Drawing.Point(320, 5);
            this.lblMoney.Location = new System.Drawing.Point(420, 5);
            this.label1.Location = new System.Drawing.Point(320, 30);
            this.lbBalQnty.Location = new System.Drawing.Point(420, 30);
            this.lblPreferAmt.Location = new System.Drawing.Point(520, 5);
            this.lbTotalAmt.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold);
            this.lbTotalAmt.Location = new System.Drawing.Point(60, 0);
            this.lbLastSheetText.Location = new System.Drawing.Point(0, 20);
            this.lbLastQtyText.Location = new System.Drawing.Point(55, 0);
            this.lbLastAmt.Location = new System.Drawing.Point(0, 20);
            this.lbLastAmtText.Location = new System.Drawing.Point(55, 20);
            this.lbLastChgText.Location = new System.Drawing.Point(55, 0);
            this.lbLastPre.Location = new System.Drawing.Point(0, 20);
            this.lbLastPreText.Location = new System.Drawing.Point(55, 20);
            this.lbTime.Location = new System.Drawing.Point(700, 50);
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
            this.lblRankingNo.Location = new System.Drawing.Point(900, 50);
            this.label2.Visible = false;
            this.picLogo.Size = new System.Drawing.Size(150, 70);
            this.picProductName.Location = new System.Drawing.Point(900, 5);
            this.btnWddNum.Size = new System.Drawing.Size(40, 20);
            this.plOtherFuncEx.Visible = false;
            this.tblNum.Visible = false;
            this.lbVipName.TextChanged += new System.EventHandler(this.lbVipName_TextChanged);
            this.plSaleTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.plSaleTitle_Paint);
            this.btnOrderInfo.Click -= new System.EventHandler(this.ListFunc_Click);
            this.btnPrtInfo.Click -= new System.EventHandler(this.ListFunc_Click);
            this.btnVipInfo.Click -= new System.EventHandler(this.ListFunc_Click);
            this.btnOrderInfo.Click += new System.EventHandler(this.btnMessage_Click);
            this.btnPrtInfo.Click += new System.EventHandler(this.btnMessage_Click);
            this.btnVipInfo.Click += new System.EventHandler(this.btnMessage_Click);
            // GvSaleFlow: rows are drawn by GvSaleFlow_RowPostPaint from _bindingSaleFlow
            this.GvSaleFlow.AllowUserToAddRows = false;
            this.GvSaleFlow.AllowUserToDeleteRows = false;
            this.GvSaleFlow.ReadOnly = true;
            this.GvSaleFlow.RowHeadersVisible = false;
            this.GvSaleFlow.ColumnHeadersVisible = false;
            this.GvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GvSaleFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlow.DataSource = this._bindingSaleFlow;
            this._bindingSaleFlow.PositionChanged += new System.EventHandler(this._bindingSaleFlow_PositionChanged);
            // timer1: the clock and the input cursor
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmMain_KeyPress);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSaleFlow)).EndInit();
            this.ResumeLayout(true);
        }
    }
}
