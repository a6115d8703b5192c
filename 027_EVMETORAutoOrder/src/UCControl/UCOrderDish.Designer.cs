namespace EVMETOR.AutoOrder.UCControl
{
    partial class UCOrderDish
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.panelDish = new System.Windows.Forms.Panel();
            this.tlpDish = new System.Windows.Forms.TableLayoutPanel();
            this.panelDishNext = new System.Windows.Forms.Panel();
            this.tlpDishClass = new System.Windows.Forms.TableLayoutPanel();
            this.btnClass1 = new System.Windows.Forms.Button();
            this.btnClass2 = new System.Windows.Forms.Button();
            this.btnClass3 = new System.Windows.Forms.Button();
            this.btnClass4 = new System.Windows.Forms.Button();
            this.btnClass5 = new System.Windows.Forms.Button();
            this.btnClass6 = new System.Windows.Forms.Button();
            this.btnClass7 = new System.Windows.Forms.Button();
            this.btnClass8 = new System.Windows.Forms.Button();
            this.btnClass9 = new System.Windows.Forms.Button();
            this.btnClass10 = new System.Windows.Forms.Button();
            this.btnClass11 = new System.Windows.Forms.Button();
            this.panelNextClass = new System.Windows.Forms.Panel();
            this.btnClass12 = new System.Windows.Forms.Button();
            this.panelPay = new System.Windows.Forms.Panel();
            this.lbTimer = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.btnXJ = new System.Windows.Forms.Button();
            this.panelPayShow = new System.Windows.Forms.Panel();
            this.lbPayMsg = new System.Windows.Forms.Label();
            this.btnScanPay = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.tlpSelect = new System.Windows.Forms.TableLayoutPanel();
            this.panelSelectDishNext = new System.Windows.Forms.Panel();
            this.tlpTitle = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbzjValue = new System.Windows.Forms.Label();
            this.lbzjdes = new System.Windows.Forms.Label();
            this.panelYH = new System.Windows.Forms.Panel();
            this.lbyhValue = new System.Windows.Forms.LinkLabel();
            this.lbyhDes = new System.Windows.Forms.Label();
            this.lbOrderType = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.timerBack = new System.Windows.Forms.Timer(this.components);
            this.ucDishSelect7 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect6 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect5 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect4 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect3 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect2 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect1 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDishSelect8 = new EVMETOR.AutoOrder.UCControl.UCDishSelect();
            this.ucDish19 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish17 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish18 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish1 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish2 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish3 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish4 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish6 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish5 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish7 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish8 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish9 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish10 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish11 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish12 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish13 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish15 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish16 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish14 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.ucDish20 = new EVMETOR.AutoOrder.UCControl.UCDishItem();
            this.panelDish.SuspendLayout();
            this.tlpDish.SuspendLayout();
            this.panelDishNext.SuspendLayout();
            this.tlpDishClass.SuspendLayout();
            this.panelNextClass.SuspendLayout();
            this.panelPay.SuspendLayout();
            this.panelPayShow.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.tlpSelect.SuspendLayout();
            this.panelSelectDishNext.SuspendLayout();
            this.tlpTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelYH.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDish
            // 
            this.panelDish.Controls.Add(this.tlpDish);
            this.panelDish.Controls.Add(this.tlpDishClass);
            this.panelDish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDish.Location = new System.Drawing.Point(0, 0);
            this.panelDish.Margin = new System.Windows.Forms.Padding(0);
            this.panelDish.Name = "panelDish";
            this.panelDish.Size = new System.Drawing.Size(1074, 1047);
            this.panelDish.TabIndex = 3;
            // 
            // tlpDish
            // 
            this.tlpDish.BackColor = System.Drawing.Color.White;
            this.tlpDish.ColumnCount = 4;
            this.tlpDish.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDish.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDish.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDish.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDish.Controls.Add(this.ucDish19, 0, 4);
            this.tlpDish.Controls.Add(this.ucDish17, 0, 4);
            this.tlpDish.Controls.Add(this.ucDish18, 0, 4);
            this.tlpDish.Controls.Add(this.ucDish1, 0, 0);
            this.tlpDish.Controls.Add(this.ucDish2, 1, 0);
            this.tlpDish.Controls.Add(this.ucDish3, 2, 0);
            this.tlpDish.Controls.Add(this.ucDish4, 3, 0);
            this.tlpDish.Controls.Add(this.ucDish6, 3, 0);
            this.tlpDish.Controls.Add(this.ucDish5, 3, 0);
            this.tlpDish.Controls.Add(this.ucDish7, 0, 1);
            this.tlpDish.Controls.Add(this.ucDish8, 2, 1);
            this.tlpDish.Controls.Add(this.ucDish9, 3, 1);
            this.tlpDish.Controls.Add(this.ucDish10, 1, 2);
            this.tlpDish.Controls.Add(this.ucDish11, 2, 2);
            this.tlpDish.Controls.Add(this.ucDish12, 3, 2);
            this.tlpDish.Controls.Add(this.ucDish13, 0, 3);
            this.tlpDish.Controls.Add(this.ucDish15, 0, 3);
            this.tlpDish.Controls.Add(this.ucDish16, 0, 3);
            this.tlpDish.Controls.Add(this.ucDish14, 0, 3);
            this.tlpDish.Controls.Add(this.panelDishNext, 3, 4);
            this.tlpDish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDish.Location = new System.Drawing.Point(159, 0);
            this.tlpDish.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDish.Name = "tlpDish";
            this.tlpDish.Padding = new System.Windows.Forms.Padding(15, 15, 15, 40);
            this.tlpDish.RowCount = 5;
            this.tlpDish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDish.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDish.Size = new System.Drawing.Size(915, 1047);
            this.tlpDish.TabIndex = 1;
            // 
            // panelDishNext
            // 
            this.panelDishNext.Controls.Add(this.ucDish20);
            this.panelDishNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDishNext.Location = new System.Drawing.Point(678, 807);
            this.panelDishNext.Margin = new System.Windows.Forms.Padding(0);
            this.panelDishNext.Name = "panelDishNext";
            this.panelDishNext.Size = new System.Drawing.Size(222, 200);
            this.panelDishNext.TabIndex = 19;
            this.panelDishNext.Visible = false;
            // 
            // tlpDishClass
            // 
            this.tlpDishClass.BackColor = System.Drawing.Color.White;
            this.tlpDishClass.ColumnCount = 1;
            this.tlpDishClass.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDishClass.Controls.Add(this.btnClass1, 0, 0);
            this.tlpDishClass.Controls.Add(this.btnClass2, 0, 1);
            this.tlpDishClass.Controls.Add(this.btnClass3, 0, 2);
            this.tlpDishClass.Controls.Add(this.btnClass4, 0, 3);
            this.tlpDishClass.Controls.Add(this.btnClass5, 0, 4);
            this.tlpDishClass.Controls.Add(this.btnClass6, 0, 5);
            this.tlpDishClass.Controls.Add(this.btnClass7, 0, 6);
            this.tlpDishClass.Controls.Add(this.btnClass8, 0, 7);
            this.tlpDishClass.Controls.Add(this.btnClass9, 0, 8);
            this.tlpDishClass.Controls.Add(this.btnClass10, 0, 9);
            this.tlpDishClass.Controls.Add(this.btnClass11, 0, 10);
            this.tlpDishClass.Controls.Add(this.panelNextClass, 0, 11);
            this.tlpDishClass.Dock = System.Windows.Forms.DockStyle.Left;
            this.tlpDishClass.Location = new System.Drawing.Point(0, 0);
            this.tlpDishClass.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDishClass.Name = "tlpDishClass";
            this.tlpDishClass.Padding = new System.Windows.Forms.Padding(10);
            this.tlpDishClass.RowCount = 12;
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.262754F));
            this.tlpDishClass.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.109687F));
            this.tlpDishClass.Size = new System.Drawing.Size(159, 1047);
            this.tlpDishClass.TabIndex = 0;
            // 
            // btnClass1
            // 
            this.btnClass1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass1.FlatAppearance.BorderSize = 0;
            this.btnClass1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass1.Location = new System.Drawing.Point(13, 13);
            this.btnClass1.Name = "btnClass1";
            this.btnClass1.Size = new System.Drawing.Size(133, 78);
            this.btnClass1.TabIndex = 0;
            this.btnClass1.Text = "类别1";
            this.btnClass1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass1.UseVisualStyleBackColor = true;
            this.btnClass1.Paint += new System.Windows.Forms.PaintEventHandler(this.btnClass_Paint);
            // 
            // btnClass2
            // 
            this.btnClass2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass2.FlatAppearance.BorderSize = 0;
            this.btnClass2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass2.Location = new System.Drawing.Point(13, 97);
            this.btnClass2.Name = "btnClass2";
            this.btnClass2.Size = new System.Drawing.Size(133, 78);
            this.btnClass2.TabIndex = 1;
            this.btnClass2.Text = "类别1";
            this.btnClass2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass2.UseVisualStyleBackColor = true;
            // 
            // btnClass3
            // 
            this.btnClass3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass3.FlatAppearance.BorderSize = 0;
            this.btnClass3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass3.Location = new System.Drawing.Point(13, 181);
            this.btnClass3.Name = "btnClass3";
            this.btnClass3.Size = new System.Drawing.Size(133, 78);
            this.btnClass3.TabIndex = 2;
            this.btnClass3.Text = "类别1";
            this.btnClass3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass3.UseVisualStyleBackColor = true;
            // 
            // btnClass4
            // 
            this.btnClass4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass4.FlatAppearance.BorderSize = 0;
            this.btnClass4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass4.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass4.Location = new System.Drawing.Point(13, 265);
            this.btnClass4.Name = "btnClass4";
            this.btnClass4.Size = new System.Drawing.Size(133, 78);
            this.btnClass4.TabIndex = 3;
            this.btnClass4.Text = "类别1";
            this.btnClass4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass4.UseVisualStyleBackColor = true;
            // 
            // btnClass5
            // 
            this.btnClass5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass5.FlatAppearance.BorderSize = 0;
            this.btnClass5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass5.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass5.Location = new System.Drawing.Point(13, 349);
            this.btnClass5.Name = "btnClass5";
            this.btnClass5.Size = new System.Drawing.Size(133, 78);
            this.btnClass5.TabIndex = 4;
            this.btnClass5.Text = "类别1";
            this.btnClass5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass5.UseVisualStyleBackColor = true;
            // 
            // btnClass6
            // 
            this.btnClass6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass6.FlatAppearance.BorderSize = 0;
            this.btnClass6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass6.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass6.Location = new System.Drawing.Point(13, 433);
            this.btnClass6.Name = "btnClass6";
            this.btnClass6.Size = new System.Drawing.Size(133, 78);
            this.btnClass6.TabIndex = 5;
            this.btnClass6.Text = "类别1";
            this.btnClass6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass6.UseVisualStyleBackColor = true;
            // 
            // btnClass7
            // 
            this.btnClass7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass7.FlatAppearance.BorderSize = 0;
            this.btnClass7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass7.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass7.Location = new System.Drawing.Point(13, 517);
            this.btnClass7.Name = "btnClass7";
            this.btnClass7.Size = new System.Drawing.Size(133, 78);
            this.btnClass7.TabIndex = 6;
            this.btnClass7.Text = "类别1";
            this.btnClass7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass7.UseVisualStyleBackColor = true;
            // 
            // btnClass8
            // 
            this.btnClass8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass8.FlatAppearance.BorderSize = 0;
            this.btnClass8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass8.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass8.Location = new System.Drawing.Point(13, 601);
            this.btnClass8.Name = "btnClass8";
            this.btnClass8.Size = new System.Drawing.Size(133, 78);
            this.btnClass8.TabIndex = 7;
            this.btnClass8.Text = "类别1";
            this.btnClass8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass8.UseVisualStyleBackColor = true;
            // 
            // btnClass9
            // 
            this.btnClass9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass9.FlatAppearance.BorderSize = 0;
            this.btnClass9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass9.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass9.Location = new System.Drawing.Point(13, 685);
            this.btnClass9.Name = "btnClass9";
            this.btnClass9.Size = new System.Drawing.Size(133, 78);
            this.btnClass9.TabIndex = 8;
            this.btnClass9.Text = "类别1";
            this.btnClass9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass9.UseVisualStyleBackColor = true;
            // 
            // btnClass10
            // 
            this.btnClass10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass10.FlatAppearance.BorderSize = 0;
            this.btnClass10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass10.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass10.Location = new System.Drawing.Point(13, 769);
            this.btnClass10.Name = "btnClass10";
            this.btnClass10.Size = new System.Drawing.Size(133, 78);
            this.btnClass10.TabIndex = 9;
            this.btnClass10.Text = "类别1";
            this.btnClass10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass10.UseVisualStyleBackColor = true;
            // 
            // btnClass11
            // 
            this.btnClass11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass11.FlatAppearance.BorderSize = 0;
            this.btnClass11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass11.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass11.Location = new System.Drawing.Point(13, 853);
            this.btnClass11.Name = "btnClass11";
            this.btnClass11.Size = new System.Drawing.Size(133, 78);
            this.btnClass11.TabIndex = 10;
            this.btnClass11.Text = "类别1";
            this.btnClass11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass11.UseVisualStyleBackColor = true;
            // 
            // panelNextClass
            // 
            this.panelNextClass.Controls.Add(this.btnClass12);
            this.panelNextClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNextClass.Location = new System.Drawing.Point(10, 934);
            this.panelNextClass.Margin = new System.Windows.Forms.Padding(0);
            this.panelNextClass.Name = "panelNextClass";
            this.panelNextClass.Size = new System.Drawing.Size(139, 103);
            this.panelNextClass.TabIndex = 11;
            // 
            // btnClass12
            // 
            this.btnClass12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClass12.FlatAppearance.BorderSize = 0;
            this.btnClass12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass12.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClass12.Location = new System.Drawing.Point(0, 0);
            this.btnClass12.Name = "btnClass12";
            this.btnClass12.Size = new System.Drawing.Size(139, 103);
            this.btnClass12.TabIndex = 11;
            this.btnClass12.Text = "类别1";
            this.btnClass12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClass12.UseVisualStyleBackColor = true;
            // 
            // panelPay
            // 
            this.panelPay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(180)))), ((int)(((byte)(70)))));
            this.panelPay.Controls.Add(this.lbTimer);
            this.panelPay.Controls.Add(this.txtBarCode);
            this.panelPay.Controls.Add(this.btnXJ);
            this.panelPay.Controls.Add(this.panelPayShow);
            this.panelPay.Controls.Add(this.btnScanPay);
            this.panelPay.Controls.Add(this.btnBack);
            this.panelPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPay.Location = new System.Drawing.Point(0, 1346);
            this.panelPay.Margin = new System.Windows.Forms.Padding(0);
            this.panelPay.Name = "panelPay";
            this.panelPay.Size = new System.Drawing.Size(1074, 150);
            this.panelPay.TabIndex = 0;
            // 
            // lbTimer
            // 
            this.lbTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTimer.AutoSize = true;
            this.lbTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(200)))));
            this.lbTimer.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lbTimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lbTimer.Location = new System.Drawing.Point(195, 72);
            this.lbTimer.Margin = new System.Windows.Forms.Padding(0);
            this.lbTimer.Name = "lbTimer";
            this.lbTimer.Size = new System.Drawing.Size(52, 22);
            this.lbTimer.TabIndex = 1;
            this.lbTimer.Text = "(180)";
            this.lbTimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBarCode
            // 
            this.txtBarCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(180)))), ((int)(((byte)(70)))));
            this.txtBarCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBarCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(180)))), ((int)(((byte)(70)))));
            this.txtBarCode.Location = new System.Drawing.Point(0, 0);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(100, 14);
            this.txtBarCode.TabIndex = 0;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            this.txtBarCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBarCode_MouseDown);
            // 
            // btnXJ
            // 
            this.btnXJ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnXJ.FlatAppearance.BorderSize = 0;
            this.btnXJ.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnXJ.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnXJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXJ.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.btnXJ.ForeColor = System.Drawing.Color.White;
            this.btnXJ.Location = new System.Drawing.Point(590, 22);
            this.btnXJ.Name = "btnXJ";
            this.btnXJ.Size = new System.Drawing.Size(146, 55);
            this.btnXJ.TabIndex = 6;
            this.btnXJ.Text = "现金结账";
            this.btnXJ.UseVisualStyleBackColor = false;
            this.btnXJ.Visible = false;
            this.btnXJ.Click += new System.EventHandler(this.btnXJ_Click);
            // 
            // panelPayShow
            // 
            this.panelPayShow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPayShow.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_wxpayidx;
            this.panelPayShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelPayShow.Controls.Add(this.lbPayMsg);
            this.panelPayShow.Location = new System.Drawing.Point(301, 6);
            this.panelPayShow.Name = "panelPayShow";
            this.panelPayShow.Size = new System.Drawing.Size(338, 132);
            this.panelPayShow.TabIndex = 5;
            // 
            // lbPayMsg
            // 
            this.lbPayMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbPayMsg.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayMsg.ForeColor = System.Drawing.Color.Red;
            this.lbPayMsg.Location = new System.Drawing.Point(0, 91);
            this.lbPayMsg.Name = "lbPayMsg";
            this.lbPayMsg.Size = new System.Drawing.Size(338, 41);
            this.lbPayMsg.TabIndex = 1;
            this.lbPayMsg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnScanPay
            // 
            this.btnScanPay.FlatAppearance.BorderSize = 0;
            this.btnScanPay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnScanPay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScanPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScanPay.Font = new System.Drawing.Font("微软雅黑", 32F, System.Drawing.FontStyle.Bold);
            this.btnScanPay.ForeColor = System.Drawing.Color.White;
            this.btnScanPay.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_scanpay;
            this.btnScanPay.Location = new System.Drawing.Point(800, 44);
            this.btnScanPay.Name = "btnScanPay";
            this.btnScanPay.Size = new System.Drawing.Size(175, 68);
            this.btnScanPay.TabIndex = 4;
            this.btnScanPay.UseVisualStyleBackColor = true;
            this.btnScanPay.Click += new System.EventHandler(this.btnScanPay_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(200)))));
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(200)))));
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(200)))));
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(73, 47);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(178, 65);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "返 回";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.tlpSelect);
            this.panelMiddle.Controls.Add(this.tlpTitle);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMiddle.Location = new System.Drawing.Point(0, 1047);
            this.panelMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(1074, 299);
            this.panelMiddle.TabIndex = 2;
            // 
            // tlpSelect
            // 
            this.tlpSelect.ColumnCount = 4;
            this.tlpSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSelect.Controls.Add(this.ucDishSelect7, 2, 1);
            this.tlpSelect.Controls.Add(this.ucDishSelect6, 1, 1);
            this.tlpSelect.Controls.Add(this.ucDishSelect5, 0, 1);
            this.tlpSelect.Controls.Add(this.ucDishSelect4, 3, 0);
            this.tlpSelect.Controls.Add(this.ucDishSelect3, 2, 0);
            this.tlpSelect.Controls.Add(this.ucDishSelect2, 1, 0);
            this.tlpSelect.Controls.Add(this.ucDishSelect1, 0, 0);
            this.tlpSelect.Controls.Add(this.panelSelectDishNext, 3, 1);
            this.tlpSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelect.Location = new System.Drawing.Point(0, 60);
            this.tlpSelect.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSelect.Name = "tlpSelect";
            this.tlpSelect.RowCount = 2;
            this.tlpSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSelect.Size = new System.Drawing.Size(1074, 239);
            this.tlpSelect.TabIndex = 1;
            // 
            // panelSelectDishNext
            // 
            this.panelSelectDishNext.Controls.Add(this.ucDishSelect8);
            this.panelSelectDishNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelectDishNext.Location = new System.Drawing.Point(809, 124);
            this.panelSelectDishNext.Margin = new System.Windows.Forms.Padding(5);
            this.panelSelectDishNext.Name = "panelSelectDishNext";
            this.panelSelectDishNext.Size = new System.Drawing.Size(260, 110);
            this.panelSelectDishNext.TabIndex = 8;
            this.panelSelectDishNext.Visible = false;
            // 
            // tlpTitle
            // 
            this.tlpTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(180)))), ((int)(((byte)(70)))));
            this.tlpTitle.ColumnCount = 3;
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTitle.Controls.Add(this.panel1, 0, 0);
            this.tlpTitle.Controls.Add(this.panelYH, 0, 0);
            this.tlpTitle.Controls.Add(this.lbOrderType, 0, 0);
            this.tlpTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTitle.Location = new System.Drawing.Point(0, 0);
            this.tlpTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTitle.Name = "tlpTitle";
            this.tlpTitle.RowCount = 1;
            this.tlpTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpTitle.Size = new System.Drawing.Size(1074, 60);
            this.tlpTitle.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbzjValue);
            this.panel1.Controls.Add(this.lbzjdes);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(751, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(323, 60);
            this.panel1.TabIndex = 1;
            // 
            // lbzjValue
            // 
            this.lbzjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbzjValue.Font = new System.Drawing.Font("微软雅黑", 25F, System.Drawing.FontStyle.Bold);
            this.lbzjValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(62)))), ((int)(((byte)(105)))));
            this.lbzjValue.Location = new System.Drawing.Point(107, 0);
            this.lbzjValue.Name = "lbzjValue";
            this.lbzjValue.Size = new System.Drawing.Size(216, 60);
            this.lbzjValue.TabIndex = 2;
            this.lbzjValue.Text = "0.00";
            this.lbzjValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbzjdes
            // 
            this.lbzjdes.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbzjdes.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lbzjdes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(62)))), ((int)(((byte)(105)))));
            this.lbzjdes.Location = new System.Drawing.Point(0, 0);
            this.lbzjdes.Name = "lbzjdes";
            this.lbzjdes.Size = new System.Drawing.Size(107, 60);
            this.lbzjdes.TabIndex = 1;
            this.lbzjdes.Text = "总计：";
            this.lbzjdes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelYH
            // 
            this.panelYH.Controls.Add(this.lbyhValue);
            this.panelYH.Controls.Add(this.lbyhDes);
            this.panelYH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelYH.Location = new System.Drawing.Point(429, 0);
            this.panelYH.Margin = new System.Windows.Forms.Padding(0);
            this.panelYH.Name = "panelYH";
            this.panelYH.Size = new System.Drawing.Size(322, 60);
            this.panelYH.TabIndex = 0;
            // 
            // lbyhValue
            // 
            this.lbyhValue.BackColor = System.Drawing.Color.Transparent;
            this.lbyhValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbyhValue.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.lbyhValue.ForeColor = System.Drawing.Color.Red;
            this.lbyhValue.LinkColor = System.Drawing.Color.Red;
            this.lbyhValue.Location = new System.Drawing.Point(107, 0);
            this.lbyhValue.Name = "lbyhValue";
            this.lbyhValue.Size = new System.Drawing.Size(215, 60);
            this.lbyhValue.TabIndex = 3;
            this.lbyhValue.TabStop = true;
            this.lbyhValue.Text = "0.00";
            this.lbyhValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbyhValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbyhValue_LinkClicked);
            // 
            // lbyhDes
            // 
            this.lbyhDes.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbyhDes.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lbyhDes.ForeColor = System.Drawing.Color.Red;
            this.lbyhDes.Location = new System.Drawing.Point(0, 0);
            this.lbyhDes.Name = "lbyhDes";
            this.lbyhDes.Size = new System.Drawing.Size(107, 60);
            this.lbyhDes.TabIndex = 1;
            this.lbyhDes.Text = "优惠：";
            this.lbyhDes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbOrderType
            // 
            this.lbOrderType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbOrderType.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.lbOrderType.Location = new System.Drawing.Point(0, 0);
            this.lbOrderType.Margin = new System.Windows.Forms.Padding(0);
            this.lbOrderType.Name = "lbOrderType";
            this.lbOrderType.Size = new System.Drawing.Size(429, 60);
            this.lbOrderType.TabIndex = 0;
            this.lbOrderType.Text = "我的订单-堂食";
            this.lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.panelMiddle, 0, 1);
            this.tlpMain.Controls.Add(this.panelPay, 0, 2);
            this.tlpMain.Controls.Add(this.panelDish, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.Size = new System.Drawing.Size(1074, 1496);
            this.tlpMain.TabIndex = 0;
            // 
            // timerBack
            // 
            this.timerBack.Interval = 1000;
            this.timerBack.Tick += new System.EventHandler(this.timerBack_Tick);
            // 
            // ucDishSelect7
            // 
            this.ucDishSelect7.AutoSize = true;
            this.ucDishSelect7.BackColor = System.Drawing.Color.White;
            this.ucDishSelect7.CurrentDish = null;
            this.ucDishSelect7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect7.Location = new System.Drawing.Point(541, 124);
            this.ucDishSelect7.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect7.Name = "ucDishSelect7";
            this.ucDishSelect7.Size = new System.Drawing.Size(258, 110);
            this.ucDishSelect7.TabIndex = 6;
            // 
            // ucDishSelect6
            // 
            this.ucDishSelect6.AutoSize = true;
            this.ucDishSelect6.BackColor = System.Drawing.Color.White;
            this.ucDishSelect6.CurrentDish = null;
            this.ucDishSelect6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect6.Location = new System.Drawing.Point(273, 124);
            this.ucDishSelect6.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect6.Name = "ucDishSelect6";
            this.ucDishSelect6.Size = new System.Drawing.Size(258, 110);
            this.ucDishSelect6.TabIndex = 4;
            // 
            // ucDishSelect5
            // 
            this.ucDishSelect5.AutoSize = true;
            this.ucDishSelect5.BackColor = System.Drawing.Color.White;
            this.ucDishSelect5.CurrentDish = null;
            this.ucDishSelect5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect5.Location = new System.Drawing.Point(5, 124);
            this.ucDishSelect5.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect5.Name = "ucDishSelect5";
            this.ucDishSelect5.Size = new System.Drawing.Size(258, 110);
            this.ucDishSelect5.TabIndex = 1;
            // 
            // ucDishSelect4
            // 
            this.ucDishSelect4.AutoSize = true;
            this.ucDishSelect4.BackColor = System.Drawing.Color.White;
            this.ucDishSelect4.CurrentDish = null;
            this.ucDishSelect4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect4.Location = new System.Drawing.Point(809, 5);
            this.ucDishSelect4.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect4.Name = "ucDishSelect4";
            this.ucDishSelect4.Size = new System.Drawing.Size(260, 109);
            this.ucDishSelect4.TabIndex = 7;
            // 
            // ucDishSelect3
            // 
            this.ucDishSelect3.AutoSize = true;
            this.ucDishSelect3.BackColor = System.Drawing.Color.White;
            this.ucDishSelect3.CurrentDish = null;
            this.ucDishSelect3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect3.Location = new System.Drawing.Point(541, 5);
            this.ucDishSelect3.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect3.Name = "ucDishSelect3";
            this.ucDishSelect3.Size = new System.Drawing.Size(258, 109);
            this.ucDishSelect3.TabIndex = 5;
            // 
            // ucDishSelect2
            // 
            this.ucDishSelect2.AutoSize = true;
            this.ucDishSelect2.BackColor = System.Drawing.Color.White;
            this.ucDishSelect2.CurrentDish = null;
            this.ucDishSelect2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect2.Location = new System.Drawing.Point(273, 5);
            this.ucDishSelect2.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect2.Name = "ucDishSelect2";
            this.ucDishSelect2.Size = new System.Drawing.Size(258, 109);
            this.ucDishSelect2.TabIndex = 3;
            // 
            // ucDishSelect1
            // 
            this.ucDishSelect1.AutoSize = true;
            this.ucDishSelect1.BackColor = System.Drawing.Color.White;
            this.ucDishSelect1.CurrentDish = null;
            this.ucDishSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect1.Location = new System.Drawing.Point(5, 5);
            this.ucDishSelect1.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect1.Name = "ucDishSelect1";
            this.ucDishSelect1.Size = new System.Drawing.Size(258, 109);
            this.ucDishSelect1.TabIndex = 0;
            // 
            // ucDishSelect8
            // 
            this.ucDishSelect8.AutoSize = true;
            this.ucDishSelect8.BackColor = System.Drawing.Color.White;
            this.ucDishSelect8.CurrentDish = null;
            this.ucDishSelect8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDishSelect8.Location = new System.Drawing.Point(0, 0);
            this.ucDishSelect8.Margin = new System.Windows.Forms.Padding(5);
            this.ucDishSelect8.Name = "ucDishSelect8";
            this.ucDishSelect8.Size = new System.Drawing.Size(260, 110);
            this.ucDishSelect8.TabIndex = 8;
            // 
            // ucDish19
            // 
            this.ucDish19.BackColor = System.Drawing.Color.Transparent;
            this.ucDish19.CurrentDish = null;
            this.ucDish19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish19.IsDishSelect = false;
            this.ucDish19.IsSelected = false;
            this.ucDish19.Location = new System.Drawing.Point(457, 807);
            this.ucDish19.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish19.Name = "ucDish19";
            this.ucDish19.Size = new System.Drawing.Size(221, 200);
            this.ucDish19.TabIndex = 18;
            // 
            // ucDish17
            // 
            this.ucDish17.BackColor = System.Drawing.Color.Transparent;
            this.ucDish17.CurrentDish = null;
            this.ucDish17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish17.IsDishSelect = false;
            this.ucDish17.IsSelected = false;
            this.ucDish17.Location = new System.Drawing.Point(15, 807);
            this.ucDish17.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish17.Name = "ucDish17";
            this.ucDish17.Size = new System.Drawing.Size(221, 200);
            this.ucDish17.TabIndex = 16;
            // 
            // ucDish18
            // 
            this.ucDish18.BackColor = System.Drawing.Color.Transparent;
            this.ucDish18.CurrentDish = null;
            this.ucDish18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish18.IsDishSelect = false;
            this.ucDish18.IsSelected = false;
            this.ucDish18.Location = new System.Drawing.Point(236, 807);
            this.ucDish18.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish18.Name = "ucDish18";
            this.ucDish18.Size = new System.Drawing.Size(221, 200);
            this.ucDish18.TabIndex = 17;
            // 
            // ucDish1
            // 
            this.ucDish1.BackColor = System.Drawing.Color.Transparent;
            this.ucDish1.CurrentDish = null;
            this.ucDish1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish1.IsDishSelect = false;
            this.ucDish1.IsSelected = false;
            this.ucDish1.Location = new System.Drawing.Point(15, 15);
            this.ucDish1.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish1.Name = "ucDish1";
            this.ucDish1.Size = new System.Drawing.Size(221, 198);
            this.ucDish1.TabIndex = 0;
            // 
            // ucDish2
            // 
            this.ucDish2.BackColor = System.Drawing.Color.Transparent;
            this.ucDish2.CurrentDish = null;
            this.ucDish2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish2.IsDishSelect = false;
            this.ucDish2.IsSelected = false;
            this.ucDish2.Location = new System.Drawing.Point(236, 15);
            this.ucDish2.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish2.Name = "ucDish2";
            this.ucDish2.Size = new System.Drawing.Size(221, 198);
            this.ucDish2.TabIndex = 1;
            // 
            // ucDish3
            // 
            this.ucDish3.BackColor = System.Drawing.Color.Transparent;
            this.ucDish3.CurrentDish = null;
            this.ucDish3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish3.IsDishSelect = false;
            this.ucDish3.IsSelected = false;
            this.ucDish3.Location = new System.Drawing.Point(457, 15);
            this.ucDish3.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish3.Name = "ucDish3";
            this.ucDish3.Size = new System.Drawing.Size(221, 198);
            this.ucDish3.TabIndex = 2;
            // 
            // ucDish4
            // 
            this.ucDish4.BackColor = System.Drawing.Color.Transparent;
            this.ucDish4.CurrentDish = null;
            this.ucDish4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish4.IsDishSelect = false;
            this.ucDish4.IsSelected = false;
            this.ucDish4.Location = new System.Drawing.Point(678, 15);
            this.ucDish4.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish4.Name = "ucDish4";
            this.ucDish4.Size = new System.Drawing.Size(222, 198);
            this.ucDish4.TabIndex = 3;
            // 
            // ucDish6
            // 
            this.ucDish6.BackColor = System.Drawing.Color.Transparent;
            this.ucDish6.CurrentDish = null;
            this.ucDish6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish6.IsDishSelect = false;
            this.ucDish6.IsSelected = false;
            this.ucDish6.Location = new System.Drawing.Point(236, 213);
            this.ucDish6.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish6.Name = "ucDish6";
            this.ucDish6.Size = new System.Drawing.Size(221, 198);
            this.ucDish6.TabIndex = 5;
            // 
            // ucDish5
            // 
            this.ucDish5.BackColor = System.Drawing.Color.Transparent;
            this.ucDish5.CurrentDish = null;
            this.ucDish5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish5.IsDishSelect = false;
            this.ucDish5.IsSelected = false;
            this.ucDish5.Location = new System.Drawing.Point(15, 213);
            this.ucDish5.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish5.Name = "ucDish5";
            this.ucDish5.Size = new System.Drawing.Size(221, 198);
            this.ucDish5.TabIndex = 4;
            // 
            // ucDish7
            // 
            this.ucDish7.BackColor = System.Drawing.Color.Transparent;
            this.ucDish7.CurrentDish = null;
            this.ucDish7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish7.IsDishSelect = false;
            this.ucDish7.IsSelected = false;
            this.ucDish7.Location = new System.Drawing.Point(457, 213);
            this.ucDish7.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish7.Name = "ucDish7";
            this.ucDish7.Size = new System.Drawing.Size(221, 198);
            this.ucDish7.TabIndex = 6;
            // 
            // ucDish8
            // 
            this.ucDish8.BackColor = System.Drawing.Color.Transparent;
            this.ucDish8.CurrentDish = null;
            this.ucDish8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish8.IsDishSelect = false;
            this.ucDish8.IsSelected = false;
            this.ucDish8.Location = new System.Drawing.Point(678, 213);
            this.ucDish8.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish8.Name = "ucDish8";
            this.ucDish8.Size = new System.Drawing.Size(222, 198);
            this.ucDish8.TabIndex = 7;
            // 
            // ucDish9
            // 
            this.ucDish9.BackColor = System.Drawing.Color.Transparent;
            this.ucDish9.CurrentDish = null;
            this.ucDish9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish9.IsDishSelect = false;
            this.ucDish9.IsSelected = false;
            this.ucDish9.Location = new System.Drawing.Point(15, 411);
            this.ucDish9.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish9.Name = "ucDish9";
            this.ucDish9.Size = new System.Drawing.Size(221, 198);
            this.ucDish9.TabIndex = 8;
            // 
            // ucDish10
            // 
            this.ucDish10.BackColor = System.Drawing.Color.Transparent;
            this.ucDish10.CurrentDish = null;
            this.ucDish10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish10.IsDishSelect = false;
            this.ucDish10.IsSelected = false;
            this.ucDish10.Location = new System.Drawing.Point(236, 411);
            this.ucDish10.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish10.Name = "ucDish10";
            this.ucDish10.Size = new System.Drawing.Size(221, 198);
            this.ucDish10.TabIndex = 9;
            // 
            // ucDish11
            // 
            this.ucDish11.BackColor = System.Drawing.Color.Transparent;
            this.ucDish11.CurrentDish = null;
            this.ucDish11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish11.IsDishSelect = false;
            this.ucDish11.IsSelected = false;
            this.ucDish11.Location = new System.Drawing.Point(457, 411);
            this.ucDish11.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish11.Name = "ucDish11";
            this.ucDish11.Size = new System.Drawing.Size(221, 198);
            this.ucDish11.TabIndex = 10;
            // 
            // ucDish12
            // 
            this.ucDish12.BackColor = System.Drawing.Color.Transparent;
            this.ucDish12.CurrentDish = null;
            this.ucDish12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish12.IsDishSelect = false;
            this.ucDish12.IsSelected = false;
            this.ucDish12.Location = new System.Drawing.Point(678, 411);
            this.ucDish12.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish12.Name = "ucDish12";
            this.ucDish12.Size = new System.Drawing.Size(222, 198);
            this.ucDish12.TabIndex = 11;
            // 
            // ucDish13
            // 
            this.ucDish13.BackColor = System.Drawing.Color.Transparent;
            this.ucDish13.CurrentDish = null;
            this.ucDish13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish13.IsDishSelect = false;
            this.ucDish13.IsSelected = false;
            this.ucDish13.Location = new System.Drawing.Point(15, 609);
            this.ucDish13.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish13.Name = "ucDish13";
            this.ucDish13.Size = new System.Drawing.Size(221, 198);
            this.ucDish13.TabIndex = 12;
            // 
            // ucDish15
            // 
            this.ucDish15.BackColor = System.Drawing.Color.Transparent;
            this.ucDish15.CurrentDish = null;
            this.ucDish15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish15.IsDishSelect = false;
            this.ucDish15.IsSelected = false;
            this.ucDish15.Location = new System.Drawing.Point(457, 609);
            this.ucDish15.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish15.Name = "ucDish15";
            this.ucDish15.Size = new System.Drawing.Size(221, 198);
            this.ucDish15.TabIndex = 14;
            // 
            // ucDish16
            // 
            this.ucDish16.BackColor = System.Drawing.Color.Transparent;
            this.ucDish16.CurrentDish = null;
            this.ucDish16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish16.IsDishSelect = false;
            this.ucDish16.IsSelected = false;
            this.ucDish16.Location = new System.Drawing.Point(678, 609);
            this.ucDish16.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish16.Name = "ucDish16";
            this.ucDish16.Size = new System.Drawing.Size(222, 198);
            this.ucDish16.TabIndex = 15;
            // 
            // ucDish14
            // 
            this.ucDish14.BackColor = System.Drawing.Color.Transparent;
            this.ucDish14.CurrentDish = null;
            this.ucDish14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish14.IsDishSelect = false;
            this.ucDish14.IsSelected = false;
            this.ucDish14.Location = new System.Drawing.Point(236, 609);
            this.ucDish14.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish14.Name = "ucDish14";
            this.ucDish14.Size = new System.Drawing.Size(221, 198);
            this.ucDish14.TabIndex = 13;
            // 
            // ucDish20
            // 
            this.ucDish20.BackColor = System.Drawing.Color.Transparent;
            this.ucDish20.CurrentDish = null;
            this.ucDish20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDish20.IsDishSelect = false;
            this.ucDish20.IsSelected = false;
            this.ucDish20.Location = new System.Drawing.Point(0, 0);
            this.ucDish20.Margin = new System.Windows.Forms.Padding(0);
            this.ucDish20.Name = "ucDish20";
            this.ucDish20.Size = new System.Drawing.Size(222, 200);
            this.ucDish20.TabIndex = 19;
            // 
            // UCOrderDish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCOrderDish";
            this.Size = new System.Drawing.Size(1074, 1496);
            this.Load += new System.EventHandler(this.UCDish_Load);
            this.panelDish.ResumeLayout(false);
            this.tlpDish.ResumeLayout(false);
            this.panelDishNext.ResumeLayout(false);
            this.tlpDishClass.ResumeLayout(false);
            this.panelNextClass.ResumeLayout(false);
            this.panelPay.ResumeLayout(false);
            this.panelPay.PerformLayout();
            this.panelPayShow.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.tlpSelect.ResumeLayout(false);
            this.tlpSelect.PerformLayout();
            this.panelSelectDishNext.ResumeLayout(false);
            this.panelSelectDishNext.PerformLayout();
            this.tlpTitle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelYH.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDish;
        private System.Windows.Forms.TableLayoutPanel tlpDish;
        private System.Windows.Forms.TableLayoutPanel tlpDishClass;
        private System.Windows.Forms.Panel panelPay;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.TableLayoutPanel tlpSelect;
        private System.Windows.Forms.Panel panelSelectDishNext;
        private UCDishSelect ucDishSelect8;
        private System.Windows.Forms.TableLayoutPanel tlpTitle;
        private System.Windows.Forms.Label lbOrderType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbzjValue;
        private System.Windows.Forms.Label lbzjdes;
        private System.Windows.Forms.Panel panelYH;
        private System.Windows.Forms.LinkLabel lbyhValue;
        private System.Windows.Forms.Label lbyhDes;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Timer timerBack;
        private System.Windows.Forms.Label lbTimer;
        private UCDishItem ucDish19;
        private UCDishItem ucDish17;
        private UCDishItem ucDish18;
        private UCDishItem ucDish1;
        private UCDishItem ucDish2;
        private UCDishItem ucDish3;
        private UCDishItem ucDish4;
        private UCDishItem ucDish6;
        private UCDishItem ucDish5;
        private UCDishItem ucDish7;
        private UCDishItem ucDish8;
        private UCDishItem ucDish9;
        private UCDishItem ucDish10;
        private UCDishItem ucDish11;
        private UCDishItem ucDish12;
        private UCDishItem ucDish13;
        private UCDishItem ucDish15;
        private UCDishItem ucDish16;
        private UCDishItem ucDish14;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Panel panelPayShow;
        private System.Windows.Forms.Label lbPayMsg;
        private System.Windows.Forms.TableLayoutPanel objformtlpErr;
        private UCDishSelect ucDishSelect1;
        private UCDishSelect ucDishSelect2;
        private UCDishSelect ucDishSelect3;
        private UCDishSelect ucDishSelect4;
        private UCDishSelect ucDishSelect7;
        private UCDishSelect ucDishSelect6;
        private UCDishSelect ucDishSelect5;
        private System.Windows.Forms.Panel panelDishNext;
        private UCDishItem ucDish20;
        private System.Windows.Forms.Panel panelNextClass;
        private System.Windows.Forms.Button btnClass12;
        private System.Windows.Forms.Button btnClass1;
        private System.Windows.Forms.Button btnClass2;
        private System.Windows.Forms.Button btnClass3;
        private System.Windows.Forms.Button btnClass4;
        private System.Windows.Forms.Button btnClass5;
        private System.Windows.Forms.Button btnClass6;
        private System.Windows.Forms.Button btnClass7;
        private System.Windows.Forms.Button btnClass8;
        private System.Windows.Forms.Button btnClass9;
        private System.Windows.Forms.Button btnClass10;
        private System.Windows.Forms.Button btnClass11;
        private System.Windows.Forms.Button btnScanPay;
        private System.Windows.Forms.Button btnXJ;
    }
}
