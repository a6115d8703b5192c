/*
 * Reads, saves and tests the peripheral settings of the settings form: receipt printer, cash
 * drawer, customer display, scale communication type and card reader. Each Init method copies
 * stored device or reader parameters into combo boxes and check boxes, but only when the stored
 * value is already one of the combo's items. Each Save method writes the controls back through
 * SaveValueForPos under the "device", "pos" or "reader" section. The test buttons first check the
 * row selected in lstPCSet. If that row's type_id is not 99, 11 or 12, the test goes to
 * TestPcSet's vendor-specific calls. Otherwise the button runs the generic printer, drawer or
 * display test built from the stored device row.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KFloat = System.Double;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_printer = EVMETOR.Renbenor.Model.t_sys_pos_printer;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Device;
using GDevice = EVMETOR.FOOD.Client.Pos.GDevice;
using EVMETOR.FOOD.Device.Balance;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
using CashBox = EVMETOR.Hardware.CashBox.CashBox;
using CashDrawerBoard = EVMETOR.Hardware.Balance.CashDrawerBoard;
using FrmDeviceDisplayer = EVMETOR.Renbenor.Client.Modules.FrmDeviceDisplayer;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 门店设置
    /// </summary>
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        #region 保存打印设置

        /// <summary>
        /// 保存打印机设置
        /// </summary>
        public bool SavePinter()
        {
            // An empty printer name is turned into item 0 before saving, so the stored key never
            // ends up blank; GetListPrinter puts "NONE" at that index.
            if (combPrintName.Text == "")
            {
                combPrintName.SelectedIndex = 0;
            }
            SaveValueForPos("device", "PrinterName", this.combPrintName.Text);

            // Ports are trimmed and upper-cased so that "com1 " and "COM1" count as the same port
            // in the conflict checks below.
            string printPort = this.combPrintPort.Text.Trim().ToUpper();
            string rwPort = this.combRWPort.Text.Trim().ToUpper();
            string custPort = this.combCustPort.Text.Trim().ToUpper();
            // Only ports that start with COM are compared, so two "NONE" or USB entries never
            // warn. A match only shows a message; the save still goes ahead and the method still
            // returns true.
            if (printPort.StartsWith("COM") && rwPort.StartsWith("COM") && printPort == rwPort)
            {
                MsgBox.Show("本次设置的打印机端口[" + printPort + "]和读卡器端口[" + rwPort + "]一致，可能导致打印机和读卡器使用错误！");
            }
            if (custPort.StartsWith("COM") && rwPort.StartsWith("COM") && custPort == rwPort)
            {
                MsgBox.Show("本次设置的客显端口[" + custPort + "]和读卡器端口[" + rwPort + "]一致，可能导致客显和读卡器使用错误！");
            }
            if (printPort.StartsWith("COM") && custPort.StartsWith("COM") && printPort == custPort)
            {
                MsgBox.Show("本次设置的打印机端口[" + printPort + "]和客显端口[" + custPort + "]一致，可能导致打印机和客显使用错误！");
            }

            // Same fallback as for the printer name: an empty port becomes item 0 before it is
            // written.
            if (combPrintPort.Text == "")
            {
                combPrintPort.SelectedIndex = 0;
            }
            SaveValueForPos("device", "PrinterPort", this.combPrintPort.Text);
            // Check boxes are stored as "1" or "0" strings, the same encoding the Init methods
            // compare against.
            if (this.chkHZ.Checked == true)
            {
                SaveValueForPos("device", "HZPrinter", "1");
            }
            else
            {
                SaveValueForPos("device", "HZPrinter", "0");
            }
            if (this.chkWinPriner.Checked == true)
            {
                SaveValueForPos("device", "select_win_print", "1");
            }
            else
            {
                SaveValueForPos("device", "select_win_print", "0");
            }
            // The font and Windows-printer fields are saved even when chkWinPriner is off and
            // these controls are disabled, so their last values are kept for the next time it is
            // switched on.
            SaveValueForPos("device", "print_fontsize", this.numFontSize.Value.ToString());
            SaveValueForPos("device", "print_fontname", this.cbxFontName.Text.ToString());
            SaveValueForPos("device", "win_printer", this.combWinPriner.Text);
            SaveValueForPos("device", "win_print_cashbox", this.chkWinPrinerCashBox.Checked == true ? "1" : "0");
            return true;
        }

        /// <summary>
        /// “打印机设置”-新增按钮
        /// </summary>
        private void btnPrinterAdd_Click(object sender, EventArgs e)
        {
            // Adding a printer definition is refused unless _isConnServer is true; the dialog is
            // not opened at all.
            if (_isConnServer == false)
            {
                MsgBox.Show("必须为联网状态下才可以新增！");
                return;
            }
            // An empty name opens FrmDevicePrinter for a new definition; the edit button passes
            // the selected name instead.
            FrmDevicePrinter frmSetting = new FrmDevicePrinter("");
            frmSetting.ShowDialog(this);
            #region 刷新列表
            {
                // The current name is captured before the list is rebuilt, because GetListPrinter
                // clears the items and the selection would otherwise be lost.
                string printerSelected = this.combPrintName.Text;//记录当前选择的打印机名称

                GetListPrinter();//把打印机列表重新查询出来

                // If the dialog deleted or renamed the selected printer, the name is no longer in
                // the list and the selection drops to index 0 ("NONE").
                if (combPrintName.Items.Contains(printerSelected))//如果当前选择打印机还存在
                {
                    combPrintName.Text = printerSelected;//就继续选择它
                }
                else
                {
                    this.combPrintName.SelectedIndex = 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// “打印机设置”-修改按钮
        /// </summary>
        private void btnPrinterEdit_Click(object sender, EventArgs e)
        {
            // Editing has the same connection requirement as adding.
            if (_isConnServer == false)
            {
                MsgBox.Show("必须为联网状态下才可以编辑！");
                return;
            }
            // "NONE" is the placeholder entry at index 0, so it is treated the same as having no
            // printer chosen.
            if (combPrintName.Text == "" || combPrintName.Text == "NONE")
            {
                MsgBox.Show("请选择打印机后，再做修改!");
                return;
            }
            // The trimmed name is passed so the dialog can load that printer's existing
            // definition.
            FrmDevicePrinter frmSetting = new FrmDevicePrinter(this.combPrintName.Text.Trim());
            frmSetting.ShowDialog(this);

            #region 刷新列表
            {
                string printerSelected = this.combPrintName.Text;//记录当前选择的打印机名称

                GetListPrinter();//把打印机列表重新查询出来

                if (combPrintName.Items.Contains(printerSelected))//如果当前选择打印机还存在
                {
                    combPrintName.Text = printerSelected;//就继续选择它
                }
                else
                {
                    this.combPrintName.SelectedIndex = 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// “打印测试”按钮
        /// </summary>
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            // A selected scale type whose type_id is anything other than 99, 11 or 12 uses its own
            // built-in printer. For example, if type_id is "5", TestPcSet runs its PrintTest
            // branch and the serial printer settings below are skipped. With no row selected,
            // objDrv is null and the generic test runs.
            DataRowView objDrv = lstPCSet.SelectedItem as DataRowView;
            if (objDrv != null
                && objDrv.Row["type_id"].ToString().Trim() != "99"
                && objDrv.Row["type_id"].ToString().Trim() != "11"
                && objDrv.Row["type_id"].ToString().Trim() != "12")
            {
                TestPcSet(objDrv.Row["type_id"].ToString().Trim(), "PrintTest");
                return;
            }
            if (this.combPrintName.Text.Trim() == "" || this.combPrintName.Text == "NONE")
            {
                MsgBox.Show("请先选择打印机名称型号再测试!");
                return;
            }
            if (this.combPrintPort.Text.Trim() == "" || this.combPrintPort.Text == "NONE")
            {
                MsgBox.Show("请先选择打印端口再测试");
                return;
            }

            SYSPosPrinterBll busObj = new SYSPosPrinterBll();
            // The printer definition is looked up by its display name; the first row returned is
            // the one used.
            DataTable resultDt = busObj.GetPosPrinterData(this.combPrintName.Text);
            if (resultDt.Rows.Count <= 0)
            {
                MsgBox.Show("请先选择端口打印机");
                return;
            }
            DataRow Row = resultDt.Rows[0];

            #region 赋值

            // The row is copied field by field into a t_sys_pos_printer, which OpenPrinter takes
            // together with the chosen port.
            t_sys_pos_printer printer = new t_sys_pos_printer();

            printer.dev_name = SIString.TryStr(Row["dev_name"]).Trim();
            printer.dev_std = SIString.TryShort(Row["dev_std"]);
            printer.port_type = SIString.TryStr(Row["port_type"]).Trim();
            printer.baudrate = SIString.TryInt(Row["baudrate"]);
            printer.printer_hz = SIString.TryStr(Row["printer_hz"]).Trim();
            printer.parity = SIString.TryChar(Row["parity"], 'n');
            printer.databit = SIString.TryShort(Row["databit"]);
            printer.stopbit = SIString.TryShort(Row["stopbit"]);
            printer.flag_dtr = SIString.TryShort(Row["flag_dtr"]);
            printer.flag_rts = SIString.TryShort(Row["flag_rts"]);
            printer.printer_type = SIString.TryShort(Row["printer_type"]);
            printer.printer_delay = SIString.TryInt(Row["printer_delay"]);
            printer.printer_init = SIString.TryStr(Row["printer_init"]).Trim();
            printer.printer_big = SIString.TryStr(Row["printer_big"]).Trim();
            printer.printer_cut = SIString.TryStr(Row["printer_cut"]).Trim();

            #endregion
            // GPrinter.PosPrinter is a shared object. Its IsWindowPrinter flag is saved here and
            // put back in finally, so the test can force raw port printing without changing the
            // mode the rest of the client uses.
            bool old_IsWindowPrinter = GPrinter.PosPrinter.IsWindowPrinter;
            try
            {
                // Any printer already open is closed first so the port can be reopened with this
                // test's settings.
                GPrinter.PosPrinter.ClosePrinter();
                GPrinter.PosPrinter.IsWindowPrinter = false;
                GPrinter.PosPrinter.OpenPrinter(this.combPrintName.Text, printer, combPrintPort.Text);
                GPrinter.PosPrinter.PrintOut("打印测试:\r\n");
                GPrinter.PosPrinter.PrintOut("ABCDEFG1234567890\r\n");
                GPrinter.PosPrinter.PrintOut("*===================*\r\n");
                GPrinter.PosPrinter.PrintCut();
            }
            catch (Exception ex)
            {
                // An open or print failure is shown to the user rather than rethrown; finally
                // still closes the port.
                MsgBox.Show("打印机异常，详细信息： \r\n" + ex.Message);
            }
            finally
            {
                GPrinter.PosPrinter.ClosePrinter();
                GPrinter.PosPrinter.IsWindowPrinter = old_IsWindowPrinter;
            }
        }

        /// <summary>
        /// Runs one vendor test for a built-in scale or terminal. pcTypeId is cast to
        /// PCScalesTypeEnum, and testTypeName picks the device action. iRet starts at 0, and only
        /// the value 240 is reported as success. Any type or action without a matching case leaves
        /// iRet at 0 and shows "测试失败!". For example, DispTest for ZKYT_ACS_S363 has no case, so it
        /// reports failure.
        /// </summary>
        private void TestPcSet(string pcTypeId, string testTypeName)
        {
            // int.Parse runs before the try block, so a type_id that is not a number throws out of
            // this method instead of showing the failure box.
            PCScalesTypeEnum pcType = (PCScalesTypeEnum)int.Parse(pcTypeId);
            int iRet = 0;
            try
            {
                switch (pcType)
                {
                    case PCScalesTypeEnum.TLD_ISMART:
                        switch (testTypeName)
                        {
                            case "PrintTest":
                                TLDISMART.OpenPrinter_stdcall();
                                TLDISMART.PrintText_stdcall(new StringBuilder("测试托利多打印成功!"), 24);
                                // In fresh-store mode the test pads the receipt with blank lines
                                // and calls BeginPrint_stdcall twice, with 0 and then 8; iRet
                                // takes the result of the first call only.
                                if (this.cbbIsFreshWay.Checked) //打印模式 生鲜厂
                                {
                                    TLDISMART.PrintText_stdcall(new StringBuilder("  \n  \n  \n  \n  \n  \n"), 24);
                                    iRet = TLDISMART.BeginPrint_stdcall(0); // 切纸
                                    TLDISMART.BeginPrint_stdcall(8);
                                }
                                else
                                {
                                    // Outside fresh mode the parameterless BeginPrint_stdcall
                                    // result decides success.
                                    iRet = TLDISMART.BeginPrint_stdcall(); // 切纸
                                }
                                TLDISMART.ClosePrinterEx_stdcall();
                                break;
                            case "DispTest":
                                iRet = TLDISMART.ShowDisplayText_stdcall(1, 1, 24, new StringBuilder("Test Display Success!"));
                                break;
                            case "ScaleTest":
                                byte[] weight = new byte[32];
                                // The weight buffer is only filled; its contents are not checked,
                                // and only the return code counts.
                                iRet = TLDISMART.read_standard_stdcall(weight);
                                break;
                            case "CashBoxTest":
                                iRet = TLDISMART.OpenCashDrawerEx_stdcall();
                                break;
                            default:
                                break;
                        }
                        break;

                    case PCScalesTypeEnum.SIS_DIGI5800:
                        switch (testTypeName)
                        {
                            case "PrintTest":
                                DIGI5800.OpenPrinter();
                                // The printer is closed after printing, but success rests on
                                // PrintText's return value.
                                iRet = DIGI5800.PrintText("测试寺冈打印!", 24);
                                DIGI5800.ClosePrinterEx();
                                break;
                            case "DispTest":
                                string sDisp = "测试寺冈客显!";
                                iRet = DIGI5800.ShowDisplayText(1, 1, 24, sDisp);
                                break;
                            case "ScaleTest":
                                byte[] weight = new byte[50];
                                iRet = DIGI5800.read_standard(weight);
                                break;
                            case "CashBoxTest":
                                iRet = DIGI5800.OpenCashDrawerEx();
                                break;
                            default:
                                break;
                        }
                        break;

                    case PCScalesTypeEnum.CST_ACS_L:
                        switch (testTypeName)
                        {
                            // ACS_L has no print or cash drawer action, so both of those tests
                            // leave iRet at 0 and report failure.
                            case "PrintTest":
                                break;
                            case "DispTest":
                                string sRetMsg = string.Empty;
                                // The display test sends fixed decimal values; sRetMsg receives
                                // the device's message but is not shown.
                                iRet = ACS_L.DisplayText(0.354m, -6.546m, 5.24m, -34.30m, ref sRetMsg);
                                break;
                            case "ScaleTest":
                                string sNetWeight = string.Empty;
                                // Scale success depends only on GetDataInfo's return code;
                                // sNetWeight is filled but not used.
                                iRet = ACS_L.GetDataInfo("10", ref sNetWeight);
                                break;
                            case "CashBoxTest":
                                break;
                            default:
                                break;
                        }
                        break;

                    case PCScalesTypeEnum.BZ_XC100://XC-100-SND
                        switch (testTypeName)
                        {
                            case "PrintTest":
                                // The XC-100 printer is initialised only if it is not yet; success
                                // means IsInit is true afterwards, and nothing is printed.
                                if (
                                BizerXC100Printer.IsInit != true) //打开端口
                                {
                                    BizerXC100Printer.Init();
                                }
                                if (BizerXC100Printer.IsInit)
                                {
                                    iRet = 240;
                                }
                                break;
                            case "ScaleTest":
                                // The scale test follows the same pattern: init if needed, then
                                // pass if IsInit.
                                if
                                (BizerXC100Scale.IsInit != true) //打开端口
                                {
                                    BizerXC100Scale.Init();
                                }
                                if (BizerXC100Scale.IsInit)
                                {
                                    iRet = 240;
                                }
                                break;
                            case "CashBoxTest":
                                // The cash drawer is opened with no status check, and iRet is set
                                // to 240 unconditionally.
                                BizerXC100CashDrawer.Open();//打开端口
                                iRet = 240;
                                break;
                            default:
                                break;
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S363://ACS-S363
                        switch (testTypeName)
                        {
                            case "PrintTest":
                                // For the S363 the print test sets 240 after printing without
                                // checking any return value.
                                ZKYT.PrintText(new StringBuilder("测试中科英泰ACS-S363打印"), 24);
                                ZKYT.BeginPrint();
                                iRet = 240;
                                break;
                            case "ScaleTest":
                                iRet = ZKYT.read_standard(new byte[32]);
                                break;
                            case "CashBoxTest":
                                iRet = ZKYT.OpenCashDrawerEx();
                                break;
                            default:
                                break;
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S313://ACS_S313
                        switch (testTypeName)
                        {
                            case "PrintTest":
                                // For the S313, printing and the drawer both go through OpenSComm
                                // with fixed arguments, and the port is closed after each use;
                                // success is assumed once the calls return.
                                ZKYT_ACS_S313.OpenSComm(5, "38400");
                                ZKYT_ACS_S313.PrnCnEn("测试中科英泰ACS-S313打印", 32);
                                ZKYT_ACS_S313.CloseSComm();
                                iRet = 240;
                                break;
                            case "ScaleTest":
                                // The S313 scale is opened with OpenADCom and is not closed here;
                                // success comes from read_standard's return value.
                                ZKYT_ACS_S313.OpenADCom(2, 9600);
                                iRet = ZKYT_ACS_S313.read_standard(new byte[32]);
                                break;
                            case "CashBoxTest":
                                ZKYT_ACS_S313.OpenSComm(5, "38400");
                                ZKYT_ACS_S313.PrnOpenDrawer();
                                ZKYT_ACS_S313.CloseSComm();
                                iRet = 240;
                                break;
                            default:
                                break;
                        }
                        break;
                    case PCScalesTypeEnum.MS_SACLE_D_TYPE://美松称通讯类型-D
                    case PCScalesTypeEnum.MS_SACLE_U_TYPE://美松称通讯类型-U
                        // Both MS scale types only support ScaleTest; their other tests fall
                        // through with iRet 0 and report failure.
                        if (testTypeName == "ScaleTest")
                        {
                            // The communication type is 2 for D and 1 for U. The initial 0 is
                            // never used, because only these two enum values reach this case.
                            var type = 0;
                            if (pcType == PCScalesTypeEnum.MS_SACLE_D_TYPE)
                                type = 2;
                            else if (pcType == PCScalesTypeEnum.MS_SACLE_U_TYPE)
                                type = 1;
                            // The COM number is converted to a zero-based index. For example,
                            // "com3" is upper-cased to "COM3", stripped to "3", parsed as 3 and
                            // passed as 2. The baud rate is read from cbbScalebond.
                            MsScale.OpenDeviceEx(type, SIString.TryInt(this.cbbScalePort.Text.ToUpper().Replace("COM", "")) - 1, SIString.TryInt(this.cbbScalebond.Text));

                            double weight = 0;
                            int valid = 0;
                            // ReadWeight returning 0 counts as success and maps to 240; weight and
                            // valid are not checked.
                            if (MsScale.ReadWeight(ref weight, ref valid) == 0)
                                iRet = 240;
                        }
                        break;
                    default:
                        break;
                }
                // The result is shown with MessageBox, while the rest of this form uses MsgBox.
                if (iRet != 240)
                {
                    MessageBox.Show("测试失败!");
                }
                else
                {
                    MessageBox.Show("测试成功!");
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the vendor calls are caught here and appended to the failure
                // text.
                MessageBox.Show("测试失败!" + ex.Message);
            }
        }


        /// <summary>
        /// 加载打印机列表
        /// </summary>
        private void GetListPrinter()
        {
            // Rebuilds combPrintName from the stored printer definitions, with "NONE" always first
            // at index 0. The add, edit and save code relies on that index when it falls back to
            // SelectedIndex 0.
            SYSPosPrinterBll busObj = new SYSPosPrinterBll();
            DataTable resultDt = busObj.GetList();
            this.combPrintName.Items.Clear();
            this.combPrintName.Items.Add("NONE");
            foreach (DataRow Row in resultDt.Rows)
            {
                // Each definition is listed by dev_name, and that name is later used to look the
                // row up again with GetPosPrinterData.
                this.combPrintName.Items.Add(SIString.TryStr(Row["dev_name"]));
            }
        }

        /// <summary>
        /// 选择Windows打印
        /// </summary>
        private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
        {
            // The Windows-printer name, cash drawer option, font size and font name are only
            // editable while Windows printing is checked.
            this.combWinPriner.Enabled = this.chkWinPriner.Checked;
            this.chkWinPrinerCashBox.Enabled = this.chkWinPriner.Checked;
            this.numFontSize.Enabled = this.chkWinPriner.Checked;
            this.cbxFontName.Enabled = this.chkWinPriner.Checked;
        }
        #endregion

        #region 保存钱箱相关设置

        /// <summary>
        /// Restores the cash drawer controls from the "device" section. Combo values are applied
        /// only if they are already items, so an unknown stored port or model leaves the current
        /// selection unchanged.
        /// </summary>
        public bool InitCashBox()
        {
            _strValue = GetParmValue("device", "drawer", "NONE");
            if (this.combDrawerPort.Items.Contains(_strValue))
            {
                combDrawerPort.Text = _strValue;
            }
            // The drawer command is copied as text, even when it is empty.
            _strValue = GetParmValue("device", "drawer_ord", "");
            txtDrawerCommand.Text = _strValue;

            // An empty command is filled with the default by calling the restore button's handler.
            // That handler also sets combDrawerPort to "NONE", replacing the port restored just
            // above.
            if (txtDrawerCommand.Text == string.Empty)
                btnDefautCMD_Click(null, null);

            _strValue = GetParmValue("device", "board_drive", "0");
            // Any stored value other than "0" turns on board-driven drawer mode.
            cBxBoardCashBox.Checked = !_strValue.Equals("0") ? true : false;

            _strValue = GetParmValue("device", "cashbox_name", "NONE");
            if (this.combCashBox.Items.Contains(_strValue))
            {
                combCashBox.Text = _strValue;
            }
            return true;
        }

        /// <summary>
        /// Writes the four drawer keys read by InitCashBox. It does not validate the command text,
        /// and it always returns true.
        /// </summary>
        public bool SavaCashBox()
        {
            SaveValueForPos("device", "drawer", this.combDrawerPort.Text);
            SaveValueForPos("device", "drawer_ord", this.txtDrawerCommand.Text);
            SaveValueForPos("device", "board_drive", this.cBxBoardCashBox.Checked ? "1" : "0");
            SaveValueForPos("device", "cashbox_name", this.combCashBox.Text);
            return true;
        }

        /// <summary>
        /// "测试"按钮
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // As in the print test, a selected built-in scale type other than 99, 11 or 12 runs
            // its own CashBoxTest and skips the port and board paths.
            DataRowView objDrv = lstPCSet.SelectedItem as DataRowView;
            if (objDrv != null
                && objDrv.Row["type_id"].ToString().Trim() != "99"
                && objDrv.Row["type_id"].ToString().Trim() != "11"
                && objDrv.Row["type_id"].ToString().Trim() != "12")
            {
                TestPcSet(objDrv.Row["type_id"].ToString().Trim(), "CashBoxTest");
                return;
            }
            // Unchecked means the drawer is driven by sending txtDrawerCommand to combDrawerPort.
            // Checked means it is driven through CashDrawerBoard using the model chosen in
            // combCashBox.
            if (cBxBoardCashBox.Checked == false)//通过单片机的端口来控制钱箱
            {
                if (this.combDrawerPort.Text == "" || this.combDrawerPort.Text == "NONE")
                {
                    MsgBox.Show("请先选择钱箱端口再测试!");
                    return;
                }
                CashBox czDrawer = new CashBox();
                try
                {
                    // The kick is sent only if Open succeeds. A failed open shows no message, and
                    // Dispose runs in finally either way.
                    if (czDrawer.Open(this.txtDrawerCommand.Text.Trim(), this.combDrawerPort.Text.Trim(), null))
                    {
                        czDrawer.OpenCashBox();
                    }
                }
                finally
                {
                    czDrawer.Dispose();
                }
                return;
            }
            else//通过驱动板来控制钱箱
            {
                if (this.combCashBox.Text == "" || this.combCashBox.Text == "NONE")
                {
                    MsgBox.Show("请先选择钱箱型号再测试！");
                    return;
                }
                // Model indexes 1 and 2 both map to board type 11; any other index keeps 0. Index
                // 0 is "NONE" and is already rejected above.
                int CashBoxType = 0;//钱箱类型
                switch (this.combCashBox.SelectedIndex)//钱箱类型
                {
                    case 1:                       //1底板 国际
                    case 2:                       //2底板 内销
                        CashBoxType = 11;
                        break;
                }
                // The board sequence is init, open, check the state, then close the port service.
                // It is run each time the button is pressed.
                CashDrawerBoard.HSInitCashDrawer(CashBoxType);
                CashDrawerBoard.HSOpenCashDrawer(CashBoxType);
                // HSCheckCashDrawer returning false is shown as a successful open, and true is
                // shown as a failure.
                if (!CashDrawerBoard.HSCheckCashDrawer(CashBoxType))
                {
                    MsgBox.Show("钱箱开启成功！");
                }
                else
                {
                    MsgBox.Show("钱箱开启失败！");
                }
                CashDrawerBoard.HSClosePortService();
            }
        }

        /// <summary>
        /// "“恢复”默认按钮
        /// </summary>
        private void btnDefautCMD_Click(object sender, EventArgs e)
        {
            // Restores the default drawer command string. It also resets the drawer port to
            // "NONE", so the user has to pick a port again before testing.
            this.txtDrawerCommand.Text = "27,112,0,128,128";
            this.combDrawerPort.Text = "NONE";
        }

        #endregion

        #region 保存客显相关设置

        public bool InitDisplayer()
        {
            // The display list is loaded first, so the Contains check below can see the stored
            // definitions and the extra WIN3000 entry.
            GetListDisplay();
            _strValue = GetParmValue("device", "custdisp_port", "NONE");
            if (this.combCustPort.Items.Contains(_strValue))
            {
                this.combCustPort.Text = _strValue;
            }
            _strValue = GetParmValue("device", "custdisp_name", "NONE");
            if (this.combDisplayer.Items.Contains(_strValue))
            {
                this.combDisplayer.Text = _strValue;
                // The selection-changed handler is called directly with null arguments after the
                // stored display is restored, so whatever it does runs as if the user had picked
                // that display.
                combDisplayer_SelectedIndexChanged(null, null);
            }
            _strValue = GetParmValue("device", "custdisp_model", "0");
            // Only the exact string "1" checks the single-line display option; any other stored
            // value leaves it unchecked.
            this.cbbDisplayer.Checked = _strValue == "1";

            return true;
        }

        public bool SavaDisplayer()
        {
            // The single-line option and a named display cannot both be chosen. When both are set,
            // nothing is saved and false is returned so the caller can stop. The check only
            // applies while cbbDisplayer is visible.
            if (cbbDisplayer.Visible && cbbDisplayer.Checked && combDisplayer.Text != "NONE")
            {
                MsgBox.Show("单行客显和其它客显不能同时选择！");
                return false;
            }
            SaveValueForPos("device", "custdisp_port", this.combCustPort.Text);
            SaveValueForPos("device", "custdisp_name", this.combDisplayer.Text);
            SaveValueForPos("device", "custdisp_model", this.cbbDisplayer.Checked ? "1" : "0");
            return true;
        }


        /// <summary>
        /// 保存电子秤通信类型
        /// </summary>
        public bool SavePCScalesType()
        {
            // The type_id of the selected lstPCSet row is stored as pc_scalestype; this is the
            // same value the test buttons use to choose TestPcSet.
            DataRowView objDrv = lstPCSet.SelectedItem as DataRowView;
            SaveValueForPos("pos", "pc_scalestype", objDrv.Row["type_id"].ToString().Trim());
            SaveValueForPos("pos", "pc_isweighing", this.cbbContWeighing.Checked ? "1" : "0");
            SaveValueForPos("pos", "pc_confirmwgt", this.cbbConfirmWgt.Checked ? "1" : "0");
            SaveValueForPos("pos", "pc_isds982", this.chkDS982.Checked ? "1" : "0");
            SaveValueForPos("pos", "pc_isFreshWay", this.cbbIsFreshWay.Checked ? "1" : "0");
            SaveValueForPos("pos", "is_use_PCScaleAPI", this.chkPCScale.Checked ? "1" : "0");
            // dibal_leftBlank is written directly to zmbal3.ini in the application folder through
            // SIIniFile, not through SaveValueForPos like the other keys.
            SIIniFile.SetLocalSysParam("pos", "dibal_leftBlank", this.cbbIsLeftBlank.Checked ? "1" : "0", Application.StartupPath + "\\zmbal3.ini");
            return true;
        }

        /// <summary>
        /// “客显设置”-新增按钮
        /// </summary>
        private void btnDisplayerAdd_Click(object sender, EventArgs e)
        {
            // Unlike the printer buttons, adding a display does not check _isConnServer.
            FrmDeviceDisplayer frmSetting = new FrmDeviceDisplayer("");
            frmSetting.ShowDialog(this);
            #region 刷新列表
            {
                // The selected display is remembered and restored after the list is rebuilt,
                // falling back to index 0 ("NONE") if it no longer exists.
                string displaySelected = this.combDisplayer.Text;//记录当前选择的客显名称

                GetListDisplay();//把客显列表重新查询出来

                if (combDisplayer.Items.Contains(displaySelected))//如果当前选择客显还存在
                {
                    combDisplayer.Text = displaySelected;//就继续选择它
                }
                else
                {
                    this.combDisplayer.SelectedIndex = 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// “客显设置”-修改按钮
        /// </summary>
        private void btnDisplayerEdit_Click(object sender, EventArgs e)
        {
            // A display has to be chosen, other than the "NONE" placeholder, before its definition
            // can be edited.
            if (combDisplayer.Text == "" || combDisplayer.Text == "NONE")
            {
                MsgBox.Show("请选择客显后，再做“修改”!");
                return;
            }
            FrmDeviceDisplayer frmSetting = new FrmDeviceDisplayer(this.combDisplayer.Text.Trim());
            frmSetting.ShowDialog(this);

            #region 刷新列表
            {
                // This is the same remember-and-restore step as the add button uses after the
                // dialog closes.
                string displaySelected = this.combDisplayer.Text;//记录当前选择的客显名称

                GetListDisplay();//把客显列表重新查询出来

                if (combDisplayer.Items.Contains(displaySelected))//如果当前选择客显还存在
                {
                    combDisplayer.Text = displaySelected;//就继续选择它
                }
                else
                {
                    this.combDisplayer.SelectedIndex = 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// “显示测试”按钮
        /// </summary>
        private void btnDispTest_Click(object sender, EventArgs e)
        {
            // A selected built-in scale type other than 99, 11 or 12 runs its own DispTest instead
            // of the serial display test.
            DataRowView objDrv = lstPCSet.SelectedItem as DataRowView;
            if (objDrv != null
                && objDrv.Row["type_id"].ToString().Trim() != "99"
                && objDrv.Row["type_id"].ToString().Trim() != "11"
                && objDrv.Row["type_id"].ToString().Trim() != "12")
            {
                TestPcSet(objDrv.Row["type_id"].ToString().Trim(), "DispTest");
                return;
            }
            if (this.combDisplayer.Text == "" || this.combDisplayer.Text == "NONE")
            {
                MsgBox.Show("请先选择客显名称型号再测试!");
                return;
            }
            if (this.combCustPort.Text == "" || this.combCustPort.Text == "NONE")
            {
                MsgBox.Show("请先选择客显端口再测试!");
                return;
            }

            // The WIN3000 (CD110) entry has no stored definition row, so it is tested directly
            // through CustDisplay's static port calls instead of the generic path below.
            if (this.combDisplayer.Text.Equals("中科英泰WIN3000(CD110)"))
            {
                try
                {
                    CustDisplay.CloseDComm();
                    GDevice.PosDisplay.IsOpen = false;
                    // The port combo's SelectedIndex is passed as a char to OpenDComm. The result
                    // is kept in the shared GDevice.PosDisplay.IsOpen, which is reset to false
                    // after the test.
                    GDevice.PosDisplay.IsOpen = CustDisplay.OpenDComm((char)this.combCustPort.SelectedIndex, '\0');
                    if (GDevice.PosDisplay.IsOpen)
                    {
                        MsgBox.Show("打开串口成功!");
                        CustDisplay.InitDisplay();
                        CustDisplay.ClearDisplay();
                        // Shows a sample price through the shared GDevice.PosDisplay, and then
                        // closes the port again.
                        GDevice.PosDisplay.DisplayStr("168.00", "单价");// 屏幕上显示如12345.67
                        CustDisplay.CloseDComm();
                        GDevice.PosDisplay.IsOpen = false;
                    }
                    else
                    {
                        MsgBox.Show("打开串口失败!");
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Show("客显异常，详细信息： \r\n" + ex.Message);
                }
                return;
            }

            SYSPosDisplayBll busObj = new SYSPosDisplayBll();
            // The display definition is looked up by its trimmed name; the first row returned is
            // used.
            DataTable resultDt = busObj.GetPosDisplayData(this.combDisplayer.Text.Trim());
            if (resultDt.Rows.Count <= 0)
            {
                MsgBox.Show("请先选择客显");
                return;
            }
            DataRow Row = resultDt.Rows[0];

            #region 赋值

            EVMETOR.Renbenor.Model.t_sys_pos_display display = new EVMETOR.Renbenor.Model.t_sys_pos_display();

            // These fields are read with Convert and ToString instead of SIString, so a DBNull in
            // a numeric column throws InvalidCastException. The copying runs outside the try
            // below, so such an error leaves this method.
            display.dev_name = Row["dev_name"].ToString().Trim();
            display.dev_std = Convert.ToInt16(Row["dev_std"]);
            display.port_type = Row["port_type"].ToString().Trim();
            display.baudrate = Convert.ToInt32(Row["baudrate"]);
            display.parity = SIString.TryChar(Row["parity"], 'n');
            display.databit = Convert.ToInt16(Row["databit"]);
            display.stopbit = Convert.ToInt16(Row["stopbit"]);
            display.flag_dtr = Convert.ToInt16(Row["flag_dtr"]);
            display.flag_rts = Convert.ToInt16(Row["flag_rts"]);
            display.disp_lines = Convert.ToInt16(Row["disp_lines"]);
            display.disp_lang = Row["disp_lang"].ToString().Trim();
            display.disp_length = Convert.ToInt16(Row["disp_length"]);

            display.init_cmd = Row["init_cmd"].ToString().Trim();
            display.disp_cmd_10 = Row["disp_cmd_10"].ToString().Trim();
            display.disp_cmd_11 = Row["disp_cmd_11"].ToString().Trim();
            display.disp_cmd_12 = Row["disp_cmd_12"].ToString().Trim();
            display.disp_cmd_20 = Row["disp_cmd_20"].ToString().Trim();
            display.disp_cmd_21 = Row["disp_cmd_21"].ToString().Trim();
            display.disp_cmd_22 = Row["disp_cmd_22"].ToString().Trim();

            display.disp_light = Convert.ToInt16(Row["disp_light"]);
            display.disp_black = Row["disp_black"].ToString().Trim();
            display.disp_price = Row["disp_price"].ToString().Trim();
            display.disp_total = Row["disp_total"].ToString().Trim();
            display.disp_paid = Row["disp_paid"].ToString().Trim();
            display.disp_chge = Row["disp_chge"].ToString().Trim();

            display.func_sound = Convert.ToInt16(Row["func_sound"]);
            display.sound_cmd1 = Row["sound_cmd1"].ToString().Trim();
            display.sound_cmd2 = Row["sound_cmd2"].ToString().Trim();
            display.sound_cmd3 = Row["sound_cmd3"].ToString().Trim();

            #endregion
            // A new CustDisplay instance is used for the test. It is closed before opening, after
            // showing the sample line, and again in finally, so the port is released whether the
            // display call succeeds or throws.
            CustDisplay custDisp = new CustDisplay();
            try
            {
                custDisp.Close();
                custDisp.Open(display, this.combCustPort.Text.Trim());

                // Sample values are sent in the F_8 state to show name, quantity, price and total
                // on the display.
                custDisp.Display(PosOpState.F_8, "商品名称", "10.00", "168.00", "1680.00");
                custDisp.Close();
            }
            catch (Exception ex)
            {
                MsgBox.Show("客显异常，详细信息： \r\n" + ex.Message);
            }
            finally
            {
                custDisp.Close();
            }
        }

        /// <summary>
        /// 加载客显列表
        /// </summary>
        void GetListDisplay()
        {
            // Rebuilds combDisplayer with "NONE" first, then every stored display name, then a
            // fixed WIN3000 (CD110) entry, which is always last. That makes the entry selectable
            // even though it has no stored row.
            var busObj = new SYSPosDisplayBll();
            DataTable resultDt = busObj.GetList();
            this.combDisplayer.Items.Clear();
            this.combDisplayer.Items.Add("NONE");
            foreach (DataRow Row in resultDt.Rows)
            {
                this.combDisplayer.Items.Add(SIString.TryStr(Row["dev_name"]));
            }
            this.combDisplayer.Items.Add("中科英泰WIN3000(CD110)");
        }
        #endregion

        #region 保存读卡器配置

        /// <summary>
        /// 根据INI文件初始化控件
        /// </summary>
        /// <returns></returns>
        private bool InitReader()
        {
            // ictype is cleared before anything is restored. sav_ictype can only be matched below
            // if ReSetRWType refills this list; otherwise its text is set to empty.
            this.ictype.Items.Clear();
            //读卡器类型
            string strValue = GetParmValue("reader", "vip_viptype", "NONE");
            // An unknown stored reader name falls back to "NONE" rather than keeping the previous
            // selection, unlike the cash drawer and display Init methods.
            if (this.combRWName.Items.Contains(strValue))
            {
                this.combRWName.Text = strValue;
            }
            else
            {
                this.combRWName.Text = "NONE";
            }
            // ReSetRWType runs after the reader name is set and before the port, baud rate and
            // card type are restored.
            ReSetRWType();
            //读卡器端口
            strValue = GetParmValue("reader", "vip_com", "NONE");
            if (this.combRWPort.Items.Contains(strValue))
            {
                this.combRWPort.Text = strValue;
            }
            else
            {
                this.combRWPort.Text = "NONE";
            }
            //波特率
            strValue = GetParmValue("reader", "vip_baud", "9600");
            // The baud rate falls back to 9600 when the stored value is not one of the combo's
            // items.
            if (this.combRWBaudRate.Items.Contains(strValue))
            {
                this.combRWBaudRate.Text = strValue;
            }
            else
            {
                this.combRWBaudRate.Text = "9600";
            }

            //会员卡的类型
            strValue = GetParmValue("reader", "sav_ictype", "M1");
            // The stored card type, defaulting to M1, is applied only if it is present in the list
            // at this point.
            if (this.ictype.Items.Contains(strValue))
            {
                this.ictype.Text = strValue;
            }
            else
            {
                this.ictype.Text = "";
            }
            return true;
        }

        /// <summary>
        /// 将窗体的值写入INI文件
        /// </summary>
        /// <returns></returns>
        private bool SaveReader()
        {
            //写入读卡器类型
            SaveValueForPos("reader", "vip_viptype", this.combRWName.Text);
            //写入端口
            SaveValueForPos("reader", "vip_com", this.combRWPort.Text);
            //写入波特率
            SaveValueForPos("reader", "vip_baud", this.combRWBaudRate.Text);
            // The card type is written as the combo's text, which can be empty if InitReader could
            // not match it.
            SaveValueForPos("reader", "sav_ictype", this.ictype.Text);
            return true;
        }

        #endregion

    }
}
