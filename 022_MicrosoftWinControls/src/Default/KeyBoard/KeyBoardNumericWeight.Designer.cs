namespace Microsoft.WinControls.Default.KeyBoard
{
    partial class KeyBoardNumericWeight
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tbl;
        private System.Windows.Forms.Panel keySub;
        private System.Windows.Forms.Panel keyUnWeight;
        private System.Windows.Forms.Panel key0;
        private System.Windows.Forms.Panel keyDot;
        private System.Windows.Forms.Panel keyEnter;
        private System.Windows.Forms.Panel key9;
        private System.Windows.Forms.Panel key8;
        private System.Windows.Forms.Panel key7;
        private System.Windows.Forms.Panel key6;
        private System.Windows.Forms.Panel key5;
        private System.Windows.Forms.Panel key4;
        private System.Windows.Forms.Panel keyClear;
        private System.Windows.Forms.Panel key3;
        private System.Windows.Forms.Panel key2;
        private System.Windows.Forms.Panel key1;
        private System.Windows.Forms.Label kUnWeight;
        private System.Windows.Forms.Label k0;
        private System.Windows.Forms.Label kDot;
        private System.Windows.Forms.Label k9;
        private System.Windows.Forms.Label k8;
        private System.Windows.Forms.Label k7;
        private System.Windows.Forms.Label k6;
        private System.Windows.Forms.Label k5;
        private System.Windows.Forms.Label k4;
        private System.Windows.Forms.Label k3;
        private System.Windows.Forms.Label k2;
        private System.Windows.Forms.Label k1;
        private System.Windows.Forms.Panel keyDelete;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.keyDelete = new System.Windows.Forms.Panel();
            this.kdelete = new System.Windows.Forms.Label();
            this.keyUnWeight = new System.Windows.Forms.Panel();
            this.kUnWeight = new System.Windows.Forms.Label();
            this.key0 = new System.Windows.Forms.Panel();
            this.k0 = new System.Windows.Forms.Label();
            this.keyDot = new System.Windows.Forms.Panel();
            this.kDot = new System.Windows.Forms.Label();
            this.key6 = new System.Windows.Forms.Panel();
            this.k6 = new System.Windows.Forms.Label();
            this.key5 = new System.Windows.Forms.Panel();
            this.k5 = new System.Windows.Forms.Label();
            this.key4 = new System.Windows.Forms.Panel();
            this.k4 = new System.Windows.Forms.Label();
            this.keyEnter = new System.Windows.Forms.Panel();
            this.kenter = new System.Windows.Forms.Label();
            this.keySub = new System.Windows.Forms.Panel();
            this.ksub = new System.Windows.Forms.Label();
            this.keyClear = new System.Windows.Forms.Panel();
            this.kclear = new System.Windows.Forms.Label();
            this.key3 = new System.Windows.Forms.Panel();
            this.k3 = new System.Windows.Forms.Label();
            this.key9 = new System.Windows.Forms.Panel();
            this.k9 = new System.Windows.Forms.Label();
            this.key2 = new System.Windows.Forms.Panel();
            this.k2 = new System.Windows.Forms.Label();
            this.key8 = new System.Windows.Forms.Panel();
            this.k8 = new System.Windows.Forms.Label();
            this.key1 = new System.Windows.Forms.Panel();
            this.k1 = new System.Windows.Forms.Label();
            this.key7 = new System.Windows.Forms.Panel();
            this.k7 = new System.Windows.Forms.Label();
            this.tbl.SuspendLayout();
            this.keyDelete.SuspendLayout();
            this.keyUnWeight.SuspendLayout();
            this.key0.SuspendLayout();
            this.keyDot.SuspendLayout();
            this.key6.SuspendLayout();
            this.key5.SuspendLayout();
            this.key4.SuspendLayout();
            this.keyEnter.SuspendLayout();
            this.keySub.SuspendLayout();
            this.keyClear.SuspendLayout();
            this.key3.SuspendLayout();
            this.key9.SuspendLayout();
            this.key2.SuspendLayout();
            this.key8.SuspendLayout();
            this.key1.SuspendLayout();
            this.key7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 4;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.Controls.Add(this.keyDelete, 3, 1);
            this.tbl.Controls.Add(this.keyUnWeight, 2, 3);
            this.tbl.Controls.Add(this.key0, 1, 3);
            this.tbl.Controls.Add(this.keyDot, 0, 3);
            this.tbl.Controls.Add(this.key6, 2, 1);
            this.tbl.Controls.Add(this.key5, 1, 1);
            this.tbl.Controls.Add(this.key4, 0, 1);
            this.tbl.Controls.Add(this.keyEnter, 3, 3);
            this.tbl.Controls.Add(this.keySub, 3, 0);
            this.tbl.Controls.Add(this.keyClear, 3, 2);
            this.tbl.Controls.Add(this.key3, 2, 2);
            this.tbl.Controls.Add(this.key9, 2, 0);
            this.tbl.Controls.Add(this.key2, 1, 2);
            this.tbl.Controls.Add(this.key8, 1, 0);
            this.tbl.Controls.Add(this.key1, 0, 2);
            this.tbl.Controls.Add(this.key7, 0, 0);
            this.tbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl.Location = new System.Drawing.Point(3, 3);
            this.tbl.Margin = new System.Windows.Forms.Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.RowCount = 4;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl.Size = new System.Drawing.Size(358, 283);
            this.tbl.TabIndex = 1;
            // 
            // keyDelete
            // 
            this.keyDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDelete.Controls.Add(this.kdelete);
            this.keyDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDelete.Location = new System.Drawing.Point(267, 70);
            this.keyDelete.Margin = new System.Windows.Forms.Padding(0);
            this.keyDelete.Name = "keyDelete";
            this.keyDelete.Size = new System.Drawing.Size(91, 70);
            this.keyDelete.TabIndex = 16;
            // 
            // kdelete
            // 
            this.kdelete.BackColor = System.Drawing.Color.Transparent;
            this.kdelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdelete.Image = global::Microsoft.WinControls.Properties.Resources.deleteWhite;
            this.kdelete.Location = new System.Drawing.Point(0, 0);
            this.kdelete.Name = "kdelete";
            this.kdelete.Size = new System.Drawing.Size(91, 70);
            this.kdelete.TabIndex = 1;
            this.kdelete.Tag = "delete";
            this.kdelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdelete.Click += new System.EventHandler(this.key_click);
            this.kdelete.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdelete.DoubleClick += new System.EventHandler(this.key_click);
            this.kdelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyUnWeight
            // 
            this.keyUnWeight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyUnWeight.Controls.Add(this.kUnWeight);
            this.keyUnWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUnWeight.Location = new System.Drawing.Point(178, 210);
            this.keyUnWeight.Margin = new System.Windows.Forms.Padding(0);
            this.keyUnWeight.Name = "keyUnWeight";
            this.keyUnWeight.Size = new System.Drawing.Size(89, 73);
            this.keyUnWeight.TabIndex = 14;
            // 
            // kUnWeight
            // 
            this.kUnWeight.BackColor = System.Drawing.Color.Transparent;
            this.kUnWeight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kUnWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kUnWeight.Location = new System.Drawing.Point(0, 0);
            this.kUnWeight.Name = "kUnWeight";
            this.kUnWeight.Size = new System.Drawing.Size(89, 73);
            this.kUnWeight.TabIndex = 1;
            this.kUnWeight.Tag = "UnWeight";
            this.kUnWeight.Text = "未称";
            this.kUnWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kUnWeight.Click += new System.EventHandler(this.key_click);
            this.kUnWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kUnWeight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kUnWeight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key0
            // 
            this.key0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key0.Controls.Add(this.k0);
            this.key0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key0.Location = new System.Drawing.Point(89, 210);
            this.key0.Margin = new System.Windows.Forms.Padding(0);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(89, 73);
            this.key0.TabIndex = 13;
            // 
            // k0
            // 
            this.k0.BackColor = System.Drawing.Color.Transparent;
            this.k0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k0.Location = new System.Drawing.Point(0, 0);
            this.k0.Name = "k0";
            this.k0.Size = new System.Drawing.Size(89, 73);
            this.k0.TabIndex = 1;
            this.k0.Tag = "0";
            this.k0.Text = "0";
            this.k0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k0.Click += new System.EventHandler(this.key_click);
            this.k0.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k0.DoubleClick += new System.EventHandler(this.key_click);
            this.k0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyDot
            // 
            this.keyDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDot.Controls.Add(this.kDot);
            this.keyDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDot.Location = new System.Drawing.Point(0, 210);
            this.keyDot.Margin = new System.Windows.Forms.Padding(0);
            this.keyDot.Name = "keyDot";
            this.keyDot.Size = new System.Drawing.Size(89, 73);
            this.keyDot.TabIndex = 12;
            // 
            // kDot
            // 
            this.kDot.BackColor = System.Drawing.Color.Transparent;
            this.kDot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kDot.Location = new System.Drawing.Point(0, 0);
            this.kDot.Name = "kDot";
            this.kDot.Size = new System.Drawing.Size(89, 73);
            this.kDot.TabIndex = 1;
            this.kDot.Tag = ".";
            this.kDot.Text = ".";
            this.kDot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kDot.Click += new System.EventHandler(this.key_click);
            this.kDot.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kDot.DoubleClick += new System.EventHandler(this.key_click);
            this.kDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kDot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key6
            // 
            this.key6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key6.Controls.Add(this.k6);
            this.key6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key6.Location = new System.Drawing.Point(178, 70);
            this.key6.Margin = new System.Windows.Forms.Padding(0);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(89, 70);
            this.key6.TabIndex = 6;
            // 
            // k6
            // 
            this.k6.BackColor = System.Drawing.Color.Transparent;
            this.k6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k6.Location = new System.Drawing.Point(0, 0);
            this.k6.Name = "k6";
            this.k6.Size = new System.Drawing.Size(89, 70);
            this.k6.TabIndex = 1;
            this.k6.Tag = "6";
            this.k6.Text = "6";
            this.k6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k6.Click += new System.EventHandler(this.key_click);
            this.k6.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k6.DoubleClick += new System.EventHandler(this.key_click);
            this.k6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key5
            // 
            this.key5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key5.Controls.Add(this.k5);
            this.key5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key5.Location = new System.Drawing.Point(89, 70);
            this.key5.Margin = new System.Windows.Forms.Padding(0);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(89, 70);
            this.key5.TabIndex = 5;
            // 
            // k5
            // 
            this.k5.BackColor = System.Drawing.Color.Transparent;
            this.k5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k5.Location = new System.Drawing.Point(0, 0);
            this.k5.Name = "k5";
            this.k5.Size = new System.Drawing.Size(89, 70);
            this.k5.TabIndex = 1;
            this.k5.Tag = "5";
            this.k5.Text = "5";
            this.k5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k5.Click += new System.EventHandler(this.key_click);
            this.k5.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k5.DoubleClick += new System.EventHandler(this.key_click);
            this.k5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key4
            // 
            this.key4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key4.Controls.Add(this.k4);
            this.key4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key4.Location = new System.Drawing.Point(0, 70);
            this.key4.Margin = new System.Windows.Forms.Padding(0);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(89, 70);
            this.key4.TabIndex = 4;
            // 
            // k4
            // 
            this.k4.BackColor = System.Drawing.Color.Transparent;
            this.k4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k4.Location = new System.Drawing.Point(0, 0);
            this.k4.Name = "k4";
            this.k4.Size = new System.Drawing.Size(89, 70);
            this.k4.TabIndex = 1;
            this.k4.Tag = "4";
            this.k4.Text = "4";
            this.k4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k4.Click += new System.EventHandler(this.key_click);
            this.k4.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k4.DoubleClick += new System.EventHandler(this.key_click);
            this.k4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyEnter
            // 
            this.keyEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyEnter.Controls.Add(this.kenter);
            this.keyEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyEnter.Location = new System.Drawing.Point(267, 210);
            this.keyEnter.Margin = new System.Windows.Forms.Padding(0);
            this.keyEnter.Name = "keyEnter";
            this.keyEnter.Size = new System.Drawing.Size(91, 73);
            this.keyEnter.TabIndex = 11;
            // 
            // kenter
            // 
            this.kenter.BackColor = System.Drawing.Color.Transparent;
            this.kenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kenter.Location = new System.Drawing.Point(0, 0);
            this.kenter.Name = "kenter";
            this.kenter.Size = new System.Drawing.Size(91, 73);
            this.kenter.TabIndex = 1;
            this.kenter.Tag = "enter";
            this.kenter.Text = "确定";
            this.kenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kenter.Click += new System.EventHandler(this.key_click);
            this.kenter.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keySub
            // 
            this.keySub.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keySub.Controls.Add(this.ksub);
            this.keySub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keySub.Location = new System.Drawing.Point(267, 0);
            this.keySub.Margin = new System.Windows.Forms.Padding(0);
            this.keySub.Name = "keySub";
            this.keySub.Size = new System.Drawing.Size(91, 70);
            this.keySub.TabIndex = 15;
            // 
            // ksub
            // 
            this.ksub.BackColor = System.Drawing.Color.Transparent;
            this.ksub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ksub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ksub.Location = new System.Drawing.Point(0, 0);
            this.ksub.Name = "ksub";
            this.ksub.Size = new System.Drawing.Size(91, 70);
            this.ksub.TabIndex = 1;
            this.ksub.Tag = "-";
            this.ksub.Text = "-";
            this.ksub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ksub.Click += new System.EventHandler(this.key_click);
            this.ksub.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ksub.DoubleClick += new System.EventHandler(this.key_click);
            this.ksub.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ksub.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyClear
            // 
            this.keyClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyClear.Controls.Add(this.kclear);
            this.keyClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyClear.Location = new System.Drawing.Point(267, 140);
            this.keyClear.Margin = new System.Windows.Forms.Padding(0);
            this.keyClear.Name = "keyClear";
            this.keyClear.Size = new System.Drawing.Size(91, 70);
            this.keyClear.TabIndex = 3;
            // 
            // kclear
            // 
            this.kclear.BackColor = System.Drawing.Color.Transparent;
            this.kclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kclear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kclear.Location = new System.Drawing.Point(0, 0);
            this.kclear.Name = "kclear";
            this.kclear.Size = new System.Drawing.Size(91, 70);
            this.kclear.TabIndex = 1;
            this.kclear.Tag = "clear";
            this.kclear.Text = "清除";
            this.kclear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kclear.Click += new System.EventHandler(this.key_click);
            this.kclear.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kclear.DoubleClick += new System.EventHandler(this.key_click);
            this.kclear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kclear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key3
            // 
            this.key3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key3.Controls.Add(this.k3);
            this.key3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key3.Location = new System.Drawing.Point(178, 140);
            this.key3.Margin = new System.Windows.Forms.Padding(0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(89, 70);
            this.key3.TabIndex = 2;
            // 
            // k3
            // 
            this.k3.BackColor = System.Drawing.Color.Transparent;
            this.k3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k3.Location = new System.Drawing.Point(0, 0);
            this.k3.Name = "k3";
            this.k3.Size = new System.Drawing.Size(89, 70);
            this.k3.TabIndex = 1;
            this.k3.Tag = "3";
            this.k3.Text = "3";
            this.k3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k3.Click += new System.EventHandler(this.key_click);
            this.k3.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k3.DoubleClick += new System.EventHandler(this.key_click);
            this.k3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key9
            // 
            this.key9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key9.Controls.Add(this.k9);
            this.key9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key9.Location = new System.Drawing.Point(178, 0);
            this.key9.Margin = new System.Windows.Forms.Padding(0);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(89, 70);
            this.key9.TabIndex = 10;
            // 
            // k9
            // 
            this.k9.BackColor = System.Drawing.Color.Transparent;
            this.k9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k9.Location = new System.Drawing.Point(0, 0);
            this.k9.Name = "k9";
            this.k9.Size = new System.Drawing.Size(89, 70);
            this.k9.TabIndex = 1;
            this.k9.Tag = "9";
            this.k9.Text = "9";
            this.k9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k9.Click += new System.EventHandler(this.key_click);
            this.k9.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k9.DoubleClick += new System.EventHandler(this.key_click);
            this.k9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key2
            // 
            this.key2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key2.Controls.Add(this.k2);
            this.key2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key2.Location = new System.Drawing.Point(89, 140);
            this.key2.Margin = new System.Windows.Forms.Padding(0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(89, 70);
            this.key2.TabIndex = 1;
            // 
            // k2
            // 
            this.k2.BackColor = System.Drawing.Color.Transparent;
            this.k2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k2.Location = new System.Drawing.Point(0, 0);
            this.k2.Name = "k2";
            this.k2.Size = new System.Drawing.Size(89, 70);
            this.k2.TabIndex = 1;
            this.k2.Tag = "2";
            this.k2.Text = "2";
            this.k2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k2.Click += new System.EventHandler(this.key_click);
            this.k2.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k2.DoubleClick += new System.EventHandler(this.key_click);
            this.k2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key8
            // 
            this.key8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key8.Controls.Add(this.k8);
            this.key8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key8.Location = new System.Drawing.Point(89, 0);
            this.key8.Margin = new System.Windows.Forms.Padding(0);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(89, 70);
            this.key8.TabIndex = 9;
            // 
            // k8
            // 
            this.k8.BackColor = System.Drawing.Color.Transparent;
            this.k8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k8.Location = new System.Drawing.Point(0, 0);
            this.k8.Name = "k8";
            this.k8.Size = new System.Drawing.Size(89, 70);
            this.k8.TabIndex = 1;
            this.k8.Tag = "8";
            this.k8.Text = "8";
            this.k8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k8.Click += new System.EventHandler(this.key_click);
            this.k8.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k8.DoubleClick += new System.EventHandler(this.key_click);
            this.k8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key1
            // 
            this.key1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key1.Controls.Add(this.k1);
            this.key1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key1.Location = new System.Drawing.Point(0, 140);
            this.key1.Margin = new System.Windows.Forms.Padding(0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(89, 70);
            this.key1.TabIndex = 0;
            // 
            // k1
            // 
            this.k1.BackColor = System.Drawing.Color.Transparent;
            this.k1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k1.Location = new System.Drawing.Point(0, 0);
            this.k1.Name = "k1";
            this.k1.Size = new System.Drawing.Size(89, 70);
            this.k1.TabIndex = 0;
            this.k1.Tag = "1";
            this.k1.Text = "1";
            this.k1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k1.Click += new System.EventHandler(this.key_click);
            this.k1.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k1.DoubleClick += new System.EventHandler(this.key_click);
            this.k1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key7
            // 
            this.key7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key7.Controls.Add(this.k7);
            this.key7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key7.Location = new System.Drawing.Point(0, 0);
            this.key7.Margin = new System.Windows.Forms.Padding(0);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(89, 70);
            this.key7.TabIndex = 8;
            // 
            // k7
            // 
            this.k7.BackColor = System.Drawing.Color.Transparent;
            this.k7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k7.Location = new System.Drawing.Point(0, 0);
            this.k7.Name = "k7";
            this.k7.Size = new System.Drawing.Size(89, 70);
            this.k7.TabIndex = 1;
            this.k7.Tag = "7";
            this.k7.Text = "7";
            this.k7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k7.Click += new System.EventHandler(this.key_click);
            this.k7.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k7.DoubleClick += new System.EventHandler(this.key_click);
            this.k7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // KeyBoardNumericWeight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbl);
            this.Name = "KeyBoardNumericWeight";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(364, 289);
            this.tbl.ResumeLayout(false);
            this.keyDelete.ResumeLayout(false);
            this.keyUnWeight.ResumeLayout(false);
            this.key0.ResumeLayout(false);
            this.keyDot.ResumeLayout(false);
            this.key6.ResumeLayout(false);
            this.key5.ResumeLayout(false);
            this.key4.ResumeLayout(false);
            this.keyEnter.ResumeLayout(false);
            this.keySub.ResumeLayout(false);
            this.keyClear.ResumeLayout(false);
            this.key3.ResumeLayout(false);
            this.key9.ResumeLayout(false);
            this.key2.ResumeLayout(false);
            this.key8.ResumeLayout(false);
            this.key1.ResumeLayout(false);
            this.key7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label ksub;
        public System.Windows.Forms.Label kenter;
        public System.Windows.Forms.Label kdelete;
        public System.Windows.Forms.Label kclear;
    }
}
