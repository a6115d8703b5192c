/*
 * Declares the controls and per-form state of the main point-of-sale form, and releases its
 * component container when it is disposed. Besides the controls, the fields hold lists of
 * t_rm_saleflow rows and a binding source, member and salesperson records, operation and form
 * state enums, timers, a secondary display form, and page indexes and counts for several button
 * grids. Most members are private, but a few controls and paging fields are public or internal so
 * that other classes can reach them.
 */
using EVMETOR.Renbenor.Client.POS.Bll;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : Form
    {

        #region 控件

        /// <summary>
        /// Container for designer-created components that need disposal; Dispose releases it only
        /// when it is non-null.
        /// </summary>
        private IContainer components;
        private TableLayoutPanelEx tblMain;
        private PanelEx plTop;
        private PictureBoxEx picLogo;
        private PictureBoxEx picProductName;
        private PanelEx plMiddleLeft;
        private Label lbTime;
        private Label lbVipName;
        private Label lbVipNameTips;
        private Label lbPosTip;
        private Label lbPosId;
        private Label lbCashier;
        private Label lbCashierTips;
        private Label lbSaleManTips;
        private Label lbSaleMan;
        private TableLayoutPanelEx tblMiddleRight;
        private PanelEx plAmtLeft;
        private PanelEx plAmtCenter;
        private Label lbTotalAmt;
        private Label lbAmtTip;
        private PanelEx plSaleTitle;
        /// <summary>
        /// The grid is public, so code outside this class can read or change it directly.
        /// </summary>
        public DataGridView GvSaleFlow;
        private PanelEx plSaleDown;
        private TableLayoutPanelEx tblBottom;
        private TableLayoutPanelEx tblClsAndItem;
        private Label lbInput;
        private ButtonForPos btnSaleForWdd;
        private ButtonForPos btnSaleForExp;
        private ButtonForPos btnSaleForRet;
        private ButtonForPos btnSaleForRecharge;
        private ButtonForPos btnForItem;
        private ButtonForPos btnSaleForVip;
        private ButtonForPos btnSaleForTot;
        private ButtonForPos btnSaleForOther;
        private ButtonForPos btnSaleForExit;
        private ButtonForPos btnSaleForLeft;
        private ButtonForPos btnSaleForRight;
        private ButtonForPos btnSaleForUp;
        private ButtonForPos btnSaleForDown;
        private Label lbCursor;
        private PanelEx plItemPredict;
        private LabelEx lblMsg;
        private PanelEx plNotice;
        private ButtonForPos btnSaleDown;
        private ButtonForPos btnSaleUp;
        private PanelEx panelEx2;
        private Label lbLastSheet;
        private Label lbLastSheetText;
        private Label lbLastChgText;
        private Label lbLastPreText;
        private Label lbLastQtyText;
        private Label lbLastAmtText;
        private Label lbLastChg;
        private Label lbLastQty;
        private Label lbLastPre;
        private Label lbLastAmt;
        private PanelEx plLastCenter;
        private PanelEx plLastLeft;
        private PanelEx plLastRight;
        private Label lbBranchNo;
        private PanelEx plAmtRight;
        /// <summary>
        /// Public, so other classes can set this label's text.
        /// </summary>
        public Label lbBalQnty;
        private ButtonForPos btnFuncItemPredict;
        private PanelEx plOtherFuncEx;
        private PanelEx plSalePosNum;
        private PanelEx panelEx3;
        private Label lbSaleTotalAmt;
        private Label lbSaleTotalQty;
        private PanelEx plSalePosNum2;
        private TableLayoutPanelEx tlCenter;
        private ButtonForPos btnNum7;
        private ButtonForPos btnNumDot;
        private ButtonForPos btnNum00;
        private ButtonForPos btnNum0;
        private ButtonForPos btnNumEnter;
        private ButtonForPos btnNum3;
        private ButtonForPos btnNum2;
        private ButtonForPos btnNum1;
        private ButtonForPos btnNumReset;
        private ButtonForPos btnNum6;
        private ButtonForPos btnNum5;
        private ButtonForPos btnNum4;
        private ButtonForPos btnNumBack;
        private ButtonForPos btnNum9;
        private ButtonForPos btnNum8;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private LabelEx lbLockNo;
        private LabelEx lbSpecTitle;
        private ButtonForPos btnSaleForWgt;
        private LabelEx lblPreferAmt;
        private Label label1;
        /// <summary>
        /// These two labels are public, so code outside the form can update them directly.
        /// </summary>
        public LabelEx lblWeight;
        public LabelEx lblMoney;
        /// <summary>
        /// Written with its full name because System.Threading is also imported and has its own
        /// Timer, so a bare Timer would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Label label2;
        public Label lblRankingNo;
        /// <summary>
        /// These panels are internal, so any class in the same assembly can add or remove controls
        /// in them.
        /// </summary>
        internal TableLayoutPanelEx tblNum;
        internal TableLayoutPanelEx tblSale;
        internal PanelEx plClsBig;
        internal PanelEx plBottom;
        internal PanelEx plClsSmall;
        internal PanelEx plButton;
        internal PanelEx plItem;
        private ButtonForPos btnWddNum;
        private TableLayoutPanelEx tblComFunc;
        private ButtonForPos btnOrderInfo;
        private ButtonForPos btnPrtInfo;
        private ButtonForPos btnVipInfo;
        private ButtonForPos btnSaleForNum;
        private ButtonForPos btnForMake;
        private ButtonForPos btnSaleForCan;
        private ButtonForPos btnForAccount;
        private ButtonForPos btnSaleForZjm;
        private ButtonForPos btnSaleForCashbox;
        private PanelEx plComFunc;
        private Label lbMessage;
        private Panel plMsg;
        private LabelEx lblMemo;
        private LabelEx lblRemainNum;
        private LabelEx lblVipBirthday;
        private LabelEx lblActDate;
        private LabelEx lblMobile;
        private LabelEx lblCardType;
        private LabelEx lblCardName;
        private LabelEx lblCardNo;
        /// <summary>
        /// A BindingSource sits between a data source and bound controls, so changes to its list
        /// can be shown without rebinding each control.
        /// </summary>
        private BindingSource _bindingSaleFlow;
        private ButtonForPos btnSaleForOrder;
        private ButtonForPos btnForTrade;
        private ButtonForPos btnSaleForPrc;
        private ButtonForPos btnSaleForDct;
        private ListBox lstMsg;
        private LabelEx lblNoTips;
        private LabelEx lblInfoTips;

        #endregion


        #region 变量

        /// <summary>
        /// Generic list of t_rm_saleflow records; it starts null, since it has no initializer.
        /// </summary>
        private List<t_rm_saleflow> _listSaleFlow;
        /// <summary>
        /// 辅屏幕
        /// </summary>
        private FrmDoubleDisplay frmdouble;

        /// <summary>
        /// Static, so one value is shared by every FrmMain instance for the life of the process; it
        /// starts false.
        /// </summary>
        public static bool ThisOpened = false;

        /// <summary>
        /// Defaults to false until something assigns it.
        /// </summary>
        private bool _vipSaleState;//当前会员销售状态

        /// <summary>
        /// The explicit null initializer matches the default for a reference field.
        /// </summary>
        private t_rm_vip_info _vipInfo = null;

        /// <summary>
        /// A decimal is used for the amount, so sums do not pick up binary floating-point rounding.
        /// </summary>
        private decimal _sacAmt; // 积分抵现金额
        private t_rm_salespe_info _custInfo = null;

        private PosOpState _posState;    //不建议单操。请用 SetPosState . 此标记用于控制 功能按钮。（此标记表示功能状态而不是界面显示。）

        private PosFormState _frmState;

        /// <summary>
        /// A second Windows Forms timer, separate from timer1; both raise Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _timerIdle;
        private int _intIdle;
        private int _intTimes;
        private FrmScreen _frmScreen;
        private decimal _weight;
        private bool _isItemCancel;
        private OperBll _operBll;
        private bool _isStopPrint;
        private Thread _sendActivePackThread;
        /// <summary>
        /// Nullable, so it can hold "no time" as null, unlike a plain DateTime.
        /// </summary>
        private DateTime? _Time;
        private bool _isReRead;
        private int realNum;
        private Size _sizeInputText;
        private int _spaceLen;
        /// <summary>
        /// These counts and the item page index are internal, so classes in the same assembly can
        /// read or change them directly.
        /// </summary>
        internal int _xItemNum;
        internal int _yItemNum;
        private int _smallClsNum;
        private int _bigClsNum;
        /// <summary>
        /// Each page index is an int that defaults to 0 and is paired with a matching count field
        /// further down.
        /// </summary>
        private int _curBigClsPageIndex;
        private int _curClsPageIndex;
        internal int _curItemPageIndex;
        private int _bigClsCount;
        private int _clsCount;
        internal int _itemCount;
        private int _xItemPredictNum;
        private int _yItemPredictNum;
        private int _curItemPredictPageIndex;
        private int _itemPredictCount;
        #endregion


        /// <summary>
        /// Standard Windows Forms dispose pattern: disposing is true on an explicit Dispose call
        /// and false when the finalizer runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are freed only on an explicit dispose, since from a finalizer
            // they may already have been collected.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form always gets the call, in both cases, so it can release its own window
            // handle and child controls.
            base.Dispose(disposing);
        }

    }
}
