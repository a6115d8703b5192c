/*
 * Dialog for viewing, adding, updating and deleting POS printer records through PrinterBll. The
 * constructor picks a mode from its argument: a non-empty name loads that printer for editing with
 * the name locked, and an empty string prepares a blank new entry. tbxName.ReadOnly serves as the
 * shared mode flag. When it is set, btnOk_Click updates the record; when it is clear, btnOk_Click
 * validates and adds. btnNew_Click clears the flag, and a successful save sets it, so a second
 * save updates instead of adding again. When GConn.IsConnectServer is false, the save, new and
 * delete buttons are hidden.
 */
using EVMETOR.FOOD.Base;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_printer = EVMETOR.Renbenor.Model.t_sys_pos_printer;
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
	public class FrmDevicePrinter : FrmBase
	{
		private System.ComponentModel.IContainer components;
		private ButtonEx btnOk;
		private ButtonEx btnCancel;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private CheckBox chkHZ;
		private TextBox tbxName;
		private TextBox tbxInit;
		private TextBox tbxBaudrate;
		private ComboBox combPorttype;
		private ComboBox combParity;
		private ComboBox combDatabit;
		private ComboBox combStopbit;
		private GroupBox groupBox1;
		private ComboBox combPrintType;
		private TextBox tbxDouble;
		private TextBox tbxCut;
		private ButtonEx btnNew;
		private ButtonEx btnDel;

		/// <summary>
		/// Disposes the designer container, which owns the ButtonEx controls built with it, before
		/// disposing the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The parity, data bit and stop bit combos start disabled, so their
		/// values come only from the constructor, btnNew_Click or a loaded record. btnCancel is the
		/// form's CancelButton and returns DialogResult.Cancel, so Escape also closes the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnOk = new ButtonEx(this.components);
			this.btnCancel = new ButtonEx(this.components);
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.chkHZ = new CheckBox();
			this.tbxName = new TextBox();
			this.tbxInit = new TextBox();
			this.tbxBaudrate = new TextBox();
			this.combPorttype = new ComboBox();
			this.combParity = new ComboBox();
			this.combDatabit = new ComboBox();
			this.combStopbit = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.tbxCut = new TextBox();
			this.tbxDouble = new TextBox();
			this.combPrintType = new ComboBox();
			this.btnNew = new ButtonEx(this.components);
			this.btnDel = new ButtonEx(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.ForeColor = System.Drawing.Color.Transparent;
			this.btnOk.Location = new System.Drawing.Point(285, 285);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(69, 28);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "保存";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
			this.btnCancel.Location = new System.Drawing.Point(360, 285);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(69, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "退出";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "打印机名称：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 15);
			this.label2.TabIndex = 3;
			this.label2.Text = "端口类型：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "串口参数：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 15);
			this.label4.TabIndex = 5;
			this.label4.Text = "打印机类型：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 15);
			this.label5.TabIndex = 6;
			this.label5.Text = "初始化指令：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(13, 183);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 15);
			this.label6.TabIndex = 7;
			this.label6.Text = "字倍宽指令：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(13, 229);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(89, 15);
			this.label7.TabIndex = 8;
			this.label7.Text = "切纸指令：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(103, 162);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(119, 12);
			this.label8.TabIndex = 9;
			this.label8.Text = "初始化指令如：27,64";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(103, 206);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(299, 12);
			this.label9.TabIndex = 10;
			this.label9.Text = "字倍宽指令如：27,14,d,27,20  其中 d  表示打印内容";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(107, 253);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(131, 12);
			this.label10.TabIndex = 11;
			this.label10.Text = "切纸指令如：27,100,48";
			// 
			// chkHZ
			// 
			this.chkHZ.AutoSize = true;
			this.chkHZ.Location = new System.Drawing.Point(191, 112);
			this.chkHZ.Name = "chkHZ";
			this.chkHZ.Size = new System.Drawing.Size(156, 16);
			this.chkHZ.TabIndex = 4;
			this.chkHZ.Text = "汉字打印机(否则为英文)";
			this.chkHZ.UseVisualStyleBackColor = true;
			// 
			// tbxName
			// 
			this.tbxName.ImeMode = ImeMode.KatakanaHalf;
			this.tbxName.Location = new System.Drawing.Point(105, 20);
			this.tbxName.Name = "tbxName";
			this.tbxName.Size = new System.Drawing.Size(317, 21);
			this.tbxName.TabIndex = 0;
			// 
			// tbxInit
			// 
			this.tbxInit.ImeMode = ImeMode.Close;
			this.tbxInit.Location = new System.Drawing.Point(105, 136);
			this.tbxInit.Name = "tbxInit";
			this.tbxInit.Size = new System.Drawing.Size(317, 21);
			this.tbxInit.TabIndex = 5;
			// 
			// tbxBaudrate
			// 
			this.tbxBaudrate.ImeMode = ImeMode.Close;
			this.tbxBaudrate.Location = new System.Drawing.Point(105, 79);
			this.tbxBaudrate.Name = "tbxBaudrate";
			this.tbxBaudrate.Size = new System.Drawing.Size(79, 21);
			this.tbxBaudrate.TabIndex = 2;
			this.tbxBaudrate.Text = "9600";
			this.tbxBaudrate.KeyPress += new KeyPressEventHandler(this.tbxBaudrate_KeyPress);
			// 
			// combPorttype
			// 
			this.combPorttype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combPorttype.FormattingEnabled = true;
			this.combPorttype.Items.AddRange(new object[] { "串口(COM)", "并口(LPT)" });
			this.combPorttype.Location = new System.Drawing.Point(105, 50);
			this.combPorttype.Name = "combPorttype";
			this.combPorttype.Size = new System.Drawing.Size(79, 20);
			this.combPorttype.TabIndex = 1;
			// 
			// combParity
			// 
			this.combParity.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combParity.Enabled = false;
			this.combParity.FormattingEnabled = true;
			this.combParity.Items.AddRange(new object[] { "n", "o", "e", "s" });
			this.combParity.Location = new System.Drawing.Point(190, 79);
			this.combParity.Name = "combParity";
			this.combParity.Size = new System.Drawing.Size(43, 20);
			this.combParity.TabIndex = 3;
			// 
			// combDatabit
			// 
			this.combDatabit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combDatabit.Enabled = false;
			this.combDatabit.FormattingEnabled = true;
			this.combDatabit.Items.AddRange(new object[] { "7", "8" });
			this.combDatabit.Location = new System.Drawing.Point(242, 79);
			this.combDatabit.Name = "combDatabit";
			this.combDatabit.Size = new System.Drawing.Size(43, 20);
			this.combDatabit.TabIndex = 4;
			// 
			// combStopbit
			// 
			this.combStopbit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combStopbit.Enabled = false;
			this.combStopbit.FormattingEnabled = true;
			this.combStopbit.Items.AddRange(new object[] { "1", "2" });
			this.combStopbit.Location = new System.Drawing.Point(294, 79);
			this.combStopbit.Name = "combStopbit";
			this.combStopbit.Size = new System.Drawing.Size(43, 20);
			this.combStopbit.TabIndex = 5;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbxCut);
			this.groupBox1.Controls.Add(this.tbxDouble);
			this.groupBox1.Controls.Add(this.combPrintType);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.chkHZ);
			this.groupBox1.Controls.Add(this.combStopbit);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.combDatabit);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.combParity);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.combPorttype);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.tbxBaudrate);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.tbxInit);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.tbxName);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(7, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(441, 276);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// tbxCut
			// 
			this.tbxCut.ImeMode = ImeMode.Close;
			this.tbxCut.Location = new System.Drawing.Point(105, 226);
			this.tbxCut.Name = "tbxCut";
			this.tbxCut.Size = new System.Drawing.Size(317, 21);
			this.tbxCut.TabIndex = 7;
			// 
			// tbxDouble
			// 
			this.tbxDouble.ImeMode = ImeMode.Close;
			this.tbxDouble.Location = new System.Drawing.Point(105, 180);
			this.tbxDouble.Name = "tbxDouble";
			this.tbxDouble.Size = new System.Drawing.Size(317, 21);
			this.tbxDouble.TabIndex = 6;
			// 
			// combPrintType
			// 
			this.combPrintType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combPrintType.FormattingEnabled = true;
			this.combPrintType.Items.AddRange(new object[] { "热敏", "针式" });
			this.combPrintType.Location = new System.Drawing.Point(105, 109);
			this.combPrintType.Name = "combPrintType";
			this.combPrintType.Size = new System.Drawing.Size(79, 20);
			this.combPrintType.TabIndex = 3;
			// 
			// btnNew
			// 
			this.btnNew.ForeColor = System.Drawing.Color.Transparent;
			this.btnNew.Location = new System.Drawing.Point(135, 285);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(69, 28);
			this.btnNew.TabIndex = 1;
			this.btnNew.Text = "新增";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new EventHandler(this.btnNew_Click);
			// 
			// btnDel
			// 
			this.btnDel.ForeColor = System.Drawing.Color.Transparent;
			this.btnDel.Location = new System.Drawing.Point(210, 285);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(69, 28);
			this.btnDel.TabIndex = 4;
			this.btnDel.Text = "删除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new EventHandler(this.btnDel_Click);
			// 
			// FrmDevicePrinter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(455, 332);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "FrmDevicePrinter";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "打印机参数设置：";
			this.Load += new EventHandler(this.FrmDevicePrinter_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Store access used by every handler, one instance per dialog.
        /// </summary>
        private PrinterBll _printerBll = new PrinterBll();
        public FrmDevicePrinter(string printerName)
		{
			this.InitializeComponent();
            // An empty string selects new-entry mode; a null argument takes the edit branch.
            if (printerName != "")
            {
                this.btnNew.Visible = false;
                this.btnDel.Visible = false;
                this.tbxName.ReadOnly = true;
                t_sys_pos_printer printer = _printerBll.GetPosPrinter(printerName);
                // If no record is found, the fields keep their designer defaults with nothing
                // selected in the combos, and Save stays visible for the locked name.
                if (!(printer == null))
                {
                    this.tbxName.Text = printerName;
                    // Any port type other than "COM" maps to index 1.
                    this.combPorttype.SelectedIndex = (printer.port_type == "COM") ? 0 : 1;
                    this.tbxBaudrate.Text = printer.baudrate.ToString();
                    // Setting Text on these DropDownList combos selects the item with matching
                    // text, e.g. parity 'n' selects index 0.
                    this.combParity.Text = printer.parity.ToString();
                    this.combDatabit.Text = printer.databit.ToString();
                    this.combStopbit.Text = printer.stopbit.ToString();
                    // printer_type 1 maps to index 0 and anything else to index 1; btnOk_Click
                    // stores index + 1, so the two mappings stay in step.
                    this.combPrintType.SelectedIndex = ((printer.printer_type == 1) ? 0 : 1);
                    this.chkHZ.Checked = (printer.printer_hz == "1");
                    this.tbxInit.Text = printer.printer_init;
                    this.tbxDouble.Text = printer.printer_big;
                    this.tbxCut.Text = printer.printer_cut;
                    // dev_std 2 marks a standard printer, which btnDel_Click also refuses to
                    // delete, so Save and Delete are hidden. Otherwise both are shown again,
                    // undoing the earlier hiding of btnDel.
                    if (printer.dev_std == 2)
                    {
                        this.btnOk.Visible = false;
                        this.btnDel.Visible = false;
                    }
                    else
                    {
                        this.btnOk.Visible = true;
                        this.btnDel.Visible = true;
                    }
                }
            }
            else{
                this.tbxName.Text = "";
                // New-entry defaults: COM, first print type, parity "n", 8 data bits, 1 stop bit,
                // chkHZ checked. btnNew_Click applies the same values.
                this.combPorttype.SelectedIndex = 0;
                this.combPrintType.SelectedIndex = 0;
                this.combParity.SelectedIndex = 0;
                this.combDatabit.SelectedIndex = 1;
                this.combStopbit.SelectedIndex = 0;
                this.chkHZ.Checked = true;
            }
            // Runs last so that offline mode overrides the visibility chosen above.
            if (!GConn.IsConnectServer)
            {
                this.btnNew.Visible = false;
                this.btnDel.Visible = false;
                this.btnOk.Visible = false;
            }
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void FrmDevicePrinter_Load(object sender, EventArgs e)
		{
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			t_sys_pos_printer printer = null;
            // These checks run only when adding; saving a locked name skips the empty, duplicate
            // and baud-rate checks.
            if (!this.tbxName.ReadOnly)
            {
                if (this.tbxName.Text.Trim() == "")
                {
                    MsgBox.Show("请输入打印机名称后再保存!");
                    this.tbxName.Focus();
                    return;
                }
                // An existing record with the trimmed name blocks the add.
                printer = _printerBll.GetPosPrinter(this.tbxName.Text.Trim());
                if (printer != null)
                {
                    MsgBox.Show("打印机<" + this.tbxName.Text.Trim() + ">已存在，不能重复增加!");
                    this.tbxName.SelectAll();
                    this.tbxName.Focus();
                    return;
                }
                if (this.combPorttype.SelectedIndex == 0 && this.tbxBaudrate.Text.Trim() == "")
                {
                    MsgBox.Show("串口打印机印必须指定端口波特率!");
                    this.tbxBaudrate.Focus();
                    return;
                }
            }
            // A fresh record is built from the controls on both paths, so an update overwrites
            // every field, and dev_std is always written as 1.
            printer = new t_sys_pos_printer();
            printer.dev_name = this.tbxName.Text.Trim();
            printer.dev_std = 1;
            printer.port_type = ((this.combPorttype.SelectedIndex == 0) ? "COM" : "LPT");
            printer.baudrate = new int?(Convert.ToInt32(this.tbxBaudrate.Text));
            // Takes the first character of the selected parity item, e.g. "n" gives 'n'.
            printer.parity = this.combParity.Text.ToCharArray()[0];
            printer.databit = new short?(Convert.ToInt16(this.combDatabit.Text));
            printer.stopbit = new short?(Convert.ToInt16(this.combStopbit.Text));
            // DTR and RTS flags are always written as 0.
            printer.flag_dtr = 0;
            printer.flag_rts = 0;
            // Index 0 stores 1 and index 1 stores 2.
            printer.printer_type = this.combPrintType.SelectedIndex + 1;
            printer.printer_hz = (this.chkHZ.Checked ? "1" : "0");
            printer.printer_init = this.tbxInit.Text.Trim();
            printer.printer_big = this.tbxDouble.Text.Trim();
            printer.printer_cut = this.tbxCut.Text.Trim();
            bool flag = false;
            try
            {
                // A read-only name means the record already exists, either from edit mode or from
                // an earlier successful add.
                if (this.tbxName.ReadOnly)
                {
                    flag = _printerBll.UpdatePosPrinter(printer);
                }
                else
                {
                    flag = _printerBll.AddPosPrinter(printer);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("保存失败,错误信息：\r\n" + ex.Message);
                return;
            }
            if (flag)
            {
                // Locking the name turns later saves of this entry into updates.
                this.tbxName.ReadOnly = true;
                MsgBox.Show("保存成功!");
            }
            else
            {
                MsgBox.Show("保存失败!");
            }
		}
		private void btnNew_Click(object sender, EventArgs e)
		{
			// Unlocks the name and restores the constructor's new-entry defaults, also clearing
			// the three command text boxes.
			this.tbxName.ReadOnly = false;
			this.tbxName.Text = "";
			this.combPorttype.SelectedIndex = 0;
			this.combPrintType.SelectedIndex = 0;
			this.combParity.SelectedIndex = 0;
			this.combDatabit.SelectedIndex = 1;
			this.combStopbit.SelectedIndex = 0;
			this.chkHZ.Checked = true;
			this.tbxInit.Text = "";
			this.tbxDouble.Text = "";
			this.tbxCut.Text = "";
		}
		private void tbxBaudrate_KeyPress(object sender, KeyPressEventArgs e)
		{
            // Drops printable non-digit characters while control characters such as Backspace
            // (code 8) pass, so '5' is typed and 'a' is ignored.
            if (e.KeyChar > (char)31 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
		}
		private void btnDel_Click(object sender, EventArgs e)
		{
			string printerName = this.tbxName.Text;
			t_sys_pos_printer printer = null;
            // Deleting requires a server connection and rejects missing records and standard
            // (dev_std 2) printers. The form closes only after a successful delete.
            if (GConn.IsConnectServer)
            {
                printer = _printerBll.GetPosPrinter(printerName);
                if (printer == null)
                {
                    MsgBox.Show("所选删除项不存在表中!");
                }
                else if (printer.dev_std == 2)
                {
                    MsgBox.Show("标准打印机不可以删除!");
                }
                else if (_printerBll.DelPosPrinter(printer))
                {
                    MsgBox.Show("删除用户自定义打印机成功！");
                    base.Close();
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
	}
}
