/*
 * Talks to stocktaking terminals of several models through the native wrappers LockFunc and
 * PDJTools, and turns each result code into a message box and a bool. check_pdj tests whether a
 * device of the given model answers. The longer trans_pdj overload passes a DBF file to ExFPut or
 * ExFGet, and first builds an empty table when trans_type is 0. The shorter overload sends a
 * command string chosen from the command type and model, then closes the port. Each method reads
 * the port number from the trailing digits of the port name and keeps no state between calls, and
 * most failures show a message before false is returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Device; 

namespace EVMETOR.Renbenor.Common
{
    public class PDJData
    {
        /// <summary>
        /// 检查是否存在盘点机
        /// </summary>
        public static bool check_pdj(string sissli_port, long sissll_baud, string pdjType)
        {
            // pdjType is compared with Equals, so a null model throws. Any model other than SX3500
            // and SX3300 skips both checks and returns true.
            if (pdjType.Equals("SX3500"))
            {
                int rc;

                // The trailing digits of the port name are parsed, so "COM3" gives 3 and
                // "COM12" gives 12; a name that does not end in a digit makes int.Parse throw.
                rc = LockFunc.checkSX3500(int.Parse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length)), sissll_baud);
                // A zero code means the device answered, and control reaches the final return
                // true.
                if (rc != 0)
                {
                    // Code -1 returns false without any message, unlike the other listed failures.
                    if (rc == -1)
                    {
                        return false;
                    }
                    if (rc == -2)
                    {
                        MsgBox.Show("打开端口失败");
                        return false;
                    }
                    if (rc == -3)
                    {
                        MsgBox.Show("读序列号失败");
                        return false;
                    }
                    // Codes -4, -5 and -6 share one message. Any other non-zero code matches no
                    // branch here and falls through to return true.
                    if (rc == -4 || rc == -5 || rc == -6)
                    {
                        MsgBox.Show("非示例厂商发货");
                        return false;
                    }
                }
            }
            else if (pdjType.Equals("SX3300"))
            {
                // The first builder is passed empty; only the text that Usb_HTMessage leaves in sb
                // is checked.
                StringBuilder sissgs_filename1 = new StringBuilder();
                StringBuilder sb = new StringBuilder();
                PDJTools.Usb_HTMessage(sissgs_filename1, sb, 0);
                string ret = sb.ToString();
                // Either "33SX" or "SX3300" is accepted as the model reply; any other text, an
                // empty reply included, rejects the device.
                if (ret != "33SX" && ret != "SX3300")
                {
                    MsgBox.Show("非SX3300盘点机，请联系购买厂商！");
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// 盘点机通讯下载
        /// </summary>
        public static bool trans_pdj(string strCommandType, string sissli_port, long sissll_baud, int sissgi_pdj_sn, int trans_type, string pdjType, string loadtype, ref string initFile)
        {
            // sissgs_filename1 ends up holding the local file path and sissgs_filename2 the bare
            // DBF name, and both are handed to the transfer call.
            StringBuilder sissgs_filename1 = new StringBuilder();
            StringBuilder sissgs_filename2 = new StringBuilder();
            int port = 0;

            // 1 为com1,2 为com2 以此类推
            int rc;
            // TryParse turns "COM1" into 1, which becomes the zero-based port 0. A name without
            // trailing digits leaves port at 0 with no decrement, so it also lands on port 0,
            // while "COM0" gives -1.
            if (int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out port))
            {
                port = port - 1;
            }
            // An unrecognised command type leaves sissgs_filename2 empty, and that empty name
            // still reaches the path and the transfer call.
            switch (strCommandType)
            {
                case "库存盘点":
                    sissgs_filename2.Append("pdd.dbf");
                    break;
                case "入库盘点":
                    sissgs_filename2.Append("rkd.dbf");
                    break;
                case "出库盘点":
                    sissgs_filename2.Append("chkd.dbf");
                    break;
                default:
                    break;
            }
            // trans_type 0 prepares a fresh local table in the application directory and hands its
            // path back through initFile; any other value uses the caller's initFile as it stands.
            if (trans_type.Equals(0))
            {
                //定义下载文件
                sissgs_filename1.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + sissgs_filename2.ToString());

                // initFile is written before the table is touched, so the caller receives the path
                // even if a later step throws.
                initFile = sissgs_filename1.ToString();
                //定义下载数据 要下传到盘点机的表结构
                string field_info;

                if (File.Exists(initFile))
                {
                    //清空表结构
                    DBFUility.DeletedData(initFile);
                }
                // This is checked again after DeletedData, so the table is created only when no
                // file remains. A file that still exists keeps the structure it already had.
                if (!File.Exists(initFile))
                {
                    // There are nine columns in DBF notation: char(n) gives a text width, and
                    // Numeric(p,s) gives p digits in total with s after the point.
                    field_info = "商品编码 char(18),商品名称 char(40),商品单位 char(8),盘点标志 char(1),盘点数量 Numeric(18,2),参考数量 Numeric(18,2),单据标志 Numeric(16,4),进价 Numeric(18,2),销价 Numeric(18,2) ";
                    DBFUility.CreateDataSet(initFile, field_info);
                }
            }
            else
            {
                // When trans_type is not 0, initFile must already hold the path, because nothing
                // here builds or checks it.
                sissgs_filename1.Append(initFile);
            }
            string ret;
            // Only the exact string "upload" selects ExFPut; any other loadtype, null included,
            // selects ExFGet.
            if (loadtype == "upload")
                rc = PDJTools.ExFPut(sissgs_filename1, sissgs_filename2, port, sissll_baud, sissgi_pdj_sn);
            else
                rc = PDJTools.ExFGet(sissgs_filename1, sissgs_filename2, port, sissll_baud, sissgi_pdj_sn);
            // Code 0 returns true without a message. Every other case picks a text, leaves the
            // switch and shows it before returning false.
            switch (rc)
            {
                case 0:
                    ret = "下传成功！";
                    return true;
                case -1:
                    ret = "通讯超时！";
                    break;
                case -2:
                    ret = "链路错误!";
                    break;
                case -3:
                    ret = "数据包过长!";
                    break;
                case -4:
                    ret = "通讯口未打开!";
                    break;
                case -5:
                    ret = "非法波特率！";
                    break;
                case -6:
                    ret = "通讯被取消";
                    break;
                default:
                    // Unlisted codes put the number into the text, so rc -7 shows "错误代码：-7,下传失败！".
                    ret = string.Format("错误代码：{0},下传失败！", rc);
                    break;
            }
            MsgBox.Show(ret);
            return false;
        }

        /// <summary>
        /// TOPWIN盘点机通讯下载
        /// </summary>
        public static bool trans_pdj(string strCommandType, string sissli_port, long sissll_baud, int sissgi_pdj_sn, int trans_type, string pdjType)
        {
            int port = 1;
            // Unlike the other overload, the port number stays one-based: "COM3" gives 3, and a
            // name without trailing digits falls back to 1.
            if (!int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out port))
            {
                port = 1;
            }
            string param = string.Empty;
            // trans_type 0 picks the R- command and any other value picks the W- command. 供应商 and
            // 机构 always send a W- command, and 序列号 always sends an R- command.
            switch (strCommandType)
            {
                case "库存盘点":
                    if (trans_type.Equals(0))
                        param = "R-PDSTORE";
                    else
                        param = "W-PDSTORE";
                    break;
                case "入库盘点":
                    if (trans_type.Equals(0))
                        param = "R-PDIN";
                    else
                        param = "W-PDIN";
                    break;
                case "出库盘点":
                    if (trans_type.Equals(0))
                        param = "R-PDOUT";
                    else
                        param = "W-PDOUT";
                    break;
                case "供应商":
                    param = "W-PDSUPPLIER";
                    break;
                case "机构":
                    param = "W-PDORG";
                    break;
                // 商品盘点 uses different names for the two directions, R-PDTMP and W-PDPLU.
                case "商品盘点":
                    if (trans_type.Equals(0))
                        param = "R-PDTMP";
                    else
                        param = "W-PDPLU";
                    break;
                case "序列号":
                    param = "R-MACHINFO";
                    break;
                // An unrecognised command type leaves param empty, and the empty command is still
                // sent.
                default:
                    break;
            }
            int rc = 0;
            // SX3700 goes through the 3700 variants of the baud, command and close calls; every
            // other model uses the plain ones.
            if (pdjType.Equals("SX3700"))
                rc = PDJTools.SetBaud3700(port, (int)sissll_baud);
            else
                rc = PDJTools.SetBaud(port, (int)sissll_baud);
            string pdjProductName = string.Empty;
            // SX3500 is sent to the device under the product name MT100. An unlisted model sends
            // an empty product name.
            switch (pdjType)
            {
                case "SX3500":
                    pdjProductName = "MT100";
                    break;
                case "SX3700":
                    pdjProductName = "SX3700";
                    break;
                case "SX3300":
                    pdjProductName = "SX3300";
                    break;
                default:
                    break;
            }
            // EcrComm runs only if setting the baud rate returned 0. Otherwise the SetBaud code is
            // looked up in the same table below.
            if (rc == 0)
            {
                //彩屏盘点机
                if (pdjType.Equals("SX3700"))
                    rc = PDJTools.EcrComm3700(sissgi_pdj_sn, param, pdjProductName, 1, 0);
                else
                    rc = PDJTools.EcrComm(sissgi_pdj_sn, param, pdjProductName, 1, 0);
            }

            // ret starts empty, so a code with no case below shows an empty message box.
            string ret = string.Empty;

            // Both positive and negative codes arrive here, and several negatives share a message
            // with their positive counterpart, such as -14 and 14.
            switch (rc)
            {
                case -1:
                    ret = "用户中断退出";
                    break;
                // Success closes the port and returns at once, skipping the message box.
                case 0:
                    ret = "通讯正常返回";
                    if (pdjType.Equals("SX3700"))
                        PDJTools.CloseCom3700();
                    else
                        PDJTools.CloseCom();
                    return true;
                case 1:
                    ret = "初始化不成功";
                    break;
                case 2:
                    ret = "串口号超出范围";
                    break;
                case 3:
                    ret = "不支持此波特率";
                    break;
                case 4:
                    ret = "通讯命令错";
                    break;
                case 5:
                    ret = "该机型不支持此命令";
                    break;
                case 6:
                    ret = "串口打开失败";
                    break;
                case 7:
                    ret = "打开或创建文件失败";
                    break;
                case 8:
                    ret = "对方没有发送任何数据信息";
                    break;
                case 9:
                    ret = "数据格式错";
                    break;
                case 10:
                    ret = "通讯超时";
                    break;
                case 11:
                    ret = "通讯校验码错";
                    break;
                case 12:
                    ret = "对方机主动断开链接";
                    break;
                case 13:
                    ret = "通讯方式错误";
                    break;
                case 16:
                    ret = "对方发送的数据不正确";
                    break;
                case 17:
                    ret = "电子日记流水号定位失败";
                    break;
                case 34:
                    ret = "操作文件出错";
                    break;
                case 31:
                    ret = "文件类型错误";
                    break;
                case 32:
                    ret = "非龙飞盘点机文件";
                    break;
                case 33:
                    ret = "机号不匹配";
                    break;
                case 35:
                    ret = "文件长度错";
                    break;
                case -4:
                    ret = "通讯命令有错";
                    break;
                case -5:
                    ret = "该机型不存在此命令";
                    break;
                case -9:
                    ret = "数据格式错";
                    break;
                case -10:
                    ret = "通讯超时出错";
                    break;
                case -11:
                    ret = "帧序号出错(通讯校验码出错)";
                    break;
                case -14:
                case 14:
                    ret = "没有收到任何数据";
                    break;
                case -15:
                case 15:
                    ret = "没有收到有效数据";
                    break;
                case -21:
                case 21:
                    ret = "通讯机号与IP地址不匹配";
                    break;
                case -23:
                case 23:
                    ret = "区域号有错";
                    break;
                case -301:
                case -302:
                    ret = "保存数据出错";
                    break;
                case -100:
                    ret = "没有运行实时服务程序";
                    break;
                case -10000:
                    ret = "内存不足";
                    break;
                // Codes 1024 to 1076 carry file-system and flash messages. 1053 has no case and
                // falls to the default, which leaves the text empty.
                case 1025:
                    ret = "逻辑盘不存在";
                    break;
                case 1026:
                    ret = "逻辑盘满";
                    break;
                case 1027:
                    ret = "扇区没有被cache";
                    break;
                case 1028:
                    ret = "没有空闲cache";
                    break;
                case 1029:
                    ret = "读扇区错误";
                    break;
                case 1030:
                    ret = "逻辑盘中没有此簇";
                    break;
                case 1031:
                    ret = "没有发现文件(目录)";
                    break;
                case 1032:
                    ret = "非FAT文件系统";
                    break;
                case 1033:
                    ret = "FDT索引超出范围";
                    break;
                case 1034:
                    ret = "文件(目录)已经存在";
                    break;
                case 1035:
                    ret = "根目录满";
                    break;
                case 1036:
                    ret = "目录空";
                    break;
                case 1037:
                    ret = "目录不空";
                    break;
                case 1038:
                    ret = "路径未找到";
                    break;
                case 1039:
                    ret = "FAT表错误";
                    break;
                case 1040:
                    ret = "文件(目录)名错误";
                    break;
                case 1041:
                    ret = "文件结束";
                    break;
                case 1042:
                    ret = "文件被锁定";
                    break;
                case 1043:
                    ret = "文件不可读";
                    break;
                case 1044:
                    ret = "文件不可写";
                    break;
                case 1045:
                    ret = "没有发现指定文件";
                    break;
                case 1046:
                    ret = "没有发现指定目录";
                    break;
                case 1047:
                    ret = "文件不可COPY";
                    break;
                case 1048:
                    ret = "逻辑盘空间不足";
                    break;
                case 1049:
                    ret = "磁盘未被低格";
                    break;
                case 1050:
                    ret = "文件位置指针溢出";
                    break;
                case 1051:
                    ret = "无法识别FLASH";
                    break;
                case 1052:
                    ret = "不是文件";
                    break;
                case 1054:
                    ret = "处理坏簇失败";
                    break;
                case 1055:
                    ret = "处理坏簇成功";
                    break;
                case 1056:
                    ret = "U盘FDT表坏";
                    break;
                case 1057:
                    ret = "U盘FAT表坏";
                    break;
                case 1058:
                    ret = "路径簇链坏";
                    break;
                case 1059:
                    ret = "U盘页面不标准";
                    break;
                case 1060:
                    ret = "ch375初始化失败";
                    break;
                case 1061:
                    ret = "U盘初始化失败";
                    break;
                case 1062:
                    ret = "U盘准备失败";
                    break;
                case 1063:
                    ret = "打开过多文件";
                    break;
                case 1064:
                    ret = "文件已经被打开";
                    break;
                case 1065:
                    ret = "flash页面是大页面";
                    break;
                case 1066:
                    ret = "CACHE指针溢出";
                    break;
                case 1067:
                    ret = "未使用的文件句柄";
                    break;
                case 1068:
                    ret = "非同一驱动器";
                    break;
                case 1069:
                    ret = "目标目录是源目录的子目录";
                    break;
                case 1070:
                    ret = "目标目录不是源目录的子目录";
                    break;
                case 1071:
                    ret = "目录是同一目录";
                    break;
                case 1072:
                    ret = "BUFFER指针溢出";
                    break;
                case 1073:
                    ret = "数据长度错";
                    break;
                case 1074:
                    ret = "读取ECC失败";
                    break;
                case 1075:
                    ret = "读出FLASH盘版本低";
                    break;
                case 1076:
                    ret = "读出FLASH盘版本高";
                    break;
                // Codes 1277 to 1279 cover command errors, and the 100xx and 11001 cases below
                // carry network connection messages.
                case 1277:
                    ret = "命令未执行";
                    break;
                case 1278:
                    ret = "错误命令";
                    break;
                case 1279:
                    ret = "非法参数";
                    break;
                case 10038:
                    ret = "TCP连接被已被对方关闭";
                    break;
                case 10049:
                    ret = "IP地址不合法";
                    break;
                case 10054:
                    ret = "TCP连接被对方强制关闭";
                    break;
                case 10061:
                    ret = "对方拒绝建立TCP连接";
                    break;
                case 10057:
                    ret = "建立ICP连接失败";
                    break;
                case 11001:
                    ret = "IP地址不规范, 请检查";
                    break;
                case 1024:
                    ret = "打开文件失败或无相关";
                    break;
                default:
                    break;
            }
            // Every failure path closes the port here, including the case where SetBaud failed and
            // EcrComm never ran.
            if (pdjType.Equals("SX3700"))
                PDJTools.CloseCom3700();
            else
                PDJTools.CloseCom();
            MsgBox.Show(ret);
            return false;
        }

    }
}
