/*
 * Declares the controls and state fields of FrmSheet, a FrmBase subclass. The controls include the
 * title, toolbar, master-info and detail-list panels, the detail grid, and an on-screen numeric
 * keypad with an input label, a cursor label and a timer. The state fields hold the current
 * document entity, its BaseSheetBll object, the sheet state, a backup object and a change flag. A
 * separate group of fields holds import tables, a worker thread and two delegate instances.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.Properties;
using System.Data;
using EVMETOR.Renbenor.Util;
using System.Threading;
using Newtonsoft.Json;

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 单据处理无弹窗子窗体
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        /// <summary>
        /// Controls declared protected or public, such as pnlContent, pnlMasterInfo, tlMain,
        /// tlDetailList and dgvDetail, can be reached by derived sheet forms; the private ones can
        /// be reached only inside FrmSheet.
        /// </summary>
        protected System.Windows.Forms.Panel pnlContent;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlMasterInfo;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblInfoTitl;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlDetailContainer;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlDetailList;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlDetailList;
        public EVMETOR.ExControls.DataGridViewEx dgvDetail;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picWindowCtrl;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picTitle;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlTitle;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlTop;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlFooter;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlRight;
        /// <summary>
        /// The keypad is made of the buttons for the digits 0 to 9, 00, dot, back, reset and enter,
        /// with lblInput and lblCursor beside them.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tbpNumPad;
        private EVMETOR.Win.Controls.ButtonForPos btnNumDot;
        private EVMETOR.Win.Controls.ButtonForPos btnNum00;
        private EVMETOR.Win.Controls.ButtonForPos btnNum0;
        private EVMETOR.Win.Controls.ButtonForPos btnNumReset;
        private EVMETOR.Win.Controls.ButtonForPos btnNum6;
        private EVMETOR.Win.Controls.ButtonForPos btnNum5;
        private EVMETOR.Win.Controls.ButtonForPos btnNum4;
        private EVMETOR.Win.Controls.ButtonForPos btnNumBack;
        private EVMETOR.Win.Controls.ButtonForPos btnNum9;
        private EVMETOR.Win.Controls.ButtonForPos btnNum8;
        private EVMETOR.Win.Controls.ButtonForPos btnNum7;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlSalePosNum;
        private EVMETOR.Win.Controls.LabelEx lblInput;
        private System.Windows.Forms.Label lblCursor;
        private EVMETOR.Win.Controls.ButtonForPos btnNum3;
        private EVMETOR.Win.Controls.ButtonForPos btnNum2;
        private EVMETOR.Win.Controls.ButtonForPos btnNum1;
        private EVMETOR.Win.Controls.ButtonForPos btnNumEnter;
        /// <summary>
        /// This is a WinForms Timer, so its Tick event runs on the UI thread and may touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timerCursor;

        #region  变量、属性

        #region 系统变量
        
        /// <summary>
        /// 当前单据数据实体
        /// </summary>
        protected IEntity _domainModel=null;
        /// <summary>
        /// 控件存储
        /// </summary>
        protected BaseSheetBll _baseSheetBll=null;
        /// <summary>
        /// 当前表单状态
        /// </summary>
        protected SheetState _sheetState;
        /// <summary>
        /// 当前单据数据实体备份
        /// </summary>
        protected object _backUpData;
        /// <summary>
        /// 随机凭证号
        /// </summary>
        protected string _Msg;
        /// <summary>
        /// 是否发生数据变更
        /// </summary>
        public bool _isChange = false;
        /// <summary>
        /// 扫描框
        /// </summary>
        protected FrmItemScan _frmScan;
        /// <summary>
        /// These are the standard Win32 values for the WM_SYSCOMMAND message, the SC_MOVE system
        /// command and the HTCAPTION hit-test code.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        /// <summary>
        /// 保存完单据是否进行审批操作
        /// </summary>
        protected bool _isApproveAftSave = false;
        #endregion


        #region//单元格编辑前委托事件
        /// <summary>
        /// 单元格编辑前委托事件
        /// </summary>
        public DlgCellEndEdit InsCellEndEdit;
        #endregion
        #endregion
        #region 导入
        /// <summary>
        /// 用于保存导入之后的数据,临时放在Form中，待用完之后释放
        /// </summary>
        protected DataTable av;
        /// <summary>
        /// Each DataTable field in this group is null until it is assigned.
        /// </summary>
        protected DataTable _DtImprot;
        /// <summary>
        /// _ThdImport is a plain Thread, so code running on it must marshal back to the UI thread
        /// before it touches this form's controls, because WinForms controls are bound to the
        /// thread that created them.
        /// </summary>
        Thread _ThdImport;
        /// <summary>
        /// Delegate fields such as _InsAfterImport and _InsDisImportMsg are null until assigned, so
        /// invoking them unassigned throws.
        /// </summary>
        _DlgAfterImport _InsAfterImport;
        bool _Importing;
        /// <summary>
        /// 库存查询时做区分
        /// </summary>
        protected DataTable _DtPreItemNo;
        protected DataTable _DtPreTransItem;
        DataTable _DtImportInput;
        _DlgDisImportMsg _InsDisImportMsg;
        protected DataTable _DtNotImport;
        protected bool NeedDelFile;
        #endregion
    }
}
