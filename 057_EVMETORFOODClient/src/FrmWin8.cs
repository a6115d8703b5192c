/*
 * Full-screen, borderless menu that shows colored tiles in two grids: mode tiles on the left and
 * function tiles on the right, each tagged with a FunID and FunType. Every tile's Click is wired
 * to one shared handler. That handler stores the clicked tile in RetUCWin8Unit and closes the
 * form, so the caller reads that property once the form has closed.
 */
namespace EVMETOR.FOOD.Client
{
    using EVMETOR.FOOD.Base;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.Renbenor.ExControls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmWin8 : FrmBase
    {
        private IContainer components;
        private PanelEx panelEx1;
        private LabelEx labelEx1;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private TableLayoutPanelEx tableLayoutPanelEx2;
        private TableLayoutPanelEx tableLayoutPanelEx3;
        private UCWin8Unit ucModel1;
        private UCWin8Unit ucModel2;
        private UCWin8Unit ucModel3;
        private UCWin8Unit ucModel4;
        private UCWin8Unit ucModel5;
        private UCWin8Unit ucModel6;
        private UCWin8Unit ucModel7;
        private UCWin8Unit ucWin8Unit11;
        private UCWin8Unit ucWin8Unit12;
        private UCWin8Unit ucWin8Unit13;
        private UCWin8Unit ucWin8Unit14;
        private UCWin8Unit ucWin8Unit15;
        private UCWin8Unit ucWin8Unit16;
        private UCWin8Unit ucWin8Unit17;
        private UCWin8Unit ucWin8Unit19;
        private UCWin8Unit ucWin8Unit20;
        private UCWin8Unit ucWin8Unit22;
        private UCWin8Unit ucWin8Unit23;
        private UCWin8Unit ucWin8UnitRet;

        /// <summary>
        /// Only the click handler assigns this here. If the form closes any other way, it keeps its
        /// prior value, which is null unless something else set it.
        /// </summary>
        public UCWin8Unit RetUCWin8Unit { get; set; }

        public FrmWin8()
        {
            this.InitializeComponent();
        }

        private void FrmWin8_Activated(object sender, EventArgs e)
        {
            base.Refresh();
        }

        /// <summary>
        /// The return tile comes through this same path, so it is reported like any other tile but
        /// with a null FunID.
        /// </summary>
        private void ucWin8Unit_Click(object sender, EventArgs e)
        {
            UCWin8Unit unit = sender as UCWin8Unit;
            if (unit != null)
            {
                this.RetUCWin8Unit = unit;
                // The form's only direct child is tableLayoutPanelEx1, so this recolors that outer
                // panel and not the individual tiles.
                foreach (Control control in base.Controls)
                {
                    control.BackColor = Color.WhiteSmoke;
                }
                base.Close();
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

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanelEx1 = new TableLayoutPanelEx(this.components);
            this.tableLayoutPanelEx2 = new TableLayoutPanelEx(this.components);
            this.ucModel4 = new UCWin8Unit(this.components);
            this.ucModel2 = new UCWin8Unit(this.components);
            this.ucModel7 = new UCWin8Unit(this.components);
            this.ucModel5 = new UCWin8Unit(this.components);
            this.ucModel6 = new UCWin8Unit(this.components);
            this.ucModel3 = new UCWin8Unit(this.components);
            this.ucModel1 = new UCWin8Unit(this.components);
            this.tableLayoutPanelEx3 = new TableLayoutPanelEx(this.components);
            this.ucWin8Unit12 = new UCWin8Unit(this.components);
            this.ucWin8Unit11 = new UCWin8Unit(this.components);
            this.ucWin8UnitRet = new UCWin8Unit(this.components);
            this.ucWin8Unit13 = new UCWin8Unit(this.components);
            this.ucWin8Unit14 = new UCWin8Unit(this.components);
            this.ucWin8Unit15 = new UCWin8Unit(this.components);
            this.ucWin8Unit16 = new UCWin8Unit(this.components);
            this.ucWin8Unit17 = new UCWin8Unit(this.components);
            this.ucWin8Unit19 = new UCWin8Unit(this.components);
            this.ucWin8Unit20 = new UCWin8Unit(this.components);
            this.ucWin8Unit22 = new UCWin8Unit(this.components);
            this.ucWin8Unit23 = new UCWin8Unit(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.tableLayoutPanelEx1.SuspendLayout();
            this.tableLayoutPanelEx2.SuspendLayout();
            this.tableLayoutPanelEx3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanelEx1.BackColor = Color.FromArgb(0x18, 0x9a, 0xff);
            this.tableLayoutPanelEx1.ColumnCount = 5;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
            this.tableLayoutPanelEx1.Controls.Add(this.tableLayoutPanelEx2, 1, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.tableLayoutPanelEx3, 3, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.panelEx1, 0, 0);
            this.tableLayoutPanelEx1.Dock = DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new Point(0, 0);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 4;
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 55f));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanelEx1.Size = new Size(800, 600);
            this.tableLayoutPanelEx1.TabIndex = 0;
            this.tableLayoutPanelEx2.ColumnCount = 4;
            this.tableLayoutPanelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel4, 1, 1);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel2, 2, 0);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel7, 2, 3);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel5, 3, 1);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel6, 0, 3);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel3, 0, 1);
            this.tableLayoutPanelEx2.Controls.Add(this.ucModel1, 0, 0);
            this.tableLayoutPanelEx2.Dock = DockStyle.Fill;
            this.tableLayoutPanelEx2.Location = new Point(40, 210);
            this.tableLayoutPanelEx2.Margin = new Padding(0);
            this.tableLayoutPanelEx2.Name = "tableLayoutPanelEx2";
            this.tableLayoutPanelEx2.RowCount = 4;
            this.tableLayoutPanelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanelEx2.Size = new Size(360, 330);
            this.tableLayoutPanelEx2.TabIndex = 0;
            this.ucModel4.BackColor = Color.FromArgb(0xff, 0x80, 0x80);
            this.tableLayoutPanelEx2.SetColumnSpan(this.ucModel4, 2);
            this.ucModel4.Dock = DockStyle.Fill;
            this.ucModel4.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel4.ForeColor = Color.White;
            this.ucModel4.FuncText = "分店销售";
            this.ucModel4.FunID = "4000";
            this.ucModel4.FunType = FunType.Mode;
            this.ucModel4.Location = new Point(0x5d, 0x55);
            this.ucModel4.Name = "ucModel4";
            this.tableLayoutPanelEx2.SetRowSpan(this.ucModel4, 2);
            this.ucModel4.Size = new Size(0xae, 0x9e);
            this.ucModel4.TabIndex = 4;
            this.ucModel4.TextAlignment = ContentAlignment.TopLeft;
            this.ucModel4.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel2.BackColor = Color.FromArgb(0xc0, 0xc0, 0xff);
            this.tableLayoutPanelEx2.SetColumnSpan(this.ucModel2, 2);
            this.ucModel2.Dock = DockStyle.Fill;
            this.ucModel2.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel2.ForeColor = Color.White;
            this.ucModel2.FuncText = "会员管理";
            this.ucModel2.FunID = "6000";
            this.ucModel2.FunType = FunType.Mode;
            this.ucModel2.Location = new Point(0xb7, 3);
            this.ucModel2.Name = "ucModel2";
            this.ucModel2.Size = new Size(0xae, 0x4c);
            this.ucModel2.TabIndex = 1;
            this.ucModel2.TextAlignment = ContentAlignment.TopLeft;
            this.ucModel2.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel7.BackColor = Color.FromArgb(0xff, 0xff, 0x80);
            this.tableLayoutPanelEx2.SetColumnSpan(this.ucModel7, 2);
            this.ucModel7.Dock = DockStyle.Fill;
            this.ucModel7.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel7.ForeColor = Color.Black;
            this.ucModel7.FuncText = "在线功能";
            this.ucModel7.FunID = "Z000";
            this.ucModel7.FunType = FunType.Mode;
            this.ucModel7.Location = new Point(0xb7, 0xf9);
            this.ucModel7.Name = "ucModel7";
            this.ucModel7.Size = new Size(0xae, 0x4e);
            this.ucModel7.TabIndex = 5;
            this.ucModel7.TextAlignment = ContentAlignment.TopLeft;
            this.ucModel7.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel5.BackColor = Color.FromArgb(0xc0, 0, 0xc0);
            this.ucModel5.Dock = DockStyle.Fill;
            this.ucModel5.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel5.ForeColor = Color.White;
            this.ucModel5.FuncText = "连锁配送";
            this.ucModel5.FunID = "8000";
            this.ucModel5.FunType = FunType.Mode;
            this.ucModel5.Location = new Point(0x111, 0x55);
            this.ucModel5.Name = "ucModel5";
            this.tableLayoutPanelEx2.SetRowSpan(this.ucModel5, 2);
            this.ucModel5.Size = new Size(0x54, 0x9e);
            this.ucModel5.TabIndex = 2;
            this.ucModel5.TextAlignment = ContentAlignment.TopCenter;
            this.ucModel5.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel6.BackColor = Color.FromArgb(0xff, 0xff, 0xc0);
            this.tableLayoutPanelEx2.SetColumnSpan(this.ucModel6, 2);
            this.ucModel6.Dock = DockStyle.Fill;
            this.ucModel6.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel6.ForeColor = Color.Black;
            this.ucModel6.FuncText = "分店管理";
            this.ucModel6.FunID = "B000";
            this.ucModel6.FunType = FunType.Mode;
            this.ucModel6.Location = new Point(3, 0xf9);
            this.ucModel6.Name = "ucModel6";
            this.ucModel6.Size = new Size(0xae, 0x4e);
            this.ucModel6.TabIndex = 3;
            this.ucModel6.TextAlignment = ContentAlignment.TopLeft;
            this.ucModel6.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel3.BackColor = Color.FromArgb(0xff, 0x80, 0);
            this.ucModel3.Dock = DockStyle.Fill;
            this.ucModel3.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel3.ForeColor = Color.White;
            this.ucModel3.FuncText = "库存管理";
            this.ucModel3.FunID = "7000";
            this.ucModel3.FunType = FunType.Mode;
            this.ucModel3.Location = new Point(3, 0x55);
            this.ucModel3.Name = "ucModel3";
            this.ucModel3.RightToLeft = RightToLeft.No;
            this.tableLayoutPanelEx2.SetRowSpan(this.ucModel3, 2);
            this.ucModel3.Size = new Size(0x54, 0x9e);
            this.ucModel3.TabIndex = 0;
            this.ucModel3.TextAlignment = ContentAlignment.TopCenter;
            this.ucModel3.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucModel1.BackColor = Color.FromArgb(0, 0xc0, 0xc0);
            this.tableLayoutPanelEx2.SetColumnSpan(this.ucModel1, 2);
            this.ucModel1.Dock = DockStyle.Fill;
            this.ucModel1.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucModel1.ForeColor = Color.White;
            this.ucModel1.FuncText = "批发管理";
            this.ucModel1.FunID = "5000";
            this.ucModel1.FunType = FunType.Mode;
            this.ucModel1.Location = new Point(3, 3);
            this.ucModel1.Name = "ucModel1";
            this.ucModel1.Size = new Size(0xae, 0x4c);
            this.ucModel1.TabIndex = 1;
            this.ucModel1.TextAlignment = ContentAlignment.TopLeft;
            this.ucModel1.Click += new EventHandler(this.ucWin8Unit_Click);
            this.tableLayoutPanelEx3.ColumnCount = 3;
            this.tableLayoutPanelEx3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
            this.tableLayoutPanelEx3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
            this.tableLayoutPanelEx3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
            this.tableLayoutPanelEx3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit12, 0, 3);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit11, 0, 3);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8UnitRet, 0, 3);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit13, 0, 0);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit14, 0, 1);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit15, 0, 2);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit16, 1, 0);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit17, 2, 0);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit19, 1, 1);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit20, 2, 1);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit22, 1, 2);
            this.tableLayoutPanelEx3.Controls.Add(this.ucWin8Unit23, 2, 2);
            this.tableLayoutPanelEx3.Dock = DockStyle.Fill;
            this.tableLayoutPanelEx3.Location = new Point(440, 210);
            this.tableLayoutPanelEx3.Margin = new Padding(0);
            this.tableLayoutPanelEx3.Name = "tableLayoutPanelEx3";
            this.tableLayoutPanelEx3.RowCount = 4;
            this.tableLayoutPanelEx3.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx3.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx3.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx3.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanelEx3.Size = new Size(320, 330);
            this.tableLayoutPanelEx3.TabIndex = 1;
            this.ucWin8Unit12.BackColor = Color.Gold;
            this.ucWin8Unit12.Dock = DockStyle.Fill;
            this.ucWin8Unit12.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit12.ForeColor = Color.Black;
            this.ucWin8Unit12.FuncText = "储值卡充值";
            this.ucWin8Unit12.FunID = "6403";
            this.ucWin8Unit12.FunType = FunType.Func;
            this.ucWin8Unit12.Location = new Point(3, 0xf9);
            this.ucWin8Unit12.Name = "ucWin8Unit12";
            this.ucWin8Unit12.Size = new Size(100, 0x4e);
            this.ucWin8Unit12.TabIndex = 5;
            this.ucWin8Unit12.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit12.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit11.BackColor = Color.FromArgb(0, 0xc0, 0xc0);
            this.ucWin8Unit11.Dock = DockStyle.Fill;
            this.ucWin8Unit11.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit11.ForeColor = Color.White;
            this.ucWin8Unit11.FuncText = "会员消费";
            this.ucWin8Unit11.FunID = "6502";
            this.ucWin8Unit11.FunType = FunType.Func;
            this.ucWin8Unit11.Location = new Point(0x6d, 0xf9);
            this.ucWin8Unit11.Name = "ucWin8Unit11";
            this.ucWin8Unit11.Size = new Size(100, 0x4e);
            this.ucWin8Unit11.TabIndex = 4;
            this.ucWin8Unit11.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit11.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8UnitRet.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.ucWin8UnitRet.Dock = DockStyle.Fill;
            this.ucWin8UnitRet.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8UnitRet.ForeColor = Color.Black;
            this.ucWin8UnitRet.FuncText = "返回";
            this.ucWin8UnitRet.FunID = null;
            this.ucWin8UnitRet.FunType = FunType.Func;
            this.ucWin8UnitRet.Location = new Point(0xd7, 0xf9);
            this.ucWin8UnitRet.Name = "ucWin8UnitRet";
            this.ucWin8UnitRet.Size = new Size(0x66, 0x4e);
            this.ucWin8UnitRet.TabIndex = 2;
            this.ucWin8UnitRet.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8UnitRet.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit13.BackColor = Color.FromArgb(0, 0xc0, 0);
            this.ucWin8Unit13.Dock = DockStyle.Fill;
            this.ucWin8Unit13.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit13.ForeColor = Color.White;
            this.ucWin8Unit13.FuncText = "POS销售";
            this.ucWin8Unit13.FunID = "4101";
            this.ucWin8Unit13.FunType = FunType.Func;
            this.ucWin8Unit13.Location = new Point(3, 3);
            this.ucWin8Unit13.Name = "ucWin8Unit13";
            this.ucWin8Unit13.Size = new Size(100, 0x4c);
            this.ucWin8Unit13.TabIndex = 6;
            this.ucWin8Unit13.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit13.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit14.BackColor = Color.Purple;
            this.ucWin8Unit14.Dock = DockStyle.Fill;
            this.ucWin8Unit14.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit14.ForeColor = Color.White;
            this.ucWin8Unit14.FuncText = "收银流水";
            this.ucWin8Unit14.FunID = "4107";
            this.ucWin8Unit14.FunType = FunType.Func;
            this.ucWin8Unit14.Location = new Point(3, 0x55);
            this.ucWin8Unit14.Name = "ucWin8Unit14";
            this.ucWin8Unit14.Size = new Size(100, 0x4c);
            this.ucWin8Unit14.TabIndex = 7;
            this.ucWin8Unit14.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit14.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit15.BackColor = Color.FromArgb(0x80, 0x40, 0x40);
            this.ucWin8Unit15.Dock = DockStyle.Fill;
            this.ucWin8Unit15.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit15.ForeColor = Color.White;
            this.ucWin8Unit15.FuncText = "库存查询";
            this.ucWin8Unit15.FunID = "7109";
            this.ucWin8Unit15.FunType = FunType.Func;
            this.ucWin8Unit15.Location = new Point(3, 0xa7);
            this.ucWin8Unit15.Name = "ucWin8Unit15";
            this.ucWin8Unit15.Size = new Size(100, 0x4c);
            this.ucWin8Unit15.TabIndex = 8;
            this.ucWin8Unit15.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit15.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit16.BackColor = Color.FromArgb(0xff, 0x80, 200);
            this.ucWin8Unit16.Dock = DockStyle.Fill;
            this.ucWin8Unit16.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit16.ForeColor = Color.White;
            this.ucWin8Unit16.FuncText = "收银设置";
            this.ucWin8Unit16.FunID = "4102";
            this.ucWin8Unit16.FunType = FunType.Func;
            this.ucWin8Unit16.Location = new Point(0x6d, 3);
            this.ucWin8Unit16.Name = "ucWin8Unit16";
            this.ucWin8Unit16.Size = new Size(100, 0x4c);
            this.ucWin8Unit16.TabIndex = 9;
            this.ucWin8Unit16.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit16.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit17.BackColor = Color.FromArgb(0xc0, 0xff, 0xff);
            this.ucWin8Unit17.Dock = DockStyle.Fill;
            this.ucWin8Unit17.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit17.ForeColor = Color.Black;
            this.ucWin8Unit17.FuncText = "商品查询";
            this.ucWin8Unit17.FunID = "1214";
            this.ucWin8Unit17.FunType = FunType.Func;
            this.ucWin8Unit17.Location = new Point(0xd7, 3);
            this.ucWin8Unit17.Name = "ucWin8Unit17";
            this.ucWin8Unit17.Size = new Size(0x66, 0x4c);
            this.ucWin8Unit17.TabIndex = 10;
            this.ucWin8Unit17.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit17.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit19.BackColor = Color.FromArgb(0xff, 0xc0, 0xff);
            this.ucWin8Unit19.Dock = DockStyle.Fill;
            this.ucWin8Unit19.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit19.ForeColor = Color.White;
            this.ucWin8Unit19.FuncText = "批发销售单";
            this.ucWin8Unit19.FunID = "5102";
            this.ucWin8Unit19.FunType = FunType.Func;
            this.ucWin8Unit19.Location = new Point(0x6d, 0x55);
            this.ucWin8Unit19.Name = "ucWin8Unit19";
            this.ucWin8Unit19.Size = new Size(100, 0x4c);
            this.ucWin8Unit19.TabIndex = 12;
            this.ucWin8Unit19.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit19.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit20.BackColor = Color.SlateBlue;
            this.ucWin8Unit20.Dock = DockStyle.Fill;
            this.ucWin8Unit20.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit20.ForeColor = Color.White;
            this.ucWin8Unit20.FuncText = "批发查询";
            this.ucWin8Unit20.FunID = "5105";
            this.ucWin8Unit20.FunType = FunType.Func;
            this.ucWin8Unit20.Location = new Point(0xd7, 0x55);
            this.ucWin8Unit20.Name = "ucWin8Unit20";
            this.ucWin8Unit20.Size = new Size(0x66, 0x4c);
            this.ucWin8Unit20.TabIndex = 13;
            this.ucWin8Unit20.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit20.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit22.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.ucWin8Unit22.Dock = DockStyle.Fill;
            this.ucWin8Unit22.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit22.ForeColor = Color.Black;
            this.ucWin8Unit22.FuncText = "调货申请单";
            this.ucWin8Unit22.FunID = "9104";
            this.ucWin8Unit22.FunType = FunType.Func;
            this.ucWin8Unit22.Location = new Point(0x6d, 0xa7);
            this.ucWin8Unit22.Name = "ucWin8Unit22";
            this.ucWin8Unit22.Size = new Size(100, 0x4c);
            this.ucWin8Unit22.TabIndex = 15;
            this.ucWin8Unit22.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit22.Click += new EventHandler(this.ucWin8Unit_Click);
            this.ucWin8Unit23.BackColor = Color.Olive;
            this.ucWin8Unit23.Dock = DockStyle.Fill;
            this.ucWin8Unit23.Font = new Font("宋体", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ucWin8Unit23.ForeColor = Color.White;
            this.ucWin8Unit23.FuncText = "直调入库单";
            this.ucWin8Unit23.FunID = "9106";
            this.ucWin8Unit23.FunType = FunType.Func;
            this.ucWin8Unit23.Location = new Point(0xd7, 0xa7);
            this.ucWin8Unit23.Name = "ucWin8Unit23";
            this.ucWin8Unit23.Size = new Size(0x66, 0x4c);
            this.ucWin8Unit23.TabIndex = 0x10;
            this.ucWin8Unit23.TextAlignment = ContentAlignment.TopLeft;
            this.ucWin8Unit23.Click += new EventHandler(this.ucWin8Unit_Click);
            this.panelEx1.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelEx1.BorderType = DockStyle.None;
            this.tableLayoutPanelEx1.SetColumnSpan(this.panelEx1, 5);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Font = new Font("宋体", 50f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Margin = new Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(800, 150);
            this.panelEx1.TabIndex = 2;
            this.labelEx1.BackColor = Color.FromArgb(0x18, 0, 0x52);
            this.labelEx1.Dock = DockStyle.Fill;
            this.labelEx1.Font = new Font("宋体", 30f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelEx1.ForeColor = Color.White;
            this.labelEx1.Location = new Point(0, 0);
            this.labelEx1.Margin = new Padding(0);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(800, 150);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "云帆专卖店分店管理系统 9";
            this.labelEx1.TextAlign = ContentAlignment.MiddleLeft;
            this.labelEx1.UserProperty = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(800, 600);
            base.Controls.Add(this.tableLayoutPanelEx1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmWin8";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmWin8";
            base.WindowState = FormWindowState.Maximized;
            base.Activated += new EventHandler(this.FrmWin8_Activated);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            this.tableLayoutPanelEx2.ResumeLayout(false);
            this.tableLayoutPanelEx3.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
