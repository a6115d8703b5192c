/*
 * Item rows from the form's grid are sent as a DBF file to a stocktaking terminal, and the file
 * also handles grid row deletion and card-reader option lists. The parameterless
 * wirte_data_from_longfly reads the port, baud rate and terminal number from local settings and
 * rebuilds the shared weighterSet table from the grid's source rows, adding one extra row per
 * barcode. It sorts those rows by item_no and writes them to a DBF in the application folder. It
 * then hands that file to the five-argument overload, which sends it through Win32Uility.ExFPut
 * and reports any failure in a message box. wirte_data_from_longfly1 is a separate path that calls
 * SetBaud and then EcrComm, and it maps a large table of result codes to messages.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Comm;
using EVMETOR.FOOD.Device.pdj;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Data;
using DotNetDBF;
using System.Windows.Forms.VisualStyles;
using Button = System.Windows.Forms.Button;
using Timer = System.Windows.Forms.Timer;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        #region 使用龙飞的通用驱动进行数据的下载

        /// <summary>
        /// 下载数据到通用型盘点机[测试用]
        /// </summary>
        private string wirte_data_from_longfly1(string name, string sissli_port, long sissll_baud, int sissgi_pdj_sn, string initFile)
        {
            // Only initFile is ever put in this builder, and its text is what the method returns
            // on success.
            StringBuilder file = new StringBuilder();
            StringBuilder command = new StringBuilder();
            string message = "";

            int Port;//端口
            // The trailing digits of the port name are parsed, so "COM1" gives 1 and "COM12"
            // gives 12; a name ending in a non-digit falls back to port 1.
            if (!int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out Port))
            {
                Port = 1;
            }

            // Only these three names produce a command string; any other name leaves the builder
            // empty, and the empty string is still passed to EcrComm.
            switch (name)
            {
                case "库存盘点": command.Append("W-PDSTORE"); break;
                case "入库盘点": command.Append("W-PDIN"); break;
                case "出库盘点": command.Append("W-PDOUT"); break;
            }


            //获得补充初始化文件名
            file.Append(initFile);

            // EcrComm is attempted only when SetBaud returns 0. A nonzero SetBaud code goes
            // straight into the switch below, so both calls share one message table.
            int result = Win32Uility.SetBaud((int)Port, (int)sissll_baud);
            if (result == 0)
            {
                result = Win32Uility.EcrComm((int)sissgi_pdj_sn, command.ToString(), "MT100", 1, 0);
            }
            // Each code maps to a message. Code 0 closes the port and returns early, and every
            // other code falls out of the switch to the close, message box and return at the end.
            switch ((int)result)
            {
                case -1: message = "用户中断退出"; break;
                // On success the message is assigned but never shown, because the method returns
                // before the MessageBox call.
                case 0://下传成功
                    message = "通讯正常返回";
                    Win32Uility.CloseCom();
                    return file.ToString();
                case 1://初始化不成功
                    message = "初始化不成功";
                    break;
                case 2://串口号超出范围
                    message = "串口号超出范围";
                    break;
                case 3://不支持此波特率
                    message = "不支持此波特率";
                    break;
                case 4://通讯命令有错
                    message = "通讯命令错";
                    break;
                case 5://该机型不支持此命令
                    message = "该机型不支持此命令";
                    break;
                case 6://串口打开失败
                    message = "串口打开失败";
                    break;
                case 7:
                    message = "打开或创建文件失败";
                    break;
                case 8://对方没有发送任何数据信息
                    message = "对方没有发送任何数据信息";
                    break;
                case 9://串口收数据“数据格式”错
                    message = "数据格式错";
                    break;
                case 10://串口通讯超时
                    message = "通讯超时";
                    break;
                case 11://串口通讯校验码错
                    message = "通讯校验码错";
                    break;
                case 12:
                    message = "对方机主动断开链接";
                    break;
                case 13:
                    message = "通讯方式错误";
                    break;
                case 16://对方发送的数据不正确
                    message = "对方发送的数据不正确";
                    break;
                case 17://定位失败! 电子日记流水号定位失败
                    message = "电子日记流水号定位失败";
                    break;
                case 34:
                    message = "操作文件出错";
                    break;
                case 31://文件类型错误
                    message = "文件类型错误";
                    break;
                case 32://非龙飞盘点机文件
                    message = "非龙飞盘点机文件";
                    break;
                case 33://机号不匹配
                    message = "机号不匹配";
                    break;
                case 35://文件长度错
                    message = "文件长度错";
                    break;
                case -4://通讯命令有错
                    message = "通讯命令有错";
                    break;
                case -5://该机型不存在此命令
                    message = "该机型不存在此命令";
                    break;
                case -9://数据格式错
                    message = "数据格式错";
                    break;
                case -10://通讯超时出错
                    message = "通讯超时出错";
                    break;
                case -11://帧序号出错(通讯校验码出错)
                    message = "帧序号出错(通讯校验码出错)";
                    break;
                // Negative and positive forms of the same code share one case label, so both print
                // the same text.
                case -14:
                case 14://没有收到任何数据
                    message = "没有收到任何数据";
                    break;
                case -15:
                case 15://没有收到有效数据
                    message = "没有收到有效数据";
                    break;
                case -21:
                case 21://通讯机号与IP地址不匹配
                    message = "通讯机号与IP地址不匹配";
                    break;
                case -23:
                case 23://区域号有错
                    message = "区域号有错";
                    break;
                // Two distinct codes are folded into one save-error message.
                case -301:
                case -302:
                    message = "保存数据出错";
                    break;
                case -100://“未运行实时服务程序”！
                    message = "没有运行实时服务程序";
                    break;
                case -10000://内存不足
                    message = "内存不足";
                    break;
                case 10038:
                    message = "TCP连接被已被对方关闭";
                    break;
                case 10049:
                    message = "IP地址不合法";
                    break;
                case 10054:
                    message = "TCP连接被对方强制关闭";
                    break;
                case 10061:
                    message = "对方拒绝建立TCP连接";
                    break;
                case 10057:
                    message = "建立ICP连接失败";
                    break;
                case 11001:
                    message = "IP地址不规范, 请检查";
                    break;
                case 1025://逻辑盘不存在
                    message = "逻辑盘不存在";
                    break;
                case 1026://逻辑盘满
                    message = "逻辑盘满";
                    break;
                case 1027://扇区没有被cache
                    message = "扇区没有被cache";
                    break;
                case 1028://没有空闲cache
                    message = "没有空闲cache";
                    break;
                case 1029://读扇区错误
                    message = "读扇区错误";
                    break;
                case 1030://逻辑盘中没有此簇
                    message = "逻辑盘中没有此簇";
                    break;
                case 1031://没有发现文件（目录）
                    message = "没有发现文件(目录)";
                    break;
                case 1032://非FAT文件系统
                    message = "非FAT文件系统";
                    break;
                case 1033://FDT索引超出范围
                    message = "FDT索引超出范围";
                    break;
                case 1034://文件（目录）已经存在
                    message = "文件(目录)已经存在";
                    break;
                case 1035://根目录满
                    message = "根目录满";
                    break;
                case 1036://目录空
                    message = "目录空";
                    break;
                case 1037://目录不空
                    message = "目录不空";
                    break;
                case 1038://路径未找到
                    message = "路径未找到";
                    break;
                case 1039://FAT表错误
                    message = "FAT表错误";
                    break;
                case 1040://文件（目录）名错误
                    message = "文件(目录)名错误";
                    break;
                case 1041://文件结束
                    message = "文件结束";
                    break;
                case 1042://文件被锁定
                    message = "文件被锁定";
                    break;
                case 1043://文件不可读
                    message = "文件不可读";
                    break;
                case 1044://文件不可写
                    message = "文件不可写";
                    break;
                case 1045://没有发现指定文件
                    message = "没有发现指定文件";
                    break;
                case 1046://没有发现指定目录
                    message = "没有发现指定目录";
                    break;
                case 1047://文件不可COPY
                    message = "文件不可COPY";
                    break;
                case 1048://逻辑盘空间不足
                    message = "逻辑盘空间不足";
                    break;
                case 1049://磁盘未被低格
                    message = "磁盘未被低格";
                    break;
                case 1050://文件位置指针溢出
                    message = "文件位置指针溢出";
                    break;
                case 1051://无法识别FLASH
                    message = "无法识别FLASH";
                    break;
                case 1052://不是文件
                    message = "不是文件";
                    break;
                case 1054://处理坏簇失败
                    message = "处理坏簇失败";
                    break;
                case 1055://处理坏簇成功
                    message = "处理坏簇成功";
                    break;
                case 1056://U盘FDT表坏
                    message = "U盘FDT表坏";
                    break;
                case 1057://U盘FAT表坏
                    message = "U盘FAT表坏";
                    break;
                case 1058://路径簇链坏
                    message = "路径簇链坏";
                    break;
                case 1059://U盘页面不标准
                    message = "U盘页面不标准";
                    break;
                case 1060://ch375初始化失败
                    message = "ch375初始化失败";
                    break;
                case 1061://U盘初始化失败
                    message = "U盘初始化失败";
                    break;
                case 1062://U盘准备失败
                    message = "U盘准备失败";
                    break;
                case 1063://打开过多文件
                    message = "打开过多文件";
                    break;
                case 1064://文件已经被打开
                    message = "文件已经被打开";
                    break;
                case 1065://flash页面是大页面
                    message = "flash页面是大页面";
                    break;
                case 1066://CACHE指针溢出
                    message = "CACHE指针溢出";
                    break;
                case 1067://未使用的文件句柄
                    message = "未使用的文件句柄";
                    break;
                case 1068://非同一驱动器
                    message = "非同一驱动器";
                    break;
                case 1069://目标目录是源目录的子目录
                    message = "目标目录是源目录的子目录";
                    break;
                case 1070://目标目录不是源目录的子目录
                    message = "目标目录不是源目录的子目录";
                    break;
                case 1071://目录是同一目录
                    message = "目录是同一目录";
                    break;
                case 1072://BUFFER指针溢出
                    message = "BUFFER指针溢出";
                    break;
                case 1073://数据长度错
                    message = "数据长度错";
                    break;
                case 1074://读取ECC失败
                    message = "读取ECC失败";
                    break;
                case 1075://读出FLASH盘版本低
                    message = "读出FLASH盘版本低";
                    break;
                case 1076://读出FLASH盘版本高
                    message = "读出FLASH盘版本高";
                    break;
                case 1277://命令未执行
                    message = "命令未执行";
                    break;
                case 1278://错误命令
                    message = "错误命令";
                    break;
                case 1279://非法参数
                    message = "非法参数";
                    break;
                // An unlisted code leaves message as the empty string it started with, so the box
                // below shows no text.
                default:
                    break;
            }
            // The port is closed on every failure path as well, before the modal box blocks the
            // thread.
            Win32Uility.CloseCom();
            MessageBox.Show(message);
            // Callers can tell the outcomes apart by the returned text: the init file path on
            // success, or the numeric code as a string on failure.
            return result.ToString();
        }

        /// <summary>
        /// 通过连接通用盘点机来下载数据盘点
        /// </summary>
        private void wirte_data_from_longfly()
        {

            GetLocalSysParam("app_env", "pdj_port", "NONE");


            // This business object is used only to read whether sub-numbers replace item numbers.
            BDItemInfoBll GoodsBll = new BDItemInfoBll();

            string pdj_port = this.GetLocalSysParam("app_env", "pdj_port", "NONE");//端口
            // The third argument is the default handed to GetLocalSysParam. long.Parse and
            // int.Parse throw FormatException if the stored text is not numeric after trimming.
            long pdj_baud = long.Parse(GetLocalSysParam("app_env", "pdj_baud", "57600").Trim());//波特率
            int pdj_sn = int.Parse(GetLocalSysParam("app_env", "pdj_sn", "0").Trim());


            // This flag decides which code goes into the item_no column below. The barcode lookup
            // still uses the real item_no.
            bool lUseSubNo = GoodsBll.GetSelectItemSubNo();

            // The table is emptied first so rows from an earlier download are not sent again.
            weighterSet.Rows.Clear();
            string item_no;
            string subno;
            //选择条码表中的信息
            BDItemBarcodeBll barcodeBll = new BDItemBarcodeBll();
            // The whole barcode table is loaded once and then filtered in memory for each item,
            // rather than queried per row.
            DataTable barcodeStore = barcodeBll.Select();


            // Rows whose trimmed item_no is empty are skipped, so blank grid lines never reach the
            // file.
            foreach (DataRow drSel in dataGridViewEx1.DtSource.Rows)
            {
                item_no = SIString.TryStr(drSel["item_no"]).Trim();
                if (item_no.Length == 0)
                {
                    continue;
                }
                subno = SIString.TryStr(drSel["item_subno"]).Trim();

                DataRow item = weighterSet.NewRow();
                item["item_clsno"] = SIString.TryStr(drSel["item_clsno"]);
                // With sub-numbers on, the row's code column holds item_subno. For example, item
                // 1001 with subno 01 is written as 01.
                if (!lUseSubNo)
                {
                    item["item_no"] = item_no;
                }
                else
                {
                    item["item_no"] = subno;
                }
                item["item_name"] = SIString.TryStr(drSel["item_name"]);
                item["item_size"] = SIString.TryStr(drSel["item_size"]);
                item["item_unit"] = SIString.TryStr(drSel["unit_no"]);
                // checkBox1, checkBox2 and checkBox3 zero the purchase price, sale price and
                // reference quantity for every row. The barcode rows copy these already-zeroed
                // values.
                if (this.checkBox1.Checked)
                {
                    item["in_price"] = 0m;
                }
                else
                {
                    item["in_price"] = SIString.TryDec(drSel["price"]);
                }

                if (this.checkBox2.Checked)
                {
                    item["sale_price"] = 0m;
                }
                else
                {
                    item["sale_price"] = SIString.TryDec(drSel["sale_price"]);
                }
                if (this.checkBox3.Checked)
                {
                    item["ref_nqty"] = 0m;
                }
                else
                {
                    item["ref_nqty"] = SIString.TryDec(drSel["qty"]);
                }
                
                weighterSet.Rows.Add(item);
                if (barcodeStore != null && barcodeStore.Rows.Count > 0)
                {
                    //查找附属信息
                    DataRow[] drSearch = barcodeStore.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                    foreach (DataRow subDr in drSearch)
                    {
                        // Each barcode becomes its own row, with the trimmed barcode in item_no
                        // and every other column copied from the parent item row.
                        DataRow appendItem = weighterSet.NewRow();
                        appendItem["item_no"] = SIString.TryStr(subDr["item_barcode"]).Trim();
                        appendItem["item_clsno"] = item["item_clsno"];
                        appendItem["item_name"] = item["item_name"];
                        appendItem["item_size"] = item["item_size"];
                        appendItem["item_unit"] = item["item_unit"];
                        appendItem["in_price"] = item["in_price"];
                        appendItem["sale_price"] = item["sale_price"];
                        appendItem["ref_nqty"] = item["ref_nqty"];
                        weighterSet.Rows.Add(appendItem);
                    }
                }


            } 


            // The file path is the application base directory joined directly with the file name.
            // radioButton1 picks rkd.dbf, and otherwise ckd.dbf is used.
            string dbfFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            if (this.radioButton1.Checked)
            {
                dbfFile += "rkd.dbf";
            }
            else
            {
                dbfFile += "ckd.dbf";
            }
            // Only the view is sorted, and weighterSet.Rows keeps its insertion order. The sorted
            // order reaches the file through DefaultView.ToTable below.
            weighterSet.DefaultView.Sort = "item_no";//先排序
            // Any earlier file is removed so the DBF is always written from scratch.
            if (File.Exists(dbfFile))
            {
                File.Delete(dbfFile);
            }
            //定义dbf字段
            var dbField = new DBFField[9]
            {
                new DBFField("商品编码",NativeDbType.Char, 18),
                new DBFField("商品名称",NativeDbType.Char, 40),  
                new DBFField("商品单位",NativeDbType.Char, 8),  
                new DBFField("盘点标志",NativeDbType.Char, 1),  
                new DBFField("盘点数量",NativeDbType.Numeric,18,2),   
                new DBFField("参考数量",NativeDbType.Numeric,18,2),  
                new DBFField("单据标志",NativeDbType.Numeric,16,4),  
                new DBFField("进价",NativeDbType.Numeric,18,2), 
                new DBFField("销价",NativeDbType.Numeric,18,2)
            };
            // The nine trailing arguments line up in order with the nine fields above. Table
            // column names such as item_no sit beside the literal values "0" and 0m in the flag,
            // counted-quantity and document-flag positions.
            Device.Comm.DBFUility.ReWriteRowData(dbfFile, dbField, weighterSet.DefaultView.ToTable(), "item_no","item_name","item_unit","0",0m,"ref_nqty",0m,"in_price","sale_price");

            // The overload's return value is not used here. Failures reach the user only through
            // the message box inside that overload, and the radio choice selects the same mode
            // used for the file name.
            wirte_data_from_longfly(this.radioButton1.Checked ? "入库盘点" : "出库盘点", pdj_port, pdj_baud, pdj_sn, dbfFile);

        }

        /// <summary>
        /// 下载数据到通用型盘点机
        /// </summary>
        private string wirte_data_from_longfly(string name, string sissli_port, long sissll_baud, int sissgi_pdj_sn, string initFile)
        {
            // file carries the local DBF path to ExFPut, and deviceFileName carries the name the
            // file takes on the terminal.
            StringBuilder file = new StringBuilder();
            StringBuilder deviceFileName = new StringBuilder();
            string message = "";

            int Port;//端口
            // The trailing number is made zero-based for ExFPut, so "COM1" becomes 0; a non-numeric ending
            // leaves Port at 0 from the failed TryParse.
            if (int.TryParse(sissli_port.Substring(sissli_port.TrimEnd("0123456789".ToCharArray()).Length), out Port))
            {
                Port--;
            }

            // The terminal-side names are fixed per mode. For outbound counting the terminal file
            // is chkd.dbf, while the local file written by the caller is ckd.dbf.
            switch (name)
            {
                case "库存盘点": deviceFileName.Append("pdd.dbf"); break;
                case "入库盘点": deviceFileName.Append("rkd.dbf"); break;
                case "出库盘点": deviceFileName.Append("chkd.dbf"); break;
            }


            //获得补充初始化文件名
            file.Append(initFile);

            // ExFPut receives the zero-based port, unlike the first variant, which passes the port
            // number as parsed to SetBaud.
            int result = Win32Uility.ExFPut(file, deviceFileName, (int)Port, (long)sissll_baud, (int)sissgi_pdj_sn);

            switch (result)
            {
                // Success returns the local path without showing a message or closing the port
                // here.
                case 0://下传成功
                    message = "下传成功！";
                    return file.ToString();
                case -1:
                    message = "通讯超时！";
                    break;
                case -2:
                    message = "链路错误!";
                    break;
                case -3:
                    message = "数据包过长!";
                    break;
                case -4:
                    message = "通讯口未打开!";
                    break;
                case -5:
                    message = "非法波特率！";
                    break;
                case -6:
                    message = "通讯被取消";
                    break;
                // Unlisted codes still tell the user something, because the raw number is put into
                // the text, for example "错误代码：-7".
                default:
                    message = "错误代码：" + result + "\n\n下传失败！";
                    break;
            }
            // Only failures reach this box. The code is then returned as a string, just as in the
            // first variant.
            MessageBox.Show(message);
            return result.ToString();
        }

        #endregion

        private void buttonEx12_Click(object sender, EventArgs e)
        {
            // The as cast gives null if the grid is not bound directly to a DataTable.
            DataTable boundTable = (dataGridViewEx1.DataSource as DataTable);
            // Rows are walked from the end so removals do not shift the indexes of rows not yet
            // visited; each grid row's bound data row is removed, so sorting or filtering does not matter.
            for (int i = dataGridViewEx1.Rows.Count - 1; i >= 0; i--)
            {
                // The grid's placeholder new row is skipped because it has no bound data row to
                // remove.
                if (dataGridViewEx1.Rows[i].Selected && !dataGridViewEx1.Rows[i].IsNewRow)
                {
                    boundTable.Rows.Remove(((DataRowView)dataGridViewEx1.Rows[i].DataBoundItem).Row);
                }

            }
            // AcceptChanges resets every remaining row to Unchanged, so edits made before the
            // deletion no longer show as pending changes.
            boundTable.AcceptChanges();
        }

        private void combRWName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change of reader selection rebuilds both the card-type list and the port list.
            ReSetRWType();
        }

        /// <summary>
        /// 重新设置读写器类型
        /// </summary>
        private void ReSetRWType()
        {
            // Indexes 0 and 2 both offer only M1, and index 1 offers only SLE4442. Any other index
            // leaves the card-type list as it was.
            if (combRWName.SelectedIndex == 0)
            {
                ictype.Items.Clear();
                ictype.Items.Add("M1");
                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 1)
            {
                ictype.Items.Clear();
                ictype.Items.Add("SLE4442");
                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 2)
            {
                ictype.Items.Clear();
                ictype.Items.Add("M1");
                ictype.SelectedIndex = 0;
            }

            // Every USB entry is removed first, walking backwards so RemoveAt does not skip items.
            // This stops repeated selections from stacking duplicate USB entries.
            for (int index = combRWPort.Items.Count - 1; index >= 0; index--)
            {
                if (combRWPort.Items[index].ToString() == "USB")
                {
                    combRWPort.Items.RemoveAt(index);
                }
            }

            // Only reader index 2 gets a USB port, and the USB entry is added without being
            // selected.
            if (combRWName.SelectedIndex == 2)
            {
                combRWPort.Items.Add("USB");
            }
            else
            {
                // For other readers, the first port is chosen when nothing is selected. Setting
                // index 0 throws ArgumentOutOfRangeException if the port list has no items.
                if (combRWPort.SelectedIndex == -1)
                {
                    combRWPort.SelectedIndex = 0;
                }
            }
        }
    }
}
