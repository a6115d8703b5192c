/*
 * Event handlers for the device settings form: picking a hardware preset in lstPCSet fills in and
 * locks the printer, displayer, scale and cash box tabs, and picking a scale resets its serial
 * fields and shows setup hints. Further handlers tie dependent options together, such as
 * continuous weighing against confirm weight and the USB port against the printer name. The union
 * pay settings are loaded and saved through GetLocalSysParam and SetLocalSysParam, and one button
 * writes a fixed set of system variables for this POS through SYSSystemBll. Other buttons hand off
 * to external setup code: the secondary screen manager, the device settings call and the balance
 * factory.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : FormBase.FrmSetting
    {
        #region 基础

        /// <summary>
        /// 硬件排列表发生改变
        /// </summary>
        private void lstPCSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;//设计器过来的事件，直接返回

            // No selection means there is no preset to apply, so the tabs keep whatever state the
            // previous selection left.
            if (lstPCSet.SelectedItem == null)
            {
                return;
            }

            // The preset is chosen by the type_id column of the bound row, compared as trimmed
            // text, so "4" and " 4 " are the same preset.
            string strType = ((DataRowView)lstPCSet.SelectedItem)["type_id"].ToString().Trim();

            // Every control on the four tabs is first re-enabled so that locks left by the
            // previous preset do not carry over; the second switch below then disables what the
            // new preset fixes.
            foreach (Control con in tpPrinter.Controls)
                con.Enabled = true;
            foreach (Control con in tpDisplayer.Controls)
                con.Enabled = true;
            foreach (Control con in tpScale.Controls)
                con.Enabled = true;

            foreach (Control con in tpCashBox.Controls)
                con.Enabled = true;

            // These two controls are hidden by default and only the cases that need them show them
            // again (btnMht for types 2 and 6, cbbIsLeftBlank for type 4).
            btnMht.Visible = false;
            cbbIsLeftBlank.Visible = false;

            // Type 4 needs a font size of at least 16: a value of 12 is raised to 16, while 18 is
            // kept. Every other type has its font size set again by InitPrinterFontSize.
            if (strType == "4")
            {
                if (numFontSize.Value < 16)
                    numFontSize.Value = 16;
            }
            else
            {
                InitPrinterFontSize();
            }

            // Fills the form with each preset's fixed values: printer and displayer names mostly
            // copy the list item's text, and the scale entry is the name reported by the balance
            // matching that type.
            switch (strType)
            {
                //针式打印机
                case "1":
                    // Both combos get the selected item's display text, so the printer and
                    // displayer entries must carry the same name as the preset.
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.SOCKET_PS101_D2).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = true;
                    break;
                //竖显
                case "2":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.DSWXSCALE_DSW200).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = true;
                    chkDS982.Enabled = true;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;
                //针式小票/´式价签
                case "3":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.UDP_PRINTER_MSA3114_D2).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                //热敏小票
                case "4":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.UDP_PRINTER_SP_POS88IV_D2).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    cbbIsLeftBlank.Visible = true;
                    break;
                //针式价签打印/ M3喷码打印
                case "5":
                case "8":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // Types 5 and 8 share this branch and differ only in the balance type whose
                    // name goes into cbbScale.
                    cbbScale.Text = (strType == "5") ? EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.PRICE_PRINTER_OA_D1).GetName() : EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.PRICE_PRINTER_LX_D1).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    // The serial fields are set after cbbScale.Text. If that selection raises
                    // cbbScale_SelectedIndexChanged, its reset to COM1/9600 runs first and these
                    // values are what remain. The third argument here is 19200 for the baud, where
                    // types 11 and 12 pass 9600.
                    cbbScalePort.Text = GetParmValue("device", "scale_port", "COM3");
                    cbbScalebond.Text = GetParmValue("device", "scale_bond", "19200");
                    cbbScalecheck.Text = GetParmValue("device", "scale_check", "N");
                    cbbScaledatabit.Text = GetParmValue("device", "scale_databit", "8");
                    cbbScalestopbit.Text = GetParmValue("device", "scale_stopbit", "1");
                    cbbScalebuf.Text = GetParmValue("device", "scale_buf", "1024");
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "6":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.SCALE_XK3190_A9).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;

                    break;
                case "9":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    // Types 9 and 10 use fixed ports and the "NONE" displayer instead of stored
                    // parameters: COM4 printer and COM3 scale for type 9, COM5 printer and COM2
                    // scale for type 10.
                    combPrintPort.Text = "COM4";
                    combDisplayer.Text = "NONE";
                    cbbScalePort.Text = "COM3";
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.UDP_PRINTER_SP_POS88IV_D2_USB).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "10":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = "NONE";
                    combPrintPort.Text = "COM5";
                    cbbScalePort.Text = "COM2";
                    cbbScale.Text = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.UDP_PRINTER_JRLM216II_D1).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "11":
                case "12":
                    combPrintName.Text = lstPCSet.Text.Trim();

                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // Types 11 and 12 differ only in the balance type. They also lock cbbScale and
                    // btnDelWgt here, so the scale cannot be changed or deleted under these
                    // presets.
                    cbbScale.Text = (strType == "11") ? EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.DSWXSCALE_DSW200A).GetName() : EVMETOR.FOOD.Device.Balance.BalanceFatory.GetBll(EVMETOR.FOOD.Device.Balance.BalanceType.DSWXSCALE_DSW800A).GetName();
                    cbbGetweight.Checked = true;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    cbbScalePort.Text = GetParmValue("device", "scale_port", "COM3");
                    cbbScalebond.Text = GetParmValue("device", "scale_bond", "9600");
                    cbbScalecheck.Text = GetParmValue("device", "scale_check", "N");
                    cbbScaledatabit.Text = GetParmValue("device", "scale_databit", "8");
                    cbbScalestopbit.Text = GetParmValue("device", "scale_stopbit", "1");
                    cbbScalebuf.Text = GetParmValue("device", "scale_buf", "1024");
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    cbbScale.Enabled = false;
                    btnDelWgt.Enabled = false;

                    break;

                case "99":
                    // Type 99 is the free preset: the first item of each combo is selected and the
                    // second switch leaves every tab enabled.
                    combPrintName.SelectedIndex = 0;
                    combDisplayer.SelectedIndex = 0;
                    cbbGetweight.Checked = true;
                    cbbScale.SelectedIndex = 0;
                    cbbContWeighing.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
            }

            // The second pass applies the locks. Types 1, 2, 3, 4, 6, 7 and 9 freeze most of the
            // four tabs, types 5 and 8 force Windows printing and lock the scale, and 99 unlocks
            // everything. Any other type keeps the all-enabled state from the start.
            switch (strType)
            {
                case "1":
                case "2":
                case "3":
                case "4":
                case "6":
                case "7":
                case "9":
                    // Types 3 and 7 disable only the printer name, port, add, edit and test
                    // controls, so the rest of the printer tab stays usable.
                    if (strType == "3" || strType == "7") //针式小票/´式价签
                    {
                        label21.Enabled = false;
                        label22.Enabled = false;
                        combPrintName.Enabled = false;
                        combPrintPort.Enabled = false;
                        btnPrinterAdd.Enabled = false;
                        btnPrinterEdit.Enabled = false;
                        btnPrintTest.Enabled = false;

                    }
                    else
                    {
                        // The other types disable the whole printer tab except btnPrintTest. The
                        // same loop re-enables cbbIsFreshWay for type 1 and cbbIsLeftBlank for
                        // type 4, the only options those presets leave open.
                        foreach (Control con in tpPrinter.Controls)
                        {
                            if (con.Name != "btnPrintTest")
                                con.Enabled = false;
                            if (con.Name == "cbbIsFreshWay" && strType == "1")
                                con.Enabled = true;
                            if (con.Name == "cbbIsLeftBlank" && strType == "4")
                                con.Enabled = true;
                        }
                    }

                    foreach (Control con in tpDisplayer.Controls)
                    {
                        if (con.Name != "btnDispTest") con.Enabled = false;
                    }
                    // On the scale tab only the test button and cbbContWeighing stay enabled, so
                    // continuous weighing can still be toggled under a locked preset.
                    foreach (Control con in tpScale.Controls)
                    {
                        if (con.Name != "btnScaleTest" && con.Name != "cbbContWeighing") con.Enabled = false;
                    }
                    foreach (Control con in tpCashBox.Controls)
                    {
                        if (con.Name != "btnTest") con.Enabled = false;
                    }


                    // Only types 2 and 9 continue past this point, to reopen the displayer
                    // controls that the loop above just locked; every other type ends with the
                    // display tab frozen.
                    if (!strType.Equals("2") && !strType.Equals("9"))
                    {
                        break;
                    }
                    combDisplayer.Enabled = true;
                    combCustPort.Enabled = true;
                    btnDisplayerAdd.Enabled = true;
                    btnDisplayerEdit.Enabled = true;
                    label28.Enabled = true;
                    label27.Enabled = true;
                    cbbDisplayer.Visible = true;
                    cbbDisplayer.Enabled = true;
                    break;
                case "5":
                case "8":
                    // The Windows printer box is found by name on the printer tab and checked, so
                    // types 5 and 8 always print through Windows.
                    foreach (Control con in tpPrinter.Controls)
                    {
                        if (con.Name == "chkWinPriner") ((CheckBox)con).Checked = true;
                    }
                    cbbScale.Enabled = false;
                    btnDelWgt.Enabled = false;
                    btnScaleTest.Enabled = false;

                    break;

                case "99":
                    foreach (Control con in tpPrinter.Controls)
                        con.Enabled = true;
                    foreach (Control con in tpDisplayer.Controls)
                        con.Enabled = true;
                    foreach (Control con in tpScale.Controls)
                        con.Enabled = true;
                    foreach (Control con in tpCashBox.Controls)
                        con.Enabled = true;

                    break;
            }
        }

        private void cbbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each scale choice starts from the same serial values (COM1, 8 data bits, 9600 baud,
            // 1 stop bit, parity N, buffer 1024) and an empty hint, and only the matching case
            // below adds text. After the switch, one scale name gets a long setup text in
            // labelEx14, and every other choice puts back the text kept in that label's Tag.
            cbbScalePort.Text = "COM1";
            cbbScaledatabit.Text = "8";
            cbbScalebond.Text = "9600";
            cbbScalestopbit.Text = "1";
            cbbScalecheck.Text = "N";
            cbbScalebuf.Text = "1024";
            labelEx10.Text = "";
            cbIsWeightUnitKg.Visible = false;
            // Cases match the displayed item text exactly, so renaming a scale entry in the list
            // silently drops its hint. The last case shows the weight-unit checkbox instead of a
            // hint.
            switch (cbbScale.SelectedItem.ToString())
            {
                case "托利多ACS-SY(VIVA)":
                    labelEx10.Text = "取重模式：连续应答式； 协议类型：Dialog02/04.";
                    break;
                case "迪宝 G100":
                    labelEx10.Text = "取重模式：应答式； 协议类型：DOLAR/SAMSUNG ESPAÑA.";
                    break;
                case "顶尖(PS1XD)":
                    // The hint for this scale depends on the system parameter pos_ps1xd_com: "1"
                    // selects one mode text, and any other value selects the other.
                    if (GCommonBll.GetSysParm("pos_ps1xd_com") == "1")
                        labelEx10.Text = "取重模式：D3 模式.";
                    else
                        labelEx10.Text = "取重模式：C2 或 D2 模式.";
                    break;
                case "顶尖(PS1X)":
                    labelEx10.Text = "取重模式：C2 模式.";
                    break;
                case "大华ACS-15-Ab计价秤":
                    labelEx10.Text = "通信模式：RS232-2；设置方式：同时按‘清除’和‘6’，再按‘2’，按‘累计’确认。";
                    break;
                case "凯士(PR-PLUS)":
                    cbIsWeightUnitKg.Visible = true;
                    break;
            }
            //首衡XK3190-A27+E, 特制提示 2015-4-10
            if (cbbScale.SelectedItem.ToString() == "首衡XK3190-A27+E")
                labelEx14.Text = "请参照硬件说明书对硬件进行设置:\r\n" +
                                 "P1设置为1或2,P3设置为1\r\n" +
                                 ",P4设置为1,P5设置为2或3\r\n" +
                                 "P5=2时程序实时显示重量但录入商品时\r\n" +
                                 "重量可能存在误差\r\nP5=3时程序只在秤稳定后实时显示重量。\r\n其他设置保持默认。";
            else
                labelEx14.Text = labelEx14.Tag.ToString();
        }
        #endregion

        #region 打印机
        private void cbbContWeighing_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous weighing and confirming the weight exclude each other, so turning
            // continuous weighing on clears and locks the confirm option, and turning it off only
            // unlocks it, leaving it unchecked.
            if (cbbContWeighing.Checked)
            {
                cbbConfirmWgt.Checked = false;
                cbbConfirmWgt.Enabled = false;
            }
            else
            {
                cbbConfirmWgt.Enabled = true;
            }
        }
        #endregion

        private void cboLabelPrinterPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The printer name fields show only when the port text is exactly "USB"; any other
            // port hides them.
            lblPrinterName.Visible = cboLabelPrinterPort.Text.Equals("USB");
            txtPrinterName.Visible = cboLabelPrinterPort.Text.Equals("USB");
        }

        private void btnMht_Click(object sender, EventArgs e)
        {
            // The help document is named after the selected value as an integer plus ".mht", for
            // example value 4 opens "4.mht".
            FrmSysViewDoc frmViewDoc = new FrmSysViewDoc(lstPCSet.SelectedValue.TryInt() + ".mht");
            frmViewDoc.ShowDialog();
        }

        private void btn_setting_Click(object sender, EventArgs e)
        {
            // Passes the startup path, the database connection fields and the branch number to the
            // device setting call.
            Device.SX3700.Setting(Application.StartupPath,
                                  AppInfo.ServerName,
                                  AppInfo.DbName,
                                  AppInfo.DbLoginID,
                                  AppInfo.DbLoginPwd,
                                  AppInfo.ServerPort,
                                  AppInfo.BranchNo);
            // The form's own save runs right after, with null sender and arguments, so the
            // settings on screen are stored as well.
            this.btnSave_Click(null, null);
        }

        private void SetSX3700(string name)
        {
            // The comparison ignores case, so "sx3700" matches as well. A null or empty name takes
            // the else branch and shows the three panels again.
            if (!string.IsNullOrEmpty(name)
                && name.ToUpper() == "SX3700")
            {
                pnl_not3700panel1.Visible = false;
                pnl_not3700panel2.Visible = false;
                pnl_not3700panel3.Visible = false;
                btn_setting.Visible = true;
            }
            else
            {
                pnl_not3700panel1.Visible = true;
                pnl_not3700panel2.Visible = true;
                pnl_not3700panel3.Visible = true;
                btn_setting.Visible = false;
            }
        }

        private void cboUnionPay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The print panel is hidden only when the first entry is selected; index -1 (no
            // selection) also shows it.
            pnlUnionPrint.Visible = (cboUnionPay.SelectedIndex != 0);
        }

        /// <summary>
        /// 保存银联卡设置
        /// </summary>
        private bool SaveUnionPaySetting()
        {
            // Each value is stored as text in the union_pay section: the flags as "1" or "0", the
            // payment number as "NONE" when nothing is selected, and the count as a whole number.
            SetLocalSysParam("union_pay", "is_enable", chkEnableUP.Checked ? "1" : "0");
            SetLocalSysParam("union_pay", "pay_no", (cboUnionPay.SelectedValue == null) ? "NONE" : (cboUnionPay.SelectedValue.ToString()));
            SetLocalSysParam("union_pay", "print_voucher", chkPrintUP.Checked ? "1" : "0");
            SetLocalSysParam("union_pay", "print_num", ((int)nudPrintNum.Value).ToString());
            // The result is always true, so callers cannot tell a failed write from a successful
            // one by it.
            return true;
        }

        private void InitUnionPaySetting()
        {
            // The list is bound before the stored values are read so that assigning SelectedValue
            // can find the stored payment number among the items.
            SetUnionPayWay();
            string isEnable = GetLocalSysParam("union_pay", "is_enable", "0");
            string payNo = GetLocalSysParam("union_pay", "pay_no", "00");
            string printVoucher = GetLocalSysParam("union_pay", "print_voucher", "0");
            string printNum = GetLocalSysParam("union_pay", "print_num", "0");
            chkEnableUP.Checked = isEnable == "1";
            // The stored pay_no, or "00" when none is stored, is matched against the No values of
            // the list.
            cboUnionPay.SelectedValue = payNo;
            chkPrintUP.Checked = printVoucher == "1";
            nudPrintNum.Value = printNum.TryDec();
        }

        /// <summary>
        /// 设置银联卡支付方式
        /// </summary>
        private void SetUnionPayWay()
        {
            // Clearing DataSource first lets the display and value members change, and setting
            // them before the new source means the items bind by Name and No from the start.
            cboUnionPay.DataSource = null;
            cboUnionPay.DisplayMember = "Name";
            cboUnionPay.ValueMember = "No";
            cboUnionPay.DataSource = UnionPay.UnionPayWay.GetUnionPayList();
        }

        private void btn_SetTBOX_Click(object sender, EventArgs e)
        {
            try
            {
                // Two grants are needed: 4104, then 4103. The second character of each grant
                // string must be "1"; for example "1100" passes and "1000" is refused.
                string strRes = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4104");
                bool bl = strRes.Substring(1, 1) == "1";
                if (!bl)
                {
                    MsgBox.Show("当前操作员没有外设设置编辑权限！");
                    return;
                }
                strRes = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4103");
                bl = strRes.Substring(1, 1) == "1";
                if (!bl)
                {
                    MsgBox.Show("当前操作员没有小票设置编辑权限！");
                    return;
                }


                // Answering No stops here before anything is written.
                if (MsgBox.ShowYesNo("您正尝试使用天宝专用功能，是否继续？") == DialogResult.No) return;

                EVMETOR.FOOD.BLL.SYSSystemBll sysSystemBll = new SYSSystemBll();

                // The table carries the ten columns passed to SaveSystemData, and each row fills
                // only the id, the value in the third column, and the POS id and operator id in
                // the last two.
                DataTable sys_variable = new DataTable();
                sys_variable.Columns.Add("sys_var_id");
                sys_variable.Columns.Add("sys_var_name");
                sys_variable.Columns.Add("sys_var_value");
                sys_variable.Columns.Add("is_changed");
                sys_variable.Columns.Add("sys_var_desc");
                sys_variable.Columns.Add("sys_ver_flag");
                sys_variable.Columns.Add("sys_inited");
                sys_variable.Columns.Add("memo");
                sys_variable.Columns.Add("branch_no");
                sys_variable.Columns.Add("oper_id");

                // The scale type is set to 99 and the secondary-display option to 0; the rows
                // after this set fixed printer, displayer, card reader and receipt layout values.
                sys_variable.Rows.Add(new string[] { "pos_pc_scalestype", "", "99", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "pos_pc_isds982", "", "0", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "device_PrinterName", "", "天宝TBOX", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_PrinterPort", "", "COM4", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_HZPrinter", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_select_win_print", "", "0", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_print_fontsize", "", "9", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_print_fontname", "", "宋体", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "device_win_printer", "", "", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_win_print_cashbox", "", "0", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "device_custdisp_port", "", "COM3", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "device_custdisp_name", "", "天宝TBOX", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "reader_vip_viptype", "", "天宝TBOX", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "reader_vip_com", "", "USB", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "reader_vip_baud", "", "9600", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "reader_sav_ictype", "", "M1", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "xp_prt_len", "", "32", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_item_len", "", "14", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_qty_len", "", "6", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_prc_len", "", "6", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_cnt_len", "", "6", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_info_len", "", "8", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_payway_len", "", "16", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_pay_len", "", "8", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_item_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_info_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_qty_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_prc_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_cnt_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_payway_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });
                sys_variable.Rows.Add(new string[] { "xp_pay_print", "", "1", "", "", "", "", "", _pos_id, GOper.OperId });

                sys_variable.Rows.Add(new string[] { "pos_prn_emptyline", "", "3", "", "", "", "", "", _pos_id, GOper.OperId });




                // Every row is saved in one call, and the form closes only after the success
                // message, so a failure leaves it open.
                sysSystemBll.SaveSystemData(sys_variable);
                MsgBox.Show("设置成功！");
                Close();
            }
            catch (Exception)
            {
                // Any exception, including from the grant checks above, shows only a generic
                // failure message.
                MsgBox.Show("设置失败！");
            }
        }

        private void btnViceSetting_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the secondary screen starts or opens its settings,
            // and it is enabled again after both the normal path and the catch.
            btnViceSetting.Enabled = false;
            try
            {
                ViceController.ViceManager viceManager = ViceController.ViceManager.GetViceManager();
                // The secondary screen is started only when it is not running yet; if it is
                // already on, the code goes straight to its settings.
                if (!viceManager.IsOn)
                {
                    StringBuilder connString = new StringBuilder();
                    connString.Append("Data Source=");
                    connString.Append(AppInfo.ServerName.Trim());
                    // The port is appended only when it is not the default 1433: server "srv" with
                    // port 1500 gives "Data Source=srv,1500", while port 1433 gives "Data
                    // Source=srv".
                    if (!AppInfo.ServerPort.Trim().Equals("1433"))
                    {
                        connString.Append(",");
                        connString.Append(AppInfo.ServerPort.Trim());
                    }
                    connString.Append(";Initial Catalog=");
                    connString.Append(AppInfo.DbName.Trim());
                    connString.Append(";User ID=");
                    connString.Append(AppInfo.DbLoginID.Trim());
                    connString.Append(";Password=");
                    connString.Append(AppInfo.DbLoginPwd.Trim());

                    var pro = System.Diagnostics.Process.GetCurrentProcess();
                    string errorMsg;

                    // Startup path, connection string, branch number (passed twice), POS id,
                    // operator id and the current process id and name are handed over, and any
                    // error text comes back in errorMsg.
                    int result = viceManager.InitVice(Application.StartupPath,
                                                      "BALV3",
                                                      connString.ToString(),
                                                      AppInfo.BranchNo,
                                                      AppInfo.BranchNo,
                                                      _pos_id,
                                                      GOper.OperId,
                                                      pro.Id,
                                                      pro.ProcessName,
                                                      out errorMsg);
                    StringBuilder errorInfo = new StringBuilder();
                    // Result 2 selects the "not found" text and any other value the "start failed"
                    // text. The text is built for every result but shown only when the result is
                    // not 0.
                    if (result == 2)
                    {
                        errorInfo.Append("未找到副屏程序！");
                    }
                    else
                    {
                        errorInfo.Append("副屏程序启动失败！");
                    }

                    // A non-zero result appends the returned reason when there is one and shows
                    // the whole message.
                    if (result != 0)
                    {
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            errorInfo.Append("原因：");
                            errorInfo.Append(errorMsg);
                        }
                        MsgBox.Show(errorInfo.ToString());
                    }
                }
                //启动成功了，进行设置吧
                if(viceManager.IsOn){
                    // Settings are refused while the secondary screen's form is shown; otherwise a
                    // false return from ShowSettingFrom is reported as a failure.
                    if(viceManager.ViceFromStatus==ViceController.ViceProcessStatus.SHOW){
                        MsgBox.Show("副屏界面已经显示，禁止进行设置！");
                    }
                    else if (!viceManager.ShowSettingFrom())
                        MsgBox.Show("设置副屏程序失败！");
                }
            }
            catch (Exception)
            {
                MsgBox.Show("设置副屏程序失败！");
            }
            // Runs after the try and the catch, so the button is always usable again.
            btnViceSetting.Enabled = true;
        }

        private void combDisplayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The edit button is locked only for this one displayer entry, by exact text; every
            // other entry enables it.
            if (combDisplayer.Text.Equals("中科英泰WIN3000(CD110)"))
            {
                btnDisplayerEdit.Enabled = false;
            }
            else
            {
                btnDisplayerEdit.Enabled = true;
            }
        }
        /// <summary>
        /// 是否称独立使用
        /// </summary>
        /// <remarks>
        /// 称独立使用时，界面按扭只能设置，
        /// </remarks>
        private void chkPCScale_CheckedChanged(object sender, EventArgs e)
        {
            // A stand-alone scale shows its own settings button and locks the preset list and help
            // button, so lstPCSet presets cannot be applied while it is checked.
            if (chkPCScale.Checked)
            {
                btnSetPCScale.Visible = true;
                lstPCSet.Enabled = false;
                btnMht.Enabled = false;
            }
            else
            {
                btnSetPCScale.Visible = false;
                lstPCSet.Enabled = true;
                btnMht.Enabled = true;
            }
        }

        /// <summary>
        /// 绑定硬件设置按扭
        /// </summary>
        private void btnSetPCScale_Click(object sender, EventArgs e)
        {
            // The balance factory's own settings are opened; nothing on this form is read or
            // changed here.
            var scale = new Balance.EvmetorBalanceFatory();
            scale.SetSettings();
        }

    }
}
