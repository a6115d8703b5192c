/*
 * Static helpers for the cash register: a daily four-digit sequence number kept in a text file,
 * random receipt codes kept in a per-day file, a dictionary lookup with a fallback, permission
 * checks against an operator's grant string, and merging of print line lists. SetFlowNo and
 * GetFlowNo share the counter GSale.FlowNo and the file GSys.FlowNoFile. GetFlowNo validates the
 * file against the counter, calls SetFlowNo when the stored date is not today, and then builds the
 * number from GSale.FlowNo. PosCheckGrant falls back to an authorization dialog and can replace
 * the caller's operator with whoever authorized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System.IO;
using EVMETOR.FOOD.VIP;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;


namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 收银端公用函数处理 20150511
    /// </summary>
    public static class GFunc
    {
        /// <summary>
        /// 从文件获得一个设置流水号
        /// </summary>
        public static bool SetFlowNo()
        {
            FileStream fs = null;
            StreamReader sr = null;
            // The next number comes from the in-memory counter; the file is read only for its
            // date, never for its stored number.
            int flowNo = GSale.FlowNo + 1;

            string str;
            DateTime fileDate;
            try
            {
                // Wraps to keep four digits: a counter of 9999 gives 10000 here, which becomes 1.
                if (flowNo > 9999)
                {
                    flowNo = 1;
                }

                fs = new FileStream(GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                sr = new StreamReader(fs);
                // OpenOrCreate creates a missing file, and an empty file yields no line, so the
                // incremented value stands. A line shorter than 10 characters or with a bad date
                // makes Substring or ToDateTime throw, which is rethrown below with the file error
                // text.
                if ((str = sr.ReadLine()) != null)
                {
                    string ss = str.Substring(0, 10);
                    fileDate = Convert.ToDateTime(ss);

                    TimeSpan ts = DateTime.Today.Subtract(fileDate);
                    // Any earlier stored date restarts the day at 1: a file dated yesterday gives
                    // ts.Days of 1, so the counter becomes 1. A later stored date gives a negative
                    // span and keeps the increment.
                    if (ts.Days > 0)
                    {
                        flowNo = 1;
                    }
                }
                // Close is repeated in finally so the handles are released when parsing throws;
                // closing an already closed stream does nothing.
                sr.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("处理流水号文件失败！\r\n" + ex.Message);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Memory is updated before the file write, so if the write below throws, GSale.FlowNo
            // already holds the new value.
            GSale.FlowNo = flowNo;

            FileStream fsWrite = null;
            StreamWriter swWrite = null;
            try
            {
                fsWrite = new FileStream(GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.Write);
                swWrite = new StreamWriter(fsWrite);
                // Line format is a ten-character date, two spaces, then the unpadded number, so
                // the number starts at index 12, which is where GetFlowNo reads it.
                swWrite.WriteLine(DateTime.Today.ToString("yyyy-MM-dd") + "  " + flowNo.ToString());
                swWrite.Flush();
                swWrite.Close();
                fsWrite.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("处理流水号文件失败！\r\n" + ex.Message);
            }
            finally
            {
                if (swWrite != null)
                {
                    swWrite.Close();
                }
                if (fsWrite != null)
                {
                    fsWrite.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// 从流水号文件取到一个不重复的流水号
        /// 视情况递增流水号
        /// </summary>
        /// <returns></returns>
        public static string GetFlowNo()
        {
            bool canAddFlowNo = false;
            string str;
            string strDate;
            string sno;
            string strNo = "";
            // fileNo defaults to 1 but is overwritten whenever a line is read.
            int fileNo = 1;

            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new FileStream(GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                sr = new StreamReader(fs);

                if ((str = sr.ReadLine()) != null)
                {
                    strDate = str.Substring(0, 10);
                    sno = str.Substring(12);
                    // Text that is not a number becomes 0, which the range check below rejects.
                    fileNo = SIString.TryInt(sno,0);

                    if (fileNo > 0 && fileNo <= 9999)
                    {
                        // A stored date other than today marks a new day; SetFlowNo will then
                        // reset the counter to 1.
                        if (strDate != DateTime.Today.Date.ToString("yyyy-MM-dd"))
                        {
                            canAddFlowNo = true;     //  要递增流水号
                        }
                        // The file and GSale.FlowNo must agree, so the counter has to be loaded or
                        // set by SetFlowNo before this is called.
                        if (fileNo != GSale.FlowNo)
                        {
                            strNo = string.Format("获得流水号。从文件得到的流水号不匹配系统FlowNo变量！\n 文件值：{0}\n系统值：{1}"
                                , fileNo.ToString("0000"), GSale.FlowNo.ToString("0000"));
                        }
                    }
                    else
                    {
                        strNo = "从文件得到的流水号不在[0-9999]！";
                    }
                }
                else
                {
                    strNo = "获取流水号失败，没有读取到数据。";
                }

                sr.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                strNo = "打开流水号文件失败。" + ex.Message;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Every failure path (open error, empty file, out-of-range or mismatched number)
            // throws. A brand-new empty file therefore fails here until SetFlowNo has written a
            // line.
            if (strNo.Length > 0)
            {
                throw new Exception("获得流水号失败！详细信息如下:\r\n" + strNo);
            }

            // SetFlowNo runs only after the reader is closed, so the file is not opened twice at
            // once.
            if (canAddFlowNo)
            {
                SetFlowNo();
            }

            // Result is PosId, today's date as yyyyMMdd, then the counter padded to four digits; a
            // counter of 7 ends in 0007.
            return GSale.PosId + DateTime.Today.ToString("yyyyMMdd") + GSale.FlowNo.ToString("0000");
        }

        public static string GetRandNo()
        {
            // Returns an empty string when random numbers are disabled.
            if (!GParam.EnRandomNum)
            {
                return "";
            }

            // The file's first line holds this head, and each later line holds one tail already
            // issued under it.
            string head = GSale.PosId + DateTime.Today.ToString("yyMMdd");
            string seg = "R";
            string tail = string.Empty;
            string fileName = Application.StartupPath + "\\rdm.txt";
            List<string> lstNum = new List<string>();

            FileStream fs = null;
            StreamReader sr = null;
            StreamWriter sw = null;
            if (File.Exists(fileName))
            {
                try
                {
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(fs);
                    string str = string.Empty;
                    while ((str = sr.ReadLine()) != null)
                    {
                        // A blank line ends reading, so any lines after it are ignored.
                        if (string.IsNullOrEmpty(str))
                        {
                            break;
                        }
                        lstNum.Add(str);
                    }
                    sr.Close();
                    fs.Close();
                }
                catch (Exception ex)
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    throw new Exception("读取随机码文件失败！\r\n" + ex.Message);
                }

                //  比较号码头部
                if (lstNum.Count > 0 && !(lstNum[0]).Equals(head))
                {
                    File.Delete(fileName);
                    lstNum.Clear();
                }
            }

            //  生成尾号判重
            {
                Guid tailGuid = Guid.NewGuid();
                // The tail is the first eight characters of a new GUID, redrawn until it is not
                // among the tails already recorded.
                tail = tailGuid.ToString().Substring(0, 8);
                while (lstNum.Contains(tail))
                {
                    tail = Guid.NewGuid().ToString().Substring(0, 8);
                }
                //  写入记录
                try
                {
                    fs = new FileStream(fileName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    // The head is written only when the list is empty, which is the case for a new
                    // file or one just deleted above.
                    if (lstNum.Count <= 0)
                    {
                        sw.WriteLine(head);
                    }
                    sw.WriteLine(tail);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                catch (Exception)
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                // Result is head, the letter R and the tail.
                return head + seg + tail;
            }
        }

        /// <summary>
        /// 从dic通过key获取value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static string GetDicValue(Dictionary<string, string> dic, string key, string def)
        {
            string rtn = "";
            try
            {
                // The key is upper-cased, so the dictionary must use upper-case keys. A missing
                // key, a null dictionary or a null key throws and returns def instead.
                rtn = dic[key.ToUpper()];
                return rtn;
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// 检查POS权限
        /// </summary>
        /// <param name="operModel">ref传入null则会弹出授权窗体</param>
        /// <param name="grant">POS权限枚举</param>    
        /// <returns>是否有权限</returns>
        public static bool PosCheckGrant(ref t_sys_operator operModel, PosGrant grant)
        {
            string MessageText = string.Empty;

            //  (没有从前台传入)真正检查授权，如果没有则请求授权
            if (operModel == null)
            {
                string oprName = GetPosGrantName(grant);
                MessageText = string.Format("您没有[{0}]操作权限!", oprName);

                // The dialog is modal. Cancelling it denies the permission, and a confirmed
                // authorization grants it.
                FrmJudgeGrant frmGrant = new FrmJudgeGrant(grant);
                frmGrant.ShowDialog();
                if (frmGrant.IsCancel)
                {
                    MessageText = string.Format("您取消了[{0}]授权!", oprName);
                    frmGrant.Dispose();
                    return false;
                }
                else
                {
                    //  返回授权人的信息
                    operModel = frmGrant.RetOperator;
                    frmGrant.Dispose();
                    GLog.WritePosOperLog("GRA", false, string.Empty, 0, 0, string.Empty, string.Empty
                        , string.Format("[{0}]操作权限授权!", oprName), operModel.oper_id);                
                }
            }
            else   //   从前台传入的，进行检查
            {
                // Operator id 1001 passes every check without its grant string being read.
                if (operModel.oper_id == "1001")
                {
                    return true;
                }

                // A short grant string is padded with '0', meaning denied, so "11" becomes "11"
                // plus 28 zeros. This changes the passed model's cash_grant.
                if (operModel.cash_grant.Length < 30)    //  默认为false
                {
                    operModel.cash_grant = operModel.cash_grant.PadRight(30, '0');
                }

                // The enum's numeric value is a zero-based character index: value 3 reads the
                // fourth character, and only '1' counts as granted.
                int grantIndex = Convert.ToInt32(grant);
                bool hasGrant = operModel.cash_grant.Substring(grantIndex, 1) == "1";    //  从0开始取字符串
                if (!hasGrant)
                {
                    string oprName = GetPosGrantName(grant);
                    MessageText = string.Format("您没有[{0}]操作权限!", oprName);
                    FrmJudgeGrant frmGrant = new FrmJudgeGrant(grant);
                    frmGrant.ShowDialog();
                    if (frmGrant.IsCancel)
                    {
                        MessageText = string.Format("您取消了[{0}]授权!", oprName);
                        frmGrant.Dispose();
                        return false;
                    }
                    else
                    {
                        //  返回授权人的信息
                        operModel = frmGrant.RetOperator;
                        frmGrant.Dispose();
                        GLog.WritePosOperLog("GRA", false, string.Empty, 0, 0, string.Empty, string.Empty
                            , string.Format("[{0}]操作权限授权!", oprName), operModel.oper_id); 
                    }
                }
            }
            // Reached when the string granted the permission or an authorizer confirmed it.
            return true;
        }

        /// <summary>
        /// 获得权限名称 20150522 add
        /// </summary>
        public static string GetPosGrantName(PosGrant grant)
        {
            // Enum values without a case below keep this "not set" name.
            string oprName = "未设置";
            switch (grant)
            {
                case PosGrant.RTN: oprName = "退货"; break;   
                case PosGrant.GIV: oprName = "赠送"; break;
                case PosGrant.DIS: oprName = "单笔折扣"; break;
                case PosGrant.ALLDIS: oprName = "整笔折扣"; break;
                case PosGrant.VIP: oprName = "会员查询"; break;
                case PosGrant.WHOLE: oprName = "整笔取消"; break;
                case PosGrant.BIZ: oprName = "收银对账"; break;
                case PosGrant.HANG: oprName = "挂单"; break;
                case PosGrant.CANCEL: oprName = "单笔取消"; break;
                case PosGrant.ADJUST: oprName = "交易议价"; break;
                case PosGrant.TRADE: oprName = "交易查询"; break;
                case PosGrant.OPENDOOR: oprName = "开钱箱"; break;
                case PosGrant.SET: oprName = "系统设置"; break;
                case PosGrant.STOCK: oprName = "本店库存"; break;
                case PosGrant.SEARCH: oprName = "跨店库存"; break;
                case PosGrant.STORESEARCH: oprName = "商品查询"; break;
                case PosGrant.GUAZHANG: oprName = "挂账"; break;
                case PosGrant.RPPRNT: oprName = "补打小票"; break;
                case PosGrant.REDUCEQTY: oprName = "减少数量"; break;
                case PosGrant.CHANGEGOOD: oprName = "换货"; break;
                case PosGrant.NETWIRECUT: oprName = "网络切换"; break;
                case PosGrant.DEP: oprName = "订金收取"; break;
                case PosGrant.DRT: oprName = "订金返还"; break;
                case PosGrant.QTA: oprName = "快速调价"; break;
                case PosGrant.BOV: oprName = "删除挂单"; break;
                default: break;
            }

            return oprName;
        }

        /// <summary>
        /// 整体生成打印列表对象
        /// </summary>
        /// <returns></returns>
        public static List<PrintString> AddListPrt(List<PrintString> listPrtStr, List<PrintString> listPrtAdd)
        {
            // A null target gets a new list, so the result is never null.
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }
            if (listPrtAdd == null)
            {
                return listPrtStr;
            }
            else
            {
                // Items are appended to the target list itself, and the same instance is returned,
                // so a caller-supplied list is changed in place. A null addition leaves it
                // unchanged.
                foreach (PrintString ps in listPrtAdd)
                {
                    listPrtStr.Add(ps);
                }
                return listPrtStr;
            }
        }

    }   //  class end
}   //  namespace end
