/*
 * Base class for the printer types, holding the wait time, print speed and project id. It also
 * keeps a state machine and a command set loaded from XML files and shared through
 * HttpRuntime.Cache. Its helpers turn a named command into bytes via the command set and HexBytes.
 * They report sent commands and connection timeouts through the StateDel event. The base IsPrint
 * and the non-buzzer branch of PrintSetuptoByte read the loaded objects, so InitXmlFiles must run
 * before them.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 打印类的基类，各种打印机的打印类由它派生。
    /// </summary>
    public class Printer
    {
        protected int _waitTime = 5000;
        protected int _printTimeSpeed = 100;
        /// <summary>
        /// Both stay null until InitXmlFile1 and InitXmlFile2 fill them.
        /// </summary>
        protected 打印机状态机 当前打印机打印流 = null;
        protected 打印机指令集合 当前打印机指令 = null;
        protected string mprojectId = "";

        public virtual void Open() { }
        public virtual void Close() { }
        #region 一些属性的操作


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="waitTime">安全等待间隔时间。</param>
        /// <param name="printTimeSpeed">自检时用。</param>
        public Printer(int waitTime, int printTimeSpeed, string projectid)
        {
            
            _waitTime = waitTime;
            _printTimeSpeed = printTimeSpeed;
            mprojectId = projectid;
        }
        #endregion

        #region 一些功能的实现方法
        /// <summary>
        /// 初始化打印机的xml文件 是为了打印机的命令回复显示做准备。
        /// </summary>
        /// <param name="StateFileName">打印机状态机。</param>
        /// <param name="CommandFileName">打印机命令集合。</param>
        protected virtual void InitXmlFiles(string StateFileName, string CommandFileName)
        {
            // HttpRuntime.Cache also works outside a web application, so every Printer in the app
            // domain shares the parsed files.
            System.Web.Caching.Cache fileCache = System.Web.HttpRuntime.Cache;

            InitXmlFile1(StateFileName, fileCache);
            InitXmlFile2(CommandFileName, fileCache);

        }

        /// <summary>
        /// The cache key is the file name after the last backslash, or the whole path if it has
        /// none. The CacheDependency evicts the entry when the file changes, so the next call
        /// re-reads it. Because both files share one cache, their names must differ, or the cast in
        /// the other method fails.
        /// </summary>
        protected void InitXmlFile1(string FileName, System.Web.Caching.Cache FileCache)
        {
            //读取管道命令状态机类
            string PiCmdFlow_Item = FileName.Substring(FileName.LastIndexOf("\\") + 1);
            当前打印机打印流 = (打印机状态机)FileCache[PiCmdFlow_Item];
            if (当前打印机打印流 == null)
            {
                当前打印机打印流 = new 打印机状态机(FileName);
                FileCache.Insert(PiCmdFlow_Item, 当前打印机打印流, new System.Web.Caching.CacheDependency(FileName));
            }
        }

        protected void InitXmlFile2(string FileName, System.Web.Caching.Cache FileCache)
        {
            //读取打印机指令集合类
            string PiCmdFlow_Item = FileName.Substring(FileName.LastIndexOf("\\") + 1);
            当前打印机指令 = (打印机指令集合)FileCache[PiCmdFlow_Item];
            if (当前打印机指令 == null)
            {
                当前打印机指令 = new 打印机指令集合(FileName);
                FileCache.Insert(PiCmdFlow_Item, 当前打印机指令, new System.Web.Caching.CacheDependency(FileName));
            }
        }

        public event PrinterStateDel StateDel;

        /// <summary>
        /// Passes subscribers a copy of the args and does nothing when no handler is attached.
        /// </summary>
        protected void mPrinter_StateDel(PrintMsgArgs MsgArgs)
        {
            if (StateDel != null)
            {
                StateDel(new PrintMsgArgs()
                {
                    PrintName = MsgArgs.PrintName,
                    CommandContent = MsgArgs.CommandContent,
                    CommandName = MsgArgs.CommandName,
                    CurrentState = MsgArgs.CurrentState,
                    ArgsType = MsgArgs.ArgsType,
                    ExecteTime = MsgArgs.ExecteTime
                });
            }
        }
        /// <summary>
        /// 触发事件，返回打印机的状态提示。
        /// </summary>
        /// <param name="CommandName">命令名称。</param>
        /// <param name="CommandContent">命令内容。</param>
        /// <param name="CurrentState">当前状态。</param>
        /// <param name="ExecteTime">执行时间。</param>
        protected void SendCurrentState(string CommandName, string CommandContent, string CurrentState, DateTime ExecteTime, PrintMsgType  CurrnetArgsType)
        {
                mPrinter_StateDel(new PrintMsgArgs()
                {
                    PrintName = mprojectId,//打印机名称
                    CommandContent = CommandContent,
                    CommandName = CommandName,//打印命令的内容
                    CurrentState = CurrentState,//当前打印机的状态(打印机连接，打印机发送命令都会返回打印机的状态)
                    ArgsType = CurrnetArgsType ,//消息类型
                    ExecteTime = ExecteTime//发送命令的时间
                });
        }

        /// <summary>
        /// Looks up the "自检" sequence. A missing entry is logged and reported as not ready;
        /// otherwise CommandExceted decides, and in this class it always returns true.
        /// </summary>
        public virtual bool IsPrint()
        {
            Queue<PrinterStatusCommand> 状态命令序列 = null;
            if (!当前打印机打印流.打印机命令序列.TryGetValue("自检", out 状态命令序列))
            {
                Logger.WriteKitchenPrintLogs(string.Format("时间：{0},打印机自检失败", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                return false;
            }
            return CommandExceted(状态命令序列);
        }

        /// <summary>
        /// 判断当前状态是否允许写命令。
        /// </summary>
        /// <returns>返回真，是可以写命令；否则，假。</returns>
        public virtual bool IsOpen()
        {
            return false;
        }

        public virtual bool CheckIsPrint()
        {
            return true;
        }

        public virtual bool CheckAllPrint()
        {
            return true;
        }
        /// <summary>
        /// 执行一个命令 后返回的数据进行判断是否接收 到了正确的返回数据。
        /// </summary>
        /// <param name="打印机状态命令集合">Queue队列，里面装的是打印机状态命令。</param>
        /// <returns>True 该命令执行成功，否则，为假。</returns>
        protected virtual bool CommandExceted(Queue<PrinterStatusCommand> 打印机状态命令集合)
        {
            return true;
        }

        /// <summary>
        /// 判断连接超时应该报错。
        /// </summary>
        /// <param name="truelength">返回的真实数据的个数。</param>
        /// <returns>超时返回假，没有超时返回真。</returns>
        protected bool CheckConnect(int truelength)
        {
            // A zero-length reply counts as a timeout. The ConnectErrorMsg is raised only when
            // there is a subscriber, but false is returned either way.
            if (truelength == 0)//判断打印机连接超时
            {
                if (StateDel != null)
                {
                    SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now,PrintMsgType.ConnectErrorMsg);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 把命令指令转换为发送到打印机的字节。
        /// </summary>
        /// <param name="orderName">命令名称。</param>
        /// <param name="orderDesc">命令描述。</param>
        protected byte[] PrintSetuptoByte(string orderName, string orderDesc, out int length)
        {
            // length stays 0 on the buzzer path and for unknown commands. Otherwise it is the
            // character count of the hex text, not the byte count: "0AFF" sets 4 for a 2-byte
            // result.
            length = 0;
            // For "蜂鸣器" commands, orderName itself is the hex text and no state message is raised.
            // Other names are looked up in the command set, and a missing or blank entry returns
            // null.
            if (orderDesc == "蜂鸣器")
            {
                if ((orderName ?? "").Trim().Length > 0)
                {
                    return HexBytes.HexToByte(orderName);

                }
                return null;
            }
            else
            {
                string hexstr = 当前打印机指令.获取打印指令(orderName);
                if ((hexstr ?? "").Trim().Length == 0)
                    return null;
                length = hexstr.Length;
                // The message is raised before conversion, with the hex text as CommandName and
                // orderDesc as CommandContent.
                SendCurrentState(hexstr, orderDesc, "打印", DateTime.Now, PrintMsgType.SendContent);

                return HexBytes.HexToByte(hexstr);
            }
        }
        #endregion

     
        /// <summary>
        /// The base version sends nothing and reports success.
        /// </summary>
        public virtual bool Print(List<PirntCommands> Content)
        {
            return true;
        }

        public virtual void 打印中的自检()
        {

        }

        /// <summary>
        /// One print instruction. The driver path compares Command with "初始化打印机" to decide where a
        /// sheet or page starts.
        /// </summary>
        [Serializable()]
        public class PirntCommands
        {
            public string Command { set; get; }
            public string CommandDesc { set; get; }
            public bool IsContent { set; get; }
            public string CommandStyle { set; get; }
            public int IntId { set; get; }
        }
    }
}
