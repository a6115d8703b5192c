/*
 * Static helpers for the POS client that keep two small text files and check cashier rights.
 * Receipt flow numbers live both in Global.GSale.FlowNo and in Global.GSys.FlowNoFile. SetFlowNo
 * advances the number and rewrites the file. GetFlowNo checks the file against the in-memory
 * value, calls SetFlowNo itself when the stored date is not today, and builds the receipt id.
 * GetRandNo keeps each day's issued random codes in rdm.txt so a code is not handed out twice that
 * day. The grant checks read a cashier's cash_grant string one character per PosGrant value, and
 * PosCheckGrant can swap in another operator through an authorization dialog.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Device;
namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 方法类
    /// </summary>
    public static class GFunc
    {
        /// <summary>
        /// 设置流水号
        /// </summary>
        /// <returns></returns>
        public static bool SetFlowNo()
        {
            // The next number comes from the in-memory FlowNo, not from the file; the file only
            // decides whether the day has changed.
            FileStream fs = null;
            StreamReader sr = null;
            int flow = Global.GSale.FlowNo + 1;
            
            try
            {
                #region 读取当前流水文件


                // Numbers stay within 1..9999 so they fit the four-digit field GetFlowNo formats;
                // after 9999 the sequence wraps back to 1.
                if (flow > 9999)
                {
                    flow = 1;
                }

                // OpenOrCreate turns a missing file into an empty read, so on a first run the
                // incremented number is kept as computed above.
                fs = new FileStream(Global.GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                sr = new StreamReader(fs);

                string s;   //日期及流水

                //第一位读到null退出
                if ((s = sr.ReadLine()) != null)
                {
                    string dt;      //得到日期
                    DateTime today; //日期变量
                    TimeSpan diff;  //差异天数

                    // The record starts with a ten-character yyyy-MM-dd date; a shorter line or an
                    // unparseable date throws here and is rethrown below with the file-error
                    // message.
                    dt = s.Substring(0, 10);    //取日期

                    today = Convert.ToDateTime(dt);

                    diff = DateTime.Today.Subtract(today); //判断是否今天

                    // A stored date before today restarts the sequence at 1 whatever FlowNo was; a
                    // date equal to or after today gives Days of zero or less and keeps the
                    // incremented number.
                    if (diff.Days > 0)
                    {

                        flow = 1;
                    }
                }

                sr.Close();
                fs.Close();

                #endregion
            }

            catch (Exception ex)
            {
                throw new Exception("处理流水号文件失败！\r\n" + ex.Message);
            }
            finally
            {
                if (sr != null) sr.Close();

                if (fs != null) fs.Close();
            }

            //设置当前流水
            Global.GSale.FlowNo = flow;

            StreamWriter sw = null;
            try
            {
                #region 写入当前流水文件

                // The record is the date, two spaces, then the number without padding, e.g. flow
                // 42 is written as the date, two spaces and 42; GetFlowNo depends on this layout
                // when it reads the number from offset 12.
                fs = new FileStream(Global.GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.Write);

                sw = new StreamWriter(fs);

                sw.WriteLine(DateTime.Today.ToString("yyyy-MM-dd") + "  " + flow.ToString());

                sw.Flush();
                sw.Close();
                fs.Close();

                #endregion
            }

            catch (Exception ex)
            {
                throw new Exception("处理流水号文件失败！\r\n" + ex.Message);
            }
            finally
            {
                if (sw != null) sw.Close();

                if (fs != null) fs.Close();
            }
            
            // Always true when it returns; every failure is reported by an exception instead.
            return true;
        }


        /// <summary>
        /// 获得流水
        /// </summary>
        /// <returns></returns>
        public static string GetFlowNo()
        {
            // On the same day this method does not advance the number; it validates the file
            // against Global.GSale.FlowNo, collects any problem in smsg, and throws only after the
            // file is closed.
            bool needSetFlow = false;   //是否需要设置流水号
            string sline;   //读取的一行文本
            string sdt;     //读取到的日期字符串
            string sflow;   //读取到的流水字符串
            string smsg = "";   //提示信息
            int iflow = 1;    //得到的流水号

            FileStream fs = null;
            StreamReader sr = null;
            try
            {

                fs = new FileStream(Global.GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                sr = new StreamReader(fs);

                if ((sline = sr.ReadLine()) != null)
                {
                    sdt = sline.Substring(0, 10);   //取日期
                    // Offset 12 skips the ten-character date and the two spaces that SetFlowNo
                    // writes.
                    sflow = sline.Substring(12);    //取流水
                    // A non-numeric remainder becomes 0 and therefore falls into the out-of-range
                    // branch.
                    iflow = SIString.TryInt(sflow, 0);  //流水转为整数

                    if (iflow > 0 && iflow <= 9999)
                    {
                        // A date other than today is handled by calling SetFlowNo below, which
                        // restarts the sequence at 1 and writes today's date.
                        if (sdt != System.DateTime.Today.Date.ToString("yyyy-MM-dd"))
                        {
                            needSetFlow = true;
                        }

                        // The mismatch check also runs when the date is stale, so a stale file
                        // whose number differs from memory throws instead of being reset.
                        if (iflow != Global.GSale.FlowNo)
                        {
                            smsg = string.Format("获得流水号。从文件得到的流水号不匹配系统FlowNo变量！\n 文件值：{0}\n" +
                                "系统值：{1}", iflow.ToString("0000"), Global.GSale.FlowNo.ToString("0000"));
                        }
                    }
                    else
                    {
                        smsg = "从文件得到的流水号不在[0-9999]！";
                    }
                }
                else
                {
                    smsg = "获取流水号失败，没有读取到数据。";
                }

                //关闭读取
                sr.Close();
                fs.Close();

               
            }
            catch (Exception ex)
            {
                // Failures while opening, reading or cutting the line become the message rather
                // than being thrown here, so they reach the same exception below.
                smsg = "打开流水号文件失败。" + ex.Message;
            }
            finally
            {
                if (sr != null) sr.Close();

                if (fs != null) fs.Close();
            }


            if (smsg.Length > 0)
            {
                throw new Exception("获得流水号失败！详细信息如下:\r\n" + smsg);
            }

            // SetFlowNo can throw its own file-error exception from here.
            if (needSetFlow)
            {
                SetFlowNo();
            }

            // The receipt id is PosId, the eight-digit yyyyMMdd date and the number padded to four
            // digits, e.g. FlowNo 7 appears as 0007 after the date.
            return Global.GSale.PosId + System.DateTime.Today.ToString("yyyyMMdd") + Global.GSale.FlowNo.ToString("0000");
        }


        /// <summary>
        /// 获得随机码
        /// </summary>
        /// <returns></returns>
        public static string GetRandNo()
        {
            // When random codes are disabled the caller gets an empty string and rdm.txt is never
            // touched.
            if (!Global.GParam.EnRandomNum)
            {
                return "";
            }
            else
            {
                string ret = ""; //随机码
                // The day key is PosId plus a six-digit yyMMdd date; it is both the first line of
                // rdm.txt and the start of the returned code.
                string sdate = Global.GSale.PosId + System.DateTime.Today.ToString("yyMMdd"); //今日日期


                string sbegin = "R";
                string srndall = string.Empty;  //生成的随机
                // rdm.txt holds the day key on its first line, followed by one issued code per
                // line.
                string sfile = Application.StartupPath + "\\rdm.txt";

                List<string> lst = new List<string>();

                FileStream fs = null;
                StreamReader sr = null;
                StreamWriter sw = null;

                //如果存在随机码文件，再读取文件
                if (System.IO.File.Exists(sfile))
                {
                    try
                    {
                        fs = new FileStream(sfile, FileMode.Open, FileAccess.Read);
                        sr = new StreamReader(fs);
                        srndall = string.Empty;
                        // Reading stops at the end of the file or at the first blank line; any
                        // lines after a blank one are ignored.
                        while ((srndall = sr.ReadLine()) != null)
                        {
                            //如果读到空行退出
                            if (string.IsNullOrEmpty(srndall))
                            {
                                break;
                            }
                            //添加到列表
                            lst.Add(srndall);
                        }

                        sr.Close();
                        fs.Close();
                    }
                    catch (Exception ex)
                    {
                        string emsg = ex.Message;

                        if (sr != null)
                        {
                            sr.Close();
                        }

                        if (fs != null)
                        {
                            fs.Close();
                        }

                        throw new Exception("读取随机码文件失败！\r\n" + emsg);
                    }

                    //如果第一行不等于指定日期，则删掉重新生成
                    if (lst.Count > 0 && !lst[0].Equals(sdate))
                    {
                        System.IO.File.Delete(sfile);
                        lst.Clear();
                    }
                }

                //这里生成的随机码，如果有一样的，则更改并保存
                srndall = Guid.NewGuid().ToString().Substring(0, 8);

                while (lst.Contains(srndall))
                {
                    srndall = Guid.NewGuid().ToString().Substring(0, 8);
                }


                try
                {
                    fs = new FileStream(sfile, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);

                    //如果没有记录，则先写入日期行
                    if (lst.Count <= 0)
                    {
                        sw.WriteLine(sdate);
                    }
                    sw.WriteLine(srndall);

                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                catch (Exception ex)
                {
                    // A write failure is only logged; the code is still returned even though it
                    // was not recorded in the file.
                    Logger.Instance.Error(ex);

                    if (sw != null)
                    {
                        sw.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }
                }

                // The result is the day key, the letter R, then the eight characters, e.g. PosId,
                // yyMMdd, R and the code, in that order.
                ret = (sdate + sbegin) + srndall;
                return ret;
            }
        }


        /// <summary>
        /// 获得字典某值
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static string GetDicValue(Dictionary<string, string> dic, string key, string def)
        {
            string val = "";
            try
            {
                // The key is uppercased before lookup, so the dictionary needs uppercase keys; a
                // missing key, or a null dictionary or key, ends in the catch and returns def.
                val = dic[key.ToUpper()];
                return val;
            }
            catch
            {
                return def;
            }
        }
        /// <summary>
        /// 根据权限名称校验收银员权限,金额权限已用于收银找零金额校验，其他的键盘命令使用
        /// </summary>
        /// <param name="operModel"></param>
        /// <param name="grant"></param>
        /// <returns></returns>
        public static bool PosCheckGrant(ref t_sys_operator operModel, Model.Pos.Enums.PosGrant grant)
        {
            // operModel is passed by ref because an authorization dialog can replace it with the
            // operator who approved; the caller then holds that operator, not the original
            // cashier.
            string sgrantname = string.Empty;

            //如果没有收银员，则调出授权模块
            if (operModel == null)
            {
                sgrantname = GetPosGrantName(grant);
                // With no current operator the dialog is shown for the requested grant. Cancel
                // returns false; otherwise the approver becomes operModel and a GRA operation-log
                // entry records who authorized which right.
                POS.FrmJudgeGrant judgeGrantForm = new POS.FrmJudgeGrant(grant);
                judgeGrantForm.ShowDialog();
                if (judgeGrantForm.IsCancel)
                {
                    judgeGrantForm.Dispose();
                    return false;
                }
                else
                {
                    operModel = judgeGrantForm.RetOperator;
                    judgeGrantForm.Dispose();

                    GLog.WritePosOperLog("GRA", false, string.Empty, 0, 0, string.Empty, string.Empty,
                        string.Format("[{0}]操作权限由[{1}]{2}授权!", sgrantname, operModel.oper_id, operModel.oper_name), operModel.oper_id);

                    return true;
                }
            }

            //如果是管理员，则拥有所有权限
            if (operModel.oper_id == "1001")
            {
                // Operator id 1001 returns true without reading cash_grant.
                return true;
            }

            //判断是否设置过权限
            if (operModel.cash_grant.Length < 30)
            {
                // Short grant strings are padded with '0' in place on the operator object, so
                // positions never set count as denied; e.g. "101" becomes "101" followed by 27
                // zeros.
                operModel.cash_grant = operModel.cash_grant.PadRight(30, '0');
            }

            // Each PosGrant's integer value is its position in cash_grant, and "1" at that
            // position means granted; with "101..." the values 0 and 2 are granted and 1 is not.
            // Values of 30 or more need a longer string, or Substring throws.
            int index = System.Convert.ToInt32(grant);
            bool hasgrant = (operModel.cash_grant.Substring(index, 1) == "1");

            //如果不允许操作
            if (!hasgrant)
            {
                sgrantname = GetPosGrantName(grant);
                // A denied right gets the same dialog as the no-operator case; on approval
                // operModel becomes the approver and the method returns true.
                POS.FrmJudgeGrant judgeGrantForm = new POS.FrmJudgeGrant(grant);
                judgeGrantForm.ShowDialog();
                if (judgeGrantForm.IsCancel)
                {
                    judgeGrantForm.Dispose();
                    return false;
                }
                else
                {
                    operModel = judgeGrantForm.RetOperator;
                    judgeGrantForm.Dispose();

                    GLog.WritePosOperLog("GRA", false, string.Empty, 0, 0, string.Empty, string.Empty,
                        string.Format("[{0}]操作权限由[{1}]{2}授权!", sgrantname, operModel.oper_id, operModel.oper_name), operModel.oper_id);
                }

                return true;

            }

            return true;
        }

        /// <summary>
        /// 获得权限名称
        /// </summary>
        /// <param name="grant"></param>
        /// <returns></returns>
        public static string GetPosGrantName(Model.Pos.Enums.PosGrant grant)
        {
            // Values without a case keep the default label, which is the text PosCheckGrant then
            // puts in its log entry.
            string sret = "未设置";

            switch (grant)
            {
                case Model.Pos.Enums.PosGrant.TradeReturn:
                    sret = "退货";
                    break;
                case Model.Pos.Enums.PosGrant.TradePresent:
                    sret = "赠送";
                    break;
                case Model.Pos.Enums.PosGrant.TradeDiscount:
                    sret = "单笔折扣";
                    break;
                case Model.Pos.Enums.PosGrant.WholeDiscount:
                    sret = "整笔折扣";
                    break;
                case Model.Pos.Enums.PosGrant.WholeTradeCancel:
                    sret = "整笔取消";
                    break;
                case Model.Pos.Enums.PosGrant.WholeTradeCount:
                    sret = "收银对账";
                    break;
                case Model.Pos.Enums.PosGrant.TradeDebt:
                    sret = "挂单";
                    break;
                case Model.Pos.Enums.PosGrant.TradeCancel:
                    sret = "单笔取消";
                    break;
                case Model.Pos.Enums.PosGrant.TradeChangePrice:
                    sret = "交易议价";
                    break;
                case Model.Pos.Enums.PosGrant.TradeQueury:
                    sret = "交易查询";
                    break;
                case Model.Pos.Enums.PosGrant.CashDraw:
                    sret = "开钱箱";
                    break;
                case Model.Pos.Enums.PosGrant.CommodityQuery:
                    sret = "商品查询";
                    break;
                case Model.Pos.Enums.PosGrant.Overdraft:
                    sret = "挂账";
                    break;
                case Model.Pos.Enums.PosGrant.TradeReprint:
                    sret = "补打小票";
                    break;
                case Model.Pos.Enums.PosGrant.TradeChangeTradeQty:
                    sret = "修改数量";
                    break;
                case Model.Pos.Enums.PosGrant.TradeChangeCommodity:
                    sret = "换货";
                    break;
                case Model.Pos.Enums.PosGrant.VipCardRecharge:
                    sret = "会员充值";
                    break;

            }
            return sret;
        }

        /// <summary>
        /// 增加打印列表
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <param name="listPrtAdd"></param>
        /// <returns></returns>
        public static List<PrintString> AddListPrt(List<PrintString> listPrtStr, List<PrintString> listPrtAdd)
        {
            // The first list is extended in place and returned; when it is null a new list is
            // created, so callers should use the return value.
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }
            if (listPrtAdd == null)
            {
                // A null addition returns the target unchanged.
                return listPrtStr;
            }
            foreach (PrintString psrAdd in listPrtAdd)
            {
                listPrtStr.Add(psrAdd);
            }
            return listPrtStr;
        }


        /// <summary>
        /// 根据权限名称校验收银员权限,金额权限已用于收银找零金额校验，其他的键盘命令使用
        /// </summary>
        /// <param name="operModel"></param>
        /// <param name="grant"></param>
        /// <returns></returns>
        public static bool PosCheckGrantOnly(ref t_sys_operator operModel, Model.Pos.Enums.PosGrant grant)
        {
            string sgrantname = string.Empty;
            // This is the same position check as PosCheckGrant but it never shows a dialog. No
            // operator gives false, and operModel changes only through the in-place padding.
            if (operModel == null)
                return false;
            
            //如果是管理员，则拥有所有权限
            if (operModel.oper_id == "1001")
            {
                return true;
            }

            //判断是否设置过权限
            if (operModel.cash_grant.Length < 30)
            {
                operModel.cash_grant = operModel.cash_grant.PadRight(30, '0');
            }

            int index = System.Convert.ToInt32(grant);
            bool hasgrant = (operModel.cash_grant.Substring(index, 1) == "1");
            return hasgrant;
        }
        /// <summary>
        /// 获取会员卡号
        /// </summary>
        /// <returns></returns>
        public static string GetCardID()
        {
            string sCardID = string.Empty;
            // A missing reader shows a message and returns an empty string; every failure path
            // here returns empty rather than throwing.
            if (Global.GVip.CardReadWirter == null)
            {
                MsgBox.Show("读卡器参数未设置!");
                return sCardID;
            }
            try
            {
                // DoEvents lets pending window messages run before the card read starts.
                Application.DoEvents();
                sCardID = Global.GVip.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                string sErr = ex.Message;
                // For the IsMLVipM1 reader, an error text containing 密码 gets a hint appended that
                // asks for the card to be converted first; ConvertLFM1CardToZM performs that
                // conversion.
                if (Global.GVip.IsMLVipM1 && sErr.IndexOf("密码") >= 0)
                {
                    sErr = sErr + "请先转换此IC卡至系统中！";
                }
                MsgBox.Show(sErr);
                return sCardID;
            }
            //20个字符串截取
            if (sCardID.Length > 20)
            {
                // Ids longer than 20 characters are cut to their first 20.
                sCardID = sCardID.Substring(0, 20);
            }
            return sCardID;
        }

        /// <summary>
        /// M1会员卡转普通卡
        /// </summary>
        public static void ConvertLFM1CardToZM()
        {
            // Both the reader and the MlVipM1 object must exist; otherwise the method returns
            // without any message.
            if (Global.GVip.CardReadWirter == null || Global.GVip.MlVipM1 == null)
            {
                return;
            }
            try
            {
                Application.DoEvents();
                Global.GVip.MlVipM1.ConvertLFM1CardToZM();
                MsgBox.Show("转换成功！");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 替换前缀，后缀
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public static string ReplaceFix(string cardId)
        {
            //替换前缀
            if (SIString.TryStr(Global.GVip.VipNoPrefix).Trim() != string.Empty && cardId.StartsWith(SIString.TryStr(Global.GVip.VipNoPrefix).Trim()))
            {
                // A configured prefix, trimmed and non-empty, is removed once from the start; e.g.
                // prefix VIP turns VIP00123 into 00123.
                cardId = cardId.Substring(SIString.TryStr(Global.GVip.VipNoPrefix).Trim().Length);
            }
            //替换后缀
            if (SIString.TryStr(Global.GVip.VipNoPostfix).Trim() != string.Empty && cardId.EndsWith(SIString.TryStr(Global.GVip.VipNoPostfix).Trim()))
            {
                // The suffix is tested on the already shortened id, so with suffix 3 the same id
                // becomes 0012; a blank setting skips this step.
                cardId = cardId.Substring(0, cardId.Length - SIString.TryStr(Global.GVip.VipNoPostfix).Trim().Length);
            }
            return cardId;
        }
    }
}
