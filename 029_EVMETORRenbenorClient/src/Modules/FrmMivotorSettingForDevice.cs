/*
 * Holds the device settings for one POS machine: a tree of nodes on the left chooses which setting
 * pages the tab control shows, and each page is filled from stored parameters the first time its
 * node is chosen, with _lstLoaded recording which nodes have already been set up. On load the form
 * looks up this computer's POS number when connected to the server, then sets up the printer and
 * scale pages, and closes with a message if no POS number was found. The second-screen page reads
 * its flags, colour and size through GetParmValue and two '&'-joined file lists through
 * GetLocalSysParam, and SaveDoulb writes them back the same two ways. Buttons on that page add,
 * remove and move up the video files in the first list.
 */
using System;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using ButtonEx = EVMETOR.Renbenor.ExControls.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

using System.Data.SqlClient;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using DataTable = System.Data.DataTable;
using System.Xml.Xsl;
using System.Xml.Linq;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        /// <summary>
        /// Set in the Load handler from system parameter "enable_tld_ismart" under "000"; true only
        /// when the stored value is exactly "1", and the default is "0".
        /// </summary>
        private bool enableTLDiSmart = false;
        /// <summary>
        /// Names of tree nodes whose Init method has run; tvMain_AfterSelect checks it so each page
        /// is loaded from stored values at most once per form instance.
        /// </summary>
        private List<string> _lstLoaded = new List<string>();

        private bool IsCheckedtld = false;

        private bool bIsWindosprint_renbenor = false;

        private string strPrintName_renbenor = string.Empty;
        private string strDrawerPort_renbenor = string.Empty;
        private string strCustPort_renbenor = string.Empty;

        private string _defaultUnit = string.Empty;
        protected DataTable _DtExistsItemSubno = null;

        private bool ib_chag_price;
        private bool _bDibaoQingFeng;
        private bool isdownload;

        private IContainer components;
        private TreeView tvMain;
        private TabControlNav tcnMain;
        private TabPage tpPrinter;
        private CheckBox chkWinPrinerCashBox;
        private ComboBox combPrintName;
        private ButtonEx btnPrintTest;
        private NumericUpDown numFontSize;
        private ComboBox combWinPriner;
        private ComboBox combPrintPort;
        private ButtonEx btnPrinterAdd;
        private Label label19;
        private CheckBox chkWinPriner;
        private ButtonEx btnPrinterEdit;
        private Label label22;
        private Label label21;
        private Label label18;
        private TabPage tpCashBox;
        private ButtonEx btnDefautCMD;
        private ButtonEx btnTest;
        private Label label24;
        private TextBox txtDrawerCommand;
        private ComboBox combDrawerPort;
        private Label label25;
        private Label label26;
        private TabPage tpDisplayer;
        private ButtonEx btnDispTest;
        private ComboBox combCustPort;
        private ComboBox combDisplayer;
        private ButtonEx btnDisplayerEdit;
        private ButtonEx btnDisplayerAdd;
        private Label label27;
        private Label label28;
        private TabPage tpReader;
        private ComboBox combRWBaudRate;
        private Label label43;
        private Label label42;
        private ComboBox combRWPort;
        private Label label41;
        private ComboBox combRWName;
        private TabPage tpBalance;
        private TabControlNav tcnBalance;
        private TabPage tpBalanceSet;
        private ComboBox cbBBarscale;
        private Label label30;
        private GroupBox groupBox4;
        private CheckBox cBxFreshno;
        private CheckBox cBxTh;
        private CheckBox cBxPlu;
        private TextBox tBxFilename;
        private NumericUpDown nUDDegLen;
        private Label label34;
        private NumericUpDown nUDFreshamt;
        private RadioButton rBnSubname;
        private RadioButton rBnFullname;
        private TextBox tBxFreshno;
        private Label label35;
        private NumericUpDown nUDWgtLen;
        private Label label50;
        private CheckBox CBxCodefmt;
        private Label label59;
        private Label label60;
        private Label label61;
        private Label label62;
        private Label label63;
        private GroupBox groupBox3;
        private ComboBox cbBPartNo;
        private Label label64;
        private Label label65;
        private TabPage tpBalanceItem;
        private ButtonEx butSh;
        private DataGridViewEx dgItem;
        private ButtonEx btnAddIItem;
        private ButtonEx btnSavItem;
        private ButtonEx btnDelItem;
        private ButtonEx btnGet;
        private TabPage tpDouble;
        private GroupBoxEx groupBoxEx4;
        private ButtonEx buttonEx5;
        private DataGridViewEx dgv2;
        private ButtonEx buttonEx6;
        private ButtonEx buttonEx7;
        private ButtonEx buttonEx8;
        private GroupBoxEx groupBoxEx3;
        private ButtonEx buttonEx4;
        private ButtonEx buttonEx3;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx1;
        private DataGridViewEx dgv1;
        private GroupBoxEx groupBoxEx2;
        private TextBoxEx tbHeight;
        private LabelEx labelEx5;
        private TextBoxEx tbWidth;
        private LabelEx labelEx4;
        private CheckBoxEx cbWH;
        private GroupBoxEx groupBoxEx1;
        private LabelEx lbColor;
        private TextBoxEx tbBlue;
        private LabelEx labelEx3;
        private TextBoxEx tbGreen;
        private LabelEx labelEx2;
        private TextBoxEx tbRed;
        private LabelEx labelEx1;
        private CheckBoxEx cbDouble;
        private LabelEx labelEx6;
        private LabelEx labelEx7;
        private TabPage tpScale;
        private ComboBox cbbScale;
        private ComboBox cbbScalePort;
        private Label label1;
        private Label label2;
        private ComboBox cbbScalebuf;
        private Label label6;
        private ComboBox cbbScalecheck;
        private Label label7;
        private ComboBox cbbScalestopbit;
        private Label label5;
        private ComboBox cbbScalebond;
        private Label label4;
        private ComboBox cbbScaledatabit;
        private Label label3;
        private ButtonEx btnScaleTest;
        private ButtonEx btnDelWgt;
        private ButtonEx buttonEx9;
        private TabPage tabPage1;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private ButtonEx buttonEx10;
        private ButtonEx buttonEx11;
        private ButtonEx buttonEx12;
        private ButtonEx buttonEx13;
        private ButtonEx buttonEx14;
        private RadioButton radioButton2;
        private GroupBox groupBox2;
        private DataGridViewEx dataGridViewEx1;
        private RadioButton radioButton1;
        private GroupBox groupBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private ComboBox ictype;
        private Label label13;
        private Waiting waiting1;
        private ComboBox cbxFontName;
        private Label label14;
        private CheckBox chkHZ;
        private GroupBoxEx groupBoxEx5;
        private ButtonEx butSelectAll;
        private LabelEx labelEx8;
        private ComboBoxEx comboBoxBarType;
        private LabelEx labelEx9;
        private ButtonEx btnQAddItem;
        private CheckBoxEx cbFullScreen;
        private Label label16;
        private TextBoxEx tbxBaudrate;
        private TextBoxEx textBox1;
        private LabelEx labelEx10;
        private ComboBoxEx cmbDownType;
        private RadioButton radioButton3;
        private CheckBoxEx cbxDisplayItemPic;
        private LabelEx lblDisplayItemPic;
        private ButtonEx btnDrawerFile;
        private TextBox txtDrawerFile;
        private Label label15;
        private TabPage tpKitchenPrinter;
        private ComboBox cbxKitchenPrinter1;
        private Label label17;
        private ComboBox cbxKitchenStyle1;
        private Label label20;
        private ComboBox cbxKitchenStyle4;
        private ComboBox cbxKitchenStyle3;
        private Label label36;
        private Label label32;
        private ComboBox cbxKitchenStyle2;
        private Label label29;
        private ComboBox cbxKitchenPrinter4;
        private ComboBox cbxKitchenPrinter3;
        private Label label33;
        private ComboBox cbxKitchenPrinter2;
        private Label label31;
        private Label label23;
        private DataGridViewTextBoxColumn filepath;
        private DataGridViewTextBoxColumn filename;
        private PanelEx pnl_not3700panel1;
        private PanelEx pnl_not3700panel2;
        private PanelEx pnl_not3700panel3;
        private ButtonEx btn_setting;
        private TabPage tpSbPrinter;
        private Label label44;
        private Label lblPrinterName;
        private TextBox txtRowHeight;
        private TextBox txtPrinterName;
        private Label label38;
        private Label label39;
        private TextBox txtLabelPrintWidth;
        private TextBox txtLabelPrintHeight;
        private ComboBox cboLabelPrinterPort;
        private Label label40;
        private ComboBox cboLabelPrinterModel;
        private Label label37;
        private CheckBoxEx cbxUsePicBox;


        /// <summary>
        /// The comboBox1 handler is attached here, so changing the reader model sets the baud rate
        /// box from then on.
        /// </summary>
        public FrmMivotorSettingForDevice()
        {
            InitializeComponent();
            waiting1.Visible = false;
            this.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
        }

        /// <summary>
        /// The model name is upper-cased before the test, so "sx3500" also matches. SX3500 fixes
        /// the rate at 115200 and locks the box; any other model sets 9600 and unlocks it,
        /// replacing whatever rate was typed each time the selection changes.
        /// </summary>
        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.comboBox1.Text) && this.comboBox1.Text.ToUpper() == "SX3500")
            {
                this.tbxBaudrate.Text = "115200";
                this.tbxBaudrate.Enabled = false;
            }
            else
            {
                this.tbxBaudrate.Text = "9600";
                this.tbxBaudrate.Enabled = true;
            }
        }

        /// <summary>
        /// Printer and scale pages are set up at startup, which is why the printer node needs no
        /// lazy Init. InitScale also runs again the first time the tvScale node is chosen, because
        /// "tvScale" is not added to _lstLoaded here.
        /// </summary>
        protected override void InitControl()
        {         
            this.InitPinter();
            this.InitScale();


            tvMain.ExpandAll();
        }

        string pType = "";
        string pformat = "";
        bool isInit = true;
        string[] strarry = { "2", "3", "5", "6", "D" };
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // btn_setting is hidden for every node except tvPdj, which decides again below whether
            // to show it.
            if (e.Node.Name != "tvPdj")
            {
                btn_setting.Visible = false;
            }
            // Each case clears the tab control, adds only its own pages and selects the first. The
            // Init for a node runs only while its name is absent from _lstLoaded and the name is
            // added afterwards, so a later visit shows the page with the user's unsaved edits
            // instead of reloading stored values.
            switch (e.Node.Name)
            {
                // The overview node shows several device pages together without running their Init
                // methods, except the second-screen page, which is loaded here if not yet loaded.
                // Any other page shown here keeps its designer values until its own node has been
                // chosen once.
                case "tvDevice":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpPrinter);
                    tcnMain.Controls.Add(this.tpCashBox);
                    tcnMain.Controls.Add(this.tpDisplayer);
                    tcnMain.Controls.Add(this.tpReader);
                    tcnMain.Controls.Add(this.tpBalance);
                    tcnMain.Controls.Add(this.tpDouble);
                    tcnMain.Controls.Add(this.tabPage1);
                    this.tcnMain.SelectedIndex = 0;
                    // Uses the key "tvDouble", so choosing the second-screen node afterwards skips
                    // InitDouble, and choosing tvDevice after that node skips it too.
                    if (!_lstLoaded.Contains("tvDouble"))
                    {
                        this.InitDouble();
                        _lstLoaded.Add("tvDouble");
                    }
                    break;
                // No Init call here: InitControl has already run InitPinter for this page.
                case "tvPrinter":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpPrinter);
                    this.tcnMain.SelectedIndex = 0;
                    break;
                case "tvCashBox":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpCashBox);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))                    
                        break;                    
                    this.InitCashBox();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvDisplayer":   
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpDisplayer);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))
                        break;
                    this.InitDisplayer();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvIcCard":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpReader);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))
                        break;
                    this.InitReader();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                // The balance page's goods list loads the first time its node is chosen.
                case "tvBalance":                   
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpBalance);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))                 
                        break;
                    this.InitBalance();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvDouble":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpDouble);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))
                        break;
                    this.InitDouble();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvScale":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpScale);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))
                        break;
                    this.InitScale();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvPdj":
                   
                    tcnMain.Controls.Clear();                    
                    tcnMain.Controls.Add(this.tabPage1);
                    this.tcnMain.SelectedIndex = 0;
                    if (!_lstLoaded.Contains(e.Node.Name))
                    {
                        this.initDg();
                        this._lstLoaded.Add(e.Node.Name);
                    }

                    // Checked on every visit, not only the first, so btn_setting follows the model
                    // shown in comboBox1 at the moment the node is chosen.
                    if (comboBox1.Text.ToUpper() == "SX3700")
                    {
                        btn_setting.Visible = true;
                    }
                    break;
                case "tvKitchenPrinter":
                    // Uses TabPages rather than Controls; for a tab control both collections hold
                    // the same pages, so the effect matches the other cases.
                    tcnMain.TabPages.Clear();
                    tcnMain.TabPages.Add(this.tpKitchenPrinter);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name))
                        break;
                    this.InitKitchenPrinter();
                    _lstLoaded.Add(e.Node.Name);
                    break;
                case "tvSbPrinter":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpSbPrinter);
                    this.tcnMain.SelectedIndex = 0;
                    if (_lstLoaded.Contains(e.Node.Name)) break;
                    this.InitLabelPrinterSetting();
                    _lstLoaded.Add(e.Node.Name);
                    break;
            }
            // Gives keyboard focus back to the tree after the pages have been swapped, so the user
            // can keep moving through the nodes with the keyboard.
            this.tvMain.Focus();
        }

        /// <summary>
        /// InitData must run first because it sets _pos_id, which the check below reads.
        /// InitControl still runs when no POS number was found; the form then shows a message
        /// naming this computer, telling the user to add the POS machine under the head office's
        /// retail management POS registration, and closes. Only an exact empty string triggers
        /// this; a null _pos_id would not match string.Empty.
        /// </summary>
        private void FrmMivotorSettingForDevice_Load(object sender, EventArgs e)
        {
            this.InitData();

            enableTLDiSmart = GCommonBll.GetSysParm("000", "enable_tld_ismart", "0") == "1";
            this.InitControl();
            if (this._pos_id == string.Empty)
            {
                MsgBox.Show(string.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。", SysEnvironment.ComputerName));
                this.Close();
            }
        }

        /// <summary>
        /// Only when connected: the POS number is looked up by this computer's name, the system
        /// data for that POS is loaded, and the title shows "POS[number]设置". Without a connection
        /// nothing is set here.
        /// </summary>
        protected override void InitData()
        {
            if (this._isConnServer)
            {
                SYSSystemBll sysBll = new SYSSystemBll();
                this._pos_id = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
                this._sysData = sysBll.GetSystemData(this._pos_id, string.Empty);
                this.lblTitle.Text = "POS[" + this._pos_id + "]设置";
            }
        }

        /// <summary>
        /// Fills the second-screen page from stored values; every path shown returns true.
        /// </summary>
        public bool InitDouble()
        {

            #region 双屏接待

          
            // Each checkbox is reset before reading, so only a stored "1" checks it; any other
            // value, including the default "0", leaves it unchecked.
            this.cbDouble.Checked = false;

            if (GetParmValue("device", "double_module", "0") == "1")
            {
                this.cbDouble.Checked = true;
            }

            this.cbxDisplayItemPic.Checked = false;
            if (GetParmValue("device", "display_item_pic", "0") == "1")
            {
                this.cbxDisplayItemPic.Checked = true;
            }

            this.cbxUsePicBox.Checked = this.GetParmValue("device", "use_picbox", "0") == "1" ? true : false;

            // ResetColor reads the colour boxes as their Leave does, so a stored value that is not
            // a number gives 0 and one outside 0 to 255 becomes 255.
            // With the defaults, the colour is (199, 219, 242).
            string sValue = GetParmValue("device", "color_red", "199");
            tbRed.Text = sValue;

            sValue = GetParmValue("device", "color_green", "219");
            tbGreen.Text = sValue;

            sValue = GetParmValue("device", "color_blue", "242");
            tbBlue.Text = sValue;

            ResetColor();

            // Width and height text is read only when double_set_wh is "1"; for example a stored
            // "1" with no size stored gives 800 by 600. Otherwise the boxes are disabled and keep
            // their existing text, which SaveDoulb still writes out.
            sValue = GetParmValue("device", "double_set_wh", "0");
            if (sValue == "1")
            {
                this.cbWH.Checked = true;
                this.tbWidth.Enabled = true;
                this.tbHeight.Enabled = true;
                this.tbWidth.Text = GetParmValue("device", "double_set_width", "800");
                this.tbHeight.Text = GetParmValue("device", "double_set_height", "600");
            }
            else
            {
                this.cbWH.Checked = false;
                this.tbWidth.Enabled = false;
                this.tbHeight.Enabled = false;
            }

            this.cbFullScreen.Checked = this.GetParmValue("device", "double_FullScreen", "0") == "1" ? true : false;

            #endregion


            // Both lists come from local parameters, matching SetLocalSysParam in SaveDoulb, while
            // the values above come through GetParmValue.
            string fileList = GetLocalSysParam("device", "player_list", string.Empty);
            SetDataToDataGridView(dgv1, "filename", "文件名", fileList);

            string adpList = GetLocalSysParam("device", "adp_list", string.Empty);
            SetDataToDataGridView(dgv2, "filepath", "广告内容", adpList);



            return true;
        }
       
        /// <summary>
        /// Binds a one-column table built from an '&amp;'-separated string; empty pieces are
        /// dropped. For example "a.mpg&amp;&amp;b.wmv&amp;" gives two rows, a.mpg and b.wmv, and an
        /// empty string gives no rows.
        /// </summary>
        private void SetDataToDataGridView(DataGridViewEx dgv, string name, string headText, string content, bool isEdit = true)
        {
            string[] fileArr = content.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            DataTable dt = new DataTable();          
            dt.Columns.AddRange(new DataColumn[] { new DataColumn() { ColumnName = name, DataType = typeof(string) } });
            foreach (string fileName in fileArr)
            {
                DataRow dr = dt.NewRow();
                dr[name] = fileName;
                dt.Rows.Add(dr);
            }

            // The width is read before the columns are cleared so the new column keeps the width
            // the grid had; the grid must already have at least one column, or Columns[0] throws.
            int columnsWidth = dgv.Columns[0].Width;
            dgv.Columns.Clear();
            // Turning off automatic columns keeps the binding below from adding a second column
            // beside the one built here.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(new DataGridViewColumn[] { 
                        new DataGridViewTextBoxColumn(){
                            Name=name,
                            DataPropertyName=name,
                            HeaderText=headText,
                            Width=columnsWidth,
                        }                      
                });

            dgv.DataSource = dt;
        }

        /// <summary>
        /// Writes the second-screen settings with SaveValueForPos and the two file lists with
        /// SetLocalSysParam, the same stores InitDouble reads from. Width and height are saved even
        /// when cbWH is unchecked, and colour text is saved as typed with no range check; the
        /// method returns true.
        /// </summary>
        public bool SaveDoulb()
        {

            #region
            this.SaveValueForPos("device", "double_module", this.cbDouble.Checked ? "1" : "0");

            this.SaveValueForPos("device", "color_red", this.tbRed.Text);
            this.SaveValueForPos("device", "color_green", this.tbGreen.Text);
            this.SaveValueForPos("device", "color_blue", this.tbBlue.Text);
            this.SaveValueForPos("device", "display_item_pic", this.cbxDisplayItemPic.Checked ? "1" : "0");
            this.SaveValueForPos("device", "double_set_wh", this.cbWH.Checked ? "1" : "0");
            this.SaveValueForPos("device", "double_set_width", this.tbWidth.Text);
            this.SaveValueForPos("device", "double_set_height", this.tbHeight.Text);



            this.SaveValueForPos("device", "use_picbox", this.cbxUsePicBox.Checked ? "1" : "0");
           
            this.SaveValueForPos("device", "double_FullScreen", this.cbFullScreen.Checked ? "1" : "0");


            #endregion



            string getfile = string.Empty;
            // Each non-empty file name is trimmed and followed by '&': rows "a.mpg", empty and
            // "b.wmv" give "a.mpg&b.wmv&". The trailing '&' is dropped again by RemoveEmptyEntries
            // when the list is loaded.
            for (int i = 0; i < this.dgv1.RowCount; i++)
            {               
                if (this.dgv1.Rows[i].Cells["filename"].Value.TryStr() != "")
                {
                    getfile = getfile +  this.dgv1.Rows[i].Cells["filename"].Value.ToString().Trim() + "&";
                }
            }
            string content = string.Empty;
            // EndEdit pushes a cell still being edited into the table. AcceptChanges then removes
            // rows deleted through the grid, so reading r[0] below does not touch a row in the
            // deleted state, which would throw.
            this.dgv2.EndEdit();
            dgv2.DtSource.AcceptChanges();
            if (this.dgv2.DtSource != null && this.dgv2.DtSource.Rows.Count > 0)
            {
                // Unlike the dgv1 loop, every row is joined untrimmed, empty ones included; empty
                // pieces disappear only when the string is split on reload.
                this.dgv2.DtSource.Rows.OfType<DataRow>().ToList().ForEach(r => { content += r[0].ToString() + "&"; });
            }
            SetLocalSysParam("device", "player_list", getfile);
            SetLocalSysParam("device", "adp_list", content);
            return true;
        }

        /// <summary>
        /// Only enables or disables the size boxes; their text is kept either way.
        /// </summary>
        private void cbWH_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbWH.Checked)
            {
                this.tbWidth.Enabled = true;
                this.tbHeight.Enabled = true;
            }
            else
            {
                this.tbWidth.Enabled = false;
                this.tbHeight.Enabled = false;
            }
        }

        /// <summary>
        /// Adds the video file picked in the dialog as a new row of dgv1's bound table and selects
        /// it. The column is then made read-only, so names change only through the dialog, not by
        /// typing in the grid.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg1 = new OpenFileDialog();
            dlg1.Filter = "MPG Files(*.MPG)|*.MPG|WMV Files(*.WMV)|*.WMV|AVI Files(*.AVI)|*.AVI|All Files(*.*)|*.*";
            if (dlg1.ShowDialog() == DialogResult.OK)
            {
                string fileName = dlg1.FileName;
                DataRow dr = dgv1.DtSource.NewRow();
                dr[0] = fileName;
                dgv1.DtSource.Rows.Add(dr);
                this.dgv1.Refresh();
                this.dgv1.CurrentCell = dgv1[0, this.dgv1.RowCount - 1];
                dgv1.Columns[0].ReadOnly = true;
                // The column is narrowed by 15 when the row count becomes exactly 3, and buttonEx2
                // widens it by 15 when the count drops to 2, so the two steps balance as the count
                // passes between 2 and 3.
                if (dgv1.Rows.Count == 3)
                {
                    dgv1.Columns[0].Width = dgv1.Columns[0].Width - 15;
                }
            }
        }

        /// <summary>
        /// Removes the selected file row; with no current row nothing happens.
        /// </summary>
        private void buttonEx2_Click(object sender, EventArgs e)
        {

            if (dgv1.CurrentRow != null)
            {
                dgv1.Rows.Remove(dgv1.CurrentRow);
                // Undoes the 15-pixel narrowing made in buttonEx1_Click when the row count drops
                // back to 2.
                if (dgv1.Rows.Count == 2)
                {
                    dgv1.Columns[0].Width = dgv1.Columns[0].Width + 15;
                }
            }
        }

        /// <summary>
        /// Moves the selected file up one place. It does nothing when there is no current row, the
        /// row is the first, or its name is empty. For example, rows a, b, c with c selected become
        /// a, c, b with the selection on the middle row.
        /// </summary>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            if (this.dgv1.CurrentRow == null) return;
            if (this.dgv1.Rows.IndexOf(this.dgv1.CurrentRow) <= 0) return;
            if (this.dgv1.CurrentRow.Cells["filename"].Value.TryStr() == "") return;

            string temp = this.dgv1.CurrentRow.Cells["filename"].Value.TryStr();
            // Only the cell values are swapped; the rows themselves stay in place.
            this.dgv1.CurrentRow.Cells["filename"].Value = this.dgv1.Rows[this.dgv1.CurrentRow.Index - 1].Cells["filename"].Value;
            this.dgv1.Rows[this.dgv1.CurrentRow.Index - 1].Cells["filename"].Value = temp;
            // CurrentRow is still the row the value moved from, so index minus one is the row that
            // now holds it, and the selection follows the moved file.
            this.dgv1.CurrentCell = dgv1[0, this.dgv1.CurrentRow.Index - 1];
        }
    }
}
