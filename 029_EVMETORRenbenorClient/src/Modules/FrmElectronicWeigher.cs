/*
 * Lists the configured scales in a grid and sends the item rows handed to the constructor to the
 * selected scales, with each behaviour chosen by the ls_barscale code. The constructor stores its
 * arguments and binds the grid through InitWeighters to the lazily built weighterSet table. The
 * Load handler then fills that table from scaleaddress.ini (or, for code "K" when that file lists
 * none, from a second INI file) and shows or hides controls for the code. The add, delete and save
 * buttons edit the table and write it back to the INI files. The download button branches on the
 * code to native calls in Win32Uility, generated text files or external programs.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.IO;
using System.Text;
using System.Diagnostics;
using EVMETOR.Renbenor.Common.Device;
using FrmPDJset = EVMETOR.Renbenor.Client.Modules.FrmMivotorSettingForDevice;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmElectronicWeigher : FrmSetting
    {
        /// <summary>
        /// Path of the scale list INI beside the program. Load reads the numbered scale sections
        /// from it. The save handler writes the same path under the name iPBindFile, and the
        /// "C"/"L" download reads the labelformat setting from it.
        /// </summary>
        string initFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
        /// <summary>
        /// Scale type code supplied by the caller. It picks the grid column set, the controls Load
        /// shows and the branch buttonEx3_Click takes. The constructor replaces the empty initial
        /// value before InitWeighters reads it.
        /// </summary>
        string ls_barscale = "";
        /// <summary>
        /// 下传文件名
        /// </summary>
        string filename = "";
        /// <summary>
        /// Written unchanged into DBConfig.ini as BCDFmt by the "P" download; ptype below goes in
        /// as BCDTyp.
        /// </summary>
        string pformat;
        string ptype;
        /// <summary>
        /// Item rows to send. The "1", "8" and "C"/"L" branches read columns such as item_no,
        /// item_name, sale_price, weighing, usedate and partno from each row. The other branches
        /// work from files named by filename instead.
        /// </summary>
        DataRow[] dataSource;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lsdataSource"></param>
        public FrmElectronicWeigher(DataRow[] lsdataSource, string ls_barscale, string file_name, string pFormat, string pType)
        {
            // Must run first, because the following lines use waiting1 and dgv1, which it creates.
            InitializeComponent();
            this.ls_barscale = ls_barscale;
            filename = file_name;
            dataSource = lsdataSource;
            pformat = pFormat;
            ptype = pType;
            // The busy indicator stays hidden until a download starts. The finally block in
            // buttonEx3_Click hides it again.
            waiting1.Visible = false;
            InitData();
            // ls_barscale is already assigned at this point, and InitWeighters depends on that to
            // choose the K or standard column list. Binding here, before Load, gives Load the grid
            // columns ("id", "name", "describe") whose headers it renames.
            InitWeighters();
            // Rows are added to weighterSet only in this handler. Because the grid is already
            // bound to that table, the rows appear as they are added.
            Load += new EventHandler(FrmElectronicWeigher_Load);
        }
        #region 事件
        /// <summary>
        /// Backing field for weighterSet. It stays null until the property is first read.
        /// </summary>
        DataTable mWeighterSet;
        /// <summary>
        /// 称集合
        /// </summary>
        DataTable weighterSet
        {
            get
            {
                // The table is built once with 14 columns. id is Int32 so that Max(id) in
                // buttonEx1_Click compares numbers, not text. All other columns, port included,
                // hold strings.
                if (mWeighterSet == null)
                {
                    mWeighterSet = new DataTable();
                    mWeighterSet.Columns.Add("id", typeof(Int32));
                    mWeighterSet.Columns.Add("name", typeof(String));
                    mWeighterSet.Columns.Add("ip", typeof(String));
                    mWeighterSet.Columns.Add("port", typeof(String));
                    mWeighterSet.Columns.Add("describe", typeof(String));
                    mWeighterSet.Columns.Add("tag", typeof(String));
                    mWeighterSet.Columns.Add("type_id", typeof(String));
                    mWeighterSet.Columns.Add("as_rxport", typeof(String));
                    mWeighterSet.Columns.Add("as_model", typeof(String));
                    mWeighterSet.Columns.Add("as_display", typeof(String));
                    mWeighterSet.Columns.Add("as_sections", typeof(String));
                    mWeighterSet.Columns.Add("as_group", typeof(String));
                    mWeighterSet.Columns.Add("as_logpath", typeof(String));
                    mWeighterSet.Columns.Add("as_isk", typeof(String));
                }
                return mWeighterSet;
            }
        }
        /// <summary>
        /// 初始化窗体数据
        /// </summary>
        void FrmElectronicWeigher_Load( object sender, EventArgs e )
        {

            // A missing scale INI is created empty with THREADNUM "0". The read just below then
            // yields 0, and no rows are loaded.
            if (!System.IO.File.Exists(initFile))
            {
                FileStream fs = System.IO.File.Create(initFile);
                fs.Close();
                SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            }

            // THREADNUM holds how many numbered sections ("1".."n") the save handler last wrote.
            // If the key is absent, "0" is returned.
            string tmpStr = SIIniFile.GetLocalSysParam("CONFIG", "THREADNUM", "0", initFile);
            // This local filename hides the field of the same name. It is only used by the "N"
            // block that follows.
            string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\bizerbaconfig.ini";
            // For code "N" the id column is retitled, and the second config file is created with
            // THREADNUM "0" if it is missing. The "N" download refuses to run when this file does
            // not exist.
            if (ls_barscale == "N" )
            {
                ((DataGridView)dgv1).Columns["id"].HeaderText = "序号";
                if (!System.IO.File.Exists(filename))
                {
                    FileStream fs = System.IO.File.Create(filename);
                    fs.Close();
                    SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", "0", filename);
                }
            }

            Int32 num = 0;
            // If THREADNUM is not a number, num stays 0, so no rows load, and the form's
            // DialogResult is set to Cancel.
            if (!Int32.TryParse(tmpStr, out num)) this.DialogResult = DialogResult.Cancel;
            // j is always i + 1, so sections are read by the names "1", "2", … "num". For example,
            // num 3 reads sections 1, 2 and 3.
            int j = 0;
            for (int i = 0; i < num; i++)
            {
                j++;
                DataRow dr = weighterSet.NewRow();
                dr["id"] = SIIniFile.GetLocalSysParam(j.ToString(), "id", "", initFile);
                dr["name"] = SIIniFile.GetLocalSysParam(j.ToString(), "name", "", initFile);
                dr["ip"] = SIIniFile.GetLocalSysParam(j.ToString(), "ip", "", initFile);
                dr["port"] = SIIniFile.GetLocalSysParam(j.ToString(), "port", "", initFile);
                dr["describe"] = SIIniFile.GetLocalSysParam(j.ToString(), "desc", "", initFile);
                dr["type_id"] = SIIniFile.GetLocalSysParam(j.ToString(), "type_id", "", initFile);
                // Every loaded row gets tag "1". Each download branch skips rows whose tag is not
                // "1". The "C"/"L" branch sets it to "0" for a scale that does not answer.
                dr["tag"] = "1";

                // Only code "K" reads the extra fields. Its defaults are "3000" for RxPort and the
                // program folder for LogsPath, and as_isk is set to "1".
                if (ls_barscale == "K")//传感K
                {
                    dr["as_rxport"] = SIIniFile.GetLocalSysParam(j.ToString(), "RxPort", "3000", initFile);
                    dr["as_model"] = SIIniFile.GetLocalSysParam(j.ToString(), "Model", "", initFile);
                    dr["as_display"] = SIIniFile.GetLocalSysParam(j.ToString(), "Display", "", initFile);
                    dr["as_sections"] = SIIniFile.GetLocalSysParam(j.ToString(), "Sections", "", initFile);
                    dr["as_group"] = SIIniFile.GetLocalSysParam(j.ToString(), "Group", "", initFile);
                    dr["as_logpath"] = SIIniFile.GetLocalSysParam(j.ToString(), "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, initFile);
                    dr["as_isk"] = "1";
                }
                else
                {
                    // Other codes blank the extra fields and set as_isk to "0". as_rxport is left
                    // unset, so it reads back as an empty string when the row is saved.
                    dr["as_model"] = "";
                    dr["as_display"] = "";
                    dr["as_sections"] = "";
                    dr["as_group"] = "";
                    dr["as_logpath"] = "";
                    dr["as_isk"] = "0";
                }

                weighterSet.Rows.Add(dr);
            }

            // This fallback list file is the same one the save handler rewrites for code "K".
            string bal_file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";
            // The fallback runs only for code "K" and only when scaleaddress.ini listed no scales.
            // It then takes the count from the "config"/"scales" key of bal_file.
            if (num == 0 && ls_barscale == "K")
            {
                int nums = 0;
                Int32.TryParse(SIIniFile.GetLocalSysParam("config", "scales", "0", bal_file), out nums);

                for (int i = 0; i < nums; i++)
                {
                    // Two-digit section suffix: i = 0 gives "01", so the section is "scale01", and
                    // i = 11 gives "scale12". This matches the j.ToString("00") naming used by the
                    // save handler.
                    string st_index = (i + 1).ToString("00");
                    DataRow dr = weighterSet.NewRow();
                    dr["id"] = st_index;
                    dr["ip"] = SIIniFile.GetLocalSysParam("scale" + st_index, "IPAddress", "127.0.0.1", bal_file);
                    dr["port"] = SIIniFile.GetLocalSysParam("scale" + st_index, "TxPort", "3001", bal_file);
                    dr["as_rxport"] = SIIniFile.GetLocalSysParam("scale" + st_index, "RxPort", "3000", bal_file);
                    // Rows from this file are forced to type_id "K" and have no name or describe
                    // values.
                    dr["type_id"] = "K";
                    dr["as_model"] = SIIniFile.GetLocalSysParam("scale" + st_index, "Model", "GAMMA500", bal_file);
                    dr["as_display"] = SIIniFile.GetLocalSysParam("scale" + st_index, "Display", "0", bal_file);
                    dr["as_sections"] = SIIniFile.GetLocalSysParam("scale" + st_index, "Sections", "0", bal_file);
                    dr["as_group"] = SIIniFile.GetLocalSysParam("scale" + st_index, "Group", "0", bal_file);
                    dr["as_logpath"] = SIIniFile.GetLocalSysParam("scale" + st_index, "LogsPath", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, bal_file);
                    dr["as_isk"] = "1";
                    dr["tag"] = "1";
                    weighterSet.Rows.Add(dr);
                }
            }

            // checkBox1 is hidden for every code except "C"/"L", where the app_env flag
            // dibal_item_memo = "1" shows it. Its Checked state decides whether the "C"/"L"
            // download writes memo records.
            checkBox1.Visible = false;
            if (ls_barscale == "C" || ls_barscale == "L")
            {
                ((DataGridView)dgv1).Columns["id"].HeaderText = "序号";
                ((DataGridView)dgv1).Columns["name"].HeaderText = "秤号";
                ((DataGridView)dgv1).Columns["describe"].HeaderText = "组号";

                checkBox1.Visible = GetLocalSysParam("app_env", "dibal_item_memo", "0") == "1";
            }


            // The incremental button is shown for codes "7", "N" and "R", but its handler only
            // acts when the code is "7".
            buttonEx5.Visible = ls_barscale == "7" || ls_barscale == "N" || ls_barscale == "R";    //新道林

            // The font label and combo are shown only for code "8". The "8" download parses the
            // number before ':' in the combo text, so the stored value needs that "n: …" form.
            label1.Visible = cbBBarscale.Visible = ls_barscale == "8";    //上颖
            if (ls_barscale == "8")
            {
                // The saved font text is restored here from the same key that the save handler
                // writes for code "8".
                cbBBarscale.Text = GetLocalSysParam("app_env", "sm80xp_namefont", "2: S3字体");
                string bat = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin\\" + "reg.bat";
                if (File.Exists(bat))
                {
                    // Before the batch file starts, the process working directory is switched to
                    // the bin folder, so the batch inherits it. The directory is then restored for
                    // the rest of the program. Process.Start returns without waiting for the batch
                    // to finish.
                    System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin");
                    Process.Start(bat);
                    System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                }
            }
            // The folder box, its browse button and the info button are shown only for code "1".
            // The "1" download looks for system.cfg in the folder typed here.
            label2.Visible = textBox1.Visible = buttonEx8.Visible = buttonEx7.Visible = ls_barscale == "1";
            if (ls_barscale == "1")
            {
                textBox1.Text = GetLocalSysParam("app_env", "Dj_bin_directory", @"C:\LB-MNC\bin");
            }

            string plutypes = GetLocalSysParam("app_env", "bs_part", "22");
            if (plutypes == null || plutypes.Trim().Length == 0 || plutypes.Trim() == "全部")
            {
                plutypes = "%";
            }
        }
        #endregion

        #region 顶尖K
        /// <summary>
        /// 顶尖K电子称物品栏目
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetBalanceItemColumsK345()
        {
            // Column list for code "K". It has the same columns as GetBalanceItemColums, but
            // "port" is titled as the send port and an extra as_rxport receive-port column follows
            // it.
            List<DataColumnParm> dataColumnParmList = new List<DataColumnParm>();
            dataColumnParmList.Add(new DataColumnParm("id", "秤号", 60, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("name", "秤名", 60, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("ip", "IP地址", 90, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("port", "发送端口", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_rxport", "接收端口", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("describe", "描述", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("type_id", "电子称型号", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_model", "电子称子类", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_group", "组号", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.left, false));
            // The trailing tag column uses the longer DataColumnParm overload with extra flags.
            // Download branches check this tag column's value.
            dataColumnParmList.Add(new DataColumnParm("tag", "", 100, AlignmentMethod.right, false, GlobalFormatType.Default, PriceGrantType.None, false, true));
            return dataColumnParmList;
        }
        #endregion

        #region 新道林
        /// <summary>
        /// 新道林电子称物品栏目
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetBalanceItemColums()
        {
            // Column list used for every code except "K".
            List<DataColumnParm> dataColumnParmList = new List<DataColumnParm>();
            dataColumnParmList.Add(new DataColumnParm("id", "秤号", 60, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("name", "秤名", 60, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("ip", "IP地址", 90, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("port", "端口", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("describe", "描述", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("type_id", "电子称型号", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_model", "电子称子类", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_group", "组号", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.left, false));
            dataColumnParmList.Add(new DataColumnParm("tag", "", 100, AlignmentMethod.right, false, GlobalFormatType.Default, PriceGrantType.None, false, true));
            return dataColumnParmList;
        }
        #endregion

        /// <summary>
        /// 绑定电子秤列表
        /// </summary>
        void InitWeighters()
        {
            // The column list must be set before SetDataGridViewColumns builds the grid columns.
            // Assigning DataSource afterwards reads weighterSet, which creates the table on first
            // use.
            dgv1.ListColumn = ls_barscale == "K" ? GetBalanceItemColumsK345() : GetBalanceItemColums();
            dgv1.SetDataGridViewColumns();
            dgv1.DataSource = weighterSet;
        }
        /// <summary>
        /// 下传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx3_Click(object sender, EventArgs e)
        {
            // Two guards run before any branch: an empty grid, then no selected row. Each shows a
            // message and returns.
            if (((DataGridView)dgv1).Rows.Count == 0)
            {
                MsgBox.Show("请先增加电子秤！");
                return;
            }

            if (((DataGridView)dgv1).SelectedRows.Count == 0)
            {
                MsgBox.Show("请先选择一个电子秤！");
                return;
            }
            // The try/finally hides waiting1 on every exit, including the early returns inside
            // branches. There is no catch, so exceptions from a branch reach the caller.
            try
            {
                waiting1.Visible = true;
                // Code "1": for each selected, tagged row with an IP, the code connects, sends
                // every item, optionally sends message texts, then disconnects. One result line
                // per scale is collected into resultstr.
                if (ls_barscale == "1")//顶尖
                {
                    StringBuilder plufilename = new StringBuilder();
                    StringBuilder msgfilename = new StringBuilder();
                    StringBuilder ipbuf = new StringBuilder();
                    StringBuilder msgtext = new StringBuilder();

                    // The item data file path is fixed to lfzk.dat in the program folder, whatever
                    // folder was chosen in textBox1.
                    plufilename.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"lfzk.dat");
                    // The message file from the configured bin directory is used when it exists
                    // there. When it does not, the copy in the application folder is used instead
                    // and a warning is shown.
                    msgfilename.Append(this.textBox1.Text.TrimEnd(new char[] { '\\' }) + @"\system.cfg");
                    if (!File.Exists(msgfilename.ToString()))
                    {
                        msgfilename.Remove(0, msgfilename.Length);
                        msgfilename.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"system.cfg");
                        MsgBox.Show("如果电子秤打印的品名乱码，请在安装了顶尖上位机程序的电脑上下传!");
                    }



                    String resultstr = "";
                    // app_env bs_weight_unit picks between two pairs of unit codes in the item
                    // loop below. Only the value "7" selects the alternative pair.
                    string pricetype = GetLocalSysParam("app_env", "bs_weight_unit", "");
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            // ipbuf is reused for every scale, so it is cleared before the next IP
                            // is appended.
                            ipbuf.Remove(0, ipbuf.Length);
                            ipbuf.Append(dr["ip"].ToString().Trim());

                            int rs = Win32Uility.PBusConnectEx(plufilename, msgfilename, ipbuf);
                            // A negative result records a failure for this IP and skips sending.
                            // The disconnect call is also skipped, because it sits in the else
                            // branch.
                            if (rs < 0)
                            {
                                resultstr += string.Format("{0}传输失败!\n", ipbuf);
                            }
                            else
                            {
                                if (rs >= 0)
                                {
                                    Win32Uility.TPlu plu = new Win32Uility.TPlu();
                                    // A four-element TPlu array is passed to
                                    // PBusTransferPLUCluster. Only element 0 is assigned before
                                    // each call.
                                    Win32Uility.TPlu[] weigherData = new Win32Uility.TPlu[4];

                                    weigherData[0] = plu;
                                    foreach (System.Data.DataRow itemRow in dataSource)
                                    {
                                        // The name is padded with spaces and cut to exactly 18
                                        // characters. "Apple" becomes "Apple" followed by 13
                                        // spaces, and a 20-character name loses its last 2
                                        // characters.
                                        string name = itemRow["item_name"].ToString().Trim().PadRight(18).Substring(0, 18);
                                        int lfcode = 0;
                                        // LFCode is item_no parsed as an int, and it stays 0 when
                                        // item_no is not numeric. code keeps the original trimmed
                                        // text either way.
                                        Int32.TryParse(itemRow["item_no"].ToString().Trim(), out lfcode);
                                        string code = itemRow["item_no"].ToString().Trim();
                                        int barcode = 0;
                                        Int32.TryParse(itemRow["bartype"].ToString().Trim(), out barcode);
                                        // sale_price is rounded half away from zero to 2 places,
                                        // then scaled by 100. "12.345" gives 12.35, then "1235",
                                        // then 1235. decimal.Parse throws on a blank or
                                        // non-numeric price, and the finally block then hides
                                        // waiting1.
                                        int unitprice = int.Parse((Math.Round(decimal.Parse(itemRow["sale_price"].ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100).ToString("0"));
                                        int weightunit;
                                        // weighing "2" picks the counted pair of codes, and any
                                        // other value picks the weighed pair. With pricetype "7"
                                        // the code is 9 for counted and 7 for weighed; otherwise
                                        // it is 10 and 4.
                                        if (itemRow["weighing"].ToString().Trim() == "2")    //计数
                                        {
                                            if (pricetype == "7")
                                            {
                                                weightunit = 9;
                                            }
                                            else
                                            {
                                                weightunit = 10;
                                            }
                                        }
                                        else//非计数
                                        {
                                            if (pricetype == "7")
                                            {
                                                weightunit = 7;
                                            }
                                            else
                                            {
                                                weightunit = 4;
                                            }
                                        }


                                        int deptment = 0;
                                        Int32.TryParse(itemRow["partno"].ToString().Trim(), out deptment);
                                        int shleftime = 0;
                                        Int32.TryParse(itemRow["usedate"].ToString().Trim(), out shleftime);

                                        int packagetype = 0;
                                        Int32.TryParse(itemRow["packtype"].ToString().Trim(), out packagetype);
                                        double tare = 0;
                                        Double.TryParse(itemRow["tare"].ToString().Trim(), out tare);
                                        int packageweight = 0;
                                        Int32.TryParse(itemRow["packweight"].ToString().Trim(), out packageweight);
                                        // This overwrites the TryParse result above it, so a
                                        // decimal packweight such as "1.6" ends up as 2. A blank
                                        // or non-numeric value gives 0.
                                        decimal packweight;
                                        decimal.TryParse(itemRow["packweight"].ToString().Trim(), out packweight);
                                        packageweight = int.Parse(packweight.ToString("0"));

                                        byte message1 = 0;
                                        // Only the first character of the trimmed value is parsed.
                                        // PadRight(1) turns an empty value into a single space, so
                                        // indexing [0] cannot fail, and that space parses to 0.
                                        // "3abc" gives 3, and "x" gives 0.
                                        byte.TryParse(itemRow["other1"].ToString().Trim().PadRight(1)[0].ToString(), out message1);
                                        byte message2 = 0;
                                        byte.TryParse(itemRow["other2"].ToString().Trim().PadRight(1)[0].ToString(), out message2);
                                        byte multilabel = 0;
                                        byte.TryParse(itemRow["other3"].ToString().Trim().PadRight(1)[0].ToString(), out multilabel);

                                        plu.Name = name;
                                        plu.LFCode = lfcode;
                                        plu.code = code;
                                        plu.barcode = barcode;
                                        plu.unitprice = unitprice;
                                        plu.weightunit = weightunit;
                                        plu.deptment = deptment;
                                        plu.shleftime = shleftime;
                                        plu.packagetype = packagetype;
                                        plu.tare = tare;
                                        plu.packageweight = packageweight;
                                        plu.message1 = message1;
                                        plu.message2 = message2;
                                        plu.multilabel = 0;

                                        // The filled struct is stored into slot 0 and sent once
                                        // per item. The transfer result is not checked.
                                        weigherData[0] = plu;
                                        Win32Uility.PBusTransferPLUCluster(weigherData);
                                    }
                                }

                                // Message texts are sent only when the app_env message flag is "1"
                                // and the DBF message file exists in the program folder. This runs
                                // on the same connection, before the disconnect below.
                                if (GetLocalSysParam("app_env", "Aclas_down_msg", "0") == "1" && File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "AclasMsg.dbf"))
                                {
                                    DataTable messageTable = DBFUility.ReadTableFDBF(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"AclasMsg.dbf");
                                    if (messageTable == null || messageTable.Rows.Count == 0)
                                    {
                                        // An empty or unreadable message table sends no
                                        // messages, and the disconnect below still runs.
                                        messageTable = new DataTable();
                                    }

                                    foreach (DataRow mdr in messageTable.Rows)
                                    {
                                        // The key comes from m1. A blank m1 or a negative number
                                        // skips the row. A non-numeric m1 parses to key 0 and is
                                        // still sent, with m1 itself as the first text line.
                                        string stkey = mdr["m1"].TryStr().Trim();
                                        int intkey = 0;
                                        Int32.TryParse(stkey, out intkey);
                                        if (stkey.Length == 0 || intkey < 0)  //没有设置键号,文字信息行不下传
                                        {
                                            continue;
                                        }

                                        string text = mdr["m1"].TryStr().Trim()
                                        + "\r\n" + mdr["m2"].TryStr().Trim()
                                        + "\r\n" + mdr["m3"].TryStr().Trim()
                                        + "\r\n" + mdr["m4"].TryStr().Trim()
                                        + "\r\n" + mdr["m5"].TryStr().Trim()
                                        + "\r\n" + mdr["m6"].TryStr().Trim()
                                        + "\r\n" + mdr["m7"].TryStr().Trim()
                                        + "\r\n" + mdr["m8"].TryStr().Trim()

                                        ;


                                        // Blank fields leave doubled line breaks. The loop is
                                        // needed because one Replace pass over three breaks in a
                                        // row ("\r\n\r\n\r\n") still leaves "\r\n\r\n". Repeating
                                        // until none remain turns "A\r\n\r\n\r\nB" into "A\r\nB".
                                        while (text.IndexOf("\r\n\r\n") >= 0)
                                        {
                                            text = text.Replace("\r\n\r\n", "\r\n");
                                        }

                                        // A trailing break, left when the last fields are blank,
                                        // is removed. After the collapse above, at most one can
                                        // remain.
                                        if (text.Length >= 2)
                                        {
                                            if (text.Substring(text.Length - 2) == "\r\n")
                                            {
                                                text = text.Remove(text.Length - 2);
                                            }
                                        }

                                        if (text.Length > 0)
                                        {
                                            msgtext.Remove(0, msgtext.Length);
                                            msgtext.Append(text);
                                            // msgtext is cleared and refilled for each row. Its
                                            // character count is passed as the length argument.
                                            Win32Uility.PBusTransferMessage(intkey, msgtext, msgtext.Length);
                                        }
                                    }
                                }
                                //关闭连接
                                Win32Uility.PBusDisConnectEx(ipbuf);

                                // Only rs == 0 is reported as success. A positive rs went through
                                // the whole send path but is still listed as a failure.
                                if (rs == 0)
                                {
                                    resultstr += string.Format("{0}传输成功!\n", ipbuf);
                                }
                                else
                                {
                                    resultstr += string.Format("{0}传输失败!\n", ipbuf);
                                }
                            }
                        }
                    }
                    // Shows one line per processed IP. The message is empty when no selected row
                    // had tag "1" and an IP.
                    MsgBox.Show(resultstr);
                }
                else if (ls_barscale == "4" || ls_barscale == "I")
                {
                    // Codes "4" and "I": Transscale.ini is written in GB2312, with the filename
                    // field as the first line and then one scale id per line for each selected,
                    // tagged row with an IP.
                    string iPBindFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
                    string sourcedatafile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Transscale.ini";
                    if (((DataGridView)dgv1).SelectedRows.Count == 0)
                    {
                        return;
                    }
                    FileStream fs = new FileStream(sourcedatafile, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                    sw.WriteLine(this.filename);
                    Int32 j = 0;
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            sw.WriteLine(dr["id"].ToString());
                            j++;
                        }
                    }

                    sw.Close();
                    fs.Close();

                    // When no row qualified, the method returns after Transscale.ini has already
                    // been rewritten with only the filename line.
                    if (j == 0)
                    {
                        return;    //没有衡器可传送信息
                    }

                    // THREADNUM in scaleaddress.ini is overwritten with the number of ids just
                    // written. Load reads that many sections next time, not the count the last
                    // save stored.
                    SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", j.ToString(), iPBindFile);
                    // Code "4" uses Transfer_Ethernet. Code "I" uses Transfer_Ethernet_EX with a
                    // second argument of 0.
                    if (ls_barscale == "4")
                    {
                        Win32Uility.Transfer_Ethernet(sourcedatafile);
                    }
                    else
                    {
                        Win32Uility.Transfer_Ethernet_EX(sourcedatafile, 0);
                    }
                }
                else if (ls_barscale == "7")//新道林
                {
                    // Code "7": dnallprice is called for each qualifying row, with the owner
                    // window handle, the scale IP and the full path of the data file. Each
                    // negative code from -1 to -10 appends the scale id and a matching message;
                    // any other result adds nothing.
                    StringBuilder resultstr = new StringBuilder();
                    string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            // Despite its name, ip holds the row's id, so the messages name scales
                            // by id.
                            string ip = dr["id"].ToString().Trim();
                            // Owner must be set, because its window handle is passed. The form's
                            // own handle is used by the incremental button instead.
                            int result = Win32Uility.dnallprice(Owner.Handle.ToInt32(), dr["ip"].ToString().Trim(), filename);
                            switch (result)
                            {
                                case -1://打开连接出错
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，打开错误；");
                                    break;
                                case -2://动态库载入或使用出错
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，Socket.dll库文件错误；");
                                    break;
                                case -3://网络连接失败
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，网络连接错误； ");
                                    break;
                                case -4://网络异步模式失败
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，网络异步模式错误；");
                                    break;
                                case -5://发送数据失败
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，发送数据错误； ");
                                    break;
                                case -6://接受数据失败
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，接受数据错误； ");
                                    break;
                                case -7://通讯超时
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，通讯超时错误； ");
                                    break;
                                case -8://接受数据校验和错误
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，接收数据校和错误； ");
                                    break;
                                case -9:
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，增加plu库错误；");
                                    break;
                                case -10:
                                    resultstr.Append(ip);
                                    resultstr.Append("号秤，秤返回错误； ");
                                    break;
                            }
                        }
                        // This sits inside the foreach. A message box with the accumulated text
                        // appears once for every selected row, including rows that were skipped.
                        MsgBox.Show("下传结束！" + "  " + resultstr);
                    }
                }
                else if (ls_barscale == "8")    //上颖
                {
                    // Code "8": fg_select records that at least one reachable, tagged scale was
                    // processed, and fg_addresult records that at least one item was accepted.
                    // Both drive the summary messages after the loop.
                    Boolean fg_select = false;
                    Boolean fg_addresult = false;

                    StringBuilder resultstr = new StringBuilder();
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string ip = dr["ip"].ToString().Trim();
                            // The port comes from the IP's last part; see GetPortFromIP.
                            int portNum = this.GetPortFromIP(ip);

                            int connId = Win32Uility.Connect(ip, portNum);
                            try
                            {
                                // A connection id of 0 or less is reported and the row is skipped.
                                // The finally block still calls Disconnect with that id, and
                                // continue jumps past the fg_select assignment.
                                if (connId <= 0)
                                {
                                    resultstr.AppendLine(ip + "连不上!");
                                    continue;
                                }

                                for (int i = 0; i < dataSource.Length; i++)
                                {
                                    DataRow itemRow = dataSource[i];

                                    PluFIle plu = new PluFIle();
                                    plu.Initialize();

                                    string plucode = itemRow["item_no"].ToString().Trim();
                                    // The item number is left-padded with zeros and cut to 5
                                    // characters. "12" becomes "00012", and "1234567" becomes
                                    // "12345". If the result is not numeric, TryParse fails and
                                    // the item is skipped without a message.
                                    plucode = plucode.PadLeft(5, '0').Substring(0, 5);
                                    int intplucode = 0;
                                    if (int.TryParse(plucode, out intplucode))
                                    {
                                        plu.PLUNo = intplucode;

                                        // weighing starting with "2" sets WeightUnit to 1, and
                                        // anything else sets 0.
                                        plu.WeightUnit = itemRow["weighing"].ToString().Trim().PadRight(1).Substring(0, 1) == "2" ? (byte)1 : (byte)0;

                                        plu.UPriceOverride = 0;
                                        decimal price = decimal.Parse(itemRow["sale_price"].ToString().Trim());
                                        // The cast truncates, not rounds: 12.349 × 100 = 1234.9
                                        // becomes 1234. decimal.Parse throws on a blank price.
                                        plu.UPrice = (int)(price * 100);
                                        plu.BarFormat = 5;
                                        // EANFlags comes from app_env pos_plu_freshno (default
                                        // "22"). int.Parse throws if that setting is not numeric.
                                        plu.EANFlags = int.Parse(GetParmValue("app_env", "pos_plu_freshno", "22"));

                                        //条码
                                        string ean_data = plucode;
                                        // The barcode item data is right-padded with zeros to at
                                        // least 10 characters. "00012" becomes "0001200000".
                                        if (ean_data.Length < 10)
                                        {
                                            ean_data += new string('0', 10 - ean_data.Length);
                                        }
                                        SetBytes(plu.EAN_Data.ItemCode, ean_data);

                                        string UBDateStr = itemRow["usedate"].ToString().Trim();
                                        int UBDate = 0;
                                        Int32.TryParse(UBDateStr, out UBDate);
                                        plu.UBDate = UBDate;

                                        // The font number is the text before ':' in the combo. "2:
                                        // S3字体" gives 2. The same number goes into both
                                        // Commodity[0] and Commodity[1].
                                        plu.Commodity[0].TwsFontSize = int.Parse(cbBBarscale.Text.Substring(0, cbBBarscale.Text.IndexOf(":")));
                                        SetBytes(plu.Commodity[0].TxtValue, itemRow["item_name"].ToString().Trim());

                                        plu.Commodity[1].TwsFontSize = int.Parse(cbBBarscale.Text.Substring(0, cbBBarscale.Text.IndexOf(":")));

                                        int rs = Win32Uility.SendLabelPLU(connId, ref plu);
                                        // Any result other than 6 lists this PLU code as failed. A
                                        // result of 6 marks at least one item as accepted.
                                        if (rs != 6)
                                        {
                                            resultstr.AppendLine(plucode + "下载失败");
                                        }
                                        else
                                        {
                                            fg_addresult = true;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                Win32Uility.Disconnect(connId);
                            }
                            // Reached only after a successful connect. The continue for an
                            // unreachable scale skips it, so if every selected scale is
                            // unreachable the "select a scale" prompt appears.
                            fg_select = true;
                        }
                    }

                    if (!fg_select)
                    {
                        MsgBox.Show("请先选择要下传的电子秤IP列表！");
                    }

                    // With errors plus at least one success, a partial-success message is shown
                    // first. The error list always follows when there are errors. The full-success
                    // message appears only when there were no errors and something was accepted.
                    if (resultstr.Length > 0)
                    {
                        if (fg_addresult)
                        {
                            MsgBox.Show("部分下载成功!");
                        }
                    }

                    if (resultstr.Length > 0)
                    {
                        MsgBox.Show(resultstr.ToString());
                    }

                    if (resultstr.Length == 0 && fg_addresult)
                    {
                        MsgBox.Show("下载成功!");
                    }
                }
                else if (ls_barscale == "9" || ls_barscale == "F" || ls_barscale == "E" || ls_barscale == "O")
                {
                    // Codes "9", "F", "E" and "O" only check that the external program exists in
                    // the program folder and start it without waiting. For code "9", the save
                    // handler writes the IP list file dahua.ini.
                    if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe"))
                    {
                        MsgBox.ShowError(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe 不存在！\n\n请从驱动软件安装目录下把 dhbzdnplu.exe 复制到程序安装目录下。");
                        return;
                    }

                    Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe");
                }
                else if (ls_barscale == "A")//雅达
                {
                    // Code "A" returns without a message when the data file named by the filename
                    // field is missing.
                    string sourcedatafile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                    if (!File.Exists(sourcedatafile))
                    {
                        return;
                    }

                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            double destPort = 0;
                            double.TryParse(dr["port"].ToString(), out destPort);
                            // A blank, zero or non-numeric port falls back to 50021, the same
                            // value buttonEx1_Click puts into new rows for code "A".
                            destPort = destPort == 0 ? 50021 : destPort;
                            // A negative test result shows an error for that IP and moves on. The
                            // file is read again for each reachable scale.
                            double connresult = Win32Uility.scTestConnectAstra(dr["ip"].ToString().Trim(), destPort);
                            if (connresult < 0)
                            {
                                MsgBox.ShowError("连接秤 " + dr["ip"].ToString().Trim() + " 失败.");
                            }
                            else
                            {
                                StringBuilder sbSendData = new StringBuilder();

                                FileStream fs = new FileStream(sourcedatafile, FileMode.Open, FileAccess.Read);
                                StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("gb2312"));
                                // Every line is followed by "\n".
                                string line = sr.ReadLine();
                                while (line != null)
                                {
                                    sbSendData.Append(line);
                                    sbSendData.Append("\n");
                                    line = sr.ReadLine();
                                }

                                sr.Close();
                                fs.Close();

                                // The send result is stored but not checked, and this branch shows
                                // no final message.
                                connresult = Win32Uility.scSendPluAstra(sbSendData.ToString(), dr["ip"].ToString().Trim(), destPort);
                            }
                        }
                    }
                }
                else if (ls_barscale == "P")
                {
                    // Code "P": DBConfig.ini is deleted and rebuilt on each download, so scale
                    // entries from an earlier run do not carry over.
                    string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"DBConfig.ini";
                    if (System.IO.File.Exists(filename))
                    {
                        System.IO.File.Delete(filename);
                    }
                    SIIniFile.SetLocalSysParam("DB Init", "MaxThread", "20", filename);
                    SIIniFile.SetLocalSysParam("DB Init", "BCDFmt", pformat, filename);
                    SIIniFile.SetLocalSysParam("DB Init", "BCDTyp", ptype, filename);
                    SIIniFile.SetLocalSysParam("DB Init", "PluFont", "3", filename);
                    SIIniFile.SetLocalSysParam("DB Init", "IngreFont", "3", filename);
                    SIIniFile.SetLocalSysParam("DB Init", "DscFont", "3", filename);
                    SIIniFile.SetLocalSysParam("DB Init", "F1F2", GetParmValue("app_env", "pos_plu_freshno", "22"), filename);

                    string txFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"dbplu.txt";
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string scaleid = dr["id"].ToString().Trim();
                            // Each qualifying scale becomes a "DB Scale" key named by its id, with
                            // the value "<ip>,<program folder>dbplu.txt". Rows with the same id
                            // write the same key, and the later row wins.
                            SIIniFile.SetLocalSysParam("DB Scale", scaleid, dr["ip"].ToString().Trim() + "," + txFile, filename);
                        }
                    }

                    // Results 0 to 3 each show a message. Any other value shows nothing.
                    int result = Win32Uility.DBDownloadQuick(filename);
                    if (result == 0)
                    {
                        MsgBox.Show("下传成功!");
                    }
                    if (result == 1)
                    {
                        MsgBox.Show("无电子秤需要传送数据!");
                    }
                    if (result == 2)
                    {
                        MsgBox.Show("传输过程有错误!");
                    }
                    if (result == 3)
                    {
                        MsgBox.Show("未知错误!");
                    }
                }
                else if (ls_barscale == "Q")
                {
                    // Code "Q": the IPs of qualifying rows are joined with a leading '@' each, so
                    // two scales give "@ip1@ip2". The method returns silently when none qualify.
                    string tcplist = "";
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            tcplist += "@" + dr["ip"].ToString().Trim();
                        }
                    }
                    if (tcplist.Length == 0)
                    {
                        return;
                    }

                    string jhconfig = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale.ini";
                    string txfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                    // On first use the config file is created with a full set of defaults. The
                    // four keys written after this block are overwritten on every download.
                    if (!File.Exists(jhconfig))
                    {
                        SIIniFile.SetLocalSysParam("plu", "TxFile", "JHScaleT.txt", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "RxFile", "JHScaleR.txt", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "ResultFile", "JHScaleE.txt", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "TxFormat", "FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "RxFormat", "", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "UDPSearch", "5000", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "TCPList", "", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "TCPDevice", "192.168.1.101", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "ASKCMD", "", jhconfig);
                        SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", jhconfig);
                    }
                    SIIniFile.SetLocalSysParam("plu", "TxFile", txfile, jhconfig);
                    SIIniFile.SetLocalSysParam("plu", "TCPList", tcplist, jhconfig);
                    SIIniFile.SetLocalSysParam("plu", "ASKCMD", "0", jhconfig);
                    SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", jhconfig);

                    // The external program is started from the program folder without waiting, and
                    // no result is read back.
                    Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale_Win.exe");
                }
                else if (ls_barscale == "R")
                {
                    // Code "R": DownAllPLU is called once per qualifying row with the form handle,
                    // the row id as a long, the IP, the data file path, 0 and ','. long.Parse
                    // throws on a non-numeric id, and the call results are not checked.
                    string sourcedatafile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            Win32Uility.DownAllPLU(this.Handle.ToInt64(), long.Parse(dr["id"].ToString().Trim()), dr["ip"].ToString().Trim(), sourcedatafile, 0L, ',');
                        }
                    }
                    MsgBox.Show("下传结束!");
                }
                else if (ls_barscale == "B")
                {
                    StringBuilder resultstr = new StringBuilder();
                    string sourcedatafile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                    double destPort = 0;
                    // The whole file is read once as GB2312 and sent to every scale. ReadAllText
                    // throws if the file is missing, and an empty file ends the download silently.
                    string senddata = File.ReadAllText(sourcedatafile, System.Text.Encoding.GetEncoding("gb2312"));
                    if (senddata.Length == 0)
                    {
                        return;
                    }
                    // Carriage returns become spaces and line feeds stay: "a\r\nb" is sent as "a
                    // \nb".
                    senddata = senddata.Replace("\r", " ");
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            // A zero or unparseable port is replaced by 7061 and written back into
                            // the grid row, so a later save stores 7061.
                            double.TryParse(dr["port"].ToString(), out destPort);
                            if (destPort == 0)
                            {
                                dr["port"] = "7061";
                                destPort = 7061;
                            }
                            if (!File.Exists(sourcedatafile))
                            {
                                return;
                            }

                            double connresult = Win32Uility.scTestConnectAstra(dr["ip"].ToString().Trim(), destPort);
                            if (connresult < 0)
                            {
                                MsgBox.Show("连接秤 " + dr["ip"].ToString().Trim() + " 失败.");
                                continue;
                            }

                            connresult = Win32Uility.scSendPluAstra(senddata, dr["ip"].ToString().Trim(), destPort);
                            if (connresult < 0)
                            {
                                resultstr.Append("下传到秤" + dr["ip"].ToString().Trim() + "的数据失败.");
                            }
                        }
                        // This runs inside the foreach, so a message appears once for every
                        // selected row, carrying the failures gathered so far.
                        if (resultstr.Length > 0)
                        {
                            MsgBox.Show(resultstr.ToString());
                        }
                        else
                        {
                            MsgBox.Show("下传结束!");
                        }
                    }
                }
                else if (ls_barscale == "C" || ls_barscale == "L")
                {
                    // Codes "C" and "L" drive an external program installed at a fixed folder
                    // under Program Files. The download stops with a message if its tx.txt, rx.txt
                    // or executable is missing, and otherwise starts the program.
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

                    string dibalpath = @"c:\program files\dibalcom\";
                    string txfile = dibalpath + "TX.TXT";
                    // mode is fixed to "2", so every switch on it writes "-d <name>#<ip>:3000".
                    string emode = "0";
                    string mode = "2";
                    string groupno = "00";
                    string rxport1 = "3000";
                    string txport1 = "3001";
                    string rxport2 = "3000";
                    string txport2 = "3001";
                    int lines = 1;
                    int bits = 8;
                    int baud = 19200;
                    string parity = "";
                    bool fg_fail = false;
                    string failnames = "";
                    int count = 0;

                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        count++;
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        string ip = dr["ip"].ToString().Trim();
                        string name = dr["name"].ToString().Trim();

                        // For each selected scale, DIBCTRL.TXT is rewritten with the fixed
                        // settings and a single "-d" line for that scale. The test request follows
                        // in TX.TXT.
                        FileStream ctrlfs = new FileStream(dibalpath + "DIBCTRL.TXT", FileMode.Create, FileAccess.Write);
                        StreamWriter ctrlsw = new StreamWriter(ctrlfs, System.Text.Encoding.GetEncoding("gb2312"));
                        ctrlsw.WriteLine("-t TX.TXT");
                        ctrlsw.WriteLine("-r RX.TXT");
                        ctrlsw.WriteLine("-b " + bits);
                        ctrlsw.WriteLine("-v " + baud);
                        ctrlsw.WriteLine("-p " + parity);
                        ctrlsw.WriteLine("-P ");
                        ctrlsw.WriteLine("-a 0");
                        ctrlsw.WriteLine("-T 04,50");
                        ctrlsw.WriteLine("-I 1");
                        ctrlsw.WriteLine("-w 0");
                        ctrlsw.WriteLine("-f 0");
                        ctrlsw.WriteLine("-C 0");
                        ctrlsw.WriteLine("-D 25000");
                        ctrlsw.WriteLine("-R 25001");
                        ctrlsw.WriteLine("-e " + emode);
                        ctrlsw.WriteLine("-m " + mode);
                        ctrlsw.WriteLine("-L " + lines.ToString());
                        ctrlsw.WriteLine("-S 1");
                        ctrlsw.WriteLine("-i c:\\user\\scaleuser\\dibalcom\\InfoService\\");
                        ctrlsw.WriteLine("-A 1");
                        ctrlsw.WriteLine("-j " + txport1 + "," + rxport1);
                        ctrlsw.WriteLine("-k " + txport2 + "," + rxport2);
                        ctrlsw.WriteLine("-B COM1");
                        ctrlsw.WriteLine("-U 2");
                        switch (mode)
                        {
                            case "0":
                                ctrlsw.WriteLine("-d " + name + "#");
                                break;
                            case "1":
                                ctrlsw.WriteLine("-d " + name + "#" + ip + ":" + rxport1);
                                break;
                            case "2":
                                ctrlsw.WriteLine("-d " + name + "#" + ip + ":" + rxport2);
                                break;
                        }

                        FileStream txfs = new FileStream(txfile, FileMode.Create, FileAccess.Write);
                        StreamWriter txsw = new StreamWriter(txfs, System.Text.Encoding.GetEncoding("gb2312"));
                        // The test record is the scale name followed by "L200" and 124 zeros.
                        txsw.WriteLine(name + "L200" + "0".PadLeft(124, '0'));
                        FileStream flagfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                        txsw.WriteLine("s");
                        // This waits, with no timeout, until ctrl.txt no longer exists. The code
                        // does not delete it itself, so the wait depends on another process
                        // removing it.
                        while (File.Exists(dibalpath + "ctrl.txt"))
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        System.Threading.Thread.Sleep(20);
                        flagfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                        txsw.WriteLine("R");

                        // For up to 3 seconds, the first line of ctrl.txt is read and the wait
                        // ends when its third character is '*'. For example, "01*…" ends it.
                        DateTime starttime = DateTime.Now;
                        string answer = "";
                        bool fg_answer = true;
                        do
                        {
                            FileStream readfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Open, FileAccess.Read);
                            StreamReader readsr = new StreamReader(readfs, System.Text.Encoding.GetEncoding("gb2312"));
                            answer = readsr.ReadLine();
                            if (answer.Length >= 3 && answer.Substring(2, 1) == "*")
                            {
                                fg_answer = true;
                                break;
                            }
                        } while ((DateTime.Now - starttime).TotalSeconds <= 3);

                        if (!fg_answer)
                        {
                            fg_fail = true;
                            dr["tag"] = "0";
                            failnames += "称号:" + name + "\n";
                        }
                    }

                    // "S" is written into ctrl.txt, then the UI thread sleeps 5 seconds before the
                    // data file is built.
                    FileStream stopfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                    StreamWriter stopsw = new StreamWriter(stopfs, System.Text.Encoding.GetEncoding("gb2312"));
                    stopsw.WriteLine("S");
                    System.Threading.Thread.Sleep(5000);

                    string txdatafile = @"c:\program files\dibalcom\tx.txt";
                    if (((DataGridView)dgv1).SelectedRows.Count != count)
                    {
                        FileStream resetfs = new FileStream(dibalpath + "DIBCTRL.TXT", FileMode.Create, FileAccess.Write);
                        StreamWriter resetsw = new StreamWriter(resetfs, System.Text.Encoding.GetEncoding("gb2312"));
                        resetsw.WriteLine("-t TX.TXT");
                        resetsw.WriteLine("-r RX.TXT");
                        resetsw.WriteLine("-b " + bits);
                        resetsw.WriteLine("-v " + baud);
                        resetsw.WriteLine("-p " + parity);
                        resetsw.WriteLine("-P ");
                        resetsw.WriteLine("-a 0");
                        resetsw.WriteLine("-T 04,50");
                        resetsw.WriteLine("-I 1");
                        resetsw.WriteLine("-w 0");
                        resetsw.WriteLine("-f 0");
                        resetsw.WriteLine("-C 0");
                        resetsw.WriteLine("-D 25000");
                        resetsw.WriteLine("-R 25001");
                        resetsw.WriteLine("-e " + emode);
                        resetsw.WriteLine("-m " + mode);
                        resetsw.WriteLine("-L " + lines.ToString());
                        resetsw.WriteLine("-S 1");
                        resetsw.WriteLine("-i c:\\user\\scaleuser\\dibalcom\\InfoService\\");
                        resetsw.WriteLine("-A 1");
                        resetsw.WriteLine("-j " + txport1 + "," + rxport1);
                        resetsw.WriteLine("-k " + txport2 + "," + rxport2);
                        resetsw.WriteLine("-B COM1");
                        resetsw.WriteLine("-U 2");
                    }

                    // The final control file and the data file are opened together. Every selected
                    // scale's records go into one tx.txt, with each line prefixed by the scale
                    // name.
                    FileStream scalefs = new FileStream(dibalpath + "DIBCTRL.TXT", FileMode.Create, FileAccess.Write);
                    StreamWriter scalesw = new StreamWriter(scalefs, System.Text.Encoding.GetEncoding("gb2312"));
                    FileStream datafs = new FileStream(txdatafile, FileMode.Create, FileAccess.Write);
                    StreamWriter datasw = new StreamWriter(datafs, System.Text.Encoding.GetEncoding("gb2312"));
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        string ip = dr["ip"].ToString().Trim();
                        string name = dr["name"].ToString().Trim();
                        string tag = dr["tag"].ToString().Trim();
                        // Rows without an IP or name are skipped. Rows whose tag is not "1",
                        // including any set to "0" above, are skipped too.
                        if (ip.Length != 0 && name.Length != 0 && tag == "1")
                        {
                            switch (mode)
                            {
                                case "0":
                                    scalesw.WriteLine("-d " + name + "#");
                                    break;
                                case "1":
                                    scalesw.WriteLine("-d " + name + "#" + ip + ":" + rxport1);
                                    break;
                                case "2":
                                    scalesw.WriteLine("-d " + name + "#" + ip + ":" + rxport2);
                                    break;
                            }

                            foreach (DataRow itemdr in dataSource)
                            {
                                string item_name = itemdr["item_name"].ToString();
                                string item_no = itemdr["item_no"].ToString();
                                decimal price = decimal.Parse(itemdr["sale_price"].ToString());
                                string flow = itemdr["flow"].ToString();
                                string usedate = itemdr["usedate"].ToString();
                                int packvalue = 0;
                                int tarevalue = 0;
                                // labelformat is read from the app_env section of scaleaddress.ini
                                // (default "1") and later left-padded to 2 digits, so "1" becomes
                                // "01".
                                string labelformat = SIIniFile.GetLocalSysParam("app_env", "labelformat", "1", initFile);
                                // int.Parse throws on a blank or non-numeric partno.
                                int partno = int.Parse(itemdr["partno"].ToString());
                                int weighttype = 0;
                                // Here weighttype is 1 only when weighing equals the literal text
                                // shown. Other branches compare weighing with "2".
                                if (itemdr["weighing"].ToString() == "计数")
                                {
                                    weighttype = 1;
                                }

                                string line = "";
                                if (ls_barscale == "C")
                                {
                                    // Code "C" writes one "T2…M" record per item. The item number
                                    // is right-padded with zeros and cut to 6, so "123" becomes
                                    // "123000". The flow field keeps its last 3 characters: "5"
                                    // becomes "005", and "1234" becomes "234".
                                    line = "T2" + groupno + "M";
                                    line += (item_no + "0".PadRight(6, '0')).Substring(0, 6);
                                    line += ("0".PadRight(3, '0') + flow).Substring(flow.Length, 3);
                                    line += item_name.PadRight(18, ""[0]).Substring(0, 18);
                                    line += "000000";
                                    line += "000000000000000000000000";
                                    // The price is scaled by 100 and formatted to at least 5
                                    // digits: 12.5 becomes "01250".
                                    line += (price * 100).ToString("00000");
                                    line += "000000";
                                    line += "000000";
                                    line += weighttype.ToString();
                                    if ((usedate ?? "").Trim().Length == 0)
                                    {
                                        usedate = "0";
                                    }
                                    // A blank use date becomes "0", then "000000". A date of "7"
                                    // becomes "000007".
                                    line += usedate.PadLeft(6, '0');
                                    line += packvalue.ToString().PadLeft(6, '0');
                                    line += (tarevalue * 1000).ToString().PadLeft(5, '0');
                                    line += labelformat.PadLeft(2, '0');
                                    line += "000000";
                                    // partno is left-padded to 4 digits: 12 becomes "0012".
                                    line += partno.ToString().PadLeft(4, '0');
                                    line += "0000000";
                                    line += "000000";
                                    line += "000000";
                                    datasw.WriteLine(name + line);
                                }
                                else
                                {
                                    // Code "L" writes two records per item. The first is a "T2…A"
                                    // record holding the name and an 8-digit price, so 12.5
                                    // becomes "00001250".
                                    line = "T2" + groupno + "A";
                                    line += (item_no + "0".PadRight(6, '0')).Substring(0, 6);
                                    line += ("0".PadRight(3, '0') + flow).Substring(flow.Length, 3);
                                    line += item_name.PadRight(24, ""[0]).Substring(0, 24);
                                    line += "000000000000000000000000";
                                    line += (price * 100).ToString("00000000");
                                    line += "0".PadRight(34, '0');
                                    datasw.WriteLine(name + line);

                                    // The second record is an "L3" record with the weigh type, use
                                    // date, pack, tare and department fields, padded with zeros to
                                    // 128 characters.
                                    line = "L3" + groupno;
                                    line += (item_no + "0".PadRight(6, '0')).Substring(0, 6);
                                    line += weighttype.ToString();
                                    if ((usedate ?? "").Trim().Length == 0)
                                    {
                                        usedate = "0";
                                    }
                                    line += usedate.PadLeft(6, '0');
                                    line += packvalue.ToString().PadLeft(6, '0');
                                    line += (tarevalue * 1000).ToString().PadLeft(5, '0');
                                    line += "0000";
                                    line += "0000";
                                    line += partno.ToString().PadLeft(4, '0');
                                    line += "00";
                                    line = line.PadRight(128, '0');
                                    datasw.WriteLine(name + line);
                                }

                                string memo1 = itemdr["other3"].ToString();
                                string memo2 = itemdr["other4"].ToString();
                                string memo3 = itemdr["other5"].ToString();
                                // Memo records are written only when checkBox1 is checked. There
                                // is one record for each non-blank other3, other4 or other5,
                                // numbered 1 to 3 by its position.
                                if (checkBox1.Checked)
                                {
                                    string[] memos = new string[] { memo1, memo2, memo3 };
                                    for (int m = 0; m < memos.Length; m++)
                                    {
                                        if (memos[m].Trim().Length > 0)
                                        {
                                            if (ls_barscale == "C")
                                            {
                                                line = "T3" + groupno;
                                                line += item_no.PadLeft(6, '0');
                                                line += (m + 1).ToString();
                                                line += memos[m].PadRight(18, ""[0]);
                                            }
                                            else
                                            {
                                                line = "L4" + groupno;
                                                line += item_no.PadLeft(6, '0');
                                                line += (m + 1).ToString();
                                                line += memos[m].PadRight(48, ""[0]);
                                                line = line.PadRight(128, '0');
                                            }
                                            datasw.WriteLine(name + line);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Writing "s" and then "R" into ctrl.txt triggers the send. The result is then
                    // read from TX.TXT.
                    FileStream sendfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                    StreamWriter sendsw = new StreamWriter(sendfs, System.Text.Encoding.GetEncoding("gb2312"));
                    sendsw.WriteLine("s");
                    FileStream resendfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                    sendsw.WriteLine("R");

                    DateTime sendtime = DateTime.Now;
                    string reply = "";
                    bool fg_success = false;
                    do
                    {
                        // For up to 5 seconds, the first line of TX.TXT is polled. A blank line
                        // ends the wait with a failure message. A '*' in the second or third
                        // character counts as success.
                        FileStream replyfs = new FileStream(txfile, FileMode.Open, FileAccess.Read);
                        StreamReader replysr = new StreamReader(replyfs, System.Text.Encoding.GetEncoding("gb2312"));
                        reply = replysr.ReadLine();
                        if (reply.Trim().Length == 0)
                        {
                            MsgBox.Show("下传失败！");
                            break;
                        }
                        if (reply.Substring(1, 1) == "*" || reply.Substring(2, 1) == "*")
                        {
                            fg_success = true;
                            break;
                        }
                    } while ((DateTime.Now - sendtime).TotalSeconds <= 5);

                    if (fg_success)
                    {
                        // After success, the whole file is re-read every 2 seconds, padded to at
                        // least 133 characters, and its last 133 are checked. The loop continues
                        // while '*' is at index 0 or after index 10. It ends when '*' is at index
                        // 1 to 10 or is absent (IndexOf -1).
                        do
                        {
                            FileStream replyfs = new FileStream(txfile, FileMode.Open, FileAccess.Read);
                            StreamReader replysr = new StreamReader(replyfs, System.Text.Encoding.GetEncoding("gb2312"));
                            reply = replysr.ReadToEnd().PadRight(133);
                            System.Threading.Thread.Sleep(2000);
                        } while (reply.Substring(reply.Length - 133).IndexOf("*") == 0 || reply.Substring(reply.Length - 133).IndexOf("*") > 10);
                    }
                    if (fg_success)
                    {
                        MsgBox.Show("下传成功！");
                    }
                    if (fg_fail)
                    {
                        MsgBox.Show("以下电子秤无法通信:\n" + failnames);
                    }
                    FileStream endfs = new FileStream(dibalpath + "ctrl.txt", FileMode.Create, FileAccess.Write);
                    sendsw.WriteLine("S");
                }
                else if (ls_barscale == "M")
                {
                    // Code "M" needs BC\plu.txt and BC.exe in the program folder. For each
                    // qualifying row, IP_Address.txt is rewritten with the single line "1,<ip>"
                    // and Win32Uility.RunWait is called, so scales are handled one after another.
                    string plufile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\plu.txt";
                    string ipfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\IP_Address.txt";
                    string exefile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC.exe";
                    if (!File.Exists(plufile))
                    {
                        MsgBox.Show(plufile + "不存在，不能下传！");
                        return;
                    }
                    if (!File.Exists(exefile))
                    {
                        MsgBox.Show(exefile + "不存在，不能下传！");
                        return;
                    }
                    foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                    {
                        DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                        if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                        {
                            string ipline = "1," + dr["ip"].ToString().Trim();
                            using (FileStream fs = new FileStream(ipfile, FileMode.Create, FileAccess.Write))
                            {
                                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312")))
                                {
                                    sw.WriteLine(ipline);
                                }
                            }
                            Win32Uility.RunWait(exefile, 1u);
                        }
                    }
                    MsgBox.Show("下传结束!");
                }
                else if (ls_barscale == "N")
                {
                    // Code "N" requires the input file and the config file that Load creates. It
                    // then calls PLUTransferFunc with no arguments. Afterwards it only checks that
                    // the log file exists and does not read its contents.
                    string pluinfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PLUIN.txt";
                    string configfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bizerbaconfig.ini";
                    string logfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TransferLog.txt";
                    if (!File.Exists(pluinfile))
                    {
                        MsgBox.Show(pluinfile + "不存在，不能下传！");
                        return;
                    }
                    if (!File.Exists(configfile))
                    {
                        MsgBox.Show(configfile + "不存在，不能下传！");
                        return;
                    }
                    Win32Uility.PLUTransferFunc();
                    if (!File.Exists(logfile))
                    {
                        MsgBox.Show(logfile + "不存在，传输反馈结果文件不存在！");
                        return;
                    }
                }
                else if (ls_barscale == "K")
                {
                    string itemsfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopitems.txt";
                    if (!File.Exists(itemsfile))
                    {
                        MsgBox.Show("dibalscopitems.txt不存在!");
                        return;
                    }
                    // Code "K" needs the items file in the program folder. DataSend's string
                    // result is mapped to messages: "OK" is success, "no comml.dll" and "" are
                    // failures, and any other text is shown as the list of scales that failed.
                    string sendresult = Win32Uility.DataSend();
                    switch (sendresult)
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
                            MsgBox.Show("数据下传到以下电子秤时失败：\r\n" + sendresult);
                            break;
                    }
                }
            }
            finally
            {
                waiting1.Visible = false;
            }
        }
        /// <summary>
        /// 获取IP的端口号
        /// </summary>
        /// <param name="szIPAddr">IP地址</param>
        /// <returns></returns>
        int GetPortFromIP(string szIPAddr)
        {
            // The port is 2000 plus the fourth dot-separated part: "a.b.c.23" gives 2023. With
            // fewer than four parts the result is 0. int.Parse throws if the fourth part is not a
            // number.
            string[] IpInfo = szIPAddr.Split('.');
            if (IpInfo != null && IpInfo.Length >= 4)
            {
                return 2000 + int.Parse(IpInfo[3]);
            }
            return 0;
        }
        /// <summary>
        /// 复制字符串
        /// </summary>
        /// <param name="dstbyt">目标字节</param>
        /// <param name="srcstr">来源字符串</param>
        void SetBytes(byte[] dstbyt, string srcstr)
        {
            // The text is encoded with Encoding.Default and copied from the start of dstbyt. Text
            // longer than the buffer is cut off. Shorter text leaves the rest of dstbyt unchanged,
            // and no terminator is added.
            byte[] srcbyt = System.Text.Encoding.Default.GetBytes(srcstr);
            System.Buffer.BlockCopy(srcbyt, 0, dstbyt, 0, Math.Min(srcbyt.Length, dstbyt.Length));
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            DataRow dr = weighterSet.NewRow();
            // The new id is the highest id plus one, or 1 when the table is empty. Ids 1, 2 and 5
            // give 6.
            int id = weighterSet.Compute("Max(id)", "") == DBNull.Value ? 0 : (int)weighterSet.Compute("Max(id)", "");
            if (id == 0)
                dr[0] = "1";
            else
                dr[0] = id + 1;
            // Columns are set by position, which relies on weighterSet's column order: 1 name, 2
            // ip, 3 port, 4 describe, 5 tag. Tag "1" makes the new row eligible for download.
            dr[1] = "";
            dr[2] = "";
            dr[3] = "";
            dr[4] = "";
            dr[5] = "1";

            if (ls_barscale == "A")
            {
                // New rows for code "A" start with the same default port the "A" download falls
                // back to.
                dr[3] = "50021";
            }
            weighterSet.Rows.Add(dr);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // Removes the selected rows from the bound table. Nothing reaches the INI files until
            // Save is clicked.
            DataTable dt = dgv1.DataSource as System.Data.DataTable;
            if (((DataGridView)dgv1).CurrentRow != null)
            {
                int count = ((DataGridView)dgv1).SelectedRows.Count;
                // i-- and i++ cancel out while count drops by one, so each pass removes
                // SelectedRows[0]. With 3 rows selected, index 0 is removed three times and the
                // loop ends when count reaches 0.
                for (int i = 0; i < count; i--, count--, i++)
                {
                    dt.Rows.Remove((((DataGridView)dgv1).SelectedRows[i].DataBoundItem as DataRowView).Row);
                }
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            string iPBindFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "scaleaddress.ini";
            string dahuafilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dahua.ini";
            string dhtimefilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhtime.ini";
            string dibalsystemfilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";

            // An empty grid saves nothing, so the INI files keep their previous scale list.
            if (((DataGridView)dgv1).Rows.Count == 0)
            {                                        //没有电子秤信息需要保存
                return;
            }

            // For code "K" the fallback list file is deleted and rebuilt. It gets the row count
            // and two fixed settings, and then one section per row, named scale01, scale02 and so
            // on.
            if (ls_barscale == "K")
            {
                if (File.Exists(dibalsystemfilename))
                    File.Delete(dibalsystemfilename);
                SIIniFile.SetLocalSysParam("config", "scales", ((DataGridView)dgv1).Rows.Count.ToString(), dibalsystemfilename);
                SIIniFile.SetLocalSysParam("config", "showWindow", "0", dibalsystemfilename);
                SIIniFile.SetLocalSysParam("config", "closeTime", "-1", dibalsystemfilename);
            }

            int j = 0;
            // Every grid row is saved, selected or not, as sections "1" to "n" of
            // scaleaddress.ini. Sections beyond n from an earlier save stay in the file, but Load
            // ignores them because it reads only up to THREADNUM.
            foreach (DataGridViewRow dgvr in ((DataGridView)dgv1).Rows)
            {
                j++;
                DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                if (ls_barscale == "K")
                {
                    string str_j = j.ToString("00");
                    SIIniFile.SetLocalSysParam("scale" + str_j, "MasterAddress", dr["id"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "IPAddress", dr["ip"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "TxPort", dr["port"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "RxPort", dr["as_rxport"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "Model", dr["as_model"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "Display", dr["as_display"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "Sections", dr["as_sections"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "Group", dr["as_group"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "LogsPath", dr["as_logpath"].ToString().Trim(), dibalsystemfilename);
                    SIIniFile.SetLocalSysParam("scale" + str_j, "type_id", dr["type_id"].ToString().Trim(), dibalsystemfilename);
                }

                SIIniFile.SetLocalSysParam(j.ToString(), "id", dr["id"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "ip", dr["ip"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "port", dr["port"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "name", dr["name"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "desc", dr["describe"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "RxPort", dr["as_rxport"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "Model", dr["as_model"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "Display", dr["as_display"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "Sections", dr["as_sections"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "Group", dr["as_group"].ToString().Trim(), iPBindFile);
                SIIniFile.SetLocalSysParam(j.ToString(), "LogsPath", dr["as_logpath"].ToString().Trim(), iPBindFile);
            }
            // THREADNUM is written last, set to the number of rows just saved, so the next Load
            // reads back exactly these sections.
            SIIniFile.SetLocalSysParam("CONFIG", "THREADNUM", j.ToString(), iPBindFile);

            // Some codes save extra settings. Code "1" stores the bin folder and code "8" the font
            // text, both read back by Load. Code "9" rewrites two files in the program folder.
            switch (ls_barscale)
            {
                case "1":
                    SetLocalSysParam("app_env", "Dj_bin_directory", textBox1.Text);
                    break;
                case "4":
                    break;
                case "8":
                    SetLocalSysParam("app_env", "sm80xp_namefont", cbBBarscale.Text);
                    break;
                case "9"://大华
                    using (FileStream fs = new FileStream(dahuafilename, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312")))
                        {
                            // For code "9" the IP file lists only the selected, tagged rows with
                            // an IP, not every row. dhtime.ini always gets the same three lines.
                            foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                            {
                                DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                                if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                                {
                                    sw.WriteLine(dr["ip"].ToString());
                                }
                            }
                        }
                    }
                    using (FileStream fs = new FileStream(dhtimefilename, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312")))
                        {
                            sw.WriteLine("1000");
                            sw.WriteLine("1200");
                            sw.WriteLine("800");
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx6_Click(object sender, EventArgs e)
        {
            // Closes the dialog with OK without saving. Changes made since the last Save are not
            // written.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 增量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx5_Click(object sender, EventArgs e)
        {
            // Acts only for code "7", although Load also shows the button for "N" and "R".
            // addprice gets this form's handle, and its results are mapped to the same messages as
            // the "7" download.
            if (ls_barscale == "7")//新道林
            {
                StringBuilder resultstr = new StringBuilder();
                string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
                foreach (DataGridViewRow dgvr in dgv1.SelectedRows)
                {
                    DataRow dr = (dgvr.DataBoundItem as DataRowView).Row;
                    if (dr["tag"].ToString() == "1" && dr["ip"].ToString().Trim().Length > 0)
                    {
                        string ip = dr["id"].ToString().Trim();
                        int result = Win32Uility.addprice(this.Handle.ToInt32(), dr["ip"].ToString().Trim(), filename);
                        switch (result)
                        {
                            case -1://打开连接出错
                                resultstr.Append(ip);
                                resultstr.Append("号秤，打开错误；");
                                break;
                            case -2://动态库载入或使用出错
                                resultstr.Append(ip);
                                resultstr.Append("号秤，Socket.dll库文件错误；");
                                break;
                            case -3://网络连接失败
                                resultstr.Append(ip);
                                resultstr.Append("号秤，网络连接错误； ");
                                break;
                            case -4://网络异步模式失败
                                resultstr.Append(ip);
                                resultstr.Append("号秤，网络异步模式错误；");
                                break;
                            case -5://发送数据失败
                                resultstr.Append(ip);
                                resultstr.Append("号秤，发送数据错误； ");
                                break;
                            case -6://接受数据失败
                                resultstr.Append(ip);
                                resultstr.Append("号秤，接受数据错误； ");
                                break;
                            case -7://通讯超时
                                resultstr.Append(ip);
                                resultstr.Append("号秤，通讯超时错误； ");
                                break;
                            case -8://接受数据校验和错误
                                resultstr.Append(ip);
                                resultstr.Append("号秤，接收数据校和错误； ");
                                break;
                            case -9:
                                resultstr.Append(ip);
                                resultstr.Append("号秤，增加plu库错误；");
                                break;
                            case -10:
                                resultstr.Append(ip);
                                resultstr.Append("号秤，秤返回错误； ");
                                break;
                        }
                    }
                    // Inside the foreach, so a message appears once for every selected row with
                    // the text gathered so far.
                    MsgBox.Show("下传结束！" + "  " + resultstr);
                }
            }
        }
        /// <summary>
        /// 选择电子秤Bin目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx8_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder fills textBox1. It is stored in app_env only when Save is
                // clicked under code "1".
                textBox1.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// 电子秤信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx7_Click(object sender, EventArgs e)
        {
            // Opens the info form modally. The using block disposes it after it closes.
            using (FrmEWDownload f = new FrmEWDownload())
            {
                f.ShowDialog();
            }
        }
        /// <summary>
        /// 秤盘机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Handler of button1, which the designer hides. It opens the settings form through the
            // FrmPDJset alias.
            using (FrmPDJset f = new FrmPDJset())
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// 全选和全部取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSelectALL_Click(object sender, EventArgs e)
        {
            if (dgv1.RowCount > 0)
            {
                // Toggles the selection. If not every visible cell is selected, every row is
                // selected; if all are, every row is deselected. Because the grid uses full-row
                // selection, selecting all rows selects every cell.
                if (!dgv1.AreAllCellsSelected(false))
                {
                    for (Int32 i = 0; i < dgv1.RowCount; i++)
                    {
                        dgv1.Rows[i].Selected = true;
                    }
                }
                else
                {
                    for (Int32 i = 0; i < dgv1.RowCount; i++)
                    {
                        dgv1.Rows[i].Selected = false;
                    }
                }
            }
        }
    }
}
