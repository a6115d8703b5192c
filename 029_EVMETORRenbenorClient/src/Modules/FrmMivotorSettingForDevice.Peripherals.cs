/*
 * Loads, saves and tests the settings on the printer, cash drawer, customer display and card
 * reader tabs, and handles row reordering in two grids and an RGB color preview. Each Init method
 * reads "device" or "reader" keys through GetParmValue and applies a stored value only when the
 * target combo already lists it, so GetListPrinter and GetListDisplay refill their combos before
 * that lookup. Each Save method writes the control text back through SaveValueForPos under the
 * same section and key, so the key names in Init and Save must match. When IsCheckedtld is set,
 * the printer, cash drawer and display Init methods disable every control on their tab except the
 * test button. The printer and display tests build a device record from the first row of a BLL
 * query, then open, write to and close the device, and show any exception in a message box.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using CashBox = EVMETOR.Hardware.CashBox.CashBox;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using static EVMETOR.Renbenor.Client.Common.GDevice;
using FrmDevicePrinter = EVMETOR.Renbenor.Client.POS.FrmDevicePrinter;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
	public partial class FrmMivotorSettingForDevice : FrmSetting
	{
		/// <summary>
		/// Fills the Windows printer combo from the installed printers and reloads the port printer
		/// list, then applies each stored setting. Returns true, or rethrows any exception from the
		/// steps below.
		/// </summary>
		public bool InitPinter()
		{
			try
			{
				combWinPriner.Items.Clear();
				foreach (string text in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
				{
					combWinPriner.Items.Add(text);
				}
				// Must run before the Contains check because it clears and refills combPrintName
				// with "NONE" at index 0, so the fallback below selects "NONE".
				GetListPrinter();
				_strValue = GetParmValue("device", "PrinterName", "NONE");
				if (combPrintName.Items.Contains(_strValue))
				{
					combPrintName.Text = _strValue;
				}
				else
				{
					combPrintName.SelectedIndex = 0;
				}
				// An unknown or missing port falls back to the combo's first item.
				_strValue = GetParmValue("device", "PrinterPort", "NONE");
				if (combPrintPort.Items.Contains(_strValue))
				{
					combPrintPort.Text = _strValue;
				}
				else
				{
					combPrintPort.SelectedIndex = 0;
				}
				// Flags are stored as "1" or "0", and any other text counts as unchecked. With the
				// "1" default, a missing HZPrinter key gives a checked box.
				chkHZ.Checked = GetParmValue("device", "HZPrinter", "1") == "1";
				chkWinPrinerCashBox.Checked = GetParmValue("device", "win_print_cashbox", "0") == "1";
				chkWinPriner.Checked = GetParmValue("device", "select_win_print", "0") == "1";
				// CheckedChanged fires only when the value actually changes, so the enabled state
				// is set here directly. It matters when the stored flag equals the box's current
				// state.
				if (chkWinPriner.Checked)
				{
					numFontSize.Enabled = true;
					cbxFontName.Enabled = true;
					combWinPriner.Enabled = true;
					chkWinPrinerCashBox.Enabled = true;
				}
				else
				{
					numFontSize.Enabled = false;
					cbxFontName.Enabled = false;
					combWinPriner.Enabled = false;
					chkWinPrinerCashBox.Enabled = false;
				}
				// TryParse leaves result at 0 on bad text, so both "abc" and "-2" end up as 9. A
				// value outside the NumericUpDown's Minimum–Maximum range makes the assignment
				// throw, and the catch rethrows it.
				_strValue = GetParmValue("device", "print_fontsize", "9");
				decimal result = default(decimal);
				decimal.TryParse(_strValue, out result);
				if (result <= 0m)
				{
					result = 9m;
				}
				numFontSize.Value = result;
				// A stored font or Windows printer that is not listed leaves the combo text
				// unchanged.
				_strValue = GetParmValue("device", "print_fontname", "宋体");
				if (cbxFontName.Items.Contains(_strValue))
				{
					cbxFontName.Text = _strValue;
				}
				_strValue = GetParmValue("device", "win_printer", "");
				if (combWinPriner.Items.Contains(_strValue))
				{
					combWinPriner.Text = _strValue;
				}
				// Records the name and mode as loaded from settings into form fields, before the
				// IsCheckedtld branch below changes either of them.
				strPrintName_renbenor = combPrintName.Text;
				bIsWindosprint_renbenor = chkWinPriner.Checked;
				// With IsCheckedtld, Windows printing is switched off and the name is forced to
				// the literal device name. Everything on the tab except the test button is then
				// locked. Without it, that literal name is reset to "NONE" so it does not persist
				// once the flag is off.
				if (IsCheckedtld)
				{
					chkWinPriner.Checked = false;
					combPrintName.Text = "托利多ISMART";
					foreach (Control control in tpPrinter.Controls)
					{
						if (control.Name != "btnPrintTest")
						{
							control.Enabled = false;
						}
					}
				}
				else
				{
					if (combPrintName.Text == "托利多ISMART")
					{
						combPrintName.Text = "NONE";
					}
					foreach (Control control in tpPrinter.Controls)
					{
						if (control.Name != "btnPrintTest")
						{
							control.Enabled = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// An empty name or port is replaced by the combo's first item before saving. The three COM
		/// checks only warn: saving continues either way. Ports are trimmed and upper-cased before
		/// comparing, so "com3 " and "COM3" clash. Two "NONE" values never clash because both sides
		/// must start with "COM".
		/// </summary>
		public bool SavePinter()
		{
			if (combPrintName.Text == "")
			{
				combPrintName.SelectedIndex = 0;
			}
			SaveValueForPos("device", "PrinterName", combPrintName.Text);
			if (combPrintPort.Text.Trim().ToUpper().StartsWith("COM") && combRWPort.Text.Trim().ToUpper().StartsWith("COM") && combPrintPort.Text.Trim().ToUpper() == combRWPort.Text.Trim().ToUpper())
			{
				MsgBox.Show("本次设置的打印机端口[" + combPrintPort.Text.Trim().ToUpper() + "]和读卡器端口[" + combRWPort.Text.Trim().ToUpper() + "]一致，可能导致打印机和读卡器使用错误！");
			}
			if (combCustPort.Text.Trim().ToUpper().StartsWith("COM") && combRWPort.Text.Trim().ToUpper().StartsWith("COM") && combCustPort.Text.Trim().ToUpper() == combRWPort.Text.Trim().ToUpper())
			{
				MsgBox.Show("本次设置的客显端口[" + combCustPort.Text.Trim().ToUpper() + "]和读卡器端口[" + combRWPort.Text.Trim().ToUpper() + "]一致，可能导致客显和读卡器使用错误！");
			}
			if (combPrintPort.Text.Trim().ToUpper().StartsWith("COM") && combCustPort.Text.Trim().ToUpper().StartsWith("COM") && combPrintPort.Text.Trim().ToUpper() == combCustPort.Text.Trim().ToUpper())
			{
				MsgBox.Show("本次设置的打印机端口[" + combPrintPort.Text.Trim().ToUpper() + "]和客显端口[" + combCustPort.Text.Trim().ToUpper() + "]一致，可能导致打印机和客显使用错误！");
			}
			if (combPrintPort.Text == "")
			{
				combPrintPort.SelectedIndex = 0;
			}
			SaveValueForPos("device", "PrinterPort", combPrintPort.Text);
			SaveValueForPos("device", "HZPrinter", chkHZ.Checked ? "1" : "0");
			// Written as "1" or "0" to match the == "1" reads in InitPinter.
			if (chkWinPriner.Checked)
			{
				SaveValueForPos("device", "select_win_print", "1");
			}
			else
			{
				SaveValueForPos("device", "select_win_print", "0");
			}
			SaveValueForPos("device", "print_fontsize", numFontSize.Value.ToString());
			SaveValueForPos("device", "print_fontname", cbxFontName.Text.ToString());
			SaveValueForPos("device", "win_printer", combWinPriner.Text);
			SaveValueForPos("device", "win_print_cashbox", chkWinPrinerCashBox.Checked ? "1" : "0");
			return true;
		}

		/// <summary>
		/// Requires a server connection. After the dialog closes, the list is rebuilt and the
		/// previous selection is restored if it still exists. Otherwise "NONE" at index 0 is
		/// selected.
		/// </summary>
		private void btnPrinterAdd_Click(object sender, EventArgs e)
		{
			if (!_isConnServer)
			{
				MsgBox.Show("必须为联网状态下才可以新增！");
				return;
			}
			new FrmDevicePrinter("").ShowDialog(this);
			string text = combPrintName.Text;
			GetListPrinter();
			if (combPrintName.Items.Contains(text))
			{
				combPrintName.Text = text;
			}
			else
			{
				combPrintName.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rejects an empty or "NONE" selection and passes the trimmed name to the edit dialog. It
		/// then refreshes the list the same way the add handler does.
		/// </summary>
		private void btnPrinterEdit_Click(object sender, EventArgs e)
		{
			if (!_isConnServer)
			{
				MsgBox.Show("必须为联网状态下才可以编辑！");
			}
			else if (combPrintName.Text == "" || combPrintName.Text == "NONE")
			{
				MsgBox.Show("请选择打印机后，再做修改!");
			}
			else
			{
				new FrmDevicePrinter(combPrintName.Text.Trim()).ShowDialog(this);
				string text = combPrintName.Text;
				GetListPrinter();
				if (combPrintName.Items.Contains(text))
				{
					combPrintName.Text = text;
				}
				else
				{
					combPrintName.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// One hard-coded model name, compared in upper case, is tested by name alone: it passes a
		/// null record and an empty port, prints a PrintString list ending in four newlines, and
		/// returns. Every other name needs a port and a matching database row.
		/// </summary>
		private void btnPrintTest_Click(object sender, EventArgs e)
		{
			if (combPrintName.Text.Trim() == "" || combPrintName.Text == "NONE")
			{
				MsgBox.Show("请先选择打印机名称型号再测试!");
				return;
			}
			if (combPrintName.Text.ToUpper().Equals("NEC-PWPX441B01"))
			{
				try
				{
					List<PrintString> list = new List<PrintString>();
					list.Add(new PrintString("打印测试:"));
					list.Add(new PrintString("ABCDEFG1234567890"));
					list.Add(new PrintString("*===================*"));
					list.Add(new PrintString("\n\n\n\n"));
					PosPrinter.OpenPrinter(combPrintName.Text, null, "");
					PosPrinter.PrintOut(list);
					PosPrinter.ClosePrinter();
				}
				catch(Exception ex)
				{
					// Closes the printer on failure as well. The success path closes it right
					// after PrintOut.
					PosPrinter.ClosePrinter();
					MsgBox.Show("打印机异常，详细信息： \r\n" + ex.Message);
				}
				return;
			}
			if (combPrintPort.Text.Trim() == "" || combPrintPort.Text == "NONE")
			{
				MsgBox.Show("请先选择打印端口再测试");
				return;
			}
			SYSPosPrinterBll sYSPosPrinterBll = new SYSPosPrinterBll();
			// Only Rows[0] is used, so any further rows with the same name are ignored.
			DataTable posPrinterData = sYSPosPrinterBll.GetPosPrinterData(combPrintName.Text);
			if (posPrinterData.Rows.Count <= 0)
			{
				MsgBox.Show("请先选择端口打印机");
				return;
			}
			DataRow dataRow = posPrinterData.Rows[0];
			t_sys_pos_printer t_sys_pos_printer = new t_sys_pos_printer();
			// Fields are converted through SIString helpers. Parity is read with an 'n' default.
			t_sys_pos_printer.dev_name = SIString.TryStr(dataRow["dev_name"]).Trim();
			t_sys_pos_printer.dev_std = SIString.TryShort(dataRow["dev_std"]);
			t_sys_pos_printer.port_type = SIString.TryStr(dataRow["port_type"]).Trim();
			t_sys_pos_printer.baudrate = SIString.TryInt(dataRow["baudrate"]);
			t_sys_pos_printer.printer_hz = SIString.TryStr(dataRow["printer_hz"]).Trim();
			t_sys_pos_printer.parity = SIString.TryChar(dataRow["parity"], 'n');
			t_sys_pos_printer.databit = SIString.TryShort(dataRow["databit"]);
			t_sys_pos_printer.stopbit = SIString.TryShort(dataRow["stopbit"]);
			t_sys_pos_printer.flag_dtr = SIString.TryShort(dataRow["flag_dtr"]);
			t_sys_pos_printer.flag_rts = SIString.TryShort(dataRow["flag_rts"]);
			t_sys_pos_printer.printer_type = SIString.TryShort(dataRow["printer_type"]);
			t_sys_pos_printer.printer_delay = SIString.TryInt(dataRow["printer_delay"]);
			t_sys_pos_printer.printer_init = SIString.TryStr(dataRow["printer_init"]).Trim();
			t_sys_pos_printer.printer_big = SIString.TryStr(dataRow["printer_big"]).Trim();
			t_sys_pos_printer.printer_cut = SIString.TryStr(dataRow["printer_cut"]).Trim();
			// The current IsWindowPrinter value is saved here and restored after the test, so
			// a port test does not leave the shared printer set to port mode, also when a call
			// below throws.
			bool isWindowPrinter = PosPrinter.IsWindowPrinter;
			try
			{
				// Closes whatever PosPrinter currently has open so that the port open below starts
				// from a closed state.
				PosPrinter.ClosePrinter();
				// Port mode is set before OpenPrinter so the open happens with it in effect.
				PosPrinter.IsWindowPrinter = false;
				PosPrinter.OpenPrinter(combPrintName.Text, t_sys_pos_printer, combPrintPort.Text);
				PosPrinter.PrintOut("打印测试:\r\n");
				PosPrinter.PrintOut("ABCDEFG1234567890\r\n");
				PosPrinter.PrintOut("*===================*\r\n");
				PosPrinter.PrintCut();
			}
			catch(Exception ex2)
			{
				MsgBox.Show("打印机异常，详细信息： \r\n" + ex2.Message);
			}
			finally
			{
				PosPrinter.ClosePrinter();
				PosPrinter.IsWindowPrinter = isWindowPrinter;
			}
		}

		/// <summary>
		/// Rebuilds combPrintName with "NONE" first, so index 0 is always "NONE". Rows whose
		/// trimmed, upper-cased name equals the literal device name are skipped unless
		/// enableTLDiSmart is set. For example, " 托利多iSmart " upper-cases to the literal and is
		/// left out. Added names keep their untrimmed text.
		/// </summary>
		private void GetListPrinter()
		{
			SYSPosPrinterBll sYSPosPrinterBll = new SYSPosPrinterBll();
			DataTable list = sYSPosPrinterBll.GetList();
			combPrintName.Items.Clear();
			combPrintName.Items.Add("NONE");
			foreach (DataRow row in list.Rows)
			{
				if (!(SIString.TryStr(row["dev_name"]).Trim().ToUpper() == "托利多ISMART") || enableTLDiSmart)
				{
					combPrintName.Items.Add(SIString.TryStr(row["dev_name"]));
				}
			}
		}

		/// <summary>
		/// Keeps the four Windows-print controls enabled only while the box is checked, matching
		/// the block in InitPinter.
		/// </summary>
		private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
		{
			combWinPriner.Enabled = chkWinPriner.Checked;
			chkWinPrinerCashBox.Enabled = chkWinPriner.Checked;
			numFontSize.Enabled = chkWinPriner.Checked;
			cbxFontName.Enabled = chkWinPriner.Checked;
		}

		/// <summary>
		/// Reads the drawer port first. An empty stored command then calls btnDefautCMD_Click,
		/// which also resets the port to "NONE", overriding the port just read.
		/// </summary>
		public bool InitCashBox()
		{
			_strValue = GetParmValue("device", "drawer", "NONE");
			if (combDrawerPort.Items.Contains(_strValue))
			{
				combDrawerPort.Text = _strValue;
			}
			_strValue = GetParmValue("device", "drawer_ord", "");
			txtDrawerCommand.Text = _strValue;
			if (txtDrawerCommand.Text == string.Empty)
			{
				btnDefautCMD_Click(null, null);
			}
			_strValue = GetParmValue("device", "drawer_ord_file", "");
			txtDrawerFile.Text = _strValue;
			// Called directly so its selection logic runs even when setting Text above did not
			// change the index.
			combDrawerPort_SelectedIndexChanged(null, null);
			strDrawerPort_renbenor = combDrawerPort.Text;
			if (IsCheckedtld)
			{
				foreach (Control control in tpCashBox.Controls)
				{
					if (control.Name != "btnTest")
					{
						control.Enabled = false;
					}
				}
			}
			else
			{
				foreach (Control control in tpCashBox.Controls)
				{
					if (control.Name != "btnTest")
					{
						control.Enabled = true;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Saves the raw, untrimmed text. The test handler trims the command and port before use.
		/// </summary>
		public bool SavaCashBox()
		{
			SaveValueForPos("device", "drawer", combDrawerPort.Text);
			SaveValueForPos("device", "drawer_ord", txtDrawerCommand.Text);
			SaveValueForPos("device", "drawer_ord_file", txtDrawerFile.Text);
			return true;
		}

		/// <summary>
		/// When the default scale type equals the literal device name (both sides upper-cased), the
		/// drawer opens through that device's call with no port check. Otherwise a port is
		/// required.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(GParam.DefaultScalesTypeName) && GParam.DefaultScalesTypeName.ToUpper() == "托利多iSmart".ToUpper())
			{
				TLDISMART.OpenCashDrawerEx_stdcall();
			}
			else if (combDrawerPort.Text == "" || combDrawerPort.Text == "NONE")
			{
				MsgBox.Show("请先选择钱箱端口再测试!");
			}
			else
			{
				CashBox cashBox = new CashBox();
				try
				{
					// OpenCashBox runs only when Open reports success. The command and port are
					// trimmed, and the third argument is null.
					if (cashBox.Open(txtDrawerCommand.Text.Trim(), combDrawerPort.Text.Trim(), null))
					{
						cashBox.OpenCashBox();
					}
				}
				finally
				{
					// Dispose runs whether or not Open succeeded, also when Open or OpenCashBox
					// throws.
					cashBox.Dispose();
				}
			}
		}

		/// <summary>
		/// Restores the default drawer command and sets the port to "NONE". InitCashBox also calls
		/// this when no command is stored.
		/// </summary>
		private void btnDefautCMD_Click(object sender, EventArgs e)
		{
			txtDrawerCommand.Text = "27,112,0,128,128";
			combDrawerPort.Text = "NONE";
		}

		/// <summary>
		/// Refills the display list before the lookups. Unlike the printer tab, an unknown stored
		/// port or name has no fallback, so the combo keeps its current text.
		/// </summary>
		public bool InitDisplayer()
		{
			GetListDisplay();
			_strValue = GetParmValue("device", "custdisp_port", "NONE");
			if (combCustPort.Items.Contains(_strValue))
			{
				combCustPort.Text = _strValue;
			}
			_strValue = GetParmValue("device", "custdisp_name", "NONE");
			if (combDisplayer.Items.Contains(_strValue))
			{
				combDisplayer.Text = _strValue;
			}
			strCustPort_renbenor = combCustPort.Text;
			if (IsCheckedtld)
			{
				foreach (Control control in tpDisplayer.Controls)
				{
					if (control.Name != "btnDispTest")
					{
						control.Enabled = false;
					}
				}
			}
			else
			{
				foreach (Control control in tpDisplayer.Controls)
				{
					if (control.Name != "btnDispTest")
					{
						control.Enabled = true;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the display port and name under the keys InitDisplayer reads.
		/// </summary>
		public bool SavaDisplayer()
		{
			SaveValueForPos("device", "custdisp_port", combCustPort.Text);
			SaveValueForPos("device", "custdisp_name", combDisplayer.Text);
			return true;
		}

		/// <summary>
		/// Unlike the printer add handler, this one has no connection check. After the dialog
		/// closes, it restores the previous selection or picks "NONE".
		/// </summary>
		private void btnDisplayerAdd_Click(object sender, EventArgs e)
		{
			new FrmDeviceDisplayer("").ShowDialog(this);
			string text = combDisplayer.Text;
			GetListDisplay();
			if (combDisplayer.Items.Contains(text))
			{
				combDisplayer.Text = text;
			}
			else
			{
				combDisplayer.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rejects an empty or "NONE" selection, then refreshes the list and selection after the
		/// edit dialog.
		/// </summary>
		private void btnDisplayerEdit_Click(object sender, EventArgs e)
		{
			if (combDisplayer.Text == "" || combDisplayer.Text == "NONE")
			{
				MsgBox.Show("请选择客显后，再做“修改”!");
			}
			else
			{
				new FrmDeviceDisplayer(combDisplayer.Text.Trim()).ShowDialog(this);
				string text = combDisplayer.Text;
				GetListDisplay();
				if (combDisplayer.Items.Contains(text))
				{
					combDisplayer.Text = text;
				}
				else
				{
					combDisplayer.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Needs both a display name and a port, and uses only the first matching row. The Convert
		/// calls sit outside the try, so a DBNull or non-numeric cell throws out of this handler
		/// instead of showing the message box.
		/// </summary>
		private void btnDispTest_Click(object sender, EventArgs e)
		{
			if (combDisplayer.Text == "" || combDisplayer.Text == "NONE")
			{
				MsgBox.Show("请先选择客显名称型号再测试!");
				return;
			}
			if (combCustPort.Text == "" || combCustPort.Text == "NONE")
			{
				MsgBox.Show("请先选择客显端口再测试!");
				return;
			}
			SYSPosDisplayBll sYSPosDisplayBll = new SYSPosDisplayBll();
			DataTable posDisplayData = sYSPosDisplayBll.GetPosDisplayData(combDisplayer.Text.Trim());
			if (posDisplayData.Rows.Count <= 0)
			{
				MsgBox.Show("请先选择客显");
				return;
			}
			DataRow dataRow = posDisplayData.Rows[0];
			t_sys_pos_display t_sys_pos_display = new t_sys_pos_display();
			t_sys_pos_display.dev_name = dataRow["dev_name"].ToString().Trim();
			t_sys_pos_display.dev_std = Convert.ToInt16(dataRow["dev_std"]);
			t_sys_pos_display.port_type = dataRow["port_type"].ToString().Trim();
			t_sys_pos_display.baudrate = Convert.ToInt32(dataRow["baudrate"]);
			t_sys_pos_display.parity = SIString.TryChar(dataRow["parity"], 'n');
			t_sys_pos_display.databit = Convert.ToInt16(dataRow["databit"]);
			t_sys_pos_display.stopbit = Convert.ToInt16(dataRow["stopbit"]);
			t_sys_pos_display.flag_dtr = Convert.ToInt16(dataRow["flag_dtr"]);
			t_sys_pos_display.flag_rts = Convert.ToInt16(dataRow["flag_rts"]);
			t_sys_pos_display.disp_lines = Convert.ToInt16(dataRow["disp_lines"]);
			t_sys_pos_display.disp_lang = dataRow["disp_lang"].ToString().Trim();
			t_sys_pos_display.disp_length = Convert.ToInt16(dataRow["disp_length"]);
			t_sys_pos_display.init_cmd = dataRow["init_cmd"].ToString().Trim();
			t_sys_pos_display.disp_cmd_10 = dataRow["disp_cmd_10"].ToString().Trim();
			t_sys_pos_display.disp_cmd_11 = dataRow["disp_cmd_11"].ToString().Trim();
			t_sys_pos_display.disp_cmd_12 = dataRow["disp_cmd_12"].ToString().Trim();
			t_sys_pos_display.disp_cmd_20 = dataRow["disp_cmd_20"].ToString().Trim();
			t_sys_pos_display.disp_cmd_21 = dataRow["disp_cmd_21"].ToString().Trim();
			t_sys_pos_display.disp_cmd_22 = dataRow["disp_cmd_22"].ToString().Trim();
			t_sys_pos_display.disp_light = Convert.ToInt16(dataRow["disp_light"]);
			t_sys_pos_display.disp_black = dataRow["disp_black"].ToString().Trim();
			t_sys_pos_display.disp_price = dataRow["disp_price"].ToString().Trim();
			t_sys_pos_display.disp_total = dataRow["disp_total"].ToString().Trim();
			t_sys_pos_display.disp_paid = dataRow["disp_paid"].ToString().Trim();
			t_sys_pos_display.disp_chge = dataRow["disp_chge"].ToString().Trim();
			t_sys_pos_display.func_sound = Convert.ToInt16(dataRow["func_sound"]);
			t_sys_pos_display.sound_cmd1 = dataRow["sound_cmd1"].ToString().Trim();
			t_sys_pos_display.sound_cmd2 = dataRow["sound_cmd2"].ToString().Trim();
			t_sys_pos_display.sound_cmd3 = dataRow["sound_cmd3"].ToString().Trim();
			CustDisplay custDisplay = new CustDisplay();
			try
			{
				// Closes before Open for a fresh connection, then shows the idle state with fixed
				// sample values. The finally block closes again after failures.
				custDisplay.Close();
				custDisplay.Open(t_sys_pos_display, combCustPort.Text.Trim());
				custDisplay.Display(PosOpState.Idle, "商品名称", "10.00", "168.00", "1680.00");
				custDisplay.Close();
			}
			catch(Exception ex)
			{
				MsgBox.Show("客显异常，详细信息： \r\n" + ex.Message);
			}
			finally
			{
				custDisplay.Close();
			}
		}

		/// <summary>
		/// Rebuilds combDisplayer with "NONE" at index 0 followed by every row's name, with no
		/// filtering.
		/// </summary>
		private void GetListDisplay()
		{
			SYSPosDisplayBll sYSPosDisplayBll = new SYSPosDisplayBll();
			DataTable list = sYSPosDisplayBll.GetList();
			combDisplayer.Items.Clear();
			combDisplayer.Items.Add("NONE");
			foreach (DataRow row in list.Rows)
			{
				combDisplayer.Items.Add(SIString.TryStr(row["dev_name"]));
			}
		}

		/// <summary>
		/// Clears the IC type list, then sets the reader name, defaulting to "NONE". ReSetRWType
		/// runs after the name is set and before the IC type lookup. An unknown baud rate falls
		/// back to "9600", and an IC type that is not listed leaves the text empty.
		/// </summary>
		private bool InitReader()
		{
			ictype.Items.Clear();
			string text = GetParmValue("reader", "vip_viptype", "NONE");
			if (combRWName.Items.Contains(text))
			{
				combRWName.Text = text;
			}
			else
			{
				combRWName.Text = "NONE";
			}
			ReSetRWType();
			text = GetParmValue("reader", "vip_com", "NONE");
			if (combRWPort.Items.Contains(text))
			{
				combRWPort.Text = text;
			}
			else
			{
				combRWPort.Text = "NONE";
			}
			text = GetParmValue("reader", "vip_baud", "9600");
			if (combRWBaudRate.Items.Contains(text))
			{
				combRWBaudRate.Text = text;
			}
			else
			{
				combRWBaudRate.Text = "9600";
			}
			text = GetParmValue("reader", "sav_ictype", "M1");
			if (ictype.Items.Contains(text))
			{
				ictype.Text = text;
			}
			else
			{
				ictype.Text = "";
			}
			return true;
		}

		/// <summary>
		/// Saves the four reader values as shown, under the keys InitReader reads.
		/// </summary>
		private bool SaveReader()
		{
			SaveValueForPos("reader", "vip_viptype", combRWName.Text);
			SaveValueForPos("reader", "vip_com", combRWPort.Text);
			SaveValueForPos("reader", "vip_baud", combRWBaudRate.Text);
			SaveValueForPos("reader", "sav_ictype", ictype.Text);
			return true;
		}

		/// <summary>
		/// Moves the current row's filename one row down by swapping only the filename cells;
		/// flow_id stays with its row. It requires a current row that is not last, a non-empty
		/// flow_id on the next row and a non-empty filename on the current row. The selection then
		/// follows the file, so with rows A,B and A current, one click gives B,A with row 1
		/// current.
		/// </summary>
		private void buttonEx3_Click(object sender, EventArgs e)
		{
			if (dgv1.CurrentRow != null && dgv1.Rows.IndexOf(dgv1.CurrentRow) != dgv1.RowCount - 1 && (!(SIString.TryStr(dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["flow_id"].Value) == "")) && (!(SIString.TryStr(dgv1.CurrentRow.Cells["filename"].Value) == "")))
			{
				string value = dgv1.CurrentRow.Cells["filename"].Value.ToString();
				dgv1.CurrentRow.Cells["filename"].Value = dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["filename"].Value;
				dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["filename"].Value = value;
				dgv1.CurrentCell = dgv1[0, dgv1.CurrentRow.Index + 1];
			}
		}

		/// <summary>
		/// Appends a new row to the grid's DataTable, selects its first cell and starts editing
		/// with the text selected. Column 0 shrinks by 15 when the count becomes exactly 3.
		/// buttonEx7 widens it by 15 when the count drops to 2, so the two adjustments cancel.
		/// </summary>
		private void buttonEx8_Click(object sender, EventArgs e)
		{
			DataRow dataRow = dgv2.DtSource.NewRow();
			dgv2.DtSource.Rows.Add(dataRow);
			dgv2.Refresh();
			dgv2.CurrentCell = dgv2[0, dgv2.RowCount - 1];
			if (dgv2.Rows.Count == 3)
			{
				dgv2.Columns[0].Width -= 15;
			}
			dgv2.BeginEdit(selectAll: true);
		}

		/// <summary>
		/// Removes the current row, if any, and restores column 0's width when two rows remain.
		/// </summary>
		private void buttonEx7_Click(object sender, EventArgs e)
		{
			if (dgv2.CurrentRow != null)
			{
				dgv2.Rows.Remove(dgv2.CurrentRow);
				if (dgv2.Rows.Count == 2)
				{
					dgv2.Columns[0].Width += 15;
				}
			}
		}

		/// <summary>
		/// Moves the current row's filepath up by swapping it with the previous row. It requires a
		/// row index above 0, and both flow_no and filepath must be non-empty on the current row.
		/// The selection then follows the file upward.
		/// </summary>
		private void buttonEx5_Click(object sender, EventArgs e)
		{
			if (dgv2.CurrentRow != null && dgv2.Rows.IndexOf(dgv2.CurrentRow) > 0 && (!(SIString.TryStr(dgv2.CurrentRow.Cells["flow_no"].Value) == "")) && (!(SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value) == "")))
			{
				string text = SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value);
				dgv2.CurrentRow.Cells["filepath"].Value = dgv2.Rows[dgv2.CurrentRow.Index - 1].Cells["filepath"].Value;
				dgv2.Rows[dgv2.CurrentRow.Index - 1].Cells["filepath"].Value = text;
				dgv2.CurrentCell = dgv2[0, dgv2.CurrentRow.Index - 1];
			}
		}

		/// <summary>
		/// Moves filepath down, mirroring buttonEx5. It requires a current row that is not last, a
		/// non-empty flow_no on the next row and a non-empty filepath on the current row.
		/// </summary>
		private void buttonEx6_Click(object sender, EventArgs e)
		{
			if (dgv2.CurrentRow != null && dgv2.Rows.IndexOf(dgv2.CurrentRow) != dgv2.RowCount - 1 && (!(SIString.TryStr(dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["flow_no"].Value) == "")) && (!(SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value) == "")))
			{
				string text = dgv2.CurrentRow.Cells["filepath"].Value.ToString();
				dgv2.CurrentRow.Cells["filepath"].Value = dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["filepath"].Value;
				dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["filepath"].Value = text;
				dgv2.CurrentCell = dgv2[0, dgv2.CurrentRow.Index + 1];
			}
		}

		/// <summary>
		/// All three color boxes rebuild the preview when they lose focus.
		/// </summary>
		private void tbRed_Leave(object sender, EventArgs e)
		{
			ResetColor();
		}

		private void tbGreen_Leave(object sender, EventArgs e)
		{
			ResetColor();
		}

		private void tbBlue_Leave(object sender, EventArgs e)
		{
			ResetColor();
		}

		/// <summary>
		/// Parses each channel with TryShort. Any value outside 0–255 becomes 255 and is written
		/// back to its box, so "300" and "-1" both show as 255. Color.FromArgb with three arguments
		/// gives an opaque color.
		/// </summary>
		private void ResetColor()
		{
			short red = SIString.TryShort(tbRed.Text.Trim());
			short green = SIString.TryShort(tbGreen.Text.Trim());
			short blue = SIString.TryShort(tbBlue.Text.Trim());
			if (red < 0 || red > 255)
			{
				red = 255;
				tbRed.Text = red.ToString();
			}
			if (green < 0 || green > 255)
			{
				green = 255;
				tbGreen.Text = green.ToString();
			}
			if (blue < 0 || blue > 255)
			{
				blue = 255;
				tbBlue.Text = blue.ToString();
			}
			lbColor.BackColor = Color.FromArgb(red, green, blue);
		}
	}
}
