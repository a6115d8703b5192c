using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules
{
    public class FrmSheetMM : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucConsigner = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucOutBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucVoucherNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            this.txtMemo.TabIndex = 96;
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
            this.ucConsigner.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.LocalDB;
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
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.ucBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.AllDataBase;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 88;
            this.ucBranchNO.TabStop = false;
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
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.ucOutBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchBase | EVMETOR.Renbenor.Model.SearchCodeFlag.AllDataBase;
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
            this.uctlSheetNo.TabStop = false;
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
            this.ucVoucherNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.IMSheetMasterOut;
            this.ucVoucherNo.Size = new System.Drawing.Size(335, 23);
            this.ucVoucherNo.TabIndex = 94;
            this.ucVoucherNo.Title = "原始单号:";
            this.ucVoucherNo.TitleIsVisble = true;
            this.ucVoucherNo.Value = "";
            // 
            // FrmSheetMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetMD";
            this.Text = "调拨差异单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #region Instance Variables
        // 必需要用到的BLL类
        private EVMETOR.Renbenor.BLL.IMSheetMasterBll _iMSheetMasterBll = new EVMETOR.Renbenor.BLL.IMSheetMasterBll();
        private EVMETOR.Renbenor.BLL.BDItemInfoBll _itemInfoBll = new EVMETOR.Renbenor.BLL.BDItemInfoBll();
        private EVMETOR.Renbenor.BLL.BDSupcustInfoBll _supcustInfoBll = new EVMETOR.Renbenor.BLL.BDSupcustInfoBll();
        #endregion
        #region Constructors

        public FrmSheetMM()
        {

            this._transNo = EVMETOR.Renbenor.Model.SheetTransNo.MM;
            this._domainModel = new EVMETOR.Renbenor.Model.t_im_sheet_master();
            this._baseSheetBll = this._iMSheetMasterBll;
            InitializeComponent();

        }
        public FrmSheetMM(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        #endregion
        #region Methods 函数
        /// <summary>
        /// 设置明细单列，子类可复写
        /// 列名要按顺序，否则程序自动判断行合计会异常
        /// </summary>
        protected override List<EVMETOR.ExControls.DataColumnParm> SetDetailSheetColumns()
        {
            List<EVMETOR.ExControls.DataColumnParm> columns = new List<EVMETOR.ExControls.DataColumnParm>() {
                new EVMETOR.ExControls.DataColumnParm("item_no","货号",80,EVMETOR.ExControls.AlignmentMethod.Center,false,
                    EVMETOR.ExControls.GlobalFormatType.Word,EVMETOR.ExControls.PriceGrantType.NONE,true,false,true),
                new EVMETOR.ExControls.DataColumnParm("item_name","品名",150,EVMETOR.ExControls.AlignmentMethod.Center,true,true),
                new EVMETOR.ExControls.DataColumnParm("unit_no","单位",40,true),
                new EVMETOR.ExControls.DataColumnParm("purchase_spec", "进货规格", 70, EVMETOR.ExControls.AlignmentMethod.Center, true),
                new EVMETOR.ExControls.DataColumnParm("large_qty","箱数",60,EVMETOR.ExControls.AlignmentMethod.Right,true,
                    EVMETOR.ExControls.GlobalFormatType.BigQtyDecimal, EVMETOR.ExControls.PriceGrantType.NONE,true,false,true),
                new EVMETOR.ExControls.DataColumnParm("real_qty","数量",60,EVMETOR.ExControls.AlignmentMethod.Right,true,
                    EVMETOR.ExControls.GlobalFormatType.BigQtyDecimal, EVMETOR.ExControls.PriceGrantType.NONE,true,false,true),
                new EVMETOR.ExControls.DataColumnParm("valid_price","单价",80,EVMETOR.ExControls.AlignmentMethod.Right,false,
                    EVMETOR.ExControls.GlobalFormatType.Cost,EVMETOR.ExControls.PriceGrantType.AmtPriceEdit,true,false,true),
                new EVMETOR.ExControls.DataColumnParm("sub_amt","金额",80,EVMETOR.ExControls.AlignmentMethod.Right,true,
                    EVMETOR.ExControls.GlobalFormatType.Money,EVMETOR.ExControls.PriceGrantType.AmtPriceEdit,true,true,true),
                new EVMETOR.ExControls.DataColumnParm("orgi_price","配送价",100,EVMETOR.ExControls.AlignmentMethod.Right,false,
                    EVMETOR.ExControls.GlobalFormatType.Money,EVMETOR.ExControls.PriceGrantType.PriceShow,true,true,false),               
                 new EVMETOR.ExControls.DataColumnParm("memo","备注",150,EVMETOR.ExControls.AlignmentMethod.Center,false,
                    EVMETOR.ExControls.GlobalFormatType.Word,EVMETOR.ExControls.PriceGrantType.NONE,true,false,false),
                };
            return columns;
        }

 
        protected override void InitSheetMaster()
        {
            EVMETOR.Renbenor.Model.t_im_sheet_master model = _iMSheetMasterBll.GetEntity(_sheetNo) as EVMETOR.Renbenor.Model.t_im_sheet_master;
            // A new sheet (no sheet number) shows an empty one of this kind.
            if (model == null)
                model = new EVMETOR.Renbenor.Model.t_im_sheet_master { trans_no = _transNo.ToString(), oper_id = EVMETOR.Renbenor.Common.Global.GOper.OperId, oper_date = DateTime.Now };
            pnlMasterInfo.Enabled = false;
            dgvDetail.ReadOnly = true;
            dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            base.SetSheetControlsState();

            //给表头赋值
            if (string.IsNullOrEmpty(model.sheet_no)) { model.sheet_no = string.Empty; }
            if (string.IsNullOrEmpty(model.branch_no)) { model.branch_no = string.Empty; }
            if (string.IsNullOrEmpty(model.supcust_no)) { model.supcust_no = string.Empty; }

            uctlSheetNo.Value = model.sheet_no;
            ucOutBranch.Value=model.branch_no;
            ucOutBranch.ObjName = model.branch_name;
            ucBranchNO.Value = model.d_branch_no;
            ucBranchNO.ObjName = model.d_branch_name;
            ucConsigner.Value = model.order_man;
            ucConsigner.RealValue = model.order_man;//存放业务员的编码 
            ucVoucherNo.Value= model.voucher_no;
            txtMemo.Text = model.memo;

            uctvOperId.Value = model.oper_id;
            uctvOperDate.Value = model.oper_date.ToString();
            uctvConfirmMan.Value = model.confirm_man;
            uctvWorkDate.Value = model.work_date.ToString();

            //明细数据
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
        }

        protected override List<EVMETOR.Hardware.Printer.PrintString> GetPosPrintList()
        {
            List<EVMETOR.Hardware.Printer.PrintString> list = new List<EVMETOR.Hardware.Printer.PrintString>();

            list.Add(new EVMETOR.Hardware.Printer.PrintString(this.Text, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty.PadLeft(EVMETOR.Renbenor.Device.PrintInfo.PrtLen, '-')));

            list.Add(new EVMETOR.Hardware.Printer.PrintString("调出分店:" + ucOutBranch.ObjName, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("调入分店:" + ucBranchNO.ObjName, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("单    号:" + uctlSheetNo.Value, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("原始单号:" + ucVoucherNo.Value, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            if (uctvConfirmMan.Value.Trim() != "")
            {
                list.Add(new EVMETOR.Hardware.Printer.PrintString("审 核 人:" + uctvConfirmMan.Value, EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            list.Add(new EVMETOR.Hardware.Printer.PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), EVMETOR.Renbenor.Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            EVMETOR.Renbenor.Client.Common.GPrinter.GetDetailTitle(list);

            string iString = string.Empty;
            //使用条形码纯数字打印，还是货号加名称打印 1 条形码  0 货号加名称
            string sheetPosPrint = "0"; //默认 0(货号名称)
            try
            {
                //当查询无结果时抛出异常，将使用0(货号名称)
                sheetPosPrint = EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
            }

            string itemName = string.Empty;
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                iString = string.Empty;

                itemName = EVMETOR.Renbenor.Util.SIString.TryStr(dr["item_no"]) + "/" + EVMETOR.Renbenor.Util.SIString.TryStr(dr["item_name"]);
                if (sheetPosPrint == "0")
                {
                    itemName = EVMETOR.Renbenor.Util.SIString.TryStr(dr["item_subno"]) + "/" + EVMETOR.Renbenor.Util.SIString.TryStr(dr["item_name"]);
                }

                iString = EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx(itemName, EVMETOR.Renbenor.Device.PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(dr["valid_price"]).ToString("0.00"), EVMETOR.Renbenor.Device.PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(dr["real_qty"]).ToString("0.00"), EVMETOR.Renbenor.Device.PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(dr["sub_amt"]).ToString("0.00"), EVMETOR.Renbenor.Device.PrintInfo.CntLen, ContentAlignment.MiddleRight);

                list.Add(new EVMETOR.Hardware.Printer.PrintString(iString));
            }


            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty.PadLeft(EVMETOR.Renbenor.Device.PrintInfo.PrtLen, '-')));
            iString = EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx("合计:", EVMETOR.Renbenor.Device.PrintInfo.ItemLen, ContentAlignment.MiddleLeft);

            iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx(string.Empty, EVMETOR.Renbenor.Device.PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx((EVMETOR.Renbenor.Util.SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", ""))).ToString("0.00"), EVMETOR.Renbenor.Device.PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            iString += EVMETOR.Hardware.Printer.PrintString.PrintStrAlignEx((EVMETOR.Renbenor.Util.SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""))).ToString("0.00"), EVMETOR.Renbenor.Device.PrintInfo.CntLen, ContentAlignment.MiddleRight);
            list.Add(new EVMETOR.Hardware.Printer.PrintString(iString));

            

            //签名
            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("业 务 员:" + ucConsigner.ObjName));
            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("取货签名:"));
            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty));
            list.Add(new EVMETOR.Hardware.Printer.PrintString("收货签名:"));
            list.Add(new EVMETOR.Hardware.Printer.PrintString(string.Empty));


            return list;
        }

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            //准备打印实体数据
            _printInitData.DgvCols = dgvDetail.ListColumn;//打印的列要与表格绑定的列设置一致
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = EVMETOR.Renbenor.Client.Template.PrintSheetTypeEnum.SheetMD;//这地方调用PrintSheet2无论写入什么值，实体上必须要有值，不为空
            Dictionary<string, object> sqlParams = new Dictionary<string, object>();
            sqlParams.Add("ItemTable", dgvDetail.DtSource);
            sqlParams.Add("sheet_no", uctlSheetNo.Value);
            sqlParams.Add("print_title", "调拨差异单");
            sqlParams.Add("order_no", ucVoucherNo.Value);
            sqlParams.Add("operatorName", uctvOperId.Value);

            sqlParams.Add("order_man", ucConsigner.ObjName);
            sqlParams.Add("oper_date", DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            sqlParams.Add("branch_name", ucBranchNO.ObjName);
            sqlParams.Add("d_branch_name", ucOutBranch.ObjName);
            sqlParams.Add("memo", txtMemo.Text);

            sqlParams.Add("confirm_man", uctvConfirmMan.Value);
            sqlParams.Add("work_date", uctvWorkDate.Value == "" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            sqlParams.Add("sheet_status", _sheetState == EVMETOR.Renbenor.Model.SheetState.Save ? "已保存" : "已审核");

            _printInitData.ParamterValues = sqlParams;

            EVMETOR.Renbenor.Client.Template.PrintSheet2.PrintSheet(_printInitData);

        }
        #endregion
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucConsigner;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucOutBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private UControls.UCSearchCode ucVoucherNo;


    }
}
