/*
 * Reads and writes member and stored-value cards through one static reader object, picked from the
 * system parameters stored for this machine's POS id. InitCard chooses a reader class from the
 * port prefix, the card chip type and the reader model, calls its Init and stores it in the shared
 * field. GetCardID and ReadCard call InitCard on every use. SetCardId and WriteMemeberCardId call
 * it only when the field is null, so they reuse an earlier reader. Errors reach the user as
 * message boxes rather than exceptions, and the two properties turn the card-type settings into
 * the numbers 1, 2 or 0.
 */
using System;
using System.Windows.Forms;

using EVMETOR.Renbenor.Device;
using IUserInfo = EVMETOR.Hardware.IUserInfo;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 读会员卡的方法
    /// </summary>
    public static class GReader
    {
        /// <summary>
        /// The reader shared by every method here. InitCard sets it to null before choosing a new
        /// one, but a call that fails earlier, on a missing POS id or reader type, leaves any
        /// earlier reader in place.
        /// </summary>
        private static IReadWriter _devReadWirter;

        /// <summary>
        /// VIP卡的面值类型
        /// </summary>
        public static int VipCardType
        {
            get
            {
                // Reads the global setting under branch "000". The default is the
                // magnetic-or-barcode value, so an unset parameter gives 2. The comparisons are
                // exact: the IC-card text gives 1, and any other text gives 0.
                string type = GCommonBll.GetSysParm("000", "pos_vip_card_type", "磁卡或条码卡");
                if (type == "IC卡")
                {
                    return 1;
                }
                else
                {
                    if (type == "磁卡或条码卡")
                    {
                        return 2;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// 储值卡的面值类型
        /// </summary>
        public static int VipSavCardType
        {
            get
            {
                // Same mapping as VipCardType, but it reads the stored-value card setting, so the
                // two card kinds can be set to different types.
                string type = GCommonBll.GetSysParm("000", "pos_sav_card_type", "磁卡或条码卡");
                if (type == "IC卡")
                {
                    return 1;
                }
                else
                {
                    if (type == "磁卡或条码卡")
                    {
                        return 2;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// 初始化读卡器，1 成功, 0 失败
        /// </summary>
        public static bool InitCard(ref string messText)
        {
            // Returns false with a message when the POS id or reader type is missing. An
            // unrecognised port prefix returns false with a message too.
            string protType, portName;
            UInt32 baudRate;

            SYSSystemBll bll = new SYSSystemBll();
            // The POS id is looked up by computer name, and every reader parameter below is read
            // under that id.
            string posId = bll.GetMachinePosId(SysEnvironment.ComputerName);
            if (posId == string.Empty)
            {
                messText = "读卡器参数未设置,请到POS销售中的外设设置中设置!";
                return false;
            }

            // Upper-casing lets "none" in any case count as unset. The model names compared later
            // are tested against this upper-cased value.
            protType = GCommonBll.GetSysParm(posId, "reader_vip_viptype", "NONE");
            protType = protType.ToUpper();
            if (protType == "NONE")
            {
                messText = "读卡器参数未设置,请到POS销售中的外设设置中设置!";
                return false;
            }

            // Upper-casing makes the COM/USB prefix test below case-insensitive. The default
            // "NONE" matches neither prefix, so it ends in the last branch and returns false.
            portName = GCommonBll.GetSysParm(posId, "reader_vip_com", "NONE");
            portName = portName.ToUpper();
            string baud = GCommonBll.GetSysParm(posId, "reader_vip_baud", "9600");
            baud.ToUpper();

            // Chip type of the stored-value card; it decides the reader class on COM ports only,
            // and defaults to M1.
            string save = GCommonBll.GetSysParm(posId, "reader_sav_ictype", "M1");//储值卡的IC卡类型
            save = save.ToUpper();

            // Cleared before choosing, so the failing branches leave no reader behind.
            _devReadWirter = null;
            // On COM ports the chip type is checked first. SLE4442 and SLE4428 readers get the
            // "agentid" parameter as their third Init argument. Every other chip type uses an M1
            // reader picked by model and gets the "M1" parameter. Each branch passes a fixed 9600.
            if (portName.StartsWith("COM"))
            {
                if (save.ToUpper() == "SLE4442")
                {
                    baudRate = 9600;
                    string agent = GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new RW_SLE4442();
                    _devReadWirter.Init(portName, (int)baudRate, agent);
                }
                else if (save.ToUpper() == "SLE4428")
                {
                    baudRate = 9600;
                    string agent = GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new RW_SLE4428();
                    _devReadWirter.Init(portName, (int)baudRate, agent);
                }
                else
                {
                    baudRate = 9600;
                    string m1 = GCommonBll.GetSysParm("000", "M1", "");
                    if (protType == "明华澳汉X3-U110LM")
                    {
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    else if (protType == "明华RF-35LT" || protType == "明华澳汉M1-U010")
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }
                    else
                    {
                        // Unknown models fall back to the same class as the named models above, so
                        // once the COM path is reached it always creates a reader and returns
                        // true.
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }

                    _devReadWirter.Init(portName, (int)baudRate, m1);
                }

                // Success means Init returned without throwing; any Init exception goes up to the
                // calling method's catch.
                return true;
            }
            else if (portName.StartsWith("USB"))
            {
                // On USB ports only the reader model decides the class, and the stored-value chip
                // type is not consulted.
                baudRate = 9600;
                string mw = "";
                if (protType == "明华澳汉X3-U110LM")
                {
                    mw = GCommonBll.GetSysParm("000", "M1", "");
                    _devReadWirter = new X3_U110LM_M1();
                }
                else if (protType == "明华澳汉SRD-U100")
                {
                    mw = GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new RW_SRD_U100_SLE4442();
                }
                else if (protType == "明华RF-35LT" || protType == "明华澳汉M1-U010")
                {
                    mw = GCommonBll.GetSysParm("000", "M1", "");
                    _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    // For these models the port name is replaced with COM1 before Init, so the
                    // device is opened as COM1 although the setting says USB.
                    portName = "COM1";
                }
                else
                {
                    mw = GCommonBll.GetSysParm("000", "M1", "");
                    _devReadWirter = new X3_U110LM_M1();
                    messText = "读卡器端口选择错误，请重新选择！";
                    // This branch creates a reader but never initialises it, so the field is
                    // cleared again and later calls will initialise anew.
                    _devReadWirter = null;
                    return false;
                }

                _devReadWirter.Init(portName, (int)baudRate, mw);

                return true;
            }
            else
            {
                messText = "读卡器端口选择错误，请重新选择！";
                return false;
            }
        }

        /// <summary>
        /// 获取会员卡号
        /// </summary>
        public static string GetCardID()
        {
            // Stays empty on every failure path, so callers see "" rather than null when no card
            // was read.
            string cardId = string.Empty;

            try
            {
                string mess = "";
                // InitCard runs on every read, so each call creates and initialises a fresh reader
                // from the current settings.
                if (!InitCard(ref mess))
                {
                    MsgBox.Show(mess);
                    return cardId;
                }

                try
                {
                    // Lets the form process its pending messages before the reader call.
                    Application.DoEvents();
                    cardId = _devReadWirter.GetCardId();
                }
                catch (Exception e)
                {
                    // A failing reader shows its raw message. Exceptions from InitCard's parameter
                    // lookups are not caught here; they reach the outer handlers below.
                    MsgBox.Show(e.Message);
                    return cardId;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL errors that are not recognised as a lost connection are shown as reader
                // errors, and an empty card id is returned.
                if (ex.Number == 2 || ex.Number == 233 || ex.Message.IndexOf("error: 0") > 0 || ex.Message.IndexOf("error: 40") > 0)
                {
                    MsgBox.Show(@"与服务器的连接已断开，请检查连接!");
                }
                else
                {
                    MsgBox.Show("读卡器异常：\r\n" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("读卡器异常：\r\n" + ex.Message);
            }

            return cardId;
        }

        /// <summary>
        /// 读会员卡，完全用于按FC3键，刷卡提示
        /// </summary>
        public static bool ReadCard()
        {
            // The card id read here is discarded; the result only tells whether InitCard and
            // GetCardId both finished without an exception, and no message is ever shown.
            string cardId = string.Empty;

            try
            {
                string mess = "";
                if (!InitCard(ref mess))
                {
                    return false;
                }

                try
                {
                    Application.DoEvents();
                    cardId = _devReadWirter.GetCardId();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // True even when GetCardId returned an empty id.
            return true;
        }

        /// <summary>
        /// 写会员卡卡号
        /// </summary>
        public static bool SetCardId(string cardId)
        {
            try
            {
                // An existing reader is reused, so settings changed after the first initialisation
                // take effect only after a method that always calls InitCard has run.
                if (_devReadWirter == null)
                {
                    string mess = "";
                    if (!InitCard(ref mess))
                    {
                        MsgBox.Show(mess);
                        return false;
                    }
                }

                // Readers that implement IUserInfo get ShowUserInfo as a callback, which lets them
                // ask the operator yes/no questions during the write.
                if (_devReadWirter is IUserInfo)
                {
                    (_devReadWirter as IUserInfo).SetUserInfos(ShowUserInfo);
                }
                _devReadWirter.SetCardId(cardId);
            }
            catch (Exception e)
            {
                MsgBox.Show("读卡器异常：\r\n" + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adapts MsgBox to the callback shape: the question is shown with Yes/No buttons and the
        /// chosen DialogResult is returned to the reader.
        /// </summary>
        private static DialogResult ShowUserInfo(string MsgInfo)
        {
            return MsgBox.Show(MsgInfo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 制卡
        /// </summary>
        public static void WriteMemeberCardId(string cardId, decimal amount, string pass)
        {
            try
            {
                if (_devReadWirter == null)
                {
                    string mess = "";
                    if (!InitCard(ref mess))
                    {
                        MsgBox.Show(mess);
                        return;
                    }
                }

                // The reader's password step must succeed before anything is written; false stops
                // with a failure message.
                if (_devReadWirter.SetIcrwPass() == false)
                {
                    MsgBox.Show("写卡失败");
                    return;
                }

                if (_devReadWirter is IUserInfo)
                {
                    (_devReadWirter as IUserInfo).SetUserInfos(ShowUserInfo);
                }

                string cardNo = "";
                // MakCard runs first, and the id read right after it decides whether the operator
                // is asked before the card is overwritten.
                _devReadWirter.MakCard(cardId);
                cardNo = _devReadWirter.GetCardId();
                // A null or whitespace-only id counts as a blank card, so no question is asked.
                if ((cardNo ?? "").Trim().Length > 0)
                {
                    if (MsgBox.Show("当前卡已被使用，卡号是:" + cardNo + ",是否覆盖当前信息？",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Choosing No cancels quietly: no message is shown and nothing more is
                        // written.
                        return;
                    }
                }


                // Writes happen in a fixed order: id, password, amount, then a number of 0. The
                // amount is written only when positive, so amount 0 skips that step and leaves the
                // card's stored amount as it was.
                _devReadWirter.SetCardId(cardId);
                _devReadWirter.SetCardPass(cardId, pass);
                if (amount > 0)
                {
                    _devReadWirter.SetCardAmt(cardId, amount);
                }
                _devReadWirter.SetCardNumber(cardId, 0);
            }
            catch (Exception e)
            {
                MsgBox.Show("写卡失败" + e.Message);
                return;
            }

            // Reached only when no step threw and no return was taken.
            MessageBox.Show("写卡成功!");
        }
    }

}
