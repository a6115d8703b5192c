/*
 * Lets the user pick electronic scales in a grid and builds the data files handed to them.
 * GenerateFile writes one data file for a scale type code, choosing its name, folder, encoding and
 * wrapper lines from that code and taking one line per row of dataSource from writeToLocal.
 * btnMore builds that file for type "7" and passes its full path, with the IP of each checked row,
 * to Win32Uility.addprice, then reports the return code. CommandXml and DevicesXml write XML files
 * that point at a data file, and ConnectToScale pings a scale. GetParmValue reads settings from
 * the INI file or from the _sysData table, so InitData must run before GetParmValue takes the
 * table path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
//using SIExcel;
//using SolarViews.DBF;
//using SolarViews.DBFLibrary.Exceptions;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Xml;
using EVMETOR.ExControls;

namespace EVMETOR.ElectronicScale
{
    public partial class FrmElectronicWeigher : FrmBasic
    {
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Despite its name, this flips the checkbox of every row. Checked rows become
            // unchecked and unchecked rows become checked.
            if (dgv1.RowCount > 0)
            {
                for (int i = 0; i < dgv1.RowCount; i++)
                {
                    // EditedFormattedValue is read so that a checkbox the user is still editing
                    // counts as its current, unsaved state.
                    if (dgv1.Rows[i].Cells[0].EditedFormattedValue.ToString() == "True")
                        dgv1.Rows[i].Cells[0].Value = false;
                    else
                        dgv1.Rows[i].Cells[0].Value = true;
                }
            }
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // The data file is written before any row is checked, so it is rebuilt even when the
            // method returns at the "no scale selected" message. The result goes into the form's
            // filename field.
            filename = this.GenerateFile("7");
            MessageBox.Show("温馨提示：此功能仅支持【7:太航】电子秤传输\r\n点击确定继续传输");
            List<DataGridViewRow> DGVRows = new List<DataGridViewRow>();
            for (int i = 0; i < this.dgv1.Rows.Count;i++ )
            {
                string type_id = dgv1.Rows[i].Cells["type_id"].EditedFormattedValue.ToString();
                // An empty type cell falls back to the form-wide ls_barscale. Otherwise only the
                // first character is compared, so "7:xxx" matches "7", and a two-character code
                // such as "10" is read as "1".
                type_id = string.IsNullOrEmpty(type_id) ? ls_barscale : type_id.Substring(0, 1);
                if (dgv1.Rows[i].Cells[0].EditedFormattedValue.ToString() == "True" && type_id == "7")
                {
                    DGVRows.Add(dgv1.Rows[i]);
                }
            }
            if (DGVRows.Count == 0)
            {
                MessageBox.Show("请先选择一个太航电子秤！");
                return;
            }
            // Each selected row gets its own transfer and its own message box, one after another
            // on the UI thread.
            foreach (DataGridViewRow row in DGVRows)
            {
                DataRow currWeighter = (row.DataBoundItem as DataRowView).Row;
                // GenerateFile returns a path relative to the application base, so the base
                // directory is prepended here to give the full path.
                string pathname = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename;
                // The builder is created once per row, so each message box lists only that row's
                // error.
                StringBuilder Devids = new StringBuilder();
                //宁波太航
                if (currWeighter["tag"].ToString() == "1" && currWeighter["ip"].ToString().Trim().Length > 0)
                {
                    string ls_devid = currWeighter["id"].ToString().Trim();
                    // The form's window handle, the trimmed IP and the full data file path are
                    // passed. Only the negative return codes handled below produce text.
                    int a = Win32Uility.addprice(Handle.ToInt32(), currWeighter["ip"].ToString().Trim(), pathname);
                    // A return value outside -1..-10, such as 0, adds nothing, so the message then
                    // holds only the end text.
                    switch (a)
                    {
                        case -1: Devids.Append(ls_devid); Devids.Append("号秤，打开错误；"); break;
                        case -2: Devids.Append(ls_devid); Devids.Append("号秤，Socket.dll库文件错误；"); break;
                        case -3: Devids.Append(ls_devid); Devids.Append("号秤，网络连接错误； "); break;
                        case -4: Devids.Append(ls_devid); Devids.Append("号秤，网络异步模式错误；"); break;
                        case -5: Devids.Append(ls_devid); Devids.Append("号秤，发送数据错误； "); break;
                        case -6: Devids.Append(ls_devid); Devids.Append("号秤，接受数据错误； "); break;
                        case -7: Devids.Append(ls_devid); Devids.Append("号秤，通讯超时错误； "); break;
                        case -8: Devids.Append(ls_devid); Devids.Append("号秤，接收数据校和错误； "); break;
                        case -9: Devids.Append(ls_devid); Devids.Append("号秤，增加plu库错误；"); break;
                        case -10: Devids.Append(ls_devid); Devids.Append("号秤，秤返回错误； "); break;
                    }
                    MessageBox.Show("下传结束！  " + Devids.ToString());
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void dgv1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Writes a setting through SIIniFile into the file named by _strInitFile.
        /// </summary>
        protected virtual void SetLocalSysParam(string dic, string objVarId, string objValue)
        {
            SIIniFile.SetLocalSysParam(dic, objVarId, objValue, _strInitFile);
        }

        /// <summary>
        /// Reads a setting from the _strInitFile INI file. The given default is passed on to
        /// SIIniFile.
        /// </summary>
        protected virtual string GetLocalSysParam(string dic, string objVarId, string defalutVal)
        {
            return SIIniFile.GetLocalSysParam(dic, objVarId, defalutVal, _strInitFile);
        }

        /// <summary>
        /// Loads the system parameter table for the current branch and POS. GetParmValue filters
        /// this table directly, so on that path it needs this to have run first.
        /// </summary>
        protected void InitData()
        {
            MainBLL main = new MainBLL();
            _sysData = main.GetSystemData(GParam.BranchNo, GParam.POS_ID);
        }

        /// <summary>
        /// 初始化电子秤类别及视图控件（表格）
        /// </summary>
        private void InitWeighters()
        {
            //电子秤视图
            List<object> args = ls_barscale == "K" ? GetBalanceItemColumsK345() : GetBalanceItemColums();
            // The column layout depends on ls_barscale: "K" gets separate send and receive port
            // columns, while every other type gets a single port column. The grid is then bound to
            // weighterSet, whose column names must match the parameter names used below.
            GridControl.SetDataGridViewColumns(dgv1, args, this.Name, 1);
            dgv1.DataSource = weighterSet;
        }

        /// <summary>
        /// Column set for type "K". Unlike GetBalanceItemColums, it has a receive port column
        /// (as_rxport), and its type_id column is plain text, not a combo box.
        /// </summary>
        public List<object> GetBalanceItemColumsK345()
        {
            List<object> args = new List<object> {
                new DataColumnParm("check", "选择", 60, AlignmentMethod.Center, false) { ColumnCtl = ColumnControl.CheckBox }  ,
                new DataColumnParm("Increment", "是否增量", 60, AlignmentMethod.Center, false) { ColumnCtl = ColumnControl.CheckBox }  ,
                new DataColumnParm("id", "秤号", 60, AlignmentMethod.Center, false)  ,
                new DataColumnParm("name", "秤名", 90, AlignmentMethod.Center, false)  ,
                new DataColumnParm("ip", "IP地址", 120, AlignmentMethod.Center, false)  ,
                new DataColumnParm("port", "发送端口", 100, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_rxport", "接收端口", 100, AlignmentMethod.Center, false)  ,
                new DataColumnParm("type_id", "电子秤型号", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("describe", "描述", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_model", "电子秤子类", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_group", "组号", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.Center, false) ,
                new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.Center, false) ,
                new DataColumnParm("tag", "", 100, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, false, true)
            };
            // The trailing "tag" column takes the extra constructor arguments. btnMore and
            // DevicesXml only act on rows whose tag value is "1".
            return args;
        }

        /// <summary>
        /// Default column set for every type other than "K". It has one port column, and type_id is
        /// shown as a combo box.
        /// </summary>
        public List<object> GetBalanceItemColums()
        {
            List<object> args = new List<object> {
                new DataColumnParm("check", "选择", 60, AlignmentMethod.Center, false) { ColumnCtl = ColumnControl.CheckBox }  ,
                new DataColumnParm("Increment", "是否增量", 60, AlignmentMethod.Center, false) { ColumnCtl = ColumnControl.CheckBox }  ,
                new DataColumnParm("id", "秤号", 60, AlignmentMethod.Center, false)  ,
                new DataColumnParm("name", "秤名", 90, AlignmentMethod.Center, false)  ,
                new DataColumnParm("ip", "IP地址", 120, AlignmentMethod.Center, false)  ,
                new DataColumnParm("port", "端口", 100, AlignmentMethod.Center, false)  ,
                new DataColumnParm("type_id", "电子秤型号", 150, AlignmentMethod.Center, false) { ColumnCtl = ColumnControl.CombBox }  ,
                new DataColumnParm("describe", "描述", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_model", "电子秤子类", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_display", "显示类型", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_sections", "电子秤所属部门", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_group", "组号", 150, AlignmentMethod.Center, false)  ,
                new DataColumnParm("as_logpath", "日志文件路径", 150, AlignmentMethod.Center, false) ,
                new DataColumnParm("as_result", "传输备注", 150, AlignmentMethod.Center, false) ,
                new DataColumnParm("tag", "", 100, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, false, true)
            };
            return args;
        }

        // 进度回调函数
        public void OnProgressEvent_WaitFor(UInt32 nErrorCode, UInt32 Index, UInt32 Total, IntPtr lpUserData)
        {
            // Only the error code decides the outcome, and Index, Total and lpUserData are
            // ignored. Codes 0, 1 and 2 return silently, 0x102 and 0x108 show their own messages,
            // and any other code shows a generic failure.
            switch (nErrorCode)
            {
                case 0x00000102:
                    MessageBox.Show("无法打开输入文件");
                    break;
                case 0x00000108:
                    MessageBox.Show("无法连接");
                    break;

                case 0x00000000:
                    break;

                case 0x00000001:  //用户退出
                    break;


                case 0x00000002:
                    break;

                default:
                    MessageBox.Show("Proc Failed!");
                    break;
            }
        }

        public UInt32 MakeHostToDWord(string sHost)
        {
            int i;
            string[] sHost4 = null;
            UInt32 result = 0;

            sHost4 = sHost.Split('.');

            // Any string that does not split into exactly four parts, including an empty string or
            // a host name without three dots, returns 0 without further parsing.
            if (sHost4.Length != 4)
            {
                return result;
            }

            for (i = 0; i < sHost4.Length; i++)
            {
                // Convert.ToUInt32 throws on a non-numeric or negative part. A part above 255
                // returns 0.
                if ((Convert.ToUInt32(sHost4[i]) >= 0) && (Convert.ToUInt32(sHost4[i]) <= 0xFF))
                {
                    // Part i is shifted by (3 - i) * 8 bits, so the parts land in bytes 3, 2, 1
                    // and 0. The result is a sum, and since each part is at most 255 the bytes
                    // cannot overlap.
                    result += Convert.ToUInt32((Convert.ToUInt32(sHost4[i]) << ((3 - i) * 8)));
                }
                else
                {
                    return 0;
                }
            }

            return result;
        }


        // 进度回调函数
        public static void OnProgressEvent(UInt32 nErrorCode, UInt32 Index, UInt32 Total, IntPtr lpUserData)
        {
            // This static variant shows the Total count on success (code 0). It shows a stop
            // message for code 2, stays silent for code 1 and shows a generic failure for anything
            // else.
            switch (nErrorCode)
            {
                case 0x00000000:
                    MessageBox.Show(string.Format("Complete, Total: {0}", Total));
                    break;

                case 0x00000002:  //用户停止


                    MessageBox.Show("Proc Stop!");
                    break;


                case 0x00000001:  //用户退出
                    break;

                default:
                    MessageBox.Show("Proc Failed!");
                    break;
            }
        }

        /// <summary>
        /// 生成命令XML
        /// </summary>
        /// <param name="file">要下载的文件</param>
        /// <param name="filePath">要生产的文件路径</param>
        private string CommandXml(string file, string filePath)
        {
            // A fresh GUID is used for each command file, so repeated calls never overwrite one
            // another. Only the bare file name is returned, not the full path.
            string xmlFile = Guid.NewGuid().ToString("D") + ".xml";

            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;

            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);

            StringBuilder Commands = new StringBuilder();
            Commands.AppendLine("<Commands>");
            Commands.AppendLine("<Command>");
            Commands.AppendLine("<CommandID>Item_Update</CommandID>");
            Commands.AppendLine("<CommandText>Item</CommandText>");
            Commands.AppendLine("<Control>Update</Control>");
            // The file value is inserted as raw text without escaping, so a name containing "&" or
            // "<" makes LoadXml throw.
            Commands.AppendLine(string.Format("<DataFile>{0}</DataFile>",file));
            Commands.AppendLine("<ClearData>false</ClearData>");        //是否清除plu信息
            Commands.AppendLine("</Command>");
            Commands.AppendLine("</Commands>");

            string xmlStr = Commands.ToString();
            doc.LoadXml(xmlStr);
            // The XML is parsed before saving, so malformed markup fails here and no file is
            // written.
            doc.Save(Path.Combine(filePath, xmlFile));

            return xmlFile;
        }
        /// <summary>
        /// 生成设备XML
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="filePath"></param>
        private void DevicesXml(string Command, string filePath)
        {
            // Writes exactly one Scale element with DeviceID and ScaleNo fixed at 1. All
            // qualifying scales go into the same ConnectParams list, and the result always
            // overwrites DeviceList.xml in filePath.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;

            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);


            StringBuilder Devices = new StringBuilder();
            Devices.AppendLine("<Devices>");

            Devices.AppendLine("<Scale>");
            Devices.AppendLine("<DeviceID>1</DeviceID>");     //设备ID
            Devices.AppendLine("<ScaleNo>1</ScaleNo>");   //设备秤号
            Devices.AppendLine("<ScaleType>bPlus</ScaleType>");  //电子秤类型

            Devices.AppendLine("<ConnectType>Network</ConnectType>");       //秤连接类型
            Devices.AppendLine("<ConnectParams>");
            // SelectedRows are the highlighted grid rows, not the rows whose checkbox is ticked,
            // which is what btnMore uses. Rows whose tag is not "1", or whose IP is blank, are
            // skipped.
            foreach (DataGridViewRow item in dgv1.SelectedRows)
            {
		        DataRow currWeighter = (item.DataBoundItem as DataRowView).Row;
                if (currWeighter["tag"].ToString() == "1" && currWeighter["ip"].ToString().Trim().Length > 0)
                {
                    string ip = currWeighter["ip"].ToString().Trim();
                    string port = currWeighter["port"].ToString().Trim();
                    if (string.IsNullOrEmpty(port))
                    {
                        // A blank port falls back to 3001.
                        port = "3001";
                    }
                    Devices.AppendLine(string.Format("<NetworkParams Address=\"{0}\" Port=\"{1}\"/>",ip,port));
                }
            }
            Devices.AppendLine("</ConnectParams>");
            //取参数小数点位数配置模式
            string pos_wgtxsw_format = GetParmValue("app_env", "pos_wgtxsw_format", "0");
            string digits = "2";
            // The digit count comes after the second character only when the setting starts with
            // "1" and has at least two characters. For example, "1,3" gives "3", while the default
            // "0" keeps "2". A value of exactly two characters, such as "13", gives an empty
            // DecimalDigits element.
            if (!string.IsNullOrEmpty(pos_wgtxsw_format) && pos_wgtxsw_format.Length >= 2 && pos_wgtxsw_format.Substring(0, 1).Equals("1"))//倍加福小数点位数处理
            {
                digits = pos_wgtxsw_format.Substring(2).ToString();
            }
            Devices.AppendLine(string.Format("<DecimalDigits>{0}</DecimalDigits>", digits));   //小数点位
            // Command is written here as the scale's DataFile, so it should be the name of a data
            // file that exists in filePath.
            Devices.AppendLine(string.Format("<DataFile>{0}</DataFile>",Command));
            Devices.AppendLine("</Scale>");
            Devices.AppendLine("</Devices>");

            string xmlStr = Devices.ToString();

            doc.LoadXml(xmlStr);
            doc.Save(Path.Combine(filePath, "DeviceList.xml"));
        }

        private int GetPortFromIP(string szIPAddr)
        {
            string[] vs = szIPAddr.Split('.');
            if (vs != null && vs.Length >= 4)
            {
                return (2000 + int.Parse(vs[3]));
            }
            return 0;
        }

        /// <summary>
        /// 测试与电子秤的连接状态
        /// </summary>
        /// <param name="ip_address"></param>
        /// <returns></returns>
        public bool ConnectToScale(string ip_address, ref string err)
        {
            // err is cleared first, so a true result always comes with an empty message.
            err = string.Empty;

            bool result = false;

            if (string.IsNullOrEmpty(ip_address))
            {
                err = "ip地址未设置";
                return result;
            }

            try
            {
                System.Net.NetworkInformation.Ping scaleping = new System.Net.NetworkInformation.Ping();
                // Sends a single echo request with the Ping default timeout. A scale that drops
                // ICMP is reported as unreachable even if its data port is open.
                System.Net.NetworkInformation.PingReply scalepingreply = scaleping.Send(ip_address);

                if (scalepingreply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    result = true;
                }
                else
                {
                    err = "ip地址未ping通";
                    return result;
                }
            }
            catch(Exception ex)
            {
                // Exceptions such as an unresolvable host name are not rethrown. Their message
                // goes back through err, and the result is false.
                err = ex.Message;
                result = false;
            }
           
            return result;
        }


        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            // For the ESHOP4 and ESHOP5 product versions, settings come from the INI file. All
            // other versions read the _sysData table loaded by InitData.
            if (GParam.CurrProductVer == ProductVer.ESHOP5 || GParam.CurrProductVer == ProductVer.ESHOP4)
            {
                return GetLocalParmValue(dic, objVarId, defalutVal);
            }
            else
            {
                string strVarId = SIString.TryStr(objVarId).Trim();

                if (SIString.TryStr(strVarId).Trim() == string.Empty)
                {
                    return defalutVal;
                }

                // The table key joins dictionary and variable with "_". For example, "app_env" and
                // "pos_wgtxsw_format" become "app_env_pos_wgtxsw_format". An empty dic uses the
                // variable name alone.
                if (dic != string.Empty)
                    strVarId = dic + "_" + strVarId;

                // Single quotes are doubled because the key is embedded in a DataTable.Select
                // filter string. An unescaped quote would break the expression.
                DataRow[] rows = _sysData.Select(" sys_var_id = '" + SIString.TryStr(strVarId).Replace("'", "''") + "'");

                if (rows.Length > 0)
                {
                    // When several rows share the key, the first match wins. Its value is trimmed,
                    // while a missing key returns the default untrimmed.
                    return SIString.TryStr(rows[0]["sys_var_value"]).Trim();
                }
                else
                    return defalutVal;
            }

        }

        protected virtual string GetLocalParmValue(string dic, object objVarId, string defalutVal)
        {
            if (SIString.TryStr(objVarId) == string.Empty)
            {
                return defalutVal;
            }

            // This reads from GParam.IniFilePath, not from the _strInitFile used by
            // GetLocalSysParam, so the two helpers can read different INI files.
            string v = SIIniFile.GetLocalSysParam(dic, objVarId.ToString(), defalutVal, GParam.IniFilePath);
           
            return v;
        }

        private void SetBytes(byte[] dstbyt, string srcstr)
        {
            // Uses the system default ANSI code page, so the byte count of non-ASCII text depends
            // on the machine.
            byte[] bt = System.Text.Encoding.Default.GetBytes(srcstr);
            // Copies at most dstbyt.Length bytes and leaves the rest of the buffer untouched. For
            // example, "ABC" into a 2-byte buffer gives "AB", and a multi-byte character may be
            // cut in half.
            System.Buffer.BlockCopy(bt, 0, dstbyt, 0, Math.Min(bt.Length, dstbyt.Length));
        }

        private string GenerateFile(string barscale)
        {
            // A null or blank type code shows a message and returns an empty name, and no file is
            // created.
            if (string.IsNullOrEmpty(barscale) || string.IsNullOrEmpty(barscale.Trim()))
            {
                MessageBox.Show("没有设置电子秤型号！");
                return string.Empty;
            }
            // Every colon is removed, so a code such as "H:" becomes "H" before the comparisons
            // below.
            barscale = barscale.Replace(":", "");
            // The flag is set before writing starts, so it stays true even if the write later
            // throws.
            isdownload = true;  //只要有一个秤型生成了文件就设置

            // This local filename shadows the form's filename field. The field changes only when a
            // caller assigns the return value.
            string filename = "plu.txt";
            string DataFilename = "Message1.txt";

            // Each later if can override the name chosen above. Codes with no match keep
            // "plu.txt", and "M" keeps that name inside a BC subfolder.
            if (barscale == "9" || barscale == "E" || barscale == "F" || barscale == "T" || barscale == "O") filename = "dhbz.txt";
            if (barscale == "P") filename = "dbplu.txt";
            if (barscale == "K") filename = "dibalscopitems.txt";
            if (barscale == "M")
            {
                string folderPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\";
                if (!System.IO.Directory.Exists(folderPath)) { System.IO.Directory.CreateDirectory(folderPath); }
                filename = "BC\\" + filename;

            }
            if (barscale == "S")
            {
                filename = "plu_import.csv";
                string folderPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Digicon\\";
                if (!System.IO.Directory.Exists(folderPath)) { System.IO.Directory.CreateDirectory(folderPath); }
                filename = "Digicon\\" + filename;
            }

            if (barscale == "N")
            {
                filename = "PLUIN.txt";
            }
            if (barscale == "G")
            {
                filename = "Plu.xml";
            }
            if (barscale == "H")
            {
                // Each call creates a new GUID folder under bPlus and a second GUID for the file
                // name, so "H" output never overwrites an earlier run.
                string pGUID = Guid.NewGuid().ToString("D");

                string folderPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"bPlus\" + pGUID + @"\";
                if (!System.IO.Directory.Exists(folderPath)) { System.IO.Directory.CreateDirectory(folderPath); }
                filename = @"bPlus\" + pGUID + @"\" + System.Guid.NewGuid().ToString("D") + ".xml";

            }
            if (barscale == "10" || barscale == "11")
            {
                //计价秤JH-PLU.TXT
                filename = "JHPlu.txt";
            }

            if (barscale == "BL")
            {
                string folderPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BLSPLUFile\\";
                if (!System.IO.Directory.Exists(folderPath)) { System.IO.Directory.CreateDirectory(folderPath); }
                filename = @"BLSPLUFile\PLUData.txt";
            }


            // FileMode.Create truncates an existing file of the same name, so the previous export
            // is replaced. The path is the application base plus the relative name.
            FileStream aFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + filename, FileMode.Create, FileAccess.Write);
            // "K" files are written as UTF-16, "H" files as UTF-8, and every other type as GB2312.
            StreamWriter sw = new StreamWriter(aFile, barscale == "K" ? Encoding.Unicode : barscale == "H" ? Encoding.UTF8 : Encoding.GetEncoding("gb2312"));  //使用gb2312编码
            try
            {
            // "G" and "H" get XML opening lines here and matching closing tags after the row loop.
            // The rows from writeToLocal must fit inside these elements.
            if (barscale == "G")
            {
                sw.WriteLine("<?xml version=\"1.0\" standalone=\"yes\"?>");
                sw.WriteLine("<DocumentElement>");
            }
            if (barscale == "H")
            {
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sw.WriteLine("<Data>");
            }
            if (barscale == "V")//添加表格头
            {
                sw.WriteLine(writeTitle(barscale));
            }
            if (barscale == "YJ")//添加表格头
            {
                sw.WriteLine(writeTitle(barscale));
            }
            string pStr = "";
            List<DataRow> dataRowTemp = new List<DataRow>();
            // Type "Z" writes a second file, Message1.txt, alongside the main one. Its header is
            // written inline here instead of through writeTitle.
            if (barscale == "Z")
            {
                FileStream aFile2 = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + DataFilename, FileMode.Create, FileAccess.Write);
                // barscale is always "Z" in this branch, so this choice always resolves to GB2312.
                StreamWriter sw2 = new StreamWriter(aFile2, barscale == "K" ? Encoding.Unicode : barscale == "H" ? Encoding.UTF8 : Encoding.GetEncoding("gb2312"));  //使用gb2312编码
                try
                {
                // This inline header ends with a Message1 column that the "V" header from
                // writeTitle does not have.
                sw.WriteLine("ID\tItemCode\tDepartmentID\tGroupID\tName1\tName2\tName3\tPrice\tUnitID\tBarcodeType1\tBarcodeType2\tLabel1ID\tLabel2ID\tProducedDate\tFreshnessDate\tValidDate\tPackageType\tPackageWeight\tPackagePrice\tPackageRange\tPackageDays\tPackageHours\tText1ID\tText2ID\tText3ID\tText4ID\tText5ID\tText6ID\tText7ID\tText8ID\tDiscountID\tDiscountRate\tHalfDiscount\tQuarterDiscount\tTareID\tTareValue\tIceID\tICEValue\tOriginID\tTraceabilityID\tLimitPrice\tTax1\tTax2\tTax3\tTax4\tFlag1\tFlag2\tFlag3\tProducedDateRule\tFreshnessDateFrom\tValidDateFrom\tPackageDateFrom\tSpeedCode\tPosition1\tSalesCategory\tDiscountBeginTime\tDiscountEndTime\tDiscountPrice\tDiscountFlag\tMessage1");
                sw2.WriteLine("ID\tVal");
                for (int i = 0; i < dataSource.Length; i++)
                {
                    DataRow dr = dataSource[i];
                    dataRowTemp.Add(dr);
                    pStr = writeToLocal(dr, barscale);

                    StringBuilder strText = new StringBuilder();
                    strText.Append(dr["flow"].ToString().Trim());
                    strText.Append("\t");
                    strText.Append(dr["other1"].ToString().Trim());
                    strText.Append("\t");
                    // Every row adds a flow/other1 line to Message1.txt, even when writeToLocal
                    // returns an empty string for the main file. The two files can therefore
                    // differ in line count.
                    sw2.WriteLine(strText.ToString());

                    // An empty or null result from writeToLocal skips the row, so writeToLocal
                    // decides which items are exported.
                    if (!string.IsNullOrEmpty(pStr))
                        sw.WriteLine(pStr);
                }
                }
                finally
                {
                    sw2.Close();
                    aFile2.Close();
                }
            }
            else
            {
                for (int i = 0; i < dataSource.Length; i++)
                {
                    DataRow dr = dataSource[i];
                    dataRowTemp.Add(dr);
                    pStr = writeToLocal(dr, barscale);

                    if (!string.IsNullOrEmpty(pStr))
                        sw.WriteLine(pStr);
                }
            }
            if (barscale == "G")
            {
                sw.WriteLine("</DocumentElement>");
            }
            if (barscale == "H")
            {
                sw.WriteLine("</Data>");
            }

            if (barscale == "10" || barscale == "11")
            {
                // The extra Flush for "10" and "11" only empties the buffer early, because Close
                // below flushes as well.
                sw.Flush();  //刷新流
            }
            }
            finally
            {
                // The writers are closed here, also when an exception is thrown earlier.
                sw.Close();
                aFile.Close();
            }
            // Logged only after the writers are closed. The entry records the type code, the
            // relative file name and the pformat and pType fields.
            GLog.WriteLog(string.Format("准备传输，参数【barscale={0}】【filename={1}】【pformat={2}】【pType={3}】",new object[]{barscale,filename,pformat,pType}));
            // The returned name is relative to the application base directory. Callers such as
            // btnMore prepend the base themselves.
            return filename;
        }

        private string writeTitle(string barscale)
        {
            string title = "";
            // Type codes with no case here return an empty string. GenerateFile only calls this
            // for "V" and "YJ".
            switch (barscale)
            {
                case "3":
                    // The "3" header is comma-separated. The other headers are tab-separated.
                    title = "Plu_No,SalesMode,DateFlag,PosSelect,Posflag,Tare,ShelfLife,UnitPrice,ItemCode,PosCode,Font1,Desc1";
                    break;
                case "6":
                    // The "6" header ends with a trailing tab, just like the "V" header built
                    // below.
                    title = "plucoddr\tdepcod\tplunome\tspec\tunit\tprice\tkeepdays\t";
                    break;
                case "V":
                    StringBuilder sTitle = new StringBuilder();
                    sTitle.Append("ID\t");
                    sTitle.Append("ItemCode\t");
                    sTitle.Append("DepartmentID\t");
                    sTitle.Append("GroupID\t");
                    sTitle.Append("Name1\t");
                    sTitle.Append("Name2\t");
                    sTitle.Append("Name3\t");
                    sTitle.Append("Price\t");
                    sTitle.Append("UnitID\t");
                    sTitle.Append("BarcodeType1\t");
                    sTitle.Append("BarcodeType2\t");
                    sTitle.Append("Label1ID\t");
                    sTitle.Append("Label2ID\t");
                    sTitle.Append("ProducedDate\t");
                    sTitle.Append("FreshnessDate\t");
                    sTitle.Append("ValidDate\t");
                    sTitle.Append("PackageType\t");
                    sTitle.Append("PackageWeight\t");
                    sTitle.Append("PackagePrice\t");
                    sTitle.Append("PackageRange\t");
                    sTitle.Append("PackageDays\t");
                    sTitle.Append("PackageHours\t");
                    sTitle.Append("Text1ID\t");
                    sTitle.Append("Text2ID\t");
                    sTitle.Append("Text3ID\t");
                    sTitle.Append("Text4ID\t");
                    sTitle.Append("Text5ID\t");
                    sTitle.Append("Text6ID\t");
                    sTitle.Append("Text7ID\t");
                    sTitle.Append("Text8ID\t");
                    sTitle.Append("DiscountID\t");
                    sTitle.Append("DiscountRate\t");
                    sTitle.Append("HalfDiscount\t");
                    sTitle.Append("QuarterDiscount\t");
                    sTitle.Append("TareID\t");
                    sTitle.Append("TareValue\t");
                    sTitle.Append("IceID\t");
                    sTitle.Append("ICEValue\t");
                    sTitle.Append("OriginID\t");
                    sTitle.Append("TraceabilityID\t");
                    sTitle.Append("LimitPrice\t");
                    sTitle.Append("Tax1\t");
                    sTitle.Append("Tax2\t");
                    sTitle.Append("Tax3\t");
                    sTitle.Append("Tax4\t");
                    sTitle.Append("Flag1\t");
                    sTitle.Append("Flag2\t");
                    sTitle.Append("Flag3\t");
                    sTitle.Append("ProducedDateRule\t");
                    sTitle.Append("FreshnessDateFrom\t");
                    sTitle.Append("ValidDateFrom\t");
                    sTitle.Append("PackageDateFrom\t");
                    sTitle.Append("SpeedCode\t");
                    sTitle.Append("Position1\t");
                    sTitle.Append("SalesCategory\t");
                    sTitle.Append("DiscountBeginTime\t");
                    sTitle.Append("DiscountEndTime\t");
                    sTitle.Append("DiscountPrice\t");
                    sTitle.Append("DiscountFlag\t");
                    title = sTitle.ToString();
                    break;
                case "YJ":
                    // The "YJ" header is built in two parts and, unlike "V", has no trailing tab.
                    title = "LFCode\tItemCode\tDepartment\tName1\tName2\tName3\tLabel1\tLabel2\tBarcodeType1\tBarcodeType2\tUnitPrice\tWeightUnit\tTareWeight\tProducedDateTime\tPackageDate\tPackageTime\tValidDays\tFreshDays\t";
                    title += "ValidDateCountF\tProducedDateF\tPackageDateF\tValidDateF\tFreshDateF\tDiscountFlag\tDiscountUnitPrice\tDiscountStartDateTime\tDiscountEndDateTime";
                    break;

            }
            return title;
        }
    }
}
