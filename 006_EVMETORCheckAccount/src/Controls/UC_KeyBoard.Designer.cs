namespace EVMETOR.CheckAccount.Controls
{
    public partial class UC_KeyBoard
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tpKey = new System.Windows.Forms.TableLayoutPanel();
            this.lb_1 = new System.Windows.Forms.Label();
            this.lb_2 = new System.Windows.Forms.Label();
            this.lb_3 = new System.Windows.Forms.Label();
            this.lb_4 = new System.Windows.Forms.Label();
            this.lb_5 = new System.Windows.Forms.Label();
            this.lb_6 = new System.Windows.Forms.Label();
            this.lb_7 = new System.Windows.Forms.Label();
            this.lb_8 = new System.Windows.Forms.Label();
            this.lb_9 = new System.Windows.Forms.Label();
            this.lb_0 = new System.Windows.Forms.Label();
            this.lb_Q = new System.Windows.Forms.Label();
            this.lb_W = new System.Windows.Forms.Label();
            this.lb_E = new System.Windows.Forms.Label();
            this.lb_R = new System.Windows.Forms.Label();
            this.lb_T = new System.Windows.Forms.Label();
            this.lb_Y = new System.Windows.Forms.Label();
            this.lb_U = new System.Windows.Forms.Label();
            this.lb_I = new System.Windows.Forms.Label();
            this.lb_O = new System.Windows.Forms.Label();
            this.lb_P = new System.Windows.Forms.Label();
            this.lb_A = new System.Windows.Forms.Label();
            this.lb_S = new System.Windows.Forms.Label();
            this.lb_D = new System.Windows.Forms.Label();
            this.lb_F = new System.Windows.Forms.Label();
            this.lb_G = new System.Windows.Forms.Label();
            this.lb_H = new System.Windows.Forms.Label();
            this.lb_J = new System.Windows.Forms.Label();
            this.lb_K = new System.Windows.Forms.Label();
            this.lb_L = new System.Windows.Forms.Label();
            this.lb_Point = new System.Windows.Forms.Label();
            this.lb_Z = new System.Windows.Forms.Label();
            this.lb_X = new System.Windows.Forms.Label();
            this.lb_C = new System.Windows.Forms.Label();
            this.lb_V = new System.Windows.Forms.Label();
            this.lb_B = new System.Windows.Forms.Label();
            this.lb_N = new System.Windows.Forms.Label();
            this.lb_M = new System.Windows.Forms.Label();
            this.lb_00 = new System.Windows.Forms.Label();
            this.lb_Delete = new System.Windows.Forms.Label();
            this.tpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpKey
            // 
            this.tpKey.ColumnCount = 10;
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpKey.Controls.Add(this.lb_Delete, 8, 3);
            this.tpKey.Controls.Add(this.lb_00, 7, 3);
            this.tpKey.Controls.Add(this.lb_M, 6, 3);
            this.tpKey.Controls.Add(this.lb_N, 5, 3);
            this.tpKey.Controls.Add(this.lb_B, 4, 3);
            this.tpKey.Controls.Add(this.lb_V, 3, 3);
            this.tpKey.Controls.Add(this.lb_C, 2, 3);
            this.tpKey.Controls.Add(this.lb_X, 1, 3);
            this.tpKey.Controls.Add(this.lb_Z, 0, 3);
            this.tpKey.Controls.Add(this.lb_Point, 9, 2);
            this.tpKey.Controls.Add(this.lb_L, 8, 2);
            this.tpKey.Controls.Add(this.lb_K, 7, 2);
            this.tpKey.Controls.Add(this.lb_J, 6, 2);
            this.tpKey.Controls.Add(this.lb_H, 5, 2);
            this.tpKey.Controls.Add(this.lb_G, 4, 2);
            this.tpKey.Controls.Add(this.lb_F, 3, 2);
            this.tpKey.Controls.Add(this.lb_D, 2, 2);
            this.tpKey.Controls.Add(this.lb_S, 1, 2);
            this.tpKey.Controls.Add(this.lb_A, 0, 2);
            this.tpKey.Controls.Add(this.lb_P, 9, 1);
            this.tpKey.Controls.Add(this.lb_O, 8, 1);
            this.tpKey.Controls.Add(this.lb_I, 7, 1);
            this.tpKey.Controls.Add(this.lb_U, 6, 1);
            this.tpKey.Controls.Add(this.lb_Y, 5, 1);
            this.tpKey.Controls.Add(this.lb_T, 4, 1);
            this.tpKey.Controls.Add(this.lb_R, 3, 1);
            this.tpKey.Controls.Add(this.lb_E, 2, 1);
            this.tpKey.Controls.Add(this.lb_W, 1, 1);
            this.tpKey.Controls.Add(this.lb_Q, 0, 1);
            this.tpKey.Controls.Add(this.lb_0, 9, 0);
            this.tpKey.Controls.Add(this.lb_9, 8, 0);
            this.tpKey.Controls.Add(this.lb_8, 7, 0);
            this.tpKey.Controls.Add(this.lb_7, 6, 0);
            this.tpKey.Controls.Add(this.lb_6, 5, 0);
            this.tpKey.Controls.Add(this.lb_5, 4, 0);
            this.tpKey.Controls.Add(this.lb_4, 3, 0);
            this.tpKey.Controls.Add(this.lb_3, 2, 0);
            this.tpKey.Controls.Add(this.lb_2, 1, 0);
            this.tpKey.Controls.Add(this.lb_1, 0, 0);
            this.tpKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpKey.Location = new System.Drawing.Point(0, 0);
            this.tpKey.Name = "tpKey";
            this.tpKey.RowCount = 4;
            this.tpKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tpKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tpKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tpKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tpKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpKey.Size = new System.Drawing.Size(529, 204);
            this.tpKey.TabIndex = 0;
            // 
            // lb_1
            // 
            this.lb_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_1.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_1.Location = new System.Drawing.Point(0, 0);
            this.lb_1.Margin = new System.Windows.Forms.Padding(0);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(52, 51);
            this.lb_1.TabIndex = 3;
            this.lb_1.Text = "1";
            this.lb_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_2
            // 
            this.lb_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_2.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_2.Location = new System.Drawing.Point(52, 0);
            this.lb_2.Margin = new System.Windows.Forms.Padding(0);
            this.lb_2.Name = "lb_2";
            this.lb_2.Size = new System.Drawing.Size(52, 51);
            this.lb_2.TabIndex = 4;
            this.lb_2.Text = "2";
            this.lb_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_3
            // 
            this.lb_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_3.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_3.Location = new System.Drawing.Point(104, 0);
            this.lb_3.Margin = new System.Windows.Forms.Padding(0);
            this.lb_3.Name = "lb_3";
            this.lb_3.Size = new System.Drawing.Size(52, 51);
            this.lb_3.TabIndex = 5;
            this.lb_3.Text = "3";
            this.lb_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_4
            // 
            this.lb_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_4.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_4.Location = new System.Drawing.Point(156, 0);
            this.lb_4.Margin = new System.Windows.Forms.Padding(0);
            this.lb_4.Name = "lb_4";
            this.lb_4.Size = new System.Drawing.Size(52, 51);
            this.lb_4.TabIndex = 6;
            this.lb_4.Text = "4";
            this.lb_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_5
            // 
            this.lb_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_5.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_5.Location = new System.Drawing.Point(208, 0);
            this.lb_5.Margin = new System.Windows.Forms.Padding(0);
            this.lb_5.Name = "lb_5";
            this.lb_5.Size = new System.Drawing.Size(52, 51);
            this.lb_5.TabIndex = 7;
            this.lb_5.Text = "5";
            this.lb_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_6
            // 
            this.lb_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_6.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_6.Location = new System.Drawing.Point(260, 0);
            this.lb_6.Margin = new System.Windows.Forms.Padding(0);
            this.lb_6.Name = "lb_6";
            this.lb_6.Size = new System.Drawing.Size(52, 51);
            this.lb_6.TabIndex = 8;
            this.lb_6.Text = "6";
            this.lb_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_7
            // 
            this.lb_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_7.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_7.Location = new System.Drawing.Point(312, 0);
            this.lb_7.Margin = new System.Windows.Forms.Padding(0);
            this.lb_7.Name = "lb_7";
            this.lb_7.Size = new System.Drawing.Size(52, 51);
            this.lb_7.TabIndex = 9;
            this.lb_7.Text = "7";
            this.lb_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_8
            // 
            this.lb_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_8.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_8.Location = new System.Drawing.Point(364, 0);
            this.lb_8.Margin = new System.Windows.Forms.Padding(0);
            this.lb_8.Name = "lb_8";
            this.lb_8.Size = new System.Drawing.Size(52, 51);
            this.lb_8.TabIndex = 10;
            this.lb_8.Text = "8";
            this.lb_8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_9
            // 
            this.lb_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_9.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_9.Location = new System.Drawing.Point(416, 0);
            this.lb_9.Margin = new System.Windows.Forms.Padding(0);
            this.lb_9.Name = "lb_9";
            this.lb_9.Size = new System.Drawing.Size(52, 51);
            this.lb_9.TabIndex = 11;
            this.lb_9.Text = "9";
            this.lb_9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_0
            // 
            this.lb_0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_0.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_0.Location = new System.Drawing.Point(468, 0);
            this.lb_0.Margin = new System.Windows.Forms.Padding(0);
            this.lb_0.Name = "lb_0";
            this.lb_0.Size = new System.Drawing.Size(61, 51);
            this.lb_0.TabIndex = 12;
            this.lb_0.Text = "0";
            this.lb_0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_Q
            // 
            this.lb_Q.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_Q.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Q.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_Q.Location = new System.Drawing.Point(0, 51);
            this.lb_Q.Margin = new System.Windows.Forms.Padding(0);
            this.lb_Q.Name = "lb_Q";
            this.lb_Q.Size = new System.Drawing.Size(52, 51);
            this.lb_Q.TabIndex = 13;
            this.lb_Q.Text = "Q";
            this.lb_Q.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_W
            // 
            this.lb_W.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_W.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_W.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_W.Location = new System.Drawing.Point(52, 51);
            this.lb_W.Margin = new System.Windows.Forms.Padding(0);
            this.lb_W.Name = "lb_W";
            this.lb_W.Size = new System.Drawing.Size(52, 51);
            this.lb_W.TabIndex = 14;
            this.lb_W.Text = "W";
            this.lb_W.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_E
            // 
            this.lb_E.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_E.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_E.Location = new System.Drawing.Point(104, 51);
            this.lb_E.Margin = new System.Windows.Forms.Padding(0);
            this.lb_E.Name = "lb_E";
            this.lb_E.Size = new System.Drawing.Size(52, 51);
            this.lb_E.TabIndex = 15;
            this.lb_E.Text = "E";
            this.lb_E.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_R
            // 
            this.lb_R.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_R.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_R.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_R.Location = new System.Drawing.Point(156, 51);
            this.lb_R.Margin = new System.Windows.Forms.Padding(0);
            this.lb_R.Name = "lb_R";
            this.lb_R.Size = new System.Drawing.Size(52, 51);
            this.lb_R.TabIndex = 16;
            this.lb_R.Text = "R";
            this.lb_R.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_T
            // 
            this.lb_T.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_T.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_T.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_T.Location = new System.Drawing.Point(208, 51);
            this.lb_T.Margin = new System.Windows.Forms.Padding(0);
            this.lb_T.Name = "lb_T";
            this.lb_T.Size = new System.Drawing.Size(52, 51);
            this.lb_T.TabIndex = 17;
            this.lb_T.Text = "T";
            this.lb_T.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_Y
            // 
            this.lb_Y.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_Y.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Y.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_Y.Location = new System.Drawing.Point(260, 51);
            this.lb_Y.Margin = new System.Windows.Forms.Padding(0);
            this.lb_Y.Name = "lb_Y";
            this.lb_Y.Size = new System.Drawing.Size(52, 51);
            this.lb_Y.TabIndex = 18;
            this.lb_Y.Text = "Y";
            this.lb_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_U
            // 
            this.lb_U.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_U.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_U.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_U.Location = new System.Drawing.Point(312, 51);
            this.lb_U.Margin = new System.Windows.Forms.Padding(0);
            this.lb_U.Name = "lb_U";
            this.lb_U.Size = new System.Drawing.Size(52, 51);
            this.lb_U.TabIndex = 19;
            this.lb_U.Text = "U";
            this.lb_U.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_I
            // 
            this.lb_I.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_I.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_I.Location = new System.Drawing.Point(364, 51);
            this.lb_I.Margin = new System.Windows.Forms.Padding(0);
            this.lb_I.Name = "lb_I";
            this.lb_I.Size = new System.Drawing.Size(52, 51);
            this.lb_I.TabIndex = 20;
            this.lb_I.Text = "I";
            this.lb_I.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_O
            // 
            this.lb_O.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_O.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_O.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_O.Location = new System.Drawing.Point(416, 51);
            this.lb_O.Margin = new System.Windows.Forms.Padding(0);
            this.lb_O.Name = "lb_O";
            this.lb_O.Size = new System.Drawing.Size(52, 51);
            this.lb_O.TabIndex = 21;
            this.lb_O.Text = "O";
            this.lb_O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_P
            // 
            this.lb_P.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_P.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_P.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_P.Location = new System.Drawing.Point(468, 51);
            this.lb_P.Margin = new System.Windows.Forms.Padding(0);
            this.lb_P.Name = "lb_P";
            this.lb_P.Size = new System.Drawing.Size(61, 51);
            this.lb_P.TabIndex = 22;
            this.lb_P.Text = "P";
            this.lb_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_A
            // 
            this.lb_A.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_A.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_A.Location = new System.Drawing.Point(0, 102);
            this.lb_A.Margin = new System.Windows.Forms.Padding(0);
            this.lb_A.Name = "lb_A";
            this.lb_A.Size = new System.Drawing.Size(52, 51);
            this.lb_A.TabIndex = 23;
            this.lb_A.Text = "A";
            this.lb_A.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_S
            // 
            this.lb_S.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_S.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_S.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_S.Location = new System.Drawing.Point(52, 102);
            this.lb_S.Margin = new System.Windows.Forms.Padding(0);
            this.lb_S.Name = "lb_S";
            this.lb_S.Size = new System.Drawing.Size(52, 51);
            this.lb_S.TabIndex = 24;
            this.lb_S.Text = "S";
            this.lb_S.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_D
            // 
            this.lb_D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_D.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_D.Location = new System.Drawing.Point(104, 102);
            this.lb_D.Margin = new System.Windows.Forms.Padding(0);
            this.lb_D.Name = "lb_D";
            this.lb_D.Size = new System.Drawing.Size(52, 51);
            this.lb_D.TabIndex = 25;
            this.lb_D.Text = "D";
            this.lb_D.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_F
            // 
            this.lb_F.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_F.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_F.Location = new System.Drawing.Point(156, 102);
            this.lb_F.Margin = new System.Windows.Forms.Padding(0);
            this.lb_F.Name = "lb_F";
            this.lb_F.Size = new System.Drawing.Size(52, 51);
            this.lb_F.TabIndex = 26;
            this.lb_F.Text = "F";
            this.lb_F.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_G
            // 
            this.lb_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_G.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_G.Location = new System.Drawing.Point(208, 102);
            this.lb_G.Margin = new System.Windows.Forms.Padding(0);
            this.lb_G.Name = "lb_G";
            this.lb_G.Size = new System.Drawing.Size(52, 51);
            this.lb_G.TabIndex = 27;
            this.lb_G.Text = "G";
            this.lb_G.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_H
            // 
            this.lb_H.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_H.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_H.Location = new System.Drawing.Point(260, 102);
            this.lb_H.Margin = new System.Windows.Forms.Padding(0);
            this.lb_H.Name = "lb_H";
            this.lb_H.Size = new System.Drawing.Size(52, 51);
            this.lb_H.TabIndex = 28;
            this.lb_H.Text = "H";
            this.lb_H.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_J
            // 
            this.lb_J.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_J.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_J.Location = new System.Drawing.Point(312, 102);
            this.lb_J.Margin = new System.Windows.Forms.Padding(0);
            this.lb_J.Name = "lb_J";
            this.lb_J.Size = new System.Drawing.Size(52, 51);
            this.lb_J.TabIndex = 29;
            this.lb_J.Text = "J";
            this.lb_J.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_K
            // 
            this.lb_K.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_K.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_K.Location = new System.Drawing.Point(364, 102);
            this.lb_K.Margin = new System.Windows.Forms.Padding(0);
            this.lb_K.Name = "lb_K";
            this.lb_K.Size = new System.Drawing.Size(52, 51);
            this.lb_K.TabIndex = 30;
            this.lb_K.Text = "K";
            this.lb_K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_L
            // 
            this.lb_L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_L.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_L.Location = new System.Drawing.Point(416, 102);
            this.lb_L.Margin = new System.Windows.Forms.Padding(0);
            this.lb_L.Name = "lb_L";
            this.lb_L.Size = new System.Drawing.Size(52, 51);
            this.lb_L.TabIndex = 31;
            this.lb_L.Text = "L";
            this.lb_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_Point
            // 
            this.lb_Point.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_Point.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Point.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_Point.Location = new System.Drawing.Point(468, 102);
            this.lb_Point.Margin = new System.Windows.Forms.Padding(0);
            this.lb_Point.Name = "lb_Point";
            this.lb_Point.Size = new System.Drawing.Size(61, 51);
            this.lb_Point.TabIndex = 32;
            this.lb_Point.Text = ".";
            this.lb_Point.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_Z
            // 
            this.lb_Z.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_Z.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Z.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_Z.Location = new System.Drawing.Point(0, 153);
            this.lb_Z.Margin = new System.Windows.Forms.Padding(0);
            this.lb_Z.Name = "lb_Z";
            this.lb_Z.Size = new System.Drawing.Size(52, 51);
            this.lb_Z.TabIndex = 33;
            this.lb_Z.Text = "Z";
            this.lb_Z.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_X
            // 
            this.lb_X.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_X.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_X.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_X.Location = new System.Drawing.Point(52, 153);
            this.lb_X.Margin = new System.Windows.Forms.Padding(0);
            this.lb_X.Name = "lb_X";
            this.lb_X.Size = new System.Drawing.Size(52, 51);
            this.lb_X.TabIndex = 34;
            this.lb_X.Text = "X";
            this.lb_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_C
            // 
            this.lb_C.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_C.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_C.Location = new System.Drawing.Point(104, 153);
            this.lb_C.Margin = new System.Windows.Forms.Padding(0);
            this.lb_C.Name = "lb_C";
            this.lb_C.Size = new System.Drawing.Size(52, 51);
            this.lb_C.TabIndex = 35;
            this.lb_C.Text = "C";
            this.lb_C.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_V
            // 
            this.lb_V.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_V.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_V.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_V.Location = new System.Drawing.Point(156, 153);
            this.lb_V.Margin = new System.Windows.Forms.Padding(0);
            this.lb_V.Name = "lb_V";
            this.lb_V.Size = new System.Drawing.Size(52, 51);
            this.lb_V.TabIndex = 36;
            this.lb_V.Text = "V";
            this.lb_V.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_B
            // 
            this.lb_B.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_B.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_B.Location = new System.Drawing.Point(208, 153);
            this.lb_B.Margin = new System.Windows.Forms.Padding(0);
            this.lb_B.Name = "lb_B";
            this.lb_B.Size = new System.Drawing.Size(52, 51);
            this.lb_B.TabIndex = 37;
            this.lb_B.Text = "B";
            this.lb_B.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_N
            // 
            this.lb_N.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_N.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_N.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_N.Location = new System.Drawing.Point(260, 153);
            this.lb_N.Margin = new System.Windows.Forms.Padding(0);
            this.lb_N.Name = "lb_N";
            this.lb_N.Size = new System.Drawing.Size(52, 51);
            this.lb_N.TabIndex = 38;
            this.lb_N.Text = "N";
            this.lb_N.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_M
            // 
            this.lb_M.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_M.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_M.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_M.Location = new System.Drawing.Point(312, 153);
            this.lb_M.Margin = new System.Windows.Forms.Padding(0);
            this.lb_M.Name = "lb_M";
            this.lb_M.Size = new System.Drawing.Size(52, 51);
            this.lb_M.TabIndex = 39;
            this.lb_M.Text = "M";
            this.lb_M.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_00
            // 
            this.lb_00.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_00.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_00.Location = new System.Drawing.Point(364, 153);
            this.lb_00.Margin = new System.Windows.Forms.Padding(0);
            this.lb_00.Name = "lb_00";
            this.lb_00.Size = new System.Drawing.Size(52, 51);
            this.lb_00.TabIndex = 40;
            this.lb_00.Text = "00";
            this.lb_00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_Delete
            // 
            this.lb_Delete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpKey.SetColumnSpan(this.lb_Delete, 2);
            this.lb_Delete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Delete.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_Delete.Location = new System.Drawing.Point(416, 153);
            this.lb_Delete.Margin = new System.Windows.Forms.Padding(0);
            this.lb_Delete.Name = "lb_Delete";
            this.lb_Delete.Size = new System.Drawing.Size(113, 51);
            this.lb_Delete.TabIndex = 41;
            this.lb_Delete.Text = "←";
            this.lb_Delete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UC_KeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tpKey);
            this.Name = "UC_KeyBoard";
            this.Size = new System.Drawing.Size(529, 204);
            this.tpKey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tpKey;
        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.Label lb_0;
        private System.Windows.Forms.Label lb_9;
        private System.Windows.Forms.Label lb_8;
        private System.Windows.Forms.Label lb_7;
        private System.Windows.Forms.Label lb_6;
        private System.Windows.Forms.Label lb_5;
        private System.Windows.Forms.Label lb_4;
        private System.Windows.Forms.Label lb_3;
        private System.Windows.Forms.Label lb_2;
        private System.Windows.Forms.Label lb_P;
        private System.Windows.Forms.Label lb_O;
        private System.Windows.Forms.Label lb_I;
        private System.Windows.Forms.Label lb_U;
        private System.Windows.Forms.Label lb_Y;
        private System.Windows.Forms.Label lb_T;
        private System.Windows.Forms.Label lb_R;
        private System.Windows.Forms.Label lb_E;
        private System.Windows.Forms.Label lb_W;
        private System.Windows.Forms.Label lb_Q;
        private System.Windows.Forms.Label lb_Point;
        private System.Windows.Forms.Label lb_L;
        private System.Windows.Forms.Label lb_K;
        private System.Windows.Forms.Label lb_J;
        private System.Windows.Forms.Label lb_H;
        private System.Windows.Forms.Label lb_G;
        private System.Windows.Forms.Label lb_F;
        private System.Windows.Forms.Label lb_D;
        private System.Windows.Forms.Label lb_S;
        private System.Windows.Forms.Label lb_A;
        private System.Windows.Forms.Label lb_00;
        private System.Windows.Forms.Label lb_M;
        private System.Windows.Forms.Label lb_N;
        private System.Windows.Forms.Label lb_B;
        private System.Windows.Forms.Label lb_V;
        private System.Windows.Forms.Label lb_C;
        private System.Windows.Forms.Label lb_X;
        private System.Windows.Forms.Label lb_Z;
        private System.Windows.Forms.Label lb_Delete;
    }
}
