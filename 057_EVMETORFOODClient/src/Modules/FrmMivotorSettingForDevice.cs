/*
 * Loads and edits the device settings of the current POS machine: receipt printer, cash box,
 * display, card reader, second screen, scales, label printer and a payment page. The constructor
 * fills a few fixed combo items and calls InitData, which looks up this machine's POS id and
 * system data when a server connection exists, and then InitControl, which runs each Init method
 * to copy stored values into the controls. Most values come from GetParmValue, while the label
 * printer, unit flags and the second-screen file lists come from an ini file or local parameters.
 * Selecting a tree node swaps which tab pages are shown, and the Load handler closes the form when
 * no POS id was found.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using System.IO;
using EVMETOR.FOOD.Base;
using System.Data.SqlClient;


namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 零售终端设备设置[当前零售端]
    /// </summary>
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        private string _defaultUnit = string.Empty;
        private string pType = "";
        private string pformat = "";
        private bool isInit = true;
        private string[] strarry = new string[] { "2", "3", "5", "6", "D" };

        public FrmMivotorSettingForDevice()
        {
             
            InitializeComponent();
            SYSSystemBll sysBll = new SYSSystemBll();
            DataTable dt = sysBll.GetScalesTypeData((int)AppInfo.HardFlag);
            // The LIKE pattern ends with %, so a row matches when type_name begins with the given
            // text; any match turns IsShowMS on.
            if (dt.Select(" type_name LIKE '安仕达%'").Length > 0)
            {
                this.IsShowMS = true;
            }
            combRWName.Items.Add("天宝TBOX");
            combRWPort.Items.Add("USB");
            // Copies the label's current text into its Tag before any Init method runs.
            labelEx14.Tag = labelEx14.Text;
            waiting1.Visible = false;
            // The handler is attached before InitData and InitControl, so any selection change
            // they make to comboBox1 also resets the baud rate.
            this.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // InitData must run before InitControl, because InitPCDefalutSaclesType reads the
            // _pos_id and _sysData that InitData sets.
            InitData();
            InitControl();
        }

        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The text is upper-cased before comparing, so any casing of the model name fixes the
            // baud rate at 115200 and locks the box. Any other choice, including an empty one,
            // writes 9600 and unlocks it, overwriting whatever the user had typed.
            if (!string.IsNullOrEmpty(comboBox1.Text)&&comboBox1.Text.ToUpper()=="SX3500")
            {
                tbxBaudrate.Text = "115200";
                this.tbxBaudrate.Enabled = false;
               
               
            }
            else
            {
                this.tbxBaudrate.Text = "9600";
                this.tbxBaudrate.Enabled = true;
            }
        }


        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // InitPCDefalutSaclesType runs after the scale, printer and display setup because it
            // may run those Init methods again or fire their selection handlers.
            InitPinter();
            InitCashBox();
            InitDisplayer();
            InitReader();
            InitDouble();
            InitScale();
            initDg();
            this.InitLabelPrinterSetting();
            this.InitPCDefalutSaclesType();
            this.InitUnionPaySetting(); //银联支付

            tvMain.ExpandAll();
        }

        #region 标签打印机设置


        /// <summary>
        /// 初始化标签打印机设置
        /// </summary>
        private void InitLabelPrinterSetting()
        {
            // These values are read from zmbal3.ini in the application folder rather than through
            // GetParmValue. Missing keys fall back to an empty printer name, "NONE" for model and
            // port, and 37, 60, 25 and 56 for height, width, row height and barcode height.
            string iniFilePath = Path.Combine(Application.StartupPath, "zmbal3.ini");

            //系统内的打印机名称
            string printerName = SIIniFile.GetLocalSysParam("device", "label_printer_name", "", iniFilePath);
            //标签打印机型号
            string strLabelPrinterModel = SIIniFile.GetLocalSysParam("device", "label_printer_model", "NONE", iniFilePath);
            //端口
            string portType = SIIniFile.GetLocalSysParam("device", "label_printer_port", "NONE", iniFilePath);

            //打印高度
            string printHeight = SIIniFile.GetLocalSysParam("device", "label_print_height", "37", iniFilePath);
            //打印宽度
            string printWidth = SIIniFile.GetLocalSysParam("device", "label_print_width", "60", iniFilePath);
            //打印列高
            string printRowHeight = SIIniFile.GetLocalSysParam("device", "label_print_rowheight", "25", iniFilePath);
            //打印条码高
            string printCodeHeight = SIIniFile.GetLocalSysParam("device", "label_print_codeheight", "56", iniFilePath);

            //初始化控件值
            this.txtPrinterName.Text = printerName;
            this.cboLabelPrinterModel.Text = strLabelPrinterModel;
            this.cboLabelPrinterPort.Text = portType;
            this.txtLabelPrintHeight.Text = printHeight;
            this.txtLabelPrintWidth.Text = printWidth;
            this.txtRowHeight.Text = printRowHeight;
            this.txtCodeHeight.Text = printCodeHeight;


            // The port is compared ignoring case. The printer name row is only made visible here
            // and is never hidden, so for other ports it keeps its designer visibility.
            if (portType.Equals("usb", StringComparison.CurrentCultureIgnoreCase))
            {
                this.lblPrinterName.Visible = true;
                this.txtPrinterName.Visible = true;
            }

        }


        #endregion 标签打印机设置


        /// <summary>
        /// 初始化PC电子称设备
        /// </summary>
        private void InitPCDefalutSaclesType()
        {
            SYSSystemBll sysBll = new SYSSystemBll();
            DataTable scalesTable = sysBll.GetScalesTypeData((int)AppInfo.HardFlag);
            for (int i = 0; i < scalesTable.Rows.Count; i++)
            {
                // Rows whose type_name equals either of two fixed names are removed before
                // binding. The i-- after RemoveAt is needed because the next row shifts into index
                // i. For example, with rows [A, B, C] where B matches, removing index 1 moves C to
                // index 1, and i-- then the loop's i++ checks index 1 again so C is not skipped.
                if (SIString.TryStr(scalesTable.Rows[i]["type_name"]) == "好事特PC秤"
                    || SIString.TryStr(scalesTable.Rows[i]["type_name"]) == "好事特")
                {
                    scalesTable.Rows.RemoveAt(i);
                    i--;
                }
            }
            // The list is bound after filtering: it shows type_name and uses type_id as the value.
            this.lstPCSet.DataSource = scalesTable;
            this.lstPCSet.DisplayMember = "type_name";
            this.lstPCSet.ValueMember = "type_id";
            //是否可连续称重
            _strValue = GetParmValue("pos", "pc_isweighing", "0");
            this.cbbContWeighing.Checked = _strValue == "1" ? true : false;
            //是否确认商品重量
            _strValue = GetParmValue("pos", "pc_confirmwgt", "0");
            this.cbbConfirmWgt.Checked = _strValue == "1" ? true : false;
            //是否使用DS982称盘

            _strValue = GetParmValue("pos", "pc_isds982", "0");
            this.chkDS982.Checked = _strValue.Equals("1");
            //是否力高称
            _strValue = GetParmValue("pos", "pc_isFreshWay", "0");
            this.cbbIsFreshWay.Checked = _strValue == "1" ? true : false;


            _strValue = GetParmValue("pos", "is_use_PCScaleAPI", "0");
            this.chkPCScale.Checked = _strValue == "1" ? true : false;

            // The unit and left-blank flags come from zmbal3.ini, not from the parameter store
            // used above.
            string path = Application.StartupPath + "\\zmbal3.ini";

            //是否使用公斤作为单位
            this.cbIsWeightUnitKg.Checked = SIIniFile.GetLocalSysParam("pos", "isWeightUnitKg", "0", path) == "1" ? true : false;
            this.cbbIsLeftBlank.Checked = (SIIniFile.GetLocalSysParam("pos", "dibal_leftBlank", "0", path) == "1");

            //选择默认的电子称品牌
            string typeId = string.Empty;
            string branchNo = string.Empty;
            // When isDefault is false, the default scale type is looked up by GVar.BranchNo and
            // this POS id. When it is true, the lookup uses an empty first argument and the
            // branch_no of the first row of _sysData, so _sysData must hold at least one row here
            // because this line is outside the try.
            if (!isDefault)
            {
                typeId = sysBll.GetDefaultScalesTypeId(GVar.BranchNo, _pos_id);
            }
            else
            {
                branchNo = _sysData.Rows[0]["branch_no"].ToString();
                typeId = sysBll.GetDefaultScalesTypeId(string.Empty, branchNo);
            }
            try
            {
                // The selection is cleared first, so if no item's trimmed type_id equals typeId,
                // the list stays unselected. Otherwise the first matching item is selected.
                this.lstPCSet.SelectedIndex = -1;
                for (int i = 0; i < lstPCSet.Items.Count; i++)
                {
                    if (((DataRowView)lstPCSet.Items[i])["type_id"].ToString().Trim() == typeId.Trim())
                    {
                        lstPCSet.SelectedIndex = i;
                        break;
                    }
                }
                // For type id "99", the scale, printer and display setup methods run again instead
                // of the selection handlers. Any exception inside this try is discarded, so the
                // form still opens.
                if (typeId == "99")
                {
                    InitScale();
                    InitPinter();
                    InitDisplayer();
                }
                else
                {
                    lstPCSet_SelectedIndexChanged(null, null);
                    this.combDisplayer_SelectedIndexChanged(null, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// 选择操作对象
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The settings button is hidden on every selection. Each case clears tcnMain and adds
            // back only that node's pages: "tvDevice" adds eight pages, and tpScale and tpUnionPay
            // appear only through their own nodes.
            btn_setting.Visible = false;
            switch (e.Node.Name)
            {
                case "tvDevice":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPcSet);
                    tcnMain.Controls.Add(tpPrinter);
                    tcnMain.Controls.Add(tpCashBox);
                    tcnMain.Controls.Add(tpDisplayer);
                    tcnMain.Controls.Add(tpReader);
                    tcnMain.Controls.Add(tpNewDouble);
                    tcnMain.Controls.Add(tabPage1);
                    tcnMain.Controls.Add(this.tpLabelPrinter);

                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPcType":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPcSet);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPrinter":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPrinter);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvCashBox":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpCashBox);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvDisplayer":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpDisplayer);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvIcCard":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpReader);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvDouble":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpNewDouble);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvScale":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpScale);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPdj":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tabPage1);
                    tcnMain.SelectedIndex = 0;
                    // Each time this page is shown, SetSX3700 is called with the current comboBox1
                    // text.
                    SetSX3700(comboBox1.Text);
                    break;
                case "tvLabelPrinter":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpLabelPrinter);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvUnionPay":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpUnionPay);
                    tcnMain.SelectedIndex = 0;
                    break;
                default:
                    break;
            }
            // Focus goes back to the tree after the pages are swapped.
            tvMain.Focus();
        }

        private void FrmMivotorSettingForDevice_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so this checks the _pos_id set by InitData. An
            // empty id means the machine is not registered, and the form closes. The return stops
            // the payment-node check below from running on a closing form.
            if (_pos_id == string.Empty)
            {
                MsgBox.Show(string.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。", SysEnvironment.ComputerName));
                this.Close();
                return;
            } if (this.GetParmValue("union_pay", "0") != "1")
            {
                tvMain.Nodes["tvUnionPay"].Remove();
            }
        }

        protected override void InitData()
        {
            // Without a server connection, _pos_id, _sysData and the title are not set here and
            // keep whatever values they already had.
            if (_isConnServer)
            {
                SYSSystemBll sysBll = new SYSSystemBll();
                _pos_id = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
                _sysData = sysBll.GetSystemData(_pos_id, "");
                lblTitle.Text = "POS[" + _pos_id + "]设置";
            }
           
        }


        #region 双屏设置
        public bool InitDouble()
        {
            // The box is unchecked first, so only a stored "1" checks it.
            this.cbDouble.Checked = false;
            if (GetParmValue("device", "double_module", "0") == "1")
            {
                this.cbDouble.Checked = true;
            }

            // The default preview colour is 199, 219 and 242 when the keys are missing.
            string value = GetParmValue("device", "color_red", "199");
            this.tbRed.Text = value;
            // ResetColor reads the colour boxes as their Leave does, so a stored value that is not
            // numeric gives 0 and one outside 0..255 becomes 255.
            value = GetParmValue("device", "color_green", "219");
            this.tbGreen.Text = value;
            value = GetParmValue("device", "color_blue", "242");
            this.tbBlue.Text = value;
            ResetColor();
            // Width and height are loaded only when double_set_wh is "1". Otherwise the boxes keep
            // their designer text, which SaveDoulb still writes back.
            value = GetParmValue("device", "double_set_wh", "0");
            if (value == "1")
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
            this.cbxDisplayItemPic.Checked = false;
            if (GetParmValue("device", "display_item_pic", "0") == "1")
            {
                this.cbxDisplayItemPic.Checked = true;
            }

            this.cbFullScreen.Checked = GetParmValue("device", "double_FullScreen", "0") == "1" ? true : false;

            this.cbxUsePicBox.Checked = GetParmValue("device", "use_picbox", "0") == "1"; ;

            // Each entry in the stored list is followed by "&". The loop takes the text before
            // each "&" as one row and keeps the rest, so text after the last "&" is dropped. For
            // example, "a.mpg&b.wmv&" gives rows a.mpg and b.wmv, but "a&b" gives only a. The
            // first column gets the row count from before the add, and rows are added to any rows
            // already in the grid.
            string player_list, adp_list, cs;
            player_list = GetLocalSysParam("device", "player_list", ""); ;
            int i = player_list.IndexOf("&"); ;
            while (i >= 0)
            {
                cs = player_list.Substring(0, i);
                dgv1.Rows.Add(new string[] { dgv1.RowCount.ToString(), cs });
                player_list = player_list.Substring(i + 1);
                i = player_list.IndexOf("&");
            } 

            // The advertisement path list is parsed the same way into dgv2.
            adp_list = GetLocalSysParam("device", "adp_list", "");
            i = adp_list.IndexOf("&");
            while (i >= 0)
            {
                cs = adp_list.Substring(0, i);
                dgv2.Rows.Add(new string[] { dgv2.RowCount.ToString(), cs });
                adp_list = adp_list.Substring(i + 1);
                i = adp_list.IndexOf("&");
            }

            return true;
        }

        /// <summary>
        /// Each setting is written through SaveValueForPos, with checkboxes saved as "1" or "0".
        /// The colour boxes are saved as their current text, which ResetColor changes only when a
        /// box loses focus.
        /// </summary>
        public bool SaveDoulb()
        {
            SaveValueForPos("device", "double_module", (this.cbDouble.Checked) ? "1" : "0");
            SaveValueForPos("device", "color_red", tbRed.Text);
            SaveValueForPos("device", "color_green", tbGreen.Text);
            SaveValueForPos("device", "color_blue", tbBlue.Text);
            SaveValueForPos("device", "double_set_wh", (this.cbWH.Checked) ? "1" : "0");
            SaveValueForPos("device", "double_set_width", this.tbWidth.Text);
            SaveValueForPos("device", "double_set_height", this.tbHeight.Text);
            SaveValueForPos("device", "display_item_pic", this.cbxDisplayItemPic.Checked ? "1" : "0");
            SaveValueForPos("device", "double_FullScreen", this.cbFullScreen.Checked ? "1" : "0");
            SaveValueForPos("device", "use_picbox", this.cbxUsePicBox.Checked ? "1" : "0");

            string player_list, adp_list;
            player_list = "";
            adp_list = "";
            // Non-empty entries are trimmed and each is followed by "&", which rebuilds the format
            // InitDouble parses; blank rows are left out. For example, rows "a", "" and " b " are
            // saved as "a&b&".
            for (int i = 0; i < dgv1.RowCount; i++)
            {
                if (SIString.TryStr(dgv1.Rows[i].Cells["filename"].Value) != "")
                {
                    player_list = player_list + dgv1.Rows[i].Cells["filename"].Value.ToString().Trim() + "&";
                }
            }
            for (int i = 0; i < dgv2.RowCount; i++)
            {
                if (SIString.TryStr(dgv2.Rows[i].Cells["filepath"].Value) != "")
                {
                    adp_list = adp_list + dgv2.Rows[i].Cells["filepath"].Value.ToString().Trim() + "&";
                }
            }
            // The two file lists are saved as local parameters, unlike the settings above.
            SetLocalSysParam("device", "player_list", player_list);
            SetLocalSysParam("device", "adp_list", adp_list);

            return true;
        }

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
        /// Each file picked in the multi-select dialog becomes a new row numbered by the row count
        /// before the add. The current cell moves to the last row added.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            OpenFileDialog selectFile = new OpenFileDialog();
            selectFile.Filter = "MPG Files(*.MPG)|*.MPG|WMV Files(*.WMV)|*.WMV|AVI Files(*.AVI)|*.AVI|All Files(*.*)|*.*";
            selectFile.Multiselect = true;
            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in selectFile.FileNames)
                {
                    string[] ss = new string[] { dgv1.RowCount.ToString(), fileName };
                    dgv1.Rows.Add(ss);
                    dgv1.CurrentCell = dgv1[0, dgv1.RowCount - 1];
                }
            }
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            if (dgv1.CurrentRow != null)
            {
                // A row is removed only if its flow_id cell is non-empty.
                if (SIString.TryStr(dgv1.CurrentRow.Cells["flow_id"].Value) == "")
                {
                    return;
                }
                dgv1.Rows.Remove(dgv1.CurrentRow);
            }

        }

        /// <summary>
        /// Moving a row up swaps only the filename values with the row above, so the flow_id
        /// numbers stay in order. For example, with row 0 = a, row 1 = b and row 1 current, the
        /// result is row 0 = b, row 1 = a, and row 0 becomes current. It does nothing on the first
        /// row or when flow_id or filename is empty.
        /// </summary>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            if (dgv1.CurrentRow == null)
            {
                return;
            }
            if (dgv1.Rows.IndexOf(dgv1.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(dgv1.CurrentRow.Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgv1.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            string str;
            str = SIString.TryStr(dgv1.CurrentRow.Cells["filename"].Value);
            dgv1.CurrentRow.Cells["filename"].Value = dgv1.Rows[dgv1.CurrentRow.Index - 1].Cells["filename"].Value;
            dgv1.Rows[dgv1.CurrentRow.Index - 1].Cells["filename"].Value = str;
            // CurrentRow still points at the original row here, so Index - 1 moves the cursor to
            // the row that now holds the moved name.
            dgv1.CurrentCell = dgv1[0, dgv1.CurrentRow.Index - 1];
        }

        /// <summary>
        /// Mirrors the move up. It stops on the last row, or when the next row has no flow_id (such
        /// as a blank row) or the current row has no filename. The guard on filename lets ToString
        /// be called directly.
        /// </summary>
        private void buttonEx3_Click(object sender, EventArgs e)
        {
            if (dgv1.CurrentRow == null)
            {
                return;
            }
            if (dgv1.Rows.IndexOf(dgv1.CurrentRow) == dgv1.RowCount - 1)
            {
                return;
            }
            if (SIString.TryStr(dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgv1.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            string str;
            str = dgv1.CurrentRow.Cells["filename"].Value.ToString();
            dgv1.CurrentRow.Cells["filename"].Value = dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["filename"].Value;
            dgv1.Rows[dgv1.CurrentRow.Index + 1].Cells["filename"].Value = str;
            dgv1.CurrentCell = dgv1[0, dgv1.CurrentRow.Index + 1];
        }

        private void buttonEx8_Click(object sender, EventArgs e)
        {
            // Adds a row with an empty path for the user to type in and makes it current.
            string[] ss = new string[] { dgv2.RowCount.ToString(), "" };
            dgv2.Rows.Add(ss);
            dgv2.CurrentCell = dgv2[0, dgv2.RowCount - 1];

        }

        private void buttonEx7_Click(object sender, EventArgs e)
        {
            if (dgv2.CurrentRow != null)
            {
                // dgv2 keys its rows on flow_no, where dgv1 uses flow_id.
                if (SIString.TryStr(dgv2.CurrentRow.Cells["flow_no"].Value) == "")
                {
                    return;
                }
                dgv2.Rows.Remove(dgv2.CurrentRow);
            }
        }

        /// <summary>
        /// Moves the current path up by swapping only filepath values, with the same guards as the
        /// file list.
        /// </summary>
        private void buttonEx5_Click(object sender, EventArgs e)
        {
            if (dgv2.CurrentRow == null)
            {
                return;
            }
            if (dgv2.Rows.IndexOf(dgv2.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(dgv2.CurrentRow.Cells["flow_no"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value) == "")
            {
                return;
            }
            string str;
            str = SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value);
            dgv2.CurrentRow.Cells["filepath"].Value = dgv2.Rows[dgv2.CurrentRow.Index - 1].Cells["filepath"].Value;
            dgv2.Rows[dgv2.CurrentRow.Index - 1].Cells["filepath"].Value = str;
            dgv2.CurrentCell = dgv2[0, dgv2.CurrentRow.Index - 1];

        }

        /// <summary>
        /// Moves the current path down, mirroring the file list's move down.
        /// </summary>
        private void buttonEx6_Click(object sender, EventArgs e)
        {
            if (dgv2.CurrentRow == null)
            {
                return;
            }
            if (dgv2.Rows.IndexOf(dgv2.CurrentRow) == dgv2.RowCount - 1)
            {
                return;
            }
            if (SIString.TryStr(dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["flow_no"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgv2.CurrentRow.Cells["filepath"].Value) == "")
            {
                return;
            }
            string str;
            str = dgv2.CurrentRow.Cells["filepath"].Value.ToString();
            dgv2.CurrentRow.Cells["filepath"].Value = dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["filepath"].Value;
            dgv2.Rows[dgv2.CurrentRow.Index + 1].Cells["filepath"].Value = str;
            dgv2.CurrentCell = dgv2[0, dgv2.CurrentRow.Index + 1];
        }

        /// <summary>
        /// Leaving any of the three colour boxes redraws the preview.
        /// </summary>
        private void tbRed_Leave(object sender, EventArgs e)
        {
            ResetColor();
        }

        private void tbGreen_Leave(object sender, EventArgs e)
        {
            ResetColor();
        }

        private void tbBlue_Leave(object sender, EventArgs e)
        {
            ResetColor();
        }

        /// <summary>
        /// Each value outside 0..255 is set to 255 and written back to its box before the preview
        /// colour is built. For example, "300" and "-5" both become 255, so Color.FromArgb always
        /// gets values in range.
        /// </summary>
        private void ResetColor()
        {
            short r, g, b;
            r = SIString.TryShort(this.tbRed.Text.Trim());
            g = SIString.TryShort(this.tbGreen.Text.Trim());
            b = SIString.TryShort(this.tbBlue.Text.Trim());
            if (r < 0 || r > 255)
            {
                r = 255;
                this.tbRed.Text = r.ToString();
            }
            if (g < 0 || g > 255)
            {
                g = 255;
                this.tbGreen.Text = g.ToString();
            }
            if (b < 0 || b > 255)
            {
                b = 255;
                this.tbBlue.Text = b.ToString();
            }
            this.lbColor.BackColor = Color.FromArgb(r, g, b);
        }
        #endregion

        #region 设置打印机

        /// <summary>
        /// 初始化打印机
        /// </summary>
        /// <returns></returns>
        public bool InitPinter()
        {
            try
            {

                // The Windows printer list is cleared before being refilled from the installed
                // printers, so running this method again does not add duplicates.
                combWinPriner.Items.Clear();
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    combWinPriner.Items.Add(printer);
                }

                GetListPrinter();
                _strValue = GetParmValue("device", "PrinterName", "NONE");
                // A stored name or port is used only if it is in the combo's items. Otherwise the
                // first item is selected, so each combo needs at least one item or SelectedIndex =
                // 0 throws.
                if (combPrintName.Items.Contains(_strValue))
                {
                    combPrintName.Text = _strValue;
                }
                else
                {
                    combPrintName.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "PrinterPort", "NONE");
                if (combPrintPort.Items.Contains(_strValue))
                {
                    combPrintPort.Text = _strValue;
                }
                else
                {
                    combPrintPort.SelectedIndex = 0;
                }

                chkHZ.Checked = GetParmValue("device", "HZPrinter", "1") == "1";
                chkWinPrinerCashBox.Checked = GetParmValue("device", "win_print_cashbox", "0") == "1";
                chkWinPriner.Checked = GetParmValue("device", "select_win_print", "0") == "1";//本地windows打印

                // The Windows printing options are enabled only when Windows printing is checked.
                // Here that is set from the stored value.
                if (chkWinPriner.Checked)
                {
                    numFontSize.Enabled = true;
                    cbxFontName.Enabled = true;
                    combWinPriner.Enabled = true;
                    chkWinPrinerCashBox.Enabled = true;
                }
                else
                {
                    numFontSize.Enabled = false;
                    cbxFontName.Enabled = false;
                    combWinPriner.Enabled = false;
                    chkWinPrinerCashBox.Enabled = false;
                }

                InitPrinterFontSize();
                _strValue = GetParmValue("device", "print_fontname", "宋体");
                // A stored font name or Windows printer that is not in the list is ignored, and
                // the control keeps its current text.
                if (cbxFontName.Items.Contains(_strValue))
                {
                    cbxFontName.Text = _strValue;
                }
                _strValue = GetParmValue("device", "win_printer", "");
                if (combWinPriner.Items.Contains(_strValue))
                {
                    combWinPriner.Text = _strValue;
                }

            }
            catch (Exception ex)
            {
                // Any failure in loading is passed on to the caller instead of returning false.
                throw ex;

            }
            return true;
        }

        /// <summary>
        /// 初始化打印字体大小
        /// </summary>
        private void InitPrinterFontSize()
        {
            // decimal.TryParse sets fontSize to 0 when it fails, so a stored value that is not
            // numeric gives 0, not 9. Assigning a value outside the NumericUpDown's Minimum and
            // Maximum throws ArgumentOutOfRangeException.
            decimal fontSize = 9;
            decimal.TryParse(GetParmValue("device", "print_fontsize", "9"), out fontSize);
            this.numFontSize.Value = fontSize;
        }


        #endregion 设置打印机
    }
}
