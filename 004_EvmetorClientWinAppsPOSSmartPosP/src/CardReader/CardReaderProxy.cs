/*
 * Reads card-reader settings from system parameters, picks a reader class from the configured port
 * prefix, card type and reader name, and keeps it in one static field shared by every instance.
 * The constructor runs InitCard, so creating any instance replaces the shared reader. The static
 * GetCardID, BlankOut, WriteMemeberCardId and MarkCard methods all act on whichever reader was
 * stored last, and each wraps the device call in an SQLResult that carries exception text as
 * ErrMessage instead of throwing. GetReadWriter builds a separate reader with the same selection
 * rules and leaves the shared one untouched.
 */
using System;
using System.Collections.Generic;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.CardReader.Device;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.CardReader
{
    public class CardReaderProxy
    {
        /// <summary>
        /// Static, so one reader serves the whole process; it stays null until InitCard or the
        /// DevReadWirter setter assigns it, and until then the static methods below fail inside
        /// their try blocks and report the exception text.
        /// </summary>
        private static IReadWriter _devReadWirter = null;

        /// <summary>
        /// Each new instance re-reads the settings and reinitializes the shared reader; the bool
        /// from InitCard is discarded here, so a failed setup shows only in the log.
        /// </summary>
        public CardReaderProxy()
        {
            InitCard();
        }

        /// <summary>
        /// 卡读写器名称
        /// </summary>
        public string CardReaderName { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; }

        /// <summary>
        /// IC卡类型
        /// </summary>
        public string ICtType { get; set; }

        /// <summary>
        /// Reads and writes the static field, so setting it through one instance changes the reader
        /// used by all instances and by the static methods.
        /// </summary>
        public IReadWriter DevReadWirter
        {
            get { return _devReadWirter; }
            set { _devReadWirter = value; }
        }

        /// <summary>
        /// 读卡器来源
        /// </summary>
        public CardSource CardSources { get; set; }
       

        /// <summary>
        /// 初始化读卡器
        /// </summary>
        public bool InitCard()
        {
            // Returns true only after a reader is created and its Init call returns; any
            // exception, such as a non-numeric baud rate rejected by Convert.ToInt32, is logged
            // and gives false.
            try
            {

                CardReaderName = SystemParmProxy.GetValue("rw_type", "NONE", -1L, null, null);
                Post = SystemParmProxy.GetValue("rw_com", "COM1", -1L, null, null);
                BaudRate = SystemParmProxy.GetValue("rw_baudrate", "9600", -1L, null, null);
                ICtType = SystemParmProxy.GetValue("sav_ictype", "M1", -1L, null, null);
                CardSource _CardSource;
                // Enum.TryParse also accepts numeric text, so the value 0 or any stored number
                // maps to the enum member with that number; text that fails to parse becomes
                // CardSource.None.
                if (!Enum.TryParse<CardSource>(SystemParmProxy.GetValue("rw_card_source", "0", -1L, null, null), out _CardSource))
                {
                    _CardSource = CardSource.None;
                }

                CardSources = _CardSource;
                // The reader password comes from user data and is handed to Init on both port
                // types.
                string icrwPass = CloudUtil.GetUserData("RFRWPASS");

                // The port prefix picks the branch: values such as COM3 or USB are handled, while
                // NONE or any other text skips both branches, returns false and leaves the shared
                // reader as it was.
                if (Post.StartsWith("COM"))
                {
                    // On serial ports the IC card type is tested before the reader name, so those
                    // two card types win over any configured name; ToUpper makes the type match
                    // ignore case.
                    if (this.ICtType.ToUpper() == "SLE4442")
                    {
                        _devReadWirter = new RW_SLE4442();
                    }
                    else if (this.ICtType.ToUpper() == "SLE4428")
                    {
                        _devReadWirter = new RW_SLE4428();
                    }
                    else if (this.CardReaderName == "明华澳汉X3-U110LM")
                    {
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    else if (this.CardReaderName == "明华RF-35LT" || this.CardReaderName == "明华澳汉M1-U010"
                          || this.CardReaderName == "明华澳汉URF-R330")
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }
                    else
                    {
                        // Unlisted names on a serial port fall back to the same class as the named
                        // group above.
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }
                    _devReadWirter.Init(Post, Convert.ToInt32(BaudRate), icrwPass, (int)CardSources);
                    return true;
                }
                else if (Post.StartsWith("USB"))
                {
                    // On USB the card type is not consulted; only the reader name selects the
                    // class.
                    if (CardReaderName == "明华澳汉X3-U110LM")
                    {
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    else if (CardReaderName == "明华澳汉SRD-U100")
                    {
                        _devReadWirter = new RW_SRD_U100_SLE4442();
                    }
                    else if (CardReaderName == "明华RF-35LT"  || this.CardReaderName == "明华澳汉M1-U010" 
                           || this.CardReaderName == "明华澳汉URF-R330")
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                        // These readers are opened on COM1 even though USB was configured, and the
                        // Post property itself is overwritten, so later reads of Post return COM1.
                        Post = "COM1";
                    }
                    else if (CardReaderName == "天宝TBOX")
                    {
                        _devReadWirter = new TBOX();
                        Post = "COM1";
                    }
                    
                   
                    else
                    {
                        // Unlisted names on USB, including NONE, fall back to this class.
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    // Unlike GetReadWriter, this passes the configured BaudRate for USB readers as
                    // well.
                    _devReadWirter.Init(Post, Convert.ToInt32(BaudRate), icrwPass, (int)CardSources);
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                GLog.Instance.WriteLog("初始化读卡器异常:" + ex.Message, GLogEnum.Error);
            }
            return false;
        }


        /// <summary>
        /// 读卡器名称
        /// </summary>
        /// <returns></returns>
        public List<string> GetName()
        {
            // Choices for the reader-name setting; entries that InitCard does not test, such as
            // NONE, get the fallback class for the chosen port type.
            return new List<string>() { "NONE", "明华RF-35LT", "明华澳汉", "明华澳汉X3-U110LM", "明华澳汉SRD-U100", "明华澳汉URF-R330", "明华澳汉M1-U010", "天宝TBOX" };
        }

        /// <summary>
        /// 端口
        /// </summary>
        /// <returns></returns>
        public List<string> GetPort()
        {
            // Choices for the port setting; NONE matches neither prefix in InitCard, so with it
            // that call creates no reader.
            return new List<string>() { "NONE", "USB", "COM1", "COM2", "COM3", "COM4", "COM5" };
        }

        #region 读卡器接口
        /// <summary>
        /// 读卡器检测
        /// </summary>
        /// <returns></returns>
        public static SQLResult<string> GetCardID()
        {
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                // Processes pending window messages before calling into the device.
                System.Windows.Forms.Application.DoEvents();
                // On failure Data is left unassigned and ErrMessage holds the exception text, so
                // callers have to check ErrMessage rather than catch an exception.
                _result.Data = _devReadWirter.GetCardId();
                
            }
            catch (Exception e)
            {
                _result.ErrMessage = e.Message;
                return _result;
            }
            return _result;
        }

        /// <summary>
        /// 作废卡
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public static SQLResult<bool> BlankOut(string cardId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                _devReadWirter.BlankOut(cardId);
                
            }
            catch (NotImplementedException)
            {
                // A reader class that throws NotImplementedException for erasing gets this
                // unsupported message instead of the generic device-error text.
                _result.ErrMessage = "此读卡器暂时不支持抹卡！\r\n";
                return _result;
            }
            catch (Exception e)
            {
                _result.ErrMessage = "读卡器异常：\r\n" + e.Message;
                return _result;
            }
            // Data becomes true only when the reader call returned without throwing.
            _result.Data = true;
            return _result;

        }
        /// <summary>
        /// 写会员卡
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static SQLResult<bool> WriteMemeberCardId(string cardId, decimal amount)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                // The reader password has to be applied first; if that reports false, nothing is
                // written to the card.
                if (!_devReadWirter.SetIcrwPass())
                {
                    _result.ErrMessage = "写卡失败";
                    return _result;
                }
                string icrwPass = CloudUtil.GetUserData("RFRWPASS");
                // Writes go in order: card id, card password, balance, then a count of 0; an
                // exception at any step stops the rest, so the card may be left partly written and
                // Data is not set to true.
                _devReadWirter.SetCardId(cardId);
                _devReadWirter.SetCardPass(cardId, icrwPass);
                // A zero or negative amount skips the balance write, so amount 0 writes only the
                // id, password and count.
                if (amount > 0)
                {
                    _devReadWirter.SetCardAmt(cardId, amount);
                }
                _devReadWirter.SetCardNumber(cardId, 0);

            }
            catch (Exception e)
            {
                _result.ErrMessage = "写卡失败"+e.Message;
                return _result;
            }
            _result.Data = true;
            return _result;
        }

        /// <summary>
        /// 更改卡
        /// </summary>
        /// <param name="_cardId"></param>
        /// <returns></returns>
        public static SQLResult<bool> MarkCard(string _cardId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                // Any exception from the reader becomes the password-change error text with Data
                // not set to true.
                _devReadWirter.MakCard(_cardId);
            }
            catch (Exception e)
            {
                _result.ErrMessage = "更改读卡密码异常：\r\n" + e.Message;
                return _result;
            }
            _result.Data = true;
            return _result;
        }
        #endregion

        /// <summary>
        /// 获得一个读卡器
        /// </summary>
        /// <param name="_cardName"></param>
        /// <param name="_icType"></param>
        /// <param name="_post"></param>
        /// <returns></returns>
        public SQLResult<IReadWriter> GetReadWriter(string _cardName, string _icType, string _post)
        {
            SQLResult<IReadWriter> _result = new SQLResult<IReadWriter>();
            try
            {
                // The new reader stays local, so the shared static reader is untouched; BaudRate
                // and CardSources come from this instance, as filled in by the constructor's
                // InitCard.
                IReadWriter temp = null;
                string icrwPass = CloudUtil.GetUserData("RFRWPASS");
                // A port starting with neither COM nor USB returns with Data unassigned and no
                // ErrMessage.
                if (_post.StartsWith("COM"))
                {
                    if (_icType.ToUpper() == "SLE4442")
                    {
                        temp = new RW_SLE4442();
                    }
                    else if (_icType.ToUpper() == "SLE4428")
                    {
                        temp = new RW_SLE4428();
                    }
                    else if (_cardName == "明华澳汉X3-U110LM")
                    {
                        temp = new X3_U110LM_M1();
                    }
                    else if (_cardName == "明华RF-35LT" || _cardName == "明华澳汉M1-U010"
                          || _cardName == "明华澳汉URF-R330")
                    {
                        temp = new RW_X86_MW_RF35LT_M1();
                    }
                    else
                    {
                        temp = new RW_X86_MW_RF35LT_M1();
                    }
                    temp.Init(_post, Convert.ToInt32(BaudRate), icrwPass, (int)CardSources);
                    _result.Data = temp;
                }
                else if (_post.StartsWith("USB"))
                {
                    if (_cardName == "明华澳汉X3-U110LM")
                    {
                        temp = new X3_U110LM_M1();
                    }
                    else if (_cardName == "明华澳汉SRD-U100")
                    {
                        temp = new RW_SRD_U100_SLE4442();
                    }
                    else if (_cardName == "明华RF-35LT" || _cardName == "明华澳汉M1-U010"
                         || _cardName == "明华澳汉URF-R330")
                    {
                        temp = new RW_X86_MW_RF35LT_M1();
                        // As in InitCard these USB readers are opened on COM1, but only the local
                        // parameter changes, not the Post property.
                        _post = "COM1";
                    }
                    else if (_cardName == "天宝TBOX")
                    {
                        temp = new TBOX();
                        _post = "COM1";
                    }
                    else
                    {
                        temp = new X3_U110LM_M1();
                    }

                    // USB readers here are always opened at 9600, whatever BaudRate holds.
                    temp.Init(_post, 9600, icrwPass, (int)CardSources);
                    _result.Data = temp;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from construction or Init come back as ErrMessage, with Data not yet
                // assigned.
                _result.ErrMessage = ex.Message;
            }
            return _result;

        }
    }
}
