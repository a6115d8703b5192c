#region

using System.ComponentModel;

using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;

using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;

using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using System;

#endregion

namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPayWay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayWay));
            this.pnlItemSelect = new PanelFrameEx(this.components);
            this.txtPayNo = new TextBoxEx(this.components);
            this.btnSelect = new ButtonEx(this.components);
            this.txtMemo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtPayAmt = new TextBoxEx(this.components);
            this.txtNeedPayAmt = new TextBoxEx(this.components);
            this.txtPayName = new TextBoxEx(this.components);
            this.lbPayAmt = new System.Windows.Forms.Label();
            this.lbPayNo = new System.Windows.Forms.Label();
            this.lbNeedPayAmt = new System.Windows.Forms.Label();
            this.lbPayName = new System.Windows.Forms.Label();
            this.keyBoard = new NumKeyBoard();
            this.btnQuery = new ButtonEx(this.components);
            this.pnlSearch = new PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(358, 35);
            this.lbTitle.Text = "其它付款";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 435);
            this.plBottom.Size = new System.Drawing.Size(358, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Size = new System.Drawing.Size(358, 400);
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemSelect.Controls.Add(this.txtPayNo);
            this.pnlItemSelect.Controls.Add(this.btnSelect);
            this.pnlItemSelect.Controls.Add(this.txtMemo);
            this.pnlItemSelect.Controls.Add(this.label1);
            this.pnlItemSelect.Controls.Add(this.txtPayAmt);
            this.pnlItemSelect.Controls.Add(this.txtNeedPayAmt);
            this.pnlItemSelect.Controls.Add(this.txtPayName);
            this.pnlItemSelect.Controls.Add(this.lbPayAmt);
            this.pnlItemSelect.Controls.Add(this.lbPayNo);
            this.pnlItemSelect.Controls.Add(this.lbNeedPayAmt);
            this.pnlItemSelect.Controls.Add(this.lbPayName);
            this.pnlItemSelect.Controls.Add(this.keyBoard);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(11, 13);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(335, 377);
            this.pnlItemSelect.TabIndex = 2;
            // 
            // txtPayNo
            // 
            this.txtPayNo.ByteCount = 20;
            this.txtPayNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayNo.Location = new System.Drawing.Point(103, 101);
            this.txtPayNo.MaxLength = 20;
            this.txtPayNo.Name = "txtPayNo";
            this.txtPayNo.Size = new System.Drawing.Size(210, 23);
            this.txtPayNo.TabIndex = 2;
            this.txtPayNo.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // btnSelect
            // 
            this.btnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(226, 101);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(87, 23);
            this.btnSelect.TabIndex = 27;
            this.btnSelect.TabStop = false;
            this.btnSelect.Text = "面值选择(&S)";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.ForeColor = System.Drawing.Color.Black;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(103, 167);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(210, 23);
            this.txtMemo.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(21, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "备    注:";
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayAmt.ForeColor = System.Drawing.Color.Red;
            this.txtPayAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayAmt.Location = new System.Drawing.Point(103, 134);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(210, 23);
            this.txtPayAmt.TabIndex = 3;
            this.txtPayAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // txtNeedPayAmt
            // 
            this.txtNeedPayAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNeedPayAmt.ForeColor = System.Drawing.Color.Blue;
            this.txtNeedPayAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtNeedPayAmt.Location = new System.Drawing.Point(103, 67);
            this.txtNeedPayAmt.Name = "txtNeedPayAmt";
            this.txtNeedPayAmt.Size = new System.Drawing.Size(210, 23);
            this.txtNeedPayAmt.TabIndex = 1;
            this.txtNeedPayAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // txtPayName
            // 
            this.txtPayName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayName.ForeColor = System.Drawing.Color.Blue;
            this.txtPayName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayName.Location = new System.Drawing.Point(103, 33);
            this.txtPayName.Name = "txtPayName";
            this.txtPayName.Size = new System.Drawing.Size(210, 23);
            this.txtPayName.TabIndex = 0;
            this.txtPayName.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // lbPayAmt
            // 
            this.lbPayAmt.AutoSize = true;
            this.lbPayAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayAmt.Location = new System.Drawing.Point(21, 138);
            this.lbPayAmt.Name = "lbPayAmt";
            this.lbPayAmt.Size = new System.Drawing.Size(80, 16);
            this.lbPayAmt.TabIndex = 21;
            this.lbPayAmt.Text = "实付金额:";
            // 
            // lbPayNo
            // 
            this.lbPayNo.AutoSize = true;
            this.lbPayNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayNo.Location = new System.Drawing.Point(21, 104);
            this.lbPayNo.Name = "lbPayNo";
            this.lbPayNo.Size = new System.Drawing.Size(80, 16);
            this.lbPayNo.TabIndex = 20;
            this.lbPayNo.Text = "付款证号:";
            // 
            // lbNeedPayAmt
            // 
            this.lbNeedPayAmt.AutoSize = true;
            this.lbNeedPayAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNeedPayAmt.Location = new System.Drawing.Point(21, 70);
            this.lbNeedPayAmt.Name = "lbNeedPayAmt";
            this.lbNeedPayAmt.Size = new System.Drawing.Size(80, 16);
            this.lbNeedPayAmt.TabIndex = 19;
            this.lbNeedPayAmt.Text = "应收金额:";
            // 
            // lbPayName
            // 
            this.lbPayName.AutoSize = true;
            this.lbPayName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayName.Location = new System.Drawing.Point(21, 36);
            this.lbPayName.Name = "lbPayName";
            this.lbPayName.Size = new System.Drawing.Size(80, 16);
            this.lbPayName.TabIndex = 18;
            this.lbPayName.Text = "付款方式:";
            // 
            // keyBoard
            // 
            this.keyBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.keyBoard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoard.BackgroundImage")));
            this.keyBoard.Location = new System.Drawing.Point(15, 202);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Size = new System.Drawing.Size(305, 164);
            this.keyBoard.TabIndex = 17;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(622, 26);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(333, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "付款信息";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmPayWay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 435);
            this.Name = "FrmPayWay";
            this.Text = "FrmPayWay";
            this.Load += new System.EventHandler(this.FrmPayWay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayWay_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private PanelFrameEx pnlItemSelect;
        private Label lbPayNo;
        private Label lbNeedPayAmt;
        private Label lbPayName;
        private NumKeyBoard keyBoard;
        private ButtonEx btnQuery;
        private PanelFrameTitleEx pnlSearch;
        private Label lbPayAmt;
        private TextBoxEx txtNeedPayAmt;
        private TextBoxEx txtPayName;
        private TextBoxEx txtPayAmt;
        private TextBoxEx txtPayNo;
        private TextBoxEx txtMemo;
        private System.Windows.Forms.Label label1;
    
        private ButtonEx btnSelect;

        private decimal _retAmt;
        /// <summary>
        /// RetAmt
        /// </summary>
        public decimal RetAmt
        {
            get { return _retAmt; }
        }

        /// <summary>
        /// 当前的付款方式不包含团购券累计付款
        /// </summary>
        private decimal _balancePayAmt;

        /// <summary>
        /// 选中的团购券信息
        /// </summary>
        private DataTable _dtTGQ = null;
        public DataTable DtTGQ
        {
            get { return _dtTGQ; }
            set { _dtTGQ = value; }
        }


    }
}
