/*
 * A Windows Forms settings page for the customer display: the user picks a display type from a
 * four-item tab header, then a factory, a model and a port from three drop-down combos, all backed
 * by one CustDisplayProxy. On load, InitFace reads the saved type, factory, model and port from
 * the proxy, fills the combos and only then hooks the combo change events. Clicking a tab changes
 * m_language, which refilters the factory list and enables or disables the combos. A factory
 * change refills the model list, and a model change shows that model's tip label. Save checks the
 * input, writes it back through the proxy and persists it; Test sends a sample line to the
 * display.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Microsoft.Common;
    using Microsoft.WinControls.Default;
    using Microsoft.WinControls.Default.TabHeader;

    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CustDisplay;
    using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
    using Evmetor.Client.WinApps.POS.SysBase.Com;

    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// The FrmSet_CustDisplay.
    /// </summary>
    public partial class FrmSet_CustDisplay : FrmSetBase
    {
        /// <summary>
        /// Display type shared by every handler: -1 for no display, 0, 1 and 2 for the other three
        /// header items; it filters CustNames and drives SetEnable and VerifyData.
        /// </summary>
        private short m_language = -1;
        /// <summary>
        /// Holds the saved settings (DisType, DisFactory, DisName, DisPort) and the factory/model
        /// catalogue; SetData writes back into this same instance before calling its Save.
        /// </summary>
        private CustDisplayProxy _custDisplayProxy = new CustDisplayProxy();
        #region 初始化
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmSet_CustDisplay" /> class.
        /// </summary>
        public FrmSet_CustDisplay()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the PostNames.
        /// </summary>
        public List<string> PostNames
        {
            get
            {
                // Builds a new list on every get, so each binding in InitFace gets its own copy;
                // "NONE" is an ordinary entry, not an empty value.
                return new List<string>() { "NONE", "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "LPT1", "LPT2", "LPT3", "LPT4", "USB", "TCP" };
            }
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// frm_Load
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The <see cref="EventArgs"/></param>
        private void frm_Load(object sender, EventArgs e)
        {
            // InitFace must run first because it loads m_language from the proxy, which SetEnable
            // then reads.
            this.InitFace();
            this.SetEnable();
        }

        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
            if (!(sender is TabHeaderBar tabHeaderBar))
            {
                return;
            }

            // Maps the clicked header's name to the type code; a name outside these four cases
            // leaves m_language unchanged but still reloads the factories.
            switch (((Control)tabHeaderBar).Name)
            {
                case "headerNone":
                    this.m_language = -1;
                    break;
                case "headerNum":
                    this.m_language = 0;
                    break;
                case "headerCN":
                    this.m_language = 1;
                    break;
                case "headerENG":
                    this.m_language = 2;
                    break;
            }
            // Only the factory list is rebuilt here; the model list is rebuilt only through the
            // factory combo's change handler.
            this.tabsHeader_itemClick();
            this.SetEnable();
        }

        private void combobox_selectedvaluechanged_factory(object sender, EventArgs e)
        {
            // The type check only guards the event path; the work reads the fixed combo fields,
            // not the sender.
            if (!(sender is ComboBoxEx))
            {
                return;
            }
            this.combobox_selectedvaluechanged_factory();
        }

        private void combobox_selectedvaluechanged_mode(object sender, EventArgs e)
        {
            if (!(sender is ComboBoxEx))
            {
                return;
            }
            this.combobox_selectedvaluechanged_mode();
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            // Both buttons share this handler and are told apart by Name; a sender that is not a
            // Button gives null and falls to default, doing nothing.
            switch ((sender as Button)?.Name)
            {
                case "btnSave":
                    this.Save();
                    break;
                case "btnTest":
                    this.Test();
                    break;
                default:
                    break;
            }
        }
        private void cmbselectchange(object sender, EventArgs e)
        {
            if (!(sender is TabHeaderBar tabHeaderBar))
            {
                return;
            }
            switch (tabHeaderBar.TabHeaderControl.Name)
            {
                case "thcPricingScaleBaudRate":
                    break;
                case "thcIctype":
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 数据处理
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            // m_language has to be set before the CustNames calls below, because it selects which
            // catalogue entries are listed.
            this.m_language = _custDisplayProxy.DisType;
            this.cmbCustDisplayFactory.comboBox.Items.Clear();
            this.cmbCustDisplayMode.comboBox.Items.Clear();
            this.cmbCustDisplayPort.comboBox.Items.Clear();
            // DropDownList stops free typing, so a combo's Text can only be one of its bound
            // items.
            this.cmbCustDisplayFactory.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCustDisplayMode.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCustDisplayPort.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbCustDisplayPort.comboBox.DataSource = this.PostNames;
            this.cmbCustDisplayFactory.comboBox.DataSource = _custDisplayProxy.CustNames(this.m_language).Select(f => f.Factory).Distinct().ToList();
            // The model list is filtered by the saved factory, not the combo's current text,
            // because the factory Text is assigned only after this line.
            this.cmbCustDisplayMode.comboBox.DataSource = _custDisplayProxy.CustNames(this.m_language).FindAll(v => v.Factory == _custDisplayProxy.DisFactory).Select(f => f.Name).Distinct().ToList();
            this.thcCustDisplayLanguage.SetCurrentItem(this.LanguageTypeToString(_custDisplayProxy.DisType), false);
            // Text is set after DataSource so the saved values can select their matching items.
            this.cmbCustDisplayFactory.comboBox.Text = _custDisplayProxy.DisFactory;
            this.cmbCustDisplayMode.comboBox.Text = _custDisplayProxy.DisName;
            this.cmbCustDisplayPort.comboBox.Text = _custDisplayProxy.DisPort;
            // Called directly because the change handlers are not yet attached, so the saved
            // model's tip would otherwise stay hidden.
            this.combobox_selectedvaluechanged_mode();
            // Hooked last so that binding and assigning Text above do not fire the handlers and
            // clear the model list mid-setup.
            this.cmbCustDisplayFactory.comboBox.SelectedValueChanged += this.combobox_selectedvaluechanged_factory;
            this.cmbCustDisplayMode.comboBox.SelectedValueChanged += this.combobox_selectedvaluechanged_mode;
        }
        private void SetEnable()
        {
            // With no display chosen, all three combos are locked, and VerifyData skips its checks
            // for the same -1 value.
            if (this.m_language == -1)
            {
                cmbCustDisplayFactory.Enabled = false;
                cmbCustDisplayMode.Enabled = false;
                cmbCustDisplayPort.Enabled = false;
            }
            else
            {
                cmbCustDisplayFactory.Enabled = true;
                cmbCustDisplayMode.Enabled = true;
                cmbCustDisplayPort.Enabled = true;
            }
        }

        private void tabsHeader_itemClick()
        {
            // DataSource is cleared first because WinForms throws if Items is modified while a
            // DataSource is bound.
            this.cmbCustDisplayFactory.comboBox.DataSource = null;
            this.cmbCustDisplayFactory.comboBox.Items.Clear();
            // Distinct collapses catalogue rows that share a factory, e.g. rows (A,X), (A,Y) and
            // (B,Z) give the list [A, B].
            this.cmbCustDisplayFactory.comboBox.DataSource = _custDisplayProxy.CustNames(this.m_language).Select(f => f.Factory).Distinct().ToList();
        }

        private void combobox_selectedvaluechanged_factory()
        {
            // Unbinding first is needed for the same Items.Clear rule, and it leaves the model
            // list empty when no factory is chosen.
            this.cmbCustDisplayMode.comboBox.DataSource = null;
            this.cmbCustDisplayMode.comboBox.Items.Clear();
            if (!string.IsNullOrEmpty(this.cmbCustDisplayFactory.comboBox.Text))
            {
                // For factory A with rows (A,X), (A,X) and (A,Y), this gives the list [X, Y].
                this.cmbCustDisplayMode.comboBox.DataSource = _custDisplayProxy.CustNames(this.m_language).FindAll(v => v.Factory == this.cmbCustDisplayFactory.comboBox.Text).Select(f => f.Name).Distinct().ToList();
            }
        }

        private void combobox_selectedvaluechanged_mode()
        {
            // Hidden first so a tip from the previous model never stays on screen when the new one
            // has no match.
            this.lblCustDisplayMode_tip.Visible = false;
            if (!string.IsNullOrEmpty(this.cmbCustDisplayMode.comboBox.Text))
            {
                // The lookup uses both the factory and the model text, and only the first match's
                // Model is shown.
                var model = _custDisplayProxy.CustMode(this.cmbCustDisplayFactory.comboBox.Text, cmbCustDisplayMode.comboBox.Text).FirstOrDefault();
                if (model != null)
                {
                    this.lblCustDisplayMode_tip.Text = model.Model;
                    this.lblCustDisplayMode_tip.Visible = true;
                }
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            // Nothing is written unless validation passes, and the success prompt appears only
            // when SetData reports no exception.
            if (!this.VerifyData())
            {
                return;
            }
            if (this.SetData())
            {
                SysUIAssistor.ShowPromptWithOffset("保存成功！");
            }
        }

        private void Test()
        {
            // Uses the form's Validate rather than VerifyData, and the call below passes no combo
            // values, only fixed sample item text and prices.
            if (this.Validate())
            {
                SQLResult<string> result = CustDisplayProxy.ShowToCustDisppay(0, "菜品名称", "8.00", "9.00", "72.00");
                // An error prompt appears only when Tag's text is exactly "Err"; any other result
                // shows nothing.
                if ((result.Tag != null) && (result.Tag.ToString() == "Err"))
                {
                    SysUIAssistor.ShowPrompt("测试提示", result.Data);
                }
            }
        }


        /// <summary>
        /// 赋值
        /// </summary>
        /// <returns>是否保存成功</returns>
        public bool SetData()
        {

            try
            {
                // Trimmed values are stored; when m_language is -1 the combo texts are still
                // written, unchecked.
                _custDisplayProxy.DisFactory = this.cmbCustDisplayFactory.comboBox.Text.Trim();
                _custDisplayProxy.DisName = this.cmbCustDisplayMode.comboBox.Text.Trim();
                _custDisplayProxy.DisPort = cmbCustDisplayPort.comboBox.Text.Trim();
                _custDisplayProxy.DisType = m_language;
                // Any exception from the setters or from Save is shown as a failure and turned
                // into false.
                _custDisplayProxy.Save();

            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("保存失败", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断数据是否满足要求
        /// </summary>
        /// <returns>是否满足要求</returns>
        private bool VerifyData()
        {
            try
            {
                // Checks apply only when a display type is chosen (0, 1 or 2); with -1 any combo
                // state passes.
                if (this.m_language >= 0)
                {
                    if (string.IsNullOrEmpty(this.cmbCustDisplayFactory.comboBox.Text.Trim()))
                    {
                        // A missing factory gets a plain message box, while a missing model takes
                        // the throw-and-catch path and shows the "save failed" prompt instead.
                        SysUIAssistor.ShowMessage("请选择客显厂家！", true);
                        return false;
                    }
                    if (string.IsNullOrEmpty(this.cmbCustDisplayMode.comboBox.Text.Trim()))
                    {
                        throw new Exception("请选择客显型号！");
                    }
                }

            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("保存失败", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// LanguageType转字符串
        /// </summary>
        /// <param name="_value">要比较的值</param>
        /// <returns>返回转换的字符串</returns>
        private string LanguageTypeToString(short _value)
        {
            string returnValue;
            returnValue = "无客显设备";

            // The returned strings match the Text of the four header items, so SetCurrentItem can
            // find the tab; e.g. 1 gives "中文客显", and -1 or any unknown value gives "无客显设备".
            switch (_value)
            {
                case 0:
                    returnValue = "数字客显";
                    break;
                case 1:
                    returnValue = "中文客显";
                    break;
                case 2:
                    returnValue = "英文客显";
                    break;
                default:
                    break;
            }
            return returnValue;
        }

        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Builds a two-column (20%/80%) by six-row layout and wires ItemClick, both button clicks
        /// and Load; the combo change events are left to InitFace.
        /// </summary>
        private void InitializeComponent()
        {
            TabHeaderData tabHeaderData11 = new TabHeaderData();
            TabHeaderData tabHeaderData12 = new TabHeaderData();
            TabHeaderData tabHeaderData13 = new TabHeaderData();
            TabHeaderData tabHeaderData14 = new TabHeaderData();
            TabHeaderMarkData tabHeaderMarkData2 = new TabHeaderMarkData();
            this.tabsBody = new PanelEx();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblCustDisplayLanguage = new Label();
            this.thcCustDisplayLanguage = new TabHeaderControl();
            this.lblCustDisplayMachine = new Label();
            this.cmbCustDisplayPort = new ComboBoxUC();
            this.cmbCustDisplayFactory = new ComboBoxUC();
            this.lblCustDisplayPoet = new Label();
            this.panel1 = new Panel();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.cmbCustDisplayMode = new ComboBoxUC();
            this.lblCustDisplayMode_tip = new Label();
            this.panel2 = new Panel();
            this.lblCustDisplayMode = new Label();
            this.tabsBody.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabsBody
            // 
            this.tabsBody.Anchor = AnchorStyles.Top;
            this.tabsBody.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabsBody.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.tabsBody.ArrowHeight = 0;
            this.tabsBody.ArrowOffset = 50;
            this.tabsBody.ArrowWidth = 0;
            this.tabsBody.BackColor = Color.White;
            this.tabsBody.BorderColor = Color.FromArgb(232, 232, 232);
            this.tabsBody.BottomBorderIndent = 0;
            this.tabsBody.Controls.Add(this.tableLayoutPanel1);
            this.tabsBody.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.LeftTopRightBottom;
            this.tabsBody.HeaderBackColor = Color.Empty;
            this.tabsBody.HeaderBottomLineColor = Color.Empty;
            this.tabsBody.HeaderBottomLineOffsetWidth = 0;
            this.tabsBody.HeaderBottomLineOffsetX = 0;
            this.tabsBody.HeaderBottomLineOffsetY = 0;
            this.tabsBody.HeaderBottomLineVisible = false;
            this.tabsBody.HeaderHeight = 0;
            this.tabsBody.HeaderWidth = 0;
            this.tabsBody.IsHideBottomBorder = false;
            this.tabsBody.IsHideLeftBorder = false;
            this.tabsBody.IsHideRightBorder = false;
            this.tabsBody.IsHideTopBorder = false;
            this.tabsBody.IsIgnoreBorder = false;
            this.tabsBody.LeftBorderIndent = 0;
            this.tabsBody.Location = new Point(70, 62);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Padding = new Padding(1);
            this.tabsBody.Radius = 10;
            this.tabsBody.RightBorderIndent = 0;
            this.tabsBody.ShadowColor = Color.Empty;
            this.tabsBody.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.tabsBody.ShadowWidth = 0;
            this.tabsBody.Size = new Size(624, 465);
            this.tabsBody.TabIndex = 19;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
            this.tableLayoutPanel1.Controls.Add(this.lblCustDisplayLanguage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.thcCustDisplayLanguage, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCustDisplayMachine, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbCustDisplayPort, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbCustDisplayFactory, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCustDisplayPoet, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cmbCustDisplayMode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCustDisplayMode_tip, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new Size(622, 463);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCustDisplayLanguage
            // 
            this.lblCustDisplayLanguage.Anchor = AnchorStyles.None;
            this.lblCustDisplayLanguage.AutoSize = true;
            this.lblCustDisplayLanguage.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCustDisplayLanguage.Location = new Point(25, 35);
            this.lblCustDisplayLanguage.Name = "lblCustDisplayLanguage";
            this.lblCustDisplayLanguage.Size = new Size(74, 21);
            this.lblCustDisplayLanguage.TabIndex = 1;
            this.lblCustDisplayLanguage.Text = "客显类型";
            // 
            // thcCustDisplayLanguage
            // 
            this.thcCustDisplayLanguage.Anchor = AnchorStyles.None;
            this.thcCustDisplayLanguage.BackColor = Color.FromArgb(232, 233, 238);
            this.thcCustDisplayLanguage.BorderColor = Color.FromArgb(201, 201, 201);
            this.thcCustDisplayLanguage.CurBar = null;
            this.thcCustDisplayLanguage.DefaultIndex = 0;
            this.thcCustDisplayLanguage.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.thcCustDisplayLanguage.ForeColor = Color.FromArgb(40, 40, 40);
            this.thcCustDisplayLanguage.ItemFillMode = ItemFillMode.FillItemWidth;
            tabHeaderData11.Data = null;
            tabHeaderData11.Form = null;
            tabHeaderData11.Icon = null;
            tabHeaderData11.IsCanClose = true;
            tabHeaderData11.LinkCtrl = null;
            tabHeaderData11.LinkNode = null;
            tabHeaderData11.LinkParentNode = null;
            tabHeaderData11.Name = "headerNone";
            tabHeaderData11.Tag = null;
            tabHeaderData11.Text = "无客显设备";
            tabHeaderData12.Data = null;
            tabHeaderData12.Form = null;
            tabHeaderData12.Icon = null;
            tabHeaderData12.IsCanClose = true;
            tabHeaderData12.LinkCtrl = null;
            tabHeaderData12.LinkNode = null;
            tabHeaderData12.LinkParentNode = null;
            tabHeaderData12.Name = "headerNum";
            tabHeaderData12.Tag = null;
            tabHeaderData12.Text = "数字客显";
            tabHeaderData13.Data = null;
            tabHeaderData13.Form = null;
            tabHeaderData13.Icon = null;
            tabHeaderData13.IsCanClose = true;
            tabHeaderData13.LinkCtrl = null;
            tabHeaderData13.LinkNode = null;
            tabHeaderData13.LinkParentNode = null;
            tabHeaderData13.Name = "headerCN";
            tabHeaderData13.Tag = null;
            tabHeaderData13.Text = "中文客显";
            tabHeaderData14.Data = null;
            tabHeaderData14.Form = null;
            tabHeaderData14.Icon = null;
            tabHeaderData14.IsCanClose = true;
            tabHeaderData14.LinkCtrl = null;
            tabHeaderData14.LinkNode = null;
            tabHeaderData14.LinkParentNode = null;
            tabHeaderData14.Name = "headerENG";
            tabHeaderData14.Tag = null;
            tabHeaderData14.Text = "英文客显";
            this.thcCustDisplayLanguage.Items.Add(tabHeaderData11);
            this.thcCustDisplayLanguage.Items.Add(tabHeaderData12);
            this.thcCustDisplayLanguage.Items.Add(tabHeaderData13);
            this.thcCustDisplayLanguage.Items.Add(tabHeaderData14);
            this.thcCustDisplayLanguage.ItemWidth = 100;
            this.thcCustDisplayLanguage.LastIndex = -100;
            this.thcCustDisplayLanguage.Location = new Point(127, 28);
            this.thcCustDisplayLanguage.Margin = new Padding(3, 4, 3, 4);
            tabHeaderMarkData2.BackColor = Color.Green;
            tabHeaderMarkData2.Font = new Font("Arial", 9F);
            tabHeaderMarkData2.ForeColor = Color.White;
            tabHeaderMarkData2.IndentX = 30;
            tabHeaderMarkData2.IndentY = 30;
            tabHeaderMarkData2.LinkCtrl = null;
            tabHeaderMarkData2.TextOffsetX = 12;
            tabHeaderMarkData2.TextOffsetY = 3;
            this.thcCustDisplayLanguage.MarkData = tabHeaderMarkData2;
            this.thcCustDisplayLanguage.Name = "thcCustDisplayLanguage";
            this.thcCustDisplayLanguage.Padding = new Padding(1);
            this.thcCustDisplayLanguage.SelectedBackColor = Color.FromArgb(255, 195, 0);
            this.thcCustDisplayLanguage.SelectedForeColor = Color.FromArgb(40, 40, 40);
            this.thcCustDisplayLanguage.Size = new Size(492, 36);
            this.thcCustDisplayLanguage.TabIndex = 3;
            this.thcCustDisplayLanguage.ItemClick += this.tabsHeader_itemClick;
            // 
            // lblCustDisplayMachine
            // 
            this.lblCustDisplayMachine.Anchor = AnchorStyles.None;
            this.lblCustDisplayMachine.AutoSize = true;
            this.lblCustDisplayMachine.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCustDisplayMachine.Location = new Point(25, 127);
            this.lblCustDisplayMachine.Name = "lblCustDisplayMachine";
            this.lblCustDisplayMachine.Size = new Size(74, 21);
            this.lblCustDisplayMachine.TabIndex = 4;
            this.lblCustDisplayMachine.Text = "客显厂商";
            // 
            // cmbCustDisplayPort
            // 
            this.cmbCustDisplayPort.Anchor = AnchorStyles.None;
            this.cmbCustDisplayPort.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Arrow1;
            this.cmbCustDisplayPort.BackColor = Color.FromArgb(247, 248, 248);
            this.cmbCustDisplayPort.BorderColor = Color.FromArgb(154, 154, 154);
            this.cmbCustDisplayPort.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.cmbCustDisplayPort.Location = new Point(128, 299);
            this.cmbCustDisplayPort.Margin = new Padding(4);
            this.cmbCustDisplayPort.Name = "cmbCustDisplayPort";
            this.cmbCustDisplayPort.OffsetY = 0;
            this.cmbCustDisplayPort.Radius = 12;
            this.cmbCustDisplayPort.Size = new Size(490, 45);
            this.cmbCustDisplayPort.TabIndex = 60;
            // 
            // cmbCustDisplayFactory
            // 
            this.cmbCustDisplayFactory.Anchor = AnchorStyles.None;
            this.cmbCustDisplayFactory.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Arrow1;
            this.cmbCustDisplayFactory.BackColor = Color.FromArgb(247, 248, 248);
            this.cmbCustDisplayFactory.BorderColor = Color.FromArgb(154, 154, 154);
            this.cmbCustDisplayFactory.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.cmbCustDisplayFactory.Location = new Point(128, 115);
            this.cmbCustDisplayFactory.Margin = new Padding(4);
            this.cmbCustDisplayFactory.Name = "cmbCustDisplayFactory";
            this.cmbCustDisplayFactory.OffsetY = 0;
            this.cmbCustDisplayFactory.Radius = 12;
            this.cmbCustDisplayFactory.Size = new Size(490, 45);
            this.cmbCustDisplayFactory.TabIndex = 61;
            // 
            // lblCustDisplayPoet
            // 
            this.lblCustDisplayPoet.Anchor = AnchorStyles.None;
            this.lblCustDisplayPoet.AutoSize = true;
            this.lblCustDisplayPoet.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCustDisplayPoet.Location = new Point(25, 311);
            this.lblCustDisplayPoet.Name = "lblCustDisplayPoet";
            this.lblCustDisplayPoet.Size = new Size(74, 21);
            this.lblCustDisplayPoet.TabIndex = 6;
            this.lblCustDisplayPoet.Text = "客显端口";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnTest);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(127, 371);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(492, 89);
            this.panel1.TabIndex = 63;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.None;
            this.btnSave.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.BackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnSave.DisabledBorderColor = Color.Silver;
            this.btnSave.DisableForeColor = SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new Point(352, 23);
            this.btnSave.Margin = new Padding(5);
            this.btnSave.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new Size(135, 46);
            this.btnSave.TabIndex = 63;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += this.btnBack_click;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = AnchorStyles.None;
            this.btnTest.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnTest.BackColor = Color.FromArgb(255, 195, 0);
            this.btnTest.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnTest.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnTest.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnTest.CornerTip.ForeColor = Color.White;
            this.btnTest.CornerTip.Height = 20;
            this.btnTest.CornerTip.MinValue = 99;
            this.btnTest.CornerTip.OffsetY = 0;
            this.btnTest.CornerTip.OffseX = 0;
            this.btnTest.CornerTip.Value = 0;
            this.btnTest.CornerTip.Width = 25;
            this.btnTest.Cursor = Cursors.Hand;
            this.btnTest.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnTest.DisabledBorderColor = Color.Silver;
            this.btnTest.DisableForeColor = SystemColors.GrayText;
            this.btnTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnTest.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnTest.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnTest.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnTest.IgnoreFocused = false;
            this.btnTest.IgnoreMouseOver = true;
            this.btnTest.IgnoreMouseOverOffset = false;
            this.btnTest.Image = null;
            this.btnTest.ImageGrayLevelWhenDisable = 60;
            this.btnTest.ImageOffsetX = 0;
            this.btnTest.ImageOffsetY = 0;
            this.btnTest.IsAloneLayoutImage = false;
            this.btnTest.IsCallMouseDownWhenEnter = true;
            this.btnTest.IsHideVriticalBorder = false;
            this.btnTest.IsIgnoreBrushBorder = false;
            this.btnTest.IsIgnoreEnter = false;
            this.btnTest.IsProcessImageWhenDisable = true;
            this.btnTest.IsProcessTransparentBackground = true;
            this.btnTest.IsShowTip = false;
            this.btnTest.Location = new Point(207, 23);
            this.btnTest.Margin = new Padding(5);
            this.btnTest.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnTest.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnTest.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnTest.Name = "btnTest";
            this.btnTest.Radius = 8;
            this.btnTest.Size = new Size(135, 46);
            this.btnTest.TabIndex = 64;
            this.btnTest.Text = "测 试";
            this.btnTest.TextOffsetX = 0;
            this.btnTest.TextOffsetY = 0;
            this.btnTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnTest.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnTest.Tip.Count = 0;
            this.btnTest.Tip.Font = new Font("微软雅黑", 9F);
            this.btnTest.Tip.ForeColor = Color.White;
            this.btnTest.Tip.OffsetY = 0;
            this.btnTest.Tip.OffseX = 0;
            this.btnTest.Tip.Radius = 8;
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += this.btnBack_click;
            // 
            // cmbCustDisplayMode
            // 
            this.cmbCustDisplayMode.Anchor = AnchorStyles.Bottom;
            this.cmbCustDisplayMode.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Arrow1;
            this.cmbCustDisplayMode.BackColor = Color.FromArgb(247, 248, 248);
            this.cmbCustDisplayMode.BorderColor = Color.FromArgb(154, 154, 154);
            this.cmbCustDisplayMode.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.cmbCustDisplayMode.Location = new Point(128, 204);
            this.cmbCustDisplayMode.Margin = new Padding(4);
            this.cmbCustDisplayMode.Name = "cmbCustDisplayMode";
            this.cmbCustDisplayMode.OffsetY = 0;
            this.cmbCustDisplayMode.Radius = 12;
            this.cmbCustDisplayMode.Size = new Size(490, 45);
            this.cmbCustDisplayMode.TabIndex = 62;
            // 
            // lblCustDisplayMode_tip
            // 
            this.lblCustDisplayMode_tip.AutoSize = true;
            this.lblCustDisplayMode_tip.Dock = DockStyle.Fill;
            this.lblCustDisplayMode_tip.ForeColor = Color.Red;
            this.lblCustDisplayMode_tip.Location = new Point(127, 253);
            this.lblCustDisplayMode_tip.Name = "lblCustDisplayMode_tip";
            this.lblCustDisplayMode_tip.Size = new Size(492, 23);
            this.lblCustDisplayMode_tip.TabIndex = 64;
            this.lblCustDisplayMode_tip.Text = "lblCustDisplayMode_tip";
            this.lblCustDisplayMode_tip.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblCustDisplayMode);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 187);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(118, 63);
            this.panel2.TabIndex = 65;
            // 
            // lblCustDisplayMode
            // 
            this.lblCustDisplayMode.Anchor = AnchorStyles.None;
            this.lblCustDisplayMode.AutoSize = true;
            this.lblCustDisplayMode.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCustDisplayMode.Location = new Point(22, 29);
            this.lblCustDisplayMode.Name = "lblCustDisplayMode";
            this.lblCustDisplayMode.Size = new Size(74, 21);
            this.lblCustDisplayMode.TabIndex = 5;
            this.lblCustDisplayMode.Text = "客显型号";
            // 
            // FrmSet_CustDisplay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(764, 624);
            this.Controls.Add(this.tabsBody);
            this.Location = new Point(0, 0);
            this.Name = "FrmSet_CustDisplay";
            this.Text = "FrmSet_BarScale";
            this.Load += this.frm_Load;
            this.Controls.SetChildIndex(this.tabsBody, 0);
            this.tabsBody.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Stays null unless components are added, which is why Dispose checks it.
        /// </summary>
        private IContainer components = null;
        private PanelEx tabsBody;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCustDisplayLanguage;
        private TabHeaderControl thcCustDisplayLanguage;
        private System.Windows.Forms.Label lblCustDisplayMachine;
        private ComboBoxUC cmbCustDisplayPort;
        System.Windows.Forms.Label lblCustDisplayMode;
        System.Windows.Forms.Label lblCustDisplayPoet;
        private ComboBoxUC cmbCustDisplayMode;
        private ComboBoxUC cmbCustDisplayFactory;
        private Panel panel1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTest;
        /// <summary>
        /// Red label in row 3, hidden until a model lookup finds a match.
        /// </summary>
        private Label lblCustDisplayMode_tip;
        private Panel panel2;
        #endregion
    }
}
