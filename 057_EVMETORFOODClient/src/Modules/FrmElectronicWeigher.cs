/*
 * Keeps a list of networked weighing scales and sends the item rows passed to the constructor to
 * the scales selected in the grid. The list is one lazily built DataTable: the constructor binds
 * it to dgv1, the Load handler fills it from scaleaddress.ini (or, for the "K" type, from a second
 * ini file), and the save button writes it back. The ls_barscale code given to the constructor
 * decides which columns and controls appear and which branch of the download handler runs. Some
 * branches call native routines on Win32Uility with each scale's address; others write control and
 * data files and start an external program to do the transfer. Most actions that reach a scale use
 * only selected rows whose tag is "1" and whose ip is not blank.
 */
using System;
using Win32Uility = EVMETOR.Renbenor.Device.Balance.Win32Uility;
using PluFIle = EVMETOR.Renbenor.Device.Balance.PluFIle;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using System.IO;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device.Comm;
using System.Diagnostics;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Builds on FrmSetting, using its panels (pnlMain, pnlTitle, pnlFooter, lblNote) and its
    /// GetLocalSysParam, SetLocalSysParam and GetParmValue helpers for application settings. The
    /// designer gives pnlFooter zero height and hides it, so only the title and main panels show.
    /// </summary>
    public class FrmElectronicWeigher : FrmSetting
    {
        /// <summary>
        /// Scale-type code from the constructor. Handlers compare it with single-character codes
        /// such as "1", "4", "8", "C", "K" or "N" to pick columns, visible controls and the
        /// transfer routine; a code that matches no branch shows the waiting panel and does nothing
        /// else.
        /// </summary>
        private string ls_barscale;
        /// <summary>
        /// The scale list is saved here: one ini section per grid row, named "1", "2", … by row
        /// position, plus CONFIG/THREADNUM holding the row count. The "C" and "L" download branches
        /// also read labelformat from this file's app_env section.
        /// </summary>
        private string initFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form's
        /// own disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmElectronicWeigher));
            this.groupBoxEx3 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.buttonEx9 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.buttonEx7 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx6 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx5 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgv1 = new EVMETOR.ExControls.DataGridViewEx();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbBBarscale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonEx8 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.button1);
            this.pnlMain.Controls.Add(this.buttonEx8);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.cbBBarscale);
            this.pnlMain.Controls.Add(this.checkBox1);
            this.pnlMain.Controls.Add(this.groupBoxEx3);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.textBox1);
            this.pnlMain.Size = new System.Drawing.Size(684, 288);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(684, 49);
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.Text = "电子秤数据下传";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 337);
            this.pnlFooter.Size = new System.Drawing.Size(684, 0);
            this.pnlFooter.Visible = false;
            // 
            // groupBoxEx3
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx9);
            this.groupBoxEx3.Controls.Add(this.waiting1);
            this.groupBoxEx3.Controls.Add(this.buttonEx7);
            this.groupBoxEx3.Controls.Add(this.buttonEx6);
            this.groupBoxEx3.Controls.Add(this.buttonEx5);
            this.groupBoxEx3.Controls.Add(this.buttonEx4);
            this.groupBoxEx3.Controls.Add(this.buttonEx3);
            this.groupBoxEx3.Controls.Add(this.buttonEx2);
            this.groupBoxEx3.Controls.Add(this.buttonEx1);
            this.groupBoxEx3.Controls.Add(this.dgv1);
            this.groupBoxEx3.Location = new System.Drawing.Point(10, 3);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(669, 225);
            this.groupBoxEx3.TabIndex = 4;
            this.groupBoxEx3.TabStop = false;
            this.groupBoxEx3.Text = "电子秤列表";
            // 
            // buttonEx9
            // 
            this.buttonEx9.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx9.Location = new System.Drawing.Point(598, 14);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(64, 23);
            this.buttonEx9.TabIndex = 9;
            this.buttonEx9.Text = "全选";
            this.buttonEx9.UseVisualStyleBackColor = true;
            this.buttonEx9.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // waiting1
            // 
            this.waiting1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(181)))), ((int)(((byte)(70)))));
            this.waiting1.Location = new System.Drawing.Point(224, 110);
            this.waiting1.Name = "waiting1";
            this.waiting1.Size = new System.Drawing.Size(221, 61);
            this.waiting1.TabIndex = 8;
            // 
            // buttonEx7
            // 
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(598, 118);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(64, 23);
            this.buttonEx7.TabIndex = 7;
            this.buttonEx7.Text = "信息";
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.Click += new System.EventHandler(this.buttonEx7_Click);
            // 
            // buttonEx6
            // 
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(598, 196);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(64, 23);
            this.buttonEx6.TabIndex = 6;
            this.buttonEx6.Text = "退出";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Click += new System.EventHandler(this.buttonEx6_Click);
            // 
            // buttonEx5
            // 
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Location = new System.Drawing.Point(598, 170);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(64, 23);
            this.buttonEx5.TabIndex = 5;
            this.buttonEx5.Text = "增量";
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(598, 92);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(64, 23);
            this.buttonEx4.TabIndex = 4;
            this.buttonEx4.Text = "保存";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(598, 144);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(64, 23);
            this.buttonEx3.TabIndex = 3;
            this.buttonEx3.Text = "下传";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(598, 66);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(64, 23);
            this.buttonEx2.TabIndex = 2;
            this.buttonEx2.Text = "删除";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(598, 40);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(64, 23);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.Text = "增加";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // dgv1
            // 
            this.dgv1.AllowPaging = false;
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgv1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv1.ColumnHeadersHeight = 20;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv1.Direction = null;
            this.dgv1.DtSource = null;
            this.dgv1.Editcolor = System.Drawing.Color.Snow;
            this.dgv1.EnableHeadersVisualStyles = false;
            this.dgv1.FooterVisible = false;
            this.dgv1.IsDataLoading = false;
            this.dgv1.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgv1.ListColumn")));
            this.dgv1.Location = new System.Drawing.Point(6, 18);
            this.dgv1.Name = "dgv1";
            this.dgv1.PageCount = 0;
            this.dgv1.PageIndex = 1;
            this.dgv1.PageSize = 20;
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowNoVisible = true;
            this.dgv1.RowTemplate.Height = 23;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv1.Size = new System.Drawing.Size(586, 201);
            this.dgv1.SortName = null;
            this.dgv1.SummaryRowSpace = 0;
            this.dgv1.TabIndex = 0;
            this.dgv1.TotalCount = 0;
            this.dgv1.UserKeyDowns = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(16, 247);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "下载商品描述";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBBarscale.FormattingEnabled = true;
            this.cbBBarscale.Items.AddRange(new object[] {
            "0: S1字体",
            "1: S2字体",
            "2: S3字体",
            "3: S4字体",
            "4: S5字体",
            "5: M1字体",
            "6: M2字体",
            "7: M3字体",
            "8: M4字体",
            "9: M5字体",
            "20: G3字体",
            "21: G4字体",
            "22: G1字体",
            "23: G2字体",
            "24: G5字体",
            "25: G6字体"});
            this.cbBBarscale.Location = new System.Drawing.Point(163, 243);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = new System.Drawing.Size(103, 20);
            this.cbBBarscale.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "商品名称字体";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "顶尖上位机程序Bin目录：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(163, 242);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(181, 21);
            this.textBox1.TabIndex = 19;
            // 
            // buttonEx8
            // 
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Location = new System.Drawing.Point(350, 240);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(37, 23);
            this.buttonEx8.TabIndex = 20;
            this.buttonEx8.Text = "...";
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.Click += new System.EventHandler(this.buttonEx8_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(457, 243);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmElectronicWeigher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 337);
            this.Name = "FrmElectronicWeigher";
            this.Text = "FrmElectronicWeigher";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.groupBoxEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container passed to every ButtonEx and the group box as they are built; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBoxEx groupBoxEx3;
        private ButtonEx buttonEx4;
        private ButtonEx buttonEx3;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx1;
        /// <summary>
        /// The grid shows weighterSet. Its selected rows decide which scales the download,
        /// increment and delete buttons act on, and the save button writes every row, selected or
        /// not.
        /// </summary>
        private DataGridViewEx dgv1;
        private ButtonEx buttonEx6;
        private ButtonEx buttonEx5;
        /// <summary>
        /// Shown only for the "C" and "L" types, and only when the app_env item-memo setting is
        /// "1". When ticked, those branches also write one description record for each non-blank
        /// other3, other4 or other5 value.
        /// </summary>
        private CheckBox checkBox1;
        /// <summary>
        /// Font choice for the "8" type. Each item begins with a number and a colon, and the
        /// download parses the text before ':' as the font size, so any new entry must keep that
        /// form.
        /// </summary>
        private ComboBox cbBBarscale;
        /// <summary>
        /// label1, label2 and checkBox1 sit at almost the same spot under the grid. Load shows
        /// label1 only for "8", label2 only for "1" and checkBox1 only for "C" or "L", so at most
        /// one of them is visible.
        /// </summary>
        private Label label1;
        private ButtonEx buttonEx7;
        private Label label2;
        /// <summary>
        /// Directory typed or browsed for the "1" type. The download looks for system.cfg in it,
        /// and the save button stores it as Dj_bin_directory.
        /// </summary>
        private TextBox textBox1;
        private ButtonEx buttonEx8;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Hidden by the designer; when clicked it opens FrmPDJset as a modal dialog.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Busy panel over the grid. The download handler shows it on entry and hides it in its
        /// finally block.
        /// </summary>
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
        /// <summary>
        /// Select-all button; each click selects every row or clears the selection, see
        /// btnSelectAll_Click.
        /// </summary>
        private ButtonEx buttonEx9;

        #endregion

        #region 用到的参数



        /// <summary>
        /// Item rows from the caller. Branches that build records themselves read columns such as
        /// item_no, item_name, sale_price, weighing, partno, usedate, flow, bartype, tare,
        /// packweight and other1–other5. The other branches send a data file prepared beforehand
        /// instead.
        /// </summary>
        private DataRow[] dataSource;
        /// <summary>
        /// Backing field for weighterSet; stays null until the property is first read.
        /// </summary>
        DataTable mWeighterSet;
        /// <summary>
        /// Name of a prepared data file. Most branches join it to the application base directory;
        /// the "4"/"I" branch writes it unchanged as the first line of Transscale.ini.
        /// </summary>
        private string filename;
        /// <summary>
        /// Only the "P" branch uses pformat, writing it to DBConfig.ini as BCDFmt.
        /// </summary>
        string pformat;
        /// <summary>
        /// Only the "P" branch uses ptype, writing it to DBConfig.ini as BCDTyp.
        /// </summary>
        string ptype;
        #endregion

        /// <summary>
        /// The steps must run in this order. InitializeComponent creates dgv1 and waiting1 before
        /// they are used, InitWeighters binds the still-empty weighterSet, and the Load handler
        /// fills that table. Rows added on Load therefore reach the grid through the binding rather
        /// than by a second bind.
        /// </summary>
        public FrmElectronicWeigher(DataRow[] lsdataSource,string ls_barscale, string file_name, string pFormat, string pType)
        {
            InitializeComponent();
            this.ls_barscale = ls_barscale;
            filename = file_name;
            dataSource = lsdataSource;
            pformat = pFormat;
            ptype = pType;
            // Hidden until a download starts, so it does not cover the grid while the list is
            // edited.
            this.waiting1.Visible = false;
            InitData();
            InitWeighters();
            // The handler is attached after binding, so the column lookups in Load find the
            // columns InitWeighters created.
            this.Load += new System.EventHandler(this.FrmElectronicWeigher_Load);
        }

        private DataTable weighterSet
        {
            get
            {
                // The table is built once and then returned every time. Load, the add and delete
                // buttons and the grid therefore all work on the same rows.
                if (mWeighterSet == null)
                {
                    // id is the only Int32 column. That makes buttonEx1_Click's Max(id) numeric,
                    // and it means any value stored in id (including strings read from ini files)
                    // must convert to an integer.
                    mWeighterSet = new DataTable();
                    // Column order matters: buttonEx1_Click fills a new row by index 0 to 5, so
                    // id, name, ip, port, describe and tag must stay in these positions.
                    mWeighterSet.Columns.Add("id", typeof(System.Int32));
                    mWeighterSet.Columns.Add("name", typeof(System.String));
                    mWeighterSet.Columns.Add("ip", typeof(System.String));
                    mWeighterSet.Columns.Add("port", typeof(System.String));
                    mWeighterSet.Columns.Add("describe", typeof(System.String));
                    mWeighterSet.Columns.Add("tag", typeof(System.String));
                    mWeighterSet.Columns.Add("type_id", typeof(System.String));
                    mWeighterSet.Columns.Add("as_rxport", typeof(System.String));
                    mWeighterSet.Columns.Add("as_model", typeof(System.String));
                    mWeighterSet.Columns.Add("as_display", typeof(System.String));
                    mWeighterSet.Columns.Add("as_sections", typeof(System.String));
                    mWeighterSet.Columns.Add("as_group", typeof(System.String));
                    mWeighterSet.Columns.Add("as_logpath", typeof(System.String));
                    mWeighterSet.Columns.Add("as_isk", typeof(System.String));
                }
                return mWeighterSet;
            }
        }

        /// <summary>
        /// Fills weighterSet from the saved ini data and sets which controls show for the current
        /// scale type. Runs once when the form first loads.
        /// </summary>
        private void FrmElectronicWeigher_Load(object sender, EventArgs e)
        {
            // On first run scaleaddress.ini is created empty and given THREADNUM 0. The stream is
            // closed at once so the ini write can open the file.
            if (!System.IO.File.Exists(initFile))
            {
                System.IO.FileStream fsini = System.IO.File.Create(initFile);
                fsini.Close();
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            }

            // THREADNUM is the row count last written by buttonEx4_Click; it limits how many
            // numbered sections are read below.
            string THREADNUM = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);

            // Only the "N" type uses this file. Load creates it when missing, which lets the
            // existence check in the "N" download branch pass.
            string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\bizerbaconfig.ini";
            if (ls_barscale == "N")
            {
                // For "N" the first column is relabelled as a sequence number instead of the
                // scale-number heading.
                this.dgv1.Columns["id"].HeaderText = "序号";
                if (!System.IO.File.Exists(iniFile))
                {
                    System.IO.FileStream fsini = System.IO.File.Create(iniFile);
                    fsini.Close();
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", "0", iniFile);
                }
            }

            // If THREADNUM is not a number, DialogResult is set to Cancel, which closes the form
            // when it is shown modally. TryParse leaves THREADNUMI at 0, so the loop below reads
            // no rows.
            int THREADNUMI = 0;
            if (!int.TryParse(THREADNUM, out THREADNUMI))
            {
                this.DialogResult = DialogResult.Cancel;
            }

            int irow = 0;

            // Sections are read as "1" through THREADNUM, the same numbering the save loop uses.
            // Example: THREADNUM "3" reads sections "1", "2" and "3".
            for (int i = 0; i < THREADNUMI; i++)
            {
                irow++;
                DataRow dr = weighterSet.NewRow();
                // The id text is converted to the Int32 column when assigned, so a section with a
                // blank or non-numeric id cannot be stored.
                dr["id"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "id", "", initFile);
                dr["name"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "name", "", initFile);
                dr["ip"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "ip", "", initFile);
                dr["port"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "port", "", initFile);
                dr["describe"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "desc", "", initFile);
                dr["type_id"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "type_id", "", initFile);
                // Every loaded row gets tag "1", the value the download branches require before
                // they send to a scale.
                dr["tag"] = "1";
                // The "K" type reads its extra per-scale fields; RxPort defaults to "3000" and
                // LogsPath to the application base directory. Other types clear those fields and
                // mark as_isk "0". They leave as_rxport unset, so it is DBNull and saves as an
                // empty string.
                if (ls_barscale == "K")
                {
                    dr["as_rxport"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "RxPort", "3000", initFile);
                    dr["as_model"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "Model", "", initFile);
                    dr["as_display"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "Display", "", initFile);
                    dr["as_sections"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "Sections", "", initFile);
                    dr["as_group"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "Group", "", initFile);
                    dr["as_logpath"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(irow.ToString(), "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, initFile);
                    dr["as_isk"] = "1";
                }
                else
                {
                    dr["as_model"] = "";
                    dr["as_display"] = "";
                    dr["as_sections"] = "";
                    dr["as_group"] = "";
                    dr["as_logpath"] = "";
                    dr["as_isk"] = "0";
                }
                weighterSet.Rows.Add(dr);
            }

            string iniFile1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";
            // For "K", the second ini file is used only when scaleaddress.ini listed no rows. Its
            // sections are "scale01", "scale02", … to match the two-digit names the save loop
            // writes. For i = 0, sid is "01", the section read is scale01, and the Int32 id column
            // stores 1.
            if (THREADNUMI == 0 && ls_barscale == "K")
            {
                int scaleCount = 0;
                // A missing or non-numeric scales count leaves scaleCount at 0, so no rows are
                // added.
                int.TryParse(EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("config", "scales", "0", iniFile1), out scaleCount);

                for (int i = 0; i < scaleCount; i++)
                {
                    string sid = (i + 1).ToString("00");
                    DataRow scaleRow = weighterSet.NewRow();
                    scaleRow["id"] = sid;
                    scaleRow["ip"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "IPAddress", "127.0.0.1", iniFile1);
                    scaleRow["port"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "TxPort", "3001", iniFile1);
                    scaleRow["as_rxport"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "RxPort", "3000", iniFile1);
                    scaleRow["type_id"] = "K";
                    scaleRow["as_model"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "Model", "GAMMA500", iniFile1);
                    scaleRow["as_display"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "Display", "0", iniFile1);
                    scaleRow["as_sections"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "Sections", "0", iniFile1);
                    scaleRow["as_group"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "Group", "0", iniFile1);
                    scaleRow["as_logpath"] = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("scale" + sid, "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, iniFile1);
                    scaleRow["as_isk"] = "1";
                    scaleRow["tag"] = "1";
                    weighterSet.Rows.Add(scaleRow);
                }

            }

            // The checkbox starts hidden and is shown again only for "C" or "L" below.
            checkBox1.Visible = false;
            if (ls_barscale == "C" || ls_barscale == "L")
            {
                // For "C" and "L" the name column holds the scale's prefix code used in the
                // transfer files, and describe holds a group number; the headers are renamed to
                // match.
                this.dgv1.Columns["id"].HeaderText = "序号";
                this.dgv1.Columns["name"].HeaderText = "秤号";
                this.dgv1.Columns["describe"].HeaderText = "组号";
                checkBox1.Visible = GetLocalSysParam("app_env", "dibal_item_memo", "0") == "1";
            }

            // The increment button shows for "7", "N" and "R", but buttonEx5_Click only has code
            // for "7".
            buttonEx5.Visible = ls_barscale == "7" || ls_barscale == "N" || ls_barscale == "R";
            label1.Visible = cbBBarscale.Visible = ls_barscale == "8";

            if (ls_barscale == "8")
            {
                // Restores the last saved font choice; the default "2: S3字体" is one of the listed
                // items.
                cbBBarscale.Text = GetLocalSysParam("app_env", "sm80xp_namefont", "2: S3字体");
                // If a reg.bat exists under bin, it runs with bin as the current directory, which
                // the new process inherits. The directory is then set back to the application
                // base. Process.Start does not wait, so the batch keeps running after Load
                // returns.
                string ini_file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"bin\reg.bat";
                if (System.IO.File.Exists(ini_file))
                {
                    System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"bin");
                    System.Diagnostics.Process.Start(ini_file);
                    System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                }
            }

            // The folder box, its browse button, its label and the info button are only for the
            // "1" type.
            label2.Visible = buttonEx8.Visible = textBox1.Visible = buttonEx7.Visible = ls_barscale == "1";
            if (ls_barscale == "1")
            {
                // The saved folder, or the fixed default, is placed in the box; it is stored again
                // only when the save button is pressed.
                textBox1.Text = GetLocalSysParam("app_env", "Dj_bin_directory", @"C:\LB-MNC\bin");
            }

            string partNo = GetLocalSysParam("app_env", "bs_part", "22");
            if ((partNo ?? "").Trim().Length == 0 || (partNo ?? "").Trim() == "全部")
            {
                partNo = "%";
            }
        }


        /// <summary>
        /// Column layout for the "K" type. It matches GetBalanceItemColums except that port is
        /// labelled as the send port and a receive-port column for as_rxport follows it.
        /// </summary>
        public  List<object> GetBalanceItemColumsK345()
        {
            return new List<object>()
            {
                new DataColumnParm("id","秤号",60,AlignmentMethod.Center, false)
                , new DataColumnParm("name", "秤名", 60, AlignmentMethod.Center, false)
                , new DataColumnParm("ip", "IP地址", 90, AlignmentMethod.Center, false)
                , new DataColumnParm("port", "发送端口", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_rxport", "接收端口", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("describe", "描述",150,AlignmentMethod.Center, false)
                , new DataColumnParm("type_id", "电子称型号", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_model", "电子称子类", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_group", "组号", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.Center, false)
                ,new DataColumnParm("tag", "", 100, AlignmentMethod.Left,false, GlobalFormatType.Text, PriceGrantType.Sell, false,true)
            };
        }
        /// <summary>
        /// Column layout for every type except "K". It has one port column and no receive port,
        /// although the table still carries as_rxport.
        /// </summary>
        public List<object> GetBalanceItemColums()
        {
            return new List<object>()
            {
                new DataColumnParm("id","秤号",60,AlignmentMethod.Center, false)
                , new DataColumnParm("name", "秤名", 60, AlignmentMethod.Center, false)
                , new DataColumnParm("ip", "IP地址", 90, AlignmentMethod.Center, false)
                , new DataColumnParm("port", "端口", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("describe", "描述",150,AlignmentMethod.Center, false)
                , new DataColumnParm("type_id", "电子称型号", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_model", "电子称子类", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_group", "组号", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.Center, false)
                , new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.Center, false)
                ,new DataColumnParm("tag", "", 100, AlignmentMethod.Left,false, GlobalFormatType.Text, PriceGrantType.Sell, false,true)
            };
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitWeighters()
        {
            // Load later looks up columns by name ("id", "name", "describe"). Those lookups need
            // this layout to be applied here, which the constructor does before Load runs.
            this.dgv1.ListColumn = (ls_barscale == "K" ? GetBalanceItemColumsK345() : GetBalanceItemColums());
            dgv1.SetDataGridViewColumns();
            dgv1.DtSource = weighterSet;
            dgv1.DataBind();
        }


        /// <summary>
        /// 下传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx3_Click(object sender, EventArgs e)
        {

            // Both guards return before the waiting panel is shown: an empty grid or no selection
            // only shows a message. Every branch after this point works from the selected rows or
            // from files, never from unselected rows.
            if (dgv1.Rows.Count == 0)
            {
                MsgBox.Show("请先增加电子秤！");
                return;
            }

            if (dgv1.SelectedRows.Count == 0)
            {
                MsgBox.Show("请先选择一个电子秤！");
                return;
            }

            // There is no catch, so an exception in any branch skips its remaining scales and
            // messages. The finally block still hides the waiting panel, including on the early
            // returns inside the branches.
            try
            {
                this.waiting1.Visible = true;

                #region 00
                // Type "1": for each qualifying scale, connect through PBusConnectEx, send every
                // item as a PLU, optionally send message texts, then disconnect. Results are
                // collected into one message shown at the end.
                if (ls_barscale == "1")
                {

                    // The paths and address are kept in StringBuilders because the Win32Uility
                    // calls take StringBuilder arguments; IPAdd and Ret are cleared and refilled
                    // for each scale and message.
                    StringBuilder DBFFile = new StringBuilder();
                    StringBuilder ConfigFile = new StringBuilder();
                    StringBuilder IPAdd = new StringBuilder();
                    StringBuilder Ret = new StringBuilder();

                    DBFFile.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "lfzk.dat");
                    // The default configuration path is system.cfg under the directory typed in
                    // textBox1, with trailing backslashes stripped. When that file is missing, the
                    // path is replaced by the system.cfg in the application directory and the
                    // operator is shown the garbled-name notice.
                    ConfigFile.Append(textBox1.Text.TrimEnd('\\') + "\\system.cfg");
                    if (!System.IO.File.Exists(ConfigFile.ToString()))
                    {
                        ConfigFile.Remove(0, ConfigFile.Length);
                        ConfigFile.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "system.cfg");
                        MsgBox.Show("如果电子秤打印的品名乱码，请在安装了顶尖上位机程序的电脑上下传!");
                    }
                    // syncStr gets one success or failure line per scale in the order the rows are
                    // selected.
                    string syncStr = "";
                    // A bs_weight_unit of "7" picks the other pair of unit codes in the weightunit
                    // choice below.
                    string for_weigh_unit = GetLocalSysParam("app_env", "bs_weight_unit", "");

                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {

                            IPAdd.Remove(0, IPAdd.Length);
                            IPAdd.Append(dr["ip"].ToString().Trim());
                            // A negative result adds a failure line and moves on to the next
                            // scale. That scale then gets no PLU transfer, no messages and no
                            // disconnect call.
                            int ret = Win32Uility.PBusConnectEx(DBFFile, ConfigFile, IPAdd);
                            if (ret < 0)
                            {
                                syncStr += (IPAdd + "传输失败!\n");
                                continue;
                            }
                            if (ret >= 0)
                            {
                                // Only slot 0 of the four-element array is used. It is assigned
                                // again after each item's fields are filled, just before
                                // PBusTransferPLUCluster sends the array.
                                Win32Uility.TPlu plu = new Win32Uility.TPlu();
                                Win32Uility.TPlu[] plus = new Win32Uility.TPlu[4];
                                plus[0] = plu;
                                foreach (DataRow itemRow in dataSource)
                                {
                                    // The name always becomes exactly 18 characters: "Milk" gets
                                    // 14 trailing spaces, and anything longer than 18 is cut.
                                    plu.Name = itemRow["item_name"].ToString().Trim().PadRight(18).Substring(0, 18);
                                    int lfNo = 0;
                                    // LFCode is the numeric item number, or 0 when item_no is not
                                    // an integer; code keeps the trimmed text either way.
                                    int.TryParse(itemRow["item_no"].ToString().Trim(), out lfNo);
                                    plu.LFCode = lfNo;
                                    plu.code = itemRow["item_no"].ToString().Trim();
                                    int bcodetype = 0;
                                    int.TryParse(itemRow["bartype"].ToString().Trim(), out  bcodetype);
                                    plu.barcode = bcodetype;
                                    // The price is rounded half away from zero to cents and sent
                                    // as a whole number of cents. Example: "12.345" rounds to
                                    // 12.35, times 100 is 1235.00, formatted "0" gives 1235. A
                                    // blank or non-numeric sale_price makes decimal.Parse throw
                                    // and ends the download.
                                    decimal price = Math.Round(decimal.Parse(itemRow["sale_price"].ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100;
                                    plu.unitprice = int.Parse(price.ToString("0"));
                                    // Unit code choice: weighing "2" sends 9 when bs_weight_unit
                                    // is "7", otherwise 10. Any other weighing value sends 7 or 4
                                    // on the same rule.
                                    if (itemRow["weighing"].ToString().Trim() == "2")
                                    {
                                        if (for_weigh_unit == "7")
                                        {
                                            plu.weightunit = 9;
                                        }
                                        else
                                        {
                                            plu.weightunit = 10;
                                        }
                                    }
                                    else
                                    {
                                        if (for_weigh_unit == "7")
                                        {
                                            plu.weightunit = 7;
                                        }
                                        else
                                        {
                                            plu.weightunit = 4;
                                        }
                                    }
                                    int deptment = 0;
                                    int.TryParse(itemRow["partno"].ToString().Trim(), out deptment);
                                    plu.deptment = deptment;
                                    // Shelf life is always sent as 0.
                                    int shleftime = 0;
                                    plu.shleftime = shleftime;
                                    int packagetype = 0;
                                    // A packtype or tare that does not parse is sent as 0.
                                    int.TryParse(itemRow["packtype"].ToString().Trim(), out packagetype);
                                    plu.packagetype = packagetype;
                                    double tare = 0;
                                    double.TryParse(itemRow["tare"].ToString().Trim(), out tare);
                                    plu.tare = tare;
                                    int packageweight = 0;
                                    int.TryParse(itemRow["packweight"].ToString().Trim(), out packageweight);
                                    // packweight is parsed a second time as a decimal and
                                    // formatted with "0", which rounds to a whole number, so 1.5
                                    // is sent as 2. A blank or non-numeric packweight gives 0.
                                    decimal.TryParse(itemRow["packweight"].ToString().Trim(), out price);
                                    plu.packageweight = int.Parse(price.ToString("0"));

                                    byte messge1 = 0;
                                    // Only the first character of the trimmed value counts.
                                    // PadRight(1) turns an empty value into a space, so indexing
                                    // cannot fail. A digit gives 0–9 and anything else gives 0;
                                    // for example "3abc" sends 3.
                                    char c = itemRow["other1"].ToString().Trim().PadRight(1)[0];
                                    byte.TryParse(c.ToString(), out messge1);
                                    plu.message1 = messge1;
                                    byte messge2 = 0;
                                    c = itemRow["other2"].ToString().Trim().PadRight(1)[0];
                                    byte.TryParse(c.ToString(), out messge2);
                                    plu.message2 = messge2;
                                    byte messge3 = 0;
                                    c = itemRow["other3"].ToString().Trim().PadRight(1)[0];
                                    byte.TryParse(c.ToString(), out messge3);
                                    // multilabel is always 0.
                                    plu.multilabel = 0;
                                    
                                    plus[0] = plu;
                                    Win32Uility.PBusTransferPLUCluster(plus);
                                }
                            }
                            // Messages are sent only when the app_env message-download setting is
                            // "1" and the .dbf message file exists in the application directory.
                            // They go over the connection still open for this scale.
                            if (GetLocalSysParam("app_env", "Aclas_down_msg", "0") == "1" && System.IO.File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"AclasMsg.dbf"))
                            {
                                DataTable dt = DBFUility.ReadTableFDBF(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"AclasMsg.dbf");
                                if (dt == null || dt.Rows.Count == 0)
                                {
                                    // An empty or unreadable table sends no messages, and the
                                    // disconnect call below still runs.
                                    dt = new DataTable();
                                }
                                foreach (DataRow msgRow in dt.Rows)
                                {
                                    // m1 gives the message number. A non-blank m1 that is not an
                                    // integer leaves the number at 0 and still passes the check,
                                    // so that row is sent as message 0.
                                    string scale = SIString.TryStr(msgRow["m1"]).Trim();
                                    int le = 0;
                                    int.TryParse(scale, out le);
                                    if (scale.Length != 0 && le >= 0)
                                    {
                                        // The text joins m1 through m8 with CRLF, and m1 itself is
                                        // its first line.
                                        scale = (SIString.TryStr(msgRow["m1"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m2"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m3"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m4"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m5"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m6"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m7"]).Trim() + "\r\n" + SIString.TryStr(msgRow["m8"]).Trim());
                                        // The loop repeats until no blank lines remain, because
                                        // one Replace pass only halves a run. Example: three empty
                                        // fields in a row give four CRLFs; the first pass leaves
                                        // two and the second leaves one.
                                        while (scale.IndexOf("\r\n\r\n") >= 0)
                                        {
                                            scale = scale.Replace("\r\n\r\n", "\r\n");
                                        }

                                        // One trailing CRLF, left by empty last fields, is removed
                                        // so the message does not end with a blank line.
                                        if (scale.Length >= 2 && scale.Substring(scale.Length - 2) == "\r\n")
                                        {
                                            scale = scale.Remove(scale.Length - 2);
                                        }
                                        if (scale.Length > 0)
                                        {
                                            Ret.Remove(0, Ret.Length);
                                            Ret.Append(scale);
                                            // The Ret buffer is reused for each message, and its
                                            // current length is passed with it.
                                            Win32Uility.PBusTransferMessage(le, Ret, Ret.Length);
                                        }
                                    }
                                }
                            }
                            Win32Uility.PBusDisConnectEx(IPAdd);
                            // Only a result of exactly 0 is reported as success. A positive result
                            // still went through the transfer but is listed as a failure.
                            if (ret == 0)
                            {
                                syncStr += (IPAdd + "传输成功!\n");
                            }
                            else
                            {
                                syncStr += (IPAdd + "传输失败!\n");
                            }
                        }
                    }
                    // One message box covers every scale; its text is empty when no selected row
                    // had tag "1" and an ip.
                    MsgBox.Show(syncStr);
                    #endregion
                }
                else if (ls_barscale == "4" || ls_barscale == "I")
                {

                    string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
                    // Transscale.ini is rewritten on every run: the data file name on the first
                    // line, then the id of each qualifying selected scale on its own line.
                    string iniFile1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Transscale.ini";

                    if (dgv1.SelectedRows.Count == 0)
                    {
                        return;
                    }

                    System.IO.FileStream fs = new System.IO.FileStream(iniFile1, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, Encoding.GetEncoding("gb2312"));
                    sw.WriteLine(filename);
                    int ii = 0;
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            sw.WriteLine(dr["id"].ToString());
                            ii++;
                        }
                    }
                    sw.Close();
                    fs.Close();
                    // With no qualifying scale the file has already been rewritten with just the
                    // file name, but no transfer routine is called.
                    if (ii == 0)
                    {
                        return;
                    }

                    // "4" calls Transfer_Ethernet. "I" calls Transfer_Ethernet_EX with the same
                    // file and 0 as its second argument. Neither result is checked.
                    if (ls_barscale == "4")
                    {
                        Win32Uility.Transfer_Ethernet(iniFile1);
                    }
                    else
                    {
                        Win32Uility.Transfer_Ethernet_EX(iniFile1, 0);
                    }
                }

                #region 02
                else if (ls_barscale == "7")
                {
                    // Type "7": the prepared data file under the application base directory is
                    // sent to each qualifying scale with dnallprice.
                    string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;

                    StringBuilder retstr = new StringBuilder();
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string no = dr["id"].ToString().Trim();
                            // Owner.Handle needs the form to be shown with an owner; without one
                            // this line throws. buttonEx5_Click passes the form's own handle to
                            // addprice instead.
                            int ret = Win32Uility.dnallprice(Owner.Handle.ToInt32(), dr["ip"].ToString().Trim(), iniFile);
                            // Results -1 to -10 each add the scale id and an error text. Any other
                            // result, including 0, adds nothing, so a message with only the prefix
                            // means no listed error occurred.
                            switch (ret)
                            {
                                case -1:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，打开错误；");
                                        break;
                                    }
                                case -2:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，Socket.dll库文件错误；");
                                        break;
                                    }
                                case -3:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，网络连接错误； ");
                                        break;
                                    }
                                case -4:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，网络异步模式错误；");
                                        break;
                                    }
                                case -5:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，发送数据错误； ");
                                        break;
                                    }
                                case -6:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，接受数据错误； ");
                                        break;
                                    }
                                case -7:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，通讯超时错误； ");
                                        break;
                                    }
                                case -8:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，接收数据校和错误； ");
                                        break;
                                    }
                                case -9:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，增加plu库错误；");
                                        break;
                                    }
                                case -10:
                                    {
                                        retstr.Append(no);
                                        retstr.Append("号秤，秤返回错误； ");
                                        break;
                                    }
                            }
                        }
                        // This call is inside the foreach, so one box appears per selected row,
                        // each showing all the errors collected so far.
                        MsgBox.Show("下传结束！  " + retstr.ToString());
                    }
                }
                #endregion

                #region 04
                else if (ls_barscale == "8")
                {
                    // ok1 records that at least one selected row qualified; succeed records that
                    // at least one PLU was accepted by any scale.
                    bool ok1 = false;
                    bool succeed = false;
                    StringBuilder retstr = new StringBuilder();

                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string sip = dr["ip"].ToString().Trim();
                            // The port comes from the scale's IP address: 2000 plus the last
                            // octet, see GetPortFromIP.
                            int port = GetPortFromIP(sip);
                            int hd = Win32Uility.Connect(sip, port);
                            try
                            {
                                // The continue leaves through the finally block, so Disconnect
                                // runs with the result of the failed Connect as well.
                                if (hd <= 0)
                                {
                                    retstr.AppendLine(sip + "连不上!");
                                    continue;
                                }

                                for (int i = 0; i < dataSource.Length; i++)
                                {
                                    PluFIle Plu = new PluFIle();
                                    Plu.Initialize();

                                    string itemNo = dataSource[i]["item_no"].ToString().Trim();
                                    // The item number is left-padded with zeros to five
                                    // characters, and longer numbers are cut to their first five.
                                    // Example: "42" becomes "00042" and "1234567" becomes "12345".
                                    // An item number that is still not an integer skips the item
                                    // without a message.
                                    itemNo = itemNo.PadLeft(5, '0').Substring(0, 5);
                                    int plu = 0;
                                    if (int.TryParse(itemNo, out plu))
                                    {
                                        Plu.PLUNo = plu;
                                        // Only the first character of weighing is checked: "2"
                                        // gives WeightUnit 1, and anything else (including blank)
                                        // gives 0.
                                        Plu.WeightUnit = dataSource[i]["weighing"].ToString().Trim().PadRight(1).Substring(0, 1) == "2" ? 1 : 0;
                                        Plu.UPriceOverride = 0;

                                        decimal uPrice = decimal.Parse(dataSource[i]["sale_price"].ToString().Trim());
                                        // The price is truncated to cents rather than rounded.
                                        // Example: 3.999 gives 399, where the "1" branch would
                                        // send 400.
                                        Plu.UPrice = (int)(uPrice * 100);
                                        Plu.BarFormat = 5;
                                        // EANFlags comes from the pos_plu_freshno setting (default
                                        // "22"); a non-numeric setting makes int.Parse throw and
                                        // ends the download.
                                        Plu.EANFlags = int.Parse(GetParmValue("app_env", "pos_plu_freshno", "22"));

                                        string EAN_Data = itemNo;
                                        if (EAN_Data.Length < 10)
                                        {
                                            // The barcode item code is filled with zeros on the
                                            // right to ten characters. Example: "00042" becomes
                                            // "0004200000".
                                            EAN_Data += new string('0', 10 - EAN_Data.Length);
                                        }
                                        SetBytes(Plu.EAN_Data.ItemCode, EAN_Data);
                                        string UBD = dataSource[i]["usedate"].ToString().Trim();
                                        int usebydate = 0;
                                        int.TryParse(UBD, out usebydate);
                                        Plu.UBDate = usebydate;
                                        // The font size is the number before the colon in the
                                        // combo text. Example: "2: S3字体" gives 2. Text without a
                                        // colon makes IndexOf return -1, and Substring then
                                        // throws. The same size is set for both Commodity entries,
                                        // but only entry 0 gets text.
                                        Plu.Commodity[0].TwsFontSize = int.Parse(cbBBarscale.Text.Substring(0, cbBBarscale.Text.IndexOf(":")));
                                        SetBytes(Plu.Commodity[0].TxtValue, dataSource[i]["item_name"].ToString().Trim());
                                        Plu.Commodity[1].TwsFontSize = int.Parse(cbBBarscale.Text.Substring(0, cbBBarscale.Text.IndexOf(":")));
                                        int ret = Win32Uility.SendLabelPLU(hd, ref Plu);
                                        // A return value of 6 counts as accepted; any other value
                                        // lists the item number as failed.
                                        if (ret != 6)
                                        {
                                            retstr.AppendLine(itemNo + "下载失败");
                                        }
                                        else
                                        {
                                            succeed = true;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                Win32Uility.Disconnect(hd);
                            }

                            // ok1 is set even when the connection failed, so the "select scales"
                            // message below appears only when no selected row qualified.
                            ok1 = true;
                        }
                    }

                    if (!ok1)
                    {
                        MsgBox.Show("请先选择要下传的电子秤IP列表！");
                    }
                    // Outcomes: with failures and some successes, a partial-success box and then
                    // the failure list; with failures only, the list; with no failures and some
                    // success, a success box. If nothing was sent and nothing failed, for example
                    // every item number is non-numeric, only the ok1 check can show a box.
                    if (retstr.Length > 0)
                    {
                        if (succeed)
                        {
                            MsgBox.Show("部分下载成功!");
                        }
                    }
                    if (retstr.Length > 0)
                    {
                        MsgBox.Show(retstr.ToString());
                    }
                    else if (succeed)
                    {
                        MsgBox.Show("下载成功!");
                    }

                    // The return still passes through the finally block, which hides the waiting
                    // panel.
                    return;

                }
                #endregion

                #region 05
                else if (ls_barscale == "9" || ls_barscale == "F" || ls_barscale == "E" || ls_barscale == "O") // 大华条码秤
                {
                    //PLU下传程序
                    if (System.IO.File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"dhbzdnplu.exe"))
                    {
                        // For "9", "F", "E" and "O" the selection is not passed on. The external
                        // program is started without waiting, and the IP list it can use is the
                        // ini file the save button writes for "9" and "F".
                        Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"dhbzdnplu.exe");
                    }
                    else
                    {
                        MsgBox.ShowError(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe 不存在！\n\n请从驱动软件安装目录下把 dhbzdnplu.exe 复制到程序安装目录下。");
                    }
                }
                #endregion

                #region 06
                else if (ls_barscale == "A")
                {
                    // Type "A": with no prepared file there is no message and nothing is sent.
                    string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                    if (!File.Exists(iniFile))
                        return;

                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            double port = 0;
                            double.TryParse(dr["port"].ToString(), out  port);
                            // A blank, non-numeric or zero port falls back to 50021, the same
                            // value the add button puts in new rows for this type.
                            port = port == 0 ? 50021 : port;

                            // A negative test result shows an error box for that scale and moves
                            // on to the next one.
                            double dwRet = Win32Uility.scTestConnectAstra(dr["ip"].ToString().Trim(), port);
                            if (dwRet < 0)
                            {
                                MsgBox.ShowError("连接秤 " + dr["ip"].ToString().Trim() + " 失败.");
                                continue;
                            }

                            // The file is read again for each scale and its lines are joined with
                            // "\n" alone, so CRLF line ends reach the scale as LF. The result of
                            // scSendPluAstra is not checked.
                            StringBuilder build = new StringBuilder();
                            FileStream fs = new FileStream(iniFile, FileMode.Open, FileAccess.Read);
                            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("gb2312"));
                            string line = sr.ReadLine();
                            while (line != null)
                            {
                                build.Append(line);
                                build.Append("\n");
                                line = sr.ReadLine();
                            }
                            sr.Close();
                            fs.Close();
                            dwRet = Win32Uility.scSendPluAstra(build.ToString(), dr["ip"].ToString().Trim(), port);
                        }
                    }
                }
                #endregion

                #region 07
                else if (ls_barscale == "P")
                {
                    // Type "P": DBConfig.ini is deleted and rebuilt on each run, so no earlier
                    // scale list survives in it.
                    string iniFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"DBConfig.ini";
                    if (File.Exists(iniFilePath))
                        File.Delete(iniFilePath);
                    // Fixed settings (20 for MaxThread, 3 for each font) are written together with
                    // the caller's pformat and ptype and the pos_plu_freshno setting.
                    SIIniFile.SetLocalSysParam("DB Init", "MaxThread", "20", iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "BCDFmt", pformat, iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "BCDTyp", ptype, iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "PluFont", "3", iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "IngreFont", "3", iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "DscFont", "3", iniFilePath);
                    SIIniFile.SetLocalSysParam("DB Init", "F1F2", GetParmValue("app_env", "pos_plu_freshno", "22"), iniFilePath);
                    string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"dbplu.txt";
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string no = dr["id"].ToString().Trim();
                            // Each qualifying scale becomes a key in "DB Scale" named after its
                            // id, with the value "<ip>,<application base>dbplu.txt". Two selected
                            // rows with the same id leave only the later one.
                            SIIniFile.SetLocalSysParam("DB Scale", no, dr["ip"].ToString().Trim() + "," + filePath, iniFilePath);
                        }
                    }
                    // DBDownloadQuick reads the ini just written. Results 0 to 3 each get a
                    // message, and any other value shows nothing.
                    int ret = Win32Uility.DBDownloadQuick(iniFilePath);
                    if (ret == 0)
                    {
                        MsgBox.Show("下传成功!");
                    }
                    if (ret == 1)
                    {
                        MsgBox.Show("无电子秤需要传送数据!");
                    }
                    if (ret == 2)
                    {
                        MsgBox.Show("传输过程有错误!");
                    }
                    if (ret == 3)
                    {
                        MsgBox.Show("未知错误!");
                    }
                    return;
                }
                #endregion

                #region 08
                else if (ls_barscale == "Q")
                {
                    {
                        string Scales1 = "";
                        foreach (DataGridViewRow row in dgv1.SelectedRows)
                        {
                            DataRow dr = (row.DataBoundItem as DataRowView).Row;
                            if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                            {
                                // Each address gets a leading '@'. Example: two scales give
                                // "@<ip1>@<ip2>", with no separator at the end.
                                Scales1 += '@' + dr["ip"].ToString().Trim();
                            }
                        }
                        if (Scales1.Length == 0)
                        {
                            return;
                        }
                        string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"JHScale.ini";//打印电子秤的IP地址 文件
                        string iniFile1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                        // The full set of defaults, including the fixed TxFormat string, is
                        // written only when JHScale.ini does not exist yet. Later runs keep any
                        // edits except the four keys overwritten below.
                        if (!System.IO.File.Exists(iniFile))
                        {
                            SIIniFile.SetLocalSysParam("plu", "TxFile", "JHScaleT.txt", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "RxFile", "JHScaleR.txt", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "ResultFile", "JHScaleE.txt", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "TxFormat", "FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate", iniFile); 
                            SIIniFile.SetLocalSysParam("plu", "RxFormat", "", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "UDPSearch", "5000", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "TCPList", "", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "TCPDevice", "192.168.1.101", iniFile); 
                            SIIniFile.SetLocalSysParam("plu", "ASKCMD", "", iniFile);
                            SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", iniFile);
                        }
                        // On every run TxFile is set to the full path of the prepared data file,
                        // and TCPList to the '@' list built above.
                        SIIniFile.SetLocalSysParam("plu", "TxFile", iniFile1, iniFile);
                        SIIniFile.SetLocalSysParam("plu", "TCPList", Scales1, iniFile);
                        SIIniFile.SetLocalSysParam("plu", "ASKCMD", "0", iniFile);
                        SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", iniFile);
                        string ini_file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"JHScale_Win.exe";
                        // The executable is started without an existence check and without
                        // waiting, so a missing file makes Process.Start throw.
                        Process.Start(ini_file);
                    }
                    return;
                }
                #endregion

                #region 09

                else if (ls_barscale == "R")
                {
                    // Type "R": each qualifying scale gets the whole prepared file through
                    // DownAllPLU.
                    string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;

                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            IntPtr handle = this.Handle;
                            // DownAllPLU takes this form's handle as a 64-bit value, the id parsed
                            // as a long, the ip and the file path, then 0 and ','. Its result is
                            // not checked, so the final message appears whatever the scales
                            // returned.
                            Win32Uility.DownAllPLU(handle.ToInt64(), long.Parse(dr["id"].ToString().Trim()), dr["ip"].ToString().Trim(), iniFile, 0, ',');
                        }
                    }
                    MsgBox.Show("下传结束!");

                    return;

                }
                #endregion

                #region 0a
                else if (ls_barscale == "B")//Astra
                {
                    StringBuilder syncStr = new StringBuilder();
                    string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                    double dwRet = 0;
                    double port = 0;
                    // The file is read before the File.Exists test further down, so a missing file
                    // throws here; an empty file returns without a message.
                    string pluText = File.ReadAllText(iniFile, Encoding.GetEncoding("gb2312"));
                    if (pluText.Length == 0)
                        return;
                    // Each CR becomes a space, so a CRLF line end is sent as " \n".
                    pluText = pluText.Replace("\r", " ");

                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            double.TryParse(dr["port"].ToString(), out port);
                            // A zero or unparseable port is set to 7061 in the row as well, so the
                            // grid shows it and a later save stores it.
                            if (port == 0)
                            {
                                dr["port"] = "7061";
                                port = 7061;
                            }
                            if (!File.Exists(iniFile))
                                return;
                            dwRet = Win32Uility.scTestConnectAstra(dr["ip"].ToString().Trim(), port);
                            if (dwRet < 0)
                            {
                                MsgBox.Show("连接秤 " + dr["ip"].ToString().Trim() + " 失败.");
                                continue;
                            }
                            dwRet = Win32Uility.scSendPluAstra(pluText, dr["ip"].ToString().Trim(), port);
                            if (dwRet < 0)
                            {
                                syncStr.Append("下传到秤" + dr["ip"].ToString().Trim() + "的数据失败.");
                            }
                        }
                        // This check is inside the foreach, so a box appears after each selected
                        // row, showing either the failures so far or the completion message.
                        if (syncStr.Length > 0)
                        {
                            MsgBox.Show(syncStr.ToString());
                        }
                        else
                        {
                            MsgBox.Show("下传结束!");
                        }

                    }
                }
                #endregion

                #region 0b

                else if (ls_barscale == "C")
                {
                    // Types "C" and "L" need the external transfer program and its TX/RX files in
                    // this fixed install directory; if any one is missing, the method returns
                    // before anything starts.
                    if (!File.Exists(@"c:\program files\dibalcom\tx.txt"))
                    {
                        MsgBox.Show("dibalcom路径不正确,tx.txt不存在!");
                        return;
                    }
                    if (!File.Exists(@"c:\program files\dibalcom\rx.txt"))
                    {
                        MsgBox.Show("dibalcom路径不正确,rx.txt不存在!");
                        return;
                    }
                    if (!File.Exists(@"c:\program files\dibalcom\dibalcom.exe"))
                    {
                        MsgBox.Show("dibalcom.exe不存在,请把dibalcom安装在c:\\program files\\dibalcom\\下!");
                        return;
                    }

                    // The external program is started without waiting. From then on this method
                    // talks to it only through files in that directory: DIBCTRL.TXT for options
                    // and scale addresses, TX.TXT for records and replies, and ctrl.txt for
                    // single-letter commands.
                    Process.Start(@"c:\program files\dibalcom\dibalcom.exe");
                    string dir1 = @"c:\program files\dibalcom\";
                    string dir = dir1;
                    string dirExe = dir + "dibalcom.exe";
                    string dirTxt = dir + "TX.TXT";
                    // These settings are fixed. Because dType is always "2", every switch on it
                    // below writes "-d <name>#<ip>:3000" with the UDP port. Example: name "05"
                    // gives "-d 05#<ip>:3000".
                    string dirTxt1 = dir + "RX.TXT"; string speed = "0"; string dType = "2";
                    string channel = "00";
                    string tCPPort = "3000";
                    string tCPPort1 = "3001";
                    string uDPPort = "3000";
                    string uDPPort1 = "3001";
                    int num2 = 1;
                    int combit = 8;//默认8位
                    int combaute = 19200;//默认
                    string parity = "";
                    bool returnerror = false;
                    string eScales = "";
                    int iRow1 = 0;
                    // First pass, one probe per selected row whatever its tag. iRow1 counts the
                    // rows, and the name column supplies the prefix code that starts every line
                    // sent to that scale.
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        iRow1++;
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;

                        string scale = dr["ip"].ToString().Trim();
                        string actiCode = dr["name"].ToString().Trim();

                        // DIBCTRL.TXT is recreated for each scale, so it names only the scale
                        // currently being probed.
                        System.IO.FileStream fs0 = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, Encoding.GetEncoding("gb2312"));
                        sw0.WriteLine("-t TX.TXT");
                        sw0.WriteLine("-r RX.TXT");
                        sw0.WriteLine("-b " + combit);
                        sw0.WriteLine("-v " + combaute);
                        sw0.WriteLine("-p " + parity);
                        sw0.WriteLine("-P ");
                        sw0.WriteLine("-a 0");
                        sw0.WriteLine("-T 04,50");
                        sw0.WriteLine("-I 1");
                        sw0.WriteLine("-w 0");
                        sw0.WriteLine("-f 0");
                        sw0.WriteLine("-C 0");
                        sw0.WriteLine("-D 25000");
                        sw0.WriteLine("-R 25001");
                        sw0.WriteLine("-e " + speed);//电子秤波特率
                        sw0.WriteLine("-m " + dType);//设备类型
                        sw0.WriteLine("-L " + num2.ToString());//类型
                        sw0.WriteLine("-S 1");
                        sw0.WriteLine(@"-i c:\user\demo\dibalcom\InfoService\");
                        sw0.WriteLine("-A 1");//超时时间
                        sw0.WriteLine("-j " + tCPPort1 + "," + tCPPort);
                        sw0.WriteLine("-k " + uDPPort1 + "," + uDPPort);
                        sw0.WriteLine("-B " + @"COM1");
                        sw0.WriteLine("-U 2");
                        switch (dType)
                        {
                            case "0":
                                sw0.WriteLine("-d " + actiCode + "#");
                                break;
                            case "1":
                                sw0.WriteLine("-d " + actiCode + "#" + scale + ":" + tCPPort);
                                break;
                            case "2":
                                sw0.WriteLine("-d " + actiCode + "#" + scale + ":" + uDPPort);
                                break;
                        }
                        System.IO.FileStream fsPLU = new System.IO.FileStream(dirTxt, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter swPLU = new System.IO.StreamWriter(fsPLU, Encoding.GetEncoding("gb2312"));
                        // Probe line: the name, "L200", then 124 zeros. Example: name "05" gives a
                        // 130-character line starting "05L200".
                        swPLU.WriteLine(actiCode + "L200" + "0".PadLeft(124, '0'));

                        System.IO.FileStream fsctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter swctrl = new System.IO.StreamWriter(fsctrl, Encoding.GetEncoding("gb2312"));
                        // The "s" and "R" lines are written through swPLU, the TX.TXT writer,
                        // while ctrl.txt is only created or recreated here.
                        swPLU.WriteLine("s");
                        // Polls every 100 ms, with no time limit, until ctrl.txt no longer exists.
                        // Nothing in this method deletes it, so the wait ends only when another
                        // process removes it.
                        while (File.Exists(dir1 + "ctrl.txt"))
                        {
                            Thread.Sleep(100);
                        }
                        Thread.Sleep(20);
                        fsctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        swctrl = new System.IO.StreamWriter(fsctrl, Encoding.GetEncoding("gb2312"));
                        swPLU.WriteLine("R");

                        DateTime dtb = DateTime.Now;
                        string ctrlReply = "";
                        bool isConnected = true;
                        // Re-reads the first line of ctrl.txt for up to three seconds and stops as
                        // soon as its third character is '*'.
                        do
                        {
                            System.IO.FileStream fsReadctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                            ctrlReply = swReadctrl.ReadLine();
                            if (ctrlReply.Length >= 3 && ctrlReply.Substring(2, 1) == "*")
                            {
                                isConnected = true;
                                break;
                            }
                        } while ((DateTime.Now - dtb).TotalSeconds <= 3);

                        // A scale that failed the probe gets tag "0" so the second pass skips it;
                        // its name is added to the list shown at the end.
                        if (!isConnected)
                        {
                            returnerror = true;
                            dr["tag"] = "0";
                            eScales += "称号:" + actiCode + "\n";
                        }
                    }
                    // After all probes, "S" is written to ctrl.txt. The five-second Sleep runs on
                    // the UI thread, so the form does not respond meanwhile.
                    System.IO.FileStream fsctrl1 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl1 = new System.IO.StreamWriter(fsctrl1, Encoding.GetEncoding("gb2312"));
                    swctrl1.WriteLine("S");
                    Thread.Sleep(5000);

                    string tfile = @"c:\program files\dibalcom\tx.txt";

                    if (dgv1.SelectedRows.Count != iRow1)
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, Encoding.GetEncoding("gb2312"));
                        sw.WriteLine("-t TX.TXT");
                        sw.WriteLine("-r RX.TXT");
                        sw.WriteLine("-b " + combit);
                        sw.WriteLine("-v " + combaute);
                        sw.WriteLine("-p " + parity);
                        sw.WriteLine("-P ");
                        sw.WriteLine("-a 0");
                        sw.WriteLine("-T 04,50");
                        sw.WriteLine("-I 1");
                        sw.WriteLine("-w 0");
                        sw.WriteLine("-f 0");
                        sw.WriteLine("-C 0");
                        sw.WriteLine("-D 25000");
                        sw.WriteLine("-R 25001");
                        sw.WriteLine("-e " + speed);//电子秤波特率
                        sw.WriteLine("-m " + dType);//设备类型
                        sw.WriteLine("-L " + num2.ToString());//类型
                        sw.WriteLine("-S 1");
                        sw.WriteLine(@"-i c:\user\demo\dibalcom\InfoService\");
                        sw.WriteLine("-A 1");//超时时间
                        sw.WriteLine("-j " + tCPPort1 + "," + tCPPort);
                        sw.WriteLine("-k " + uDPPort1 + "," + uDPPort);
                        sw.WriteLine("-B " + @"COM1");
                        sw.WriteLine("-U 2");
                    }
                    // DIBCTRL.TXT is recreated for the real transfer and gets one -d line per
                    // scale that kept tag "1".
                    System.IO.FileStream fs1 = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw1 = new System.IO.StreamWriter(fs1, Encoding.GetEncoding("gb2312"));

                    // tx.txt is rewritten with the item records for all remaining scales, each
                    // line starting with that scale's name.
                    System.IO.FileStream fs2 = new System.IO.FileStream(tfile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw2 = new System.IO.StreamWriter(fs2, Encoding.GetEncoding("gb2312"));
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;

                        string scale = dr["ip"].ToString().Trim();
                        string actiCode = dr["name"].ToString().Trim();
                        string isTag = dr["tag"].ToString().Trim();

                        // Rows without an ip or name, or marked "0" by the probe, are left out of
                        // both DIBCTRL.TXT and tx.txt.
                        if (scale.Length == 0 || actiCode.Length == 0 || isTag != "1")
                        {
                            continue;
                        }

                        switch (dType)
                        {
                            case "0":
                                sw1.WriteLine("-d " + actiCode + "#");
                                break;
                            case "1":
                                sw1.WriteLine("-d " + actiCode + "#" + scale + ":" + tCPPort);
                                break;
                            case "2":
                                sw1.WriteLine("-d " + actiCode + "#" + scale + ":" + uDPPort);
                                break;
                        }

                        foreach (DataRow itemRow in dataSource)
                        {
                            string itemName = itemRow["item_name"].ToString();
                            string itemNo = itemRow["item_no"].ToString();
                            // A blank or non-numeric sale_price makes decimal.Parse throw; the
                            // same applies to partno with int.Parse a few lines down.
                            decimal itemPrice = decimal.Parse(itemRow["sale_price"].ToString());
                            string itemFlow = itemRow["flow"].ToString();
                            string UBD = itemRow["usedate"].ToString();
                            int Sx = 0;
                            int Sxd = 0;
                            // The label format comes from labelformat in scaleaddress.ini's
                            // app_env section (default "1") and is written as two digits, e.g.
                            // "01".
                            string seltag = SIIniFile.GetLocalSysParam("app_env", "labelformat", "1", initFile);

                            int departno = int.Parse(itemRow["partno"].ToString());
                            int wisitem = 0;
                            // Only the exact weighing text "计数" (counted) marks the item as
                            // counted (1); every other value, "2" included, gives 0.
                            if (itemRow["weighing"].ToString() == "计数")
                            {
                                wisitem = 1;
                            }
                            string o = "";
                            // The record starts with "T2", channel "00" and "M". Next comes the
                            // item number padded on the right with zeros and cut to six
                            // characters. Example: "42" becomes "420000".
                            o = "T2" + channel + "M";
                            o += (itemNo + "0".PadRight(6, '0')).Substring(0, 6);

                            // The flow number is right-aligned in three digits: "7" gives "007"
                            // and "12" gives "012". A longer value keeps its last three
                            // characters, so "1234" gives "234".
                            o += ("0".PadRight(3, '0') + itemFlow).Substring(itemFlow.Length, 3);
                            // The name is padded or cut to exactly 18 characters.
                            o += itemName.PadRight(18, ' ').Substring(0, 18);

                            o += "000000";
                            o += "000000000000000000000000";
                            // The price goes in cents as five digits. Example: 12.5 gives 1250,
                            // written "01250".
                            o += (itemPrice * 100).ToString("00000");
                            o += "000000";
                            o += "000000";
                            o += wisitem.ToString();
                            // A blank use-by value is sent as zero; any value is left-padded to
                            // six characters.
                            if (UBD.Trim().Length == 0)
                            {
                                UBD = "0";
                            }
                            o += UBD.PadLeft(6, '0');
                            // The two following fields are always zero because Sx and Sxd never
                            // change; Sxd * 1000 is still written with five digits.
                            o += Sx.ToString().PadLeft(6, '0');
                            o += (Sxd * 1000).ToString().PadLeft(5, '0');
                            o += seltag.PadLeft(2, '0');
                            o += "000000";
                            // The department is left-padded to four digits. Example: partno "3"
                            // gives "0003".
                            o += departno.ToString().PadLeft(4, '0');
                            o += "0000000";
                            o += "000000";
                            o += "000000";
                            sw2.WriteLine(actiCode + o);
                            //把商品说明打印出来
                            string itemanme1 = itemRow["other3"].ToString();
                            string itemanme2 = itemRow["other4"].ToString();
                            string itemanme3 = itemRow["other5"].ToString();
                            if (checkBox1.Checked)
                            {
                                if (itemanme1.Trim().Length > 0)
                                {
                                    // Description records put the item number on the left-padded
                                    // side, unlike the T2 record: "42" becomes "000042" here. The
                                    // digit after it (1, 2 or 3) tells which of other3 to other5
                                    // the text came from.
                                    o = "T3" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "1";
                                    // The description is padded to 18 characters but never cut, so
                                    // longer text makes a longer line.
                                    o += itemanme1.PadRight(18, ' ');
                                    sw2.WriteLine(actiCode + o);
                                }
                                if (itemanme2.Trim().Length > 0)
                                {
                                    o = "T3" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "2";
                                    o += itemanme2.PadRight(18, ' ');
                                    sw2.WriteLine(actiCode + o);
                                }
                                if (itemanme3.Trim().Length > 0)
                                {
                                    o = "T3" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "3";
                                    o += itemanme3.PadRight(18, ' ');
                                    sw2.WriteLine(actiCode + o);
                                }
                            }
                        }
                    }

                    // Two ctrl.txt writers are opened; the "s" and "R" lines both go through
                    // swctrl2, the first one.
                    System.IO.FileStream fsctrl2 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl2 = new System.IO.StreamWriter(fsctrl2, Encoding.GetEncoding("gb2312"));
                    swctrl2.WriteLine("s");

                    System.IO.FileStream fsctrl3 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl3 = new System.IO.StreamWriter(fsctrl3, Encoding.GetEncoding("gb2312"));
                    swctrl2.WriteLine("R");

                    DateTime dt = DateTime.Now;
                    string replyLine = "";
                    bool isConnected1 = false;
                    // Reads the first line of TX.TXT for up to five seconds. A blank line shows
                    // the failure message and stops; a '*' as the second or third character marks
                    // the transfer as started.
                    do
                    {
                        System.IO.FileStream fsReadctrl = new System.IO.FileStream(dirTxt, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                        replyLine = swReadctrl.ReadLine();
                        if (replyLine.Trim().Length == 0)
                        {
                            MsgBox.Show("下传失败！");
                            break;
                        }
                        if (replyLine.Substring(1, 1) == "*" || replyLine.Substring(2, 1) == "*")
                        {
                            isConnected1 = true;
                            break;
                        }
                    } while ((DateTime.Now - dt).TotalSeconds <= 5);

                    //如果弹出dibalcom的提示框，所有电子秤都下传成功
                    if (isConnected1)
                    {
                        string replyText = "";
                        // Every two seconds the whole file is re-read and padded to at least 133
                        // characters, so taking the last 133 is always in range. The wait ends
                        // when the first '*' in that window is at positions 1–10, or when the
                        // window has no '*' at all (IndexOf returns -1).
                        do
                        {
                            System.IO.FileStream fsReadctrl = new System.IO.FileStream(dirTxt, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                            replyText = swReadctrl.ReadToEnd();
                            replyText = replyText.PadRight(133);
                            Thread.Sleep(2000);
                        } while (replyText.Substring(replyText.Length - 133).IndexOf("*") == 0 || replyText.Substring(replyText.Length - 133).IndexOf("*") > 10);
                    }
                    //必须加上这句，程序下次下传时dibalcom反馈正确
                    if (isConnected1)
                    {
                        MsgBox.Show("下传成功！");
                    }
                    // Scales that failed the probe are listed after the success message; both can
                    // appear in one run.
                    if (returnerror)
                    {
                        MsgBox.Show("以下电子秤无法通信:\n" + eScales);
                    }
                    System.IO.FileStream fsctrl4 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl4 = new System.IO.StreamWriter(fsctrl4, Encoding.GetEncoding("gb2312"));
                    // The closing "S" is written through swctrl2 again; the writer opened just
                    // above is not used.
                    swctrl2.WriteLine("S");
                }
                #endregion

                #region 0c
                else if (ls_barscale == "L")//DIB 称、DIB03 电子秤及配料秤下传
                {
                    // Type "L" follows the same probe, control-file and reply sequence as "C";
                    // only the record layouts written to tx.txt differ.
                    if (!File.Exists(@"c:\program files\dibalcom\tx.txt"))
                    {
                        MsgBox.Show("dibalcom路径不正确,tx.txt不存在!");
                        return;
                    }
                    if (!File.Exists(@"c:\program files\dibalcom\rx.txt"))
                    {
                        MsgBox.Show("dibalcom路径不正确,rx.txt不存在!");
                        return;
                    }
                    if (!File.Exists(@"c:\program files\dibalcom\dibalcom.exe"))
                    {
                        MsgBox.Show("dibalcom.exe不存在,请把dibalcom安装在c:\\program files\\dibalcom\\下!");
                        return;
                    }

                    Process.Start(@"c:\program files\dibalcom\dibalcom.exe");
                    string dir1 = @"c:\program files\dibalcom\";
                    string dir = dir1;
                    string dirExe = dir + "dibalcom.exe";
                    string dirTxt = dir + "TX.TXT";
                    string dirTxt1 = dir + "RX.TXT"; string speed = "0"; string dType = "2";
                    string channel = "00";
                    string tCPPort = "3000";
                    string tCPPort1 = "3001";
                    string uDPPort = "3000";
                    string uDPPort1 = "3001";
                    int num2 = 1;
                    int combit = 8;//默认8位
                    int combaute = 19200;//默认
                    string parity = "";
                    bool returnerror = false;
                    string eScales = "";
                    int itrow = 0;
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        // itrow counts every selected row, as iRow1 does in the "C" branch.
                        itrow++;
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;

                        string scale = dr["ip"].ToString().Trim();
                        string actiCode = dr["name"].ToString().Trim();

                        System.IO.FileStream fs0 = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, Encoding.GetEncoding("gb2312"));
                        sw0.WriteLine("-t TX.TXT");
                        sw0.WriteLine("-r RX.TXT");
                        sw0.WriteLine("-b " + combit);
                        sw0.WriteLine("-v " + combaute);
                        sw0.WriteLine("-p " + parity);
                        sw0.WriteLine("-P ");
                        sw0.WriteLine("-a 0");
                        sw0.WriteLine("-T 04,50");
                        sw0.WriteLine("-I 1");
                        sw0.WriteLine("-w 0");
                        sw0.WriteLine("-f 0");
                        sw0.WriteLine("-C 0");
                        sw0.WriteLine("-D 25000");
                        sw0.WriteLine("-R 25001");
                        sw0.WriteLine("-e " + speed);//电子秤波特率
                        sw0.WriteLine("-m " + dType);//设备类型
                        sw0.WriteLine("-L " + num2.ToString());//类型
                        sw0.WriteLine("-S 1");
                        sw0.WriteLine(@"-i c:\user\demo\dibalcom\InfoService\");
                        sw0.WriteLine("-A 1");//超时时间
                        sw0.WriteLine("-j " + tCPPort1 + "," + tCPPort);
                        sw0.WriteLine("-k " + uDPPort1 + "," + uDPPort);
                        sw0.WriteLine("-B " + @"COM1");
                        sw0.WriteLine("-U 2");
                        switch (dType)
                        {
                            case "0":
                                sw0.WriteLine("-d " + actiCode + "#");
                                break;
                            case "1":
                                sw0.WriteLine("-d " + actiCode + "#" + scale + ":" + tCPPort);
                                break;
                            case "2":
                                sw0.WriteLine("-d " + actiCode + "#" + scale + ":" + uDPPort);
                                break;
                        }
                        System.IO.FileStream fsPLU = new System.IO.FileStream(dirTxt, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter swPLU = new System.IO.StreamWriter(fsPLU, Encoding.GetEncoding("gb2312"));
                        swPLU.WriteLine(actiCode + "L200" + "0".PadLeft(124, '0'));

                        System.IO.FileStream fsctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter swctrl = new System.IO.StreamWriter(fsctrl, Encoding.GetEncoding("gb2312"));
                        swPLU.WriteLine("s");
                        while (File.Exists(dir1 + "ctrl.txt"))
                        {
                            Thread.Sleep(100);
                        }
                        Thread.Sleep(20);
                        fsctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        swctrl = new System.IO.StreamWriter(fsctrl, Encoding.GetEncoding("gb2312"));
                        swPLU.WriteLine("R");

                        DateTime dtb = DateTime.Now;
                        string ctrlReply = "";
                        bool isConnected = true;
                        do
                        {
                            System.IO.FileStream fsReadctrl = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                            ctrlReply = swReadctrl.ReadLine();
                            if (ctrlReply.Length >= 3 && ctrlReply.Substring(2, 1) == "*")
                            {
                                isConnected = true;
                                break;
                            }
                        } while ((DateTime.Now - dtb).TotalSeconds <= 3);

                        if (!isConnected)
                        {
                            returnerror = true;
                            dr["tag"] = "0";
                            eScales += "称号:" + actiCode + "\n";
                        }
                    }
                    System.IO.FileStream fsctrl1 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl1 = new System.IO.StreamWriter(fsctrl1, Encoding.GetEncoding("gb2312"));
                    swctrl1.WriteLine("S");
                    Thread.Sleep(5000);



                    string tfile = @"c:\program files\dibalcom\tx.txt";

                    if (dgv1.SelectedRows.Count != itrow)
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, Encoding.GetEncoding("gb2312"));
                        sw.WriteLine("-t TX.TXT");
                        sw.WriteLine("-r RX.TXT");
                        sw.WriteLine("-b " + combit);
                        sw.WriteLine("-v " + combaute);
                        sw.WriteLine("-p " + parity);
                        sw.WriteLine("-P ");
                        sw.WriteLine("-a 0");
                        sw.WriteLine("-T 04,50");
                        sw.WriteLine("-I 1");
                        sw.WriteLine("-w 0");
                        sw.WriteLine("-f 0");
                        sw.WriteLine("-C 0");
                        sw.WriteLine("-D 25000");
                        sw.WriteLine("-R 25001");
                        sw.WriteLine("-e " + speed);//电子秤波特率
                        sw.WriteLine("-m " + dType);//设备类型
                        sw.WriteLine("-L " + num2.ToString());//类型
                        sw.WriteLine("-S 1");
                        sw.WriteLine(@"-i c:\user\demo\dibalcom\InfoService\");
                        sw.WriteLine("-A 1");//超时时间
                        sw.WriteLine("-j " + tCPPort1 + "," + tCPPort);
                        sw.WriteLine("-k " + uDPPort1 + "," + uDPPort);
                        sw.WriteLine("-B " + @"COM1");
                        sw.WriteLine("-U 2");
                    }
                    System.IO.FileStream fs1 = new System.IO.FileStream(dir1 + "DIBCTRL.TXT", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw1 = new System.IO.StreamWriter(fs1, Encoding.GetEncoding("gb2312"));

                    System.IO.FileStream fs2 = new System.IO.FileStream(tfile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw2 = new System.IO.StreamWriter(fs2, Encoding.GetEncoding("gb2312"));
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;

                        string scale = dr["ip"].ToString().Trim();
                        string actiCode = dr["name"].ToString().Trim();
                        string isTag = dr["tag"].ToString().Trim();

                        if (scale.Length == 0 || actiCode.Length == 0 || isTag != "1")
                        {
                            continue;
                        }

                        switch (dType)
                        {
                            case "0":
                                sw1.WriteLine("-d " + actiCode + "#");
                                break;
                            case "1":
                                sw1.WriteLine("-d " + actiCode + "#" + scale + ":" + tCPPort);
                                break;
                            case "2":
                                sw1.WriteLine("-d " + actiCode + "#" + scale + ":" + uDPPort);
                                break;
                        }

                        foreach (DataRow itemRow in dataSource)
                        {
                            string itemName = itemRow["item_name"].ToString();
                            string itemNo = itemRow["item_no"].ToString();
                            decimal itemPrice = decimal.Parse(itemRow["sale_price"].ToString());
                            string itemFlow = itemRow["flow"].ToString();
                            string UBD = itemRow["usedate"].ToString();
                            int Sx = 0;
                            int Sxd = 0;
                            string seltag = SIIniFile.GetLocalSysParam("app_env", "labelformat", "1", initFile);

                            int departno = int.Parse(itemRow["partno"].ToString());
                            int wisitem = 0;
                            if (itemRow["weighing"].ToString() == "计数")
                            {
                                wisitem = 1;
                            }
                            //商品数据
                            string o = "";
                            // The item record is "T2" with channel "00" and "A". Then follow the
                            // six-character item number and three-digit flow as in "C", the name
                            // padded or cut to 24 characters, 24 zeros, the price in cents as
                            // eight digits, and 34 zeros.
                            o = "T2" + channel + "A";
                            o += (itemNo + "0".PadRight(6, '0')).Substring(0, 6);
                            o += ("0".PadRight(3, '0') + itemFlow).Substring(itemFlow.Length, 3);
                            o += itemName.PadRight(24, ' ').Substring(0, 24);
                            o += "000000000000000000000000";
                            // Example: 12.5 gives 1250, written "00001250".
                            o += (itemPrice * 100).ToString("00000000");
                            o += "0".PadRight(34, '0');
                            sw2.WriteLine(actiCode + o);
                            //设定数据
                            o = "L3" + channel;
                            o += (itemNo + "0".PadRight(6, '0')).Substring(0, 6);
                            o += wisitem.ToString();
                            if (UBD.Trim().Length == 0)
                            {
                                UBD = "0";
                            }
                            o += UBD.PadLeft(6, '0');
                            o += Sx.ToString().PadLeft(6, '0');
                            o += (Sxd * 1000).ToString().PadLeft(5, '0');
                            o += "0000";
                            o += "0000";
                            o += departno.ToString().PadLeft(4, '0');
                            o += "00";
                            // 128 is the length before the scale name is added in front; it does
                            // not include that name.
                            o = o.PadRight(128, '0');
                            sw2.WriteLine(actiCode + o);
                            //把商品说明打印出来
                            string itemanme1 = itemRow["other3"].ToString();
                            string itemanme2 = itemRow["other4"].ToString();
                            string itemanme3 = itemRow["other5"].ToString();
                            if (checkBox1.Checked)
                            {
                                if (itemanme1.Trim().Length > 0)
                                {
                                    // Description records here are "L4" with the left-padded item
                                    // number and a 48-character text field, padded with '0' to 128
                                    // characters. As in "C", longer text is not cut.
                                    o = "L4" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "1";
                                    o += itemanme1.PadRight(48, ' ');
                                    o = o.PadRight(128, '0');
                                    sw2.WriteLine(actiCode + o);
                                }
                                if (itemanme2.Trim().Length > 0)
                                {
                                    o = "L4" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "2";
                                    o += itemanme2.PadRight(48, ' ');
                                    o = o.PadRight(128, '0');
                                    sw2.WriteLine(actiCode + o);
                                }
                                if (itemanme3.Trim().Length > 0)
                                {
                                    o = "L4" + channel;
                                    o += itemNo.PadLeft(6, '0');
                                    o += "3";
                                    o += itemanme3.PadRight(48, ' ');
                                    o = o.PadRight(128, '0');
                                    sw2.WriteLine(actiCode + o);
                                }
                            }
                        }
                    }

                    System.IO.FileStream fsctrl2 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl2 = new System.IO.StreamWriter(fsctrl2, Encoding.GetEncoding("gb2312"));
                    swctrl2.WriteLine("s");

                    System.IO.FileStream fsctrl3 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl3 = new System.IO.StreamWriter(fsctrl3, Encoding.GetEncoding("gb2312"));
                    swctrl2.WriteLine("R");

                    DateTime dt = DateTime.Now;
                    string replyLine = "";
                    bool isConnected1 = false;
                    do
                    {
                        // The reply is read from tfile, the same tx.txt the records were just
                        // written to, under the same blank-line and '*' rules as the "C" branch.
                        System.IO.FileStream fsReadctrl = new System.IO.FileStream(tfile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                        replyLine = swReadctrl.ReadLine();
                        if (replyLine.Trim().Length == 0)
                        {
                            MsgBox.Show("下传失败！");
                            break;
                        }
                        if (replyLine.Substring(1, 1) == "*" || replyLine.Substring(2, 1) == "*")
                        {
                            isConnected1 = true;
                            break;
                        }
                    } while ((DateTime.Now - dt).TotalSeconds <= 5);

                    //如果弹出dibalcom的提示框，所有电子秤都下传成功
                    if (isConnected1)
                    {
                        string replyText = "";
                        do
                        {
                            System.IO.FileStream fsReadctrl = new System.IO.FileStream(tfile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader swReadctrl = new System.IO.StreamReader(fsReadctrl, Encoding.GetEncoding("gb2312"));
                            replyText = swReadctrl.ReadToEnd().PadRight(133);
                            Thread.Sleep(2000);
                        } while (replyText.Substring(replyText.Length - 133).IndexOf("*") == 0 || replyText.Substring(replyText.Length - 133).IndexOf("*") > 10);
                    }
                    //必须加上这句，程序下次下传时dibalcom反馈正确
                    if (isConnected1)
                    {
                        MsgBox.Show("下传成功！");
                    }
                    if (returnerror)
                    {
                        MsgBox.Show("以下电子秤无法通信:\n" + eScales);
                    }
                    System.IO.FileStream fsctrl4 = new System.IO.FileStream(dir1 + "ctrl.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter swctrl4 = new System.IO.StreamWriter(fsctrl4, Encoding.GetEncoding("gb2312"));
                    swctrl2.WriteLine("S");
                }
                #endregion

                #region 0d
                else if (ls_barscale == "M")//电子秤及配料秤下传 BIP-PRO
                {


                    // Type "M": the prepared plu.txt under BC and the BC.exe program must both
                    // exist, or the method returns with a message.
                    string dirPluFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BC\plu.txt";
                    string dirIPAddress = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BC\IP_Address.txt";
                    string dirExe = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BC.exe";
                    string dirLog = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BC\data\swc_err.log";

                    if (!System.IO.File.Exists(dirPluFile))
                    {
                        MsgBox.Show(dirPluFile + "不存在，不能下传！");
                        return;
                    }
                    if (!System.IO.File.Exists(dirExe))
                    {
                        MsgBox.Show(dirExe + "不存在，不能下传！");
                        return;
                    }
                    foreach (DataGridViewRow row in dgv1.SelectedRows)
                    {
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            // IP_Address.txt is overwritten for each scale with the single line
                            // "1,<ip>", and RunWait is then called with 1 before the next scale.
                            // Scales are therefore handled one after another.
                            string comPort = "1," + dr["ip"].ToString().Trim();
                            System.IO.FileStream fs = new System.IO.FileStream(dirIPAddress, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, Encoding.GetEncoding("gb2312"));
                            sw.WriteLine(comPort);
                            sw.Close();
                            Win32Uility.RunWait(dirExe, 1);
                        }
                    }
                    MsgBox.Show("下传结束!");
                }
                #endregion

                #region 0e
                else if (ls_barscale == "N")
                {
                    // Type "N": the selection only had to be non-empty. PLUTransferFunc takes no
                    // arguments, so the scales come from the files checked here, not from the
                    // grid.
                    string filen = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"PLUIN.txt";
                    string IniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"bizerbaconfig.ini";
                    string filen1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"TransferLog.txt";
                    if (!System.IO.File.Exists(filen))
                    {
                        MsgBox.Show(filen + "不存在，不能下传！");
                        return;
                    }
                    // Load creates this file for the "N" type, so this check usually passes unless
                    // the file was removed after Load.
                    if (!System.IO.File.Exists(IniFile))
                    {
                        MsgBox.Show(IniFile + "不存在，不能下传！");
                        return;
                    }
                    Win32Uility.PLUTransferFunc();
                    // After the transfer only the existence of TransferLog.txt is checked; its
                    // contents are not read here.
                    if (System.IO.File.Exists(filen1))
                    {

                    }
                    else
                    {
                        MsgBox.Show(filen1 + "不存在，传输反馈结果文件不存在！");
                        return;
                    }
                }
                #endregion

                #region 0f
                else if (ls_barscale == "K")
                {
                    // Type "K": DataSend takes no arguments and works from the items file checked
                    // here and the scale ini written by the save button.
                    string FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopitems.txt";
                    if (!File.Exists(FileName))
                    {
                        MsgBox.Show("dibalscopitems.txt不存在!");
                        return;
                    }
                    string result = Win32Uility.DataSend();
                    // DataSend returns a string: "OK" means success, "no comml.dll" means the
                    // library is missing, empty means failure, and any other text is shown as the
                    // list of scales that failed.
                    switch (result)
                    {
                        case "OK":
                            MsgBox.Show("下传成功!");
                            break;
                        case "no comml.dll":
                            MsgBox.Show("下传失败！\r\n缺少基本通讯库comml.dll");
                            break;
                        case "":
                            MsgBox.Show("数据下传失败!");
                            break;
                        default:
                            MsgBox.Show("数据下传到以下电子秤时失败：\r\n" + result);
                            break;
                    }
                }
                #endregion

            }
            finally
            {
                // Runs on every exit from the try, so the waiting panel never stays visible after
                // a return or an exception.
                this.waiting1.Visible = false;
            }
            return;
        }

        /// <summary>
        /// 从电子秤IP地址中获取端口号
        /// </summary>
        /// <param name="szIPAddr">IP地址</param>
        /// <returns>端口号</returns>
        private int GetPortFromIP(string szIPAddr)
        {
            // Example: "x.y.z.25" splits into four parts and gives port 2025. Fewer than four
            // parts returns 0. A non-numeric fourth part makes Int32.Parse throw, and a fifth part
            // is ignored.
            string[] szTokens = szIPAddr.Split('.');
            if ((szTokens != null) && (szTokens.Length >= 4))
            {
                return 2000 + Int32.Parse(szTokens[3]);
            }
            return 0;
        }

        /// <summary>
        /// 转换字符格式类型
        /// </summary>
        /// <param name="dstbyt">系统编码类型</param>
        /// <param name="srcstr">需要转换的字符串</param>
        private void SetBytes(byte[] dstbyt, string srcstr)
        {
            // The text is encoded with Encoding.Default, the system code page, and copied into the
            // fixed-size buffer. At most the buffer's length is copied: a long name is cut at a
            // byte boundary, which can split a two-byte character, and a short one leaves the rest
            // of the buffer as it was.
            Byte[] byt = Encoding.Default.GetBytes(srcstr);
            Buffer.BlockCopy(byt, 0, dstbyt, 0, Math.Min(byt.Length, dstbyt.Length));

        }

        /// <summary>
        /// 增加按钮 向列表中增加一行商品数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            DataRow dr = weighterSet.NewRow();
            // Compute returns DBNull for an empty table, and that is taken as 0. Example: ids 1, 2
            // and 5 give a new id of 6; an empty table gives 1.
            int newId = weighterSet.Compute("Max(id)", "") == DBNull.Value ? 0 : (int)weighterSet.Compute("Max(id)", "");
            if (newId == 0)
            {
                dr[0] = "1";
            }
            else
            {
                dr[0] = newId + 1;
            }
            // By column position these are name, ip, port and describe (blank) and tag "1", so a
            // new row already qualifies for downloads once an ip is typed.
            dr[1] = "";
            dr[2] = "";
            dr[3] = "";
            dr[4] = "";
            dr[5] = "1";
            if (ls_barscale == "A")
            {
                // Type "A" gets the same default port the download falls back to.
                dr[3] = "50021";
            }
            weighterSet.Rows.Add(dr);

        }
        /// <summary>
        /// 删除按钮 删除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx2_Click(object sender, EventArgs e)
        {

            // Removes every selected row from the table behind the grid and does nothing when the
            // grid has no current row.
            DataTable dt = dgv1.DataSource as DataTable;
            if (dgv1.CurrentRow != null)
            {
                // j is decremented and then incremented on each pass, so it stays 0, while i
                // counts down from the selection size. The loop therefore removes SelectedRows[0]
                // once per originally selected row. Each removal drops that row from the bound
                // grid, so index 0 is the next selected row.
                for (int i = dgv1.SelectedRows.Count, j = 0; j >= 0 && j < i; j--, i--, j++)
                {
                    dt.Rows.Remove((dgv1.SelectedRows[j].DataBoundItem as DataRowView).Row);
                }
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            #region
            // Saves every grid row, selected or not, to scaleaddress.ini. Depending on the type it
            // also writes the other ini files used by the download branches.
            string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
            string iniFile10 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dahua.ini";//大华
            string iniFile7 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhtime.ini"; //大华WIFI电子秤时间设置
            string iniFile8 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bizerbaconfig.ini";
            string iniFile11 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";
            string iniFile3 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DBConfig.ini";

            // An empty grid returns without saving or showing a message, so the previous file
            // stays as it was.
            if (dgv1.Rows.Count == 0)
            {
                return;
            }

            if (ls_barscale == "K")
            {
                // For "K" the second ini file is deleted and rebuilt, with the grid's row count as
                // scales and the fixed showWindow and closeTime values.
                if (File.Exists(iniFile11))
                {
                    File.Delete(iniFile11);
                }
                SIIniFile.SetLocalSysParam("config", "scales", dgv1.Rows.Count.ToString(), iniFile11);
                SIIniFile.SetLocalSysParam("config", "showWindow", "0", iniFile11);
                SIIniFile.SetLocalSysParam("config", "closeTime", "-1", iniFile11);
            }

            int THREADNUMI = 0;
            // The old row count is read before the new rows are saved, so that "4" can clear the
            // old sections first.
            string THREADNUM = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            if (!int.TryParse(THREADNUM, out THREADNUMI))
            {
                this.DialogResult = DialogResult.Cancel;
            }

            //清空IP
            if (ls_barscale == "4")
            {
                // For "4" each old numbered section from 1 to the old count is written with a null
                // key and value before the new data goes in. For other types, old sections past
                // the new count stay in the file, but Load ignores them because THREADNUM limits
                // what it reads.
                for (int index = 1; index <= THREADNUMI; index++)
                {
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(index.ToString(), null, null, initFile);
                }
            }

            int iRow = 0;

            // Sections are numbered by grid position, not by id. Example: after deleting the first
            // of three rows, the remaining two are saved as sections "1" and "2" whatever their
            // ids.
            foreach (DataGridViewRow row in dgv1.Rows)
            {
                iRow++;
                DataRow dr = (row.DataBoundItem as DataRowView).Row;
                if (ls_barscale == "K")
                {
                    // The "K" section name is the two-digit row position, e.g. row 1 becomes
                    // scale01, and the row's id is stored under it as MasterAddress.
                    string id = iRow.ToString("00");
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "MasterAddress", dr["id"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "IPAddress", dr["ip"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "TxPort", dr["port"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "RxPort", dr["as_rxport"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "Model", dr["as_model"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "Display", dr["as_display"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "Sections", dr["as_sections"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "Group", dr["as_group"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "LogsPath", dr["as_logpath"].ToString().Trim(), iniFile11);
                    EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("scale" + id, "type_id", dr["type_id"].ToString().Trim(), iniFile11);
                }

                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "id", dr["id"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "ip", dr["ip"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "port", dr["port"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "name", dr["name"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "desc", dr["describe"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "RxPort", dr["as_rxport"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "Model", dr["as_model"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "Display", dr["as_display"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "Sections", dr["as_sections"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "Group", dr["as_group"].ToString().Trim(), initFile);
                EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(iRow.ToString(), "LogsPath", dr["as_logpath"].ToString().Trim(), initFile);

            }
            // THREADNUM is the number of rows just written, which is how many sections the next
            // Load reads.
            EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", iRow.ToString(), initFile);

            if (ls_barscale == "1")
            {
                SetLocalSysParam("app_env", "Dj_bin_directory", textBox1.Text);
            }

            if (ls_barscale == "8")
            {
                SetLocalSysParam("app_env", "sm80xp_namefont", cbBBarscale.Text);
            }

            #region 编辑dahua.ini 文件
            // For "9" and "F" this file is rewritten with the ip of each qualifying selected row,
            // one per line; unselected rows are left out even though they were saved above.
            if (ls_barscale == "9" || ls_barscale == "F")
            {
                using(FileStream fs=new FileStream(iniFile10,FileMode.Create,FileAccess.Write))
                {
                    using(StreamWriter sw=new StreamWriter(fs,Encoding.GetEncoding("gb2312")))
                    {
                        foreach (DataGridViewRow row in dgv1.SelectedRows)
                        {
                            DataRow dr = (row.DataBoundItem as DataRowView).Row;
                            if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                            {
                                sw.WriteLine(dr["ip"].ToString());
                            }
                        }
                    }
                }
                // The time file always gets the same three lines, 1000, 1200 and 800.
                using (FileStream fs = new FileStream(iniFile7, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312")))
                    {
                        sw.WriteLine("1000");
                        sw.WriteLine("1200");
                        sw.WriteLine("800");
                    }
                }
            }
            #endregion
            #endregion

            // Shown whenever saving reached this point; the ini calls give no result to check.
            MsgBox.Show("保存成功！");

        }

        /// <summary>
        /// 退出窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx6_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally; nothing is saved
            // automatically.
            DialogResult = DialogResult.OK;
        }



        /// <summary>
        /// 增量 上传数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx5_Click(object sender, EventArgs e)
        {
            #region 06 USEFUL-DATA
            // Only the "7" type does anything here. "N" and "R" also show this button, but
            // clicking it does nothing for them.
            if (ls_barscale == "7")
            {

                string iniFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                StringBuilder retstr = new StringBuilder();

                foreach (DataGridViewRow row in dgv1.SelectedRows)
                {
                    DataRow dr = (row.DataBoundItem as DataRowView).Row;
                    if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                    {
                        string no = dr["id"].ToString().Trim();

                        // Unlike the download branch, addprice gets this form's own handle, so no
                        // Owner is needed. The result codes map to the same messages as the "7"
                        // download.
                        int ret = Win32Uility.addprice(Handle.ToInt32(), dr["ip"].ToString().Trim(), iniFile);
                        switch (ret)
                        {
                            case -1:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，打开错误；");
                                    break;
                                }
                            case -2:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，Socket.dll库文件错误；");
                                    break;
                                }
                            case -3:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，网络连接错误； ");
                                    break;
                                }
                            case -4:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，网络异步模式错误；");
                                    break;
                                }
                            case -5:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，发送数据错误； ");
                                    break;
                                }
                            case -6:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，接受数据错误； ");
                                    break;
                                }
                            case -7:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，通讯超时错误； ");
                                    break;
                                }
                            case -8:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，接收数据校和错误； ");
                                    break;
                                }
                            case -9:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，增加plu库错误；");
                                    break;
                                }
                            case -10:
                                {

                                    retstr.Append(no);
                                    retstr.Append("号秤，秤返回错误； ");
                                    break;
                                }
                        }
                    }
                    // This box is inside the foreach, so it appears once per selected row with all
                    // messages collected so far.
                    MsgBox.Show("下传结束！  " + retstr.ToString());
                }
            }
            #endregion
        }
        /// <summary>
        /// 打开对话框选择路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx8_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the folder box unchanged; the chosen path is stored only
            // when the save button is pressed.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// 点击信息 弹出信息窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx7_Click(object sender, EventArgs e)
        {
            // Opens FrmEWDownload as a modal dialog and disposes it when it closes.
            using (FrmEWDownload fwd = new FrmEWDownload())
            {
                fwd.ShowDialog();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens FrmPDJset as a modal dialog and disposes it when it closes.
            using (FrmPDJset plusdjsetForm = new FrmPDJset())
            {
                plusdjsetForm.ShowDialog();
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // With full-row selection, all cells are selected only when every row is. So a click
            // selects all rows unless all are already selected, in which case it clears the
            // selection. An empty grid is left alone.
            if (this.dgv1.RowCount > 0)
            {
                if (!this.dgv1.AreAllCellsSelected(false))
                {
                    for (int i = 0; i < this.dgv1.RowCount; i++)
                    {
                        this.dgv1.Rows[i].Selected = true;
                    }
                }
                else
                {
                    for (int i = 0; i < this.dgv1.RowCount; i++)
                    {
                        this.dgv1.Rows[i].Selected = false;
                    }
                }
            }
        }

        
    }
}
