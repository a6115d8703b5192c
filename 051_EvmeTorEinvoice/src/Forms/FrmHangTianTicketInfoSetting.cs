/*
 * A borderless, topmost dialog that collects invoice buyer details for either a person or a
 * company and hands them back as a HangtianUser. The tab control sets _userType, and that value
 * decides which panel is shown, which box gets focus and which branch btnOK_Click validates. The
 * result is in hangTianUserModel once the dialog closes with DialogResult.OK.
 */
namespace EvmeTor.Einvoice.Forms
{
    using EvmeTor.Einvoice.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FrmHangTianTicketInfoSetting : Form
    {
        /// <summary>
        /// Built fresh on each OK click, before validation runs, so after a failed attempt it still
        /// holds the rejected input; read it only when the dialog returned OK.
        /// </summary>
        public HangtianUser hangTianUserModel;
        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Panel plCompany;
        private Panel plPreson;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label6;
        private TextBox presonMobiletxt;
        private TextBox taitouTxt;
        private TextBox mobileTxt;
        private Label label5;
        private Label label4;
        private TextBox taxcode;
        private TextBox bankTxt;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private TextBox bankRalvibexTxt;
        private TextBox taitouCompayTxt;
        private TabControl tabControl1;
        private TabPage tbPreson;
        private TabPage tbCompany;
        public Label label13;
        private Label label15;
        private Label label14;
        private Label label16;
        private Label label17;
        private Label label18;
        /// <summary>
        /// Either "Preson" or "Company". It starts as "Preson" to match tab index 0, which
        /// InitializeComponent selects at start.
        /// </summary>
        private string _userType = "Preson";

        public FrmHangTianTicketInfoSetting()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// On any failed check it shows the exception's message and returns, leaving the dialog
        /// open for correction. The OK result is set only when every check for the active tab
        /// passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this._userType == "Preson")
                {
                    this.hangTianUserModel = new HangtianUser
                    {
                        Mobile = this.presonMobiletxt.Text.Trim(),
                        UserName = this.taitouTxt.Text.Trim()
                    };
                    if (string.IsNullOrEmpty(this.hangTianUserModel.UserName))
                    {
                        throw new ArgumentException("抬头信息为必填项");
                    }
                    // The pattern is unanchored, so it passes when at least one character falls in
                    // the U+4E00–U+9FFF range, for example a name mixing Latin letters and one
                    // such character.
                    if (!new Regex("[\u4e00-\u9fff]+").IsMatch(this.hangTianUserModel.UserName))
                    {
                        throw new ArgumentException("抬头信息为必须为中文");
                    }
                    if (string.IsNullOrEmpty(this.hangTianUserModel.Mobile))
                    {
                        throw new ArgumentException("联系方式手机号为必填项");
                    }
                    // Needs exactly 11 digits: a three-digit prefix from the listed groups, then 8
                    // digits. "13812345678" passes (138 + 12345678); "16612345678" fails because
                    // no group starts with 16.
                    if (!new Regex(@"^((1[358][0-9])|(14[57])|(17[0678])|(19[7]))\d{8}$").IsMatch(this.hangTianUserModel.Mobile))
                    {
                        throw new ArgumentException("手机号码格式不正确");
                    }
                }
                else
                {
                    // The bank fields are trimmed and stored but never checked, so they may be
                    // empty.
                    this.hangTianUserModel = new HangtianUser
                    {
                        BankCode = this.bankRalvibexTxt.Text.Trim(),
                        BankName = this.bankTxt.Text.Trim(),
                        Mobile = this.mobileTxt.Text.Trim(),
                        TaxCode = this.taxcode.Text.Trim(),
                        Company = this.taitouCompayTxt.Text.Trim()
                    };
                    if (string.IsNullOrEmpty(this.hangTianUserModel.Company))
                    {
                        throw new ArgumentException("抬头信息必须为公司/企业为必填项");
                    }
                    if (string.IsNullOrEmpty(this.hangTianUserModel.TaxCode))
                    {
                        throw new ArgumentException("税号为必输项");
                    }
                    if (string.IsNullOrEmpty(this.hangTianUserModel.Mobile))
                    {
                        throw new ArgumentException("联系方式手机号为必填项");
                    }
                    if (!new Regex(@"^((1[358][0-9])|(14[57])|(17[0678])|(19[7]))\d{8}$").IsMatch(this.hangTianUserModel.Mobile))
                    {
                        throw new ArgumentException("手机号码格式不正确");
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Runs each time the form becomes active, focusing the title box of whichever panel
        /// matches _userType.
        /// </summary>
        private void FrmHangTianTicketInfoSetting_Activated(object sender, EventArgs e)
        {
            if (this._userType == "Preson")
            {
                this.taitouTxt.Focus();
            }
            else
            {
                this.taitouCompayTxt.Focus();
            }
        }

        /// <summary>
        /// The panel visibility set here matches the default "Preson" type, because changing the
        /// tab is what normally sets it.
        /// </summary>
        private void FrmHangTianTicketInfoSetting_Load(object sender, EventArgs e)
        {
            base.TopMost = true;
            this.plCompany.Visible = false;
            this.plPreson.Visible = true;
        }

        /// <summary>
        /// Index 0 is the person tab and any other index is the company tab; each panel sits in its
        /// own tab page, so the visibility changes keep them in step with _userType.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 0)
            {
                this._userType = "Preson";
                this.plCompany.Visible = false;
                this.plPreson.Visible = true;
            }
            else
            {
                this._userType = "Company";
                this.plCompany.Visible = true;
                this.plPreson.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: it creates the controls, fills both docked panels, and wires the
        /// click, tab-change, Activated and Load handlers. The Suspend/ResumeLayout pairs put off
        /// layout until every property has been set.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.plCompany = new Panel();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.bankRalvibexTxt = new TextBox();
            this.taitouCompayTxt = new TextBox();
            this.mobileTxt = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.taxcode = new TextBox();
            this.bankTxt = new TextBox();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.plPreson = new Panel();
            this.label15 = new Label();
            this.label14 = new Label();
            this.presonMobiletxt = new TextBox();
            this.taitouTxt = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.label13 = new Label();
            this.tabControl1 = new TabControl();
            this.tbPreson = new TabPage();
            this.tbCompany = new TabPage();
            this.plCompany.SuspendLayout();
            this.plPreson.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tbPreson.SuspendLayout();
            this.tbCompany.SuspendLayout();
            base.SuspendLayout();
            this.btnCancel.Font = new Font("宋体", 12f);
            this.btnCancel.Location = new Point(0x144, 0x17b);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Font = new Font("宋体", 12f);
            this.btnOK.Location = new Point(240, 0x17c);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4a, 0x23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.plCompany.BackColor = Color.FromArgb(0xef, 0xe4, 0xb0);
            this.plCompany.Controls.Add(this.label18);
            this.plCompany.Controls.Add(this.label17);
            this.plCompany.Controls.Add(this.label16);
            this.plCompany.Controls.Add(this.bankRalvibexTxt);
            this.plCompany.Controls.Add(this.taitouCompayTxt);
            this.plCompany.Controls.Add(this.mobileTxt);
            this.plCompany.Controls.Add(this.label5);
            this.plCompany.Controls.Add(this.label4);
            this.plCompany.Controls.Add(this.taxcode);
            this.plCompany.Controls.Add(this.bankTxt);
            this.plCompany.Controls.Add(this.label7);
            this.plCompany.Controls.Add(this.label8);
            this.plCompany.Controls.Add(this.label9);
            this.plCompany.Controls.Add(this.label10);
            this.plCompany.Controls.Add(this.label11);
            this.plCompany.Controls.Add(this.label12);
            this.plCompany.Dock = DockStyle.Fill;
            this.plCompany.Location = new Point(3, 3);
            this.plCompany.Name = "plCompany";
            this.plCompany.Size = new Size(0x167, 0x127);
            this.plCompany.TabIndex = 6;
            this.label18.AutoSize = true;
            this.label18.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label18.ForeColor = Color.Red;
            this.label18.Location = new Point(0x66, 0xa9);
            this.label18.Name = "label18";
            this.label18.Size = new Size(130, 12);
            this.label18.TabIndex = 0x22;
            this.label18.Text = "*电话为11位的纯数字";
            this.label17.AutoSize = true;
            this.label17.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label17.ForeColor = Color.Red;
            this.label17.Location = new Point(0x66, 110);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x7b, 12);
            this.label17.TabIndex = 0x21;
            this.label17.Text = "*公司的识别号/税号";
            this.label16.AutoSize = true;
            this.label16.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label16.ForeColor = Color.Red;
            this.label16.Location = new Point(0x66, 0x35);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0xca, 12);
            this.label16.TabIndex = 0x20;
            this.label16.Text = "*抬头必须为中文,长度最好50以内";
            this.bankRalvibexTxt.BackColor = Color.White;
            this.bankRalvibexTxt.BorderStyle = BorderStyle.FixedSingle;
            this.bankRalvibexTxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.bankRalvibexTxt.ForeColor = Color.Black;
            this.bankRalvibexTxt.Location = new Point(0x68, 0xf3);
            this.bankRalvibexTxt.Name = "bankRalvibexTxt";
            this.bankRalvibexTxt.Size = new Size(230, 0x1d);
            this.bankRalvibexTxt.TabIndex = 5;
            this.taitouCompayTxt.BackColor = Color.White;
            this.taitouCompayTxt.BorderStyle = BorderStyle.FixedSingle;
            this.taitouCompayTxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.taitouCompayTxt.ForeColor = Color.Black;
            this.taitouCompayTxt.Location = new Point(0x68, 0x15);
            this.taitouCompayTxt.Name = "taitouCompayTxt";
            this.taitouCompayTxt.Size = new Size(230, 0x1d);
            this.taitouCompayTxt.TabIndex = 1;
            this.mobileTxt.BackColor = Color.White;
            this.mobileTxt.BorderStyle = BorderStyle.FixedSingle;
            this.mobileTxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.mobileTxt.ForeColor = Color.Black;
            this.mobileTxt.Location = new Point(0x68, 0x89);
            this.mobileTxt.Name = "mobileTxt";
            this.mobileTxt.Size = new Size(230, 0x1d);
            this.mobileTxt.TabIndex = 3;
            this.label5.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x15, 0xf3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x4a, 0x17);
            this.label5.TabIndex = 0x1a;
            this.label5.Text = "银行账号:";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            this.label4.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(20, 0xc0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x4a, 0x17);
            this.label4.TabIndex = 0x19;
            this.label4.Text = "开户银行:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.taxcode.BackColor = Color.White;
            this.taxcode.BorderStyle = BorderStyle.FixedSingle;
            this.taxcode.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.taxcode.ForeColor = Color.Black;
            this.taxcode.Location = new Point(0x68, 0x4e);
            this.taxcode.Name = "taxcode";
            this.taxcode.Size = new Size(230, 0x1d);
            this.taxcode.TabIndex = 2;
            this.bankTxt.BackColor = Color.White;
            this.bankTxt.BorderStyle = BorderStyle.FixedSingle;
            this.bankTxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.bankTxt.ForeColor = Color.Black;
            this.bankTxt.Location = new Point(0x68, 0xbf);
            this.bankTxt.Name = "bankTxt";
            this.bankTxt.Size = new Size(230, 0x1d);
            this.bankTxt.TabIndex = 4;
            this.label7.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(20, 0x8a);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x4a, 0x17);
            this.label7.TabIndex = 0x18;
            this.label7.Text = "联系电话:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            this.label8.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(20, 0x4d);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x4a, 0x17);
            this.label8.TabIndex = 0x17;
            this.label8.Text = "税      号:";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label9.ForeColor = Color.Red;
            this.label9.Location = new Point(0x153, 0x90);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x12, 0x16);
            this.label9.TabIndex = 0x1d;
            this.label9.Text = "*";
            this.label10.AutoSize = true;
            this.label10.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(0x153, 0x53);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x12, 0x16);
            this.label10.TabIndex = 0x1c;
            this.label10.Text = "*";
            this.label11.AutoSize = true;
            this.label11.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label11.ForeColor = Color.Red;
            this.label11.Location = new Point(340, 0x1b);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x12, 0x16);
            this.label11.TabIndex = 0x1b;
            this.label11.Text = "*";
            this.label12.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(20, 0x16);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x48, 0x17);
            this.label12.TabIndex = 0x16;
            this.label12.Text = "抬      头:";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            this.plPreson.BackColor = Color.FromArgb(0xef, 0xe4, 0xb0);
            this.plPreson.Controls.Add(this.label15);
            this.plPreson.Controls.Add(this.label14);
            this.plPreson.Controls.Add(this.presonMobiletxt);
            this.plPreson.Controls.Add(this.taitouTxt);
            this.plPreson.Controls.Add(this.label2);
            this.plPreson.Controls.Add(this.label1);
            this.plPreson.Controls.Add(this.label3);
            this.plPreson.Controls.Add(this.label6);
            this.plPreson.Dock = DockStyle.Fill;
            this.plPreson.Location = new Point(3, 3);
            this.plPreson.Name = "plPreson";
            this.plPreson.Size = new Size(0x167, 0x127);
            this.plPreson.TabIndex = 7;
            this.label15.AutoSize = true;
            this.label15.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label15.ForeColor = Color.Red;
            this.label15.Location = new Point(100, 0x8d);
            this.label15.Name = "label15";
            this.label15.Size = new Size(130, 12);
            this.label15.TabIndex = 0x1a;
            this.label15.Text = "*电话为11位的纯数字";
            this.label14.AutoSize = true;
            this.label14.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label14.ForeColor = Color.Red;
            this.label14.Location = new Point(100, 0x51);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0xca, 12);
            this.label14.TabIndex = 0x19;
            this.label14.Text = "*抬头必须为中文,长度最好50以内";
            this.presonMobiletxt.BackColor = Color.White;
            this.presonMobiletxt.BorderStyle = BorderStyle.FixedSingle;
            this.presonMobiletxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.presonMobiletxt.ForeColor = Color.Black;
            this.presonMobiletxt.Location = new Point(100, 0x6d);
            this.presonMobiletxt.Name = "presonMobiletxt";
            this.presonMobiletxt.Size = new Size(0xe4, 0x1d);
            this.presonMobiletxt.TabIndex = 2;
            this.taitouTxt.BackColor = Color.White;
            this.taitouTxt.BorderStyle = BorderStyle.FixedSingle;
            this.taitouTxt.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.taitouTxt.ForeColor = Color.Black;
            this.taitouTxt.Location = new Point(0x62, 50);
            this.taitouTxt.Name = "taitouTxt";
            this.taitouTxt.Size = new Size(230, 0x1d);
            this.taitouTxt.TabIndex = 1;
            this.label2.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label2.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.label2.Location = new Point(20, 0x6d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4a, 0x17);
            this.label2.TabIndex = 20;
            this.label2.Text = "联系电话:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.label1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.label1.Location = new Point(20, 0x34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 0x17);
            this.label1.TabIndex = 0x13;
            this.label1.Text = "抬      头:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(0x153, 0x6f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x12, 0x16);
            this.label3.TabIndex = 0x16;
            this.label3.Text = "*";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label6.ForeColor = Color.Red;
            this.label6.Location = new Point(340, 0x37);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x12, 0x16);
            this.label6.TabIndex = 0x15;
            this.label6.Text = "*";
            this.label13.BackColor = Color.FromArgb(180, 0x66, 0x35);
            this.label13.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(0, -1);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x19c, 40);
            this.label13.TabIndex = 8;
            this.label13.Text = "购方信息";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            this.label13.UseCompatibleTextRendering = true;
            this.tabControl1.Controls.Add(this.tbPreson);
            this.tabControl1.Controls.Add(this.tbCompany);
            this.tabControl1.ItemSize = new Size(100, 0x19);
            this.tabControl1.Location = new Point(12, 0x2a);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x175, 0x14e);
            this.tabControl1.TabIndex = 9;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tbPreson.BackColor = Color.FromArgb(0xef, 0xe4, 0xb0);
            this.tbPreson.Controls.Add(this.plPreson);
            this.tbPreson.Location = new Point(4, 0x1d);
            this.tbPreson.Name = "tbPreson";
            this.tbPreson.Padding = new Padding(3);
            this.tbPreson.Size = new Size(0x16d, 0x12d);
            this.tbPreson.TabIndex = 0;
            this.tbPreson.Text = "个人";
            this.tbCompany.BackColor = Color.FromArgb(0xef, 0xe4, 0xb0);
            this.tbCompany.Controls.Add(this.plCompany);
            this.tbCompany.Location = new Point(4, 0x1d);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Padding = new Padding(3);
            this.tbCompany.Size = new Size(0x16d, 0x12d);
            this.tbCompany.TabIndex = 1;
            this.tbCompany.Text = "单位/企业";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xef, 0xe4, 0xb0);
            base.ClientSize = new Size(0x19b, 0x1aa);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmHangTianTicketInfoSetting";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "HangTianTicketInfoSetting";
            base.Activated += new EventHandler(this.FrmHangTianTicketInfoSetting_Activated);
            base.Load += new EventHandler(this.FrmHangTianTicketInfoSetting_Load);
            this.plCompany.ResumeLayout(false);
            this.plCompany.PerformLayout();
            this.plPreson.ResumeLayout(false);
            this.plPreson.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tbPreson.ResumeLayout(false);
            this.tbCompany.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
