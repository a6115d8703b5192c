/*
 * Edits a price-adjustment sheet. The sheet is a master record plus a grid that holds, per item,
 * old and new purchase, wholesale, retail, distribution, five member and eight numbered wholesale
 * prices. The constructor reads system parameters into _htSysVar and moves controls around on
 * screens of 800x600 or smaller. InitSheetMaster then loads or creates the sheet and restores
 * seventeen price-type checkboxes from a flag string; each checkbox shows or hides its grid
 * columns and keeps dgvDetail.ListColumn in step. Typed, selected, scanned and imported items all
 * take their prices from the branch price table for GVar.BranchNo, and saving writes the
 * checkboxes back through GetBranchList.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品调价单
    /// </summary>
    public class FrmSheetPX : FrmSheet
    {
        /// <summary>
        /// Container for the designer-created components; Dispose releases it when the form is
        /// disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        /// <summary>
        /// Read-only sheet number box, filled from the loaded or new entity in InitSheetMaster and
        /// passed to the printout as sheet_no.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        /// <summary>
        /// Effective-date picker. MasterDataValiad rejects a date earlier than today, and
        /// GetMasterEntityData stores it with the time part dropped.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtValidDate;
        /// <summary>
        /// Memo box limited to 30 characters (ByteCount 60); its trimmed text becomes the entity
        /// memo and is also printed.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        /// <summary>
        /// Hidden label sitting next to txtBranchList2; both stay invisible in either layout.
        /// </summary>
        private EVMETOR.Win.Controls.LabelEx lbOrderAmt;
        /// <summary>
        /// The four read-only text views below show who created and approved the sheet and when;
        /// InitSheetMaster fills them and tlMain_Print reads them back.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        /// <summary>
        /// Hidden, disabled box that carries branch_list2 from the loaded entity to the saved one
        /// unchanged, so the value survives a save without being shown.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBranchList2;
        /// <summary>
        /// Disabled branch picker; it only displays the sheet's branch_no, and GetMasterEntityData
        /// copies its Value back into branch_no.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscBranch;
        /// <summary>
        /// Seventeen price-type checkboxes follow. Each maps to one position of the flag string
        /// stored in branch_list, and each CheckedChanged handler shows or hides the matching
        /// old/new grid columns.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice5;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice4;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice3;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice2;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip5;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip4;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip3;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip2;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbDcmPrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbSalePrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice;
        /// <summary>
        /// cbInPrice, cbWsPrice, cbSalePrice and cbDcmPrice occupy flag positions 0 to 3; cbVip1-5
        /// take positions 4 to 8 and cbWsPrice1-8 take positions 9 to 16.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbInPrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice8;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice7;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice6;

        /// <summary>
        /// Business layer for price-flow sheets. The constructor also assigns this instance to
        /// _baseSheetBll, so base-class sheet calls and this form's own calls share it.
        /// </summary>
        private PCPriceFlowMasterBll _pcPriceFlowMasterBll = new PCPriceFlowMasterBll();
        /// <summary>
        /// Item master access: item lookup by code or self-code, stock quantity, and the
        /// discontinued-status check used in validation.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Branch price table access; each item entry path queries it by item_no and GVar.BranchNo
        /// to obtain current prices and sale_min_price.
        /// </summary>
        private PCBranchPriceBll _pcBranchPriceBill = new PCBranchPriceBll();
        /// <summary>
        /// Sheet-to-branch link rows, written after a save and removed after a delete once the
        /// master row is gone.
        /// </summary>
        private PCBranchDataBll _pcBranchDataBill = new PCBranchDataBll();
        /// <summary>
        /// System parameters keyed by name, read through SIString.TryInt/TryStr in column setup and
        /// sheet loading.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        /// <summary>
        /// Disposes the designer container before the base form so components created with
        /// this.components are released with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container; a finalizer call (disposing false)
            // skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always delegates to the base so the inherited panels and grid are disposed too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the master-panel controls, sizes the inherited panels and wires
        /// each checkbox to its CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtBranchList2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.cbInPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbSalePrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbDcmPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip1 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip2 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice3 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice2 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice1 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip5 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip4 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip3 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice5 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice4 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice8 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice7 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice6 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1014, 627);
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice8);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice7);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice6);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice5);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice4);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice3);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice2);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice1);
            this.pnlMasterInfo.Controls.Add(this.cbVip5);
            this.pnlMasterInfo.Controls.Add(this.cbVip4);
            this.pnlMasterInfo.Controls.Add(this.cbVip3);
            this.pnlMasterInfo.Controls.Add(this.cbVip2);
            this.pnlMasterInfo.Controls.Add(this.cbVip1);
            this.pnlMasterInfo.Controls.Add(this.cbDcmPrice);
            this.pnlMasterInfo.Controls.Add(this.cbSalePrice);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice);
            this.pnlMasterInfo.Controls.Add(this.cbInPrice);
            this.pnlMasterInfo.Controls.Add(this.ucscBranch);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.ucdtValidDate);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtBranchList2);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 180);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBranchList2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucdtValidDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbInPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbSalePrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbDcmPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip5, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice5, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice6, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice7, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice8, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(15, 159);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 49;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(9, 37);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucdtValidDate
            // 
            this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucdtValidDate.CtlWidth = 120;
            this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
            this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtValidDate.EndDate = false;
            this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtValidDate.IsEnable = true;
            this.ucdtValidDate.Location = new System.Drawing.Point(269, 57);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 21);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "生效日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(77, 153);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(533, 60);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "门店列表:";
            this.lbOrderAmt.UserProperty = "";
            this.lbOrderAmt.Visible = false;
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 27);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(736, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 79);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 106);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtBranchList2
            // 
            this.txtBranchList2.Enabled = false;
            this.txtBranchList2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBranchList2.Location = new System.Drawing.Point(612, 57);
            this.txtBranchList2.Name = "txtBranchList2";
            this.txtBranchList2.Size = new System.Drawing.Size(100, 21);
            this.txtBranchList2.TabIndex = 7;
            this.txtBranchList2.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.txtBranchList2.Visible = false;
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CtlWidth = 100;
            this.ucscBranch.isButtonEnable = false;
            this.ucscBranch.isEnable = false;
            this.ucscBranch.Location = new System.Drawing.Point(12, 57);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = SearchCodeFlag.Branch;
            this.ucscBranch.Size = new System.Drawing.Size(200, 23);
            this.ucscBranch.TabIndex = 64;
            this.ucscBranch.Title = "分   店:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // cbInPrice
            // 
            this.cbInPrice.AutoSize = true;
            this.cbInPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbInPrice.Location = new System.Drawing.Point(78, 86);
            this.cbInPrice.Name = "cbInPrice";
            this.cbInPrice.Size = new System.Drawing.Size(48, 16);
            this.cbInPrice.TabIndex = 65;
            this.cbInPrice.Text = "进价";
            this.cbInPrice.UseVisualStyleBackColor = true;
            this.cbInPrice.CheckedChanged += new System.EventHandler(this.cbInPrice_CheckedChanged);
            // 
            // cbWsPrice
            // 
            this.cbWsPrice.AutoSize = true;
            this.cbWsPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice.Location = new System.Drawing.Point(174, 86);
            this.cbWsPrice.Name = "cbWsPrice";
            this.cbWsPrice.Size = new System.Drawing.Size(60, 16);
            this.cbWsPrice.TabIndex = 66;
            this.cbWsPrice.Text = "批发价";
            this.cbWsPrice.UseVisualStyleBackColor = true;
            this.cbWsPrice.CheckedChanged += new System.EventHandler(this.cbWsPrice_CheckedChanged);
            // 
            // cbSalePrice
            // 
            this.cbSalePrice.AutoSize = true;
            this.cbSalePrice.BackColor = System.Drawing.Color.Transparent;
            this.cbSalePrice.Location = new System.Drawing.Point(270, 86);
            this.cbSalePrice.Name = "cbSalePrice";
            this.cbSalePrice.Size = new System.Drawing.Size(60, 16);
            this.cbSalePrice.TabIndex = 67;
            this.cbSalePrice.Text = "零售价";
            this.cbSalePrice.UseVisualStyleBackColor = true;
            this.cbSalePrice.CheckedChanged += new System.EventHandler(this.cbSalePrice_CheckedChanged);
            // 
            // cbDcmPrice
            // 
            this.cbDcmPrice.AutoSize = true;
            this.cbDcmPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbDcmPrice.Location = new System.Drawing.Point(377, 86);
            this.cbDcmPrice.Name = "cbDcmPrice";
            this.cbDcmPrice.Size = new System.Drawing.Size(60, 16);
            this.cbDcmPrice.TabIndex = 68;
            this.cbDcmPrice.Text = "配送价";
            this.cbDcmPrice.UseVisualStyleBackColor = true;
            this.cbDcmPrice.CheckedChanged += new System.EventHandler(this.cbDcmPrice_CheckedChanged);
            // 
            // cbVip1
            // 
            this.cbVip1.AutoSize = true;
            this.cbVip1.BackColor = System.Drawing.Color.Transparent;
            this.cbVip1.Location = new System.Drawing.Point(473, 86);
            this.cbVip1.Name = "cbVip1";
            this.cbVip1.Size = new System.Drawing.Size(66, 16);
            this.cbVip1.TabIndex = 69;
            this.cbVip1.Text = "会员价1";
            this.cbVip1.UseVisualStyleBackColor = true;
            this.cbVip1.CheckedChanged += new System.EventHandler(this.cbVip1_CheckedChanged);
            // 
            // cbVip2
            // 
            this.cbVip2.AutoSize = true;
            this.cbVip2.BackColor = System.Drawing.Color.Transparent;
            this.cbVip2.Location = new System.Drawing.Point(579, 86);
            this.cbVip2.Name = "cbVip2";
            this.cbVip2.Size = new System.Drawing.Size(66, 16);
            this.cbVip2.TabIndex = 70;
            this.cbVip2.Text = "会员价2";
            this.cbVip2.UseVisualStyleBackColor = true;
            this.cbVip2.CheckedChanged += new System.EventHandler(this.cbVip2_CheckedChanged);
            // 
            // cbWsPrice3
            // 
            this.cbWsPrice3.AutoSize = true;
            this.cbWsPrice3.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice3.Location = new System.Drawing.Point(579, 106);
            this.cbWsPrice3.Name = "cbWsPrice3";
            this.cbWsPrice3.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice3.TabIndex = 76;
            this.cbWsPrice3.Text = "批发价3";
            this.cbWsPrice3.UseVisualStyleBackColor = true;
            this.cbWsPrice3.CheckedChanged += new System.EventHandler(this.cbWsPrice3_CheckedChanged);
            // 
            // cbWsPrice2
            // 
            this.cbWsPrice2.AutoSize = true;
            this.cbWsPrice2.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice2.Location = new System.Drawing.Point(473, 106);
            this.cbWsPrice2.Name = "cbWsPrice2";
            this.cbWsPrice2.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice2.TabIndex = 75;
            this.cbWsPrice2.Text = "批发价2";
            this.cbWsPrice2.UseVisualStyleBackColor = true;
            this.cbWsPrice2.CheckedChanged += new System.EventHandler(this.cbWsPrice2_CheckedChanged);
            // 
            // cbWsPrice1
            // 
            this.cbWsPrice1.AutoSize = true;
            this.cbWsPrice1.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice1.Location = new System.Drawing.Point(377, 106);
            this.cbWsPrice1.Name = "cbWsPrice1";
            this.cbWsPrice1.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice1.TabIndex = 74;
            this.cbWsPrice1.Text = "批发价1";
            this.cbWsPrice1.UseVisualStyleBackColor = true;
            this.cbWsPrice1.CheckedChanged += new System.EventHandler(this.cbWsPrice1_CheckedChanged);
            // 
            // cbVip5
            // 
            this.cbVip5.AutoSize = true;
            this.cbVip5.BackColor = System.Drawing.Color.Transparent;
            this.cbVip5.Location = new System.Drawing.Point(270, 106);
            this.cbVip5.Name = "cbVip5";
            this.cbVip5.Size = new System.Drawing.Size(66, 16);
            this.cbVip5.TabIndex = 73;
            this.cbVip5.Text = "会员价5";
            this.cbVip5.UseVisualStyleBackColor = true;
            this.cbVip5.CheckedChanged += new System.EventHandler(this.cbVip5_CheckedChanged);
            // 
            // cbVip4
            // 
            this.cbVip4.AutoSize = true;
            this.cbVip4.BackColor = System.Drawing.Color.Transparent;
            this.cbVip4.Location = new System.Drawing.Point(174, 106);
            this.cbVip4.Name = "cbVip4";
            this.cbVip4.Size = new System.Drawing.Size(66, 16);
            this.cbVip4.TabIndex = 72;
            this.cbVip4.Text = "会员价4";
            this.cbVip4.UseVisualStyleBackColor = true;
            this.cbVip4.CheckedChanged += new System.EventHandler(this.cbVip4_CheckedChanged);
            // 
            // cbVip3
            // 
            this.cbVip3.AutoSize = true;
            this.cbVip3.BackColor = System.Drawing.Color.Transparent;
            this.cbVip3.Location = new System.Drawing.Point(78, 106);
            this.cbVip3.Name = "cbVip3";
            this.cbVip3.Size = new System.Drawing.Size(66, 16);
            this.cbVip3.TabIndex = 71;
            this.cbVip3.Text = "会员价3";
            this.cbVip3.UseVisualStyleBackColor = true;
            this.cbVip3.CheckedChanged += new System.EventHandler(this.cbVip3_CheckedChanged);
            // 
            // cbWsPrice5
            // 
            this.cbWsPrice5.AutoSize = true;
            this.cbWsPrice5.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice5.Location = new System.Drawing.Point(174, 128);
            this.cbWsPrice5.Name = "cbWsPrice5";
            this.cbWsPrice5.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice5.TabIndex = 78;
            this.cbWsPrice5.Text = "批发价5";
            this.cbWsPrice5.UseVisualStyleBackColor = true;
            this.cbWsPrice5.CheckedChanged += new System.EventHandler(this.cbWsPrice5_CheckedChanged);
            // 
            // cbWsPrice4
            // 
            this.cbWsPrice4.AutoSize = true;
            this.cbWsPrice4.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice4.Location = new System.Drawing.Point(78, 128);
            this.cbWsPrice4.Name = "cbWsPrice4";
            this.cbWsPrice4.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice4.TabIndex = 77;
            this.cbWsPrice4.Text = "批发价4";
            this.cbWsPrice4.UseVisualStyleBackColor = true;
            this.cbWsPrice4.CheckedChanged += new System.EventHandler(this.cbWsPrice4_CheckedChanged);
            // 
            // cbWsPrice8
            // 
            this.cbWsPrice8.AutoSize = true;
            this.cbWsPrice8.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice8.Location = new System.Drawing.Point(473, 128);
            this.cbWsPrice8.Name = "cbWsPrice8";
            this.cbWsPrice8.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice8.TabIndex = 81;
            this.cbWsPrice8.Text = "批发价8";
            this.cbWsPrice8.UseVisualStyleBackColor = true;
            this.cbWsPrice8.CheckedChanged += new System.EventHandler(this.cbWsPrice8_CheckedChanged);
            // 
            // cbWsPrice7
            // 
            this.cbWsPrice7.AutoSize = true;
            this.cbWsPrice7.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice7.Location = new System.Drawing.Point(377, 128);
            this.cbWsPrice7.Name = "cbWsPrice7";
            this.cbWsPrice7.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice7.TabIndex = 80;
            this.cbWsPrice7.Text = "批发价7";
            this.cbWsPrice7.UseVisualStyleBackColor = true;
            this.cbWsPrice7.CheckedChanged += new System.EventHandler(this.cbWsPrice7_CheckedChanged);
            // 
            // cbWsPrice6
            // 
            this.cbWsPrice6.AutoSize = true;
            this.cbWsPrice6.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice6.Location = new System.Drawing.Point(269, 128);
            this.cbWsPrice6.Name = "cbWsPrice6";
            this.cbWsPrice6.Size = new System.Drawing.Size(66, 16);
            this.cbWsPrice6.TabIndex = 79;
            this.cbWsPrice6.Text = "批发价6";
            this.cbWsPrice6.UseVisualStyleBackColor = true;
            this.cbWsPrice6.CheckedChanged += new System.EventHandler(this.cbWsPrice6_CheckedChanged);
            // 
            // FrmSheetPX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetPX";
            this.Text = "商品调价单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the sheet type, the domain model and the business object, seeds and loads system
        /// parameters, builds the controls and then, for small screens, repositions them.
        /// </summary>
        public FrmSheetPX()
        {
            // The transaction code is used as the entity trans_no and is passed to
            // GPubClass.CheckInput when a typed item code is validated.
            _transNo = SheetTransNo.PX;
            // Placeholder model; InitSheetMaster replaces it with the loaded entity when the sheet
            // exists, and GetMasterEntityData reuses it for non-new sheets.
            _domainModel = new t_pc_price_flow_master();
            // Routes base-class sheet operations, such as GetDataBySheetNo in InitSheetMaster,
            // through the same instance this form uses directly.
            _baseSheetBll = _pcPriceFlowMasterBll;
            // Defaults are added before GetSysParm so every key exists; any key the call leaves
            // unchanged keeps these values, and the later ToString() calls on these entries cannot
            // hit a missing key.
            _htSysVar.Add("num_vip_price", "1");
            _htSysVar.Add("num_base_price", "1");
            // Default flag string of seventeen zeros, one position per checkbox, used as the
            // starting selection for a new sheet.
            _htSysVar.Add("px_use_string", "00000000000000000");
            // "1" makes the item_subno column visible in SetDetailSheetColumns; any other value
            // leaves it hidden.
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // Loads parameters for the "000" scope into the table in place; this must run before
            // InitializeComponent and before the base form calls SetDetailSheetColumns and
            // InitSheetMaster, which read the table.
            GCommonBll.GetSysParm("000", _htSysVar);
            // Designer layout is built first so the small-screen block below can override sizes
            // and locations on existing controls.
            InitializeComponent();
            // Only the primary screen is measured, so on multi-monitor setups the layout choice
            // follows that screen regardless of where the form opens.
            Rectangle rect = Screen.PrimaryScreen.Bounds; 
            //小于 800 * 600 ,重新设定控件大小及位置  2011-09-21
            if ((rect.Width <= 800) || (rect.Height <= 600))
            {
                // Compact layout for a width of 800 or less or a height of 600 or less; for
                // example 1024x768 keeps the designer layout while 800x600 takes this branch.
                lbmeno.Location = new Point(15, 159);
                lbmeno.Size = new System.Drawing.Size(59, 12);
                // The sheet number box narrows from 635 to 473 pixels so the operator fields,
                // moved from x 736 to x 563, fit beside it.
                uctlSheetNo.CtlWidth = 473;
                uctlSheetNo.Location = new Point(72, 30);
                uctlSheetNo.Size = new System.Drawing.Size(480, 22);
                lbSheetNo.Anchor = ((AnchorStyles.Left));
                lbSheetNo.AutoSize = true;
                lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                // The label font, text and other properties are reassigned with the same values
                // the designer set; the remaining lines of this kind keep both layouts in one
                // place.
                lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
                lbSheetNo.Location = new Point(9, 37);
                lbSheetNo.Name = "lbSheetNo";
                lbSheetNo.Size = new System.Drawing.Size(65, 12);
                lbSheetNo.TabIndex = 43;
                lbSheetNo.Text = "单 据 号:";
                lbSheetNo.UserProperty = "";
                // The date picker moves from x 269 to x 202 and its inner width drops from 120 to
                // 100.
                ucdtValidDate.Anchor = ((System.Windows.Forms.AnchorStyles.Left));
                ucdtValidDate.CtlWidth = 100;
                ucdtValidDate.CustomFormat = "yyyy-MM-dd";
                ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
                ucdtValidDate.EndDate = false;
                ucdtValidDate.Format = DateTimePickerFormat.Custom;
                ucdtValidDate.IsEnable = true;
                // New x position so the date picker follows the narrower branch picker, whose
                // width falls from 200 to 177 further down.
                ucdtValidDate.Location = new Point(202, 57);
                ucdtValidDate.Name = "ucdtValidDate";
                ucdtValidDate.Size = new System.Drawing.Size(185, 21);
                ucdtValidDate.TabIndex = 4;
                ucdtValidDate.Title = "生效日期:";
                txtMemo.Anchor = ((System.Windows.Forms.AnchorStyles.Left));
                txtMemo.ByteCount = 60;
                txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtMemo.Location = new Point(77, 153);
                txtMemo.MaxLength = 30;
                txtMemo.Name = "txtMemo";
                // The memo box shrinks from 635 to 472 pixels wide, ending roughly under the sheet
                // number box.
                txtMemo.Size = new System.Drawing.Size(472, 21);
                txtMemo.TabIndex = 8;
                // The hidden label and its hidden text box are still repositioned so they line up
                // if ever made visible.
                lbOrderAmt.Anchor = ((AnchorStyles.Left));
                lbOrderAmt.AutoSize = true;
                lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
                lbOrderAmt.Location = new Point(394, 61);
                lbOrderAmt.Name = "lbOrderAmt";
                lbOrderAmt.Size = new System.Drawing.Size(59, 12);
                lbOrderAmt.TabIndex = 56;
                lbOrderAmt.Text = "门店列表:";
                lbOrderAmt.UserProperty = "";
                lbOrderAmt.Visible = false;
                // The four read-only operator and date views move left to x 563 and shrink to
                // about 186x21, keeping their 26-27 pixel vertical spacing.
                uctvOperId.Anchor = ((AnchorStyles.Left));
                uctvOperId.ByteCount = 20000;
                uctvOperId.CtlWidth = 120;
                uctvOperId.isReadOnly = true;
                uctvOperId.Location = new Point(563, 30);
                uctvOperId.Name = "uctvOperId";
                uctvOperId.PasswordChar = '\0';
                uctvOperId.Size = new System.Drawing.Size(187, 21);
                uctvOperId.TabIndex = 60;
                uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperId.Title = "制 单 人:";

                uctvOperId.txtEnabled = true;
                uctvOperId.Value = "";
                uctvOperDate.Anchor = ((System.Windows.Forms.AnchorStyles.Left));
                uctvOperDate.ByteCount = 20000;
                uctvOperDate.CtlWidth = 120;
                uctvOperDate.isReadOnly = true;
                uctvOperDate.Location = new Point(563, 53);
                uctvOperDate.Name = "uctvOperDate";
                uctvOperDate.PasswordChar = '\0';
                uctvOperDate.Size = new System.Drawing.Size(186, 21);
                uctvOperDate.TabIndex = 61;
                uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperDate.Title = "制单日期:";
                uctvOperDate.txtEnabled = true;
                uctvOperDate.Value = "";
                uctvConfirmMan.Anchor = ((System.Windows.Forms.AnchorStyles.Left));
                uctvConfirmMan.ByteCount = 20000;
                uctvConfirmMan.CtlWidth = 120;
                uctvConfirmMan.isReadOnly = true;
                uctvConfirmMan.Location = new Point(563, 79);
                uctvConfirmMan.Name = "uctvConfirmMan";
                uctvConfirmMan.PasswordChar = '\0';
                uctvConfirmMan.Size = new System.Drawing.Size(185, 22);
                uctvConfirmMan.TabIndex = 62;
                uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvConfirmMan.Title = "审 核 人:";
                uctvConfirmMan.txtEnabled = true;
                uctvConfirmMan.Value = "";
                uctvWorkDate.Anchor = ((AnchorStyles.Left));
                uctvWorkDate.ByteCount = 20000;
                uctvWorkDate.CtlWidth = 120;
                uctvWorkDate.isReadOnly = true;
                uctvWorkDate.Location = new Point(563, 106);
                uctvWorkDate.Name = "uctvWorkDate";
                uctvWorkDate.PasswordChar = '\0';
                uctvWorkDate.Size = new System.Drawing.Size(186, 21);
                uctvWorkDate.TabIndex = 63;
                uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvWorkDate.Title = "审核日期:";
                uctvWorkDate.txtEnabled = true;
                uctvWorkDate.Value = "";
                // Hidden branch-list box repositioned to x 453 with width 98; it stays disabled
                // and invisible.
                txtBranchList2.Enabled = false;
                txtBranchList2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtBranchList2.Location = new Point(453, 57);
                txtBranchList2.Name = "txtBranchList2";
                txtBranchList2.Size = new System.Drawing.Size(98, 21);
                txtBranchList2.TabIndex = 7;
                txtBranchList2.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                txtBranchList2.Visible = false;
                // Branch picker keeps its disabled state; only its width and inner width change
                // (200 to 177, 100 to 80).
                ucscBranch.BackValue = null;
                ucscBranch.CtlWidth = 80;
                ucscBranch.isButtonEnable = false;
                ucscBranch.isEnable = false;
                ucscBranch.Location = new Point(12, 57);
                ucscBranch.MuteChoose = false;
                ucscBranch.Name = "ucscBranch";

                ucscBranch.SearchFlag = SearchCodeFlag.Branch;
                ucscBranch.Size = new System.Drawing.Size(177, 23);
                ucscBranch.TabIndex = 64;
                ucscBranch.Title = "分   店:";
                ucscBranch.TitleIsVisble = true;
                ucscBranch.Value = "";
                // The checkbox grid is repacked from about 96-pixel columns (78, 174, 270, 377,
                // 473, 579) to about 70-pixel columns (78, 146, 216, 286, 356, 432), keeping the
                // same three rows at y 86, 106 and 128.
                cbInPrice.AutoSize = true;
                cbInPrice.BackColor = System.Drawing.Color.Transparent;
                cbInPrice.Location = new Point(78, 86);
                cbInPrice.Name = "cbInPrice";
                cbInPrice.Size = new System.Drawing.Size(48, 16);
                cbInPrice.TabIndex = 65;
                cbInPrice.Text = "进价";
                cbInPrice.UseVisualStyleBackColor = true;
                // InitializeComponent has already attached this handler, so each += in this block
                // adds a second subscription and on small screens each toggle runs its handler
                // twice; the handlers only set visibility, so the outcome is unchanged.
                cbInPrice.CheckedChanged += new System.EventHandler(this.cbInPrice_CheckedChanged);
                cbWsPrice.AutoSize = true;
                cbWsPrice.BackColor = System.Drawing.Color.Transparent;
                // Second slot of the first row, moved from x 174 to x 146.
                cbWsPrice.Location = new Point(146, 86);
                cbWsPrice.Name = "cbWsPrice";
                cbWsPrice.Size = new System.Drawing.Size(60, 16);
                cbWsPrice.TabIndex = 66;
                cbWsPrice.Text = "批发价";
                cbWsPrice.UseVisualStyleBackColor = true;
                cbWsPrice.CheckedChanged += new System.EventHandler(this.cbWsPrice_CheckedChanged);
                cbSalePrice.AutoSize = true;
                cbSalePrice.BackColor = System.Drawing.Color.Transparent;
                cbSalePrice.Location = new Point(216, 86);
                cbSalePrice.Name = "cbSalePrice";
                cbSalePrice.Size = new System.Drawing.Size(60, 16);
                cbSalePrice.TabIndex = 67;
                cbSalePrice.Text = "零售价";
                cbSalePrice.UseVisualStyleBackColor = true;
                cbSalePrice.CheckedChanged += new System.EventHandler(this.cbSalePrice_CheckedChanged);
                cbDcmPrice.AutoSize = true;
                cbDcmPrice.BackColor = System.Drawing.Color.Transparent;
                cbDcmPrice.Location = new Point(286, 86);
                cbDcmPrice.Name = "cbDcmPrice";
                cbDcmPrice.Size = new System.Drawing.Size(60, 16);
                cbDcmPrice.TabIndex = 68;
                cbDcmPrice.Text = "配送价";
                cbDcmPrice.UseVisualStyleBackColor = true;
                cbDcmPrice.CheckedChanged += new System.EventHandler(this.cbDcmPrice_CheckedChanged);
                // Member price 1 ends the first row at x 356, with member price 2 at x 432.
                cbVip1.AutoSize = true;
                cbVip1.BackColor = System.Drawing.Color.Transparent;
                cbVip1.Location = new Point(356, 86);
                cbVip1.Name = "cbVip1";
                cbVip1.Size = new System.Drawing.Size(66, 16);
                cbVip1.TabIndex = 69;
                cbVip1.Text = "会员价1";
                cbVip1.UseVisualStyleBackColor = true;
                cbVip1.CheckedChanged += new System.EventHandler(this.cbVip1_CheckedChanged);
                cbVip2.AutoSize = true;
                cbVip2.BackColor = System.Drawing.Color.Transparent;
                cbVip2.Location = new Point(432, 86);
                cbVip2.Name = "cbVip2";
                cbVip2.Size = new System.Drawing.Size(66, 16);
                cbVip2.TabIndex = 70;
                cbVip2.Text = "会员价2";
                cbVip2.UseVisualStyleBackColor = true;
                cbVip2.CheckedChanged += new System.EventHandler(this.cbVip2_CheckedChanged);
                // Second row, laid out right to left from the designer order: member price 3 at
                // 78, member 4 at 146, member 5 at 216, then wholesale 1-3 at 286, 356 and 432.
                cbWsPrice3.AutoSize = true;
                cbWsPrice3.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice3.Location = new Point(432, 106);
                cbWsPrice3.Name = "cbWsPrice3";
                cbWsPrice3.Size = new System.Drawing.Size(66, 16);
                cbWsPrice3.TabIndex = 76;
                cbWsPrice3.Text = "批发价3";
                cbWsPrice3.UseVisualStyleBackColor = true;
                cbWsPrice3.CheckedChanged += new System.EventHandler(this.cbWsPrice3_CheckedChanged);
                cbWsPrice2.AutoSize = true;
                cbWsPrice2.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice2.Location = new Point(356, 106);
                cbWsPrice2.Name = "cbWsPrice2";
                cbWsPrice2.Size = new System.Drawing.Size(66, 16);
                cbWsPrice2.TabIndex = 75;
                cbWsPrice2.Text = "批发价2";
                cbWsPrice2.UseVisualStyleBackColor = true;
                cbWsPrice2.CheckedChanged += new System.EventHandler(this.cbWsPrice2_CheckedChanged);
                cbWsPrice1.AutoSize = true;
                cbWsPrice1.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice1.Location = new Point(286, 106);
                cbWsPrice1.Name = "cbWsPrice1";
                cbWsPrice1.Size = new System.Drawing.Size(66, 16);
                cbWsPrice1.TabIndex = 74;
                cbWsPrice1.Text = "批发价1";
                cbWsPrice1.UseVisualStyleBackColor = true;
                cbWsPrice1.CheckedChanged += new System.EventHandler(this.cbWsPrice1_CheckedChanged);
                cbVip5.AutoSize = true;
                cbVip5.BackColor = System.Drawing.Color.Transparent;
                cbVip5.Location = new Point(216, 106);
                cbVip5.Name = "cbVip5";
                cbVip5.Size = new System.Drawing.Size(66, 16);
                cbVip5.TabIndex = 73;
                cbVip5.Text = "会员价5";
                cbVip5.UseVisualStyleBackColor = true;
                cbVip5.CheckedChanged += new System.EventHandler(this.cbVip5_CheckedChanged);
                cbVip4.AutoSize = true;
                cbVip4.BackColor = System.Drawing.Color.Transparent;
                cbVip4.Location = new Point(146, 106);
                cbVip4.Name = "cbVip4";
                cbVip4.Size = new System.Drawing.Size(66, 16);
                cbVip4.TabIndex = 72;
                cbVip4.Text = "会员价4";
                cbVip4.UseVisualStyleBackColor = true;
                cbVip4.CheckedChanged += new System.EventHandler(this.cbVip4_CheckedChanged);
                cbVip3.AutoSize = true;
                cbVip3.BackColor = System.Drawing.Color.Transparent;
                cbVip3.Location = new Point(78, 106);
                cbVip3.Name = "cbVip3";
                cbVip3.Size = new System.Drawing.Size(66, 16);
                cbVip3.TabIndex = 71;
                cbVip3.Text = "会员价3";
                cbVip3.UseVisualStyleBackColor = true;
                cbVip3.CheckedChanged += new System.EventHandler(this.cbVip3_CheckedChanged);
                // Third row holds wholesale prices 4 to 8 at x 78, 146, 216, 286 and 356.
                cbWsPrice5.AutoSize = true;
                cbWsPrice5.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice5.Location = new Point(146, 128);
                cbWsPrice5.Name = "cbWsPrice5";
                cbWsPrice5.Size = new System.Drawing.Size(66, 16);
                cbWsPrice5.TabIndex = 78;
                cbWsPrice5.Text = "批发价5";
                cbWsPrice5.UseVisualStyleBackColor = true;
                cbWsPrice5.CheckedChanged += new System.EventHandler(this.cbWsPrice5_CheckedChanged);
                cbWsPrice4.AutoSize = true;
                cbWsPrice4.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice4.Location = new Point(78, 128);
                cbWsPrice4.Name = "cbWsPrice4";
                cbWsPrice4.Size = new System.Drawing.Size(66, 16);
                cbWsPrice4.TabIndex = 77;
                cbWsPrice4.Text = "批发价4";
                cbWsPrice4.UseVisualStyleBackColor = true;
                cbWsPrice4.CheckedChanged += new System.EventHandler(this.cbWsPrice4_CheckedChanged);
                cbWsPrice8.AutoSize = true;
                cbWsPrice8.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice8.Location = new Point(356, 128);
                cbWsPrice8.Name = "cbWsPrice8";
                cbWsPrice8.Size = new System.Drawing.Size(66, 16);
                cbWsPrice8.TabIndex = 81;
                cbWsPrice8.Text = "批发价8";
                cbWsPrice8.UseVisualStyleBackColor = true;
                cbWsPrice8.CheckedChanged += new System.EventHandler(this.cbWsPrice8_CheckedChanged);
                cbWsPrice7.AutoSize = true;
                cbWsPrice7.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice7.Location = new Point(286, 128);
                cbWsPrice7.Name = "cbWsPrice7";
                cbWsPrice7.Size = new System.Drawing.Size(66, 16);
                cbWsPrice7.TabIndex = 80;
                cbWsPrice7.Text = "批发价7";
                cbWsPrice7.UseVisualStyleBackColor = true;
                cbWsPrice7.CheckedChanged += new System.EventHandler(this.cbWsPrice7_CheckedChanged);
                // Last compact placement; tab indexes stay as the designer set them, so tab order
                // does not follow the new visual order.
                cbWsPrice6.AutoSize = true;
                cbWsPrice6.BackColor = System.Drawing.Color.Transparent;
                cbWsPrice6.Location = new Point(216, 128);
                cbWsPrice6.Name = "cbWsPrice6";
                cbWsPrice6.Size = new System.Drawing.Size(66, 16);
                cbWsPrice6.TabIndex = 79;
                cbWsPrice6.Text = "批发价6";
                cbWsPrice6.UseVisualStyleBackColor = true;
                cbWsPrice6.CheckedChanged += new System.EventHandler(this.cbWsPrice6_CheckedChanged);
            }
        }

        /// <summary>
        /// Opens an existing sheet: the default constructor runs first, then the number is stored
        /// for InitSheetMaster to load.
        /// </summary>
        public FrmSheetPX(string sheetNo)
            : this()
        {
            // An unknown number makes GetEntity return null in InitSheetMaster, and the form then
            // behaves as a new sheet.
            _sheetNo = sheetNo;
        }

        #region 窗口事件

        /// <summary>
        /// Hides base toolbar entries that this sheet type does not support; each lookup is guarded
        /// by ContainsKey so missing items are ignored.
        /// </summary>
        protected override void InitMasterComponent()
        {
            // The detail settings button is hidden when present.
            if (tlDetailList.Items.ContainsKey("detail_setting"))
            {
                tlDetailList.Items["detail_setting"].Visible = false;
            }

            // The copy drop-down stays, but its quantity-copy entry is hidden because this sheet
            // has no quantity columns.
            if (tlDetailList.Items.ContainsKey("detail_copy"))
            {
                ToolStripDropDownButton tlsbCopy = (ToolStripDropDownButton)tlDetailList.Items["detail_copy"];
                if (tlsbCopy.DropDownItems.ContainsKey("detail_copy_qty"))
                {
                    tlsbCopy.DropDownItems["detail_copy_qty"].Visible = false;
                }
            }

            // The import drop-down keeps its other entries; only the two terminal-specific import
            // commands are hidden.
            if (tlDetailList.Items.ContainsKey("detail_getin"))
            {
                ToolStripDropDownButton tlsbCopy = (ToolStripDropDownButton)tlDetailList.Items["detail_getin"];
                if (tlsbCopy.DropDownItems.ContainsKey("detail_pdj_3300_import"))
                {
                    tlsbCopy.DropDownItems["detail_pdj_3300_import"].Visible = false;
                }
                if (tlsbCopy.DropDownItems.ContainsKey("detail_pdj_3500_import"))
                {
                    tlsbCopy.DropDownItems["detail_pdj_3500_import"].Visible = false;
                }
            }
            // Indexed without a ContainsKey check, so the base toolbar must contain tliPosPrint;
            // hiding it also hides the entry point for GetPosPrintList.
            tlMain.Items["tliPosPrint"].Visible = false;
        }
        #endregion

        #region 初始化处理
        /// <summary>
        /// 列设置
        /// </summary>
        /// <returns></returns>
        protected override List<object> SetDetailSheetColumns()
        {
            // Builds the grid column definitions in display order. Each price type contributes an
            // old and a new column; the two difference columns are computed from expressions;
            // sale_min_price is filled from branch prices for the retail-price check.
            List<object> cols = new List<object>();
            // Item code is the first column and the one CellEndEdit handles for typed entry.
            cols.Add(new DataColumnParm("item_no", "货号", 150, AlignmentMethod.Left, false, GlobalFormatType.AsText, PriceGrantType.None, true, false));
            // The self-code column is created in every case so CellEndEdit can look items up by
            // it; only its visibility depends on a parameter.
            DataColumnParm col_item_subno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.AsText, PriceGrantType.None, false, false);
            // TryInt on the parameter: "1" shows the column, while "0", an empty value or
            // non-numeric text leaves it hidden.
            if (SIString.TryInt(this._htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                col_item_subno.IsVisiable = true;
            }
            cols.Add(col_item_subno);
            cols.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left));
            cols.Add(new DataColumnParm("unit_no", "单位"));
            cols.Add(new DataColumnParm("item_size", "规格"));
            // The old column of each pair holds the price read from the branch price table, and
            // the new column starts with the same value until the user edits it.
            cols.Add(new DataColumnParm("old_price", "原进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.InPrice, false, true));
            cols.Add(new DataColumnParm("new_price", "现进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.InPrice, false, false));
            cols.Add(new DataColumnParm("old_price2", "原批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_price2", "现批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_price3", "原零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price3, false, true));
            cols.Add(new DataColumnParm("new_price3", "现零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price3, false, false));
            cols.Add(new DataColumnParm("old_price4", "原配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price4, false, true));
            cols.Add(new DataColumnParm("new_price4", "现配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price4, false, false));
            // Stock quantity for the current branch, filled by GetItemStock when an item is added.
            cols.Add(new DataColumnParm("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Digit, PriceGrantType.None, true, true));
            // Computed column: new_price - old_price; for example an old purchase price of 10.00
            // and a new one of 12.50 give 2.50.
            cols.Add(new DataColumnParm("inprice_difamt", "进价差额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.InPrice, true, true, true, "new_price - old_price"));
            // Same computation for retail: old 5.00 and new 4.20 give -0.80.
            cols.Add(new DataColumnParm("saleprice_difamt", "售价差额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Price3, true, true, true, "new_price3 - old_price3"));
            // Minimum retail price; when above zero, CellEndEdit and DetailDataValiad reject a new
            // retail price below it.
            cols.Add(new DataColumnParm("sale_min_price", "最低零售价", 100,false));
            // Every member price column below is tied to the VipPrice1 grant type, and every
            // numbered wholesale column to Price2, the same grant as the plain wholesale pair.
            cols.Add(new DataColumnParm("old_vip1", "原会员价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, true));
            cols.Add(new DataColumnParm("new_vip1", "现会员价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, false));
            cols.Add(new DataColumnParm("old_vip2", "原会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, true));
            cols.Add(new DataColumnParm("new_vip2", "现会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, false));
            cols.Add(new DataColumnParm("old_vip3", "原会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, true));
            cols.Add(new DataColumnParm("new_vip3", "现会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, false));
            cols.Add(new DataColumnParm("old_vip4", "原会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, true));
            cols.Add(new DataColumnParm("new_vip4", "现会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, false));
            cols.Add(new DataColumnParm("old_vip5", "原会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, true));
            cols.Add(new DataColumnParm("new_vip5", "现会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice1, false, false));
            // Numbered wholesale prices 1 to 8 map to base_price1 to base_price8 in the branch
            // price table and to flag positions 9 to 16.
            cols.Add(new DataColumnParm("old_base1", "原批发价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base1", "现批发价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base2", "原批发价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base2", "现批发价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base3", "原批发价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base3", "现批发价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base4", "原批发价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base4", "现批发价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base5", "原批发价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base5", "现批发价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base6", "原批发价6", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base6", "现批发价6", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base7", "原批发价7", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base7", "现批发价7", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            cols.Add(new DataColumnParm("old_base8", "原批发价8", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, true));
            cols.Add(new DataColumnParm("new_base8", "现批发价8", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Price2, false, false));
            // Column order here has no effect on the flag string, which only follows checkbox
            // order.
            return cols;
        }

        /// <summary>
        /// Loads the sheet or prepares a new one, sets grid editability by state, fills master
        /// fields and detail rows, then restores the checkbox selection and applies operator and
        /// trade-type restrictions.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_pc_price_flow_master sheetDataEntity;
            // Starts from the system default flag string; an existing sheet replaces it with its
            // stored branch_list below.
            string tempUseString = SIString.TryStr(this._htSysVar["px_use_string"].ToString());
            // A null result means the sheet number is empty or unknown.
            sheetDataEntity = _pcPriceFlowMasterBll.GetEntity(_sheetNo) as t_pc_price_flow_master;
            // New sheet: the state becomes Unlock and a fresh entity is built in the switch below.
            if (sheetDataEntity == null)
            {
                _sheetState = SheetState.Unlock;
            }
            else
            {
                _sheetNo = sheetDataEntity.sheet_no;
                // approve_flag "1" makes the sheet Lock (read-only); any other value, including
                // null, makes it Save (editable).
                _sheetState = sheetDataEntity.approve_flag == "1" ? SheetState.Lock : SheetState.Save;
                _domainModel = sheetDataEntity;
                // The stored branch_list is the flag string written by GetBranchList, so a
                // reopened sheet shows the price types chosen when it was saved.
                tempUseString = sheetDataEntity.branch_list;
            }

            DataTable dt;
            ListParams parms;

            // Unlock builds the master values; Save and Lock only set grid editability, since
            // their entity is already loaded.
            switch (_sheetState)
            {
                // New sheet defaults: the current operator, the current time, the login branch and
                // an empty sheet number, which is assigned later.
                case SheetState.Unlock:
                    sheetDataEntity = new t_pc_price_flow_master();
                    sheetDataEntity.trans_no = _transNo.ToString();
                    sheetDataEntity.oper_date = DateTime.Now;
                    sheetDataEntity.oper_id = GOper.OperId;
                    sheetDataEntity.sheet_no = string.Empty;
                    sheetDataEntity.confirm_man = "";
                    sheetDataEntity.work_date = null;

                    sheetDataEntity.branch_no = GVar.BranchNo;
                    sheetDataEntity.valid_date = DateTime.Now;
                    // branch_list2 starts as "|" followed by the login branch, e.g. "|01" for
                    // branch 01; the hidden txtBranchList2 carries it to GetMasterEntityData.
                    sheetDataEntity.branch_list2 = "|" + GVar.BranchNo;
                    break;
                // Saved but unapproved sheets allow cell editing with single-cell selection.
                case SheetState.Save:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                // Approved sheets are read-only with full-row selection.
                case SheetState.Lock:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            //设置单据的编辑状态
            SetSheetControlsState();

            //填充数据
            #region 主档
            if (string.IsNullOrEmpty(sheetDataEntity.sheet_no))
            {
                // Null fields are normalized to empty strings so the Trim() calls and value
                // assignments below do not fail on null.
                sheetDataEntity.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(sheetDataEntity.branch_no))
            {
                sheetDataEntity.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(sheetDataEntity.supcust_no))
            {
                sheetDataEntity.supcust_no = string.Empty;
            }
            uctlSheetNo.Value = sheetDataEntity.sheet_no;

            // Trimmed because branch codes may come back padded.
            ucscBranch.Value = sheetDataEntity.branch_no.Trim();
            // valid_date is converted directly, so it must hold a date for every loaded sheet.
            ucdtValidDate.DateValue = Convert.ToDateTime(sheetDataEntity.valid_date);
            txtBranchList2.Text = sheetDataEntity.branch_list2;
            txtMemo.Text = sheetDataEntity.memo;
            uctvOperId.Value = sheetDataEntity.oper_id.Trim();
            uctvOperDate.Value = sheetDataEntity.oper_date.ToString();            
            // TryStr turns a null approver into text before Trim, so unapproved sheets show an
            // empty field.
            uctvConfirmMan.Value = SIString.TryStr(sheetDataEntity.confirm_man).Trim();
            uctvWorkDate.Value = sheetDataEntity.work_date.ToString();            
            #endregion

            #region 明细
            // For a new sheet the number is empty, and the grid is bound to whatever this call
            // returns for it; AddNewRow below then supplies the first editable row.
            dt = _baseSheetBll.GetDataBySheetNo(sheetDataEntity.sheet_no.Trim());
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each loaded row gets its minimum retail price from the branch price table, since
                // that value is not part of the stored detail and is needed for the retail-price
                // checks.
                foreach (DataRow dr in dt.Rows)
                {
                    parms = new ListParams();
                    parms.Add("item_no", ComparOperators.Equal, ParamDataType.String, dr["item_no"]);
                    parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                    // One query per detail row, always for the login branch GVar.BranchNo rather
                    // than the sheet's branch_no; rows with no branch price keep whatever
                    // sale_min_price the loaded table held.
                    DataTable tempData = this._pcBranchPriceBill.Select(parms);
                    if (tempData != null && tempData.Rows.Count > 0)
                    {
                        DataRow tempRow = tempData.Rows[0];
                        dr["sale_min_price"] = SIString.TryDec(tempRow["sale_min_price"]);
                    }
                }
            }

            // The data table becomes the grid source; later code reads and edits rows through
            // dgvDetail.DtSource.
            dgvDetail.DtSource = dt;
            dgvDetail.DataBind();

            //新增行
            if (_sheetState == SheetState.Unlock)
            {
                // Only new sheets get a blank entry row here; Save and Lock sheets open with their
                // stored rows only.
                this.AddNewRow();
            }
            #endregion
            #region 调价项
            // Hides member price boxes beyond the configured count; cbVip1 is never hidden. With
            // num_vip_price = 3, cbVip4 and cbVip5 are hidden and cbVip1-3 stay.
            int num_vip_price = SIString.TryInt(this._htSysVar["num_vip_price"].ToString());
            if (num_vip_price < 5)
            {
                cbVip5.Visible = false;
            }
            if (num_vip_price < 4)
            {
                cbVip4.Visible = false;
            }
            if (num_vip_price < 3)
            {
                cbVip3.Visible = false;
            }
            if (num_vip_price < 2)
            {
                cbVip2.Visible = false;
            }

            // Same rule for numbered wholesale prices: with num_base_price = 1 only cbWsPrice1
            // stays visible. Hiding a box does not uncheck it.
            int num_base_price = SIString.TryInt(this._htSysVar["num_base_price"].ToString());
            if (num_base_price < 8)
            {
                cbWsPrice8.Visible = false;
            }
            if (num_base_price < 7)
            {
                cbWsPrice7.Visible = false;
            }
            if (num_base_price < 6)
            {
                cbWsPrice6.Visible = false;
            }
            if (num_base_price < 5)
            {
                cbWsPrice5.Visible = false;
            }
            if (num_base_price < 4)
            {
                cbWsPrice4.Visible = false;
            }
            if (num_base_price < 3)
            {
                cbWsPrice3.Visible = false;
            }
            if (num_base_price < 2)
            {
                cbWsPrice2.Visible = false;
            }

            // Clears every checkbox in the master panel first; any box that was checked fires its
            // handler and hides its columns, so the flag string below starts from a clean state.
            foreach (Control ctrl in pnlMasterInfo.Controls)
            {
                if (ctrl is CheckBoxEx)
                {
                    ((CheckBoxEx)ctrl).Checked = false;
                }
            }
            // Each position holding "1" checks its box, and the handler shows its columns. A flag
            // string shorter than seventeen characters throws at the first missing position and
            // the catch stops there: "101" checks purchase and retail, then leaves the rest
            // unchecked. A null string checks nothing.
            try
            {
                // Position 0 is purchase price.
                if (tempUseString.Substring(0, 1) == "1")
                {
                    cbInPrice.Checked = true;
                }
                if (tempUseString.Substring(1, 1) == "1")
                {
                    cbWsPrice.Checked = true;
                }
                if (tempUseString.Substring(2, 1) == "1")
                {
                    cbSalePrice.Checked = true;
                }
                if (tempUseString.Substring(3, 1) == "1")
                {
                    cbDcmPrice.Checked = true;
                }
                // Positions 4 to 8 are member prices 1 to 5; a hidden box can still be checked
                // here because visibility and checked state are set separately.
                if (tempUseString.Substring(4, 1) == "1")
                {
                    cbVip1.Checked = true;
                }
                if (tempUseString.Substring(5, 1) == "1")
                {
                    cbVip2.Checked = true;
                }
                if (tempUseString.Substring(6, 1) == "1")
                {
                    cbVip3.Checked = true;
                }
                if (tempUseString.Substring(7, 1) == "1")
                {
                    cbVip4.Checked = true;
                }
                if (tempUseString.Substring(8, 1) == "1")
                {
                    cbVip5.Checked = true;
                }
                // Positions 9 to 16 are numbered wholesale prices 1 to 8, in the same order
                // GetBranchList writes them.
                if (tempUseString.Substring(9, 1) == "1")
                {
                    cbWsPrice1.Checked = true;
                }
                if (tempUseString.Substring(10, 1) == "1")
                {
                    cbWsPrice2.Checked = true;
                }
                if (tempUseString.Substring(11, 1) == "1")
                {
                    cbWsPrice3.Checked = true;
                }
                if (tempUseString.Substring(12, 1) == "1")
                {
                    cbWsPrice4.Checked = true;
                }
                if (tempUseString.Substring(13, 1) == "1")
                {
                    cbWsPrice5.Checked = true;
                }
                if (tempUseString.Substring(14, 1) == "1")
                {
                    cbWsPrice6.Checked = true;
                }
                if (tempUseString.Substring(15, 1) == "1")
                {
                    cbWsPrice7.Checked = true;
                }
                if (tempUseString.Substring(16, 1) == "1")
                {
                    cbWsPrice8.Checked = true;
                }
            }
            catch (Exception err)
            {
            }
            //超级管理员，有新权限
            if (!GOper.OperId.Trim().Equals("1001"))
            {
                // Operator 1001 skips this block. For all others, PriceRight is read by position
                // without guards, so it must be at least five characters long; a "0" disables and
                // unchecks the related boxes, which hides their columns. Its order differs from
                // the flag string: 0 purchase, 1 retail, 2 wholesale, 3 member, 4 distribution.
                if (GOper.PriceRight.Substring(0, 1).Equals("0"))
                {
                    cbInPrice.Enabled = false;
                    cbInPrice.Checked = false;
                }
                if (GOper.PriceRight.Substring(1, 1).Equals("0"))
                {
                    cbSalePrice.Enabled = false;
                    cbSalePrice.Checked = false;
                }
                // Position 2 covers the plain wholesale box and all eight numbered wholesale boxes
                // together.
                if (GOper.PriceRight.Substring(2, 1).Equals("0"))
                {
                    cbWsPrice.Enabled = false;
                    cbWsPrice.Checked = false;
                    cbWsPrice1.Enabled = false;
                    cbWsPrice1.Checked = false;
                    cbWsPrice2.Enabled = false;
                    cbWsPrice2.Checked = false; 
                    cbWsPrice3.Enabled = false;
                    cbWsPrice3.Checked = false;
                    cbWsPrice4.Enabled = false;
                    cbWsPrice4.Checked = false;
                    cbWsPrice5.Enabled = false;
                    cbWsPrice5.Checked = false;
                    cbWsPrice6.Enabled = false;
                    cbWsPrice6.Checked = false;
                    cbWsPrice7.Enabled = false;
                    cbWsPrice7.Checked = false;
                    cbWsPrice8.Enabled = false;
                    cbWsPrice8.Checked = false;
                }
                // Position 3 covers all five member price boxes.
                if (GOper.PriceRight.Substring(3, 1).Equals("0"))
                {
                    cbVip1.Enabled = false;
                    cbVip1.Checked = false;
                    cbVip2.Enabled = false;
                    cbVip2.Checked = false;
                    cbVip3.Enabled = false;
                    cbVip3.Checked = false;
                    cbVip4.Enabled = false;
                    cbVip4.Checked = false;
                    cbVip5.Enabled = false;
                    cbVip5.Checked = false;
                }
                if (GOper.PriceRight.Substring(4, 1).Equals("0"))
                {
                    cbDcmPrice.Enabled = false;
                    cbDcmPrice.Checked = false;
                }
            }
            #endregion
            #region 服务商改造  不允许调整进价和配送价价格  2014-07-14
            
            // Runs after the operator checks so these boxes end up disabled regardless of price
            // rights.
            if (GVar.TradeType == "4") //服务商
            {
                cbInPrice.Enabled = false;
                cbInPrice.Checked = false;
                cbDcmPrice.Enabled = false;
                cbDcmPrice.Checked = false;

                //4-11-23 为服务商和中包装共用的配送价字段进行特殊处理

                dgvDetail.Columns["old_price4"].Visible = true;
                // Unchecking cbDcmPrice above hid both distribution columns; this re-shows the old
                // one read-only and keeps the new one hidden, in both the grid and ListColumn, so
                // the order of these steps matters.
                SetListColumnVisible("old_price4", true);
                dgvDetail.Columns["new_price4"].Visible = false;
                SetListColumnVisible("new_price4", false);
            }
            #endregion
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Defers entirely to the base quantity import.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            base.tliBtnGetInItemForQty_Click(sender, e);
        }
        #endregion

        #region 明细列 输入框触发 cell_endedit
        /// <summary>
        /// 修改进价最后更新 ：更新日期【2014-04-09】
        /// 增加如果商品是自编码：从数据库中校验获取同一笔单子中没有重复的自编码
        /// 同时替换显示编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Validates and completes the row after a cell edit. Header or invalid row indexes are
            // ignored, the master settings must pass before any cell change is accepted, item code
            // and self-code edits look up the item and fill all prices, and retail edits are
            // checked against the minimum retail price. Accepted edits mark the sheet changed and
            // refresh the footer totals.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The column decides which check runs; columns not named in the switch go straight to
            // the change marking at the end.
            DataGridViewColumn dcItem = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken through DefaultView by grid index, so the view order must match the
            // grid rows.
            DataRowView drItem = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            // Cleared so a message left from an earlier edit is not shown for this one.
            _Msg = string.Empty;

            #region 判断是否是需要调用HH，PriceMar,如果不是退出编辑
            // Re-runs the master checks on every edit: with no price type checked or an effective
            // date before today, the cell is set back to _backUpData and nothing else happens.
            if (!MasterDataValiad())
            {
                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            #endregion

            #region 明细检查
            // item_no and item_subno share one path: self-code is first resolved to an item code,
            // then both continue with the same validation and fill.
            switch (dcItem.Name)
            {
                case "item_no":      //pos的输入项
                case "item_subno":
                    string itemStr = string.Empty;
                    // An empty self-code leaves itemStr empty, which later either returns (if the
                    // previous value was also empty) or deletes the row.
                    if (dcItem.Name == "item_subno")
                    {
                        string itemSubNo = SIString.TryStr(drItem[dcItem.Name]);
                        if (string.IsNullOrEmpty(itemSubNo))
                            itemStr = string.Empty;
                        else
                        {
                            //检查是否输入了相同的自编码
                            //从数据中获取检查结果，避免两次从DataTable属性中获取
                            if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg))
                            {
                                // A duplicate self-code in another row makes FindSameItemSubNo
                                // return false; the previous value is written back and _Msg shown
                                // if set.
                                drItem[dcItem.Name] = _backUpData.ToString();

                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }

                            // Resolves the self-code to its item code; no match shows a message
                            // and returns without restoring the cell.
                            DataTable tblItemInfo = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);

                            if (tblItemInfo == null || tblItemInfo.Rows.Count == 0)
                            {
                                string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo);
                                MessageBox.Show(msg);
                                return;
                            }

                            // Only the first match is used when several items share a self-code.
                            itemStr = SIString.TryStr(tblItemInfo.Rows[0]["item_no"]);

                        }
                    }
                    else
                    {
                        itemStr = SIString.TryStr(drItem[dcItem.Name]);
                    }

                    // A null previous value would break the ToString comparison that follows, so
                    // it becomes empty.
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }

                    //输入数据没变化不重新赋值
                    if (itemStr.Trim() == _backUpData.ToString().Trim())
                    {
                        return;
                    }

                    //没有货号直接删除行
                    if (itemStr == string.Empty)
                    {
                        // Clearing an item code removes the whole row through the toolbar delete
                        // logic.
                        tlDetailList_DelRow(null, null);
                        return;
                    }

                    //货号数据校验
                    if (dcItem.Name == "item_no" && !GPubClass.CheckInput(itemStr.Trim(), _transNo.ToString(), out itemStr))
                    {
                        //校验输入是否合法
                        drItem["item_no"] = string.Empty;
                        return;
                    }

                    //按货号查询商品档案
                    DataTable dtItem = _itemInfoBll.GetItemInfoByPX(GVar.BranchNo, itemStr, GPubClass.GetItemWhereModel(), true);
                    // Requires at least one item row; it is looked up for the login branch with
                    // the shared item filter model.
                    if (dtItem.Rows.Count > 0)
                    {
                        DataRow drItemInfo = dtItem.Rows[0];
                        // sale_flag "2" rejects the item: the cell returns to its previous trimmed
                        // value, focus stays on it and the message calls it a discontinued item.
                        if (SIString.TryStr(drItemInfo["sale_flag"]) == "2")
                        {
                            ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            MsgBox.Show("商品[" + itemStr + "]为淘汰商品,不允许发生业务!");
                            return;
                        }

                        //检查是否输入了相同的货号
                        if (FindSameItem(itemStr, e.RowIndex, ref _Msg))
                        {
                            #region 在调价商品属性设置的项目放开权限处理

                            // When FindSameItem returns true the row is filled; the branch price
                            // row for the login branch supplies every price, and without one the
                            // code stays in the cell but nothing else is filled.
                            ListParams parms = new ListParams();
                            parms.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemStr);
                            parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                            DataTable tempItemData = this._pcBranchPriceBill.Select(parms);
                            if (tempItemData != null && tempItemData.Rows.Count > 0)
                            {

                                // Only the first branch price row is used.
                                DataRow rowItem = tempItemData.Rows[0];

                                // Identity fields come from the item master row; item_no is
                                // rewritten with the trimmed master value, which may differ from
                                // what was typed if CheckInput transformed it.
                                drItem["item_no"] = drItemInfo["item_no"].ToString().Trim();
                                drItem["item_subno"] = drItemInfo["item_subno"];
                                drItem["item_name"] = drItemInfo["item_name"].ToString().Trim();
                                drItem["unit_no"] = drItemInfo["unit_no"];
                                drItem["item_size"] = drItemInfo["item_size"];

                                // Each old/new pair starts from the same branch price, so both
                                // difference columns read 0 until a new price is edited. price
                                // feeds purchase, base_price wholesale, sale_price retail and
                                // scheme_price distribution.
                                drItem["old_price"] = SIString.TryDec(rowItem["price"]);
                                drItem["new_price"] = SIString.TryDec(rowItem["price"]);
                                drItem["old_price2"] = SIString.TryDec(rowItem["base_price"]);
                                drItem["new_price2"] = SIString.TryDec(rowItem["base_price"]);
                                drItem["old_price3"] = SIString.TryDec(rowItem["sale_price"]);
                                drItem["new_price3"] = SIString.TryDec(rowItem["sale_price"]);
                                drItem["old_price4"] = SIString.TryDec(rowItem["scheme_price"]);
                                drItem["new_price4"] = SIString.TryDec(rowItem["scheme_price"]);

                                // Stock for the login branch, shown for reference and saved as
                                // stock_qty.
                                decimal stockQty = new decimal(0);
                                #region 计算库存
                                stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemStr);
                                #endregion
                                drItem["stock_qty"] = stockQty;
                                // vip_price to vip_price5 fill member prices 1 to 5.
                                drItem["old_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                                drItem["new_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                                drItem["old_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                                drItem["new_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                                drItem["old_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                                drItem["new_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                                drItem["old_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                                drItem["new_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                                drItem["old_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                                drItem["new_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                                // base_price1 to base_price8 fill the numbered wholesale pairs.
                                drItem["old_base1"] = SIString.TryDec(rowItem["base_price1"]);
                                drItem["new_base1"] = SIString.TryDec(rowItem["base_price1"]);
                                drItem["old_base2"] = SIString.TryDec(rowItem["base_price2"]);
                                drItem["new_base2"] = SIString.TryDec(rowItem["base_price2"]);
                                drItem["old_base3"] = SIString.TryDec(rowItem["base_price3"]);
                                drItem["new_base3"] = SIString.TryDec(rowItem["base_price3"]);
                                drItem["old_base4"] = SIString.TryDec(rowItem["base_price4"]);
                                drItem["new_base4"] = SIString.TryDec(rowItem["base_price4"]);
                                drItem["old_base5"] = SIString.TryDec(rowItem["base_price5"]);
                                drItem["new_base5"] = SIString.TryDec(rowItem["base_price5"]);
                                drItem["old_base6"] = SIString.TryDec(rowItem["base_price6"]);
                                drItem["new_base6"] = SIString.TryDec(rowItem["base_price6"]);
                                drItem["old_base7"] = SIString.TryDec(rowItem["base_price7"]);
                                drItem["new_base7"] = SIString.TryDec(rowItem["base_price7"]);
                                drItem["old_base8"] = SIString.TryDec(rowItem["base_price8"]);
                                drItem["new_base8"] = SIString.TryDec(rowItem["base_price8"]);
                                // Stored in the row so the new_price3 branch and DetailDataValiad
                                // can check retail edits without another query.
                                drItem["sale_min_price"] = SIString.TryDec(rowItem["sale_min_price"]);

                                // Filling the last row appends a new blank one, so there is always
                                // an empty row for the next entry.
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    tlDetailList_AddNewRow(sender, null);
                                }


                                // Commits the row edit so the computed difference columns
                                // recalculate.
                                drItem.EndEdit();
                            }

                            #endregion
                        }
                        else
                        {
                            // FindSameItem returned false: the previous value is written back and
                            // its message, if any, is shown.
                            drItem[dcItem.Name] = _backUpData.ToString();
                            if (!string.IsNullOrEmpty(_Msg))
                            {
                                MsgBox.Show(_Msg);
                            }
                        }
                    }
                    else
                    {
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        MsgBox.Show("该商品[" + itemStr + "]不存在!");
                    }
                    break;
                // A positive sale_min_price sets a floor: with a minimum of 8.00, a new retail
                // price of 7.50 is rejected, 8.00 is accepted, and a minimum of 0 disables the
                // check.
                case "new_price3":
                    decimal new_price3 = SIString.TryDec(drItem["new_price3"]);
                    decimal sale_min_price = SIString.TryDec(drItem["sale_min_price"]);
                    // On rejection the entered value stays in the cell; the return only skips the
                    // change marking and footer refresh, and DetailDataValiad blocks the save
                    // later.
                    if(sale_min_price>0&&new_price3<sale_min_price)
                    {
                       dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                       System.Windows.Forms.MessageBox.Show("新零售价小于最低售价，请重新输入！");
                       return;
                    }
                    break;
            }
            #endregion
            // Marks unsaved changes and recalculates the footer totals over the current view.
            _isChange = true;
            // The refresh uses DtSource.DefaultView, so any sort or filter on that view affects
            // which rows are summed.
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            // Final commit so pending row edits reach the table before the next cell event.
            drItem.EndEdit();
        }


        #endregion


        /// <summary>
        /// 明细框体确认
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Checks the effective date and that at least one price type is checked. Days
            // truncates toward zero: with today at 15:00, today's date at 00:00 gives -15 hours,
            // Days 0, and passes; yesterday at 00:00 gives -39 hours, Days -1, and fails.
            if ((this.ucdtValidDate.DateValue - System.DateTime.Now).Days < 0)
            {
                MessageBox.Show("生效日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            // Counts every checked CheckBoxEx in the master panel, including boxes hidden by the
            // price-count parameters.
            int countNum = 0;
            foreach (Control ctrl in this.pnlMasterInfo.Controls)
            {
                if (ctrl is CheckBoxEx)
                {
                    if (((CheckBoxEx)ctrl).Checked)
                    {
                        countNum++;
                    }
                }
            }
            // With nothing checked no price columns are visible, so CellEndEdit reverts every edit
            // and the sheet cannot be saved.
            if (countNum == 0)
            {
                MessageBox.Show("没有任何调价被选中！", AppInfo.AppName);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 明细行验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            // Runs before the sheet is saved: it drops blank rows, blocks discontinued items and
            // retail prices below the minimum, and requires at least one remaining row. Lock
            // sheets skip all checks.
            AcceptChanges();
            if (_sheetState == SheetState.Save || _sheetState == SheetState.Unlock)
            {
                string itemNo = string.Empty;
                // Indexed loop over the data table; rows with an empty item code are deleted and
                // skipped.
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    string item_no = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_no"]);
                    if (string.IsNullOrEmpty(item_no.Trim()))
                    {
                        // Delete marks or removes the row; the continue avoids reading its fields
                        // again.
                        dgvDetail.DtSource.Rows[i].Delete();
                        continue;
                    }
                    itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (!string.IsNullOrEmpty(itemNo))
                    {
                        #region 商品必须为正常使用状态
                        // Re-checks item status at save time, since an item may have been
                        // discontinued after it was added; the cell is focused before the message.
                        if (_itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2")
                        {
                            dgvDetail.CurrentCell = dgvDetail["item_no", i];
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return false;
                        }
                        #endregion
                        decimal new_price3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price3"]);
                        decimal sale_min_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_min_price"]);
                        // The minimum-price check applies only while the new retail column is
                        // visible, i.e. while the retail price type is checked; otherwise
                        // new_price3 still holds the unchanged branch price.
                        if (this.dgvDetail.Columns["new_price3"].Visible&&sale_min_price > 0 && new_price3 < sale_min_price)
                        {
                            dgvDetail.CurrentCell = dgvDetail["new_price3", i];
                            System.Windows.Forms.MessageBox.Show("新零售价小于最低售价，请重新输入！");
                            return false;
                        }

                    }
                }

                #region 2011-05-07 在检查期初数据是否已生成时，明细数据如果为空，会报错，表收益再审核前进行检查

                // Select() without arguments returns current rows, excluding deleted ones, so a
                // sheet whose rows were all blank fails here.
                if (dgvDetail.DtSource.Select().Length <= 0)
                {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }
                #endregion
            }
            // Commits the deletions made above before the entities are built.
            AcceptChanges();
            return true;
        }

        #region 生成单据
        protected override IEntity GetMasterEntityData()
        {
            // Ends any open cell edit and commits the table, so GetDetailEntityData reads final
            // values.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_pc_price_flow_master sheetDjzb;
            // New sheets get a fresh entity, so fields not set below keep their defaults; existing
            // sheets update the loaded entity in place and keep its other fields.
            if (_sheetState == SheetState.Unlock)
            {
                sheetDjzb = new t_pc_price_flow_master();
            }
            else
            {
                sheetDjzb = (t_pc_price_flow_master)_domainModel;
            }
            // branch_no comes from the disabled picker, which InitSheetMaster filled.
            sheetDjzb.branch_no = ucscBranch.Value;
            sheetDjzb.trans_no = _transNo.ToString();

            // The round trip through ToShortDateString drops the time part, so a picker value of
            // any time on a day is stored as midnight of that day.
            sheetDjzb.valid_date = Convert.ToDateTime(ucdtValidDate.DateValue.ToShortDateString());
            // The seventeen-character flag string that InitSheetMaster reads back on reopening.
            sheetDjzb.branch_list = this.GetBranchList();
            // Carried through unchanged from the hidden box.
            sheetDjzb.branch_list2 = this.txtBranchList2.Text;
            // Only an empty flag defaults to "0"; an existing flag is kept.
            if (string.IsNullOrEmpty(sheetDjzb.approve_flag))
            {
                sheetDjzb.approve_flag = "0";
            }
            // Creator and creation time are overwritten with the current operator and time on
            // every save, including re-saves of an existing sheet.
            sheetDjzb.oper_id = GOper.OperId;
            sheetDjzb.oper_date = DateTime.Now;

            // Trimmed memo; the box already limits its length.
            sheetDjzb.memo = txtMemo.Text.Trim();
            return sheetDjzb;
        }

        /// <summary>
        /// Encodes the checkboxes as a seventeen-character string of "1" and "0", in the order
        /// InitSheetMaster decodes. With only purchase price and member price 2 checked, the result
        /// is "10000100000000000". Hidden and disabled boxes are encoded by their checked state
        /// alone.
        /// </summary>
        private string GetBranchList()
        {
            string bList = string.Empty;
            // Positions 0 to 3: purchase, wholesale, retail, distribution.
            if (cbInPrice.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbSalePrice.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbDcmPrice.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            // Positions 4 to 8: member prices 1 to 5.
            if (cbVip1.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbVip2.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbVip3.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbVip4.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbVip5.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            // Positions 9 to 16: numbered wholesale prices 1 to 8.
            if (cbWsPrice1.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice2.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice3.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice4.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice5.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice6.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice7.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            if (cbWsPrice8.Checked)
            {
                bList += "1";
            }
            else
            {
                bList += "0";
            }
            // Always seventeen characters, one per checkbox, whatever the price-count parameters
            // hide.
            return bList;
        }
        /// <summary>
        /// Builds one detail entity per grid row with a non-empty item code, copying every old and
        /// new price whether or not its price type is checked; unchecked pairs keep the branch
        /// prices they were filled with.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_pc_price_flow_master dataEntity = (t_pc_price_flow_master)masterEntity;

            List<IEntity> detailEntities = new List<IEntity>();
            t_pc_price_flow_detail detailList;
            // Runs after GetMasterEntityData has accepted changes, so deleted rows are no longer
            // in the table.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Skips the blank entry row and any row whose code was cleared.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    // sheet_no comes from the master entity passed in. Start and end dates are the
                    // current time and buy_qty is a fixed value; every price passes through TryDec
                    // on its string form.
                    detailList = new t_pc_price_flow_detail()
                    {
                        sheet_no = dataEntity.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        start_date = System.DateTime.Now,
                        end_date = System.DateTime.Now,
                        buy_qty = 99999.0000M,
                        old_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price"].ToString()),
                        new_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price"].ToString()),
                        old_price2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price2"].ToString()),
                        new_price2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price2"].ToString()),
                        old_price3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price3"].ToString()),
                        new_price3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price3"].ToString()),
                        old_price4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price4"].ToString()),
                        new_price4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price4"].ToString()),
                        stock_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["stock_qty"].ToString()),
                        old_vip1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip1"].ToString()),
                        new_vip1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip1"].ToString()),
                        old_vip2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip2"].ToString()),
                        new_vip2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip2"].ToString()),
                        old_vip3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip3"].ToString()),
                        new_vip3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip3"].ToString()),
                        old_vip4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip4"].ToString()),
                        new_vip4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip4"].ToString()),
                        old_vip5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip5"].ToString()),
                        new_vip5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip5"].ToString()),
                        old_base1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base1"].ToString()),
                        new_base1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base1"].ToString()),
                        old_base2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base2"].ToString()),
                        new_base2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base2"].ToString()),
                        old_base3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base3"].ToString()),
                        new_base3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base3"].ToString()),
                        old_base4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base4"].ToString()),
                        new_base4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base4"].ToString()),
                        old_base5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base5"].ToString()),
                        new_base5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base5"].ToString()),
                        old_base6 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base6"].ToString()),
                        new_base6 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base6"].ToString()),
                        old_base7 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base7"].ToString()),
                        new_base7 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base7"].ToString()),
                        old_base8 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_base8"].ToString()),
                        new_base8 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_base8"].ToString()),
                    };
                    detailEntities.Add(detailList);
                }
            }

            // An empty list is possible only if no row has a code, which DetailDataValiad normally
            // prevents.
            return detailEntities;
        }
        #endregion

        /// <summary>
        /// Adds items chosen in the selection dialog. A trailing blank row is removed first, items
        /// already in the grid or discontinued are skipped, and each new row is filled from branch
        /// prices for the login branch.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
          
            // An empty selection leaves the grid untouched, including its trailing blank row.
            if (e.DataGridViewRows.Count <= 0)
                return;
            #region 2011-04-22 在选择商品时候，如果已经有空白行，应该在空白行之后插入
            // Removes the trailing blank row so new rows follow the last real item; it assumes
            // grid rows and table rows line up by index.
            if (dgvDetail.Rows.Count > 0)
            {
                if (dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
                }
            }
            #endregion
            // Commits pending changes so the duplicate lookup below sees the current rows.
            AcceptChanges();
            string itemNo = string.Empty;
            // Runs from the last selected row to the first and appends each, so the items appear
            // in the grid in reverse of their selection order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // Duplicate check by exact item code; an item already on the sheet is skipped
                // without a message.
                DataRow[] drs = dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo));

                // Only new items are processed; discontinued ones (sale_flag "2") get a message,
                // others go to the branch price lookup.
                if (drs.Length <= 0)
                {

                    //判断商品是否是允许使用状态
                    if (SIString.TryStr(e.DataGridViewRows[i].Cells["sale_flag"].Value) == "2")
                    {
                        MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                    }
                    else
                    {
                        string itemStr = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                        ListParams parms = new ListParams();
                        parms.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemStr);
                        parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                        // Without a branch price row for the login branch the item is skipped
                        // silently.
                        DataTable tempItemData = this._pcBranchPriceBill.Select(parms);
                        if (tempItemData != null && tempItemData.Rows.Count > 0)
                        {
                            DataRow rowItem = tempItemData.Rows[0];
                            // Identity fields come from the selection grid and prices from the
                            // branch price row, using the same field mapping as CellEndEdit.
                            DataRow tempRow = dgvDetail.DtSource.NewRow();
                            tempRow = dgvDetail.DtSource.NewRow();
                            tempRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                            tempRow["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                            tempRow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                            tempRow["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                            tempRow["item_size"] = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();

                            // Old and new start equal, so the difference columns begin at 0.
                            tempRow["old_price"] = SIString.TryDec(rowItem["price"]);
                            tempRow["new_price"] = SIString.TryDec(rowItem["price"]);
                            tempRow["old_price2"] = SIString.TryDec(rowItem["base_price"]);
                            tempRow["new_price2"] = SIString.TryDec(rowItem["base_price"]);
                            tempRow["old_price3"] = SIString.TryDec(rowItem["sale_price"]);
                            tempRow["new_price3"] = SIString.TryDec(rowItem["sale_price"]);
                            tempRow["old_price4"] = SIString.TryDec(rowItem["scheme_price"]);
                            tempRow["new_price4"] = SIString.TryDec(rowItem["scheme_price"]);
                            decimal stockQty = new decimal(0);
                            #region 计算库存
                            stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemStr);
                            #endregion
                            tempRow["stock_qty"] = stockQty;
                            tempRow["old_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                            tempRow["new_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                            tempRow["old_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                            tempRow["new_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                            tempRow["old_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                            tempRow["new_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                            tempRow["old_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                            tempRow["new_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                            tempRow["old_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                            tempRow["new_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                            tempRow["old_base1"] = SIString.TryDec(rowItem["base_price1"]);
                            tempRow["new_base1"] = SIString.TryDec(rowItem["base_price1"]);
                            tempRow["old_base2"] = SIString.TryDec(rowItem["base_price2"]);
                            tempRow["new_base2"] = SIString.TryDec(rowItem["base_price2"]);
                            tempRow["old_base3"] = SIString.TryDec(rowItem["base_price3"]);
                            tempRow["new_base3"] = SIString.TryDec(rowItem["base_price3"]);
                            tempRow["old_base4"] = SIString.TryDec(rowItem["base_price4"]);
                            tempRow["new_base4"] = SIString.TryDec(rowItem["base_price4"]);
                            tempRow["old_base5"] = SIString.TryDec(rowItem["base_price5"]);
                            tempRow["new_base5"] = SIString.TryDec(rowItem["base_price5"]);
                            tempRow["old_base6"] = SIString.TryDec(rowItem["base_price6"]);
                            tempRow["new_base6"] = SIString.TryDec(rowItem["base_price6"]);
                            tempRow["old_base7"] = SIString.TryDec(rowItem["base_price7"]);
                            tempRow["new_base7"] = SIString.TryDec(rowItem["base_price7"]);
                            tempRow["old_base8"] = SIString.TryDec(rowItem["base_price8"]);
                            tempRow["new_base8"] = SIString.TryDec(rowItem["base_price8"]);
                            tempRow["sale_min_price"] = SIString.TryDec(rowItem["sale_min_price"]);
                            // Appended at the end of the table; _isChange marks the sheet as
                            // modified.
                            dgvDetail.DtSource.Rows.Add(tempRow);
                            _isChange = true;
                        }
                    }
                }
            }
            #region 2011-05-05 修改：选完商品，结果没有得到刷新
            // Commits and rebinds so the added rows show; no blank row is re-added here.
            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();           
            #endregion
        }
        /// <summary>
        /// Prints the sheet through the shared report printer: sets the report type and name,
        /// passes ListColumn so the print follows the visible columns, and supplies header values.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // The report type selects this sheet's layout in PrintSheet2.
            this._printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetPX;
            this._printInitData.PrintReportName = "商品调价单";
            // ListColumn reflects the checkbox choices because every handler calls
            // SetListColumnVisible.
            this._printInitData.DgvCols = dgvDetail.ListColumn;
            this._printInitData.ParamterValues = new Dictionary<string, object>();

            this._printInitData.ParamterValues.Add("sheet_no", this.uctlSheetNo.Value);
            this._printInitData.ParamterValues.Add("oper_date", this.uctvOperDate.Value);
            this._printInitData.ParamterValues.Add("work_date", this.uctvWorkDate.Value);
            this._printInitData.ParamterValues.Add("print_title", this._printInitData.PrintReportName);
            this._printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            // Only Save prints the first status label; any other state, including an unsaved new
            // sheet, prints the second one.
            this._printInitData.ParamterValues.Add("sheet_status", this._sheetState == SheetState.Save ? "已保存" : "已审核");
            this._printInitData.ParamterValues.Add("valid_date", this.ucdtValidDate.DateValue.ToShortDateString());
            // oper_id and branch_name describe the logged-in operator and branch, while
            // operatorName below describes the sheet's creator.
            this._printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            this._printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", GVar.BranchNo, GVar.BranchName));
            // Creator and approver ids are resolved to "id name"; an unknown id prints as the raw
            // value.
            OperatorBll operBll = new OperatorBll();
            t_sys_operator entityOper = new t_sys_operator();
            entityOper = operBll.GetOperatorInfo(this.uctvOperId.Value);
            // A null entity, for example for an empty approver, falls back to the text shown on
            // the form.
            this._printInitData.ParamterValues.Add("operatorName", entityOper == null ? this.uctvOperId.Value : string.Format("{0} {1}", entityOper.oper_id, entityOper.oper_name));
            entityOper = operBll.GetOperatorInfo(this.uctvConfirmMan.Value);
            this._printInitData.ParamterValues.Add("confirm_man", entityOper == null ? this.uctvConfirmMan.Value : string.Format("{0} {1}", entityOper.oper_id, entityOper.oper_name));

            // The printer receives the whole print setup in one object.
            PrintSheet2.PrintSheet(this._printInitData);
        }

        /// <summary>
        /// Builds receipt-printer lines: title, separator, print time, column titles, one line per
        /// grid row, a quantity total and two signature lines. Widths come from PrintInfo, so each
        /// text is padded or aligned to fit.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> lst = new List<PrintString>();
            // The title is centred across the full printer width PrtLen.
            lst.Add(new PrintString(this.Text, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleCenter));
            lst.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            lst.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(lst);
            string txtstr = string.Empty;
            // The sheet_posprint parameter defaults to "0", and a lookup failure keeps that
            // default.
            string tempUseString = "0";
            try
            {
                // Read on each print call, so a parameter change takes effect without reopening
                // the form.
                tempUseString = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception e)
            {

            }

            // Iterates every table row, including the blank entry row.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                txtstr = string.Empty;
                string str = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // "0" prints the self-code with the name; any other value prints the item code
                // with the name.
                if (tempUseString == "0")
                {
                    str = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                // Each line is item text in ItemLen, price in PrcLen and quantity in QtyLen, all
                // formatted to two decimals.
                txtstr = PrintString.PrintStrAlignEx(str, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
                txtstr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
                txtstr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);

                lst.Add(new PrintString(txtstr));
            }
            lst.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            txtstr = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
            txtstr += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
            // The total sums real_qty over all rows with Compute; a null sum becomes 0 through
            // TryDec.
            txtstr += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
            lst.Add(new PrintString(txtstr));
            lst.Add(new PrintString(string.Empty));
            // The two signature labels are followed by blank lines for handwriting.
            lst.Add(new PrintString("业 务 员:"));
            lst.Add(new PrintString(string.Empty));
            lst.Add(new PrintString("收货签名:"));
            lst.Add(new PrintString(string.Empty));
            return lst;

        }

        #region 编辑公式
        /// <summary>
        /// 存在公式计算的栏位名称
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Columns that the formula editor may write to; the existing comment notes the editor
            // requires unique column names.
            List<string> lst = new List<string>();
            //为了方便DataGridView列设置相同，在fdatadialogbase添加了一个验证,即不能存在相同栏位名
            lst.Add("real_qty");
            lst.Add("large_qty"); //2021-9-23
            lst.Add("valid_price");  //2021-9-23
            lst.Add("send_qty");    //2021-9-23
            lst.Add("tax");    //2021-9-23
            return lst;
        }

        /// <summary>
        /// 可使用公式的栏位名称
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Columns a formula may read from; the same list plus sale_price.
            List<string> lst = new List<string>();
            lst.Add("real_qty");
            lst.Add("large_qty"); //2021-9-23
            lst.Add("valid_price");  //2021-9-23
            lst.Add("send_qty");    //2021-9-23
            lst.Add("tax");    //2021-9-23
            lst.Add("sale_price");      //2011-9-21
            return lst;
        }

        /// <summary>
        /// 公式编辑作用后返回DataTable 对象
        /// </summary>
        /// <param name="editColName">修改的栏位名</param>
        /// <returns></returns>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            /*
             * 已知编辑公式是单个栏位计算方式
             * 计算：已知editColName 模拟cell_endedit事件，循环datagridview进行数据验证
             */

            foreach (DataGridViewRow tmp in dgvDetail.Rows)
            {
                // Replays CellEndEdit for the edited column on every grid row so each row goes
                // through the same validation as a manual edit. The column must exist in
                // dgvDetail, and each call also runs MasterDataValiad, so with no price type
                // checked a message appears for each row.
                DataGridViewCellEventArgs eventArg = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, tmp.Index);
                // Passes dgvDetail as sender because CellEndEdit casts the sender to DataGridView
                // to reach its data source.
                dgvDetail_CellEndEdit(dgvDetail, eventArg);
            }
        }
        #endregion

        #region 自定义公共方法

        /// <summary>
        /// 根据调价类别，设置明细列的可见性
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="bVisible"></param>
        private void SetListColumnVisible(string colName, bool bVisible)
        {
            // Sets IsVisiable on every ListColumn entry whose name matches, trimmed and
            // case-insensitive, so printing and later grid rebuilds follow the same visibility as
            // dgvDetail.Columns. A null ListColumn does nothing.
            if (dgvDetail.ListColumn != null)
            {
                foreach (object obj in dgvDetail.ListColumn)
                {
                    DataColumnParm col;
                    try
                    {
                        // The as-cast never throws; entries of another type come out null, and the
                        // second try turns the resulting exception into a skip.
                        col = obj as DataColumnParm;
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    try
                    {
                        // All matches are updated, not just the first.
                        if (col.ColumnName.Trim().ToLower() == colName.Trim().ToLower())
                        {
                            col.IsVisiable = bVisible;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
        }
        #endregion


        #region 调价项选择事件

        /// <summary>
        /// Shows or hides the purchase price pair and its difference column in both the grid and
        /// ListColumn. It fires on user clicks and whenever InitSheetMaster or the restrictions
        /// change Checked.
        /// </summary>
        private void cbInPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbInPrice.Checked)
            {
                dgvDetail.Columns["old_price"].Visible = true;
                dgvDetail.Columns["new_price"].Visible = true;
                dgvDetail.Columns["inprice_difamt"].Visible = true;
                this.SetListColumnVisible("old_price", true);
                this.SetListColumnVisible("new_price", true);
                this.SetListColumnVisible("inprice_difamt", true);
            }
            else
            {       
                dgvDetail.Columns["old_price"].Visible = false;
                dgvDetail.Columns["new_price"].Visible = false;
                dgvDetail.Columns["inprice_difamt"].Visible = false;
                this.SetListColumnVisible("old_price", false);
                this.SetListColumnVisible("new_price", false);
                this.SetListColumnVisible("inprice_difamt", false);
            }
        }

        /// <summary>
        /// Plain wholesale price pair; the numbered wholesale boxes have their own handlers.
        /// </summary>
        private void cbWsPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice.Checked)
            {
                dgvDetail.Columns["old_price2"].Visible = true;
                dgvDetail.Columns["new_price2"].Visible = true;
                this.SetListColumnVisible("old_price2", true);
                this.SetListColumnVisible("new_price2", true);
            }
            else
            {
                dgvDetail.Columns["old_price2"].Visible = false;
                dgvDetail.Columns["new_price2"].Visible = false;
                this.SetListColumnVisible("old_price2", false);
                this.SetListColumnVisible("new_price2", false);
            }
        }

        /// <summary>
        /// Retail pair plus its difference column; hiding new_price3 also turns off the
        /// minimum-price check in DetailDataValiad.
        /// </summary>
        private void cbSalePrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSalePrice.Checked)
            {
                dgvDetail.Columns["old_price3"].Visible = true;
                dgvDetail.Columns["new_price3"].Visible = true;
                dgvDetail.Columns["saleprice_difamt"].Visible = true;
                this.SetListColumnVisible("old_price3", true);
                this.SetListColumnVisible("new_price3", true);
                this.SetListColumnVisible("saleprice_difamt", true);
            }
            else
            {
                dgvDetail.Columns["old_price3"].Visible = false;
                dgvDetail.Columns["new_price3"].Visible = false;
                dgvDetail.Columns["saleprice_difamt"].Visible = false;
                this.SetListColumnVisible("old_price3", false);
                this.SetListColumnVisible("new_price3", false);
                this.SetListColumnVisible("saleprice_difamt", false);
            }
        }

        /// <summary>
        /// Distribution pair; for trade type "4" InitSheetMaster later re-shows only the old column
        /// after this handler hides both.
        /// </summary>
        private void cbDcmPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDcmPrice.Checked)
            {
                dgvDetail.Columns["old_price4"].Visible = true;
                dgvDetail.Columns["new_price4"].Visible = true;
                this.SetListColumnVisible("old_price4", true);
                this.SetListColumnVisible("new_price4", true);
            }
            else
            {
                dgvDetail.Columns["old_price4"].Visible = false;
                dgvDetail.Columns["new_price4"].Visible = false;
                this.SetListColumnVisible("old_price4", false);
                this.SetListColumnVisible("new_price4", false);
            }
        }

        /// <summary>
        /// Member price handlers 1 to 5 follow the same pattern, each toggling only its own old/new
        /// pair.
        /// </summary>
        private void cbVip1_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip1.Checked)
            {
                dgvDetail.Columns["old_vip1"].Visible = true;
                dgvDetail.Columns["new_vip1"].Visible = true;
                this.SetListColumnVisible("old_vip1", true);
                this.SetListColumnVisible("new_vip1", true);
            }
            else
            {
                dgvDetail.Columns["old_vip1"].Visible = false;
                dgvDetail.Columns["new_vip1"].Visible = false;
                this.SetListColumnVisible("old_vip1", false);
                this.SetListColumnVisible("new_vip1", false);
            }
        }

        private void cbVip2_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip2.Checked)
            {
                dgvDetail.Columns["old_vip2"].Visible = true;
                dgvDetail.Columns["new_vip2"].Visible = true;
                this.SetListColumnVisible("old_vip2", true);
                this.SetListColumnVisible("new_vip2", true);
            }
            else
            {
                dgvDetail.Columns["old_vip2"].Visible = false;
                dgvDetail.Columns["new_vip2"].Visible = false;
                this.SetListColumnVisible("old_vip2", false);
                this.SetListColumnVisible("new_vip2", false);
            }
        }

        private void cbVip3_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip3.Checked)
            {
                dgvDetail.Columns["old_vip3"].Visible = true;
                dgvDetail.Columns["new_vip3"].Visible = true;
                this.SetListColumnVisible("old_vip3", true);
                this.SetListColumnVisible("new_vip3", true);
            }
            else
            {
                dgvDetail.Columns["old_vip3"].Visible = false;
                dgvDetail.Columns["new_vip3"].Visible = false;
                this.SetListColumnVisible("old_vip3", false);
                this.SetListColumnVisible("new_vip3", false);
            }
        }

        private void cbVip4_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip4.Checked)
            {
                dgvDetail.Columns["old_vip4"].Visible = true;
                dgvDetail.Columns["new_vip4"].Visible = true;
                this.SetListColumnVisible("old_vip4", true);
                this.SetListColumnVisible("new_vip4", true);
            }
            else
            {
                dgvDetail.Columns["old_vip4"].Visible = false;
                dgvDetail.Columns["new_vip4"].Visible = false;
                this.SetListColumnVisible("old_vip4", false);
                this.SetListColumnVisible("new_vip4", false);
            }
        }

        private void cbVip5_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip5.Checked)
            {
                dgvDetail.Columns["old_vip5"].Visible = true;
                dgvDetail.Columns["new_vip5"].Visible = true;
                this.SetListColumnVisible("old_vip5", true);
                this.SetListColumnVisible("new_vip5", true);
            }
            else
            {
                dgvDetail.Columns["old_vip5"].Visible = false;
                dgvDetail.Columns["new_vip5"].Visible = false;
                this.SetListColumnVisible("old_vip5", false);
                this.SetListColumnVisible("new_vip5", false);
            }
        }

        /// <summary>
        /// Numbered wholesale handlers 1 to 8 each toggle their own old_baseN/new_baseN pair.
        /// </summary>
        private void cbWsPrice1_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice1.Checked)
            {
                dgvDetail.Columns["old_base1"].Visible = true;
                dgvDetail.Columns["new_base1"].Visible = true;
                this.SetListColumnVisible("old_base1", true);
                this.SetListColumnVisible("new_base1", true);
            }
            else
            {
                dgvDetail.Columns["old_base1"].Visible = false;
                dgvDetail.Columns["new_base1"].Visible = false;
                this.SetListColumnVisible("old_base1", false);
                this.SetListColumnVisible("new_base1", false);
            }
        }

        private void cbWsPrice2_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice2.Checked)
            {
                dgvDetail.Columns["old_base2"].Visible = true;
                dgvDetail.Columns["new_base2"].Visible = true;
                this.SetListColumnVisible("old_base2", true);
                this.SetListColumnVisible("new_base2", true);
            }
            else
            {
                dgvDetail.Columns["old_base2"].Visible = false;
                dgvDetail.Columns["new_base2"].Visible = false;
                this.SetListColumnVisible("old_base2", false);
                this.SetListColumnVisible("new_base2", false);
            }
        }

        private void cbWsPrice3_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice3.Checked)
            {
                dgvDetail.Columns["old_base3"].Visible = true;
                dgvDetail.Columns["new_base3"].Visible = true;
                this.SetListColumnVisible("old_base3", true);
                this.SetListColumnVisible("new_base3", true);
            }
            else
            {
                dgvDetail.Columns["old_base3"].Visible = false;
                dgvDetail.Columns["new_base3"].Visible = false;
                this.SetListColumnVisible("old_base3", false);
                this.SetListColumnVisible("new_base3", false);
            }
        }

        private void cbWsPrice4_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice4.Checked)
            {
                dgvDetail.Columns["old_base4"].Visible = true;
                dgvDetail.Columns["new_base4"].Visible = true;
                this.SetListColumnVisible("old_base4", true);
                this.SetListColumnVisible("new_base4", true);
            }
            else
            {
                dgvDetail.Columns["old_base4"].Visible = false;
                dgvDetail.Columns["new_base4"].Visible = false;
                this.SetListColumnVisible("old_base4", false);
                this.SetListColumnVisible("new_base4", false);
            }
        }

        private void cbWsPrice5_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice5.Checked)
            {
                dgvDetail.Columns["old_base5"].Visible = true;
                dgvDetail.Columns["new_base5"].Visible = true;
                this.SetListColumnVisible("old_base5", true);
                this.SetListColumnVisible("new_base5", true);
            }
            else
            {
                dgvDetail.Columns["old_base5"].Visible = false;
                dgvDetail.Columns["new_base5"].Visible = false;
                this.SetListColumnVisible("old_base5", false);
                this.SetListColumnVisible("new_base5", false);
            }
        }

        private void cbWsPrice6_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice6.Checked)
            {
                dgvDetail.Columns["old_base6"].Visible = true;
                dgvDetail.Columns["new_base6"].Visible = true;
                this.SetListColumnVisible("old_base6", true);
                this.SetListColumnVisible("new_base6", true);
            }
            else
            {
                dgvDetail.Columns["old_base6"].Visible = false;
                dgvDetail.Columns["new_base6"].Visible = false;
                this.SetListColumnVisible("old_base6", false);
                this.SetListColumnVisible("new_base6", false);
            }
        }

        private void cbWsPrice7_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice7.Checked)
            {
                dgvDetail.Columns["old_base7"].Visible = true;
                dgvDetail.Columns["new_base7"].Visible = true;
                this.SetListColumnVisible("old_base7", true);
                this.SetListColumnVisible("new_base7", true);
            }
            else
            {
                dgvDetail.Columns["old_base7"].Visible = false;
                dgvDetail.Columns["new_base7"].Visible = false;
                this.SetListColumnVisible("old_base7", false);
                this.SetListColumnVisible("new_base7", false);
            }
        }

        /// <summary>
        /// The last handler, matching flag position 16.
        /// </summary>
        private void cbWsPrice8_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice8.Checked)
            {
                dgvDetail.Columns["old_base8"].Visible = true;
                dgvDetail.Columns["new_base8"].Visible = true;
                this.SetListColumnVisible("old_base8", true);
                this.SetListColumnVisible("new_base8", true);
            }
            else
            {
                dgvDetail.Columns["old_base8"].Visible = false;
                dgvDetail.Columns["new_base8"].Visible = false;
                this.SetListColumnVisible("old_base8", false);
                this.SetListColumnVisible("new_base8", false);
            }
        }
        #endregion

        #region 清除调价数据
        /// <summary>
        /// After the base save, makes sure a link row exists for this sheet and the login branch.
        /// </summary>
        protected override void tlMain_SaveData(object sender, EventArgs e)
        {
            // The base save runs first; the link row is written afterwards and only while _sheetNo
            // holds a value.
            base.tlMain_SaveData(sender, e);
            // An empty number means there is no saved sheet to link, so nothing is written.
            if (string.IsNullOrEmpty(this._sheetNo))
            {
                return;
            }
            ListParams parms = new ListParams();
            parms.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, this._sheetNo);
            parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);

            // Existence check by sheet number and branch, so repeated saves add at most one link
            // row.
            DataTable tempData = this._pcBranchDataBill.Select(parms);

            // Inserts only when none exists; the new entity carries just the branch and the sheet
            // number.
            if (tempData == null || tempData.Rows.Count <= 0)
            {
                t_pc_branch_data tempEntity = new t_pc_branch_data();
                tempEntity.branch_no = GVar.BranchNo;
                tempEntity.sheet_no = this._sheetNo;
                this._pcBranchDataBill.Insert(tempEntity);

            }
        }

        /// <summary>
        /// After the base delete, removes the link row only if the master row is really gone.
        /// </summary>
        protected override void tlMain_DelSheet(object sender, EventArgs e)
        {
            // The base delete runs first, so the check below sees its result.
            base.tlMain_DelSheet(sender, e);
            ListParams parms = new ListParams();
            parms.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, this._sheetNo);
            parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
            //如果主档表已经删除了，就删除明细
            DataTable tempData = this._pcPriceFlowMasterBll.Select(parms);
            // If the master row still exists, for example because the delete did not happen, the
            // link row is kept.
            if (tempData == null || tempData.Rows.Count <= 0)
            {
                // Deletes link data for this sheet and the login branch only.
                this._pcBranchDataBill.DelData(this._sheetNo, GVar.BranchNo);
            }
        }
        #endregion

        #region 扫描枪事件
        /// <summary>
        /// Finds the first grid row whose item code equals the scanned code exactly (no trimming).
        /// FindRow stays null when none matches; the quantity column name and quantity are carried
        /// along for the caller.
        /// </summary>
        protected override ScanModel FindCurrentRow(string item_no, decimal item_qty)
        {
            ScanModel model = new ScanModel();
            model.ItemNoColName = "item_no";
            model.ItemNo = item_no;
            // real_qty is set for callers that update quantities; this sheet has no such column in
            // its definitions.
            model.QtyColName = "real_qty";
            model.ItemQty = item_qty;

            //捞出同itemno的Row做数量处理
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                if (SIString.TryStr(row.Cells[model.ItemNoColName].Value) == model.ItemNo)
                {
                    model.FindRow = row;
                    break;
                }
            }
            // The caller checks FindRow to choose between an existing row and a new one.
            return model;
        }

        /// <summary>
        /// Handles a scanned item: a code already on the sheet causes no change, and a new code is
        /// written into the last row, reusing a blank row or adding one, so CellEndEdit looks it up
        /// and fills prices.
        /// </summary>
        protected override void _frmScan_ScanEevent(string item_no, decimal item_qty)
        {
            ScanModel model = new ScanModel();
            // The scanned quantity goes into the model but no row is updated with it here.
            model = FindCurrentRow(item_no, item_qty);

            DataGridViewRow drView = null;

            //判定有无资料，无的话新增一行
            if (model.FindRow == null)
            {
                // Adds a row only when the last row already holds an item; an empty last row is
                // reused. It assumes grid and table rows line up by index.
                if (dgvDetail.Rows.Count > 0)
                {
                    if (dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1][model.ItemNoColName].ToString() != "")
                    {
                        this.AddNewRow();
                    }
                }
                else
                    this.AddNewRow();

                // Commits so the new row is counted by dgvDetail.RowCount below.
                this.AcceptChanges();

                try
                {
                    // If the grid has no rows the index is -1 and the catch returns without
                    // entering the code.
                    drView = dgvDetail.Rows[dgvDetail.RowCount - 1];
                }
                catch (Exception err)
                {
                    return;
                }

                // Editing the cell through BeginEdit/EndEdit makes the grid raise CellEndEdit,
                // which performs the lookup and fill; setting the data row directly would skip it.
                dgvDetail.CurrentCell = drView.Cells[model.ItemNoColName];
                dgvDetail.BeginEdit(true);

                // The scanned code becomes the new cell value compared against the previous value
                // in CellEndEdit.
                drView.Cells[model.ItemNoColName].Value = model.ItemNo;

                // Ends the edit, triggering CellEndEdit; a rejected code leaves the cell empty or
                // restored.
                dgvDetail.EndEdit();

                if (SIString.TryStr(drView.Cells[model.ItemNoColName].Value) == string.Empty)
                    return;

            }
        }
        #endregion

        #region 导入处理
        /// <summary>
        /// Turns an import table into rows of _DtImprot and rejections in _DtNotImport. All items
        /// are looked up in one query, and each import row is then matched, status-checked and
        /// filled from branch prices.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            // A null or empty import does nothing; neither result table gets rows.
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;

            //按货号查询商品档案
            string inWhere = GenWhereIn(dtIn);
            // Reuses the shared item filter and adds an IN list of the imported codes, so one
            // query returns every candidate.
            t_bd_item_info_select itemModel = GPubClass.GetItemWhereModel();
            // Codes are compared after RTRIM/LTRIM, so padded codes in the item table still match.
            itemModel.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", inWhere);
            // An empty code with the false flag makes the extra WHERE clause the only item
            // restriction.
            DataTable dtItemFromDB = _itemInfoBll.GetItemInfoByPX(GVar.BranchNo, string.Empty, itemModel, false);

            //遍历检查货号是否存在，防止货号合并
            foreach (DataRow dr in dtIn.Rows)
            {
                string sItem = dr["item_no"].ToString().Trim();
                decimal iQty = SIString.TryDec(dr["qty"]);

                // Matches each imported code against the query result; a code missing from the
                // result goes to _DtNotImport with a reason.
                DataRow[] drs = dtItemFromDB.Select(string.Format("item_no='{0}'", sItem));
                if (drs != null && drs.Length > 0)
                {
                    string saleFlag = drs[0]["sale_flag"].ToString().Trim();
                    // Discontinued items (sale_flag "2") are rejected with a reason instead of
                    // imported.
                    if (saleFlag == "2")
                    {
                        _DtNotImport.Rows.Add(new object[] { sItem, "商品为淘汰商品!" });
                    }
                    else
                    {                                              
                        // Identity fields come from the item master row with trimmed code and
                        // name.
                        DataRow newItemRow = _DtImprot.NewRow();
                        newItemRow["item_no"] = drs[0]["item_no"].ToString().Trim();
                        newItemRow["item_subno"] = drs[0]["item_subno"];
                        newItemRow["item_name"] = drs[0]["item_name"].ToString().Trim();
                        newItemRow["unit_no"] = drs[0]["unit_no"];
                        newItemRow["item_size"] = drs[0]["item_size"];


                        // Branch prices for the login branch, mapped as in CellEndEdit; old and
                        // new start equal.
                        ListParams parms = new ListParams();
                        parms.Add("item_no", ComparOperators.Equal, ParamDataType.String, sItem);
                        parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                        DataTable tempItemData = this._pcBranchPriceBill.Select(parms);
                        // Without a branch price row the item is still imported, but only with its
                        // identity fields and no prices.
                        if (tempItemData != null && tempItemData.Rows.Count > 0)
                        {

                            DataRow rowItem = tempItemData.Rows[0];


                            newItemRow["old_price"] = SIString.TryDec(rowItem["price"]);
                            newItemRow["new_price"] = SIString.TryDec(rowItem["price"]);
                            newItemRow["old_price2"] = SIString.TryDec(rowItem["base_price"]);
                            newItemRow["new_price2"] = SIString.TryDec(rowItem["base_price"]);
                            newItemRow["old_price3"] = SIString.TryDec(rowItem["sale_price"]);
                            newItemRow["new_price3"] = SIString.TryDec(rowItem["sale_price"]);
                            newItemRow["old_price4"] = SIString.TryDec(rowItem["scheme_price"]);
                            newItemRow["new_price4"] = SIString.TryDec(rowItem["scheme_price"]);

                            decimal stockQty = new decimal(0);
                            #region 计算库存
                            stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, sItem);
                            #endregion
                            newItemRow["stock_qty"] = stockQty;
                            newItemRow["old_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                            newItemRow["new_vip1"] = SIString.TryDec(rowItem["vip_price"]);
                            newItemRow["old_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                            newItemRow["new_vip2"] = SIString.TryDec(rowItem["vip_price2"]);
                            newItemRow["old_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                            newItemRow["new_vip3"] = SIString.TryDec(rowItem["vip_price3"]);
                            newItemRow["old_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                            newItemRow["new_vip4"] = SIString.TryDec(rowItem["vip_price4"]);
                            newItemRow["old_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                            newItemRow["new_vip5"] = SIString.TryDec(rowItem["vip_price5"]);
                            newItemRow["old_base1"] = SIString.TryDec(rowItem["base_price1"]);
                            newItemRow["new_base1"] = SIString.TryDec(rowItem["base_price1"]);
                            newItemRow["old_base2"] = SIString.TryDec(rowItem["base_price2"]);
                            newItemRow["new_base2"] = SIString.TryDec(rowItem["base_price2"]);
                            newItemRow["old_base3"] = SIString.TryDec(rowItem["base_price3"]);
                            newItemRow["new_base3"] = SIString.TryDec(rowItem["base_price3"]);
                            newItemRow["old_base4"] = SIString.TryDec(rowItem["base_price4"]);
                            newItemRow["new_base4"] = SIString.TryDec(rowItem["base_price4"]);
                            newItemRow["old_base5"] = SIString.TryDec(rowItem["base_price5"]);
                            newItemRow["new_base5"] = SIString.TryDec(rowItem["base_price5"]);
                            newItemRow["old_base6"] = SIString.TryDec(rowItem["base_price6"]);
                            newItemRow["new_base6"] = SIString.TryDec(rowItem["base_price6"]);
                            newItemRow["old_base7"] = SIString.TryDec(rowItem["base_price7"]);
                            newItemRow["new_base7"] = SIString.TryDec(rowItem["base_price7"]);
                            newItemRow["old_base8"] = SIString.TryDec(rowItem["base_price8"]);
                            newItemRow["new_base8"] = SIString.TryDec(rowItem["base_price8"]);
                            newItemRow["sale_min_price"] = SIString.TryDec(rowItem["sale_min_price"]);

                        }

                        // Each accepted row is added to _DtImprot; moving it into the grid is done
                        // elsewhere.
                        _DtImprot.Rows.Add(newItemRow);
                    }
                }
                else
                    _DtNotImport.Rows.Add(new object[] { sItem, "商品不存在或为淘汰商品！" });
            }
        }
        #endregion
    }
}
