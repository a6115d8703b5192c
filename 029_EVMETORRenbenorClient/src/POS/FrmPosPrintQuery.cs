/*
 * Shows the receipt print log for one day, chosen by date. The constructor puts today's date in
 * the masked date box. Clicking the query button, or pressing Enter in a non-empty date box, runs
 * btnQuery_Click. That handler parses the date, builds the log path in the folder of GSys.LogFile,
 * and loads the whole file as UTF-8 into the read-only result box. On a parse failure or a missing
 * file it shows a message and returns focus to the date box.
 */
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using t_rm_saleflow = EVMETOR.Renbenor.Model.Pos.t_rm_saleflow;
using t_rm_payflow = EVMETOR.Renbenor.Model.Pos.t_rm_payflow;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using EVMETOR.FOOD.Common;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.Renbenor.ExControls;
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;

namespace EVMETOR.Renbenor.Client.POS
{
    public class FrmPosPrintQuery : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private PanelFrameEx pnlItemList;
        private PanelEx pnlItem;
        private TextBox tBxResult;
        private PanelFrameTitleEx pneClsInfo;
        private PanelFrameEx pnlItemSelect;
        private ButtonEx btnQuery;
        private MaskedTextBox tBxDate;
        private Label label1;
        private PanelFrameTitleEx pnlSearch;

        /// <summary>
        /// Set during each query; cleared first so it stays empty when parsing fails.
        /// </summary>
        private string _filePath = string.Empty;

        public FrmPosPrintQuery()
        {
            InitializeComponent();

            tBxDate.Text = DateTime.Today.ToString("yyyy-MM-dd");
        }


        private void btnQuery_Click(object sender, EventArgs e)
        {
            _filePath = string.Empty;
            // Cleared before validation so a failed lookup never leaves an earlier day's log on
            // screen.
            tBxResult.Text = string.Empty;

            DateTime dt;
            if (!DateTime.TryParse(tBxDate.Text, out dt))
            {
                MsgBox.Show("输入格式有问题!");
                tBxDate.Focus();
                return;
            }
           
            // Keeps GSys.LogFile up to, but not including, its last backslash (its folder). It
            // then adds the prefix, the date as eight digits (yyyyMMdd) and ".txt", so each
            // calendar day maps to exactly one file.
            _filePath = GSys.LogFile.Substring(0, GSys.LogFile.LastIndexOf("\\")) + "\\小票" + dt.ToString("yyyyMMdd") + ".txt";

            if (!File.Exists(_filePath))
            {
                MsgBox.Show("POS打印日志不存在或给其他程序打开");
                tBxDate.Focus();
                return;
            }

            FileStream fs = new FileStream(_filePath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.UTF8);
            tBxResult.Text = sr.ReadToEnd();
            sr.Close();
            fs.Close();

            tBxDate.Focus();
        }

        private void tBxDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Ignores Enter on an empty box; otherwise it reuses the button's handler, so both
            // entry points behave the same.
            if (e.KeyCode == Keys.Enter && tBxDate.Text != string.Empty)
            {
                btnQuery.PerformClick();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlItemList = new PanelFrameEx(this.components);
            this.pnlItem = new PanelEx(this.components);
            this.tBxResult = new TextBox();
            this.pneClsInfo = new PanelFrameTitleEx(this.components);
            this.pnlItemSelect = new PanelFrameEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.tBxDate = new MaskedTextBox();
            this.label1 = new Label();
            this.pnlSearch = new PanelFrameTitleEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(521, 35);
            this.lbTitle.Text = "POS小票打印查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Size = new Size(521, 398);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new Point(426, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(316, 15);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Location = new Point(0, 433);
            this.plBottom.Size = new Size(521, 50);
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlItemList.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlItemList.BorderColorAss = Color.FromArgb(225, 229, 233);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new Point(19, 87);
            this.pnlItemList.Margin = new Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new Size(483, 292);
            this.pnlItemList.TabIndex = 25;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = DockStyle.None;
            this.pnlItem.Controls.Add(this.tBxResult);
            this.pnlItem.Dock = DockStyle.Fill;
            this.pnlItem.Location = new Point(1, 21);
            this.pnlItem.Margin = new Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new Padding(2, 0, 2, 2);
            this.pnlItem.Size = new Size(481, 270);
            this.pnlItem.TabIndex = 5;
            // 
            // tBxResult
            // 
            this.tBxResult.BackColor = SystemColors.ControlLightLight;
            this.tBxResult.Dock = DockStyle.Fill;
            this.tBxResult.Location = new Point(2, 0);
            this.tBxResult.Multiline = true;
            this.tBxResult.Name = "tBxResult";
            this.tBxResult.ReadOnly = true;
            this.tBxResult.ScrollBars = ScrollBars.Both;
            this.tBxResult.Size = new Size(477, 268);
            this.tBxResult.TabIndex = 0;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = Color.FromArgb(222, 227, 231);
            this.pneClsInfo.BorderBottomColor = Color.FromArgb(209, 213, 218);
            this.pneClsInfo.Dock = DockStyle.Top;
            this.pneClsInfo.Location = new Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new Size(481, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "打印信息";
            this.pneClsInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlItemSelect.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlItemSelect.BorderColorAss = Color.FromArgb(225, 229, 233);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.tBxDate);
            this.pnlItemSelect.Controls.Add(this.label1);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new Point(19, 21);
            this.pnlItemSelect.Margin = new Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new Size(483, 52);
            this.pnlItemSelect.TabIndex = 24;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = Color.Transparent;
            this.btnQuery.Location = new Point(401, 24);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(75, 23);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // tBxDate
            // 
            this.tBxDate.ImeMode = ImeMode.Close;
            this.tBxDate.Location = new Point(325, 25);
            this.tBxDate.Mask = "0000-00-00";
            this.tBxDate.Name = "tBxDate";
            this.tBxDate.Size = new Size(68, 21);
            this.tBxDate.TabIndex = 0;
            this.tBxDate.ValidatingType = typeof(DateTime);
            this.tBxDate.KeyDown += new KeyEventHandler(this.tBxDate_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(305, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "请输入查询日期（顺序：年 月 日  格式： YYYYMMDD）:";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = Color.FromArgb(222, 227, 231);
            this.pnlSearch.BorderBottomColor = Color.FromArgb(209, 213, 218);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Location = new Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new Size(481, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "查询日志";
            this.pnlSearch.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FrmPosPrintQuery
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(521, 483);
            this.Name = "FrmPosPrintQuery";
            this.Text = "FrmPosPrintQuery";
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            this.pnlItem.PerformLayout();
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
