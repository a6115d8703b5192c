/*
 * Reads card-reader settings from system parameters, picks a reader implementation by port prefix,
 * chip type and reader name, and initializes it. The chosen reader is kept in one static field
 * shared by every instance. The parameterless constructor runs InitCard, and the static operations
 * (reading an id, blanking, writing, marking) act on whatever reader was last stored there, so an
 * initialization has to happen before them. Each operation wraps its outcome in an SQLResult and
 * puts exception text in ErrMessage instead of throwing. GetReadWriter builds and initializes a
 * reader from given values and returns it without touching the shared field.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CardReaderProxy
    {
        /// <summary>
        /// Static, so InitCard on any instance or the DevReadWirter setter replaces the reader for
        /// all callers; until one of them runs it stays null, and the static methods then end in
        /// their catch blocks.
        /// </summary>
        private static IReadWriter _devReadWirter;

        public CardReaderProxy()
        {
            this.InitCard(null);
        }

        public CardReaderProxy(string cartPassword)
        {
        }

        /// <summary>
        /// Returns true only after a reader was created and its Init returned. Any exception is
        /// logged and gives false, including a non-numeric baud rate in Convert.ToInt32. A port
        /// that starts with neither COM nor USB also gives false, and no reader is created.
        /// </summary>
        public bool InitCard(string cartPassword = null)
        {
            try
            {
                this.CardReaderName = SystemParmProxy.GetValue("rw_type", "NONE", -1L, null, null);
                this.Post = SystemParmProxy.GetValue("rw_com", "COM1", -1L, null, null);
                this.BaudRate = SystemParmProxy.GetValue("rw_baudrate", "9600", -1L, null, null);
                this.ICtType = SystemParmProxy.GetValue("sav_ictype", "M1", -1L, null, null);
                // A card-source value that does not parse as a CardSource name or number falls
                // back to None.
                if (!Enum.TryParse<CardSource>(SystemParmProxy.GetValue("rw_card_source", "0", -1L, null, null), out var result))
                {
                    result = CardSource.None;
                }
                // An explicit password forces the source to SXMST; without one the password comes
                // from the user data key RFRWPASS and the configured source is kept.
                string str = cartPassword;
                if (str != null)
                {
                    result = CardSource.SXMST;
                }
                else
                {
                    str = CloudUtil.GetUserData("RFRWPASS");
                }
                this.CardSources = result;
                if (this.Post.StartsWith("COM"))
                {
                    // On a COM port the chip type is tested before the reader name, so chip type
                    // SLE4442 selects RW_SLE4442 whatever name is set; the comparison is
                    // upper-cased, so sle4442 matches too. A name matching no branch gets
                    // RW_X86_MW_RF35LT_M1.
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
                    else if (this.CardReaderName == "明华RF-35LT" || this.CardReaderName == "明华澳汉M1-U010" || this.CardReaderName == "明华澳汉URF-R330")
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }
                    else if (this.CardReaderName == "龙飞读卡器")
                    {
                        _devReadWirter = new Lf_Card();
                    }
                    else
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                    }
                    // Init receives the port, the baud rate as an int ("9600" becomes 9600), the
                    // password and the card source as its integer value.
                    _devReadWirter.Init(this.Post, Convert.ToInt32(this.BaudRate), str, (int)this.CardSources);
                    return true;
                }
                else if (this.Post.StartsWith("USB"))
                {
                    // On USB only the reader name decides, and a name matching no branch gets
                    // X3_U110LM_M1.
                    if (this.CardReaderName == "明华澳汉X3-U110LM")
                    {
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    else if (this.CardReaderName == "明华澳汉SRD-U100")
                    {
                        _devReadWirter = new RW_SRD_U100_SLE4442();
                    }
                    else if (this.CardReaderName == "龙飞读卡器")
                    {
                        _devReadWirter = new Lf_Card();
                    }
                    else if (this.CardReaderName == "明华RF-35LT" || this.CardReaderName == "明华澳汉M1-U010" || this.CardReaderName == "明华澳汉URF-R330")
                    {
                        _devReadWirter = new RW_X86_MW_RF35LT_M1();
                        // These readers are opened on COM1 although USB is configured, and the
                        // Post property itself is overwritten, so after this call it reads COM1.
                        this.Post = "COM1";
                    }
                    else if (this.CardReaderName == "天宝TBOX")
                    {
                        _devReadWirter = new TBOX();
                        this.Post = "COM1";
                    }
                    else
                    {
                        _devReadWirter = new X3_U110LM_M1();
                    }
                    _devReadWirter.Init(this.Post, Convert.ToInt32(this.BaudRate), str, (int)this.CardSources);
                    return true;
                }
            }
            catch (Exception exception)
            {
                GLog.Instance.WriteLog("初始化读卡器异常:" + exception.Message, GLogEnum.Error);
            }
            return false;
        }

        /// <summary>
        /// Fixed option list; a name here that no InitCard branch tests for falls to the default
        /// reader of the configured port.
        /// </summary>
        public List<string> GetName()
        {
            return new List<string> { "NONE", "明华RF-35LT", "明华澳汉", "明华澳汉SRD-U100", "明华澳汉URF-R330", "明华澳汉M1-U010", "天宝TBOX", "龙飞读卡器" };
        }

        public List<string> GetPort()
        {
            return new List<string> { "NONE", "USB", "COM1", "COM2", "COM3", "COM4", "COM5" };
        }

        /// <summary>
        /// Application.DoEvents lets pending window messages run before the reader call. On failure
        /// Data is left unset and ErrMessage carries the exception text.
        /// </summary>
        public static SQLResult<string> GetCardID()
        {
            SQLResult<string> rs = new SQLResult<string>();
            try
            {
                Application.DoEvents();
                rs.Data = _devReadWirter.GetCardId();
            }
            catch (Exception exception)
            {
                rs.ErrMessage = exception.Message;
                return rs;
            }
            return rs;
        }

        /// <summary>
        /// A NotImplementedException from the reader is reported as an unsupported operation,
        /// separately from other reader errors. Data becomes true only when BlankOut returns
        /// without throwing.
        /// </summary>
        public static SQLResult<bool> BlankOut(string cardId)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            try
            {
                _devReadWirter.BlankOut(cardId);
            }
            catch (NotImplementedException)
            {
                rs.ErrMessage = "此读卡器暂时不支持抹卡！\r\n";
                return rs;
            }
            catch (Exception exception)
            {
                rs.ErrMessage = "读卡器异常：\r\n" + exception.Message;
                return rs;
            }
            rs.Data = true;
            return rs;
        }

        public string CardReaderName { set; get; }

        /// <summary>
        /// Steps run in order. SetIcrwPass must return true before anything is written, then the
        /// card id is written, then the password, taken from the argument or else from user data
        /// RFRWPASS. A failure at any step leaves Data unset with ErrMessage filled; an exception
        /// in SetCardPass comes after SetCardId has already run.
        /// </summary>
        public static SQLResult<bool> WriteMemeberCardId(string cardId, decimal amount, string cartPassword = null)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            try
            {
                if (!_devReadWirter.SetIcrwPass())
                {
                    rs.ErrMessage = "写卡失败";
                    return rs;
                }
                string pwd = cartPassword ?? CloudUtil.GetUserData("RFRWPASS");
                _devReadWirter.SetCardId(cardId);
                _devReadWirter.SetCardPass(cardId, pwd);
            }
            catch (Exception exception)
            {
                rs.ErrMessage = "写卡失败" + exception.Message;
                return rs;
            }
            rs.Data = true;
            return rs;
        }

        /// <summary>
        /// Passes the id to the reader's MakCard; Data is true only when that call does not throw.
        /// </summary>
        public static SQLResult<bool> MarkCard(string _cardId)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            try
            {
                _devReadWirter.MakCard(_cardId);
            }
            catch (Exception exception)
            {
                rs.ErrMessage = exception.Message;
                return rs;
            }
            rs.Data = true;
            return rs;
        }

        public string Post { set; get; }

        public string BaudRate { set; get; }

        public string ICtType { set; get; }

        /// <summary>
        /// Instance property over the static field, so setting it also changes the reader used by
        /// the static methods.
        /// </summary>
        public IReadWriter DevReadWirter
        {
            get
            {
                return _devReadWirter;
            }

            set
            {
                _devReadWirter = value;
            }
        }

        public CardSource CardSources { get; set; }

        /// <summary>
        /// Repeats the InitCard selection with the supplied name, chip type and port, but returns
        /// the new reader in Data instead of storing it in the shared field. The password always
        /// comes from user data RFRWPASS.
        /// </summary>
        public SQLResult<IReadWriter> GetReadWriter(string _cardName, string _icType, string _post)
        {
            SQLResult<IReadWriter> rs = new SQLResult<IReadWriter>();

           
            try
            {
                IReadWriter rw;
                string pass = CloudUtil.GetUserData("RFRWPASS");
                if (_post.StartsWith("COM"))
                {
                    
                    if (_icType.ToUpper() == "SLE4442")
                    {
                        rw = new RW_SLE4442();
                    }
                    else if (_icType.ToUpper() == "SLE4428")
                    {
                        rw = new RW_SLE4428();
                    }
                    else if (_cardName == "明华澳汉X3-U110LM")
                    {
                        rw = new X3_U110LM_M1();
                    }
                    else if (_cardName == "明华RF-35LT" || _cardName == "明华澳汉URF-R330" || _cardName == "明华澳汉M1-U010")
                    {
                        rw = new RW_X86_MW_RF35LT_M1();
                    }
                    else if (_cardName == "龙飞读卡器")
                    {
                        rw = new Lf_Card(); //龙飞读卡器
                    }
                    else
                    {
                        rw = new RW_X86_MW_RF35LT_M1();
                    }
                    // The COM branch uses this instance's BaudRate and CardSources, which InitCard
                    // filled in if the default constructor ran.
                    rw.Init(_post, Convert.ToInt32(this.BaudRate), pass, (int)this.CardSources);
                    rs.Data = rw;
                    return rs;
                }
                else if (_post.StartsWith("USB"))
                {
                    if (_cardName == "明华澳汉X3-U110LM")
                    {
                        rw = new X3_U110LM_M1();
                    }
                    else if (_cardName == "明华澳汉SRD-U100")
                    {
                        rw = new RW_SRD_U100_SLE4442();
                    }
                    else if (_cardName == "龙飞读卡器")
                    {
                        rw = new Lf_Card(); //龙飞读卡器
                    }
                    else if (_cardName == "明华RF-35LT" || _cardName == "明华澳汉M1-U010" || _cardName == "明华澳汉URF-R330")
                    {
                        rw = new RW_X86_MW_RF35LT_M1();
                        // Only the local copy of the port changes here; the Post property keeps
                        // its value.
                        _post = "COM1";
                    }
                    else if (_cardName == "天宝TBOX")
                    {
                        rw = new TBOX();
                        _post = "COM1";
                    }
                    else
                    {
                        rw = new X3_U110LM_M1();
                    }

                    // The USB branch always initializes at 9600, whatever BaudRate holds.
                    rw.Init(_post, Convert.ToInt32("9600"), pass, (int)this.CardSources);
                    rs.Data = rw;
                }
            }
            catch (Exception exc)
            {
                rs.ErrMessage = exc.Message;
            }

            // A port starting with neither COM nor USB reaches here without Data or ErrMessage
            // being set.
            return rs;
        }
    }
}
