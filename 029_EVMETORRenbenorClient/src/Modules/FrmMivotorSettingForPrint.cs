/*
 * Edits the receipt-printing settings of the current POS machine. A tree picks which tab pages the
 * tab control shows. Each page group has an Init method that fills its controls from stored keys
 * and a Save method that writes them back. The constructor runs InitData to find the POS id and
 * its settings, then InitControl to fill every page. SaveParm checks the edit grant and the logo
 * paths before calling the Save methods in a fixed order. The preview copies unsaved control
 * values into PrintInfo and renders sample data, while the template page queries recent sales for
 * the template designer.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.BLL.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Template;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using EVMETOR.Renbenor.Client.FormCommon;
using System.IO;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 打印设置
    /// </summary>
    public partial class FrmMivotorSettingForPrint : EVMETOR.Renbenor.Client.FormBase.FrmSetting
    {

        /// <summary>
        /// Name of the ini file, in the application start folder, that btnTestPosTemplate_Click
        /// reads to find which report file the template sheet uses.
        /// </summary>
        private static string _setPrintIni = "SetPrint.ini";
        /// <summary>
        /// Folder under the application start folder where btnTestPosTemplate_Click looks for that
        /// report file.
        /// </summary>
        private static string _rdlcPath = @"Rdlc";

        /// <summary>
        /// The order of these calls matters. The designer controls must exist before InitData fills
        /// _pos_id and the settings. InitControl must run before the next line, because
        /// InitPrintHeader is what sets chkPosSheetNo.
        /// </summary>
        public FrmMivotorSettingForPrint()
        {
            InitializeComponent();
            InitData();
            InitControl();
            // Applies the chk_Click rule to the loaded values, because Click is not raised when
            // InitPrintHeader sets Checked from code.
            chkPrintRdm.Enabled = chkPosSheetNo.Checked;
            // The test print button is hidden here, so btnTestPosTemplate_Click only runs if code
            // makes the button visible again.
            btnTestPosTemplate.Visible = false;
        }

        /// <summary>
        /// Fills every tab page from the loaded settings. btnDefault_Click calls it again after
        /// replacing _sysData, so the controls show the copied POS values.
        /// </summary>
        protected override void InitControl()
        {
            InitPrintHeader();
            InitPrintDetail();
            InitPrintFooter();
            InitPrintOther();
            InitPrintFormat();
            InitPosTmplPrt();

            // Without a server connection the head, detail, footer and other pages are disabled so
            // they cannot be edited. The format, preview and template pages keep their enabled
            // state either way.
            if (_isConnServer)
            {
                tpPrtHead.Enabled = true;
                tpPrtDetail.Enabled = true;
                tpPrtFooter.Enabled = true;
                tpPrtOther.Enabled = true;
               
            }
            else
            {
                tpPrtHead.Enabled = false;
                tpPrtDetail.Enabled = false;
                tpPrtFooter.Enabled = false;
                tpPrtOther.Enabled = false;
            }

            tvMain.ExpandAll();
        }


        /// <summary>
        /// Rebuilds the tab control so it holds only the pages of the clicked node. Each case
        /// clears all tab pages, re-adds its own and selects the first one. Nodes are matched by
        /// Name, so renaming a node in the designer needs the matching case renamed too; an unknown
        /// name reaches default and changes nothing.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)

        {
            switch (e.Node.Name)
            {
                // The settings node shows four pages together. Each other case shows a single
                // page.
                case "tvPrint":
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
                case "tvPrintFormat":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtFormat);
                    tcnMain.SelectedIndex = 0;
                    break;
                // The preview is rebuilt each time this node is chosen, after its page has been
                // added. It therefore reflects whatever is in the controls at that moment, saved
                // or not.
                case "tvPrintView":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrtView);
                    tcnMain.SelectedIndex = 0;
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

        private void FrmMivotorSettingForPrint_Load(object sender, EventArgs e)
        {
            // An empty POS id means this computer has no registered POS number. The form then
            // tells the user where to register it and closes at once. InitData only assigns
            // _pos_id when _isConnServer is true.
            if (_pos_id == String.Empty)
            {
                MsgBox.Show(String.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。", SysEnvironment.ComputerName));
                Close();
                return;
            }

            
        }

        #region 初始化参数
        /// <summary>
        /// 初始化相关参数
        /// </summary>
        protected override void InitData()
        {
            // With a server connection, this looks up the POS id of this computer by its machine
            // name, loads the system data for that POS into _sysData, and shows the id in the
            // title label.
            if (_isConnServer)
            {
                SYSSystemBll bllSystem = new SYSSystemBll();

                _pos_id = bllSystem.GetMachinePosId(SysEnvironment.ComputerName);
                _sysData = bllSystem.GetSystemData(_pos_id, String.Empty);
                lblTitle.Text = "POS[" + _pos_id + "]设置";
            }
        }

        #endregion

        #region 票头设置

        /// <summary>
        /// 初始化票头设置
        /// </summary>
        public bool InitPrintHeader()
        {
            // Each Init method reads its keys with GetParmValue, passing a default as the second
            // argument. It turns the text "1" into a checked box; any other stored text leaves the
            // box unchecked.
            _strValue = GetParmValue("pos_prn_headerline", "0");
            // The number of blank header lines goes into a NumericUpDown whose designer range is 0
            // to 50.
            numHeaderline.Value = SIString.TryDec(_strValue);

            // When LockInfo.IsPrintUerNo is set, the title is forced to LockInfo.UserNo and the
            // box is locked. SavePrintHeader still writes txtTitle, so that user number is the
            // value that gets stored.
            if (LockInfo.IsPrintUerNo)
            {
                txtTitle.Text = LockInfo.UserNo;
                txtTitle.Enabled = false;
            }
            else
            {
                txtTitle.Text = GetParmValue("pos_prn_title", String.Empty);
                txtTitle.Enabled = true;
            }

            cbxTitleBigFont.Checked = GetParmValue("pos_prn_title_big", "1") == "1" ;

            _strValue = GetParmValue("pos_prn_title1", String.Empty);
            // Extra title lines are stored as text, a slash and an alignment digit.
            // SetStringFormat splits each one into its text box and alignment combo.
            SetStringFormat(_strValue, txtMoreTitle1, cbbTitleAlign1);

            _strValue = GetParmValue("pos_prn_title2", String.Empty);
            SetStringFormat(_strValue, txtMoreTitle2, cbbTitleAlign2);

            _strValue = GetParmValue("pos_prn_title3", String.Empty);
            SetStringFormat(_strValue, txtMoreTitle3, cbbTitleAlign3);

            _strValue = GetParmValue("pos_prn_title4", String.Empty);
            SetStringFormat(_strValue, txtMoreTitle4, cbbTitleAlign4);

            // Branch, store and salesman names default to printed, while their codes and both
            // cashier fields default to not printed.
            chkPosBranchNo.Checked = GetParmValue("pos_prn_branchno", "0") == "1";
            chkPosBranchName.Checked = GetParmValue("pos_prn_branchname", "1") == "1";
            chkPosStoreNo.Checked = GetParmValue("pos_prn_storeno", "0") == "1";
            chkPosStoreName.Checked = GetParmValue("pos_prn_storename", "1") == "1";
            chkPosSaleManNo.Checked = GetParmValue("pos_prn_salemanno", "0") == "1";
            chkPosSaleManName.Checked = GetParmValue("pos_prn_salemanname", "1") == "1";
            chkPosOperNo.Checked = GetParmValue("pos_prn_operno", "0") == "1";
            chkPosOperName.Checked = GetParmValue("pos_prn_opername", "0") == "1";

            chkPosSheetNo.Checked = GetParmValue("pos_prn_sheetno", "1") == "1";
            // This key has no pos_prn_ prefix, unlike its neighbours, so it must be kept exactly
            // as written for SavePrintHeader to match.
            chkPrintRdm.Checked = GetParmValue("prn_rdmno", "0") == "1";
            chkPosTime.Checked = GetParmValue("pos_prn_time", "1") == "1";
            chkPosTimeSecond.Checked = GetParmValue("pos_prn_timesecond", "0") == "1";

            //添加票头打印logo参数
            cbxIsPrnHeadLogo.Checked = GetParmValue("pos_prn_isprnheadlogo", "0") == "1";  
            // Only the path text is loaded here. ValidParam checks at save time that the file
            // exists when the logo box is checked.
            txtHeadLogoPath.Text= GetParmValue("pos_prn_headlogopath", "");


            return true;
        }

        /// <summary>
        /// Writes each header control back under the same key that InitPrintHeader reads, with each
        /// checkbox stored as "1" or "0". Nothing in it can fail, so it always returns true.
        /// </summary>
        public bool SavePrintHeader()
        {
            SaveValueForPos("pos_prn_headerline", numHeaderline.Value.ToString());
            // The title is trimmed before it is stored. The logo path further down is stored as
            // typed, and ValidParam trims it only for its existence check.
            SaveValueForPos("pos_prn_title", txtTitle.Text.Trim());
            SaveValueForPos("pos_prn_title_big", cbxTitleBigFont.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_title1", GetStringFormat(txtMoreTitle1, cbbTitleAlign1));
            SaveValueForPos("pos_prn_title2", GetStringFormat(txtMoreTitle2, cbbTitleAlign2));
            SaveValueForPos("pos_prn_title3", GetStringFormat(txtMoreTitle3, cbbTitleAlign3));
            SaveValueForPos("pos_prn_title4", GetStringFormat(txtMoreTitle4, cbbTitleAlign4));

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

            SaveValueForPos("pos_prn_isprnheadlogo", cbxIsPrnHeadLogo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_headlogopath", txtHeadLogoPath.Text);

            return true;
        }

        #endregion

        #region 明细设置

        /// <summary>
        /// 初始化明细设置
        /// </summary>
        public bool InitPrintDetail()
        {
            // The item-name mode is stored as a code, matching the radio button texts. The codes
            // are 1 for short name, 2 for item number, 3 for short name with number, and 4 for
            // full name with number. Any other stored code selects the short-name button.
            _strValue = GetParmValue("pos_prn_itemname", "1");
            if (_strValue == "3") { rbSubNO.Checked = true; }
            else if (_strValue == "2") { rbNo.Checked = true; }
            else if (_strValue == "4") { rbFullNo.Checked = true; }
            else { rbSubName.Checked = true; }

            cbPrtCnLine.Checked = GetParmValue("pos_prn_cnline", "0") == "1";
            cbGifItem.Checked = GetParmValue("pos_prn_gifeflag", "0") == "1";
            cbItemNo.Checked = GetParmValue("pos_prn_zbm", "0") == "1";
            // The source-price box must be set before the discount box. The discount box's
            // CheckedChanged handler unchecks it and shows a message whenever the source-price box
            // is off. So with stored values of 0 for source and 1 for discount, loading leaves the
            // discount unchecked and shows that message.
            chkPrtSource.Checked = GetParmValue("pos_prn_source", "1") == "1";
            ckhPrtRowDicount.Checked = GetParmValue("pos_prn_discount", "0") == "1";
            chkIsPromotionFlag.Checked = GetParmValue("pos_prn_specflag", "0") == "1";
            ckhPrtMemo.Checked = GetParmValue("pos_prn_memo", "0") == "1";

            // Decimal places are limited to 0..4 by the designer ranges of these NumericUpDowns.
            // RetPrintViewParm turns the same values into format strings.
            _strValue = GetParmValue("pos_prn_qty_dp", "2");
            nudQtyDp.Value = SIString.TryDec(_strValue);

            _strValue = GetParmValue("pos_prn_price_dp", "2");
            nudPriceDp.Value = SIString.TryDec(_strValue);

            _strValue = GetParmValue("pos_prn_total_dp", "2");
            nudTotalDp.Value = SIString.TryDec(_strValue);

            return true;
        }

        /// <summary>
        /// Uses the same code mapping as InitPrintDetail and RetPrintViewParm. The three copies
        /// must stay in step, or a saved choice reloads as a different button.
        /// </summary>
        public bool SavePrintDetail()
        {
            if (rbSubNO.Checked) { _strValue = "3"; }
            else if (rbNo.Checked) { _strValue = "2"; }
            else if (rbFullNo.Checked) { _strValue = "4"; }
            else { _strValue = "1"; }
            SaveValueForPos("pos_prn_itemname", _strValue);

            SaveValueForPos("pos_prn_cnline", cbPrtCnLine.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_gifeflag", cbGifItem.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_zbm", cbItemNo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_source", chkPrtSource.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_discount", ckhPrtRowDicount.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_specflag", chkIsPromotionFlag.Checked ? "1" : "0");

            SaveValueForPos("pos_prn_memo", ckhPrtMemo.Checked ? "1" : "0");

            SaveValueForPos("pos_prn_qty_dp", nudQtyDp.Value.ToString());
            SaveValueForPos("pos_prn_price_dp", nudPriceDp.Value.ToString());
            SaveValueForPos("pos_prn_total_dp", nudTotalDp.Value.ToString());

            return true;
        }


        #endregion

        #region 票尾设置

        /// <summary>
        /// 初始化票尾设置
        /// </summary>
        /// <returns></returns>
        public bool InitPrintFooter()
        {
           
            // Six footer lines, each stored as text, a slash and an alignment digit, in the same
            // way as the extra title lines.
            _strValue = GetParmValue("pos_prn_footer1", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot1, cbbFootAlign1);

            _strValue = GetParmValue("pos_prn_footer2", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot2, cbbFootAlign2);

            _strValue = GetParmValue("pos_prn_footer3", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot3, cbbFootAlign3);

            _strValue = GetParmValue("pos_prn_footer4", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot4, cbbFootAlign4);

            _strValue = GetParmValue("pos_prn_footer5", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot5, cbbFootAlign5);

            _strValue = GetParmValue("pos_prn_footer6", String.Empty);
            SetStringFormat(_strValue, txtMoreFoot6, cbbFootAlign6);

            // The original-price total and the discount amount default to printed. Change
            // rounding, change info and other-currency change default to not printed.
            chkPrtNoSpec.Checked = GetParmValue("pos_prn_sum_source", "1") == "1";
            chkPrtAllAmt.Checked = GetParmValue("pos_prn_sum_amt", "1") == "1";
            chkPosPrtChange.Checked = GetParmValue("pos_prn_change", "0") == "1";
            chkIsPrtDis.Checked = GetParmValue("pos_prn_dis_amt", "1") == "1";
            chkPosPrintChg.Checked = GetParmValue("pos_prn_chg", "0") == "1";
            cbbPayOtherZh.Checked = GetParmValue("pos_prn_other_zl", "0") == "1";

            _strValue = GetParmValue("pos_prn_emptyline", "6");
            // Convert.ToDecimal throws FormatException if the stored text is not a number, unlike
            // the SIString.TryDec reads used elsewhere.
            numEmptyline.Value = Convert.ToDecimal(_strValue);

            cBVipSavCount.Checked = GetParmValue("pos_sav_prnamt", "0") == "1";


            cbbPrtEVMETOR.Checked = GetParmValue("pos_prn_evmetor", "1") == "1";

            //票尾LOGO图片打印
            cbxIsPrnFootLogo.Checked = GetParmValue("pos_prn_isprnfootlogo", "0") == "1";
            txtFootLogoPath.Text = GetParmValue("pos_prn_footlogopath", "");

            cbxTmpCusMemo.Checked = GetParmValue("pos_prn_tmpcusmemo", "0") == "1";
            cbxTmpCusName.Checked = GetParmValue("pos_prn_tmpcusname", "0") == "1";
            cbxTmpCusAddr.Checked = GetParmValue("pos_prn_tmpcusaddr", "0") == "1";

            cbxBankLast.Checked = GetParmValue("pos_prn_chkbanklast", "1") == "1";
            // The value is clamped before assignment because nudBankLast only accepts 1 to 10, and
            // setting Value outside that range throws. For example, a stored 0 or 12 shows as 5.
            decimal banklast = SIString.TryDec(GetParmValue("pos_prn_banklastnum", "5"));
            if (banklast < 1 || banklast > 10)
            {
                banklast = 5;
            }
            nudBankLast.Value = banklast;

            return true;
        }

        /// <summary>
        /// Mirrors InitPrintFooter key for key. Like the other group Save methods, it always
        /// returns true.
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
            SaveValueForPos("pos_prn_other_zl", cbbPayOtherZh.Checked ? "1" : "0");

            SaveValueForPos("pos_prn_emptyline", numEmptyline.Value.ToString());

            SaveValueForPos("pos_sav_prnamt", cBVipSavCount.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_evmetor", cbbPrtEVMETOR.Checked ? "1" : "0");

            //票尾LOGO图片打印
            SaveValueForPos("pos_prn_isprnfootlogo", cbxIsPrnFootLogo.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_footlogopath", txtFootLogoPath.Text);

            SaveValueForPos("pos_prn_tmpcusmemo", cbxTmpCusMemo.Checked ? "1":"0");
            SaveValueForPos("pos_prn_tmpcusname", cbxTmpCusName.Checked?"1":"0");
            SaveValueForPos("pos_prn_tmpcusaddr", cbxTmpCusAddr.Checked?"1":"0");

            SaveValueForPos("pos_prn_chkbanklast", cbxBankLast.Checked ? "1" : "0");
            SaveValueForPos("pos_prn_banklastnum", SIString.TryInt(nudBankLast.Value));
            return true;
        }
        #endregion

        #region 其它设置

        public bool InitPrintOther()
        {
            //是否打印挂单凭证
            chkIsPrtHangBill.Checked = GetParmValue("pos_prn_gd", "1") == "1";
            //销售付款后打印
            chkIsPrtAfterPay.Checked = GetParmValue("pos_prn_after_pay", "1") == "1";

            //小票打印份数
            nudBillPrtNum.Value = SIString.TryInt(GetParmValue("pos_prn_num", "1"), 1);
            //整单取消打印小票
            chk_pos_prn_can_not.Checked = GetParmValue("pos_prn_can_not", "1") == "1";
            //多张礼券付款时只打印汇总记录
            chk_prn_lq_sum.Checked = GetParmValue("pos_prn_lq_sum", "0") == "1";

            // The detail box only has meaning together with the remaining-count box. When that box
            // is off, the detail box is cleared and disabled; when it is on, the detail box gets
            // its own stored value.
            cbxprint_savcount.Checked = GetParmValue("print_savcount", "0") == "1";

            // Assigning cbxprint_savcount.Checked above already raises its CheckedChanged handler,
            // which applies the same rule. That event only fires when the value changes, so this
            // block repeats the rule for the case where it did not.
            if(cbxprint_savcount.Checked)
            {
                cbxprint_savcount_detail.Enabled = true;
                cbxprint_savcount_detail.Checked = GetParmValue("print_savcount_detail", "0") == "1";
            }
            else
            {
                cbxprint_savcount_detail.Checked = false;
                cbxprint_savcount_detail.Enabled = false;
            }
            // Both copy counts have a designer minimum of 1, which matches the 1 passed to TryInt
            // here.
            nudSaveCardPrnNum.Value = SIString.TryInt(GetParmValue("savecard_prnnum", "1"), 1);
            nudJCprnNum.Value = SIString.TryInt(GetParmValue("jc_prnnum", "1"), 1);
            return true;
        }

        public bool SavePrintOther()
        {
            //是否打印挂单凭证
            SaveValueForPos("pos_prn_gd", chkIsPrtHangBill.Checked ? "1" : "0");
            //销售付款后打印
            SaveValueForPos("pos_prn_after_pay", chkIsPrtAfterPay.Checked ? "1" : "0");

            //小票打印份数
            SaveValueForPos("pos_prn_num", nudBillPrtNum.Value);
            //整单取消打印小票
            SaveValueForPos("pos_prn_can_not", chk_pos_prn_can_not.Checked ? "1" : "0");
            //多张礼券付款时只打印汇总记录
            SaveValueForPos("pos_prn_lq_sum", chk_prn_lq_sum.Checked ? "1" : "0");

            SaveValueForPos("print_savcount", cbxprint_savcount.Checked ? "1" : "0");

            // This is saved as "0" whenever the remaining-count box is off, because the detail box
            // is cleared together with it.
            SaveValueForPos("print_savcount_detail", cbxprint_savcount_detail.Checked ? "1" : "0");

            SaveValueForPos("savecard_prnnum", nudSaveCardPrnNum.Value);
            SaveValueForPos("jc_prnnum", nudJCprnNum.Value);
            return true;
        }
        #endregion 

        #region 小票模板打印设置

        /// <summary>
        /// Only the on/off flag for template printing is kept in the stored settings. The preview
        /// row count and the template data are built when a template button is clicked.
        /// </summary>
        public bool InitPosTmplPrt()
        {
            cbxEnablePOStmpPrint.Checked = GetParmValue("ispos_tmpl_prt", "0") == "1";
            return true;
        }

        public bool SavePosTmplPrt()
        {
            SaveValueForPos("ispos_tmpl_prt",cbxEnablePOStmpPrint.Checked ?"1":"0");
            return true;
        }

        #endregion


        #region 票据格式

        public bool InitPrintFormat()
        {
            // This key holds either a preset item text or, once SavePrintFormat has run, a bare
            // number such as "40". A number matches no item text, so the combo shows it as typed
            // text, and the default branch of SavePrintFormat parses it.
            _strValue = GetParmValue("xp_prt_len", "40个字符(大于70mm)");
            // The width text is set before the column boxes. If it selects a preset and raises
            // combPrtWidth_SelectedIndexChanged, the stored widths assigned next replace the
            // preset ones.
            combPrtWidth.Text = _strValue;
            _strValue = GetParmValue("xp_item_len", "18");
            emItemName.Text = _strValue;
            _strValue = GetParmValue("xp_qty_len", "6");
            emItemNum.Text = _strValue;
            _strValue = GetParmValue("xp_prc_len", "8");
            emItemPrice.Text = _strValue;
            _strValue = GetParmValue("xp_cnt_len", "8");
            emItemAmt.Text = _strValue;
            _strValue = GetParmValue("xp_info_len", "10");
            emPayTips.Text = _strValue;
            _strValue = GetParmValue("xp_payway_len", "20");
            emPayName.Text = _strValue;
            _strValue = GetParmValue("xp_pay_len", "10");
            emPayAmt.Text = _strValue;

            // The item-name and payment-tip columns are always printed. Their boxes are forced on
            // here and disabled in the designer, and SavePrintFormat writes "1" for them
            // unconditionally.
            cbItemName.Checked = true;
            cbPayTips.Checked = true;
            // Each remaining column's print box follows its own key and defaults to printed.
            if (GetParmValue("xp_qty_print", "1") == "1")
            {
                cbItemNum.Checked = true;
            }
            else
            {
                cbItemNum.Checked = false;
            }
            if (GetParmValue("xp_prc_print", "1") == "1")
            {
                cbItemPrice.Checked = true;
            }
            else
            {
                cbItemPrice.Checked = false;
            }
            if (GetParmValue("xp_cnt_print", "1") == "1")
            {
                cbItemAmt.Checked = true;
            }
            else
            {
                cbItemAmt.Checked = false;
            }
            if (GetParmValue("xp_payway_print", "1") == "1")
            {
                cbPayName.Checked = true;
            }
            else
            {
                cbPayName.Checked = false;
            }
            if (GetParmValue("xp_pay_print", "1") == "1")
            {
                cbPayAmt.Checked = true;
            }
            else
            {
                cbPayAmt.Checked = false;
            }
            return true;
        }

        /// <summary>
        /// Validates the format page and then saves it. It is the only Save method here that can
        /// return false, and SaveParm calls it last.
        /// </summary>
        public bool SavePrintFormat()
        {
            int rowWidth = 0;
            int itemNameWidth;
            int qtyWidth;
            int priceWidth;
            int amtWidth;
            int payTipsWidth;
            int paywayWidth;
            int payamtWidth;


            // The two presets map to 40 and 32 columns. Any other text must parse as a positive
            // integer, so "36" saves a width of 36 while "abc" stops the save.
            _strValue = combPrtWidth.Text.Trim();
            switch (_strValue)
            {
                case "40个字符(大于70mm)":
                    rowWidth = 40;
                    break;
                case "32个字符(58mm)":
                    rowWidth = 32;
                    break;
                default:
                    int s;
                    if (Int32.TryParse(_strValue, out s))
                    {
                        // Zero and negative numbers are rejected, because the width must be
                        // greater than zero.
                        if (s <= 0)
                        {
                            MsgBox.Show("小票打印纸行长必须大于零个字符,请重新录入！");
                            combPrtWidth.Focus();
                            return false;
                        }
                        else
                        {
                            rowWidth = s;
                        }
                    }
                    else
                    {
                        MsgBox.Show("小票打印纸行长必须世数字,请重新录入！");
                        return false;
                    }
                    break;
            }

            // Each column width must be a non-zero number. The masked boxes use the mask 99, which
            // allows at most two digits. Text that fails to parse leaves the width at 0 and is
            // rejected just like an explicit 0 or 00.
            _strValue = emItemName.Text.Trim();
            Int32.TryParse(_strValue, out itemNameWidth);
            if (_strValue.Equals("") || itemNameWidth == 0)
            {
                MsgBox.Show("品名/编码的打印长度必须大于零,请重新录入！");
                emItemName.Focus();
                return false;
            }
            _strValue = emItemNum.Text.Trim();
            Int32.TryParse(_strValue, out qtyWidth);
            if (_strValue.Equals("") || qtyWidth == 0)
            {
                MsgBox.Show("商品数量的打印长度必须大于零,请重新录入！");
                emItemNum.Focus();
                return false;
            }
            _strValue = emItemPrice.Text.Trim();
            Int32.TryParse(_strValue, out priceWidth);
            if (_strValue.Equals("") || priceWidth == 0)
            {
                MsgBox.Show("商品价格的打印长度必须大于零,请重新录入！");
                emItemPrice.Focus();
                return false;
            }
            _strValue = emItemAmt.Text.Trim();
            Int32.TryParse(_strValue, out amtWidth);
            if (_strValue.Equals("") || amtWidth == 0)
            {
                MsgBox.Show("商品小计的打印长度必须大于零,请重新录入！");
                emItemAmt.Focus();
                return false;
            }

            _strValue = emPayTips.Text.Trim();
            Int32.TryParse(_strValue, out payTipsWidth);
            if (_strValue.Equals("") || payTipsWidth == 0)
            {
                MsgBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！");
                emPayTips.Focus();
                return false;
            }

            _strValue = emPayName.Text.Trim();
            Int32.TryParse(_strValue, out paywayWidth);
            if (_strValue.Equals("") || paywayWidth == 0)
            {
                MsgBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！");
                emPayName.Focus();
                return false;
            }
            _strValue = emPayAmt.Text.Trim();
            Int32.TryParse(_strValue, out payamtWidth);
            if (_strValue.Equals("") || payamtWidth == 0)
            {
                MsgBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！");
                emPayAmt.Focus();
                return false;
            }

            // The sums are checked against the row width but only produce a warning: answering Yes
            // keeps a mismatch, and No stops the save. With the 40 preset, 18+6+8+8 = 40 and
            // 10+20+10 = 40; with 32, 14+6+6+6 = 32 and 8+16+8 = 32. Every width counts, even for
            // a column whose print box is off.
            if (itemNameWidth + qtyWidth + priceWidth + amtWidth != rowWidth)
            {
                if (MsgBox.ShowYesNo("销售部分四项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？") == DialogResult.No)
                {
                    return false;
                }
            }
            if (payTipsWidth + paywayWidth + payamtWidth != rowWidth)
            {
                if (MsgBox.ShowYesNo("付款部分三项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？") == DialogResult.No)
                {
                    return false;
                }
            }

            // The number is stored rather than the preset text, which is why InitPrintFormat may
            // later read "40" instead of an item text.
            SaveValueForPos("xp_prt_len", rowWidth.ToString());
            SaveValueForPos("xp_item_len", itemNameWidth.ToString());
            SaveValueForPos("xp_qty_len", qtyWidth.ToString());
            SaveValueForPos("xp_prc_len", priceWidth.ToString());
            SaveValueForPos("xp_cnt_len", amtWidth.ToString());
            SaveValueForPos("xp_info_len", payTipsWidth.ToString());
            SaveValueForPos("xp_payway_len", paywayWidth.ToString());
            SaveValueForPos("xp_pay_len", payamtWidth.ToString());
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
        /// Choosing a preset replaces all seven widths with values whose sales sum and payment sum
        /// both equal the row width of that preset. Text that matches neither preset reaches
        /// default and leaves the widths unchanged.
        /// </summary>
        private void combPrtWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            string rowWidth = combPrtWidth.Text.Trim();
            switch (rowWidth)
            {
                case "40个字符(大于70mm)":
                    emItemName.Text = "18";
                    emItemNum.Text = "6";
                    emItemPrice.Text = "8";
                    emItemAmt.Text = "8";
                    emPayTips.Text = "10";
                    emPayName.Text = "20";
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
                default:
                    break;
            }
        }

        #endregion

        #region 显示打印效果

        /// <summary>
        /// Builds the preview text. It first validates the current controls and copies them into
        /// PrintInfo. It then renders the header, the detail title, one sample item, the payments
        /// and the footer through PrintPaper, appending each part's lines in that order.
        /// </summary>
        private void RetPrintView()
        {
            // On invalid format input the tree moves to node 1, the format node. Setting
            // SelectedNode raises AfterSelect, which shows the format page holding the field that
            // failed.
            if (!RetPrintViewParm())
            {
                tvMain.SelectedNode = tvMain.Nodes [1];
                return;
            }

            PosPrint posPrint = new PosPrint();
            PrintPaper pr = new PrintPaper(posPrint);
            List<PrintString> ListPrtStr = new List<PrintString>();
            //1、显示票头

            t_sys_printer_head _sysPrtHeader = new t_sys_printer_head();
            // The header uses the real branch from GVar, but fixed sample store, cashier, salesman
            // and flow values, together with the current time.
            _sysPrtHeader.branch_no = GVar.BranchNo;
            _sysPrtHeader.branch_name = GVar.BranchName;
            _sysPrtHeader.store_no = "000001"; //仓库
            _sysPrtHeader.store_name = "仓库";
            _sysPrtHeader.cashier_no = "9999";
            _sysPrtHeader.cashier_name = "测试收银员";
            _sysPrtHeader.sale_man = "9999";
            _sysPrtHeader.sale_name = "测试营业员";
            _sysPrtHeader.flow_no = "0001201212180001";
            _sysPrtHeader.oper_date =System.DateTime.Now; 

            bool isLpt = false;
            // This flag is read from the device settings and passed to each PrintPaper call below
            // that takes it.
            isLpt = GetParmValue("device", "HZPrinter", "1") == "1";

            //显示票据头
            AddListPrt(ListPrtStr, pr.PrintHeadEmptyLine());
            AddListPrt(ListPrtStr, pr.PrintHeader(true, _sysPrtHeader, isLpt));

            //显示明细头
            AddListPrt(ListPrtStr, pr.PrintDetailTitle(isLpt));

            List<IPrintSale> listSaleItems = new List<IPrintSale>();
            //增加测试数据
            IPrintSale _itemlist = new t_rm_saleflow_print();
            // The single sample line has a quantity of 1 at 150, so its amount is also 150, and it
            // is sold with sell_way A.
            _itemlist.item_no = "123456789";
            _itemlist.item_subname = "可乐";
            _itemlist.item_name = "百事可乐";
            _itemlist.item_subno = "12345";
            _itemlist.sale_man = "9999";
            _itemlist.sale_money = (decimal)150.00;
            _itemlist.sale_price = (decimal)150.00;
            _itemlist.sale_qnty = 1.0m;
            _itemlist.sell_way = "A";
            _itemlist.source_price = (decimal)150.00;

            listSaleItems.Add(_itemlist);

            //显示明细体
           
            AddListPrt(ListPrtStr, pr.PrintDetail(listSaleItems, isLpt,false));

            // Two cash payments of 100 each cover the 150 total. The third record, for 50, is
            // passed separately to PrintPayInfo as the change line, since 100 + 100 - 150 = 50.
            List<IPrintPay> listPayItems = new List<IPrintPay> ();
            IPrintPay _paylist = new t_rm_payflow_print();
            _paylist.card_no = "";
            _paylist.convert_amt = (decimal)100;
            _paylist.pay_amount = (decimal)100;
            _paylist.pay_name = "人民币现金";
            _paylist.pay_way = "RMB";
            _paylist.remain_amt = (decimal)0.00;
            _paylist.vip_name = "";
            listPayItems.Add(_paylist);

            IPrintPay _paylist2 = new t_rm_payflow_print();
            _paylist2.card_no = "";
            _paylist2.convert_amt = (decimal)100;
            _paylist2.pay_amount = (decimal)100;
            _paylist2.pay_name = "人民币现金";
            _paylist2.pay_way = "RMB";
            _paylist2.remain_amt = (decimal)0.00;
            _paylist2.vip_name = "";
            listPayItems.Add(_paylist2);

            IPrintPay _payzhlist = new t_rm_payflow_print();
            _payzhlist.card_no = "";
            _payzhlist.convert_amt = (decimal)50;
            _payzhlist.pay_amount = (decimal)50;
            _payzhlist.pay_name = "人民币现金";
            _payzhlist.pay_way = "RMB";
            _payzhlist.remain_amt = (decimal)0.00;
            _payzhlist.vip_name = "";


            // These totals match the single sample item: 150 sold, 150 at source price and no
            // discount, so any discount amount printed is 0.
            t_sys_printer_pay _sysPrtFooter = new t_sys_printer_pay();
            _sysPrtFooter.pos_sale_way = 0;
            _sysPrtFooter.total_amt = (decimal)150.00;
            _sysPrtFooter.total_qty = (decimal)1;
            _sysPrtFooter.dis_amt = (decimal)0;
            _sysPrtFooter.source_amt= (decimal)150;
            //显示付款方式
            AddListPrt(ListPrtStr, pr.PrintPayInfo(listPayItems,  _payzhlist,_sysPrtFooter,new List<t_rm_tend_vip_detail>(), isLpt));

            //显示票尾
            AddListPrt(ListPrtStr, pr.PrintFooter(isLpt));
            //显示票尾空白行
            AddListPrt(ListPrtStr, pr.PrintFooterEmptyLine());


            // The PrintString lines are joined with CRLF, so the multiline text box shows one
            // receipt line per row.
            txtPrtView.Text = String.Empty;
            foreach (PrintString str in ListPrtStr)
            {
                txtPrtView.Text += str.PrtSrt+"\r\n";
            }

        
        }

        /// <summary>
        /// Maps a decimal-place count to a numeric format string by its trimmed text. "0" gives
        /// "0", "1" gives "0.0", "3" gives "0.000" and "4" gives "0.0000". "2" or any other text
        /// keeps the initial "0.00".
        /// </summary>
        private static string ReturnDecimalPalceString(string stIn)
        {
            string strOut = "0.00";
            if (stIn.Trim() == "0")
            {
                strOut = "0";
            }
            else if (stIn.Trim() == "1")
            {
                strOut = "0.0";
            }
            else if (stIn.Trim() == "3")
            {
                strOut = "0.000";
            }
            else if (stIn.Trim() == "4")
            {
                strOut = "0.0000";
            }
            return strOut;
        }
        /// <summary>
        /// 从页面元素获得参数设置值
        /// </summary>
        /// <returns></returns>
        private bool RetPrintViewParm()
        {

            // Fills the static PrintInfo from the controls rather than from stored values, so the
            // preview shows unsaved edits. After showing a message, it returns false when the
            // format page holds an invalid width, and RetPrintView then stops.
            PrintInfo.HeadEmptyLine = SIString.TryInt(numHeaderline.Value);
            PrintInfo.Title = txtTitle.Text.Trim();
            // Some options are fixed for the preview rather than taken from their boxes. Big font
            // is off here; further down, change rounding is off, payment change is on and
            // other-currency change is off.
            PrintInfo.PrtBigFont = false;

            PrintInfo.TitleAlpha1 = GetStringFormat(txtMoreTitle1, cbbTitleAlign1);
            PrintInfo.TitleAlpha2 = GetStringFormat(txtMoreTitle2, cbbTitleAlign2);
            PrintInfo.TitleAlpha3 = GetStringFormat(txtMoreTitle3, cbbTitleAlign3);
            PrintInfo.TitleAlpha4 = GetStringFormat(txtMoreTitle4, cbbTitleAlign4);
            PrintInfo.PrintBranchNo = chkPosBranchNo.Checked;
            PrintInfo.PrintBranchName = chkPosBranchName.Checked; //是否打印柜组名称                
            PrintInfo.PrintStoreNo = chkPosStoreNo.Checked;
            PrintInfo.PrintStoreName = chkPosStoreName.Checked;
            PrintInfo.PrintSaleManNo = chkPosSaleManNo.Checked;
            PrintInfo.PrintSaleManName = chkPosSaleManName.Checked;
            PrintInfo.PrintOperNo = chkPosOperNo.Checked;
            PrintInfo.PrintOperName = chkPosOperName.Checked;

            PrintInfo.PrintSheetNo = chkPosSheetNo.Checked;
            PrintInfo.PrintTime = chkPosTime.Checked;
            PrintInfo.PrintTimeSecond = chkPosTimeSecond.Checked;

            // Same item-name code mapping as SavePrintDetail.
            if (rbSubNO.Checked) { _strValue = "3"; }
            else if (rbNo.Checked) { _strValue = "2"; }
            else if (rbFullNo.Checked) { _strValue = "4"; }
            else { _strValue = "1"; }

            PrintInfo.PrtItemType = _strValue;
            PrintInfo.PrtCnLineFlag = cbPrtCnLine.Checked;
            PrintInfo.PrtItemSubNo = cbItemNo.Checked;
            PrintInfo.PrtSource = chkPrtSource.Checked;
            PrintInfo.PrtRowDicount = ckhPrtRowDicount.Checked;
            PrintInfo.IsPromotionFlag = chkIsPromotionFlag.Checked;
            PrintInfo.PrtGifItemFlag = cbGifItem.Checked;

            // Starts at 40, but the switch below always either assigns it or returns.
            int rowWidth = 40;
            int itemNameWidth;
            int qtyWidth;
            int priceWidth;
            int amtWidth;
            int payTipsWidth;
            int paywayWidth;
            int payamtWidth;

            // Each decimal-place box value becomes a format string through
            // ReturnDecimalPalceString. For example, a value of 3 gives "0.000".
            string strQtyDp = nudQtyDp.Value.ToString();
            PrintInfo.PrtQtyFormat = ReturnDecimalPalceString(strQtyDp);

            string strPriceDp = nudPriceDp.Value.ToString();
            PrintInfo.PrtPriceFormat = ReturnDecimalPalceString(strPriceDp);

            string strTotalDp = nudTotalDp.Value.ToString();
            PrintInfo.PrtTotalFormat = ReturnDecimalPalceString(strTotalDp);


            //2、票尾部分
            PrintInfo.Footer = GetStringFormat(txtMoreFoot1, cbbFootAlign1);
            PrintInfo.Footer2 = GetStringFormat(txtMoreFoot2, cbbFootAlign2);
            PrintInfo.Footer3 = GetStringFormat(txtMoreFoot3, cbbFootAlign3);
            PrintInfo.Footer4 = GetStringFormat(txtMoreFoot4, cbbFootAlign4);
            PrintInfo.Footer5 = GetStringFormat(txtMoreFoot5, cbbFootAlign5);
            PrintInfo.Footer6 = GetStringFormat(txtMoreFoot6, cbbFootAlign6);

            PrintInfo.PrtNoSpec = chkPrtNoSpec.Checked;
            PrintInfo.PrtAllAmt = chkPrtAllAmt.Checked;
            PrintInfo.PrtDisAmt = chkIsPrtDis.Checked;
            PrintInfo.PosPrtChange = false; //抹零信息

            PrintInfo.PrtPayChg = true;
            PrintInfo.OtherPayZh = false;

            PrintInfo.FootEmptyLine = SIString.TryInt(numEmptyline.Value);

            PrintInfo.PrtEVMETOR = cbbPrtEVMETOR.Checked;

            //3、格式设置
            _strValue = combPrtWidth.Text.Trim();
            // Uses the same width parsing and validation as SavePrintFormat, but without the sum
            // check. A preview can therefore show a layout whose columns do not fill the row.
            switch (_strValue)
            {
                case "40个字符(大于70mm)":
                    rowWidth = 40;
                    break;
                case "32个字符(58mm)":
                    rowWidth = 32;
                    break;
                default:
                    int s;
                    if (Int32.TryParse(_strValue, out s))
                    {
                        if (s <= 0)
                        {
                            MsgBox.Show("小票打印纸行长必须大于零个字符,请重新录入！");
                            combPrtWidth.Focus();
                            return false;
                        }
                        else
                        {
                            rowWidth = s;
                        }
                    }
                    else
                    {
                        MsgBox.Show("小票打印纸行长必须世数字,请重新录入！");
                        return false;
                    }
                    break;
            }

            _strValue = emItemName.Text.Trim();
            Int32.TryParse(_strValue, out itemNameWidth);
            if (_strValue.Equals("") || itemNameWidth == 0)
            {
                MsgBox.Show("品名/编码的打印长度必须大于零,请重新录入！");
                emItemName.Focus();
                return false;
            }
            _strValue = emItemNum.Text.Trim();
            Int32.TryParse(_strValue, out qtyWidth);
            if (_strValue.Equals("") || qtyWidth == 0)
            {
                MsgBox.Show("商品数量的打印长度必须大于零,请重新录入！");
                emItemNum.Focus();
                return false;
            }
            _strValue = emItemPrice.Text.Trim();
            Int32.TryParse(_strValue, out priceWidth);
            if (_strValue.Equals("") || priceWidth == 0)
            {
                MsgBox.Show("商品价格的打印长度必须大于零,请重新录入！");
                emItemPrice.Focus();
                return false;
            }
            _strValue = emItemAmt.Text.Trim();
            Int32.TryParse(_strValue, out amtWidth);
            if (_strValue.Equals("") || amtWidth == 0)
            {
                MsgBox.Show("商品小计的打印长度必须大于零,请重新录入！");
                emItemAmt.Focus();
                return false;
            }
            _strValue = emPayTips.Text.Trim();
            Int32.TryParse(_strValue, out payTipsWidth);
            if (_strValue.Equals("") || payTipsWidth == 0)
            {
                MsgBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！");
                emPayTips.Focus();
                return false;
            }

            _strValue = emPayName.Text.Trim();
            Int32.TryParse(_strValue, out paywayWidth);
            if (_strValue.Equals("") || paywayWidth == 0)
            {
                MsgBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！");
                emPayName.Focus();
                return false;
            }
            _strValue = emPayAmt.Text.Trim();
            Int32.TryParse(_strValue, out payamtWidth);
            if (_strValue.Equals("") || payamtWidth == 0)
            {
                MsgBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！");
                emPayAmt.Focus();
                return false;
            }

            GetParmValue("xp_item_len", itemNameWidth.ToString());
            GetParmValue("xp_qty_len", qtyWidth.ToString());
            GetParmValue("xp_prc_len", priceWidth.ToString());
            GetParmValue("xp_cnt_len", amtWidth.ToString());
            GetParmValue("xp_info_len", payTipsWidth.ToString());
            GetParmValue("xp_payway_len", paywayWidth.ToString());
            GetParmValue("xp_pay_len", payamtWidth.ToString());
            GetParmValue("xp_item_print", "1");
            GetParmValue("xp_info_print", "1");
            GetParmValue("xp_qty_print", cbItemNum.Checked ? "1" : "0");
            GetParmValue("xp_prc_print", cbItemPrice.Checked ? "1" : "0");
            GetParmValue("xp_cnt_print", cbItemAmt.Checked ? "1" : "0");
            GetParmValue("xp_payway_print", cbPayName.Checked ? "1" : "0");
            GetParmValue("xp_pay_print", cbPayAmt.Checked ? "1" : "0");

            // A column whose print box is off gets a length of 0 here. The item-name and
            // payment-tip columns always keep their widths.
            PrintInfo.PrtLen = rowWidth;
            PrintInfo.ItemLen = itemNameWidth;
            if (cbItemNum.Checked)
            {
                PrintInfo.QtyLen = qtyWidth;
            }
            else
            {
                PrintInfo.QtyLen = 0;
            }
            if (cbItemPrice.Checked)
            {
                PrintInfo.PrcLen = priceWidth;
            }
            else
            {
                PrintInfo.PrcLen = 0;
            }
            if (cbItemAmt.Checked)
            {
                PrintInfo.CntLen = amtWidth;
            }
            else
            {
                PrintInfo.CntLen = 0;
            }
            PrintInfo.InfoLen = payTipsWidth;
            if (cbPayName.Checked)
            {
                PrintInfo.PayWayLen = paywayWidth;
            }
            else
            {
                PrintInfo.PayWayLen = 0;
            }
            if (cbPayAmt.Checked)
            {
                PrintInfo.PayAmtLen = payamtWidth;
            }
            else
            {
                PrintInfo.PayAmtLen = 0;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <returns></returns>
        protected override bool SaveParm()
        {

            #region 权限
            // Edit rights come from the grant string for function 4120, whose second character
            // must be "1". Without it nothing is saved.
            string strGrant = BLL.GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4120");
            bool editGrant = strGrant.Substring(1, 1) == "1";
            if (!editGrant)
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }
            #endregion

            // 判断参数
            if (!ValidParam())
            {
                // The logo paths are checked before anything is written, so a missing or blank
                // logo path saves nothing.
                return false;
            }

            // The template flag is written first, unconditionally, outside the chain below.
            SavePosTmplPrt();
            // The short-circuit order matters. The header, detail, footer and other methods always
            // return true, so SavePrintFormat, the only one that can fail, runs last. When it
            // fails, the four earlier groups and the template flag have already been written.
            if (SavePrintHeader()
                && SavePrintDetail()
               && SavePrintFooter()
               && SavePrintOther()
               && SavePrintFormat())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies settings from another POS. Only when GetDefaultPOS returns rows for this POS does
        /// it ask for a POS code. It then loads the data for that POS into _sysData and refreshes
        /// every page. The copied values only reach the controls; an empty code changes nothing.
        /// </summary>
        protected override void btnDefault_Click(object sender, EventArgs e)
        {
            SYSSystemBll bll = new SYSSystemBll();
            DataTable dt = bll.GetDefaultPOS(_pos_id);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }
            else
            {
                FrmSearchCode frm = new FrmSearchCode(SearchCodeFlag.POS, "POS编码:");
                frm.ShowDialog();
                if (frm.Value != "")
                {
                    _sysData = bll.GetSystemData(frm.Value, string.Empty);
                    InitControl();
                    MsgBox.Show("获取默认信息成功！");
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here after its Value has been read.
                frm.Dispose();
                return;
            }
        }


        #region 辅助方法

        /// <summary>
        /// 把数据初始化到格式控件
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="txtBox"></param>
        /// <param name="dlList"></param>
        public void SetStringFormat(string strValue, TextBoxEx txtBox, ComboBox dlList)
        {
            // Splits a stored line at its last slash. The text before the slash goes into the box,
            // and the first character after it picks the alignment: 2 for centre, 3 for right,
            // anything else for left. For "a/b/3" the box gets "a/b" and the combo gets index 2.
            // Text with no slash goes in whole with left alignment.
            if (String.IsNullOrEmpty(strValue))
            {
                txtBox.Text = String.Empty;
            }

            strValue = SIString.TryStr(strValue).Trim();

            int iTopPos = strValue.LastIndexOf("/");
            if (iTopPos < 0)
            {
                txtBox.Text = strValue;
                dlList.SelectedIndex = 0;
                return;
            }
            string strContent = strValue.Substring(0, iTopPos);
            string strTmp = strValue.Substring(iTopPos + 1, 1);

            txtBox.Text = strContent;
            if (strTmp == "2")
            {
                dlList.SelectedIndex = 1;
            }
            else if (strTmp == "3")
            {
                dlList.SelectedIndex = 2;
            }
            else
            {
                dlList.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 获得格式化控件值
        /// </summary>
        /// <param name="txtBox"></param>
        /// <param name="dlList"></param>
        /// <returns></returns>
        public string GetStringFormat(TextBoxEx txtBox,ComboBox dlList)
        {
            // The inverse of SetStringFormat. It picks the alignment digit from the combo text
            // (centre gives 2, right gives 3, anything else 1) and appends it after a slash to the
            // trimmed text. "Thanks" with right alignment gives "Thanks/3".
            string strTmp = string.Empty;
            if (dlList.Text.Trim() == "居中")
            {
                strTmp = "2";
            }
            else if (dlList.Text.Trim() == "居右")
            {
                strTmp = "3";
            }
            else
            {
                strTmp = "1";
            }

            return txtBox.Text.Trim() + "/" + strTmp;
        }

        /// <summary>
        /// 合并两个集合
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <param name="listPrtAdd"></param>
        /// <returns></returns>
        public static List<PrintString> AddListPrt(List<PrintString> listPrtStr, List<PrintString> listPrtAdd)
        {
            // Appends the lines of the second list to the first, in order, and returns the first
            // list. A null first list is replaced by a new one that callers only see through the
            // return value. A null second list adds nothing. RetPrintView ignores the return
            // value, so it relies on passing a list that is not null.
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }

            if (listPrtAdd == null)
            {
                return listPrtStr;
            }

            foreach (PrintString _itemStr in listPrtAdd)
            {
                listPrtStr.Add(_itemStr);
            }

            return listPrtStr;
        }
        #endregion

        /// <summary>
        /// Keeps the detail box tied to the remaining-count box. Turning the main box back on
        /// reloads the stored detail value rather than restoring what the user had ticked.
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
        /// Click handler shared by chkPosSheetNo and chkPrintRdm. Click is raised by user clicks
        /// and not when code sets Checked, so loading stored values never runs this rule.
        /// </summary>
        private void chk_Click(object sender, EventArgs e)
        {
            CheckBox a = sender as CheckBox;
            if (a.Name == "chkPosSheetNo")
            {
                //如果禁用了“打印小票单号”的选择，则同时禁用“打印随机小票号”
                chkPrintRdm.Enabled = a.Checked;
                if (!a.Checked)
                {
                    chkPrintRdm.Checked = false;
                }
                return;
            }
            else
            {
                // The random-number box can only be on together with the sheet-number box, so
                // ticking it forces the sheet number on.
                if (a.Checked)
                {
                    chkPosSheetNo.Checked = true;
                }
            }


        }

      
        //校验票头、票尾logo参数
        private bool ValidParam()
        {
            // Each logo path is checked only when its print box is on. The path must be non-blank
            // after trimming and name an existing file; otherwise a message is shown and the save
            // stops.
            if (cbxIsPrnHeadLogo.Checked)
            {
                if (string.IsNullOrEmpty(txtHeadLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票头图片LOGO路径不能为空!");
                    return false;
                }
                else
                {
                    if (!File.Exists(txtHeadLogoPath.Text.Trim()))
                    {
                        MsgBox.Show("票头图片LOGO文件不存在!");
                        return false;
                    }
                }
            }

            if (cbxIsPrnFootLogo.Checked)
            {
                if (string.IsNullOrEmpty(txtFootLogoPath.Text.Trim()))
                {
                    MsgBox.Show("票尾图片LOGO路径不能为空!");
                    return false;
                }
                else
                {
                    if (!File.Exists(txtFootLogoPath.Text.Trim()))
                    {
                        MsgBox.Show("票尾图片LOGO文件不存在!");
                        return false;
                    }
                }
            }

            return true;


        }

        private void btnHeadLogoPath_Click(object sender, EventArgs e)
        {
            // The path box is only updated when the user confirms a file. Cancelling keeps the
            // current path.
            if (ofdHeadLogo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ofdHeadLogo.FileName))
                {
                    txtHeadLogoPath.Text = ofdHeadLogo.FileName;
                }
            }
        }

        /// <summary>
        /// Reuses the header's file dialog, so the dialog keeps whichever file name was last picked
        /// for either logo.
        /// </summary>
        private void btnFootLogoPath_Click(object sender, EventArgs e)
        {
            if (ofdHeadLogo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ofdHeadLogo.FileName))
                {
                    txtFootLogoPath.Text = ofdHeadLogo.FileName;
                }
            }
        }

        //模板打印相关-start
        private void btnEnterPosTemplate_Click(object sender, EventArgs e)
        {
            // The data must be built before the designer opens, because PosTemplatePrint hands
            // _printInitData to PrintSheet2.
            InitPosTmplPrtData();
            PosTemplatePrint();
        }

        /// <summary>
        /// Null until InitPosTmplPrtData runs. Both template buttons build it before using it.
        /// </summary>
        private PrintInitData _printInitData=null;

        /// <summary>
        /// Rows from the last template query, kept so the test print can pass them as the report
        /// data.
        /// </summary>
        private DataTable dtPosTmplPrtTest;
        /// <summary>
        /// 初始化模板打印数据
        /// </summary>
        private void InitPosTmplPrtData()
        {
            // Builds the data for the template sheet: the query text, the rows it returns and a
            // set of named parameter values.
            _printInitData = new PrintInitData();
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetPosTmpl;
            // The row count falls back to 6 outside 1..999. The box's own designer range is 1 to
            // 999, preset to 23.
            int topRow = SIString.TryInt(nudTmplRowCount.Value);
            if (topRow < 1 || topRow > 999)
            {
                topRow = 6;
            }

            // Takes the newest N sale-flow rows with sell_way A, joined to item info for the
            // names. The discount rate is 0 when the source price is 0, which avoids dividing by
            // zero.
            string sqlstr = string.Format(@"select 
                                        top {0} t_rm_saleflow.* 
                                        ,t_bd_item_info.item_name 
                                        ,t_bd_item_info.item_subname
                                      ,discount_rate=CASE t_rm_saleflow.source_price WHEN 0 THEN 0 ELSE t_rm_saleflow.sale_price/t_rm_saleflow.source_price END
                                        from t_rm_saleflow 
                                        inner join t_bd_item_info on t_rm_saleflow.item_no=t_bd_item_info.item_no 
                                             where t_rm_saleflow.sell_way='A' 
                                            order by   t_rm_saleflow.oper_date desc    ", topRow);

            _printInitData.QuerySql = sqlstr;

          

            dtPosTmplPrtTest = new DataTable();
            dtPosTmplPrtTest = DirectDbBLL.ExecuteDataTable(sqlstr);

            decimal dmSumSouceMon=0;
            decimal dmSumSaleMon=0;
            if (dtPosTmplPrtTest != null && dtPosTmplPrtTest.Rows.Count > 0 )
            {
                // Both the source total and the pay total are the sum of sale_money. When the
                // query returns no rows, both stay 0.
                dmSumSouceMon = SIString.TryDec(dtPosTmplPrtTest.Compute(" sum(sale_money) ", ""));
                dmSumSaleMon = dmSumSouceMon;

                // The column is added only if the query did not return it. Each row's rate is then
                // recomputed from its prices and is 0 when either price is 0; a row with source 10
                // and sale 8 gets 0.8.
                if (!dtPosTmplPrtTest.Columns.Contains("discount_rate"))
                {
                    dtPosTmplPrtTest.Columns.Add("discount_rate", typeof(decimal));
                }

                decimal sy_sel_amt, sel_amt;
                foreach (DataRow dr in dtPosTmplPrtTest.Rows)
                {
                    sy_sel_amt = SIString.TryDec(dr["source_price"]);
                    sel_amt = SIString.TryDec(dr["sale_price"]);
                    if (sy_sel_amt != 0 && sel_amt != 0)
                    {
                        dr["discount_rate"] = sel_amt / sy_sel_amt ;
                    }
                    else
                    {
                        dr["discount_rate"] = 0;
                    }
                }
            }
          

            //参数值

            Dictionary<string, object> _par = new Dictionary<string, object>();

            // The remaining parameters are fixed sample values, except for branch and stock, which
            // come from GVar, and the two totals, which come from the query above.
            _par.Add("flow_no", @"1133201409205008");
            _par.Add("rdm_no", @"1133140920R?!abc10");
            _par.Add("cashier_no", @"2102");
            _par.Add("cashier_name", "z收银员");
            _par.Add("oper_date", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _par.Add("sale_id", @"1089");
            _par.Add("sale_name", @"z营业员");
            _par.Add("branch_no", GVar.BranchNo);
            _par.Add("branch_name", GVar.BranchName);
            _par.Add("stock_no", GVar.StockNo);
            _par.Add("stock_name", GVar.BranchName);
            _par.Add("card_no", "00925");
            _par.Add("vip_name", "z会员");
            _par.Add("dis_amt", "0.00");
            _par.Add("source_amt", dmSumSouceMon);
            _par.Add("chg_amt", "0.00");
            _par.Add("pay_amt", dmSumSaleMon);
            _par.Add("value_card_balance", "30.70");
            _par.Add("vip_cur_point", "31");
            _par.Add("vip_remain_point", "102");
            _par.Add("pay_remark", "z结算备注");

            _printInitData.ParamterValues = _par;
        }
        private void PosTemplatePrint()
        {
            PrintSheet2.PrintSheet(_printInitData);
        }

        private void btnTestPosTemplate_Click(object sender, EventArgs e)
        {
            //判断是否启用WINDOWS驱动打印，并且已设置打印机名
            var isWindowsPrint = GetParmValue("device", @"select_win_print", "0") == "1";
            // Runs only when Windows-driver printing is on and the device settings hold a
            // non-blank printer name. Otherwise it tells the user to change those settings.
            if (!isWindowsPrint)
            {
                MsgBox.Show("不是WINDOWS驱动打印。请在外设设置中更改。");
                return;
            }
            var prtName = GetParmValue(@"device", @"win_printer", @"");
            if (string.IsNullOrEmpty(prtName) || string.IsNullOrEmpty(prtName.Trim()))
            {
                MsgBox.Show("没有设置WINDOWS打印机名。请在外设设置中更改。");
                return;
            }

            InitPosTmplPrtData();//小票打印数据

            var rptPath = Path.Combine(Application.StartupPath, _rdlcPath);
            // The report file name comes from the LocalSetReport section of the ini file, under
            // the key of the template sheet type. When that is empty, the default name for the
            // sheet plus .rdl is used. The file must exist under the Rdlc folder.
            string rdlFile = SIIniFile.GetLocalSysParam("LocalSetReport", PrintSheetTypeEnum.SheetPosTmpl.ToString(), "", Application.StartupPath + "\\" + _setPrintIni);
            if (string.IsNullOrEmpty(rdlFile))
            {
                rdlFile = ImportPrintForm.ReturnDefFileName(PrintSheetTypeEnum.SheetPosTmpl) + ".rdl";
            }

            rptPath = Path.Combine(rptPath, rdlFile);
            if (!File.Exists(rptPath))
            {
                MsgBox.Show("没有找到POS RDL文件。");
                return;
            }

            PrintDocument printDoc = new PrintDocument();
            printDoc.DocumentName = "POS小票";
            printDoc.PrinterSettings.PrinterName = prtName;

            Dictionary<string, object> dataSet = new Dictionary<string, object>();
            dataSet.Add("Data", dtPosTmplPrtTest);

            string queryString = "";
            foreach (var _item in _printInitData.ParamterValues)
            {
                queryString += _item.Key + "=" + _item.Value + "&";
            }
            // Errors raised while reading and processing the report source are shown in a message
            // box instead of propagating.
            try
            {
                string reportSource = string.Empty;
                reportSource = RdlUtil.GetRdlSource(rptPath);
                reportSource = RdlUtil.ReplaceBorderContent(reportSource);
            }
            catch (Exception ex)
            {
                MsgBox.Show("打印时出错。" + ex.Message);

            }
        }

        private void btnViewPosTmplDoc_Click(object sender, EventArgs e)
        {
            // Opens the template help document in a modal viewer.
            FrmViewDoc viewFrm = new FrmViewDoc(@"模板打印POS小票说明.mht");
            viewFrm.ShowDialog();
        }
        //模板打印相关-End

        private void chkPosTimeSecond_CheckedChanged(object sender, EventArgs e)
        {
            // Seconds need the time itself, so ticking this box turns the time box on. Unticking
            // it leaves the time box as it is.
            if(chkPosTimeSecond.Checked)
            {
                chkPosTime.Checked = true;
            }
        }

        /// <summary>
        /// The discount rate needs the source price, so ticking it while the source box is off
        /// unchecks it again and shows a message. Setting Checked inside the handler raises it once
        /// more with the box off, which does nothing, so there is no loop.
        /// </summary>
        private void ckhPrtRowDicount_CheckedChanged(object sender, EventArgs e)
        {
            if (ckhPrtRowDicount.Checked && !chkPrtSource.Checked)
            {
                ckhPrtRowDicount.Checked = false;
                MsgBox.Show("请勾选[特价商品打印原价]选项！");
            }


        }

        private void chkPrtSource_CheckedChanged(object sender, EventArgs e)
        {
            // The other side of the same rule: unticking the source price while the discount rate
            // is on shows a message and ticks the source price back on. The second raise this
            // causes finds the box checked and does nothing.
            if (ckhPrtRowDicount.Checked && !chkPrtSource.Checked)
            {
                MsgBox.Show("请取消勾选[打印折扣率]选项！");
                chkPrtSource.Checked = true;
            }
        }

    }
}
