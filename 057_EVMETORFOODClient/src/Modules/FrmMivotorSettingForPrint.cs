/*
 * Edits the receipt-print settings of the POS that is linked to this machine's computer name, and
 * shows a preview of a receipt built from fixed sample data. The constructor runs
 * InitializeComponent, then InitData, then InitControl. InitData loads _pos_id and _sysData when
 * the server is reachable, and InitControl has each Init* method fill one tab page from parameters
 * read through GetParmValue. Each Save* method writes the same keys back through SaveValueForPos,
 * and SaveParm chains them behind a permission check and ValidParam. Many methods reuse the shared
 * scratch field _strValue, so its value means nothing between calls. btnDefault_Click replaces
 * _sysData and reruns InitControl.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 收银小票打印(不含价格管理部分的)
    /// </summary>
    public partial class FrmMivotorSettingForPrint : FrmSetting
    {
        /// <summary>
        /// The three calls must stay in this order. InitializeComponent creates the controls that
        /// the other two touch. InitData sets _pos_id and _sysData before InitControl reads any
        /// parameter, which is the same order btnDefault_Click uses when it replaces _sysData and
        /// reruns InitControl.
        /// </summary>
        public FrmMivotorSettingForPrint()
        {
            this.InitializeComponent();

            this.InitData();

            // After InitControl, the random-number box is enabled only when the sheet-number box
            // is checked. This is needed here because chk_Click, which keeps that rule, is raised
            // only by user clicks and not by InitPrintHeader setting Checked.
            this.InitControl();
            //
            chkPrintRdm.Enabled = chkPosSheetNo.Checked;
        }

        #region Protected Methods

        /// <summary>
        /// 初始化控件属性
        /// </summary>
        protected override void InitControl()
        {
            // Each Init* call fills one tab page and always returns true, so the results are not
            // checked. Stored flags are treated as "1" for checked; any other value leaves the box
            // unchecked.
            this.InitPrintHeader();
            this.InitPrintDetail();
            this.InitPrintFooter();
            this.InitPrintOther();
            //
            this.InitPrintFormat();
            //
            this.InitPosTmplPrt();
            //
            if (_isConnServer)
            {
                tpPrtHead.Enabled = true;
                tpPrtDetail.Enabled = true;
                tpPrtFooter.Enabled = true;
                tpPrtOther.Enabled = true;
            }
            else
            {
                // When offline, only the head, detail, footer and other pages are disabled. The
                // format, preview and template pages stay editable. InitData has not loaded server
                // data in this case, so these four pages show whatever GetParmValue returns for
                // their defaults.
                tpPrtHead.Enabled = false;
                tpPrtDetail.Enabled = false;
                tpPrtFooter.Enabled = false;
                tpPrtOther.Enabled = false;
            }

            tvMain.ExpandAll();
        }

        /// <summary>
        /// Swaps the pages shown in tcnMain to match the selected node's Name. Until a node is
        /// selected, tcnMain holds all seven pages added in InitializeComponent. Controls.Clear
        /// only detaches the pages. The form's fields still hold them, so they keep their edited
        /// values and can be added back on a later selection.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                case "tvPrint":
                    // The settings node shows the four related pages together and selects the
                    // first one, so the head page is visible.
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtHead);
                    tcnMain.Controls.Add(tpPrtDetail);
                    tcnMain.Controls.Add(tpPrtFooter);
                    tcnMain.Controls.Add(tpPrtOther);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrtHead":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtHead);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrtDetail":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtDetail);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrtFooter":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtFooter);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrtOther":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtOther);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrintFormat": // 小票格式
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtFormat);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrintView":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtView);
                    tcnMain.SelectedIndex = 0;
                    // The preview is rebuilt from the current controls on every selection of this
                    // node. If RetPrintViewParm rejects a width, RetPrintView selects Nodes[1],
                    // and that selection re-enters this handler to show the format page instead.
                    RetPrintView();
                    break;
                case "tvPosTP":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPosTemplatePrint);
                    tcnMain.SelectedIndex = 0;
                    break;
                default:
                    break;
            }
            tvMain.Focus();
        }

        /// <summary>
        /// _pos_id is assigned only in InitData when connected. If it is still empty when the form
        /// loads, a message naming this computer is shown and the form closes before the user can
        /// edit anything.
        /// </summary>
        private void FrmMivotorSettingForPrint_Load(object sender, EventArgs e)
        {
            if (_pos_id == string.Empty)
            {
                MsgBox.Show(string.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。", 
                    SysEnvironment.ComputerName));
                this.Close();
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitData()
        {
            // Looks up the POS id registered for this computer name, then loads that POS's system
            // data, passing an empty string as the second argument. The title shows the id, for
            // example "POS[0012]设置" for id 0012.
            if (_isConnServer)
            {
                SYSSystemBll sysBll = new SYSSystemBll();
                _pos_id = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
                _sysData = sysBll.GetSystemData(_pos_id, string.Empty);
                lblTitle.Text = "POS[" + _pos_id + "]设置";
            }
        }

        #region 票头相关设置

        /// <summary>
        /// 初始化小票头设置
        /// </summary>
        /// <returns></returns>
        public bool InitPrintHeader()
        {
            // The header line count goes through SIString.TryDec before it is assigned to
            // numHeaderline, whose designer range is 0 to 50.
            _strValue = GetParmValue("pos_prn_headerline", "0");
            numHeaderline.Value = SIString.TryDec(_strValue);
            // When LockInfo.IsPrintUerNo is set, the title is replaced by LockInfo.UserNo and
            // locked. SavePrintHeader still saves txtTitle.Text, so in that case the stored title
            // becomes the user number.
            if (LockInfo.IsPrintUerNo)
            {
                txtTitle.Text = LockInfo.UserNo;
                txtTitle.Enabled = false;
            }
            else
            {
                txtTitle.Text = GetParmValue("pos_prn_title", string.Empty);
                txtTitle.Enabled = true;
            }
            //
            cbxTitleBigFont.Checked = GetParmValue("pos_prn_title_big", "1") == "1";
            // Each extra title line is stored as "text/alignCode". SetStringFormat splits it into
            // the textbox and the alignment combo. For example, "Welcome/2" gives the text Welcome
            // with 居中 selected.
            _strValue = GetParmValue("pos_prn_title1", string.Empty);
            SetStringFormat(_strValue, txtMoreTitle1, cbbTitleAlign1);
            _strValue = GetParmValue("pos_prn_title2", string.Empty);
            SetStringFormat(_strValue, txtMoreTitle2, cbbTitleAlign2);
            _strValue = GetParmValue("pos_prn_title3", string.Empty);
            SetStringFormat(_strValue, txtMoreTitle3, cbbTitleAlign3);
            _strValue = GetParmValue("pos_prn_title4", string.Empty);
            SetStringFormat(_strValue, txtMoreTitle4, cbbTitleAlign4);

            // The defaults differ by field. With nothing stored, branch name, store name, saleman
            // name, sheet number and time are checked, and the others are not.
            chkPosBranchNo.Checked = GetParmValue("pos_prn_branchno", "0") == "1";
            chkPosBranchName.Checked = GetParmValue("pos_prn_branchname", "1") == "1";
            chkPosStoreNo.Checked = GetParmValue("pos_prn_storeno", "0") == "1";
            chkPosStoreName.Checked = GetParmValue("pos_prn_storename", "1") == "1";
            chkPosSaleManNo.Checked = GetParmValue("pos_prn_salemanno", "0") == "1";
            chkPosSaleManName.Checked = GetParmValue("pos_prn_salemanname", "1") == "1";
            chkPosOperNo.Checked = GetParmValue("pos_prn_operno", "0") == "1";
            chkPosOperName.Checked = GetParmValue("pos_prn_opername", "0") == "1";
            chkPosSheetNo.Checked = GetParmValue("pos_prn_sheetno", "1") == "1";
            // Only Checked is restored here. The enabled state of chkPrintRdm is set by the
            // constructor and by chk_Click.
            chkPrintRdm.Checked = GetParmValue("prn_rdmno", "0") == "1";
            chkPosTime.Checked = GetParmValue("pos_prn_time", "1") == "1";
            chkPosTimeSecond.Checked = GetParmValue("pos_prn_timesecond", "0") == "1";

            // The logo flag and path are loaded independently. ValidParam checks the path against
            // the flag only at save time.
            cbxIsPrnHeadLogo.Checked = GetParmValue("pos_prn_isprnheadlogo", "0") == "1";
            txtHeadLogoPath.Text = GetParmValue("pos_prn_headlogopath", "");
            return true;
        }

        /// <summary>
        /// Writes the same keys InitPrintHeader reads, with booleans as "1" or "0". It always
        /// returns true, so the &amp;&amp; chain in SaveParm continues past it.
        /// </summary>
        public bool SavePrintHeader()
        {
            // NumericUpDown.Value is a decimal, so a count of 3 is saved as "3". That is the form
            // SIString.TryDec reads back.
            SaveValueForPos("pos_prn_headerline", numHeaderline.Value.ToString());
            SaveValueForPos("pos_prn_title", txtTitle.Text.Trim());
            SaveValueForPos("pos_prn_title_big", cbxTitleBigFont.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_title1", GetStringFormat(txtMoreTitle1, cbbTitleAlign1));
            SaveValueForPos("pos_prn_title2", GetStringFormat(txtMoreTitle2, cbbTitleAlign2));
            SaveValueForPos("pos_prn_title3", GetStringFormat(txtMoreTitle3, cbbTitleAlign3));
            SaveValueForPos("pos_prn_title4", GetStringFormat(txtMoreTitle4, cbbTitleAlign4));
            //
            SaveValueForPos("pos_prn_branchno", chkPosBranchNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_branchname", chkPosBranchName.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_storeno", chkPosStoreNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_storename", chkPosStoreName.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_salemanno", chkPosSaleManNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_salemanname", chkPosSaleManName.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_operno", chkPosOperNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_opername", chkPosOperName.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_sheetno", chkPosSheetNo.Checked ? "1" : "0");
            SaveValueForPos("prn_rdmno", chkPrintRdm.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_time", chkPosTime.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_timesecond", chkPosTimeSecond.Checked ? "1" : "0");
            //
            SaveValueForPos("pos_prn_isprnheadlogo", cbxIsPrnHeadLogo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_headlogopath", txtHeadLogoPath.Text);
            return true;
        }

        #endregion 票头相关设置

        #region 明细相关设置

        /// <summary>
        /// Maps the stored item-name code to one radio button. "2" is number only, "3" is short
        /// name plus number, "4" is full name plus number, and "5" is number/short name/unit. "1",
        /// an empty value or any unknown value falls through to rbSubName.
        /// </summary>
        public bool InitPrintDetail()
        {
            //打印项目
            _strValue = GetParmValue("pos_prn_itemname", "1");
            if (_strValue == "3")               //打印商品简称和货号
            {
                rbSubNO.Checked = true;
            }
            else if (_strValue == "2")          //打印货号
            {
                rbNo.Checked = true;
            }
            else if (_strValue == "4")          //打印商品全称和货号
            {
                rbFullNo.Checked = true;
            }
            else if (_strValue == "5")          //打印货号/商品简称/单位
            {
                rbNoNameUnit.Checked = true;
            }
            else                                //打印商品简称
            {
                rbSubName.Checked = true;
            }
            //
            cbPrtCnLine.Checked = GetParmValue("pos_prn_cnline", "0") == "1";
            cbGifItem.Checked = GetParmValue("pos_prn_gifeflag", "0") == "1";
            cbItemNo.Checked = GetParmValue("pos_prn_zbm", "0") == "1";
            chkPrtSource.Checked = GetParmValue("pos_prn_source", "1") == "1";
            ckhPrtRowDicount.Checked = GetParmValue("pos_prn_discount", "0") == "1";
            chkIsPromotionFlag.Checked = GetParmValue("pos_prn_specflag", "0") == "1";
            ckhPrtMemo.Checked = GetParmValue("pos_prn_memo", "0") == "1";
            //打印小数位数
            _strValue = GetParmValue("pos_prn_qty_dp", "2");
            // The three decimal-place boxes have a designer range of 0 to 4. RetPrintViewParm
            // turns their values into format strings through ReturnDecimalPalceString.
            nudQtyDp.Value = SIString.TryDec(_strValue);
            //
            _strValue = GetParmValue("pos_prn_price_dp", "2");
            nudPriceDp.Value = SIString.TryDec(_strValue);
            //
            _strValue = GetParmValue("pos_prn_total_dp", "2");
            nudTotalDp.Value = SIString.TryDec(_strValue);
            ckbAutoNewLine.Checked = GetParmValue("pos_auto_newline", "0") == "1";
            return true;
        }

        /// <summary>
        /// This reverse mapping of radio buttons to codes 1 to 5 is repeated in RetPrintViewParm.
        /// Both copies must agree with InitPrintDetail, or a saved choice would reload as a
        /// different radio button.
        /// </summary>
        public bool SavePrintDetail()
        {
            //打印项目
            if (rbSubNO.Checked) //打印商品简称和货号
            {
                _strValue = "3";
            }
            else if (rbNo.Checked) //打印货号
            {
                _strValue = "2";
            }
            else if (rbFullNo.Checked) //打印商品全称和货号
            {
                _strValue = "4";
            }
            else if (rbNoNameUnit.Checked) //打印商品简称/货号/单位
            {
                _strValue = "5";
            }
            else //打印商品简称
            {
                _strValue = "1";
            }
            // _strValue holds the code chosen just above. It is reused as scratch storage and
            // overwritten by later methods.
            SaveValueForPos("pos_prn_itemname", _strValue);
            //
            SaveValueForPos("pos_prn_cnline", cbPrtCnLine.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_gifeflag", cbGifItem.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_zbm", cbItemNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_source", chkPrtSource.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_discount", ckhPrtRowDicount.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_specflag", chkIsPromotionFlag.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_memo", ckhPrtMemo.Checked ? "1" : "0");

            //打印小数位数
            SaveValueForPos("pos_prn_qty_dp", nudQtyDp.Value.ToString());
            //
            SaveValueForPos("pos_prn_price_dp", nudPriceDp.Value.ToString());
            //
            SaveValueForPos("pos_prn_total_dp", nudTotalDp.Value.ToString());
            SaveValueForPos("pos_auto_newline", ckbAutoNewLine.Checked ? "1" : "0");
            return true;
        }

        #endregion 明细相关设置

        #region 票尾相关设置

        /// <summary>
        /// The six footer lines use the same "text/alignCode" encoding as the title lines, decoded
        /// by SetStringFormat.
        /// </summary>
        public bool InitPrintFooter()
        {
            //打印项目
            _strValue = GetParmValue("pos_prn_footer1", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot1, cbbFootAlign1);

            _strValue = GetParmValue("pos_prn_footer2", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot2, cbbFootAlign2);

            _strValue = GetParmValue("pos_prn_footer3", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot3, cbbFootAlign3);

            _strValue = GetParmValue("pos_prn_footer4", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot4, cbbFootAlign4);

            _strValue = GetParmValue("pos_prn_footer5", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot5, cbbFootAlign5);

            _strValue = GetParmValue("pos_prn_footer6", string.Empty);
            SetStringFormat(_strValue, txtMoreFoot6, cbbFootAlign6);

            // Several keys do not match their control names. chkPrtNoSpec maps to
            // pos_prn_sum_source, and chkPosPrtChange maps to pos_prn_change while chkPosPrintChg
            // maps to pos_prn_chg. chkPrtAllAmt and chkPosPrintChg are hidden in the designer but
            // are still loaded and saved.
            chkPrtNoSpec.Checked = GetParmValue("pos_prn_sum_source", "1") == "1";
            chkPrtAllAmt.Checked = GetParmValue("pos_prn_sum_amt", "1") == "1";
            chkPosPrtChange.Checked = GetParmValue("pos_prn_change", "0") == "1";
            chkIsPrtDis.Checked = GetParmValue("pos_prn_dis_amt", "1") == "1";
            chkPosPrintChg.Checked = GetParmValue("pos_prn_chg", "0") == "1";
            chkPosPrtTypeTotal.Checked = GetParmValue("pos_prn_typeTotal", "0") == "1";
            cbbPayOtherZh.Checked = GetParmValue("pos_prn_other_zl", "0") == "1";

            _strValue = GetParmValue("pos_prn_emptyline", "6");
            // Unlike the header line count, this value goes through Convert.ToDecimal. A stored
            // non-numeric value throws FormatException instead of falling back. The designer
            // limits the control to 0 to 50.
            numEmptyline.Value = Convert.ToDecimal(_strValue);
            cBVipSavCount.Checked = GetParmValue("pos_sav_prnamt", "0") == "1";
            //
            cbbPrtEVMETOR.Checked = GetParmValue("pos_prn_evmetor", "1") == "1";

            cbxIsPrnFootLogo.Checked = GetParmValue("pos_prn_isprnfootlogo", "0") == "1";
            txtFootLogoPath.Text = GetParmValue("pos_prn_footlogopath", "");
            return true;
        }

        /// <summary>
        /// Mirrors InitPrintFooter. GetStringFormat re-encodes each footer line with its alignment,
        /// so an empty line with 居左 is saved as "/1".
        /// </summary>
        public bool SavePrintFooter()
        {
            SaveValueForPos("pos_prn_footer1", GetStringFormat(txtMoreFoot1, cbbFootAlign1));
            SaveValueForPos("pos_prn_footer2", GetStringFormat(txtMoreFoot2, cbbFootAlign2));
            SaveValueForPos("pos_prn_footer3", GetStringFormat(txtMoreFoot3, cbbFootAlign3));
            SaveValueForPos("pos_prn_footer4", GetStringFormat(txtMoreFoot4, cbbFootAlign4));
            SaveValueForPos("pos_prn_footer5", GetStringFormat(txtMoreFoot5, cbbFootAlign5));
            SaveValueForPos("pos_prn_footer6", GetStringFormat(txtMoreFoot6, cbbFootAlign6));

            SaveValueForPos("pos_prn_sum_source", chkPrtNoSpec.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_sum_amt", chkPrtAllAmt.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_change", chkPosPrtChange.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_dis_amt", chkIsPrtDis.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_chg", chkPosPrintChg.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_typeTotal", chkPosPrtTypeTotal.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_other_zl", cbbPayOtherZh.Checked ? "1" : "0");

            SaveValueForPos("pos_prn_emptyline", numEmptyline.Value.ToString());
            SaveValueForPos("pos_sav_prnamt", cBVipSavCount.Checked ? "1" : "0");
            //
            SaveValueForPos("pos_prn_evmetor", cbbPrtEVMETOR.Checked ? "1" : "0");

            SaveValueForPos("pos_prn_isprnfootlogo", cbxIsPrnFootLogo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_footlogopath", txtFootLogoPath.Text);
            return true;
        }

        #endregion 票尾相关设置

        #region POS小票其他设置

        /// <summary>
        /// The receipt-count boxes accept 1 to 10. SIString.TryInt is given 1 as a fallback, so a
        /// missing or unreadable count shows as a single copy.
        /// </summary>
        public bool InitPrintOther()
        {
            chkIsPrtHangBill.Checked = GetParmValue("pos_prn_gd", "1") == "1";
            chkIsPrtAfterPay.Checked = GetParmValue("pos_prn_after_pay", "1") == "1";
            nudBillPrtNum.Value = SIString.TryInt(GetParmValue("pos_prn_num", "1"), 1);

            chk_pos_prn_can_not.Checked = GetParmValue("pos_prn_can_not", "1") == "1";
            chk_prn_lq_sum.Checked = GetParmValue("pos_prn_lq_sum", "0") == "1";

            cbxprint_savcount.Checked = GetParmValue("print_savcount", "0") == "1";
            // Assigning cbxprint_savcount.Checked above may already have raised
            // cbxprint_savcount_CheckedChanged if the value changed. This block applies the same
            // rule when the value did not change: the detail box is usable only while its parent
            // box is checked.
            if (cbxprint_savcount.Checked)
            {
                cbxprint_savcount_detail.Enabled = true;
                cbxprint_savcount_detail.Checked = GetParmValue("print_savcount_detail", "0") == "1";
            }
            else
            {
                cbxprint_savcount_detail.Checked = false;
                cbxprint_savcount_detail.Enabled = false;
            }
            nudSaveCardPrnNum.Value = SIString.TryInt(GetParmValue("savecard_prnnum", "1"), 1);

            nudAliPayPrnNum.Value = SIString.TryInt(GetParmValue("alipay_prnnum", "1"), 1);

            nudWXPayPrnNum.Value = SIString.TryInt(GetParmValue("wxpay_prnnum", "1"), 1);

            nudWsPrtNum.Value = SIString.TryInt(GetParmValue("ws_prn_num", "1"), 1);
            return true;
        }

        /// <summary>
        /// The print counts are passed as the decimal Value, not as a string. The detail flag is
        /// always written, and it is "0" whenever the parent is unchecked, because unchecking the
        /// parent clears it.
        /// </summary>
        public bool SavePrintOther()
        {
            SaveValueForPos("pos_prn_gd", chkIsPrtHangBill.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_after_pay", chkIsPrtAfterPay.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_num", nudBillPrtNum.Value);

            SaveValueForPos("pos_prn_can_not", chk_pos_prn_can_not.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_lq_sum", chk_prn_lq_sum.Checked ? "1" : "0");

            SaveValueForPos("print_savcount", cbxprint_savcount.Checked ? "1" : "0");
            SaveValueForPos("print_savcount_detail", cbxprint_savcount_detail.Checked ? "1" : "0");
            SaveValueForPos("savecard_prnnum", nudSaveCardPrnNum.Value);

            SaveValueForPos("alipay_prnnum", nudAliPayPrnNum.Value);

            SaveValueForPos("wxpay_prnnum", nudWXPayPrnNum.Value);

            SaveValueForPos("ws_prn_num", nudWsPrtNum.Value);
            return true;
        }

        #endregion POS小票其他设置

        #region POS小票格式设置

        /// <summary>
        /// 获取打印参数并初始化界面
        /// </summary>
        public bool InitPrintFormat()
        {
            // Sets the width combo before the column widths. If setting Text selects a list item
            // and raises combPrtWidth_SelectedIndexChanged, the preset widths it writes are then
            // replaced by the stored widths read below. After a save, xp_prt_len holds a plain
            // number such as "40", so the combo shows that number instead of a list item.
            _strValue = GetParmValue("xp_prt_len", "40个字符(大于70mm)");
            combPrtWidth.Text = _strValue;
            //
            _strValue = GetParmValue("xp_item_len", "18");
            // The fallback widths fit a 40-character line. Sale columns add up to 18+6+8+8=40, and
            // the payment columns add up to 8+22+10=40.
            emItemName.Text = _strValue;
            //
            _strValue = GetParmValue("xp_qty_len", "6");
            emItemNum.Text = _strValue;
            //
            _strValue = GetParmValue("xp_prc_len", "8");
            emItemPrice.Text = _strValue;

            //
            _strValue = GetParmValue("xp_cnt_len", "8");
            emItemAmt.Text = _strValue;

            //
            _strValue = GetParmValue("xp_info_len", "8");
            emPayTips.Text = _strValue;

            //
            _strValue = GetParmValue("xp_payway_len", "22");
            emPayName.Text = _strValue;

            //
            _strValue = GetParmValue("xp_pay_len", "10");
            emPayAmt.Text = _strValue;

            //明细项目名称必选
            cbItemName.Checked = true;
            // The name column and the tips column are always checked, and both checkboxes are
            // disabled in the designer. SavePrintFormat matches this by always writing "1" for
            // xp_item_print and xp_info_print.
            cbPayTips.Checked = true;
            cbItemNum.Checked = GetParmValue("xp_qty_print", "1") == "1";
            cbItemPrice.Checked = GetParmValue("xp_prc_print", "1") == "1";
            cbItemAmt.Checked = GetParmValue("xp_cnt_print", "1") == "1";

            cbPayName.Checked = GetParmValue("xp_payway_print", "1") == "1";
            cbPayAmt.Checked = GetParmValue("xp_pay_print", "1") == "1";
            return true;
        }

        /// <summary>
        /// 保存POS小票格式参数
        /// </summary>
        public bool SavePrintFormat()
        {
            // Converts the width combo text to a character count. The two list items give 40 and
            // 32. Any other text must parse as a positive integer. For example, a typed "36" gives
            // 36, while "abc" or "0" shows a message and returns false.
            _strValue = combPrtWidth.Text.Trim();
            int prtLen;
            switch (_strValue)
            {
                case "40个字符(大于70mm)":
                    prtLen = 40;
                    break;
                case "32个字符(58mm)":
                    prtLen = 32;
                    break;
                default:
                    if (int.TryParse(_strValue, out prtLen))
                    {
                        if (prtLen <= 0)
                        {
                            MsgBox.Show("小票打印纸行长必须大于零个字符,请重新录入！");
                            combPrtWidth.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        MsgBox.Show("小票打印纸行长必须世数字,请重新录入！");
                        return false;
                    }
                    break;
            }
            //
            int itemLen;
            // A failed int.TryParse leaves the out value at 0, so the single == 0 test catches
            // both empty and non-numeric text. The "99" mask already limits entry to at most two
            // digits, so accepted widths fall between 1 and 99.
            _strValue = emItemName.Text.Trim();
            int.TryParse(_strValue, out itemLen);
            if (_strValue.Equals(string.Empty) || itemLen == 0)
            {
                MsgBox.Show("品名/编码的打印长度必须大于零,请重新录入！");
                emItemName.Focus(); return false;
            }
            //
            int qtyLen;
            _strValue = emItemNum.Text.Trim();
            int.TryParse(_strValue, out qtyLen);
            if (_strValue.Equals(string.Empty) || qtyLen == 0)
            {
                MsgBox.Show("商品数量的打印长度必须大于零,请重新录入！");
                emItemNum.Focus(); return false;
            }
            //
            int prcLen;
            _strValue = emItemPrice.Text.Trim();
            int.TryParse(_strValue, out prcLen);
            if (_strValue.Equals(string.Empty) || prcLen == 0)
            {
                MsgBox.Show("商品价格的打印长度必须大于零,请重新录入！");
                emItemPrice.Focus(); return false;
            }
            //
            int cntLen;
            _strValue = emItemAmt.Text.Trim();
            int.TryParse(_strValue, out cntLen);
            if (_strValue.Equals(string.Empty) || cntLen == 0)
            {
                MsgBox.Show("商品小计的打印长度必须大于零,请重新录入！");
                emItemAmt.Focus();
                return false;
            }
            //
            int infoLen;
            _strValue = emPayTips.Text.Trim();
            int.TryParse(_strValue, out infoLen);
            if (_strValue.Equals(string.Empty) || infoLen == 0)
            {
                MsgBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！");
                emPayTips.Focus(); return false;
            }
            //
            int payWayLen;
            _strValue = emPayName.Text.Trim();
            int.TryParse(_strValue, out payWayLen);
            if (_strValue.Equals(string.Empty) || payWayLen == 0)
            {
                MsgBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！");
                emPayName.Focus(); return false;
            }
            //
            int payAmtLen;
            _strValue = emPayAmt.Text.Trim();
            int.TryParse(_strValue, out payAmtLen);
            if (_strValue.Equals(string.Empty) || payAmtLen == 0)
            {
                MsgBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！");
                emPayAmt.Focus(); return false;
            }
            //
            if (itemLen + qtyLen + cntLen + prcLen != prtLen)
            {
                if (MsgBox.ShowYesNo("销售部分四项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？") == DialogResult.No)
                {
                    return false;
                }
            }

            // Same check for the three payment widths. For example, the 32 preset gives 8+16+8=32.
            // Answering Yes keeps the mismatched widths.
            if (infoLen + payWayLen + payAmtLen != prtLen)
            {
                if (MsgBox.ShowYesNo("付款部分三项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？") == DialogResult.No)
                {
                    return false;
                }
            }
            // The parsed integers are saved, not the raw text, so "07" is stored as "7". The width
            // is stored as a number rather than the list item text.
            SaveValueForPos("xp_prt_len", prtLen.ToString());
            SaveValueForPos("xp_item_len", itemLen.ToString());
            SaveValueForPos("xp_qty_len", qtyLen.ToString());
            SaveValueForPos("xp_prc_len", prcLen.ToString());
            SaveValueForPos("xp_cnt_len", cntLen.ToString());
            SaveValueForPos("xp_info_len", infoLen.ToString());
            SaveValueForPos("xp_payway_len", payWayLen.ToString());
            SaveValueForPos("xp_pay_len", payAmtLen.ToString());

            SaveValueForPos("xp_item_print", "1");
            SaveValueForPos("xp_info_print", "1");
            SaveValueForPos("xp_qty_print", cbItemNum.Checked ? "1" : "0");
            SaveValueForPos("xp_prc_print", cbItemPrice.Checked ? "1" : "0");
            SaveValueForPos("xp_cnt_print", cbItemAmt.Checked ? "1" : "0");

            SaveValueForPos("xp_payway_print", cbPayName.Checked ? "1" : "0");
            SaveValueForPos("xp_pay_print", cbPayAmt.Checked ? "1" : "0");
            return true;
        }

        /// <summary>
        /// Fills the seven width boxes with presets whose sums match the chosen width. Text that
        /// matches neither list item, such as a typed number, changes nothing.
        /// </summary>
        private void combPrtWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            string prtWidth = combPrtWidth.Text.Trim();
            switch (prtWidth)
            {
                case "40个字符(大于70mm)":
                    emItemName.Text = "18";
                    emItemNum.Text = "6";
                    emItemPrice.Text = "8";
                    emItemAmt.Text = "8";
                    emPayTips.Text = "8";
                    emPayName.Text = "22";
                    emPayAmt.Text = "10";
                    break;
                case "32个字符(58mm)":
                    emItemName.Text = "14";
                    emItemNum.Text = "6";
                    emItemPrice.Text = "6";
                    emItemAmt.Text = "6";
                    emPayTips.Text = "8";
                    emPayName.Text = "16";
                    emPayAmt.Text = "8";
                    break;
            }
        }

        /// <summary>
        /// 预览POS小票效果
        /// </summary>
        private void RetPrintView()
        {
            // RetPrintViewParm copies the on-screen, unsaved values into PrintInfo before any
            // PrintPaper call below. If a width is rejected, the format node is selected instead
            // of showing a preview.
            if (!RetPrintViewParm())
            {
                tvMain.SelectedNode = tvMain.Nodes[1];
                return;
            }
            //
            PosPrint prt = new PosPrint();
            PrintPaper paper = new PrintPaper(prt);
            List<PrintString> listPrt = new List<PrintString>();
            //
            t_sys_printer_head head = new t_sys_printer_head();
            head.branch_no = GVar.BranchNo;
            head.branch_name = GVar.BranchName;
            head.store_no = "000001";
            head.store_name = "仓库";
            head.cashier_no = "9999";
            head.cashier_name = "王五";
            head.sale_man = "9999";
            head.sale_name = "李四";
            head.flow_no = "0001201212180001";
            head.oper_date = DateTime.Now;
            //
            List<IPrintSale> detailList = new List<IPrintSale>();
            IPrintSale detailOne = new t_rm_saleflow_print();
            detailOne.item_no = "123456789";
            detailOne.item_subname = "可乐";
            detailOne.item_name = "百事可乐";
            detailOne.item_subno = "12345";
            detailOne.sale_man = "9999";
            detailOne.sale_money = 150;
            detailOne.sale_price = 150M;
            detailOne.sale_qnty = 1.0M;
            detailOne.sell_way = "A";
            detailOne.source_price = 150M;
            detailList.Add(detailOne);
            //
            List<IPrintPay> payList = new List<IPrintPay>();
            IPrintPay payOne = new t_rm_payflow_print();
            payOne.card_no = string.Empty;
            payOne.convert_amt = 100;
            payOne.pay_amount = 100;
            payOne.pay_name = "人民币现金";
            payOne.pay_way = "RMB";
            payOne.remain_amt = 0;
            payOne.vip_name = string.Empty;
            payList.Add(payOne);
            //
            IPrintPay payTow = new t_rm_payflow_print();
            payTow.card_no = string.Empty;
            payTow.convert_amt = 100;
            payTow.pay_amount = 100;
            payTow.pay_way = "RMB";
            payTow.pay_name = "人民币现金";
            payTow.remain_amt = 0;
            payTow.vip_name = string.Empty;
            payList.Add(payTow);
            //
            IPrintPay chgOne = new t_rm_payflow_print();
            chgOne.card_no = string.Empty;
            chgOne.convert_amt = 50;
            chgOne.pay_amount = 50;
            chgOne.pay_name = "人民币现金";
            chgOne.pay_way = "RMB";
            chgOne.remain_amt = 0;
            chgOne.vip_name = string.Empty;
            //
            t_sys_printer_pay footer = new t_sys_printer_pay();
            footer.pos_sale_way = 0;
            footer.total_amt = 150;
            footer.total_qty = 1;
            footer.dis_amt = 0;
            footer.source_amt = 150;
            footer.type_total = 1;
            //
            List<t_rm_tend_vip_detail> listTendVipDetail = new List<t_rm_tend_vip_detail>();
            bool _isWindowPrint = true;
            // The Windows-driver flag is on only when the HZPrinter "device" parameter equals "1".
            // This flag is passed to every section call below.
            _isWindowPrint = GetParmValue("device", "HZPrinter", "1") == "1";
            //
            AddListPrt(listPrt, paper.PrintHeadEmptyLine());
            AddListPrt(listPrt, paper.PrintHeader(true, head, _isWindowPrint, (int)GParam.DefaultScalesType));
            AddListPrt(listPrt, paper.PrintDetailTitle(_isWindowPrint));
            AddListPrt(listPrt, paper.PrintDetail(detailList, _isWindowPrint));
            AddListPrt(listPrt, paper.PrintPayInfo(payList, chgOne, footer, listTendVipDetail, _isWindowPrint));
            AddListPrt(listPrt, paper.PrintFooter(_isWindowPrint));
            AddListPrt(listPrt, paper.PrintFooterEmptyLine());
            // The preview text is rebuilt from scratch, one CRLF-terminated line per PrintString,
            // into the read-only multiline box.
            txtPrtView.Text = string.Empty;
            foreach (PrintString item in listPrt)
            {
                txtPrtView.Text = txtPrtView.Text + item.PrtSrt + "\r\n";
            }
        }

        /// <summary>
        /// Turns a decimal-places count into a numeric format string. "0", "1", "3" and "4" give
        /// "0", "0.0", "0.000" and "0.0000". "2" and any other input give "0.00". The input comes
        /// from decimal.ToString on a 0 to 4 box, so 3 gives "3" and then "0.000".
        /// </summary>
        private static string ReturnDecimalPalceString(string stIn)
        {
            string stReturn = "0.00";
            if (stIn.Trim() == "0")
            {
                stReturn = "0";
            }
            else if (stIn.Trim() == "1")
            {
                stReturn = "0.0";
            }
            else if (stIn.Trim() == "3")
            {
                stReturn = "0.000";
            }
            else if (stIn.Trim() == "4")
            {
                stReturn = "0.0000";
            }
            return stReturn;
        }

        /// <summary>
        /// Fills PrintInfo for the preview only. PrtBigFont, PosPrtChange and OtherPayZh are forced
        /// to false and PrtPayChg to true, whatever the controls say. The width checks repeat those
        /// in SavePrintFormat but leave out the sum checks, so mismatched widths still preview.
        /// </summary>
        private bool RetPrintViewParm()
        {
            // NumericUpDown values are decimals, so SIString.TryInt converts them before they are
            // assigned to PrintInfo's integer counts.
            PrintInfo.HeadEmptyLine = SIString.TryInt(numHeaderline.Value);
            PrintInfo.Title = txtTitle.Text.Trim();
            PrintInfo.PrtBigFont = false;
            PrintInfo.TitleAlpha1 = GetStringFormat(txtMoreTitle1, cbbTitleAlign1);
            PrintInfo.TitleAlpha2 = GetStringFormat(txtMoreTitle2, cbbTitleAlign2);
            PrintInfo.TitleAlpha3 = GetStringFormat(txtMoreTitle3, cbbTitleAlign3);
            PrintInfo.TitleAlpha4 = GetStringFormat(txtMoreTitle4, cbbTitleAlign4);
            PrintInfo.PrintBranchNo = chkPosBranchNo.Checked;
            PrintInfo.PrintBranchName = chkPosBranchName.Checked;
            PrintInfo.PrintStoreNo = chkPosStoreNo.Checked;
            PrintInfo.PrintStoreName = chkPosStoreName.Checked;
            PrintInfo.PrintSaleManNo = chkPosSaleManNo.Checked;
            PrintInfo.PrintSaleManName = chkPosSaleManName.Checked;
            PrintInfo.PrintOperNo = chkPosOperNo.Checked;
            PrintInfo.PrintOperName = chkPosOperName.Checked;
            PrintInfo.PrintSheetNo = chkPosSheetNo.Checked;
            PrintInfo.PrintTime = chkPosTime.Checked;
            PrintInfo.PrintTimeSecond = chkPosTimeSecond.Checked;
            if (rbSubNO.Checked) //打印商品简称和货号
            {
                _strValue = "3";
            }
            else if (rbNo.Checked) //打印货号
            {
                _strValue = "2";
            }
            else if (rbFullNo.Checked) //打印商品全称和货号
            {
                _strValue = "4";
            }
            else if (rbNoNameUnit.Checked) //打印商品简称/货号/单位
            {
                _strValue = "5";
            }
            else //打印商品简称
            {
                _strValue = "1";
            }
            //打印项目
            PrintInfo.PrtItemType = _strValue;
            PrintInfo.PrtCnLineFlag = cbPrtCnLine.Checked;
            PrintInfo.PrtItemSubNo = cbItemNo.Checked;
            PrintInfo.PrtSource = chkPrtSource.Checked;
            PrintInfo.PrtRowDicount = ckhPrtRowDicount.Checked;
            PrintInfo.IsPromotionFlag = chkIsPromotionFlag.Checked;
            PrintInfo.PrtGifItemFlag = cbGifItem.Checked;
            //打印商品小数位数
            decimal dcValue;
            dcValue = nudQtyDp.Value;
            PrintInfo.PrtQtyFormat = ReturnDecimalPalceString(dcValue.ToString());
            //
            dcValue = nudPriceDp.Value;
            PrintInfo.PrtPriceFormat = ReturnDecimalPalceString(dcValue.ToString());
            //
            dcValue = nudTotalDp.Value;
            PrintInfo.PrtTotalFormat = ReturnDecimalPalceString(dcValue.ToString());
            //
            PrintInfo.Footer = GetStringFormat(txtMoreFoot1, cbbFootAlign1);
            PrintInfo.Footer2 = GetStringFormat(txtMoreFoot2, cbbFootAlign2);
            PrintInfo.Footer3 = GetStringFormat(txtMoreFoot3, cbbFootAlign3);
            PrintInfo.Footer4 = GetStringFormat(txtMoreFoot4, cbbFootAlign4);
            PrintInfo.Footer5 = GetStringFormat(txtMoreFoot5, cbbFootAlign5);
            PrintInfo.Footer6 = GetStringFormat(txtMoreFoot6, cbbFootAlign6);
            PrintInfo.PrtNoSpec = chkPrtNoSpec.Checked;
            PrintInfo.PrtAllAmt = chkPrtAllAmt.Checked;
            PrintInfo.PrtDisAmt = chkIsPrtDis.Checked;
            PrintInfo.PosPrtChange = false;
            PrintInfo.PrtPayChg = true;
            PrintInfo.OtherPayZh = false;
            //
            PrintInfo.FootEmptyLine = SIString.TryInt(numEmptyline.Value);
            PrintInfo.PrtEVMETOR = cbbPrtEVMETOR.Checked;
            PrintInfo.IsPrnTypeTotal = chkPosPrtTypeTotal.Checked;

            int prtLen;
            _strValue = combPrtWidth.Text.Trim();
            switch (_strValue)
            {
                case "40个字符(大于70mm)":
                    prtLen = 40;
                    break;
                case "32个字符(58mm)":
                    prtLen = 32;
                    break;
                default:
                    if (int.TryParse(_strValue, out prtLen))
                    {
                        if (prtLen <= 0)
                        {
                            MsgBox.Show("小票打印纸行长必须大于零个字符,请重新录入！");
                            combPrtWidth.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        MsgBox.Show("小票打印纸行长必须世数字,请重新录入！");
                        return false;
                    }
                    break;
            }
            //
            int itemLen;
            _strValue = emItemName.Text.Trim();
            int.TryParse(_strValue, out itemLen);
            if (_strValue.Equals(string.Empty) || itemLen == 0)
            {
                MsgBox.Show("品名/编码的打印长度必须大于零,请重新录入！");
                emItemName.Focus(); return false;
            }
            //
            int qtyLen;
            _strValue = emItemNum.Text.Trim();
            int.TryParse(_strValue, out qtyLen);
            if (_strValue.Equals(string.Empty) || qtyLen == 0)
            {
                MsgBox.Show("商品数量的打印长度必须大于零,请重新录入！");
                emItemNum.Focus(); return false;
            }
            //
            int prcLen;
            _strValue = emItemPrice.Text.Trim();
            int.TryParse(_strValue, out prcLen);
            if (_strValue.Equals(string.Empty) || prcLen == 0)
            {
                MsgBox.Show("商品价格的打印长度必须大于零,请重新录入！");
                emItemPrice.Focus(); return false;
            }
            //
            int cntLen;
            _strValue = emItemAmt.Text.Trim();
            int.TryParse(_strValue, out cntLen);
            if (_strValue.Equals(string.Empty) || cntLen == 0)
            {
                MsgBox.Show("商品小计的打印长度必须大于零,请重新录入！");
                emItemAmt.Focus();
                return false;
            }
            //
            int infoLen;
            _strValue = emPayTips.Text.Trim();
            int.TryParse(_strValue, out infoLen);
            if (_strValue.Equals(string.Empty) || infoLen == 0)
            {
                MsgBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！");
                emPayTips.Focus(); return false;
            }
            //
            int payWayLen;
            _strValue = emPayName.Text.Trim();
            int.TryParse(_strValue, out payWayLen);
            if (_strValue.Equals(string.Empty) || payWayLen == 0)
            {
                MsgBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！");
                emPayName.Focus(); return false;
            }
            //
            int payAmtLen;
            _strValue = emPayAmt.Text.Trim();
            int.TryParse(_strValue, out payAmtLen);
            if (_strValue.Equals(string.Empty) || payAmtLen == 0)
            {
                MsgBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！");
                emPayAmt.Focus(); return false;
            }
            //
            GetParmValue("xp_item_len", itemLen.ToString());
            GetParmValue("xp_qty_len", qtyLen.ToString());
            GetParmValue("xp_prc_len", prcLen.ToString());
            GetParmValue("xp_cnt_len", cntLen.ToString());
            GetParmValue("xp_info_len", infoLen.ToString());
            GetParmValue("xp_payway_len", payWayLen.ToString());
            GetParmValue("xp_pay_len", payAmtLen.ToString());
            GetParmValue("xp_item_print", "1");
            GetParmValue("xp_info_print", "1");
            GetParmValue("xp_qty_print", cbItemNum.Checked ? "1" : "0");
            GetParmValue("xp_prc_print", cbItemPrice.Checked ? "1" : "0");
            GetParmValue("xp_cnt_print", cbItemAmt.Checked ? "1" : "0");
            GetParmValue("xp_payway_print", cbPayName.Checked ? "1" : "0");
            GetParmValue("xp_pay_print", cbPayAmt.Checked ? "1" : "0");
            //
            PrintInfo.PrtLen = prtLen;
            PrintInfo.ItemLen = itemLen;
            if (cbItemNum.Checked)
            {
                PrintInfo.QtyLen = qtyLen;
            }
            else
            {
                PrintInfo.QtyLen = 0;
            }
            if (cbItemPrice.Checked)
            {
                PrintInfo.PrcLen = prcLen;
            }
            else
            {
                PrintInfo.PrcLen = 0;
            }
            if (cbItemAmt.Checked)
            {
                PrintInfo.CntLen = cntLen;
            }
            else
            {
                PrintInfo.CntLen = 0;
            }
            PrintInfo.InfoLen = infoLen;
            if (cbPayName.Checked)
            {
                PrintInfo.PayWayLen = payWayLen;
            }
            else
            {
                PrintInfo.PayWayLen = 0;
            }
            if (cbPayAmt.Checked)
            {
                PrintInfo.PayAmtLen = payAmtLen;
            }
            else
            {
                PrintInfo.PayAmtLen = 0;
            }
            //
            return true;
        }

        #endregion POS小票格式设置

        #region 收银小票模板打印
        /// <summary>
        /// The template flag is "1" for on. Whatever is stored, the row count is clamped into the
        /// control's range before assignment, because NumericUpDown.Value throws for values outside
        /// Minimum..Maximum.
        /// </summary>
        public bool InitPosTmplPrt()
        {
            //Pos小票模板打印
            cbxEnablePOStmpPrint.Checked = GetParmValue("ispos_tmpl_prt", "0") == "1";
            decimal tmplRowCount = 23;
            // If parsing fails, decimal.TryParse sets the out value to 0, which replaces the
            // initial 23. The Minimum check then raises it to 1. With the designer's Minimum of 1
            // and the default Maximum of 100, a stored "150" becomes 100.
            decimal.TryParse(GetParmValue("tmpl_row_count", "23"), out tmplRowCount);
            if (tmplRowCount > nudTmplRowCount.Maximum)
            {
                tmplRowCount = nudTmplRowCount.Maximum;
            }
            if (tmplRowCount < nudTmplRowCount.Minimum)
            {
                tmplRowCount = nudTmplRowCount.Minimum;
            }
            nudTmplRowCount.Value = tmplRowCount;
            return true;
        }

        /// <summary>
        /// Saves the template flag and row count. btnEnterPosTemplate_Click reads the same
        /// nudTmplRowCount value directly for its TOP clause, whether or not it has been saved.
        /// </summary>
        public bool SavePosTmplPrt()
        {
            //Pos小票打模板打印
            SaveValueForPos("ispos_tmpl_prt", cbxEnablePOStmpPrint.Checked ? "1" : "0");
            SaveValueForPos("tmpl_row_count", nudTmplRowCount.Value.ToString());
            return true;
        }

        #endregion 收银小票模板打印

        #region 保存参数

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <returns></returns>
        protected override bool SaveParm()
        {
            //权限
            string obtFuncGrant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4103");
            // Editing is allowed only when the second character of the operator's grant string for
            // function "4103" is "1".
            bool infoEditFlag = obtFuncGrant.Substring(1, 1) == "1";
            // After this check passes, the save chain runs ValidParam, then head, detail, footer,
            // other, format and template. Because && short-circuits in that order,
            // SavePrintFormat's checks and prompts run after the first four groups have already
            // been handed to SaveValueForPos.
            if (!infoEditFlag)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("没有编辑权限！");
                return false;
            }
            //
            return ValidParam()
                && SavePrintHeader()
                && SavePrintDetail()
                && SavePrintFooter()
                && SavePrintOther()
                && SavePrintFormat()
                && SavePosTmplPrt()
                ;
        }

        #endregion 保存参数

        #region 默认设置

        /// <summary>
        /// btnDefault 单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnDefault_Click(object sender, EventArgs e)
        {
            //选择当前你的POSID
            SYSSystemBll bll = new SYSSystemBll();
            // Continues only if GetDefaultPOS returns at least one row for the current POS id.
            // Otherwise it reports that no default exists and changes nothing.
            DataTable dt = bll.GetDefaultPOS(_pos_id);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }
            //
            FrmSearchCode frmSearch = new FrmSearchCode(SearchCodeFlag.POSID_FLAG, "POS编码:");
            frmSearch.ShowDialog();
            // An empty Value from the search dialog means no POS was chosen. Otherwise _sysData is
            // replaced with the chosen POS's data and InitControl refills every page from it. This
            // handler itself calls no SaveValueForPos.
            if (frmSearch.Value != "")
            {
                _sysData = bll.GetSystemData(frmSearch.Value, string.Empty);
                //
                InitControl();
                MsgBox.Show("获取默认信息成功！");
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its Value has been read.
            frmSearch.Dispose();
        }

        #endregion 默认设置

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// 根据格式化的string赋textBox值
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="txtBox">textBox控件名称</param>
        /// <param name="dlList">下拉列表控件名称</param>
        public void SetStringFormat(string strValue, TextBoxEx txtBox, ComboBox dlList)
        {
            // Decodes "text/alignCode" using the last '/', so the text may itself contain slashes.
            // For example, "a/b/3" gives text "a/b" and 居右. Text with no slash goes in whole,
            // aligned left. A value ending in '/' keeps the whole string, slash included, and
            // aligns left. Only the first character after the slash is read, so "x/23" means 居中.
            if (string.IsNullOrEmpty(strValue))
            {
                txtBox.Text = string.Empty;
            }
            strValue = SIString.TryStr(strValue).Trim();
            int num = strValue.LastIndexOf("/");
            if (num < 0)
            {
                txtBox.Text = strValue;
                dlList.SelectedIndex = 0;
                return;
            }
            string str = string.Empty;
            string str1 = string.Empty;
            // This branch is reached only when the slash is the last character, so there is no
            // code to read and left alignment ("1") is used.
            if (strValue.Length <= num + 1)
            {
                str = strValue;
                str1 = "1";
            }
            else
            {
                str = strValue.Substring(0, num);
                str1 = strValue.Substring(num + 1, 1);
            }
            txtBox.Text = str;
            if (str1 == "2")
            {
                dlList.SelectedIndex = 1;
                return;
            }
            if (str1 == "3")
            {
                dlList.SelectedIndex = 2;
                return;
            }
            // Codes other than "2" and "3", including "1" and unknown characters, select index 0.
            // This relies on each alignment combo listing 居左, 居中 and 居右 in that order.
            dlList.SelectedIndex = 0;
        }

        /// <summary>
        /// 获得特殊格式的字串
        /// </summary>
        /// <returns></returns>
        public string GetStringFormat(TextBoxEx txtBox, ComboBox dlList)
        {
            // Encodes the trimmed text and the combo choice. 居中 gives 2, 居右 gives 3, and anything
            // else, including no selection, gives 1. For example, " Hi " with 居中 becomes "Hi/2".
            // An empty box with 居左 becomes "/1", which SetStringFormat decodes back to empty text
            // aligned left.
            string strAlpha = string.Empty;
            if (dlList.Text.Trim() == "居中")
            {
                strAlpha = "2";
            }
            else if (dlList.Text.Trim() == "居右")
            {
                strAlpha = "3";
            }
            else
            {
                strAlpha = "1";
            }
            return txtBox.Text.Trim() + "/" + strAlpha;
        }

        /// <summary>
        /// Appends the items in place and returns the same list. RetPrintView ignores the return
        /// value, which works because it always passes a non-null list. A null first argument would
        /// only affect the returned list.
        /// </summary>
        public static List<PrintString> AddListPrt(List<PrintString> listPrtStr, List<PrintString> listPrtAdd)
        {
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }
            if (listPrtAdd == null)
            {
                return listPrtStr;
            }
            foreach (PrintString item in listPrtAdd)
            {
                listPrtStr.Add(item);
            }
            return listPrtStr;
        }
        #endregion Public Methods

        /// <summary>
        /// Keeps the detail box usable only while its parent is checked. Re-checking the parent
        /// restores the detail flag from the stored parameter, not from the box's earlier state.
        /// Unchecking the parent clears the detail box, so "0" is saved for it.
        /// </summary>
        private void cbxprint_savcount_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxprint_savcount.Checked)
            {
                cbxprint_savcount_detail.Enabled = true;
                cbxprint_savcount_detail.Checked = GetParmValue("print_savcount_detail", "0") == "1";
            }
            else
            {
                cbxprint_savcount_detail.Checked = false;
                cbxprint_savcount_detail.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to the Click events of chkPosSheetNo and chkPrintRdm, which are raised by user
        /// clicks after Checked has toggled. Unchecking the sheet number clears and disables the
        /// random number. Checking the random number forces the sheet number on, because the random
        /// number depends on it.
        /// </summary>
        private void chk_Click(object sender, EventArgs e)
        {
            var check = sender as CheckBox;
            if (check.Name == "chkPosSheetNo")
            {
                chkPrintRdm.Enabled = check.Checked;

                if (!check.Checked)
                {
                    chkPrintRdm.Checked = false;
                }
            }
            else
            {
                if (check.Checked)
                {
                    chkPosSheetNo.Checked = true;
                }
            }
        }

        /// <summary>
        /// 参数校验
        /// </summary>
        /// <returns></returns>
        private bool ValidParam()
        {
            // A logo path is required, and must name an existing file, only when its logo box is
            // checked. File.Exists returns false for empty or malformed paths instead of throwing,
            // so the empty-path check exists to give its own message.
            if (cbxIsPrnHeadLogo.Checked)
            {
                if (string.IsNullOrEmpty(txtHeadLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票头图片LOGO路径不能为空!");
                    return false;
                }

                if (!File.Exists(txtHeadLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票头图片LOGO文件不存在!"); return false;
                }
            }

            if (cbxIsPrnFootLogo.Checked)
            {
                if (string.IsNullOrEmpty(txtFootLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票尾图片LOGO路径不能为空!");
                    return false;
                }

                if (!File.Exists(txtFootLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票尾图片LOGO文件不存在!"); return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Both logo buttons share ofdHeadLogo, so the file name last picked is offered again by
        /// the other button. The designer sets no file filter. Cancelling leaves the path box
        /// unchanged.
        /// </summary>
        private void btnHeadLogoPath_Click(object sender, EventArgs e)
        {
            if (ofdHeadLogo.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ofdHeadLogo.FileName))
                {
                    txtHeadLogoPath.Text = ofdHeadLogo.FileName;
                }
            }
        }

        private void btnFootLogoPath_Click(object sender, EventArgs e)
        {
            if (ofdHeadLogo.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ofdHeadLogo.FileName))
                {
                    txtFootLogoPath.Text = ofdHeadLogo.FileName;
                }
            }
        }

        /// <summary>
        /// Queries the newest sale-flow rows with sell_way 'A', joined to item info, up to the
        /// template row count. The CASE keeps discount_rate at 0 when source_price is 0, avoiding a
        /// division by zero. The query runs directly through DBHelper, which is why a connection
        /// and at least one sale are needed.
        /// </summary>
        private void btnEnterPosTemplate_Click(object sender, EventArgs e)
        {
            var sql = string.Format(@"SELECT TOP {0} t_rm_saleflow.*, t_bd_item_info.item_name, t_bd_item_info.item_subname, t_bd_item_info.unit_no, discount_rate = CASE t_rm_saleflow.source_price WHEN 0 THEN 0 ELSE t_rm_saleflow.sale_price / t_rm_saleflow.source_price END, serials_no
                            FROM t_rm_saleflow INNER JOIN t_bd_item_info ON t_rm_saleflow.item_no = t_bd_item_info.item_no
                            WHERE t_rm_saleflow.sell_way = 'A'
                            ORDER BY t_rm_saleflow.oper_date DESC", SIString.TryInt(nudTmplRowCount.Value));

            var table = DBHelper.GetData(sql);

            // With no rows there is nothing to design against, so the designer is not opened.
            if (0 == table.Rows.Count)
            {
                MsgBox.Show("联网情况下，销售流水中缺少记录");
                return;
            }

            List<t_rm_saleflow_print> listDetail = new List<t_rm_saleflow_print>();
            // Collects distinct item numbers only to count product types. For example, rows for
            // items A, B and A give two entries, and that count becomes type_total.
            foreach (DataRow row in table.Rows)
            {
                if (listDetail.Find(m => m.item_no == SIString.TryStr(row["item_no"])) == null)
                {
                    t_rm_saleflow_print printDetail = new t_rm_saleflow_print();
                    printDetail.item_no = SIString.TryStr(row["item_no"]);
                    listDetail.Add(printDetail);
                }
            }

            //总价
            decimal totalAmount = SIString.TryDec(table.Compute("SUM(sale_money)", string.Empty));

            // The designer gets the same SQL, so its detail rows match the rows counted above.
            // Apart from the branch fields taken from GVar and the computed totals, every header
            // value is a fixed literal.
            var template = new PrintInitData
            {
                PrintReportName = "POS打印",
                PrintSheetType = PrintSheetTypeEnum.PosPrint,
                QuerySql = sql,
                ParamterValues = new Dictionary<string, object> 
                {
                    {"flow_no", "1133201409205008"},
                    {"rdm_no", "1133140920R?!abc10"},
                    {"cashier_no", "2102"},
                    {"cashier_name", "z收银员"},
                    {"oper_date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")},
                    {"sale_id", "1089"},
                    {"sale_name", "z营业员"},
                    {"branch_no", GVar.BranchNo},
                    {"branch_name", GVar.BranchName},
                    {"stock_no", GVar.StockNo},
                    {"stock_name", GVar.BranchName},
                    {"card_no", "00925"},
                    {"vip_name", "z会员姓名"},
                    {"vip_mobile", "z会员手机号"},
                    {"vip_tel", "z会员电话"},
                    {"vip_add", "z会员地址"},
                    {"dis_amt", "0.00"},
                    {"source_amt", totalAmount},
                    {"chg_amt", "0.00"},
                    {"pay_amt", totalAmount},
                    {"pay_way", "现金"},
                    {"value_card_balance", "30.70"},
                    {"vip_cur_point", "31"},
                    {"vip_remain_point", "102"},
                    {"pay_remark", "z结算备注"},
                    {"type_total", listDetail.Count}
                }
            };

            PrintSheet2.PrintSheet(template);
        }

        private void btnViewPosTmplDoc_Click(object sender, EventArgs e)
        {
            // Opens the template-printing help document in a modal viewer.
            FrmSysViewDoc frm = new FrmSysViewDoc("模板打印POS小票说明.mht");
            frm.ShowDialog();
        }

    }
}
