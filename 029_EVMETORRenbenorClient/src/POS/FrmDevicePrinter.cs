/*
 * Lets the user view, add, update and delete POS printer definitions through PrinterBll. With a
 * non-empty name the constructor loads that record for editing, locks the name box and hides New
 * and Delete. With an empty name it starts a blank entry with defaults. tbxName.ReadOnly is the
 * mode flag the handlers share: when false, Save adds a record; when true, Save updates one. New
 * clears the flag and a successful save sets it. Standard printers (dev_std 2) hide Save and
 * Delete, and without a server connection New, Delete and Save are all hidden.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// POS机设置打印机类
    /// </summary>
    public partial class FrmDevicePrinter : FrmPos
    {
        /// <summary>
        /// One PrinterBll instance serves every lookup, add, update and delete on this form.
        /// </summary>
        PrinterBll _printerBll = new PrinterBll();

        #region 重载:new FrmDevicePrinter(string printerName)

        public FrmDevicePrinter(string printerName)
        {
            InitializeComponent();

            // If GetPosPrinter returns null here, the name box stays empty and read-only and the
            // other fields keep their designer values, such as baud rate 9600.
            if (printerName != "")
            {
                btnNew.Visible = false;
                btnDel.Visible = false;
                tbxName.ReadOnly = true;

                t_sys_pos_printer pp = _printerBll.GetPosPrinter(printerName);
                if (pp != null)
                {
                    tbxName.Text = printerName;
                    // "COM" maps to index 0 and any other port type to LPT (index 1). printer_type
                    // 1 maps to thermal (index 0) and any other value to dot-matrix (index 1), the
                    // reverse of how btnOk_Click stores it.
                    combPorttype.SelectedIndex = (pp.port_type == "COM" ? 0 : 1);
                    tbxBaudrate.Text = pp.baudrate.ToString();
                    combParity.Text = pp.parity.ToString();
                    combDatabit.Text = pp.databit.ToString();
                    combStopbit.Text = pp.stopbit.ToString();
                    combPrintType.SelectedIndex = (pp.printer_type == 1 ? 0 : 1);
                    chkHZ.Checked = pp.printer_hz == "1";
                    tbxInit.Text = pp.printer_init;
                    tbxDouble.Text = pp.printer_big;
                    tbxCut.Text = pp.printer_cut;

                    // dev_std 2 marks a standard printer, which btnDel_Click also refuses to
                    // delete, so Save and Delete are hidden for it.
                    if (pp.dev_std == 2)
                    {
                        btnOk.Visible = false;
                        btnDel.Visible = false;
                    }
                    else
                    {
                        btnOk.Visible = true;
                        btnDel.Visible = true;
                    }
                }
            }
            else
            {
                // The defaults are COM, thermal, parity "n", 8 data bits (index 1), 1 stop bit and
                // a Chinese printer, the same values btnNew_Click sets.
                tbxName.Text = "";
                combPorttype.SelectedIndex = 0;
                combPrintType.SelectedIndex = 0;
                combParity.SelectedIndex = 0;
                combDatabit.SelectedIndex = 1;
                combStopbit.SelectedIndex = 0;
                chkHZ.Checked = true;
            }

            // This check runs last so that it overrides any visibility set above.
            if (!GConn.IsConnectServer)
            {
                btnNew.Visible = false;
                btnDel.Visible = false;
                btnOk.Visible = false;
            }
        }

        #endregion

        #region 按钮事件：btnCancel_Click(object sender, EventArgs e)
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 窗体事件(加载)：FrmDevicePrinter_Load(object sender, EventArgs e)

        private void FrmDevicePrinter_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region 按钮事件：保存 btnOk_Click(object sender, EventArgs e)
        /// <summary>
        /// Validation runs first, then the record is built from the controls, then it is either
        /// updated or added, depending on whether the name box is locked.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            t_sys_pos_printer pp = null;
            // 新加记录
            if (!tbxName.ReadOnly)
            {
                if (tbxName.Text.Trim() == "")
                {
                    MsgBox.Show("请输入打印机名称后再保存!");
                    tbxName.Focus();
                    return;
                }

                pp = _printerBll.GetPosPrinter(tbxName.Text.Trim());
                if (pp != null)
                {
                    MsgBox.Show("打印机<" + tbxName.Text.Trim() + ">已存在，不能重复增加!");
                    tbxName.SelectAll();
                    tbxName.Focus();
                    return;
                }

                if (combPorttype.SelectedIndex == 0 && tbxBaudrate.Text.Trim() == "")
                {
                    MsgBox.Show("串口打印机印必须指定端口波特率!");
                    tbxBaudrate.Focus();
                    return;
                }
            }

            // baudrate starts at 0 because parsing is skipped for an LPT port with an empty box.
            // For example, COM with "9600" gives 9600, and LPT with "" gives 0. Data bits and stop
            // bits are always parsed from the combo text.
            int baudrate = 0;
            short databit;
            short stopbit;
            // An LPT printer may leave the baud rate empty; it is then stored as 0.
            if (((combPorttype.SelectedIndex == 0 || tbxBaudrate.Text.Trim() != "") && !int.TryParse(tbxBaudrate.Text.Trim(), out baudrate)) || !short.TryParse(combDatabit.Text, out databit) || !short.TryParse(combStopbit.Text, out stopbit))
            {
                MsgBox.Show("端口参数无效，请检查后再保存!");
                tbxBaudrate.Focus();
                return;
            }
            pp = new t_sys_pos_printer();
            pp.dev_name = tbxName.Text.Trim();
            // Every saved record is marked dev_std 1, a user-defined printer, with the DTR and RTS
            // flags fixed at 0.
            pp.dev_std = 1;
            pp.port_type = (combPorttype.SelectedIndex == 0 ? "COM" : "LPT");
            pp.baudrate = baudrate;
            // Parity is stored as the first character of the selected item, for example 'n'.
            pp.parity = combParity.Text.ToCharArray()[0];
            pp.databit = databit;
            pp.stopbit = stopbit;
            pp.flag_dtr = 0;
            pp.flag_rts = 0;
            // Index 0 (thermal) is stored as 1 and index 1 (dot-matrix) as 2.
            pp.printer_type = (combPrintType.SelectedIndex + 1);
            pp.printer_hz = (chkHZ.Checked ? "1" : "0");
            pp.printer_init = tbxInit.Text.Trim();
            pp.printer_big = tbxDouble.Text.Trim();
            pp.printer_cut = tbxCut.Text.Trim();
            
            bool boRtn = false;
            try
            {
                // The locked name box means the record already exists, so it is updated instead of
                // added.
                if (tbxName.ReadOnly)
                {
                    boRtn = _printerBll.UpdatePosPrinter(pp);
                }
                else
                {
                    boRtn = _printerBll.AddPosPrinter(pp);
                }
            }
            catch (Exception err)
            {
                MsgBox.Show("保存失败,错误信息：\r\n" + err.Message);
                return;
            }

            if (boRtn)
            {
                // Locking the name after a successful add makes the next Save update this record
                // instead of tripping the duplicate-name check.
                tbxName.ReadOnly = true;
                MsgBox.Show("保存成功!");
            }
            else
            {
                MsgBox.Show("保存失败!");
            }
        }
        #endregion

        #region 按钮事件：btnNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Switches to add mode and resets the fields to the constructor's defaults. Button
        /// visibility is left unchanged.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            tbxName.ReadOnly = false;
            tbxName.Text = "";
            combPorttype.SelectedIndex = 0;
            combPrintType.SelectedIndex = 0;
            combParity.SelectedIndex = 0;
            combDatabit.SelectedIndex = 1;
            combStopbit.SelectedIndex = 0;
            chkHZ.Checked = true;
            tbxInit.Text = "";
            tbxDouble.Text = "";
            tbxCut.Text = "";
        }
        #endregion

        #region 串口参数事件：tbxBaudrate_KeyPress(object sender, KeyPressEventArgs e)
        private void tbxBaudrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters 0–31, such as backspace (8), pass through so editing keys still work. Any
            // other character that is not a digit is swallowed.
            if (e.KeyChar > 31 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 按钮事件：btnDel_Click(object sender, EventArgs e)
        /// <summary>
        /// The record to delete is found by the name currently in the box and re-read from the
        /// server, so a standard printer is refused here even if the button is visible. A
        /// successful delete closes the form.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string pName = tbxName.Text.Trim();
           
            if (GConn.IsConnectServer)
            {
                t_sys_pos_printer pPrinter = _printerBll.GetPosPrinter(pName);
                if (pPrinter == null)
                {
                    MsgBox.Show("所选删除项不存在表中!");
                    return;
                }

                if (pPrinter.dev_std == 2)
                {
                    MsgBox.Show("标准打印机不可以删除!");
                    return;
                }

                if (_printerBll.DelPosPrinter(pPrinter))
                {
                    MsgBox.Show("删除用户自定义打印机成功！");
                    Close();
                }
                else
                {
                    MsgBox.Show("删除用户自定义打印机失败，网络不通或该打印机不存在!");
                }
            }
            else
            {
                MsgBox.Show("当前不是联网状态，不能进行删除操作!");
            }
        }
        #endregion
    }
}
