/*
 * Drives the entry form for a direct-transfer receiving sheet: a master part naming the sending
 * branch, the receiving branch and an optional original voucher, plus a grid of item rows with
 * quantities, prices and amounts. It plugs into FrmSheet through overridden hooks: the constructor
 * loads system parameters, InitSheetMaster loads or creates the sheet, dgvDetail_CellEndEdit keeps
 * each row consistent, and saving runs MasterDataValiad, DetailDataValiad, GetMasterEntityData and
 * GetDetailEntityData. When the "di_ctrl" parameter is "1", rows may only come from an original
 * voucher, so adding, scanning, importing, picking items and typing item codes are all refused.
 * Weighed items can take their quantity from a scale, and bundle items are split into their
 * component items before saving.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using System.Drawing;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 直调收货单
    /// </summary>
    public class FrmSheetDI : FrmSheet
    {
        /// <summary>
        /// Designer container; Dispose releases it together with the components created with it in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        /// <summary>
        /// Salesperson picker; its value is stored as order_man on the master and printed as the
        /// operator.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucConsigner;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        /// <summary>
        /// Receiving branch; it is filled from the current branch for new sheets and is never
        /// editable, because isEnable and isButtonEnable are false.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        /// <summary>
        /// Sending branch; it is stored as branch_no, must differ from the receiving branch, and is
        /// locked under "di_ctrl" once a voucher has filled it.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucOutBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        /// <summary>
        /// Original voucher number; choosing one copies that sheet's branch, salesperson, memo and
        /// detail rows into this form.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucVoucherNo;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; during finalization only
            // the base class runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the default layout for screens larger than 800x600; the constructor overwrites
        /// sizes and positions afterwards on smaller screens. The SetChildIndex(…, 0) calls run in
        /// reverse order of addition, so each call moves a control in front of the previous one,
        /// and the voucher picker ends up at index 0, frontmost in the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucConsigner = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucOutBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucVoucherNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucVoucherNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucOutBranch);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 150);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOutBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucVoucherNo, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtMemo.Location = new System.Drawing.Point(78, 121);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 92;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(16, 125);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 93;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(15, 92);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Ogrt;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 90;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(23, 39);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 89;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(747, 112);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 87;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 150;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(380, 61);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 88;
            this.ucBranchNO.Title = "调入分店:";
            this.ucBranchNO.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(747, 85);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 86;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(747, 59);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 85;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(747, 33);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 84;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucOutBranch
            // 
            this.ucOutBranch.Ctl1Width = 80;
            this.ucOutBranch.Ctl2Width = 150;
            this.ucOutBranch.isButtonEnable = true;
            this.ucOutBranch.isEnable = true;
            this.ucOutBranch.IsValidate = true;
            this.ucOutBranch.Location = new System.Drawing.Point(15, 63);
            this.ucOutBranch.Name = "ucOutBranch";
            this.ucOutBranch.ObjName = "";
            this.ucOutBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucOutBranch.Size = new System.Drawing.Size(350, 23);
            this.ucOutBranch.TabIndex = 83;
            this.ucOutBranch.Title = "调出分店:";
            this.ucOutBranch.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 32);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 82;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucVoucherNo
            // 
            this.ucVoucherNo.BackValue = null;
            this.ucVoucherNo.CtlWidth = 230;
            this.ucVoucherNo.isButtonEnable = true;
            this.ucVoucherNo.isEnable = true;
            this.ucVoucherNo.Location = new System.Drawing.Point(380, 92);
            this.ucVoucherNo.MuteChoose = false;
            this.ucVoucherNo.Name = "ucVoucherNo";
            this.ucVoucherNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Order;
            this.ucVoucherNo.Size = new System.Drawing.Size(335, 23);
            this.ucVoucherNo.TabIndex = 94;
            this.ucVoucherNo.Title = "原始单号:";
            this.ucVoucherNo.TitleIsVisble = true;
            this.ucVoucherNo.Value = "";
            // 
            // FrmSheetDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetDI";
            this.Text = "直调收货单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Shared master/detail business object; the constructor also stores it in _baseSheetBll,
        /// so base-class loads and saves go through the same instance.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// System parameters for this form, keyed by name. The constructor adds fallback values
        /// before GCommonBll.GetSysParm receives the table. Flags are tested with Equals("1"), so
        /// only the string "1" turns one on; a non-string value never matches.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetDI()
        {
            // The transaction code is written into trans_no on every master entity and is passed
            // to GPubClass.CheckInput when item codes are typed.
            _transNo = SheetTransNo.DI;
            _domainModel = new t_im_sheet_master();
            // Keeps the base class's generic load path (GetDataBySheetNo) pointed at the same
            // business object used directly in this class.
            _baseSheetBll = _iMSheetMasterBll;
            // When "1", MasterDataValiad refuses an original voucher that ExistsVoucherNo reports
            // as already used.
            _htSysVar.Add("dm_import_once", "0");
            // When "1", receiving must follow an original voucher: manual row entry, scanning,
            // importing and item-code edits are refused, and the voucher becomes mandatory.
            _htSysVar.Add("di_ctrl", "0");
            // Checked only together with "di_ctrl"; when both are "1", edits to real_qty and
            // large_qty are reverted.
            _htSysVar.Add("stop_qty", "0");
            // Checked only together with "di_ctrl"; when both are "1", edits to valid_price are
            // reverted.
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            // Stored as an int and not as a string. InitSheetMaster adds this many days to today
            // when a sheet has no pay date, so the fallback 10 gives today plus ten days.
            _htSysVar.Add("sh_def_pay_date", 10);
            // When "1", SetDetailSheetColumns shows the item_subno column, which is otherwise
            // hidden.
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // Fills the table from the "000" parameter group after the fallbacks exist, so every
            // key read later is present.
            GCommonBll.GetSysParm("000", _htSysVar);
            _SkipAutoTransItemWhenImport = false;
            // Runs after the parameters are loaded; the layout code does not read them, but
            // everything called after construction does.
            InitializeComponent();
            // Uses the primary screen's full bounds to pick the compact layout, whatever monitor
            // the form later opens on.
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // Either dimension at or below 800x600 triggers the compact layout, for example a
            // 1024x600 screen. The block must follow InitializeComponent because it overwrites the
            // designer values.
            if (rect.Width <= 800 || rect.Height <= 600)
            {
                this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
                this.txtMemo.Location = new System.Drawing.Point(78, 121);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                // Memo box shrinks from 635 to 486 pixels wide; its other properties repeat the
                // designer values.
                this.txtMemo.Size = new System.Drawing.Size(486, 21);
                this.txtMemo.TabIndex = 92;
                this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = System.Drawing.Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(16, 125);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 93;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";
                // Code/name pickers narrow their inner parts from 80/150 to 60/100 so two columns
                // fit in the reduced width.
                this.ucConsigner.Ctl1Width = 60;
                this.ucConsigner.Ctl2Width = 100;
                this.ucConsigner.isButtonEnable = true;
                this.ucConsigner.isEnable = true;
                this.ucConsigner.IsValidate = true;
                this.ucConsigner.Location = new System.Drawing.Point(15, 92);
                this.ucConsigner.Name = "ucConsigner";
                this.ucConsigner.ObjName = "";
                this.ucConsigner.SearchFlag = SearchCodeFlag.Ogrt;
                this.ucConsigner.Size = new System.Drawing.Size(350, 23);
                this.ucConsigner.TabIndex = 90;
                this.ucConsigner.Title = "业 务 员:";
                this.ucConsigner.Value = "";
                this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(23, 39);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
                this.lbSheetNo.TabIndex = 89;
                this.lbSheetNo.Text = "单  号:";
                this.lbSheetNo.UserProperty = "";
                this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                // The read-only audit fields move left from x = 747 to about x = 584 to stay on
                // screen.
                this.uctvWorkDate.Location = new System.Drawing.Point(584, 112);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(185, 23);
                this.uctvWorkDate.TabIndex = 87;
                this.uctvWorkDate.TextType = 5;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                this.ucBranchNO.Ctl1Width = 60;
                this.ucBranchNO.Ctl2Width = 100;
                this.ucBranchNO.isButtonEnable = false;
                this.ucBranchNO.isEnable = false;
                this.ucBranchNO.IsValidate = false;
                // Receiving branch shifts from x = 380 to x = 300 and narrows to 263 pixels, next
                // to the narrowed sending branch.
                this.ucBranchNO.Location = new System.Drawing.Point(300, 64);
                this.ucBranchNO.Name = "ucBranchNO";
                this.ucBranchNO.ObjName = "";
                this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
                this.ucBranchNO.Size = new System.Drawing.Size(263, 23);
                this.ucBranchNO.TabIndex = 88;
                this.ucBranchNO.Title = "调入分店:";
                this.ucBranchNO.Value = "";
                this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(584, 85);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(187, 22);
                this.uctvConfirmMan.TabIndex = 86;
                this.uctvConfirmMan.TextType = 5;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(583, 59);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(186, 22);
                this.uctvOperDate.TabIndex = 85;
                this.uctvOperDate.TextType = 5;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(582, 33);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(187, 21);
                this.uctvOperId.TabIndex = 84;
                this.uctvOperId.TextType = 5;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                this.ucOutBranch.Ctl1Width = 60;
                this.ucOutBranch.Ctl2Width = 100;
                this.ucOutBranch.isButtonEnable = true;
                this.ucOutBranch.isEnable = true;
                this.ucOutBranch.IsValidate = true;
                this.ucOutBranch.Location = new System.Drawing.Point(15, 63);
                this.ucOutBranch.Name = "ucOutBranch";
                this.ucOutBranch.ObjName = "";
                this.ucOutBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
                this.ucOutBranch.Size = new System.Drawing.Size(267, 23);
                this.ucOutBranch.TabIndex = 83;
                this.ucOutBranch.Title = "调出分店:";
                this.ucOutBranch.Value = "";
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                // Sheet number line narrows from 635 to 485 pixels so it ends before the
                // right-hand column.
                this.uctlSheetNo.CtlWidth = 485;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(72, 32);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(490, 22);
                this.uctlSheetNo.TabIndex = 82;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                this.ucVoucherNo.BackValue = null;
                // Voucher picker narrows from 230 to 170 and moves left alongside the receiving
                // branch.
                this.ucVoucherNo.CtlWidth = 170;
                this.ucVoucherNo.isButtonEnable = true;
                this.ucVoucherNo.isEnable = true;
                this.ucVoucherNo.Location = new System.Drawing.Point(299, 92);
                this.ucVoucherNo.MuteChoose = false;
                this.ucVoucherNo.Name = "ucVoucherNo";
                this.ucVoucherNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Order;
                this.ucVoucherNo.Size = new System.Drawing.Size(267, 23);
                this.ucVoucherNo.TabIndex = 94;
                this.ucVoucherNo.Title = "原始单号:";
                this.ucVoucherNo.TitleIsVisble = true;
                this.ucVoucherNo.Value = "";


            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetNo">单号</param>
        public FrmSheetDI(string sheetNo)
            : this()
        {
            // Set after the chained parameterless constructor has run; InitSheetMaster later loads
            // the sheet with this number, or starts a new one if none is found.
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// Main window whose lbNet label supplies scale readings; when null, weighing falls back to
        /// the base btnWeight_Click.
        /// </summary>
        private FrmMain _frmMain;
        public FrmSheetDI(FrmMain frmMain)
            : this()
        {
            // Only the main-window reference is kept; _sheetNo stays unset, so the form opens on a
            // new sheet unless a sheet is found for it.
            _frmMain = frmMain;
        }

        /// <summary>
        /// 初始化单据主信息控件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // Detaching before attaching keeps a single handler even if InitMasterComponent runs
            // more than once.
            ucVoucherNo.SelectRetBack -= new EVMETOR.FOOD.Client.UControls.UCSearchCode.ControlClick(ucOrder_ButtonClick);
            ucVoucherNo.SelectRetBack += new EVMETOR.FOOD.Client.UControls.UCSearchCode.ControlClick(ucOrder_ButtonClick);
            // Same detach-then-attach pattern for the sending-branch button, so the "di_ctrl"
            // check fires once per click.
            ucOutBranch.ButtonClick-=new EVMETOR.FOOD.Client.UControls.UCSearchCodeName.ControlClick(ucOutBranch_ButtonClick);
            ucOutBranch.ButtonClick += new EVMETOR.FOOD.Client.UControls.UCSearchCodeName.ControlClick(ucOutBranch_ButtonClick);

        }

        /// <summary>
        /// Copies an original sheet into this form when a voucher is chosen. If GetEntity finds
        /// nothing for the voucher number, the form is left unchanged. Otherwise the sending
        /// branch, salesperson and memo are taken from that sheet, and its details replace the
        /// whole grid.
        /// </summary>
        void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            t_im_sheet_master model = _iMSheetMasterBll.GetEntity(ucVoucherNo.Value) as t_im_sheet_master;
            if (model != null)
            {
                // Assigning RealValue rather than Value, as elsewhere for pickers whose name
                // should follow the code.
                this.ucOutBranch.RealValue = model.branch_no;
                // Under "di_ctrl" the sending branch must stay that of the voucher, so both its
                // text and its button are disabled.
                if (_htSysVar["di_ctrl"].Equals("1"))
                {
                    this.ucOutBranch.isEnable = false;
                    this.ucOutBranch.isButtonEnable = false;
                }
                this.ucConsigner.RealValue = model.order_man;
                this.txtMemo.Text = model.memo;
                // A detail load needs a key; an entity with an empty sheet_no only fills the
                // master fields.
                if (!string.IsNullOrEmpty(model.sheet_no))
                {
                    // Details are fetched by the voucher's sheet number together with the current
                    // branch, and the grid is rebound before the auxiliary-unit combo is
                    // refreshed.
                    this.dgvDetail.DtSource = this._iMSheetMasterBll.GetDetailsBySheetNo1(model.sheet_no, GVar.BranchNo);
                    this.dgvDetail.DataBind();
                    base.BindUnitNo2Combox();
                }
            }
        }

        /// <summary>
        /// Guards the sending-branch picker: under "di_ctrl" a branch may only come from a voucher,
        /// so a manual pick without a voucher is cleared and the user is warned.
        /// </summary>
        void ucOutBranch_ButtonClick(object sender, EventArgs e)
        {
            if (_htSysVar["di_ctrl"].Equals("1")
               && string.IsNullOrEmpty(this.ucVoucherNo.Value.Trim()))
            {
                this.ucOutBranch.RealValue = string.Empty;
                MsgBox.Show("必须按调出单收货，请先选择原单号！");
                return;
            }
        }

        /// <summary>
        /// 获取单据详细表列属性对象
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {

            // The list order is the grid's column order. Every later row operation addresses
            // columns by these names (item_no, real_qty, large_qty, valid_price, sub_amt,
            // orgi_price, and so on).
            List<object> list = new List<object>();
            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.CenterAlign, false, GlobalFormatType.None, PriceGrantType.None, true, false, true));
            DataColumnParm dataColumnParm = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.CenterAlign, false, GlobalFormatType.None, PriceGrantType.None, false, false, false);
            // SIString.TryInt is given the parameter object, so either a stored string or a stored
            // number works; only 1 shows the column.
            if (EVMETOR.Renbenor.Util.SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                dataColumnParm.IsVisiable = true;
            }
            list.Add(dataColumnParm);

            list.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.CenterAlign, true, true));
            list.Add(new DataColumnParm("unit_no", "单位", 40, true));
            list.Add(new DataColumnParm("purchase_spec", "进货规格", 70, true));
            list.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.CenterAlign));
            // Auxiliary unit is edited through a combo box whose list comes from
            // GetDataForMuchUnit; BindUnitNo2Combox is called after rebinds to keep it in step
            // with the rows.
            list.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.ComboBox, _baseInfoBll.GetDataForMuchUnit()));
            list.Add(new DataColumnParm("large_qty", "单位数量", 70, AlignmentMethod.RightAlign, true, GlobalFormatType.Number, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.RightAlign, true, GlobalFormatType.Number, PriceGrantType.None, true, false, true));
            // Price and amount columns carry price-grant settings (ModifyCost for unit price and
            // amount, ViewCost for the distribution price), so their display or editing follows
            // the operator's price rights.
            list.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.RightAlign, false, GlobalFormatType.CostAmt, PriceGrantType.ModifyCost, true, false, true));
            list.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.RightAlign, true, GlobalFormatType.PriceAmt, PriceGrantType.ModifyCost, true, true, true));
            list.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.RightAlign, false, GlobalFormatType.PriceAmt, PriceGrantType.ViewCost, true, true, false));
            list.Add(new DataColumnParm("product_date", "生产日期", 100, AlignmentMethod.CenterAlign, false, GlobalFormatType.Date, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.CenterAlign, false, GlobalFormatType.None, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.CenterAlign, true));
            return list;
        }

        #region 初始化单据数据

        /// <summary>
        /// 绑定当前单据数据为整张单据数据
        /// </summary>
        protected override void InitSheetMaster()
        {
            // Sheet state comes from the database: no entity means Init (new sheet); approve_flag
            // "1" means Approve; anything else means Save. A found entity becomes _domainModel,
            // which GetMasterEntityData reuses when saving.
            t_im_sheet_master masterModel = this._iMSheetMasterBll.GetEntity(this._sheetNo) as t_im_sheet_master;
            if (masterModel == null)
            {
                _sheetState = SheetState.Init;
            }
            else
            {
                _sheetNo = masterModel.sheet_no;
                _sheetState = (masterModel.approve_flag == "1") ? SheetState.Approve : SheetState.Save;
                _domainModel = masterModel;
            }
            switch (_sheetState)
            {
                // New sheet: defaults are built on a local entity used only to fill the controls.
                // The receiving branch is the current branch, and voucher and sending branch stay
                // editable.
                case SheetState.Init:
                    #region 添加数据
                    masterModel = new t_im_sheet_master();
                    masterModel.trans_no = _transNo.ToString();
                    masterModel.oper_date = DateTime.Now;
                    masterModel.oper_id = GOper.OperId;
                    masterModel.sheet_no = string.Empty;
                    masterModel.confirm_man = "";
                    // A null work date shows as an empty audit date, because Nullable.ToString
                    // returns an empty string when there is no value.
                    masterModel.work_date = null;
                    masterModel.d_branch_no = GVar.BranchNo;
                    masterModel.d_branch_name = GVar.BranchName;
                    this.ucVoucherNo.isEnable = true;
                    this.ucVoucherNo.isButtonEnable = true;
                    this.ucOutBranch.isEnable = true;
                    this.ucOutBranch.isButtonEnable = true;
                    #endregion
                    break;
                // Saved but not approved: grid edits stay possible, but the voucher is locked so
                // the rows cannot be replaced from another sheet.
                case SheetState.Save:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect; 
                    this.ucVoucherNo.isEnable = false;
                    this.ucVoucherNo.isButtonEnable = false;
                    break;
                // Approved: the whole master panel is disabled and the grid becomes read-only with
                // full-row selection.
                case SheetState.Approve:
                    this.pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Applied after _sheetState is final, so the base class enables its toolbar actions
            // for the right state.
            base.SetSheetControlsState();

            // Null codes become empty strings; sheet_no in particular is trimmed a few steps later
            // when details are loaded, which would throw on null.
            if (string.IsNullOrEmpty(masterModel.sheet_no)) masterModel.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(masterModel.branch_no)) masterModel.branch_no = string.Empty;
            if (string.IsNullOrEmpty(masterModel.supcust_no)) masterModel.supcust_no = string.Empty;
            // Only a missing pay date gets the default, so a stored pay date is never overwritten
            // on reload.
            if (!masterModel.pay_date.HasValue)
            {
                int payday = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                masterModel.pay_date = DateTime.Today.AddDays(payday);
            }


            this.uctlSheetNo.Value = masterModel.sheet_no;
            this.ucOutBranch.Value = masterModel.branch_no;
            this.ucOutBranch.ObjName = masterModel.branch_name;
            this.ucBranchNO.Value = masterModel.d_branch_no;
            this.ucBranchNO.ObjName = masterModel.d_branch_name;
            this.ucConsigner.RealValue = masterModel.order_man;
            this.ucVoucherNo.Value = masterModel.voucher_no;
            this.txtMemo.Text = masterModel.memo;
            this.uctvOperId.Value = masterModel.oper_id;
            this.uctvOperDate.Value = masterModel.oper_date.ToString();
            this.uctvConfirmMan.Value = masterModel.confirm_man;
            this.uctvWorkDate.Value = masterModel.work_date.ToString();
            // Under "di_ctrl" the third item of the detail toolbar is disabled, in addition to the
            // checks in the overridden row actions.
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                this.tlDetailList.Items[2].Enabled = false;
            }
            // For a new sheet the key is the empty string, so the grid starts from whatever
            // GetDataBySheetNo returns for it.
            this.dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(masterModel.sheet_no.Trim());
            dgvDetail.DataBind();
            //绑定辅助单位
            base.BindUnitNo2Combox();
            // A blank starter row is added only for new sheets without "di_ctrl". It calls
            // base.AddNewRow directly, bypassing the override that would refuse under "di_ctrl".
            if (_sheetState == SheetState.Init && !_htSysVar["di_ctrl"].Equals("1"))
            {
                base.AddNewRow();
            }

        }
        #endregion

        /// <summary>
        /// Row addition is refused under "di_ctrl", because rows must come from the original
        /// voucher.
        /// </summary>
        protected override void AddNewRow()
        {
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                MsgBox.Show("必须按调出单收货，不允许增加商品！");
                return;
            }

            base.AddNewRow();
        }

        /// <summary>
        /// Quantity-based item import is refused under "di_ctrl" for the same reason; otherwise the
        /// base import runs.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                MsgBox.Show("必须按调出单收货，不允许导入商品！");
                return;
            }
            base.tliBtnGetInItemForQty_Click(sender, e);
        }
        #region dgv事件处理

        /// <summary>
        /// 单元格事件处理程序 CellEndEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events (RowIndex -1) have no data row.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvCol = dgvDetail.Columns[e.ColumnIndex];//列对象
            // The row is taken from the DataTable's DefaultView, whose index lines up with the
            // grid's visible rows, so a sorted grid still edits the right record.
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            #region 检查上篇单据录入控制
            // Every cell edit first re-checks the master fields. If they are invalid, the edited
            // cell is reset to _backUpData and nothing is recalculated, so rows cannot be entered
            // before the branches, and under "di_ctrl" the voucher, are valid.
            if (!MasterDataValiad())
            {
                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            #endregion

            #region 检查用户是否有权限进行该列编辑
            bool isItemInput = false;
            switch (dgvCol.Name)
            {
                // Auxiliary-unit changes are handled entirely by the base class.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                // Both item-code columns lead into the lookup block below, which fills the row.
                // Under "di_ctrl" typed codes are refused outright.
                case "item_no":
                case "item_subno":
                    if (_htSysVar["di_ctrl"].Equals("1"))
                    {
                        MsgBox.Show("必须按照原始单据录入！");
                        return;
                    }
                    isItemInput = true;
                    break;
                // Under "di_ctrl" plus "stop_vailprice" the price edit is reverted. Otherwise the
                // amount is recalculated: qty 12 at 2.5 gives sub_amt 30.
                case "valid_price":
                    if (_htSysVar["di_ctrl"].Equals("1")
                        && _htSysVar["stop_vailprice"].Equals("1"))
                    {
                        MsgBox.Show("禁止修改单价！");
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
                // Under "di_ctrl" plus "stop_qty" the quantity edit is reverted. Otherwise the
                // unit quantity and the amount follow the new base quantity.
                case "real_qty":
                    if (_htSysVar["di_ctrl"].Equals("1")
                        && _htSysVar["stop_qty"].Equals("1"))
                    {
                        MsgBox.Show("禁止修改收货数量！");
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    // Without a purchase spec, the unit quantity equals the base quantity. With
                    // one, it is real_qty divided by unit_spec: 24 pieces at unit_spec 12 gives
                    // large_qty 2.
                    if (SIString.TryDec(rowView["purchase_spec"]) == 0)
                    {
                        rowView["large_qty"] = SIString.TryDec(rowView["real_qty"]);
                    }
                    else
                    {
                        rowView["large_qty"] = SIString.TryDec(rowView["real_qty"]) / SIString.TryDec(rowView["unit_spec"]);
                    }
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
                // Unit-quantity edits run the other way: 3 units at unit_spec 12 give real_qty 36,
                // and then sub_amt is 36 times valid_price.
                case "large_qty":
                    if (_htSysVar["di_ctrl"].Equals("1")
                        && _htSysVar["stop_qty"].Equals("1"))
                    {
                        MsgBox.Show("禁止修改收货箱数！");
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    rowView["real_qty"] = SIString.TryDec(rowView["large_qty"]) * SIString.TryDec(rowView["unit_spec"]);
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
            }
            #endregion

            // Shared path for item_no and item_subno edits: resolve the typed text to an item
            // number, then fill or clear the row.
            if (isItemInput)
            {
                #region 检查商品编码录入值的合法性 START

                string beInput = string.Empty;
                // A custom code is first checked against the other rows through FindSameItemSubNo,
                // then translated to its item_no. An empty custom code becomes an empty item
                // number, which clears the row below.
                if (dgvCol.Name == "item_subno")
                {
                    string item_subno = SIString.TryStr(rowView[dgvCol.Name]);
                    if (string.IsNullOrEmpty(item_subno))
                    {
                        beInput = string.Empty;
                    }
                    else
                    {
                        if (!base.FindSameItemSubNo(item_subno, e.RowIndex, ref _Msg))
                        {
                            rowView[dgvCol.Name] = _backUpData.ToString();
                            if (!string.IsNullOrEmpty(_Msg))
                            {
                                MsgBox.Show(_Msg);
                            }
                            return;
                        }

                        // If no item has this custom code, the user is told and the row is left as
                        // typed, without being refilled.
                        DataTable resultItemtable = this._itemInfoBll.GetItemNoByItemSubNo(item_subno);
                        if (resultItemtable == null || resultItemtable.Rows.Count == 0)
                        {
                            string errMsg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", item_subno);
                            MessageBox.Show(errMsg);
                            return;
                        }
                        beInput = SIString.TryStr(resultItemtable.Rows[0]["item_no"]);
                    }
                }
                else
                {
                    beInput = SIString.TryStr(rowView[dgvCol.Name]);
                }

                //对单元格录入值进行比较，如果新录入的值和原先值相等直接返回；
                if (_backUpData == null)
                {
                    _backUpData = string.Empty;
                }
                if (beInput.Trim() == _backUpData.ToString().Trim())
                {
                    return;
                }
                // Clearing the code blanks every item field and zeroes all quantities, prices and
                // amounts, so no stale values from the previous item stay on the row.
                if (beInput == string.Empty)
                {
                    rowView["item_no"] = string.Empty;
                    rowView["item_subno"] = string.Empty;
                    rowView["item_name"] = string.Empty;
                    rowView["unit_no"] = string.Empty;
                    rowView["unit_no2"] = string.Empty;
                    rowView["unit_spec"] = 0;
                    rowView["purchase_spec"] = 0;
                    rowView["item_size"] = string.Empty;
                    rowView["real_qty"] = 0;
                    rowView["large_qty"] = 0;
                    rowView["valid_price"] = 0;
                    rowView["sub_amt"] = 0;
                    rowView["orgi_price"] = 0;
                    rowView["memo"] = string.Empty;
                    rowView["item_unitcode"] = string.Empty;
                    rowView.EndEdit();
                    return;
                }

                //合法性过虑
                if (dgvCol.Name == "item_no" && !GPubClass.CheckInput(beInput.Trim(), _transNo.ToString(), out beInput))
                {
                    rowView["item_no"] = string.Empty;
                    return;
                }
                #endregion 检查商品编码录入 END
                DataTable dt = null;
                // GetAutoItemNo may map the entered code to another item number, which the
                // messages call the main item. When it does, that number is looked up instead of
                // the text typed.
                string autoItemno = GCommonBll.GetAutoItemNo(beInput);
                if (!string.IsNullOrEmpty(autoItemno))
                {
                    // Item details are resolved for the receiving branch, the sending branch and
                    // the current branch together, and the first returned row is used.
                    dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, autoItemno, GPubClass.GetItemWhereModel());
                }
                else
                {
                    dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, beInput, GPubClass.GetItemWhereModel());
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    // sale_flag "2" is refused, with a message naming the main item when the code
                    // was mapped.
                    if (SIString.TryStr(row["sale_flag"]) == "2")
                    {
                        if (string.IsNullOrEmpty(autoItemno))
                            MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许发生业务!", beInput));
                        else
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许发生业务!",
                                          beInput, autoItemno));
                        return;
                    }

                    #region 检查是否录入相同商品 START
                    // FindSameItem reports the 1-based row already holding the item, ignoring the
                    // row being edited. For a mapped code the main item number is searched, so two
                    // codes mapping to one item also count as duplicates.
                    int intTemp = 0;
                    string findSameMsg = string.Empty;
                    //要录入的商品的商品编码
                    if (string.IsNullOrEmpty(autoItemno))
                    {
                        intTemp = this.FindSameItem(row["item_no"].ToString(), e.RowIndex); //检查本单据内是否已经录入相同商品
                        if (intTemp > 0)
                        {
                            findSameMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", row["item_no"].ToString().Trim(), intTemp);
                        }
                    }
                    else
                    {
                        intTemp = this.FindSameItem(autoItemno, e.RowIndex); //检查本单据内是否已经录入相同商品
                        if (intTemp > 0)
                        {
                            findSameMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", beInput, autoItemno, intTemp);
                        }
                    }

                    // On a duplicate, the edited cell goes back to its backup value before the
                    // message is shown.
                    if (intTemp > 0)
                    {
                        //还原数据
                        rowView[dgvCol.Name] = _backUpData.ToString();
                        MsgBox.Show(findSameMsg);
                        return;
                    }
                    #endregion
                    // The row takes the looked-up item's data with quantities and amount reset to
                    // 0; orgi_price comes from the item's scheme_price.
                    rowView["item_no"] = row["item_no"];
                    rowView["item_subno"] = row["item_subno"];
                    rowView["item_name"] = row["item_name"];
                    rowView["unit_no"] = row["unit_no"];
                    rowView["unit_no2"] = row["unit_no2"];
                    rowView["unit_spec"] = row["unit_spec"];
                    rowView["purchase_spec"] = row["purchase_spec"];
                    rowView["item_size"] = row["item_size"];
                    rowView["real_qty"] = 0;
                    rowView["large_qty"] = 0;
                    rowView["valid_price"] = row["valid_price"];
                    rowView["sub_amt"] = 0;
                    rowView["orgi_price"] = row["scheme_price"];
                    rowView["memo"] = string.Empty;
                    rowView["item_unitcode"] = row["item_unitcode"];
                    // For weighed items (GetSingleMeasureByWsm returns "1") with any scale type
                    // other than FM, the quantity is taken from the scale. It writes to
                    // dgvDetail.CurrentRow, so it relies on the edited row being the current one.
                    if (BalanceFatory.Balance != BalanceType.FM)
                    {
                        if (this._itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, rowView["item_no"].ToString().Trim()) == "1")
                        {
                            if (this._frmMain != null)
                            {
                                // The reading in the main window's lbNet label is copied into
                                // real_qty, and the handler re-enters itself on that column so
                                // large_qty and sub_amt are recalculated.
                                this.dgvDetail.CurrentRow.Cells["real_qty"].Value = SIString.TryDec(this._frmMain.lbNet.Text);
                                dgvDetail_CellEndEdit(this.dgvDetail, new DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                            }
                            else
                            {
                                btnWeight_Click(null, null);
                            }
                        }
                    }
                    rowView.EndEdit();
                    // Completing the last row appends a fresh blank row, so entry can continue
                    // down the grid.
                    if (e.RowIndex == this.dgvDetail.RowCount - 1)
                    {
                        tlDetailList_AddNewRow(sender, null);
                    }
                }
                else
                {
                    // Nothing was found: the message wording depends on whether a main-item
                    // mapping was involved, and the row keeps the typed text.
                    if (!string.IsNullOrEmpty(autoItemno))
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", beInput, autoItemno));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", beInput));

                    }
                }
            }
            // Reached only when no earlier return fired. It marks the sheet as changed and
            // refreshes footer totals from the view, so amounts shown match the recalculated rows.
            BindUnitNo2Combox();
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            return;
        }

        #endregion

        #region 单据操作函数集及事件绑定


        /// <summary>
        /// 验证主单信息的合法性
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // The pickers validate their own text before the rules below read their values.
            this.ucConsigner.CheckData();
            this.ucOutBranch.CheckData();
            // Checks run in a fixed order and stop at the first failure with its own message:
            // voucher under "di_ctrl", sending branch, receiving branch, branches differing,
            // voucher existence, single use.
            if (_htSysVar["di_ctrl"].Equals("1")
                && string.IsNullOrEmpty(this.ucVoucherNo.Value.Trim()))
            {
                MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                return false;
            }
            if (String.IsNullOrEmpty(this.ucOutBranch.Value))
            {
                MsgBox.Show("请选择调出分店！");
                return false;
            }
            if (String.IsNullOrEmpty(this.ucBranchNO.Value))
            {
                MsgBox.Show("请选择调入分店！");
                return false;
            }
            // Codes are compared as exact strings, so a transfer from branch "001" to "001" is
            // refused.
            if (this.ucBranchNO.Value.Equals(this.ucOutBranch.Value))
            {
                MsgBox.Show("调入分店与调出分店不能相同！");
                return false;
            }
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                if (string.IsNullOrEmpty(this.ucVoucherNo.Value))
                {
                    MsgBox.Show("请输入原始单号");
                    return false;
                }
                else
                {
                    // Under "di_ctrl" the voucher must also exist as a sheet, checked through
                    // Exists with only sheet_no set on a probe entity.
                    if (!this._iMSheetMasterBll.Exists(new t_im_sheet_master() { sheet_no = this.ucVoucherNo.Value }))
                    {
                        MsgBox.Show("原始单号不存在");
                        return false;
                    }
                }
            }
            // With "dm_import_once" set, ExistsVoucherNo gets both the voucher and this sheet's
            // own number, so the check concerns the voucher's use by sheets other than this one
            // being re-saved.
            if (!string.IsNullOrEmpty(this.ucVoucherNo.Value.Trim())
                 && _htSysVar["dm_import_once"].Equals("1")
                 && _iMSheetMasterBll.ExistsVoucherNo(this.ucVoucherNo.Value.Trim(), _sheetNo))
            {
                MsgBox.Show("原始单号只能被引入一次");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取主单对象数据（控件到模型对象）
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            AcceptChanges();//强制活动焦点离开控件
            t_im_sheet_master masterModel;
            // A new sheet starts from a fresh entity; a loaded sheet reuses _domainModel, so
            // fields not set here (sheet_no, approve_flag, pay_date and others) keep their stored
            // values.
            if (_sheetState == SheetState.Init)
            {
                masterModel = new t_im_sheet_master();
            }
            else
            {
                masterModel = (t_im_sheet_master)_domainModel;
            }
            masterModel.trans_no = _transNo.ToString();
            masterModel.db_no = "+";
            masterModel.branch_no = this.ucOutBranch.Value;
            masterModel.d_branch_no = this.ucBranchNO.Value;
            masterModel.order_man = this.ucConsigner.Value;
            masterModel.voucher_no = this.ucVoucherNo.Value;

            //审核标识
            if (string.IsNullOrEmpty(masterModel.approve_flag))
            {
                masterModel.approve_flag = "0";
            }

            // Creator and time are overwritten on every save with the current operator and the
            // current time, as are the other approval fields below.
            masterModel.oper_id = GOper.OperId;
            masterModel.oper_date = DateTime.Now;
            masterModel.other_appr_man = GOper.OperId;
            masterModel.other_appr_date = DateTime.Now;
            masterModel.memo = this.txtMemo.Text.Trim();
            return masterModel;
        }

        /// <summary>
        /// 获取详细单据对象数据（控件到模型对象）
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Rows without an item name are removed first, so only complete rows become detail
            // entities.
            ClearItemNameEmptyRow();
            t_im_sheet_master masterModel = (t_im_sheet_master)masterEntity;
            //声明详细列表
            List<IEntity> detailEntityList = new List<IEntity>();

            //数据类型转换到详细的对象中
            //声明对象和绑定数据
            masterModel.sheet_amt = 0;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    // Purchase tax and sale price are looked up per item for the current branch;
                    // an item not found gets 0 for both.
                    DataTable dtItem = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(), GPubClass.GetItemWhereModel());
                    decimal dcTaxRate = 0;
                    decimal dcSalePrice = 0;
                    if (dtItem != null && dtItem.Rows.Count > 0)
                    {
                        dcTaxRate = SIString.TryDec(dtItem.Rows[0]["purchase_tax"].ToString());
                        dcSalePrice = SIString.TryDec(dtItem.Rows[0]["sale_price"].ToString());
                    }
                    t_im_sheet_detail valueModel = new t_im_sheet_detail()
                    {
                        sheet_no = masterModel.sheet_no,
                        flow_id = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        memo = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["memo"]),
                        product_date = SIString.TryDateTime(this.dgvDetail.DtSource.Rows[i]["product_date"]),
                        tax = dcTaxRate,
                        sale_price = dcSalePrice,
                        item_unitcode = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_unitcode"]),
                        unit_no2 = SIString.TryStr(dgvDetail.DtSource.Rows[i]["unit_no2"])
                    };
                    // The saved amount is recalculated as qty times price, not taken from the
                    // grid's sub_amt column: 5 at 3.20 stores 16.00 and adds 16.00 to sheet_amt.
                    valueModel.sub_amt = valueModel.real_qty * valueModel.valid_price;
                    masterModel.sheet_amt += valueModel.sub_amt;
                    detailEntityList.Add(valueModel);
                }
            }
            return detailEntityList;
        }

        /// <summary>
        /// 获取商品选择界面的调用回来的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection does nothing. Under "di_ctrl" picked items are refused, because
            // rows must come from the voucher.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                MsgBox.Show("必须按照原始单据录入!");
                return;
            }
            // A trailing blank row is dropped first so new items are not appended after an empty
            // line.
            if (this.dgvDetail.Rows.Count > 0 && this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string item_no = string.Empty;
            // The picked rows are walked from last to first; each one is either skipped with a
            // message or appended as a new grid row.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                item_no = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string item_name = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unit_no = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string unit_no2 = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                string unit_spec = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                string purchase_spec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string item_size = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string subItemNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                decimal valid_price = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal scheme_price = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                string sale_flag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                string item_unitcode = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();
                #region 检查是否录入相同商品 START

                //转化
                string violationSign = string.Empty;
                // GetAutoItemNo also returns a violation sign through its out parameter. A
                // non-empty result means the picked code maps to a main item, which is then
                // checked and used in place of the picked one.
                string itemnoConvert = GCommonBll.GetAutoItemNo(item_no, out violationSign);

                if (!string.IsNullOrEmpty(itemnoConvert))
                {
                    // A mapped item already present in the grid is skipped; FindSameItem with -1
                    // excludes no row, so it reports the existing row number.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemnoConvert)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", item_no, itemnoConvert, this.FindSameItem(itemnoConvert, -1)));
                        continue;
                    }
                    // A violation sign of "2" skips the item as eliminated before any lookup.
                    if (violationSign.Trim() == "2")
                    {
                        string msg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", item_no, itemnoConvert);
                        MsgBox.Show(msg);
                        continue;
                    }

                    #region 检查录入商品为主商品

                    // The main item's data replaces all picked values. Auxiliary unit and unit
                    // barcode are cleared and unit_spec is forced to "1"; if the lookup returns
                    // nothing, the mapping is dropped and the picked item is used as it is.
                    DataTable dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, itemnoConvert, GPubClass.GetItemWhereModel());

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        itemnoConvert = SIString.TryStr(row["item_no"]);
                        item_name = SIString.TryStr(row["item_name"]);
                        unit_no = SIString.TryStr(row["unit_no"]);
                        unit_no2 = string.Empty;
                        unit_spec = "1";
                        purchase_spec = SIString.TryStr(row["purchase_spec"]);
                        item_size = SIString.TryStr(row["item_size"]);
                        subItemNo = SIString.TryStr(row["item_subno"]);
                        valid_price = SIString.TryDec(row["valid_price"]);
                        scheme_price = SIString.TryDec(row["scheme_price"]);
                        sale_flag = SIString.TryStr(row["sale_flag"]);
                        item_unitcode = string.Empty;
                    }
                    else
                    {
                        itemnoConvert = string.Empty;
                    }
                    #endregion
                }

                // Without a mapping, the picked code itself must not already be in the grid.
                if (string.IsNullOrEmpty(itemnoConvert)
                    && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", item_no)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入",
                                item_no, this.FindSameItem(item_no, -1)));
                    continue;
                }
                #endregion

                // sale_flag "2" skips the item, whichever of the picked or main item supplied it.
                if (sale_flag == "2")
                {
                    if (string.IsNullOrEmpty(itemnoConvert))
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", item_no));
                    else
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!",
                                      item_no, itemnoConvert));
                    continue;
                }
                if (!string.IsNullOrEmpty(itemnoConvert))
                {
                    item_no = itemnoConvert;
                }
                // Each accepted item becomes a row with zero quantities and amount; orgi_price
                // takes the scheme price.
                DataRow rowNew = dgvDetail.DtSource.NewRow();
                rowNew["item_no"] = item_no;
                rowNew["item_subno"] = subItemNo;
                rowNew["item_name"] = item_name;
                rowNew["unit_no"] = unit_no;
                rowNew["unit_no2"] = unit_no2;
                rowNew["unit_spec"] = unit_spec;
                rowNew["purchase_spec"] = purchase_spec;
                rowNew["item_size"] = item_size;
                rowNew["real_qty"] = 0;
                rowNew["large_qty"] = 0;
                rowNew["valid_price"] = valid_price;
                rowNew["sub_amt"] = 0;
                rowNew["orgi_price"] = scheme_price;
                rowNew["item_unitcode"] = item_unitcode;
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(rowNew);
                _isChange = true;
            }
            // All rows are marked unchanged before rebinding, so the grid's table carries no
            // pending row states from this pick.
            dgvDetail.DtSource.AcceptChanges();

            dgvDetail.DataBind();
            base.BindUnitNo2Combox();
            //直接录入光标定位到商品编码
            if (e.DataGridViewRows.Count == 1 && this.dgvDetail.Rows.Count > 0)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", this.dgvDetail.Rows.Count - 1];
                if (BalanceFatory.Balance != BalanceType.FM)
                {
                    if (this._itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, this.dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                    {
                        if (this._frmMain != null)
                        {
                            this.dgvDetail.CurrentRow.Cells["real_qty"].Value = SIString.TryDec(this._frmMain.lbNet.Text); ;
                            dgvDetail_CellEndEdit(this.dgvDetail, new DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                        }
                        else
                        {
                            btnWeight_Click(null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 先判断是否连接的是电子台秤，它的称重和表体数量按钮的作用一样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnWeight_Click(object sender, EventArgs e)
        {
            // With a main window, the scale reading in its lbNet label becomes real_qty of the
            // current row, but only when IsGetWeightAvailable allows it, and the edit handler then
            // recalculates the row. Without a main window, the base weighing logic runs.
            if (this._frmMain != null)
            {
                if (IsGetWeightAvailable())
                {
                    this.dgvDetail.CurrentRow.Cells["real_qty"].Value = SIString.TryDec(this._frmMain.lbNet.Text);
                    dgvDetail_CellEndEdit(this.dgvDetail, new DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                }
            }
            else
            {
                base.btnWeight_Click(sender, e);
            }
        }

        /// <summary>
        /// 单据打印处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Report parameters are built from the controls, so unsaved edits on screen are
            // printed as shown.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetDI;
            _printInitData.PrintReportName = "直调收货单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("voucherNo", ucVoucherNo.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("oper_date", this.uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", this.uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            // Any state other than Save is labelled with the second status text.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            // "oper_id" carries the operator currently logged in, while "operatorName" below
            // carries the sheet's creator.
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", this.ucBranchNO.Value, this.ucBranchNO.ObjName));
            _printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", this.ucOutBranch.Value, this.ucOutBranch.ObjName));
            // Each operator code is resolved to "code name"; when GetOperatorInfo returns null,
            // the raw code is printed instead.
            var optBll = new OperatorBll();
            var optModel = new t_sys_operator();
            optModel = optBll.GetOperatorInfo(this.uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", optModel == null ? this.uctvOperId.Value : string.Format("{0} {1}", optModel.oper_id, optModel.oper_name));
            optModel = optBll.GetOperatorInfo(this.uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", optModel == null ? this.uctvConfirmMan.Value : string.Format("{0} {1}", optModel.oper_id, optModel.oper_name));
            optModel = optBll.GetOperatorInfo(this.ucConsigner.Value);
            _printInitData.ParamterValues.Add("operator", optModel == null ? this.ucConsigner.Value : string.Format("{0} {1}", optModel.oper_id, optModel.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// 小票打印
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            // Builds a receipt as a list of fixed-width lines: heading, branches and numbers, a
            // line per grid row, totals, then signature lines.
            List<PrintString> strs = new List<PrintString>();
            strs.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            strs.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            strs.Add(new PrintString("调出分店:" + this.ucOutBranch.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            strs.Add(new PrintString("调入分店:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            strs.Add(new PrintString("单    号:" + this.uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            strs.Add(new PrintString("原始单号:" + this.ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The approver line is printed only when an approver is shown.
            if (this.uctvConfirmMan.Value.Trim() != "")
            {
                strs.Add(new PrintString("审 核 人:" + this.uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            strs.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(strs);
            string middelString = string.Empty;
            string type = "0";
            // A failing parameter read is ignored and the default "0" stays in effect.
            try
            {
                type = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            { }
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                middelString = string.Empty;
                string itemFull = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // Type "0" prints custom code and name for each row; any other value prints item
                // number and name.
                if (type=="0")
                    itemFull = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                middelString = PrintString.PrintStrAlignEx(itemFull, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);

                // Price, quantity and amount are printed with two decimals in fixed widths from
                // PrintInfo, so columns line up on the receipt.
                middelString += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                middelString += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen,
                                        ContentAlignment.MiddleCenter);
                middelString += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                strs.Add(new PrintString(middelString));
            }
            strs.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            middelString = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);

            middelString += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals use DataTable.Compute over every row in the grid's table; the amount total is
            // the sum of the grid's sub_amt values, not a value recalculated here.
            middelString += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", ""))
                .ToString("0.00"), PrintInfo.QtyLen,
                                   ContentAlignment.MiddleCenter);
            middelString += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""))
                .ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            strs.Add(new PrintString(middelString));
            strs.Add(new PrintString(string.Empty));
            strs.Add(new PrintString("业 务 员:" + this.ucConsigner.ObjName));
            strs.Add(new PrintString(string.Empty));
            strs.Add(new PrintString("取货签名:"));
            strs.Add(new PrintString(string.Empty));
            strs.Add(new PrintString("收货签名:"));
            strs.Add(new PrintString(string.Empty));
            return strs;
        }

        protected override void tlDetailList_Scan(object sender, EventArgs e)
        {
            // Barcode scanning into the grid is refused under "di_ctrl"; otherwise the base scan
            // runs.
            if (_htSysVar["di_ctrl"].Equals("1"))
            {
                MsgBox.Show("必须按照原始单据录入!");
                return;
            }
            base.tlDetailList_Scan(sender, e);
        }

        /// <summary>
        /// 清理详细表中商品名称为空的数据
        /// </summary>
        private void ClearItemNameEmptyRow()
        {
            // Accepting changes first makes every row Unchanged, so Delete only marks rows during
            // the backward loop; the second AcceptChanges then removes them all at once.
            dgvDetail.DtSource.AcceptChanges();
            for (int k = this.dgvDetail.DtSource.Rows.Count - 1; k >= 0; k--)
            {
                if (string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[k]["item_name"].ToString().Trim()))
                {
                    dgvDetail.DtSource.Rows[k].Delete();
                }
            }
            dgvDetail.DtSource.AcceptChanges();
            //绑定辅助单位
            base.BindUnitNo2Combox();
        }

        /// <summary>
        /// Runs the base checks first, then drops blank rows. Sheets not yet approved are checked
        /// row by row, and finally bundle items are expanded into component rows.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            if (!base.DetailDataValiad())
            {
                return false;
            }
            ClearItemNameEmptyRow();
            if (_sheetState == SheetState.Save
                    || _sheetState == SheetState.Init)
            {
                string itemNo = string.Empty;
                DataTable dtBranchPrice = null;
                for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
                {
                    #region 验证商品是否淘汰
                    itemNo = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (!string.IsNullOrEmpty(itemNo))
                    {
                        // An item that IsItemNomal reports as "2" for the current branch blocks
                        // the save at the first such row.
                        if (_itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2")
                        {
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return false;
                        }
                    }
                    #endregion
                    #region 验证生产日期
                    //验证生产日期有效性
                    if (this.dgvDetail.DtSource.Rows[i]["product_date"] != null
                        && this.dgvDetail.DtSource.Rows[i]["product_date"] != DBNull.Value)
                    {
                        // TimeSpan.Days truncates, so only dates a full day or more ahead are
                        // refused: with the clock at 10:00, tomorrow 00:00 is 14 hours ahead (Days
                        // 0, accepted) and the day after at 00:00 is 38 hours ahead (Days 1,
                        // refused).
                        if ((SIString.TryDateTime(this.dgvDetail.DtSource.Rows[i]["product_date"]).Value.Subtract(DateTime.Now)).Days > 0) //验证生产日期
                        {
                            MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", i + 1)); return false;
                        }
                    }
                    #endregion

                    #region 验证商品配送状态
                    //根据本单据内所有商品编码验证是否存在配送中心商品池中，
                    //并验证其配送状态，配送中心淘汰商品分店不允许收货
                    dtBranchPrice = _itemInfoBll.GetBranchPrice(ucOutBranch.Value, itemNo);
                    // The sending branch's price record for the item is also checked, and
                    // sale_flag "2" there blocks the save, reported with a 1-based row number.
                    if (dtBranchPrice.Rows.Count > 0)
                    {
                        if (SIString.TryStr(dtBranchPrice.Rows[0]["sale_flag"]) == "2")
                        {
                            MsgBox.Show(string.Format("第{0}行商品的已被淘汰，不能保存！",
                                                      (i + 1)));
                            return false;
                        }
                    }
                    #endregion
                }
            }
            // Component rows are collected in an empty copy of the grid table's schema and are
            // merged into the grid only after every row has been examined.
            DataTable dtComb = dgvDetail.DtSource.Clone();
            bool isSplit = false;
            List<string> itemNoSplitList = new List<string>();
            #region 捆绑商品转换为成分商品
            foreach (DataRow drDetail in dgvDetail.DtSource.Rows)
            {
                //验证捆绑商品
                string itemNo = SIString.TryStr(drDetail["item_no"]).Trim();
                decimal dcRealQty = SIString.TryDec(drDetail["real_qty"]);
                decimal dcValidPrice = SIString.TryDec(drDetail["valid_price"]);

                #region 验证是否为捆绑商品
                ListParams lp = new ListParams();
                lp.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                DataTable dtCombFlag = _itemInfoBll.Select(lp);
                if (dtCombFlag != null && dtCombFlag.Rows.Count > 0)
                {
                    DataRow dr = dtCombFlag.Rows[0];
                    string strCombFlag = SIString.TryStr(dr["combine_sta"]);
                    // combine_sta "1" marks a bundle. Its code is recorded in lower case so the
                    // later removal matches case-insensitively.
                    if (strCombFlag == "1")//捆绑商品
                    {
                        isSplit = true;
                        itemNoSplitList.Add(itemNo.ToLower());
                        BDItemCombsplitBll bLL = new BDItemCombsplitBll();
                        ListParams lp1 = new ListParams();
                        lp1.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                        DataTable dtComb1 = bLL.Select(lp1);
                        if (dtComb1 != null && dtComb1.Rows.Count > 0)
                        {
                            decimal dcPcs = 0;//捆绑商品成分数量
                            foreach (DataRow dr1 in dtComb1.Rows)
                            {
                                // The bundle price is spread evenly over all component pieces.
                                // With a bundle price of 30 and components with item_qty 2 and 1,
                                // there are 3 pieces, so each piece costs 10.
                                dcPcs += SIString.TryDec(dr1["item_qty"]);
                            }
                            decimal dcValidPriceOK = dcValidPrice / dcPcs;
                            foreach (DataRow dr2 in dtComb1.Rows)
                            {
                                #region 成分商品数据
                                string item_no2 = SIString.TryStr(dr2["item_no"]);//成分商品编码
                                decimal dcItemQty = SIString.TryDec(dr2["item_qty"]);//成分商品数量
                                DataTable dtSingle = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value,
                                    ucOutBranch.Value, GVar.BranchNo, item_no2, GPubClass.GetItemWhereModel());
                                if (dtSingle != null && dtSingle.Rows.Count > 0)
                                {

                                    DataRow drSingle = dtSingle.Rows[0];
                                    // The component quantity is the bundle quantity times
                                    // item_qty: 4 bundles give 8 of the first component and 4 of
                                    // the second, amounts 80 and 40, which sum to 4 × 30.
                                    decimal dcQtyOK = dcRealQty * dcItemQty;

                                    #region 重复的数据
                                    // If the component is already a grid row, its quantity is
                                    // added to the new row and that row is queued for removal, so
                                    // the item appears once. The merged row takes the
                                    // bundle-derived price.
                                    DataRow[] drArr = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", item_no2.Replace("'", "''")));
                                    if (drArr != null && drArr.Length > 0)
                                    {
                                        itemNoSplitList.Add(item_no2.ToLower());
                                        dcQtyOK = SIString.TryDec(drArr[0]["real_qty"]) + dcQtyOK;
                                    }
                                    #endregion
                                    DataRow newRow = dtComb.NewRow();
                                    newRow["item_no"] = drSingle["item_no"];
                                    newRow["item_subno"] = drSingle["item_subno"];
                                    newRow["item_name"] = drSingle["item_name"];
                                    newRow["unit_no"] = drSingle["unit_no"];
                                    newRow["unit_no2"] = drSingle["unit_no2"];
                                    newRow["unit_spec"] = drSingle["unit_spec"];
                                    newRow["purchase_spec"] = drSingle["purchase_spec"];
                                    newRow["real_qty"] = dcQtyOK;
                                    // Unit quantity is recalculated as quantity divided by the
                                    // component's unit_spec.
                                    newRow["large_qty"] = dcQtyOK / SIString.TryDec(newRow["unit_spec"]);
                                    newRow["valid_price"] = dcValidPriceOK;
                                    newRow["sub_amt"] = dcQtyOK * dcValidPriceOK;
                                    newRow["orgi_price"] = drSingle["scheme_price"];
                                    newRow["item_stock"] = drSingle["item_stock"];
                                    newRow["item_unitcode"] = drSingle["item_unitcode"];
                                    dtComb.Rows.Add(newRow);
                                }
                                #endregion
                            }
                        }
                    }
                }
                #endregion
            }

            // The user is told about the conversion. Bundle rows and absorbed component rows are
            // removed from last to first so indexes stay valid, then the collected component rows
            // are appended.
            if (isSplit)
            {
                #region 生成成分记录
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int intc = dgvDetail.DtSource.Rows.Count - 1; intc >= 0; intc--)
                    {
                        string strTemp = dgvDetail.DtSource.Rows[intc]["item_no"].ToString().Trim();
                        if (itemNoSplitList.Contains(strTemp.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(intc);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                foreach (DataRow drc in dtComb.Rows)
                {
                    DataRow newRow = dgvDetail.DtSource.NewRow();
                    newRow["item_no"] = drc["item_no"];
                    newRow["item_subno"] = drc["item_subno"];
                    newRow["item_name"] = drc["item_name"];
                    newRow["unit_no"] = drc["unit_no"];
                    newRow["unit_no2"] = drc["unit_no2"];
                    newRow["unit_spec"] = drc["unit_spec"];
                    newRow["purchase_spec"] = drc["purchase_spec"];
                    newRow["real_qty"] = drc["real_qty"];
                    newRow["large_qty"] = drc["large_qty"];
                    newRow["valid_price"] = drc["valid_price"];
                    newRow["sub_amt"] = drc["sub_amt"];
                    newRow["orgi_price"] = drc["orgi_price"];
                    newRow["item_stock"] = drc["item_stock"];
                    newRow["item_unitcode"] = drc["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(newRow);
                }
                dgvDetail.DtSource.AcceptChanges();
                base.BindUnitNo2Combox();
                #endregion
            }

            #endregion
            return true;
        }

        /// <summary>
        /// 获取带编辑权限的编辑列名称
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Columns whose batch editing is governed by edit rights.
            return new List<string>() { "real_qty", "large_qty", "valid_price" };
        }

        /// <summary>
        /// 获取允许使用批量修改的编辑列名称
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Columns offered for batch modification; orgi_price can be batch-set but has no
            // recalculation case in the edit handler.
            return new List<string>() { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }

        /// <summary>
        /// 批量修改后对单据修改
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            // Replays the edit handler on the changed column for every row, so quantity and price
            // changes recalculate large_qty and sub_amt exactly as a manual edit would. Each
            // replay also re-runs MasterDataValiad.
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs dgvCell = new DataGridViewCellEventArgs(
                     dgvDetail.Columns[editColName].Index,
                      row.Index);
                dgvDetail_CellEndEdit(dgvDetail, dgvCell);
            }
        }

        #endregion
        /// <summary>
        /// 按商品编码或单位条码导入商品，已导入的商品累加数量
        /// </summary>
        /// <param name="dtIn">导入数据</param>
        protected override void NewImportS3(DataTable dtIn)
        {
            // Nothing happens for a null or empty import table; otherwise each input row either
            // adds to an existing import row, becomes a new one, or is listed as not imported with
            // a reason.
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            string allItemNo = GenWhereIn(dtIn);
            t_bd_item_info_select miSel = GPubClass.GetItemWhereModel();
            // One query fetches all candidate items, matching either the trimmed item number or
            // the trimmed unit barcode, so the loop below only selects in memory.
            miSel.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", allItemNo);

            av = this._itemInfoBll.GetItemInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, miSel);
            foreach (DataRow drIn in dtIn.Rows)
            {
                string itemNoTmp = drIn["item_no"].ToString().Trim();

                decimal qtyTmp = SIString.TryDec(drIn["qty"]);
                // A code already imported, by item number or unit barcode, has its quantity added
                // and its derived values recalculated: 6 + 4 gives 10, and with unit_spec 5 that
                // is large_qty 2, with sub_amt and sale_amt following.
                if (this._DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] drArr = _DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNoTmp));
                    if (drArr != null && drArr.Length > 0)
                    {
                        drArr[0]["real_qty"] = SIString.TryDec(drArr[0]["real_qty"]) + qtyTmp;
                        drArr[0]["large_qty"] = SIString.TryDec(drArr[0]["real_qty"]) / SIString.TryDec(drArr[0]["unit_spec"]);
                        drArr[0]["sub_amt"] = SIString.TryDec(drArr[0]["real_qty"]) * SIString.TryDec(drArr[0]["valid_price"]);
                        drArr[0]["sale_amt"] = SIString.TryDec(drArr[0]["real_qty"]) * SIString.TryDec(drArr[0]["sale_price"]);
                        continue;
                    }
                }
                // Among several matches, the one with the lowest code_order is taken.
                DataRow[] drImportArr = av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNoTmp), "code_order asc");
                if (drImportArr != null && drImportArr.Length > 0)
                {
                    string sale_flag = drImportArr[0]["sale_flag"].ToString().Trim();
                    // Eliminated items (sale_flag "2") go to the not-imported table together with
                    // their reason.
                    if (sale_flag == "2")
                    {
                        this._DtNotImport.Rows.Add(new object[] { itemNoTmp, "商品为淘汰商品!" });
                        continue;
                    }
                    DataRow dr = _DtImprot.NewRow();
                    dr["item_no"] = drImportArr[0]["item_no"];
                    dr["item_subno"] = drImportArr[0]["item_subno"];
                    dr["item_name"] = drImportArr[0]["item_name"];
                    dr["unit_no"] = drImportArr[0]["unit_no"];
                    dr["unit_no2"] = drImportArr[0]["unit_no2"];
                    dr["unit_spec"] = drImportArr[0]["unit_spec"];
                    dr["purchase_spec"] = drImportArr[0]["purchase_spec"];
                    dr["item_size"] = drImportArr[0]["item_size"];
                    dr["real_qty"] = qtyTmp;
                    dr["large_qty"] = qtyTmp / SIString.TryDec(dr["unit_spec"]);
                    // A price of 0 in the input means "use the catalog price": input price 0 takes
                    // valid_price from the catalog, while input 4.5 is used as given.
                    dr["valid_price"] = SIString.TryDec(drIn["price"]) == 0 ? drImportArr[0]["valid_price"] : drIn["price"];
                    dr["sub_amt"] = qtyTmp * SIString.TryDec(dr["valid_price"]);
                    dr["sale_price"] = drImportArr[0]["sale_price"];
                    dr["orgi_price"] = drImportArr[0]["scheme_price"];
                    dr["memo"] = string.Empty;
                    dr["item_unitcode"] = drImportArr[0]["item_unitcode"];
                    _DtImprot.Rows.Add(dr);
                }
                else
                {
                    // Codes matching no item are listed as not imported.
                    this._DtNotImport.Rows.Add(new object[] { itemNoTmp, "商品不存在或为淘汰商品！" });
                }
            }
        }


        protected override void InitOnceOnLoad()
        {
            // Electronic scale settings are loaded once when the form is first shown, before any
            // weighing.
            InitParams.InitElectronicScaleParams();
        }


        protected override void SetSupplyValue(string supplyNo)
        {
            // A supplier value handed in by the base class is used as the sending branch.
            this.ucOutBranch.RealValue = supplyNo;
        }
    }
}
