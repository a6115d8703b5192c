namespace Microsoft.WinControls.Default.KeyBoard
{
    partial class KeyBoardMnemonic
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
            this.tblcc = new System.Windows.Forms.TableLayoutPanel();
            this.key7 = new System.Windows.Forms.Panel();
            this.k7 = new System.Windows.Forms.Label();
            this.keyz = new System.Windows.Forms.Panel();
            this.kz = new System.Windows.Forms.Label();
            this.key1 = new System.Windows.Forms.Panel();
            this.k1 = new System.Windows.Forms.Label();
            this.keyClear = new System.Windows.Forms.Panel();
            this.kclear = new System.Windows.Forms.Label();
            this.keyDel = new System.Windows.Forms.Panel();
            this.kdel = new System.Windows.Forms.Label();
            this.keyDot = new System.Windows.Forms.Panel();
            this.kdot = new System.Windows.Forms.Label();
            this.keym = new System.Windows.Forms.Panel();
            this.km = new System.Windows.Forms.Label();
            this.keyn = new System.Windows.Forms.Panel();
            this.kn = new System.Windows.Forms.Label();
            this.keynb = new System.Windows.Forms.Panel();
            this.kb = new System.Windows.Forms.Label();
            this.keyv = new System.Windows.Forms.Panel();
            this.kv = new System.Windows.Forms.Label();
            this.keyc = new System.Windows.Forms.Panel();
            this.kc = new System.Windows.Forms.Label();
            this.keyx = new System.Windows.Forms.Panel();
            this.kx = new System.Windows.Forms.Label();
            this.keyl = new System.Windows.Forms.Panel();
            this.kl = new System.Windows.Forms.Label();
            this.keyk = new System.Windows.Forms.Panel();
            this.kk = new System.Windows.Forms.Label();
            this.keyj = new System.Windows.Forms.Panel();
            this.kj = new System.Windows.Forms.Label();
            this.keyh = new System.Windows.Forms.Panel();
            this.kh = new System.Windows.Forms.Label();
            this.keyg = new System.Windows.Forms.Panel();
            this.kg = new System.Windows.Forms.Label();
            this.keyf = new System.Windows.Forms.Panel();
            this.kf = new System.Windows.Forms.Label();
            this.keyd = new System.Windows.Forms.Panel();
            this.kd = new System.Windows.Forms.Label();
            this.keys = new System.Windows.Forms.Panel();
            this.ks = new System.Windows.Forms.Label();
            this.keya = new System.Windows.Forms.Panel();
            this.ka = new System.Windows.Forms.Label();
            this.keyp = new System.Windows.Forms.Panel();
            this.kp = new System.Windows.Forms.Label();
            this.keyo = new System.Windows.Forms.Panel();
            this.ko = new System.Windows.Forms.Label();
            this.keyi = new System.Windows.Forms.Panel();
            this.ki = new System.Windows.Forms.Label();
            this.keyu = new System.Windows.Forms.Panel();
            this.ku = new System.Windows.Forms.Label();
            this.keyy = new System.Windows.Forms.Panel();
            this.ky = new System.Windows.Forms.Label();
            this.keyt = new System.Windows.Forms.Panel();
            this.kt = new System.Windows.Forms.Label();
            this.keyr = new System.Windows.Forms.Panel();
            this.kr = new System.Windows.Forms.Label();
            this.keye = new System.Windows.Forms.Panel();
            this.ke = new System.Windows.Forms.Label();
            this.keyw = new System.Windows.Forms.Panel();
            this.kw = new System.Windows.Forms.Label();
            this.keyq = new System.Windows.Forms.Panel();
            this.kq = new System.Windows.Forms.Label();
            this.key9 = new System.Windows.Forms.Panel();
            this.k9 = new System.Windows.Forms.Label();
            this.key8 = new System.Windows.Forms.Panel();
            this.k8 = new System.Windows.Forms.Label();
            this.key6 = new System.Windows.Forms.Panel();
            this.k6 = new System.Windows.Forms.Label();
            this.key5 = new System.Windows.Forms.Panel();
            this.k5 = new System.Windows.Forms.Label();
            this.key4 = new System.Windows.Forms.Panel();
            this.k4 = new System.Windows.Forms.Label();
            this.key3 = new System.Windows.Forms.Panel();
            this.k3 = new System.Windows.Forms.Label();
            this.key2 = new System.Windows.Forms.Panel();
            this.k2 = new System.Windows.Forms.Label();
            this.key0 = new System.Windows.Forms.Panel();
            this.k0 = new System.Windows.Forms.Label();
            this.tblcc.SuspendLayout();
            this.key7.SuspendLayout();
            this.keyz.SuspendLayout();
            this.key1.SuspendLayout();
            this.keyClear.SuspendLayout();
            this.keyDel.SuspendLayout();
            this.keyDot.SuspendLayout();
            this.keym.SuspendLayout();
            this.keyn.SuspendLayout();
            this.keynb.SuspendLayout();
            this.keyv.SuspendLayout();
            this.keyc.SuspendLayout();
            this.keyx.SuspendLayout();
            this.keyl.SuspendLayout();
            this.keyk.SuspendLayout();
            this.keyj.SuspendLayout();
            this.keyh.SuspendLayout();
            this.keyg.SuspendLayout();
            this.keyf.SuspendLayout();
            this.keyd.SuspendLayout();
            this.keys.SuspendLayout();
            this.keya.SuspendLayout();
            this.keyp.SuspendLayout();
            this.keyo.SuspendLayout();
            this.keyi.SuspendLayout();
            this.keyu.SuspendLayout();
            this.keyy.SuspendLayout();
            this.keyt.SuspendLayout();
            this.keyr.SuspendLayout();
            this.keye.SuspendLayout();
            this.keyw.SuspendLayout();
            this.keyq.SuspendLayout();
            this.key9.SuspendLayout();
            this.key8.SuspendLayout();
            this.key6.SuspendLayout();
            this.key5.SuspendLayout();
            this.key4.SuspendLayout();
            this.key3.SuspendLayout();
            this.key2.SuspendLayout();
            this.key0.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblcc
            // 
            this.tblcc.ColumnCount = 10;
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblcc.Controls.Add(this.key7, 7, 0);
            this.tblcc.Controls.Add(this.keyz, 0, 3);
            this.tblcc.Controls.Add(this.key1, 1, 0);
            this.tblcc.Controls.Add(this.keyClear, 9, 2);
            this.tblcc.Controls.Add(this.keyDel, 8, 3);
            this.tblcc.Controls.Add(this.keyDot, 7, 3);
            this.tblcc.Controls.Add(this.keym, 6, 3);
            this.tblcc.Controls.Add(this.keyn, 5, 3);
            this.tblcc.Controls.Add(this.keynb, 4, 3);
            this.tblcc.Controls.Add(this.keyv, 3, 3);
            this.tblcc.Controls.Add(this.keyc, 2, 3);
            this.tblcc.Controls.Add(this.keyx, 1, 3);
            this.tblcc.Controls.Add(this.keyl, 8, 2);
            this.tblcc.Controls.Add(this.keyk, 7, 2);
            this.tblcc.Controls.Add(this.keyj, 6, 2);
            this.tblcc.Controls.Add(this.keyh, 5, 2);
            this.tblcc.Controls.Add(this.keyg, 4, 2);
            this.tblcc.Controls.Add(this.keyf, 3, 2);
            this.tblcc.Controls.Add(this.keyd, 2, 2);
            this.tblcc.Controls.Add(this.keys, 1, 2);
            this.tblcc.Controls.Add(this.keya, 0, 2);
            this.tblcc.Controls.Add(this.keyp, 9, 1);
            this.tblcc.Controls.Add(this.keyo, 8, 1);
            this.tblcc.Controls.Add(this.keyi, 7, 1);
            this.tblcc.Controls.Add(this.keyu, 6, 1);
            this.tblcc.Controls.Add(this.keyy, 5, 1);
            this.tblcc.Controls.Add(this.keyt, 4, 1);
            this.tblcc.Controls.Add(this.keyr, 3, 1);
            this.tblcc.Controls.Add(this.keye, 2, 1);
            this.tblcc.Controls.Add(this.keyw, 1, 1);
            this.tblcc.Controls.Add(this.keyq, 0, 1);
            this.tblcc.Controls.Add(this.key9, 9, 0);
            this.tblcc.Controls.Add(this.key8, 8, 0);
            this.tblcc.Controls.Add(this.key6, 6, 0);
            this.tblcc.Controls.Add(this.key5, 5, 0);
            this.tblcc.Controls.Add(this.key4, 4, 0);
            this.tblcc.Controls.Add(this.key3, 3, 0);
            this.tblcc.Controls.Add(this.key2, 2, 0);
            this.tblcc.Controls.Add(this.key0, 0, 0);
            this.tblcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblcc.Location = new System.Drawing.Point(3, 3);
            this.tblcc.Name = "tblcc";
            this.tblcc.RowCount = 4;
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblcc.Size = new System.Drawing.Size(600, 240);
            this.tblcc.TabIndex = 2;
            // 
            // key7
            // 
            this.key7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key7.Controls.Add(this.k7);
            this.key7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key7.Location = new System.Drawing.Point(420, 0);
            this.key7.Margin = new System.Windows.Forms.Padding(0);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(60, 60);
            this.key7.TabIndex = 55;
            // 
            // k7
            // 
            this.k7.BackColor = System.Drawing.Color.Transparent;
            this.k7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k7.Location = new System.Drawing.Point(0, 0);
            this.k7.Name = "k7";
            this.k7.Size = new System.Drawing.Size(60, 60);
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
            // keyz
            // 
            this.keyz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyz.Controls.Add(this.kz);
            this.keyz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyz.Location = new System.Drawing.Point(0, 180);
            this.keyz.Margin = new System.Windows.Forms.Padding(0);
            this.keyz.Name = "keyz";
            this.keyz.Size = new System.Drawing.Size(60, 60);
            this.keyz.TabIndex = 54;
            // 
            // kz
            // 
            this.kz.BackColor = System.Drawing.Color.Transparent;
            this.kz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kz.Location = new System.Drawing.Point(0, 0);
            this.kz.Name = "kz";
            this.kz.Size = new System.Drawing.Size(60, 60);
            this.kz.TabIndex = 1;
            this.kz.Tag = "Z";
            this.kz.Text = "Z";
            this.kz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kz.Click += new System.EventHandler(this.key_click);
            this.kz.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kz.DoubleClick += new System.EventHandler(this.key_click);
            this.kz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kz.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key1
            // 
            this.key1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key1.Controls.Add(this.k1);
            this.key1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key1.Location = new System.Drawing.Point(60, 0);
            this.key1.Margin = new System.Windows.Forms.Padding(0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(60, 60);
            this.key1.TabIndex = 53;
            // 
            // k1
            // 
            this.k1.BackColor = System.Drawing.Color.Transparent;
            this.k1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k1.Location = new System.Drawing.Point(0, 0);
            this.k1.Name = "k1";
            this.k1.Size = new System.Drawing.Size(60, 60);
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
            // keyClear
            // 
            this.keyClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyClear.Controls.Add(this.kclear);
            this.keyClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyClear.Location = new System.Drawing.Point(540, 120);
            this.keyClear.Margin = new System.Windows.Forms.Padding(0);
            this.keyClear.Name = "keyClear";
            this.tblcc.SetRowSpan(this.keyClear, 2);
            this.keyClear.Size = new System.Drawing.Size(60, 120);
            this.keyClear.TabIndex = 52;
            // 
            // kclear
            // 
            this.kclear.BackColor = System.Drawing.Color.Transparent;
            this.kclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kclear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kclear.Location = new System.Drawing.Point(0, 0);
            this.kclear.Name = "kclear";
            this.kclear.Size = new System.Drawing.Size(60, 120);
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
            // keyDel
            // 
            this.keyDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDel.Controls.Add(this.kdel);
            this.keyDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDel.Location = new System.Drawing.Point(480, 180);
            this.keyDel.Margin = new System.Windows.Forms.Padding(0);
            this.keyDel.Name = "keyDel";
            this.keyDel.Size = new System.Drawing.Size(60, 60);
            this.keyDel.TabIndex = 51;
            // 
            // kdel
            // 
            this.kdel.BackColor = System.Drawing.Color.Transparent;
            this.kdel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdel.Dock = System.Windows.Forms.DockStyle.Top;
            this.kdel.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kdel.Location = new System.Drawing.Point(0, 0);
            this.kdel.Name = "kdel";
            this.kdel.Size = new System.Drawing.Size(60, 64);
            this.kdel.TabIndex = 1;
            this.kdel.Tag = "del";
            this.kdel.Text = "←";
            this.kdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdel.Click += new System.EventHandler(this.key_click);
            this.kdel.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdel.DoubleClick += new System.EventHandler(this.key_click);
            this.kdel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyDot
            // 
            this.keyDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDot.Controls.Add(this.kdot);
            this.keyDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDot.Location = new System.Drawing.Point(420, 180);
            this.keyDot.Margin = new System.Windows.Forms.Padding(0);
            this.keyDot.Name = "keyDot";
            this.keyDot.Size = new System.Drawing.Size(60, 60);
            this.keyDot.TabIndex = 50;
            // 
            // kdot
            // 
            this.kdot.BackColor = System.Drawing.Color.Transparent;
            this.kdot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdot.Location = new System.Drawing.Point(0, 0);
            this.kdot.Name = "kdot";
            this.kdot.Size = new System.Drawing.Size(60, 60);
            this.kdot.TabIndex = 1;
            this.kdot.Tag = ".";
            this.kdot.Text = ".";
            this.kdot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdot.Click += new System.EventHandler(this.key_click);
            this.kdot.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdot.DoubleClick += new System.EventHandler(this.key_click);
            this.kdot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym
            // 
            this.keym.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym.Controls.Add(this.km);
            this.keym.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym.Location = new System.Drawing.Point(360, 180);
            this.keym.Margin = new System.Windows.Forms.Padding(0);
            this.keym.Name = "keym";
            this.keym.Size = new System.Drawing.Size(60, 60);
            this.keym.TabIndex = 49;
            // 
            // km
            // 
            this.km.BackColor = System.Drawing.Color.Transparent;
            this.km.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km.Location = new System.Drawing.Point(0, 0);
            this.km.Name = "km";
            this.km.Size = new System.Drawing.Size(60, 60);
            this.km.TabIndex = 1;
            this.km.Tag = "M";
            this.km.Text = "M";
            this.km.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km.Click += new System.EventHandler(this.key_click);
            this.km.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km.DoubleClick += new System.EventHandler(this.key_click);
            this.km.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyn
            // 
            this.keyn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyn.Controls.Add(this.kn);
            this.keyn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyn.Location = new System.Drawing.Point(300, 180);
            this.keyn.Margin = new System.Windows.Forms.Padding(0);
            this.keyn.Name = "keyn";
            this.keyn.Size = new System.Drawing.Size(60, 60);
            this.keyn.TabIndex = 48;
            // 
            // kn
            // 
            this.kn.BackColor = System.Drawing.Color.Transparent;
            this.kn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kn.Location = new System.Drawing.Point(0, 0);
            this.kn.Name = "kn";
            this.kn.Size = new System.Drawing.Size(60, 60);
            this.kn.TabIndex = 1;
            this.kn.Tag = "N";
            this.kn.Text = "N";
            this.kn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kn.Click += new System.EventHandler(this.key_click);
            this.kn.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kn.DoubleClick += new System.EventHandler(this.key_click);
            this.kn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keynb
            // 
            this.keynb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keynb.Controls.Add(this.kb);
            this.keynb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keynb.Location = new System.Drawing.Point(240, 180);
            this.keynb.Margin = new System.Windows.Forms.Padding(0);
            this.keynb.Name = "keynb";
            this.keynb.Size = new System.Drawing.Size(60, 60);
            this.keynb.TabIndex = 47;
            // 
            // kb
            // 
            this.kb.BackColor = System.Drawing.Color.Transparent;
            this.kb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kb.Location = new System.Drawing.Point(0, 0);
            this.kb.Name = "kb";
            this.kb.Size = new System.Drawing.Size(60, 60);
            this.kb.TabIndex = 1;
            this.kb.Tag = "B";
            this.kb.Text = "B";
            this.kb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kb.Click += new System.EventHandler(this.key_click);
            this.kb.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kb.DoubleClick += new System.EventHandler(this.key_click);
            this.kb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyv
            // 
            this.keyv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyv.Controls.Add(this.kv);
            this.keyv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyv.Location = new System.Drawing.Point(180, 180);
            this.keyv.Margin = new System.Windows.Forms.Padding(0);
            this.keyv.Name = "keyv";
            this.keyv.Size = new System.Drawing.Size(60, 60);
            this.keyv.TabIndex = 46;
            // 
            // kv
            // 
            this.kv.BackColor = System.Drawing.Color.Transparent;
            this.kv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kv.Location = new System.Drawing.Point(0, 0);
            this.kv.Name = "kv";
            this.kv.Size = new System.Drawing.Size(60, 60);
            this.kv.TabIndex = 1;
            this.kv.Tag = "V";
            this.kv.Text = "V";
            this.kv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kv.Click += new System.EventHandler(this.key_click);
            this.kv.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kv.DoubleClick += new System.EventHandler(this.key_click);
            this.kv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyc
            // 
            this.keyc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyc.Controls.Add(this.kc);
            this.keyc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyc.Location = new System.Drawing.Point(120, 180);
            this.keyc.Margin = new System.Windows.Forms.Padding(0);
            this.keyc.Name = "keyc";
            this.keyc.Size = new System.Drawing.Size(60, 60);
            this.keyc.TabIndex = 45;
            // 
            // kc
            // 
            this.kc.BackColor = System.Drawing.Color.Transparent;
            this.kc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kc.Location = new System.Drawing.Point(0, 0);
            this.kc.Name = "kc";
            this.kc.Size = new System.Drawing.Size(60, 60);
            this.kc.TabIndex = 1;
            this.kc.Tag = "C";
            this.kc.Text = "C";
            this.kc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kc.Click += new System.EventHandler(this.key_click);
            this.kc.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kc.DoubleClick += new System.EventHandler(this.key_click);
            this.kc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyx
            // 
            this.keyx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyx.Controls.Add(this.kx);
            this.keyx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyx.Location = new System.Drawing.Point(60, 180);
            this.keyx.Margin = new System.Windows.Forms.Padding(0);
            this.keyx.Name = "keyx";
            this.keyx.Size = new System.Drawing.Size(60, 60);
            this.keyx.TabIndex = 44;
            // 
            // kx
            // 
            this.kx.BackColor = System.Drawing.Color.Transparent;
            this.kx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kx.Location = new System.Drawing.Point(0, 0);
            this.kx.Name = "kx";
            this.kx.Size = new System.Drawing.Size(60, 60);
            this.kx.TabIndex = 1;
            this.kx.Tag = "X";
            this.kx.Text = "X";
            this.kx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kx.Click += new System.EventHandler(this.key_click);
            this.kx.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kx.DoubleClick += new System.EventHandler(this.key_click);
            this.kx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyl
            // 
            this.keyl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyl.Controls.Add(this.kl);
            this.keyl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyl.Location = new System.Drawing.Point(480, 120);
            this.keyl.Margin = new System.Windows.Forms.Padding(0);
            this.keyl.Name = "keyl";
            this.keyl.Size = new System.Drawing.Size(60, 60);
            this.keyl.TabIndex = 42;
            // 
            // kl
            // 
            this.kl.BackColor = System.Drawing.Color.Transparent;
            this.kl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kl.Location = new System.Drawing.Point(0, 0);
            this.kl.Name = "kl";
            this.kl.Size = new System.Drawing.Size(60, 60);
            this.kl.TabIndex = 1;
            this.kl.Tag = "L";
            this.kl.Text = "L";
            this.kl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kl.Click += new System.EventHandler(this.key_click);
            this.kl.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kl.DoubleClick += new System.EventHandler(this.key_click);
            this.kl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyk
            // 
            this.keyk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyk.Controls.Add(this.kk);
            this.keyk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyk.Location = new System.Drawing.Point(420, 120);
            this.keyk.Margin = new System.Windows.Forms.Padding(0);
            this.keyk.Name = "keyk";
            this.keyk.Size = new System.Drawing.Size(60, 60);
            this.keyk.TabIndex = 41;
            // 
            // kk
            // 
            this.kk.BackColor = System.Drawing.Color.Transparent;
            this.kk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kk.Location = new System.Drawing.Point(0, 0);
            this.kk.Name = "kk";
            this.kk.Size = new System.Drawing.Size(60, 60);
            this.kk.TabIndex = 1;
            this.kk.Tag = "K";
            this.kk.Text = "K";
            this.kk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kk.Click += new System.EventHandler(this.key_click);
            this.kk.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kk.DoubleClick += new System.EventHandler(this.key_click);
            this.kk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyj
            // 
            this.keyj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyj.Controls.Add(this.kj);
            this.keyj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyj.Location = new System.Drawing.Point(360, 120);
            this.keyj.Margin = new System.Windows.Forms.Padding(0);
            this.keyj.Name = "keyj";
            this.keyj.Size = new System.Drawing.Size(60, 60);
            this.keyj.TabIndex = 40;
            // 
            // kj
            // 
            this.kj.BackColor = System.Drawing.Color.Transparent;
            this.kj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kj.Location = new System.Drawing.Point(0, 0);
            this.kj.Name = "kj";
            this.kj.Size = new System.Drawing.Size(60, 60);
            this.kj.TabIndex = 1;
            this.kj.Tag = "J";
            this.kj.Text = "J";
            this.kj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kj.Click += new System.EventHandler(this.key_click);
            this.kj.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kj.DoubleClick += new System.EventHandler(this.key_click);
            this.kj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyh
            // 
            this.keyh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyh.Controls.Add(this.kh);
            this.keyh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyh.Location = new System.Drawing.Point(300, 120);
            this.keyh.Margin = new System.Windows.Forms.Padding(0);
            this.keyh.Name = "keyh";
            this.keyh.Size = new System.Drawing.Size(60, 60);
            this.keyh.TabIndex = 39;
            // 
            // kh
            // 
            this.kh.BackColor = System.Drawing.Color.Transparent;
            this.kh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kh.Location = new System.Drawing.Point(0, 0);
            this.kh.Name = "kh";
            this.kh.Size = new System.Drawing.Size(60, 60);
            this.kh.TabIndex = 1;
            this.kh.Tag = "H";
            this.kh.Text = "H";
            this.kh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kh.Click += new System.EventHandler(this.key_click);
            this.kh.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kh.DoubleClick += new System.EventHandler(this.key_click);
            this.kh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyg
            // 
            this.keyg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyg.Controls.Add(this.kg);
            this.keyg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyg.Location = new System.Drawing.Point(240, 120);
            this.keyg.Margin = new System.Windows.Forms.Padding(0);
            this.keyg.Name = "keyg";
            this.keyg.Size = new System.Drawing.Size(60, 60);
            this.keyg.TabIndex = 38;
            // 
            // kg
            // 
            this.kg.BackColor = System.Drawing.Color.Transparent;
            this.kg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kg.Location = new System.Drawing.Point(0, 0);
            this.kg.Name = "kg";
            this.kg.Size = new System.Drawing.Size(60, 60);
            this.kg.TabIndex = 1;
            this.kg.Tag = "G";
            this.kg.Text = "G";
            this.kg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kg.Click += new System.EventHandler(this.key_click);
            this.kg.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kg.DoubleClick += new System.EventHandler(this.key_click);
            this.kg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyf
            // 
            this.keyf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyf.Controls.Add(this.kf);
            this.keyf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyf.Location = new System.Drawing.Point(180, 120);
            this.keyf.Margin = new System.Windows.Forms.Padding(0);
            this.keyf.Name = "keyf";
            this.keyf.Size = new System.Drawing.Size(60, 60);
            this.keyf.TabIndex = 37;
            // 
            // kf
            // 
            this.kf.BackColor = System.Drawing.Color.Transparent;
            this.kf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kf.Location = new System.Drawing.Point(0, 0);
            this.kf.Name = "kf";
            this.kf.Size = new System.Drawing.Size(60, 60);
            this.kf.TabIndex = 1;
            this.kf.Tag = "F";
            this.kf.Text = "F";
            this.kf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kf.Click += new System.EventHandler(this.key_click);
            this.kf.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kf.DoubleClick += new System.EventHandler(this.key_click);
            this.kf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyd
            // 
            this.keyd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyd.Controls.Add(this.kd);
            this.keyd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyd.Location = new System.Drawing.Point(120, 120);
            this.keyd.Margin = new System.Windows.Forms.Padding(0);
            this.keyd.Name = "keyd";
            this.keyd.Size = new System.Drawing.Size(60, 60);
            this.keyd.TabIndex = 36;
            // 
            // kd
            // 
            this.kd.BackColor = System.Drawing.Color.Transparent;
            this.kd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kd.Location = new System.Drawing.Point(0, 0);
            this.kd.Name = "kd";
            this.kd.Size = new System.Drawing.Size(60, 60);
            this.kd.TabIndex = 1;
            this.kd.Tag = "D";
            this.kd.Text = "D";
            this.kd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kd.Click += new System.EventHandler(this.key_click);
            this.kd.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kd.DoubleClick += new System.EventHandler(this.key_click);
            this.kd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keys
            // 
            this.keys.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keys.Controls.Add(this.ks);
            this.keys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keys.Location = new System.Drawing.Point(60, 120);
            this.keys.Margin = new System.Windows.Forms.Padding(0);
            this.keys.Name = "keys";
            this.keys.Size = new System.Drawing.Size(60, 60);
            this.keys.TabIndex = 35;
            // 
            // ks
            // 
            this.ks.BackColor = System.Drawing.Color.Transparent;
            this.ks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ks.Location = new System.Drawing.Point(0, 0);
            this.ks.Name = "ks";
            this.ks.Size = new System.Drawing.Size(60, 60);
            this.ks.TabIndex = 1;
            this.ks.Tag = "S";
            this.ks.Text = "S";
            this.ks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ks.Click += new System.EventHandler(this.key_click);
            this.ks.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ks.DoubleClick += new System.EventHandler(this.key_click);
            this.ks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keya
            // 
            this.keya.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keya.Controls.Add(this.ka);
            this.keya.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keya.Location = new System.Drawing.Point(0, 120);
            this.keya.Margin = new System.Windows.Forms.Padding(0);
            this.keya.Name = "keya";
            this.keya.Size = new System.Drawing.Size(60, 60);
            this.keya.TabIndex = 34;
            // 
            // ka
            // 
            this.ka.BackColor = System.Drawing.Color.Transparent;
            this.ka.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ka.Location = new System.Drawing.Point(0, 0);
            this.ka.Name = "ka";
            this.ka.Size = new System.Drawing.Size(60, 60);
            this.ka.TabIndex = 1;
            this.ka.Tag = "A";
            this.ka.Text = "A";
            this.ka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ka.Click += new System.EventHandler(this.key_click);
            this.ka.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ka.DoubleClick += new System.EventHandler(this.key_click);
            this.ka.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ka.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyp
            // 
            this.keyp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyp.Controls.Add(this.kp);
            this.keyp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyp.Location = new System.Drawing.Point(540, 60);
            this.keyp.Margin = new System.Windows.Forms.Padding(0);
            this.keyp.Name = "keyp";
            this.keyp.Size = new System.Drawing.Size(60, 60);
            this.keyp.TabIndex = 33;
            // 
            // kp
            // 
            this.kp.BackColor = System.Drawing.Color.Transparent;
            this.kp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kp.Location = new System.Drawing.Point(0, 0);
            this.kp.Name = "kp";
            this.kp.Size = new System.Drawing.Size(60, 60);
            this.kp.TabIndex = 1;
            this.kp.Tag = "P";
            this.kp.Text = "P";
            this.kp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kp.Click += new System.EventHandler(this.key_click);
            this.kp.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kp.DoubleClick += new System.EventHandler(this.key_click);
            this.kp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyo
            // 
            this.keyo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyo.Controls.Add(this.ko);
            this.keyo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyo.Location = new System.Drawing.Point(480, 60);
            this.keyo.Margin = new System.Windows.Forms.Padding(0);
            this.keyo.Name = "keyo";
            this.keyo.Size = new System.Drawing.Size(60, 60);
            this.keyo.TabIndex = 32;
            // 
            // ko
            // 
            this.ko.BackColor = System.Drawing.Color.Transparent;
            this.ko.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ko.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ko.Location = new System.Drawing.Point(0, 0);
            this.ko.Name = "ko";
            this.ko.Size = new System.Drawing.Size(60, 60);
            this.ko.TabIndex = 1;
            this.ko.Tag = "O";
            this.ko.Text = "O";
            this.ko.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ko.Click += new System.EventHandler(this.key_click);
            this.ko.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ko.DoubleClick += new System.EventHandler(this.key_click);
            this.ko.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ko.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyi
            // 
            this.keyi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyi.Controls.Add(this.ki);
            this.keyi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyi.Location = new System.Drawing.Point(420, 60);
            this.keyi.Margin = new System.Windows.Forms.Padding(0);
            this.keyi.Name = "keyi";
            this.keyi.Size = new System.Drawing.Size(60, 60);
            this.keyi.TabIndex = 31;
            // 
            // ki
            // 
            this.ki.BackColor = System.Drawing.Color.Transparent;
            this.ki.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ki.Location = new System.Drawing.Point(0, 0);
            this.ki.Name = "ki";
            this.ki.Size = new System.Drawing.Size(60, 60);
            this.ki.TabIndex = 1;
            this.ki.Tag = "I";
            this.ki.Text = "I";
            this.ki.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ki.Click += new System.EventHandler(this.key_click);
            this.ki.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ki.DoubleClick += new System.EventHandler(this.key_click);
            this.ki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ki.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyu
            // 
            this.keyu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyu.Controls.Add(this.ku);
            this.keyu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyu.Location = new System.Drawing.Point(360, 60);
            this.keyu.Margin = new System.Windows.Forms.Padding(0);
            this.keyu.Name = "keyu";
            this.keyu.Size = new System.Drawing.Size(60, 60);
            this.keyu.TabIndex = 30;
            // 
            // ku
            // 
            this.ku.BackColor = System.Drawing.Color.Transparent;
            this.ku.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ku.Location = new System.Drawing.Point(0, 0);
            this.ku.Name = "ku";
            this.ku.Size = new System.Drawing.Size(60, 60);
            this.ku.TabIndex = 1;
            this.ku.Tag = "U";
            this.ku.Text = "U";
            this.ku.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ku.Click += new System.EventHandler(this.key_click);
            this.ku.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ku.DoubleClick += new System.EventHandler(this.key_click);
            this.ku.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ku.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyy
            // 
            this.keyy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyy.Controls.Add(this.ky);
            this.keyy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyy.Location = new System.Drawing.Point(300, 60);
            this.keyy.Margin = new System.Windows.Forms.Padding(0);
            this.keyy.Name = "keyy";
            this.keyy.Size = new System.Drawing.Size(60, 60);
            this.keyy.TabIndex = 29;
            // 
            // ky
            // 
            this.ky.BackColor = System.Drawing.Color.Transparent;
            this.ky.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ky.Location = new System.Drawing.Point(0, 0);
            this.ky.Name = "ky";
            this.ky.Size = new System.Drawing.Size(60, 60);
            this.ky.TabIndex = 1;
            this.ky.Tag = "Y";
            this.ky.Text = "Y";
            this.ky.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ky.Click += new System.EventHandler(this.key_click);
            this.ky.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ky.DoubleClick += new System.EventHandler(this.key_click);
            this.ky.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ky.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyt
            // 
            this.keyt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyt.Controls.Add(this.kt);
            this.keyt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyt.Location = new System.Drawing.Point(240, 60);
            this.keyt.Margin = new System.Windows.Forms.Padding(0);
            this.keyt.Name = "keyt";
            this.keyt.Size = new System.Drawing.Size(60, 60);
            this.keyt.TabIndex = 28;
            // 
            // kt
            // 
            this.kt.BackColor = System.Drawing.Color.Transparent;
            this.kt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kt.Location = new System.Drawing.Point(0, 0);
            this.kt.Name = "kt";
            this.kt.Size = new System.Drawing.Size(60, 60);
            this.kt.TabIndex = 1;
            this.kt.Tag = "T";
            this.kt.Text = "T";
            this.kt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kt.Click += new System.EventHandler(this.key_click);
            this.kt.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kt.DoubleClick += new System.EventHandler(this.key_click);
            this.kt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyr
            // 
            this.keyr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyr.Controls.Add(this.kr);
            this.keyr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyr.Location = new System.Drawing.Point(180, 60);
            this.keyr.Margin = new System.Windows.Forms.Padding(0);
            this.keyr.Name = "keyr";
            this.keyr.Size = new System.Drawing.Size(60, 60);
            this.keyr.TabIndex = 27;
            // 
            // kr
            // 
            this.kr.BackColor = System.Drawing.Color.Transparent;
            this.kr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kr.Location = new System.Drawing.Point(0, 0);
            this.kr.Name = "kr";
            this.kr.Size = new System.Drawing.Size(60, 60);
            this.kr.TabIndex = 1;
            this.kr.Tag = "R";
            this.kr.Text = "R";
            this.kr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kr.Click += new System.EventHandler(this.key_click);
            this.kr.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kr.DoubleClick += new System.EventHandler(this.key_click);
            this.kr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kr.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keye
            // 
            this.keye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keye.Controls.Add(this.ke);
            this.keye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keye.Location = new System.Drawing.Point(120, 60);
            this.keye.Margin = new System.Windows.Forms.Padding(0);
            this.keye.Name = "keye";
            this.keye.Size = new System.Drawing.Size(60, 60);
            this.keye.TabIndex = 26;
            // 
            // ke
            // 
            this.ke.BackColor = System.Drawing.Color.Transparent;
            this.ke.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ke.Location = new System.Drawing.Point(0, 0);
            this.ke.Name = "ke";
            this.ke.Size = new System.Drawing.Size(60, 60);
            this.ke.TabIndex = 1;
            this.ke.Tag = "E";
            this.ke.Text = "E";
            this.ke.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ke.Click += new System.EventHandler(this.key_click);
            this.ke.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ke.DoubleClick += new System.EventHandler(this.key_click);
            this.ke.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ke.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyw
            // 
            this.keyw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyw.Controls.Add(this.kw);
            this.keyw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyw.Location = new System.Drawing.Point(60, 60);
            this.keyw.Margin = new System.Windows.Forms.Padding(0);
            this.keyw.Name = "keyw";
            this.keyw.Size = new System.Drawing.Size(60, 60);
            this.keyw.TabIndex = 25;
            // 
            // kw
            // 
            this.kw.BackColor = System.Drawing.Color.Transparent;
            this.kw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kw.Location = new System.Drawing.Point(0, 0);
            this.kw.Name = "kw";
            this.kw.Size = new System.Drawing.Size(60, 60);
            this.kw.TabIndex = 1;
            this.kw.Tag = "W";
            this.kw.Text = "W";
            this.kw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kw.Click += new System.EventHandler(this.key_click);
            this.kw.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kw.DoubleClick += new System.EventHandler(this.key_click);
            this.kw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyq
            // 
            this.keyq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyq.Controls.Add(this.kq);
            this.keyq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyq.Location = new System.Drawing.Point(0, 60);
            this.keyq.Margin = new System.Windows.Forms.Padding(0);
            this.keyq.Name = "keyq";
            this.keyq.Size = new System.Drawing.Size(60, 60);
            this.keyq.TabIndex = 24;
            // 
            // kq
            // 
            this.kq.BackColor = System.Drawing.Color.Transparent;
            this.kq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kq.Location = new System.Drawing.Point(0, 0);
            this.kq.Name = "kq";
            this.kq.Size = new System.Drawing.Size(60, 60);
            this.kq.TabIndex = 1;
            this.kq.Tag = "Q";
            this.kq.Text = "Q";
            this.kq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kq.Click += new System.EventHandler(this.key_click);
            this.kq.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kq.DoubleClick += new System.EventHandler(this.key_click);
            this.kq.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kq.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key9
            // 
            this.key9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key9.Controls.Add(this.k9);
            this.key9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key9.Location = new System.Drawing.Point(540, 0);
            this.key9.Margin = new System.Windows.Forms.Padding(0);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(60, 60);
            this.key9.TabIndex = 23;
            // 
            // k9
            // 
            this.k9.BackColor = System.Drawing.Color.Transparent;
            this.k9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k9.Location = new System.Drawing.Point(0, 0);
            this.k9.Name = "k9";
            this.k9.Size = new System.Drawing.Size(60, 60);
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
            // key8
            // 
            this.key8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key8.Controls.Add(this.k8);
            this.key8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key8.Location = new System.Drawing.Point(480, 0);
            this.key8.Margin = new System.Windows.Forms.Padding(0);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(60, 60);
            this.key8.TabIndex = 22;
            // 
            // k8
            // 
            this.k8.BackColor = System.Drawing.Color.Transparent;
            this.k8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k8.Location = new System.Drawing.Point(0, 0);
            this.k8.Name = "k8";
            this.k8.Size = new System.Drawing.Size(60, 60);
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
            // key6
            // 
            this.key6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key6.Controls.Add(this.k6);
            this.key6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key6.Location = new System.Drawing.Point(360, 0);
            this.key6.Margin = new System.Windows.Forms.Padding(0);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(60, 60);
            this.key6.TabIndex = 20;
            // 
            // k6
            // 
            this.k6.BackColor = System.Drawing.Color.Transparent;
            this.k6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k6.Location = new System.Drawing.Point(0, 0);
            this.k6.Name = "k6";
            this.k6.Size = new System.Drawing.Size(60, 60);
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
            this.key5.Location = new System.Drawing.Point(300, 0);
            this.key5.Margin = new System.Windows.Forms.Padding(0);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(60, 60);
            this.key5.TabIndex = 19;
            // 
            // k5
            // 
            this.k5.BackColor = System.Drawing.Color.Transparent;
            this.k5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k5.Location = new System.Drawing.Point(0, 0);
            this.k5.Name = "k5";
            this.k5.Size = new System.Drawing.Size(60, 60);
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
            this.key4.Location = new System.Drawing.Point(240, 0);
            this.key4.Margin = new System.Windows.Forms.Padding(0);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(60, 60);
            this.key4.TabIndex = 18;
            // 
            // k4
            // 
            this.k4.BackColor = System.Drawing.Color.Transparent;
            this.k4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k4.Location = new System.Drawing.Point(0, 0);
            this.k4.Name = "k4";
            this.k4.Size = new System.Drawing.Size(60, 60);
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
            // key3
            // 
            this.key3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key3.Controls.Add(this.k3);
            this.key3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key3.Location = new System.Drawing.Point(180, 0);
            this.key3.Margin = new System.Windows.Forms.Padding(0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(60, 60);
            this.key3.TabIndex = 17;
            // 
            // k3
            // 
            this.k3.BackColor = System.Drawing.Color.Transparent;
            this.k3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k3.Location = new System.Drawing.Point(0, 0);
            this.k3.Name = "k3";
            this.k3.Size = new System.Drawing.Size(60, 60);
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
            // key2
            // 
            this.key2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key2.Controls.Add(this.k2);
            this.key2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key2.Location = new System.Drawing.Point(120, 0);
            this.key2.Margin = new System.Windows.Forms.Padding(0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(60, 60);
            this.key2.TabIndex = 16;
            // 
            // k2
            // 
            this.k2.BackColor = System.Drawing.Color.Transparent;
            this.k2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k2.Location = new System.Drawing.Point(0, 0);
            this.k2.Name = "k2";
            this.k2.Size = new System.Drawing.Size(60, 60);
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
            // key0
            // 
            this.key0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key0.Controls.Add(this.k0);
            this.key0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key0.Location = new System.Drawing.Point(0, 0);
            this.key0.Margin = new System.Windows.Forms.Padding(0);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(60, 60);
            this.key0.TabIndex = 14;
            // 
            // k0
            // 
            this.k0.BackColor = System.Drawing.Color.Transparent;
            this.k0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k0.Location = new System.Drawing.Point(0, 0);
            this.k0.Name = "k0";
            this.k0.Size = new System.Drawing.Size(60, 60);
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
            // KeyBoardMnemonic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblcc);
            this.Name = "KeyBoardMnemonic";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(606, 246);
            this.tblcc.ResumeLayout(false);
            this.key7.ResumeLayout(false);
            this.keyz.ResumeLayout(false);
            this.key1.ResumeLayout(false);
            this.keyClear.ResumeLayout(false);
            this.keyDel.ResumeLayout(false);
            this.keyDot.ResumeLayout(false);
            this.keym.ResumeLayout(false);
            this.keyn.ResumeLayout(false);
            this.keynb.ResumeLayout(false);
            this.keyv.ResumeLayout(false);
            this.keyc.ResumeLayout(false);
            this.keyx.ResumeLayout(false);
            this.keyl.ResumeLayout(false);
            this.keyk.ResumeLayout(false);
            this.keyj.ResumeLayout(false);
            this.keyh.ResumeLayout(false);
            this.keyg.ResumeLayout(false);
            this.keyf.ResumeLayout(false);
            this.keyd.ResumeLayout(false);
            this.keys.ResumeLayout(false);
            this.keya.ResumeLayout(false);
            this.keyp.ResumeLayout(false);
            this.keyo.ResumeLayout(false);
            this.keyi.ResumeLayout(false);
            this.keyu.ResumeLayout(false);
            this.keyy.ResumeLayout(false);
            this.keyt.ResumeLayout(false);
            this.keyr.ResumeLayout(false);
            this.keye.ResumeLayout(false);
            this.keyw.ResumeLayout(false);
            this.keyq.ResumeLayout(false);
            this.key9.ResumeLayout(false);
            this.key8.ResumeLayout(false);
            this.key6.ResumeLayout(false);
            this.key5.ResumeLayout(false);
            this.key4.ResumeLayout(false);
            this.key3.ResumeLayout(false);
            this.key2.ResumeLayout(false);
            this.key0.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tblcc;
        private System.Windows.Forms.Panel key0;
        private System.Windows.Forms.Label k0;
        private System.Windows.Forms.Panel key2;
        private System.Windows.Forms.Label k2;
        private System.Windows.Forms.Panel key3;
        private System.Windows.Forms.Label k3;
        private System.Windows.Forms.Panel key4;
        private System.Windows.Forms.Label k4;
        private System.Windows.Forms.Panel key5;
        private System.Windows.Forms.Label k5;
        private System.Windows.Forms.Panel key6;
        private System.Windows.Forms.Label k6;
        private System.Windows.Forms.Panel key8;
        private System.Windows.Forms.Label k8;
        private System.Windows.Forms.Panel key9;
        private System.Windows.Forms.Label k9;
        private System.Windows.Forms.Panel keyq;
        private System.Windows.Forms.Label kq;
        private System.Windows.Forms.Panel keyw;
        private System.Windows.Forms.Label kw;
        private System.Windows.Forms.Panel keye;
        private System.Windows.Forms.Label ke;
        private System.Windows.Forms.Panel keyr;
        private System.Windows.Forms.Label kr;
        private System.Windows.Forms.Panel keyt;
        private System.Windows.Forms.Label kt;
        private System.Windows.Forms.Panel keyy;
        private System.Windows.Forms.Label ky;
        private System.Windows.Forms.Panel keyu;
        private System.Windows.Forms.Label ku;
        private System.Windows.Forms.Panel keyi;
        private System.Windows.Forms.Label ki;
        private System.Windows.Forms.Panel keyo;
        private System.Windows.Forms.Label ko;
        private System.Windows.Forms.Panel keyp;
        private System.Windows.Forms.Label kp;
        private System.Windows.Forms.Panel keya;
        private System.Windows.Forms.Label ka;
        private System.Windows.Forms.Panel keys;
        private System.Windows.Forms.Label ks;
        private System.Windows.Forms.Panel keyd;
        private System.Windows.Forms.Label kd;
        private System.Windows.Forms.Panel keyf;
        private System.Windows.Forms.Label kf;
        private System.Windows.Forms.Panel keyg;
        private System.Windows.Forms.Label kg;
        private System.Windows.Forms.Panel keyh;
        private System.Windows.Forms.Label kh;
        private System.Windows.Forms.Panel keyj;
        private System.Windows.Forms.Label kj;
        private System.Windows.Forms.Panel keyk;
        private System.Windows.Forms.Label kk;
        private System.Windows.Forms.Panel keyl;
        private System.Windows.Forms.Label kl;
        private System.Windows.Forms.Panel keyx;
        private System.Windows.Forms.Label kx;
        private System.Windows.Forms.Panel keyc;
        private System.Windows.Forms.Label kc;
        private System.Windows.Forms.Panel keyv;
        private System.Windows.Forms.Label kv;
        private System.Windows.Forms.Panel keynb;
        private System.Windows.Forms.Label kb;
        private System.Windows.Forms.Panel keyn;
        private System.Windows.Forms.Label kn;
        private System.Windows.Forms.Panel keym;
        private System.Windows.Forms.Label km;
        private System.Windows.Forms.Panel keyDot;
        private System.Windows.Forms.Label kdot;
        private System.Windows.Forms.Panel keyDel;
        public System.Windows.Forms.Label kdel;
        private System.Windows.Forms.Panel keyClear;
        public System.Windows.Forms.Label kclear;
        private System.Windows.Forms.Panel key1;
        private System.Windows.Forms.Label k1;
        private System.Windows.Forms.Panel keyz;
        private System.Windows.Forms.Label kz;
        private System.Windows.Forms.Panel key7;
        private System.Windows.Forms.Label k7;
    }
}
