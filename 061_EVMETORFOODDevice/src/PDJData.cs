/*
 * Checks and drives handheld stock-count terminals over serial or USB through the native calls in
 * Win32Uility; each failure is shown in a message box and returns false. check_pdj verifies the
 * device before use: for one type it asks LockInfo.checkSX3500 about the port, and for another it
 * reads the device type over USB. The seven-argument trans_pdj copies a DBF file between the
 * application folder and the terminal with ExFPut or ExFGet, and builds the local file when
 * trans_type is 0. The six-argument trans_pdj maps the count kind and direction to an action
 * string, sets the baud rate, runs EcrComm on one of two native libraries, then calls the matching
 * CloseCom.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using System.Text;
using EVMETOR.FOOD.Device.pdj;
using System.IO;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Comm;
namespace EVMETOR.FOOD.Device
{
    public class PDJData
    {
        /// <summary>
        /// Returns false only after showing a message for a recognised failure. An unchecked
        /// pdjType, status 0, or a status outside -1 to -6 all return true.
        /// </summary>
        public static bool check_pdj(string sissli_port,long sissll_baud,string pdjType)
        {
            if (pdjType.Equals("SX3500"))
            {
                // The COM number is the trailing digits of the port name, so "COM1" gives 1 and
                // "COM12" gives 12; a name without them throws FormatException.
                int status = LockInfo.checkSX3500(int.Parse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length)), sissll_baud);
                // Zero means the check passed; the negative codes below each map to one message,
                // with -4, -5 and -6 sharing one.
                if (status != 0)
                {
                    if (status == -1)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("端口号错误");
                        return false;
                    }
                    else if (status == -2)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("打开端口失败");
                        return false;
                    }
                    else if (status == -3)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("读序列号失败");
                        return false;
                    }
                    else if (status == -4 || status == -5 || status == -6)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("非恒远发货");
                        return false;
                    }
                }
            }
            else if (pdjType.Equals("SX3300"))
            {
                // Usb_HTMessage fills these builders with the serial text and the type text of USB
                // device index 0; the decision rests only on the type text.
                StringBuilder mstype = new StringBuilder();
                StringBuilder mserial = new StringBuilder();
                Win32Uility.Usb_HTMessage(mserial, mstype, 0);
                string ctype = mstype.ToString();
                // Two type strings are accepted; any other text, including an empty one, is
                // rejected.
                if (ctype != "33SX" && ctype != "SX3300")
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("非SX3300盘点机，请联系购买厂商！");
                    return false;
                }
            }
            return true;

        }
        /// <summary>
        /// Sends or fetches one DBF file. A loadtype of "upload" calls ExFPut, and any other value
        /// calls ExFGet, both with the local path in buf_pc and the terminal file name in buf_pda.
        /// Returns true only on result 0; every other result shows a message and returns false.
        /// pdjType is not read here.
        /// </summary>
        public static bool trans_pdj(string strCommandType, string sissli_port, long sissll_baud, int sissgi_pdj_sn, int trans_type, string pdjType,string loadtype,ref string initFile)
        {
            StringBuilder buf_pc = new StringBuilder();
            StringBuilder buf_pda = new StringBuilder();
            int sissli_port1 = 0;
            // The trailing digits of the port name are passed on minus one, so COM3 gives 2. A
            // name without trailing digits fails TryParse, and the port stays 0.
            if (int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out sissli_port1))
            {
                sissli_port1--;
            }
           
            // The count kind chooses the file name on the terminal; an unlisted kind leaves
            // buf_pda empty.
            switch (strCommandType)
            {
                case "库存盘点":
                    buf_pda.Append("pdd.dbf");
                    break;
                case "入库盘点":
                    buf_pda.Append("rkd.dbf");
                    break;
                case "出库盘点":
                    buf_pda.Append("chkd.dbf");
                    break;
                   
            }
            // When trans_type is 0, the local path is built from the application base folder plus
            // the terminal file name and is returned through initFile. Any other value uses the
            // caller's initFile as the local path.
            if(trans_type.Equals(0))
            {
                buf_pc.Append(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase+buf_pda.ToString());
                initFile = buf_pc.ToString();
               
                // An existing file is passed to DBFUility.DeletedData first; the next check
                // creates the table only if no file is present afterwards.
                if (System.IO.File.Exists(initFile))
                {
                    DBFUility.DeletedData(initFile);
                    
                }
                if(!System.IO.File.Exists(initFile))
                {
                    // Nine columns: product code, name and unit as text; a one-character count
                    // flag; counted and reference quantities; a document flag with four decimals;
                    // and purchase and sale prices.
                    string strField="商品编码 char(18),商品名称 char(40),商品单位 char(8),盘点标志 char(1),盘点数量 Numeric(18,2),参考数量 Numeric(18,2),单据标志 Numeric(16,4),进价 Numeric(18,2),销价 Numeric(18,2) ";
                    DBFUility.CreateDataSet(initFile, strField);
                }
              
            }
            else
            {
                // Here initFile is only read, so the caller must supply a path to an existing
                // local file.
                buf_pc.Append(initFile);
            }
            string resultStr = "";
            int iResult;
           
            // Both calls receive the same arguments; only the direction differs with loadtype.
            if (loadtype == "upload")
            {
               
                iResult = Win32Uility.ExFPut(buf_pc, buf_pda, sissli_port1, sissll_baud, sissgi_pdj_sn);
            }else{
                iResult = Win32Uility.ExFGet(buf_pc, buf_pda, sissli_port1, sissll_baud, sissgi_pdj_sn);
            }
            // The codes below map to the texts shown in the box, and any other code shows its own
            // number in the message.
            switch (iResult)
            {
               
                // Result 0 returns at once, so the text assigned here is not displayed.
                case 0:
                    resultStr = "下传成功！";
                    return true;
                case -1:
                    resultStr = "通讯超时！";
                    break;
                case -2:
                    resultStr = "链路错误!";
                    break;
                case -3:
                    resultStr = "数据包过长!";
                    break;
                case -4:
                    resultStr = "通讯口未打开!";
                    break;
                case -5:
                    resultStr = "非法波特率！";
                    break;
                case -6:
                    resultStr = "通讯被取消";
                    break;
                default:
                    resultStr = string.Format("错误代码：{0},下传失败！", iResult);
                    break;


            }
            EVMETOR.Renbenor.Common.MsgBox.Show(resultStr);
            return false;
        }
        /// <summary>
        /// Drives the terminal with the EcrComm calls instead of file transfer. strCommandType and
        /// trans_type pick an action string, and pdjType picks both the native library and the
        /// device-type string given to EcrComm. Returns true only when the baud setup and the
        /// command both return 0.
        /// </summary>
        public static bool trans_pdj(string strCommandType, string sissli_port, long sissll_baud, int sissgi_pdj_sn, int trans_type, string pdjType)
        {
            // Here the trailing port digits are used as they are, and a name without them falls
            // back to 1. So COM3 gives 3, while the file-transfer overload would pass 2.
            int sissli_port1 = 1;
            if (!int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out sissli_port1))
            {
                sissli_port1 = 1;
            }
            string sissgs_actiontype = string.Empty;
            // A trans_type of 0 selects an R- action and any other value a W- action; for example,
            // the stock-in count with 1 gives W-PDIN. Supplier and organisation are always W-, the
            // serial-number query is always R-, and an unlisted kind leaves the action empty.
            switch (strCommandType)
            {
                case "库存盘点":
                        if (trans_type.Equals(0))
                        {
                            sissgs_actiontype = "R-PDSTORE";
                        }
                        else
                        {
                            sissgs_actiontype = "W-PDSTORE";

                        } 
                    break; ;
                case "入库盘点":
                    if (trans_type.Equals(0))
                    {
                        sissgs_actiontype = "R-PDIN";
                    }
                    else
                    {
                        sissgs_actiontype = "W-PDIN";

                    } 
                    break;
                case "出库盘点":
                    if (trans_type.Equals(0))
                    {
                        sissgs_actiontype = "R-PDOUT";

                    }
                    else
                    {
                        sissgs_actiontype = "W-PDOUT";

                    }
                    break;
                case "供应商":
                    sissgs_actiontype = "W-PDSUPPLIER";
                    break;
                case "机构":
                    sissgs_actiontype = "W-PDORG";
                    break;
                // The product count uses different suffixes per direction: 0 gives R-PDTMP, and
                // anything else gives W-PDPLU.
                case "商品盘点":
                    if (trans_type.Equals(0))
                    {
                        sissgs_actiontype = "R-PDTMP";
                    }
                    else
                    {
                        sissgs_actiontype = "W-PDPLU";
                    }
                    break;
                case "序列号":
                    sissgs_actiontype = "R-MACHINFO";
                    break;
                        
            }
            int iResult = 0;
            // The ePosnew.dll imports (the methods ending in 3700) serve one type; every other
            // pdjType, including unknown ones, uses ePos.dll.
            if(pdjType.Equals("SX3700"))
            {
                iResult = Win32Uility.SetBaud3700(sissli_port1, (int)sissll_baud);
            }
            else
            {
                iResult = Win32Uility.SetBaud(sissli_port1, (int)sissll_baud);
            }
           
            string pdjTypes = string.Empty;
            // The device-type string passed to EcrComm differs from pdjType for one type and stays
            // empty for unlisted types.
            switch (pdjType)
            {
                case "SX3500":
                    pdjTypes = "MT100";
                    break;
                case "SX3700":
                    pdjTypes = "SX3700";
                    break;
                case "SX3300":
                    pdjTypes = "SX3300";
                    break;
                
            }
            // EcrComm runs only when the baud setup returns 0; otherwise the setup's nonzero code
            // goes through the same message table.
            if (iResult == 0)
            {
                if (pdjType.Equals("SX3700"))
                {
                    iResult = Win32Uility.EcrComm3700(sissgi_pdj_sn, sissgs_actiontype, pdjTypes, 1, 0);
                }
                else
                {
                    iResult = Win32Uility.EcrComm(sissgi_pdj_sn, sissgs_actiontype, pdjTypes, 1, 0);
                }
            }
            string resultStr = string.Empty;
            // One table serves both the baud setup and the EcrComm results. It holds positive and
            // negative codes, some with the same text under both signs, such as 21 and -21.
            switch (iResult )
            {
                case -1:
                    resultStr = "用户中断退出";
                    break;
                // Success closes the port through the same library before returning true, so no
                // message is shown.
                case 0:
                    resultStr = "通讯正常返回";
                   if (pdjType.Equals("SX3700"))
                    {
                        Win32Uility.CloseCom3700();
                   }
                   else
                    {
                        Win32Uility.CloseCom();
                    }
                    return true;
                // The positive codes group as follows: 1 to 35 are device and protocol errors,
                // 1024 to 1076 are storage and file-system errors, 1277 to 1279 are command
                // errors, and the 100xx codes are network errors.
                case 1:
                    resultStr = "初始化不成功";
                   
                    break;
                case 2:
                    resultStr = "串口号超出范围";
                   
                    break;
                case 3:
                    resultStr = "不支持此波特率";
                  
                    break;
                case 4:
                    resultStr = "通讯命令错";
                
                    break;
                case 5:
                    resultStr = "该机型不支持此命令";
                  
                    break;
                case 6:
                    resultStr = "串口打开失败";
                   
                    break;
                case 7:
                    resultStr = "打开或创建文件失败";
                
                    break;
                case 8:
                    resultStr = "对方没有发送任何数据信息";
                  
                    break;
                case 9:
                    resultStr = "数据格式错";
                   
                    break;
                case 10:
                    resultStr = "通讯超时";
                   
                    break;
                case 11:
                    resultStr = "通讯校验码错";
                  
                    break;
                case 12:
                    resultStr = "对方机主动断开链接";
                  
                    break;
                case 13:
                    resultStr = "通讯方式错误";
                   
                    break;
                case 14:
                    resultStr = "没有收到任何数据";
                  
                    break;
                case 15:
                    resultStr = "没有收到有效数据";
                  
                    break;
                case 16:
                    resultStr = "对方发送的数据不正确";
                   
                    break;
                case 17:
                    resultStr = "电子日记流水号定位失败";
                   
                    break;
                case 21:
                    resultStr = "通讯机号与IP地址不匹配";
                  
                    break;
                case 23:
                    resultStr = "区域号有错";
                  
                    break;
                case 31:
                    resultStr = "文件类型错误";
                  
                    break;
                case 32:
                    resultStr = "非龙飞盘点机文件";
                   
                    break;
                case 33:
                    resultStr = "机号不匹配";
                  
                    break;
                case 34:
                    resultStr = "操作文件出错";
                  
                    break;
                case 35:
                    resultStr = "文件长度错";
                  
                    break;
                case 1024:
                    resultStr = "打开文件失败或无相关";
                 
                    break;
                case 1025:
                    resultStr = "逻辑盘不存在";
                  
                    break;
                case 1026:
                    resultStr = "逻辑盘满";
                 
                    break;
                case 1027:
                    resultStr = "扇区没有被cache";
                  
                    break;
                case 1028:
                    resultStr = "没有空闲cache";
                  
                    break;
                case 1029:
                    resultStr = "读扇区错误";
                 
                    break;
                case 1030:
                    resultStr = "逻辑盘中没有此簇";
                  
                    break;
                case 1031:
                    resultStr = "没有发现文件(目录)";
                  
                    break;
                case 1032:
                    resultStr = "非FAT文件系统";
                   
                    break;
                case 1033:
                    resultStr = "FDT索引超出范围";
                  
                    break;
                case 1034:
                    resultStr = "文件(目录)已经存在";
                  
                    break;
                case 1035:
                    resultStr = "根目录满";
                  
                    break;
                case 1036:
                    resultStr = "目录空";
                  
                    break;
                case 1037:
                    resultStr = "目录不空";
                  
                    break;
                case 1038:
                    resultStr = "路径未找到";
                   
                    break;
                case 1039:
                    resultStr = "FAT表错误";
                  
                    break;
                case 1040:
                    resultStr = "文件(目录)名错误";
                  
                    break;
                case 1041:
                    resultStr = "文件结束";
                  
                    break;
                case 1042:
                    resultStr = "文件被锁定";
                 
                    break;
                case 1043:
                    resultStr = "文件不可读";
                  
                    break;
                case 1044:
                  resultStr = "文件不可写";
                  
                    break;
                case 1045:
                    resultStr = "没有发现指定文件";
                 
                    break;
                case 1046:
                    resultStr = "没有发现指定目录";
               
                    break;
                case 1047:
                    resultStr = "文件不可COPY";
                 
                    break;
                case 1048:
                    resultStr = "逻辑盘空间不足";
                 
                    break;
                case 1049:
                    resultStr = "磁盘未被低格";
               
                    break;
                case 1050:
                    resultStr = "文件位置指针溢出";
                   
                    break;
                case 1051:
                    resultStr = "无法识别FLASH";
                  
                    break;
                case 1052:
                    resultStr = "不是文件";
                 
                    break;
                case 1054:
                    resultStr = "处理坏簇失败";
                  
                    break;
                case 1055:
                    resultStr = "处理坏簇成功";
                  
                    break;
                case 1056:
                    resultStr = "U盘FDT表坏";
                 
                    break;
                case 1057:
                    resultStr = "U盘FAT表坏";
                  
                    break;
                case 1058:
                    resultStr = "路径簇链坏";
                  
                    break;
                case 1059:
                    resultStr = "U盘页面不标准";
                 
                    break;
                case 1060:
                    resultStr = "ch375初始化失败";
                  
                    break;
                case 1061:
                    resultStr = "U盘初始化失败";
                 
                    break;
                case 1062:
                    resultStr = "U盘准备失败";
                  
                    break;
                case 1063:
                    resultStr = "打开过多文件";
                  
                    break;
                case 1064:
                    resultStr = "文件已经被打开";
                  
                    break;
                case 1065:
                    resultStr = "flash页面是大页面";
                   
                    break;
                case 1066:
                    resultStr = "CACHE指针溢出";
                   
                    break;
                case 1067:
                    resultStr = "未使用的文件句柄";
                  
                    break;
                case 1068:
                    resultStr = "非同一驱动器";
                   
                    break;
                case 1069:
                    resultStr = "目标目录是源目录的子目录";
                  
                    break;
                case 1070:
                    resultStr = "目标目录不是源目录的子目录";
                 
                    break;
                case 1071:
                    resultStr = "目录是同一目录";
                 
                    break;
                case 1072:
                    resultStr = "BUFFER指针溢出";
                  
                    break;
                case 1073:
                    resultStr = "数据长度错";
                 
                    break;
                case 1074:
                    resultStr = "读取ECC失败";
                   
                    break;
                case 1075:
                    resultStr = "读出FLASH盘版本低";
                   
                    break;
                case 1076:
                    resultStr = "读出FLASH盘版本高";
                   
                    break;
                case 1277:
                    resultStr = "命令未执行";
                   
                    break;
                case 1278:
                    resultStr = "错误命令";
                  
                    break;
                case 1279:
                    resultStr = "非法参数";
                   
                    break;
                case 10049:
                    resultStr = "IP地址不合法";
                  
                    break;
                case 10054:
                    resultStr = "TCP连接被对方强制关闭";
                 
                    break;
                case 10057:
                    resultStr = "建立ICP连接失败";
                   
                    break;
                case 10061:
                    resultStr = "对方拒绝建立TCP连接";
                   
                    break;
                case -10000:
                    resultStr = "内存不足";
                  
                    break;
                case 10038:
                    resultStr = "TCP连接被已被对方关闭";
                  
                    break;
                case -21:
                    resultStr = "通讯机号与IP地址不匹配";
                  
                    break;
                case -302:
                    resultStr = "保存数据出错";
                  
                    break;
                case -23:
                    resultStr = "区域号有错";  
                    break;
                case -15:
                    resultStr = "没有收到有效数据";
                   
                    break;
                case -14:
                    resultStr = "没有收到任何数据";

                    break;
                case -11:
                    resultStr = "帧序号出错(通讯校验码出错)";
                  
                    break;
                case -10:
                    resultStr = "通讯超时出错";
                   
                    break;
                case -9:
                    resultStr = "数据格式错";
                   
                    break;
                case -5:
                    resultStr = "该机型不存在此命令";
                   
                    break;
                case -4:
                    resultStr = "通讯命令有错";
                   
                    break;
                case -100:
                    resultStr = "没有运行实时服务程序";
                  
                    break;
                case 11001:
                    resultStr = "IP地址不规范, 请检查";
                  
                    break;
                case -301:
                    resultStr = "保存数据出错";
                  
                    break;
                    
                // An unlisted code leaves resultStr empty, and the box below is then shown with an
                // empty string.
                default:
                    break;
                   
            }
            // The port is also closed on every failure path, by the library chosen through the
            // same pdjType test as the baud setup.
            if (pdjType.Equals("SX3700"))
            {
                Win32Uility.CloseCom3700();
            }
            else
            {
                Win32Uility.CloseCom();
            }
            EVMETOR.Renbenor.Common.MsgBox.Show(resultStr);
            return false;
          
        }
    }
}
