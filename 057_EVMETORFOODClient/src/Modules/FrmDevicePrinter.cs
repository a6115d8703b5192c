/*
 * A popup form for editing one POS printer record, which it loads and saves through
 * SYSPosPrinterBll. The constructor either fills the fields from the record named by printerName
 * and locks the name, or sets defaults for a new entry, and btnNew_Click resets the form the same
 * way. btnOK_Click checks the input, builds a fresh t_sys_pos_printer from the controls, and then
 * updates or inserts it. btnDel_Click removes a record unless it is a standard one. Two pieces of
 * control state steer later behaviour: tbxName.ReadOnly marks an existing record rather than a new
 * one, and btnDel.Visible decides the dev_std and branch_no written on save.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using SIString = EVMETOR.Renbenor.Util.SIString;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
	public class FrmDevicePrinter : FrmPopup
	{
		private SYSPosPrinterBll _printerBll = new SYSPosPrinterBll();
        /// <summary>
        /// This starts as true and no shown code changes it; when it is false the constructor hides
        /// all three buttons and delete refuses to run.
        /// </summary>
        private bool isConnServr=true;
		protected LabelEx lblTitle;

		protected LabelEx lblNote;

		private TextBox tbxCut;

		private TextBox tbxDouble;

		private ComboBox combPrintType;

		private Label label1;

		private CheckBox chkHZ;

		private ComboBox combStopbit;

		private Label label2;

		private ComboBox combDatabit;

		private Label label3;

		private ComboBox combParity;

		private Label label4;

		private ComboBox combPorttype;

		private Label label5;

		private TextBox tbxBaudrate;

		private Label label6;

		private TextBox tbxInit;

		private Label label7;

		private TextBox tbxName;

		private Label label10;

		private Label label8;

		private Label label9;

		private ButtonEx btnDel;

		private ButtonEx btnNew;

		private ButtonEx btnOK;

		private IContainer components = null;

		public FrmDevicePrinter(string printerName)
		{
			InitializeComponent();
			// An empty name opens the form for a new entry; any other name opens edit mode, where
			// the name cannot change.
			if (printerName != "")
			{
				btnNew.Visible = false;
                btnDel.Visible = false;
				tbxName.ReadOnly = true;
				t_sys_pos_printer posPrinter = _printerBll.GetPosPrinter(printerName);
                if (posPrinter != null)
                {
                    tbxName.Text = printerName;
                    // Index 0 means COM, so any port_type other than "COM" is shown as LPT;
                    // printer_type 1 maps to index 0 (thermal), and any other value maps to index
                    // 1.
                    combPorttype.SelectedIndex = ((posPrinter.port_type == "COM") ? 0 : 1);
                    tbxBaudrate.Text = posPrinter.baudrate.ToString();
                    combParity.Text = posPrinter.parity.ToString();
                    combDatabit.Text = posPrinter.databit.ToString();
                    combStopbit.Text = posPrinter.stopbit.ToString();
                    combPrintType.SelectedIndex = ((posPrinter.printer_type == 1) ? 0 : 1);
                    chkHZ.Checked = (posPrinter.printer_hz == "1");
                    tbxInit.Text = posPrinter.printer_init;
                    tbxDouble.Text = posPrinter.printer_big;
                    tbxCut.Text = posPrinter.printer_cut;
                    // Standard records keep Delete hidden, and btnOK_Click reads that hidden
                    // button to save them back as standard. If no record is found, the fields keep
                    // their designer defaults and Delete stays hidden.
                    if (posPrinter.dev_std == 2 || posPrinter.branch_no == "000")
                    {
                        btnOK.Visible = true;
                        btnDel.Visible = false;
                    }
                    else
                    {
                        btnOK.Visible = true;
                        btnDel.Visible = true;
                    }
                }
			}
			else
			{
				tbxName.Text = "";
				combPorttype.SelectedIndex = 0;
				combPrintType.SelectedIndex = 0;
				combParity.SelectedIndex = 0;
				// Index 1 selects "8" data bits; the other defaults take the first item, which
				// gives parity "n" and stop bit "1".
				combDatabit.SelectedIndex = 1;
				combStopbit.SelectedIndex = 0;
				chkHZ.Checked = true;
			}
            if (!isConnServr)
            {
                btnNew.Visible = false;
                btnDel.Visible = false;
                btnOK.Visible = false;
            }
		}

		private void FrmDevicePrinter_Load(object sender, EventArgs e)
		{
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
            t_sys_pos_printer printer = null;
			// Only an editable name is checked for blank input and duplicates; an existing record
			// goes straight to parsing.
			if (!tbxName.ReadOnly)
			{
				if (tbxName.Text.Trim() == "")
				{
					MsgBox.Show("请输入打印机名称后再保存!");
					tbxName.Focus();
					return;
				}
				printer = _printerBll.GetPosPrinter(tbxName.Text.Trim());
				if (printer != null)
				{
					MsgBox.Show("打印机<" + tbxName.Text.Trim() + ">已存在，不能重复增加!");
					tbxName.SelectAll();
					tbxName.Focus();
					return;
				}
				// Only COM needs a baud rate; the serial fields are checked again below before the
				// record is built.
				if (combPorttype.SelectedIndex == 0 && tbxBaudrate.Text.Trim() == "")
				{
					MsgBox.Show("串口打印机印必须指定端口波特率!");
					tbxBaudrate.Focus();
					return;
				}
			}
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
			printer = new t_sys_pos_printer();
			printer.dev_name = tbxName.Text.Trim();
			printer.port_type = ((combPorttype.SelectedIndex == 0) ? "COM" : "LPT");
			printer.baudrate = baudrate;
			printer.parity = SIString.TryChar(combParity.Text.Trim(), 'n');
			printer.databit = databit;
			printer.stopbit = stopbit;
			// Index 0 is stored as 1 and index 1 as 2, the inverse of the mapping in the
			// constructor.
			printer.printer_type = combPrintType.SelectedIndex + 1;
			printer.printer_hz = (chkHZ.Checked ? "1" : "0");
			printer.printer_init = tbxInit.Text.Trim();
			printer.printer_big = tbxDouble.Text.Trim();
			printer.printer_cut = tbxCut.Text.Trim();
			// A visible Delete button marks a user-defined printer, saved as dev_std 1 under
			// GVar.StockNo with RTS off. Otherwise the record is saved as standard: dev_std 2,
			// branch "000", RTS on and delay 0. New entries opened with an empty name keep Delete
			// visible, so they are saved as user-defined.
			if (btnDel.Visible)
			{
				printer.dev_std = 1;
                printer.branch_no = GVar.StockNo;
				printer.flag_dtr = 0;
				printer.flag_rts = 0;
			}
			else
			{
				printer.printer_delay = 0;
				printer.dev_std = 2;
				printer.branch_no = "000";
				printer.flag_dtr = 0;
				printer.flag_rts = 1;
			}
			bool flag = false;
			try
			{
				// For an existing record, Exists chooses Update or Insert. For a new name, Exists
				// is checked again so that a duplicate stops the save.
				if (tbxName.ReadOnly)
				{
					if (_printerBll.Exists(printer))
					{
						flag = _printerBll.Update(printer);
					}
					else
					{
						flag = _printerBll.Insert(printer);
					}
				}
				else
				{
					if (_printerBll.Exists(printer))
					{
						MsgBox.Show(string.Format("打印机{0}已存在,请重新输入！", printer.dev_name));
						return;
					}
					flag = _printerBll.Insert(printer);
				}
			}
			catch (Exception ex)
			{
				MsgBox.Show("保存失败,错误信息：\r\n" + ex.Message);
				return;
			}
			if (flag)
			{
				// Locking the name after a save makes a second click update the record instead of
				// inserting it again.
				tbxName.ReadOnly = true;
				MsgBox.Show("保存成功!");
			}
			else
			{
				MsgBox.Show("保存失败!");
			}
		}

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

		/// <summary>
		/// Keys below space, such as Backspace, pass through; printable non-digits are dropped, so
		/// typing enters only digits.
		/// </summary>
		private void tbxBaudrate_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar >= ' ' && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			// The record is reloaded by its trimmed name, so the standard check uses the stored
			// dev_std rather than the form fields; the form closes after a successful delete.
			string name = tbxName.Text.Trim();
			t_sys_pos_printer posPrinter = null;
            if (isConnServr)
			{
                posPrinter =  _printerBll.GetPosPrinter(name);
				if (posPrinter == null)
				{
					MsgBox.Show("所选删除项不存在表中!");
					return;
				}
				if (posPrinter.dev_std == 2)
				{
					MsgBox.Show("标准打印机不可以删除!");
					return;
				}
                if (_printerBll.Delete(posPrinter))
                {
                    MsgBox.Show("删除用户自定义打印机成功！");
                    this.Close();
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The parity, data-bit and stop-bit combos are disabled, so they keep the values set in
		/// code. The baud rate starts at "9600", and the Chinese-printer checkbox is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			lblTitle = new LabelEx(components);
			lblNote = new LabelEx(components);
			tbxCut = new TextBox();
			tbxDouble = new TextBox();
			combPrintType = new ComboBox();
			label1 = new Label();
			chkHZ = new CheckBox();
			combStopbit = new ComboBox();
			label2 = new Label();
			combDatabit = new ComboBox();
			label3 = new Label();
			combParity = new ComboBox();
			label4 = new Label();
			combPorttype = new ComboBox();
			label5 = new Label();
			tbxBaudrate = new TextBox();
			label6 = new Label();
			tbxInit = new TextBox();
			label7 = new Label();
			tbxName = new TextBox();
			label10 = new Label();
			label8 = new Label();
			label9 = new Label();
			btnDel = new ButtonEx(components);
			btnNew = new ButtonEx(components);
			btnOK = new ButtonEx(components);
			pnlFooter.SuspendLayout();
			pnlMain.SuspendLayout();
			pnlTitle.SuspendLayout();
			SuspendLayout();
			pnlFooter.Controls.Add(btnDel);
			pnlFooter.Controls.Add(btnNew);
			pnlFooter.Controls.Add(btnOK);
			pnlFooter.Location = new Point(0, 343);
			pnlFooter.Size = new Size(483, 49);
			pnlFooter.Controls.SetChildIndex(btnClose, 0);
			pnlFooter.Controls.SetChildIndex(btnOK, 0);
			pnlFooter.Controls.SetChildIndex(btnNew, 0);
			pnlFooter.Controls.SetChildIndex(btnDel, 0);
			pnlMain.Controls.Add(tbxCut);
			pnlMain.Controls.Add(tbxDouble);
			pnlMain.Controls.Add(combPrintType);
			pnlMain.Controls.Add(label1);
			pnlMain.Controls.Add(chkHZ);
			pnlMain.Controls.Add(combStopbit);
			pnlMain.Controls.Add(label2);
			pnlMain.Controls.Add(combDatabit);
			pnlMain.Controls.Add(label3);
			pnlMain.Controls.Add(combParity);
			pnlMain.Controls.Add(label4);
			pnlMain.Controls.Add(combPorttype);
			pnlMain.Controls.Add(label5);
			pnlMain.Controls.Add(tbxBaudrate);
			pnlMain.Controls.Add(label6);
			pnlMain.Controls.Add(tbxInit);
			pnlMain.Controls.Add(label7);
			pnlMain.Controls.Add(tbxName);
			pnlMain.Controls.Add(label10);
			pnlMain.Controls.Add(label8);
			pnlMain.Controls.Add(label9);
			pnlMain.Size = new Size(483, 294);
			btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			btnClose.Location = new Point(363, 14);
			btnClose.Visible = true;
			pnlTitle.Controls.Add(lblTitle);
			pnlTitle.Controls.Add(lblNote);
			pnlTitle.Size = new Size(483, 49);
			lblTitle.AutoSize = true;
			lblTitle.BackColor = Color.Transparent;
			lblTitle.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			lblTitle.Location = new Point(12, 9);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(52, 12);
			lblTitle.TabIndex = 18;
			lblTitle.Text = "POS设置";
			lblTitle.UserProperty = "";
			lblNote.AutoSize = true;
			lblNote.BackColor = Color.Transparent;
			lblNote.Location = new Point(12, 25);
			lblNote.Name = "lblNote";
			lblNote.Size = new Size(65, 12);
			lblNote.TabIndex = 19;
			lblNote.Text = "打印机设置";
			lblNote.UserProperty = "";
			tbxCut.ImeMode = ImeMode.Close;
			tbxCut.Location = new Point(121, 228);
			tbxCut.Name = "tbxCut";
			tbxCut.Size = new Size(317, 21);
			tbxCut.TabIndex = 27;
			tbxDouble.ImeMode = ImeMode.Close;
			tbxDouble.Location = new Point(121, 182);
			tbxDouble.Name = "tbxDouble";
			tbxDouble.Size = new Size(317, 21);
			tbxDouble.TabIndex = 25;
			combPrintType.DropDownStyle = ComboBoxStyle.DropDownList;
			combPrintType.FormattingEnabled = true;
			combPrintType.Items.AddRange(new object[] { "热敏", "针式" });
			combPrintType.Location = new Point(121, 111);
			combPrintType.Name = "combPrintType";
			combPrintType.Size = new Size(79, 20);
			combPrintType.TabIndex = 17;
			label1.Location = new Point(29, 24);
			label1.Name = "label1";
			label1.Size = new Size(89, 15);
			label1.TabIndex = 15;
			label1.Text = "打印机名称：";
			label1.TextAlign = ContentAlignment.MiddleRight;
			chkHZ.AutoSize = true;
			chkHZ.Location = new Point(207, 114);
			chkHZ.Name = "chkHZ";
			chkHZ.Size = new Size(156, 16);
			chkHZ.TabIndex = 20;
			chkHZ.Text = "汉字打印机(否则为英文)";
			chkHZ.UseVisualStyleBackColor = true;
			chkHZ.Visible = false;
			combStopbit.DropDownStyle = ComboBoxStyle.DropDownList;
			combStopbit.Enabled = false;
			combStopbit.FormattingEnabled = true;
			combStopbit.Items.AddRange(new object[] { "1", "2" });
			combStopbit.Location = new Point(310, 81);
			combStopbit.Name = "combStopbit";
			combStopbit.Size = new Size(43, 20);
			combStopbit.TabIndex = 23;
			label2.Location = new Point(29, 55);
			label2.Name = "label2";
			label2.Size = new Size(89, 15);
			label2.TabIndex = 16;
			label2.Text = "端口类型：";
			label2.TextAlign = ContentAlignment.MiddleRight;
			combDatabit.DropDownStyle = ComboBoxStyle.DropDownList;
			combDatabit.Enabled = false;
			combDatabit.FormattingEnabled = true;
			combDatabit.Items.AddRange(new object[] { "7", "8" });
			combDatabit.Location = new Point(258, 81);
			combDatabit.Name = "combDatabit";
			combDatabit.Size = new Size(43, 20);
			combDatabit.TabIndex = 21;
			label3.Location = new Point(29, 84);
			label3.Name = "label3";
			label3.Size = new Size(89, 15);
			label3.TabIndex = 19;
			label3.Text = "串口参数：";
			label3.TextAlign = ContentAlignment.MiddleRight;
			combParity.DropDownStyle = ComboBoxStyle.DropDownList;
			combParity.Enabled = false;
			combParity.FormattingEnabled = true;
			combParity.Items.AddRange(new object[] { "n", "o", "e", "s" });
			combParity.Location = new Point(206, 81);
			combParity.Name = "combParity";
			combParity.Size = new Size(43, 20);
			combParity.TabIndex = 18;
			label4.Location = new Point(29, 114);
			label4.Name = "label4";
			label4.Size = new Size(89, 15);
			label4.TabIndex = 24;
			label4.Text = "打印机类型：";
			label4.TextAlign = ContentAlignment.MiddleRight;
			combPorttype.DropDownStyle = ComboBoxStyle.DropDownList;
			combPorttype.FormattingEnabled = true;
			combPorttype.Items.AddRange(new object[] { "串口(COM)", "并口(LPT)" });
			combPorttype.Location = new Point(121, 52);
			combPorttype.Name = "combPorttype";
			combPorttype.Size = new Size(79, 20);
			combPorttype.TabIndex = 13;
			label5.Location = new Point(29, 141);
			label5.Name = "label5";
			label5.Size = new Size(89, 15);
			label5.TabIndex = 26;
			label5.Text = "初始化指令：";
			label5.TextAlign = ContentAlignment.MiddleRight;
			tbxBaudrate.ImeMode = ImeMode.Close;
			tbxBaudrate.Location = new Point(121, 81);
			tbxBaudrate.Name = "tbxBaudrate";
			tbxBaudrate.Size = new Size(79, 21);
			tbxBaudrate.TabIndex = 14;
			tbxBaudrate.Text = "9600";
			tbxBaudrate.KeyPress += new KeyPressEventHandler(tbxBaudrate_KeyPress);
			label6.Location = new Point(29, 185);
			label6.Name = "label6";
			label6.Size = new Size(89, 15);
			label6.TabIndex = 28;
			label6.Text = "字倍宽指令：";
			label6.TextAlign = ContentAlignment.MiddleRight;
			tbxInit.ImeMode = ImeMode.Close;
			tbxInit.Location = new Point(121, 138);
			tbxInit.Name = "tbxInit";
			tbxInit.Size = new Size(317, 21);
			tbxInit.TabIndex = 22;
			label7.Location = new Point(29, 231);
			label7.Name = "label7";
			label7.Size = new Size(89, 15);
			label7.TabIndex = 29;
			label7.Text = "切纸指令：";
			label7.TextAlign = ContentAlignment.MiddleRight;
			tbxName.ImeMode = ImeMode.KatakanaHalf;
			tbxName.Location = new Point(121, 22);
			tbxName.Name = "tbxName";
			tbxName.Size = new Size(317, 21);
			tbxName.TabIndex = 12;
			label10.AutoSize = true;
			label10.Location = new Point(123, 255);
			label10.Name = "label10";
			label10.Size = new Size(131, 12);
			label10.TabIndex = 32;
			label10.Text = "切纸指令如：27,100,48";
			label8.AutoSize = true;
			label8.Location = new Point(119, 164);
			label8.Name = "label8";
			label8.Size = new Size(119, 12);
			label8.TabIndex = 30;
			label8.Text = "初始化指令如：27,64";
			label9.AutoSize = true;
			label9.Location = new Point(119, 208);
			label9.Name = "label9";
			label9.Size = new Size(299, 12);
			label9.TabIndex = 31;
			label9.Text = "字倍宽指令如：27,14,d,27,20  其中 d  表示打印内容";
			btnDel.ForeColor = Color.Transparent;
			btnDel.Location = new Point(204, 14);
			btnDel.Name = "btnDel";
			btnDel.Size = new Size(75, 23);
			btnDel.TabIndex = 7;
			btnDel.Text = "删除(&D)";
			btnDel.UseVisualStyleBackColor = true;
			btnDel.Click += new EventHandler(btnDel_Click);
			btnNew.ForeColor = Color.Transparent;
			btnNew.Location = new Point(123, 14);
			btnNew.Name = "btnNew";
			btnNew.Size = new Size(75, 23);
			btnNew.TabIndex = 5;
			btnNew.Text = "新增(&A)";
			btnNew.UseVisualStyleBackColor = true;
			btnNew.Click += new EventHandler(btnNew_Click);
			btnOK.ForeColor = Color.Transparent;
			btnOK.Location = new Point(283, 14);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 6;
			btnOK.Text = "保存(&S)";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(483, 392);
			Name = "FrmDevicePrinter";
			Text = "FrmDevicePrinter";
			pnlFooter.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			pnlMain.PerformLayout();
			pnlTitle.ResumeLayout(false);
			pnlTitle.PerformLayout();
			ResumeLayout(false);
		}
	}
}
