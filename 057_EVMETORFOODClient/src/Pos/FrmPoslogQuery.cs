/*
 * Shows the POS log text for a date typed by the user and can delete that log file. The query
 * handler builds the file name from the log directory plus the date, reads the file with shared
 * access and fills the result box. It also stores the path in _filePath, which the delete handler
 * relies on. Delete therefore works only after a query has run, and it clears that state once the
 * file is gone.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using System.IO;


namespace EVMETOR.FOOD.Client.Pos
{
	public class FrmPoslogQuery : FrmChild
    {

        #region 变量

        /// <summary>
        /// Shared state between query and delete: the log path picked by the most recent query,
        /// empty when none is selected.
        /// </summary>
        string _filePath = string.Empty;

        private System.Windows.Forms.MaskedTextBox tBxDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tBxResult;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pneClsInfo;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        public FrmPoslogQuery()
		{
            InitializeComponent();
            // Today's date in the same shape the 0000-00-00 mask expects.
            tBxDate.Text = DateTime.Today.ToString("yyyy-MM-dd");

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the owned components are released so the base form disposes its own
            // controls too.
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tBxDate = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tBxResult = new System.Windows.Forms.TextBox();
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(515, 35);
            this.lbTitle.Text = "POS日志查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Size = new System.Drawing.Size(515, 399);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(424, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(323, 15);
            this.btnOK.Text = "删除(&D)";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 434);
            this.plBottom.Size = new System.Drawing.Size(515, 50);
            // 
            // tBxDate
            // 
            this.tBxDate.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxDate.Location = new System.Drawing.Point(325, 25);
            this.tBxDate.Mask = "0000-00-00";
            this.tBxDate.Name = "tBxDate";
            this.tBxDate.Size = new System.Drawing.Size(68, 21);
            this.tBxDate.TabIndex = 0;
            this.tBxDate.ValidatingType = typeof(System.DateTime);
            this.tBxDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBxDate_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "请输入查询日期（顺序：年 月 日  格式： YYYYMMDD）:";
            // 
            // tBxResult
            // 
            this.tBxResult.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tBxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tBxResult.Location = new System.Drawing.Point(2, 0);
            this.tBxResult.Multiline = true;
            this.tBxResult.Name = "tBxResult";
            this.tBxResult.ReadOnly = true;
            this.tBxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tBxResult.Size = new System.Drawing.Size(477, 268);
            this.tBxResult.TabIndex = 0;
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.tBxDate);
            this.pnlItemSelect.Controls.Add(this.label1);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(16, 19);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(483, 52);
            this.pnlItemSelect.TabIndex = 22;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(401, 24);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(481, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "查询日志";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(16, 85);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(483, 292);
            this.pnlItemList.TabIndex = 23;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.tBxResult);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(481, 270);
            this.pnlItem.TabIndex = 5;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(481, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "日志信息";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmPoslogQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 484);
            this.Name = "FrmPoslogQuery";
            this.Text = "FrmPoslogQuery";
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            this.pnlItem.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void FrmPoslogQuery_Load(object sender, EventArgs e)
        {
            tBxDate.Focus();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Reset before validation so an invalid date cannot leave an earlier path selected for
            // deletion.
            _filePath = string.Empty;
            tBxResult.Text = string.Empty;
            DateTime now;
            // A partly filled mask still keeps its literal dashes and fails to parse, which lands
            // in this message.
            if (!DateTime.TryParse(tBxDate.Text, out now))
            {
                MsgBox.Show("输入格式有问题!");
                tBxDate.Focus();
                return;
            }
            // The directory part of GSys.LogFile is kept up to its last backslash, then Pos, the
            // date as yyyyMMdd and .txt are appended.
            _filePath = GSys.LogFile.Substring(0, GSys.LogFile.LastIndexOf("\\")) + @"\Pos" + now.ToString("yyyyMMdd") + ".txt";
            if (!File.Exists(_filePath))
            {
                MsgBox.Show("日志不存在或给其他程序打开!");
                tBxDate.Focus();
                return;
            }
            FileStream fileStream;
            try
            {
                // Shared read/write access lets the log be viewed while another process keeps
                // writing to it; only IOException is caught below.
                fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (IOException)
            {
                MsgBox.Show("日志不存在或给其他程序打开!");
                tBxDate.Focus();
                return;
            }
            // The reader decodes the file as UTF-8 and the full text goes into the result box in
            // one read.
            StreamReader sr = new StreamReader(fileStream, System.Text.Encoding.UTF8);
            tBxResult.Text = sr.ReadToEnd();
            sr.Close();
            fileStream.Close();
            tBxDate.Focus();
        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // A query must have recorded a path first.
            if (string.IsNullOrEmpty(_filePath))
            {
                MsgBox.Show("请输入日期选择日志再删除!");
                return;
            }
            // Repeated because the file may have disappeared after the query.
            if (!File.Exists(_filePath))
            {
                MsgBox.Show("日志不存在或给其他程序打开!");
                return;
            }
            try
            {
                // Any failure, such as the file being locked, is shown with its message and the
                // path stays recorded for a retry.
                File.Delete(_filePath);
            }
            catch (Exception ex)
            {
                MsgBox.Show("删除失败，详细信息： \r\n" + ex.Message);
                return;
            }
            // Clearing both the path and the display means the next delete needs a fresh query.
            _filePath = string.Empty;
            tBxResult.Text = string.Empty;
            MsgBox.Show("日志删除成功!");
            tBxDate.Focus();
        }
        private void btnCan_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tBxDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the date box triggers the query button's handler.
            if (e.KeyCode == Keys.Enter && tBxDate.Text != string.Empty)
            {
                btnQuery.PerformClick();
            }
        }

    }
}
