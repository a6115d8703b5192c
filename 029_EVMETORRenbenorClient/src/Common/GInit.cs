/*
 * Brings the POS client from launch to a ready state through a fixed sequence of steps. It picks
 * server or local database mode, builds file paths, records machine identity, opens and upgrades
 * the local item and sale databases, and resolves branch, store, operator and terminal number. It
 * then checks the clock and the daily flow number, downloads data when required and loads all
 * parameters. Results are written into shared static holders such as Global.GSys, Global.GSale,
 * Global.GParam, Global.GVip, PrintInfo, GDevice and GPAR2 rather than returned. Parameter reads
 * depend on InitParm filling three dictionaries first (branch, terminal, and head office keyed
 * "000"), so the later Init*Parm steps must follow it.
 */
using GWinFont = EVMETOR.Hardware.Printer.Driver.GWinFont;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Text;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Windows.Forms;
using System.IO;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Device;
using System.Data.SQLite;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS.Transfer;
using EVMETOR.Renbenor.Client.POS.Bll;
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// Every member is static and the class keeps no state of its own; everything it works out goes
    /// into the global holders. InitSystem is the main entry point, and ReTransfer, InitPrintParm,
    /// InitPrintParmOnlyWidth and InitPosTmplPrt are also public and can be called on their own.
    /// </summary>
    public class GInit
    {
        /// <summary>
        /// Native import from IssPos.dll with ANSI string marshalling. The caller creates a
        /// StringBuilder with a given capacity and passes that same number as size. The result is
        /// copied out of sbBuffer only when the call returns true. InitSaleParm uses this import
        /// for wx_serverip.
        /// </summary>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size); 

        /// <summary>
        /// 系统初始化
        /// </summary>
        /// <returns></returns>
        public static long InitSystem()
        {
            // Return codes: 1 when every step passes; 0 when a server connection failed and the
            // user declined offline mode, or when CheckSysInfo returns 0; -1 for the other
            // failures, with Global.GSys.ErrMsg set by the failing step or by the catch below. The
            // order of steps matters because later steps read globals that earlier ones set, for
            // example PosId, BranchNo and InitFile.
            try
            {
                ///初始化本地数据库
                if (string.IsNullOrEmpty(Global.GSale.CashierNo))
                {
                    // With no cashier set yet, the client goes straight to local mode and never
                    // tries the server on this path.
                    GConn.ChangeToLocal();
                }
                else if (!GConn.DbConnect())
                {
                    // The first server connection failed. Yes continues in local mode; No ends
                    // startup with 0, which the caller can tell apart from the -1 failures.
                    if (MsgBox.ShowYesNo("连接服务器失败，是否进入断网状态！") == DialogResult.No)
                    {
                        return 0;
                    }
                    GConn.ChangeToLocal();
                }
                else
                {
                    GConn.ChangeToServer();
                }

                // Because && short-circuits, InitAppInfo runs only in local mode. When connected
                // it is skipped here.
                if (!GConn.IsConnectServer && !InitAppInfo())
                {
                    return -1;
                }

                // InitConfigInfo has to run before anything that touches the ini or log files, for
                // example the SetLocalValue and GetLocalSysParam calls inside InitImportant, which
                // use Global.GSys.InitFile.
                if (!InitConfigInfo())
                {
                    return -1;
                }

                if (!InitSysInfo())
                {
                    return -1;
                }

                // GConn.InitServDal is called in both modes, after local identity is known and
                // before the second server probe.
                GConn.InitServDal();
                
                // In connected mode the server is probed again through InitServerConnect, which
                // switches GConn to local itself when it fails. If the probe fails and the user
                // answers Yes, startup goes on offline without another switch. Answering No
                // returns 0.
                if (GConn.IsConnectServer && !InitServerConnect() && MsgBox.ShowYesNo("连接服务器失败，是否进入断网状态！") == DialogResult.No)
                {
                    return 0;
                }
                
                // Opens the local item and sale databases and creates or upgrades their tables. It
                // runs in both modes because offline reads and local sale storage depend on these
                // files.
                if (!InitLocalConnect())
                {
                    return -1;
                }

                long returnValue;

                // Still no cashier: ProcodeType is set early from sys_version_no, turning an empty
                // result into "0", and the FrmScreen dialog is shown. Cancelling it returns -1.
                // InitImportant rejects an empty CashierNo later, so startup only passes that
                // check if CashierNo has been filled by then.
                if (string.IsNullOrEmpty(Global.GSale.CashierNo))
                {
                    // InitSaleParm overwrites this early value later from the head-office
                    // dictionary, with "0" as its default instead of "000".
                    Global.GParam.ProcodeType = new SystemParmBll().GetParamValue("sys_version_no", "000");

                    if (string.IsNullOrEmpty(Global.GParam.ProcodeType))
                    {
                        Global.GParam.ProcodeType = "0";
                    }
                    FrmScreen frmScreen = new FrmScreen();
                    frmScreen.ShowDialog();

                    if (frmScreen.IsCancel)
                    {
                        return -1;
                    }
                }

                // Offline only. The number of offline days comes from OtherBll.DateOffDays, and
                // the message appears only when it is more than 1. For example, 1 day gives no
                // message and 3 days shows the count.
                if (!GConn.IsConnectServer)
                {
                    long daysNum = DateOffDays();

                    if (daysNum > 1)
                    {
                        MsgBox.Show("本机已断网销售【" + daysNum + "】天!");
                    }
                }

                // InitImportant must run before CheckSysInfo, because the server's highest flow
                // number is looked up by Global.GSale.PosId, and InitImportant sets PosId.
                // InitParm also depends on the BranchNo and PosId fixed here.
                if (!InitImportant())
                {
                    return -1;
                }

                ///检测时间正确与否
                returnValue = CheckSysDate();
                if (returnValue <= 0)
                {
                    return -1;
                }

                ///检测系统流水号
                returnValue = CheckSysInfo();
                // A 0 from CheckSysInfo means GFunc.SetFlowNo reported false after a flow-number
                // problem. That 0 is returned unchanged instead of being turned into -1.
                if (returnValue <= 0)
                {
                    return returnValue;
                }
                
                // The download runs only when connected and when either AppInfo.IsTranferSale is
                // false or CheckFirstDownLoad reports a first download. For example, with
                // IsTranferSale true and items already downloaded, no data is transferred at
                // startup.
                bool firstDownLoad = CheckFirstDownLoad();
                
                if (!AppInfo.IsTranferSale || firstDownLoad)
                {
                    if (GConn.IsConnectServer)
                    {
                        ///先检测客户端更新
                        returnValue = CheckAutoUpdate();
                        if (returnValue <= 0)
                        {
                            return returnValue;
                        }
                        ///下载数据
                        TransferData();
                        // Lets pending window messages be handled after the transfer and before
                        // the parameters are loaded.
                        Application.DoEvents();
                    }
                }

                // Runs last so that it reads parameters for the final BranchNo and PosId, and so
                // that downloaded parameter data is already in place.
                if (!InitParm())
                {
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                // Any exception from any step ends up here with its message added after a fixed
                // prefix. Globals that earlier steps already set keep their values.
                Global.GSys.ErrMsg = "初始化POS销售失败，详细信息如下:\r\n\r\n" + ex.Message;
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 销售补传
        /// </summary>
        /// <param name="isGrantEdit"></param>
        public static void ReTransfer(bool isGrantEdit)
        {
            // Opens the re-upload dialog modally; isGrantEdit is passed straight to its
            // constructor and nothing is returned.
            FrmReTransfer frmReTransfer = new FrmReTransfer(isGrantEdit);
            frmReTransfer.ShowDialog();
        }

        /// <summary>
        /// 获取断网时间
        /// </summary>
        /// <returns></returns>
        private static long DateOffDays()
        {
            // Delegates to OtherBll. InitSystem uses the result only to decide whether to show the
            // offline-days warning.
            OtherBll otherBll = new OtherBll();
            return otherBll.DateOffDays();
        }

        /// <summary>
        /// 初始化仅与安装位置相关的应用参数
        /// </summary>
        /// <returns></returns>
        private static bool InitAppInfo()
        {
            // Turns the result of AppInfo.GetAppInfo into a single bool for InitSystem. On false,
            // the error text that GetAppInfo filled through ref goes into Global.GSys.ErrMsg. An
            // exception also yields false, with a prefixed message.
            try
            {
                string errMsg = string.Empty;
                bool rst = AppInfo.GetAppInfo(ref errMsg);
                if (!rst)
                {
                    Global.GSys.ErrMsg = errMsg;
                }

                return rst;
            }
            catch (Exception ex)
            {
                Global.GSys.ErrMsg = "获取安装信息失败！错误信息如下:\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Only builds path strings from Application.StartupPath; no directory or file is created
        /// here. Each daily log name embeds today's date as yyyyMMdd, so the names are fixed when
        /// startup runs. A client left running past midnight keeps writing to the earlier day's
        /// files unless this is called again.
        /// </summary>
        private static bool InitConfigInfo()
        {
            try
            {
                Global.GSys.InitFile = Application.StartupPath + "\\renbenor9.ini";
                Global.GSys.FlowNoFile = Application.StartupPath + "\\flowno.isf";
                Global.GSys.LogFile = Application.StartupPath + @"\log\Pos" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                Global.GSys.ErrorFile = Application.StartupPath + @"\ErrLog\Err" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                Global.GSys.BillFile = Application.StartupPath + @"\log\小票" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                Global.GSys.CardRechargeFile = Application.StartupPath + @"\log\充值" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // BillFlowFile is a directory path that ends with a backslash, while UploadFile
                // below ends without one. Code that appends file names to either has to follow
                // that difference.
                Global.GSys.BillFlowFile = Application.StartupPath + @"\databak\";
                Global.GSys.DataTransLogFile = Application.StartupPath + @"\datatrans\Trans" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                Global.GSys.FSLogFile = Application.StartupPath + @"\log\FSLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                Global.GSys.UploadFile = Application.StartupPath + @"\RenbenorData";
                Global.GSys.ItemSLogFile = Application.StartupPath + @"\log\ItemSLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // The stored-card log path goes to GSavCardLog instead of Global.GSys.
                GSavCardLog.SavCardSLogFile = Application.StartupPath + @"\log\CardSLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                return true;
            }
            catch (Exception ex)
            {
                Global.GSys.ErrMsg = "初始化本地配置文件失败！错误信息为\r\n\r\n" + ex.Message;
                return false;
            }
        }



        /// <summary>
        /// Records the local MAC address (GetLocalMac is called with false) and the local IP. Any
        /// exception makes InitSystem stop with -1.
        /// </summary>
        private static bool InitSysInfo()
        {
            try
            {
                Global.GSys.LocalMac = SILocalSys.GetLocalMac(false);
                Global.GSys.LocalIp = SILocalSys.GetLocalIp(); 
            }
            catch (Exception ex)
            {
                Global.GSys.ErrMsg = "获取本地/服务器地址失败！错误信息为\r\n\r\n" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <returns></returns>
        private static bool InitServerConnect()
        {
            // After this call GConn is always in a definite mode: server on success, local on a
            // false result or an exception. The caller can therefore go on offline without
            // switching modes itself.
            try
            {
                bool rst = GConn.DbConnect();
                if (rst)
                {
                    GConn.ChangeToServer();
                }
                else
                {
                    GConn.ChangeToLocal();
                }
                return rst;
            }
            catch (Exception ex)
            {
                Global.GSys.ErrMsg = "无法连接数据库：\n" + ex.Message;
                GConn.ChangeToLocal();
                return false;
            }
        }

        /// <summary>
        /// 初始化本地
        /// </summary>
        /// <returns></returns>
        private static bool InitLocalConnect()
        {
            try
            {
                // Both database files live next to the executable, so a working directory
                // different from the install folder does not change where they are looked up.
                string localPathItem = Application.StartupPath + @"\item.db";
                string localPathSale = Application.StartupPath + @"\sale.db";

                ///本地数据库相关文件都不存在，则视为全量下载
                if (!File.Exists(localPathItem))
                {
                    // Only a missing item.db triggers a full download; a missing sale.db alone
                    // does not. TransferData reads this flag and clears it once the transfer has
                    // run.
                    AppInfo.IsAllDownload = true;
                }

                ///初始化本地库
                GConn.InitLocalDal(localPathItem, localPathSale);

                // On every start these run in a fixed order: item tables are created, then
                // upgraded, then InsertItem runs, and after that the sale tables are created and
                // upgraded. Each upgrade step comes after the matching create step, so it works on
                // tables that exist.
                CreateBll createBll = new CreateBll();

                ///创建资料库相关表
                createBll.CreateItem();

                ///客户端升级表结构
                createBll.UpdateItem();
                
                ///4.4增加base-size表
                createBll.InsertItem();

                ///创建销售库相关表
                createBll.CreateSale();

                ///客户端升级本地表
                createBll.UpdateSale();

                return true;
            }
            catch (Exception ex)
            {
                Global.GSys.ErrMsg = "打开本地资料库失败：\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 数据下载
        /// </summary>
        /// <returns></returns>
        private static bool TransferData()
        {
            // The flag is read once into a local, so the breakpoint cleanup and the download type
            // use the same value even though AppInfo.IsAllDownload is reset at the end.
            bool isAllDownload = AppInfo.IsAllDownload;

            // 全量下载清空断点记录
            if (isAllDownload)
            {
                SysCmBreakpointBll bkbll = new SysCmBreakpointBll();
                bkbll.DelSysCmBreakpoint();
            }
            
            // The transfer request carries the terminal identity that InitImportant resolved, plus
            // the local item database's connection string and path from GConn, and is passed to
            // TransferManage.
            TransferModel transferModel = new TransferModel();
            transferModel.PosId = Global.GSale.PosId;
            transferModel.BranchNo = Global.GSale.BranchNo;
            transferModel.StoreNo = Global.GSale.StoreNo;
            transferModel.ItemConnectStr = GConn.GetLocalItemHelperStr(ItemDbProty.connstr);
            transferModel.ItemDbPath = GConn.GetLocalItemHelperStr(ItemDbProty.dbpath);
            transferModel.Type = isAllDownload ? DownloadType.All : DownloadType.Inc;

            TransferManage transferManage = new TransferManage(transferModel);
            transferManage.DoEvent();

            // Reset only after DoEvent returns, so any later transfer in the same run is
            // incremental. If DoEvent throws, the flag stays true and the exception reaches
            // InitSystem's catch. A normal return is always true.
            AppInfo.IsAllDownload = false;

            return true;
        }

        /// <summary>
        /// Resolves branch, store, stock, operator, terminal id and default salesman into
        /// Global.GSale and Global.GVar. When connected it reads server records and caches names
        /// and the terminal number in the ini through SetLocalValue. Offline it reads those cached
        /// values back, falling back to "未设置" (not set). The length of AppInfo.BranchNo decides the
        /// layout: three characters means a branch, and a longer number means a store whose first
        /// three characters are its branch.
        /// </summary>
        private static bool InitImportant()
        {
            PosInfoBll posInfoBll = new PosInfoBll();
            OperatorBll operatorBll = new OperatorBll();
            BranchBll branchBll = new BranchBll();
            SaleManBll saleManBll = new SaleManBll();
            
            ///获取分店信息
            if (GConn.IsConnectServer)
            {
                // A branch number the server does not know stops startup here with ErrMsg set.
                t_bd_branch_info branchInfo = branchBll.GetBranchInfo(AppInfo.BranchNo);
                if (branchInfo == null)
                {
                    Global.GSys.ErrMsg = "分店[" + AppInfo.BranchNo + "]不存在，请检查后台分店信息！";
                    return false;
                }
                else
                {
                    // Trade type "5" is treated as a store under a parent branch. Its first three
                    // characters are the parent, which must exist too. For example, "101002" gives
                    // parent "101" with store and stock "101002". A number shorter than three
                    // characters makes Substring throw, and InitSystem's catch handles it.
                    if (branchInfo.trade_type == "5")
                    {
                        Global.GSale.BranchNo = AppInfo.BranchNo.Substring(0, 3);
                        t_bd_branch_info parentBranchInfo = branchBll.GetBranchInfo(Global.GSale.BranchNo);
                        if (parentBranchInfo == null)
                        {
                            Global.GSys.ErrMsg = "上级机构[" + Global.GSale.BranchNo + "]不存在，请检查后台分店信息！";
                            return false;
                        }
                        Global.GSale.BranchName = parentBranchInfo.branch_name;
                        SetLocalValue("pos", "branch_name", parentBranchInfo.branch_name);

                        Global.GSale.StoreNo = branchInfo.branch_no;
                        Global.GVar.StockNo = branchInfo.branch_no;

                        Global.GSale.StoreName = branchInfo.branch_name;
                        SetLocalValue("pos", "store_name", branchInfo.branch_name);

                    }
                    else
                    {
                        // Any other trade type keeps the whole number as the branch and sets the
                        // stock to branch + "001", for example "101" becomes "101001". StoreNo is
                        // not set here; the sales-stock section below decides it for
                        // three-character branches.
                        Global.GSale.BranchNo = AppInfo.BranchNo;
                        Global.GSale.BranchName = branchInfo.branch_name;
                        SetLocalValue("pos", "branch_name", branchInfo.branch_name);

                        Global.GVar.StockNo = AppInfo.BranchNo + "001";
                    }
                }
            }
            else if (AppInfo.BranchNo.Trim().Length == 3)
            {
                // Offline with a three-character number: the same "001" stock rule applies, and
                // the branch name comes from the ini cache. Global.GVar gets the branch number and
                // name only on the offline paths.
                Global.GVar.BranchNo = AppInfo.BranchNo;
                Global.GVar.StockNo = AppInfo.BranchNo + "001";
                Global.GSale.BranchNo = AppInfo.BranchNo;
                Global.GSale.BranchName = GetLocalSysParam("pos", "branch_name", "未设置");
                Global.GVar.BranchName = Global.GSale.BranchName;
            }
            else
            {
                // Offline with a longer number: the whole number is the store and the stock, and
                // its first three characters are the branch. For example, "101002" gives branch
                // "101".
                Global.GSale.BranchNo = AppInfo.BranchNo.Substring(0, 3);
                Global.GSale.BranchName = GetLocalSysParam("pos", "branch_name", "未设置");
                Global.GSale.StoreNo = AppInfo.BranchNo;
                Global.GSale.StoreName = GetLocalSysParam("pos", "store_name", "未设置");
                Global.GVar.StockNo = AppInfo.BranchNo;
                Global.GVar.BranchNo = AppInfo.BranchNo.Substring(0, 3);
                Global.GVar.BranchName = Global.GSale.BranchName;
            }

            ///操作员
            if (Global.GSale.CashierNo == string.Empty)
            {
                // The cashier is compared with string.Empty. Both an empty cashier and an operator
                // number that OperatorBll cannot resolve stop startup, with ErrMsg set.
                Global.GSys.ErrMsg = "操作员为空，异常！";
                return false;
            }
            Global.GSale.Operator = operatorBll.GetOperatorInfo(Global.GSale.CashierNo);
            if (Global.GSale.Operator == null)
            {
                Global.GSys.ErrMsg = "操作员[" + Global.GSale.CashierNo + "]为空，异常！";
                return false;
            }

            ///收银机
            if (GConn.IsConnectServer)
            {
                // Connected: the terminal record is found by computer name. An unregistered
                // machine, or a record whose hostip differs from Global.GSale.BranchNo, shows a
                // message box instead of setting ErrMsg and returns false. The record's posid
                // always replaces the current PosId, and that id is cached in the ini as cashno.
                t_sys_pos_status pos = null;
                pos = posInfoBll.GetMachinePosId(SysEnvironment.ComputerName);
                if (pos == null)
                {
                    MsgBox.Show(string.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。", SysEnvironment.ComputerName));
                    return false;
                }
                else
                {
                    if (pos.hostip != Global.GSale.BranchNo)
                    {
                        MsgBox.Show("本机登录机构为[" + Global.GSale.BranchNo + "],POS登记所属机构为[" + pos.hostip + "],两者不一致，请检查！");
                        return false;
                    }
                    if (Global.GSale.PosId != pos.posid)
                    {
                        Global.GSale.PosId = pos.posid;
                    }
                }
                SetLocalValue("pos", "cashno", Global.GSale.PosId);
            }
            else
            {
                // Offline, the terminal number is the cashno cached by an earlier connected start,
                // with "9999" as the default.
                Global.GSale.PosId = GetLocalSysParam("pos", "cashno", "9999");
            }
            
            ///前台销售仓库

            if (AppInfo.BranchNo.Trim().Length == 3)
            {
                ///设置前台销售仓库
                string stockNo = branchBll.GetParamValue("stock_no", Global.GSale.PosId);

                ///判断前台销售仓库是否正确
                bool isDefultStockNoOk = true;
                // The stock_no setting for this PosId is checked only when it is longer than three
                // characters; its first three characters must equal the branch. For example,
                // branch "101" with "102003" triggers the prompt, while "101003", an empty value
                // or a value of three characters or fewer passes. Yes stops startup. No sets
                // StoreNo to branch + "001" and marks the configured stock as unusable.
                if (!string.IsNullOrEmpty(stockNo) && stockNo.Length > 3 && !stockNo.Substring(0, 3).Equals(AppInfo.BranchNo))
                {
                    if (MsgBox.ShowYesNo("前台销售仓库异常,是否重新设置前台销售仓库！\r\n[请联网在收银设置中重新设置销售仓库防止数据错误]！ \r\n \r\n[是]--退出手动设置，[否]--前台销售仓库为默认仓库 ") == DialogResult.Yes)
                    {
                        return false;
                    }
                    isDefultStockNoOk = false;
                    Global.GSale.StoreNo = AppInfo.BranchNo + "001";
                }

                // When the configured stock is usable, an empty stock_no falls back to
                // Global.GVar.StockNo as set by the branch section. Connected mode then refreshes
                // the store name from the server and caches it. A store the server does not know
                // keeps the earlier name without failing.
                if (GConn.IsConnectServer)
                {
                    if (isDefultStockNoOk)
                    {
                        Global.GSale.StoreNo = string.IsNullOrEmpty(stockNo) ? Global.GVar.StockNo : stockNo;
                    }
                    t_bd_branch_info storeInfo = branchBll.GetBranchInfo(Global.GSale.StoreNo);
                    if (storeInfo != null)
                    {
                        Global.GSale.StoreName = storeInfo.branch_name;
                        SetLocalValue("pos", "store_name", storeInfo.branch_name);
                    }
                }
                else
                {
                    if (isDefultStockNoOk)
                    {
                        Global.GSale.StoreNo = string.IsNullOrEmpty(stockNo) ? Global.GVar.StockNo : stockNo;
                    }
                    Global.GSale.StoreName = GetLocalSysParam("pos", "store_name", "未设置");
                }
            }

            //营业员
            Global.GSale.SaleMan = saleManBll.GetDefaultSaleMan();

            return true;
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <returns></returns>
        private static bool InitParm()
        {
            // Loads the three dictionaries by branch number, by PosId and by "000". GetDicValue,
            // GetPosValue and GetHqDicValue read from these in that order, so every Init*Parm step
            // below needs them in place. Function keys are loaded per branch.
            SystemParmBll systemParmBll = new SystemParmBll();
            FuncKeyBll funcKeyBll = new FuncKeyBll();

            Global.GParam.SysParm = systemParmBll.GetSysParameters(Global.GSale.BranchNo);
            Global.GParam.PosParm = systemParmBll.GetSysParameters(Global.GSale.PosId);
            Global.GParam.HqSysParm = systemParmBll.GetSysParameters("000");

            Global.GParam.FunKeys = funcKeyBll.GetFuncKey(Global.GSale.BranchNo);
            Global.GParam.FunKeys2 = funcKeyBll.GetFuncKey2(Global.GSale.BranchNo);
            // The four steps run in this order, and && stops at the first false. InitSaleParm has
            // to come before InitDeviceParm, because the customer display setup reads
            // Global.GParam.MoneyDispWay, which InitSaleParm sets.
            if (InitSaleParm()
                && InitVipParm()
                && InitPrintParm()
                && InitDeviceParm())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 初始化销售参数
        /// </summary>
        /// <returns></returns>
        private static bool InitSaleParm()
        {
            // Converts parameter strings into typed settings. Most flags are true only when the
            // value is exactly "1", so "true", " 1" or "" count as false. The default argument
            // applies only when the key is missing. Some settings are fixed constants that no
            // parameter changes.
            string str = string.Empty;

            str = GetDicValue("pos_max_sale_qty", "99999");
            Global.GParam.MaxSaleQty = SIString.TryDec(str, 99999);

            ///销售最大找零
            str = GetDicValue("pos_max_givchg", "100");
            Global.GParam.GivChgMaxAmt = SIString.TryDec(str, 100);

            ///商品允许最大折扣
            str = GetDicValue("pos_dct_max", "0");
            // Only five exact strings are accepted as the maximum discount. Anything else, for
            // example "0.50", "0.2" or "1", gives 0.
            if (str == "0" || str == "1.0" || str == "0.1" || str == "0.5" || str == "0.05")
            {
                Global.GParam.PosDctMax = SIString.TryDec(str);
            }
            else
            {
                Global.GParam.PosDctMax = (decimal)0;
            }

            ///允许零价销售
            Global.GParam.IsSaleZeroPrice = (GetDicValue("pos_prc_zero_sale", "1") == "1") ? true : false;

            ///允许负售
            Global.GParam.IsNegPrcAlert = (GetDicValue("pos_neg_prc_alert", "0") == "1") ? true : false;

            ///允许销售无库存商品
            Global.GParam.IsNonStockAlert = (GetDicValue("pos_non_stock_alert", "0") == "1") ? true : false;

            ///允许销售无库存商品
            Global.GParam.IsNonStockSale = (GetDicValue("pos_non_stock_sale", "1") == "1") ? true : false;

            ///允许基准价销售
            Global.GParam.IsSaleBasePrice = false;

            ///支持自己码
            Global.GParam.IsZjmSale = (GetDicValue("pos_zjm", "0") == "1") ? true : false;

            ///允许模糊匹配自己码
            if (Global.GParam.IsZjmSale)
            {
                // The two fuzzy-match options for self-codes are read only when the self-code flag
                // is on. Otherwise both are forced to false whatever their parameters say.
                Global.GParam.IsZjmSaleLike = (GetDicValue("pos_zjm_like", "0") == "1") ? true : false;

                Global.GParam.IsZjmSaleEqualFirst = (GetDicValue("pos_zjm_Equal_first", "0") == "1") ? true : false;
            }
            else
            {
                Global.GParam.IsZjmSaleLike = false;
                Global.GParam.IsZjmSaleEqualFirst = false;
            }

            //找零限制
            Global.GParam.IsChgAmtNotLimit =  GetDicValue("pos_zhl_limit", "1") == "1";


            //第二屏
            Global.GParam.IsGshShowDetail = true;

            ///校验购物金卡密码
            Global.GParam.IsCertUse = (GetDicValue("pos_check_gwj", "1") == "1") ? true : false;

            // Assigned a constant; no parameter affects it.
            Global.GParam.IsShpPayChg = false;

            ///按营业员打印销售额
            Global.GParam.Ispos_PrintAmt = (GetDicValue("pos_daysum_amtbycode", "0") == "1") ? true : false;

            ///交易时间记录
            Global.GParam.IsNotSaveAcctime = (GetDicValue("pos_norec_acctime", "0") == "1") ? true : false;

            ///是否允许修改交易时间
            Global.GParam.IsModifyRalvibexTime = (GetDicValue("pos_notmod_acctime", "1") == "0") ? true : false;

            ///屏蔽键盘输入
            Global.GParam.IsNotSmKeyInput = false;

            ///区域销售控制
            Global.GParam.IsSalesCtrl = (GetDicValue("sales_ctrl", "0") == "1") ? true : false;

            ///多营业员
            Global.GParam.IsSalesMore = (GetDicValue("sales_more", "0") == "1") ? true : false;

            ///显示商品中英文名称与价格
            Global.GParam.ItemDisplayPrice = (GetDicValue("show_saleprice", "0") == "1") ? true : false;

            ///按商品名称排序
            Global.GParam.ItemSortByName = false;

            Global.GParam.ItemSortByPrice = GetDicValue("item_price_order","0")=="1" ? true : false;
            
            Global.GParam.ISPosRecSaleMan = false;

            // From here on, settings come from three sources: head office (GetHqDicValue),
            // terminal (GetPosValue) or branch (GetDicValue). Moving a setting to another getter
            // changes which level configures it.
            Global.GParam.IsVipSmallPay = GetHqDicValue("isvipsmallpay", "0") == "1";

            Global.GParam.IsNoDiaplayRetMemo = false;

            Global.GParam.SpecTitel = GetHqDicValue("spec_title", "");

            ///退货数量不允许大于原销售数量
            Global.GParam.IsMinusNum = false;

            ///pos支付方式填写备注
            Global.GParam.PayRemark = GetHqDicValue("pospay_remark", "0") == "1";

            ///称量条码换取购物金
            Global.GParam.WgtSwapGdj = GetHqDicValue("Wgt_Swap_Gdj", "0") == "1";

            ///特商有效天数
            Global.GParam.SpVaildDay = SIString.TryInt(GetDicValue("sp_vaild_Day", "0"));

            ///系统参数[自动兑换]
            Global.GParam.IsAutoCombSale = GetDicValue("auto_comb_sale", "0") == "1"; ;

            //系统参数管理[POS端向购物金返还]
            Global.GParam.IsPosGwjAmout = GetDicValue("pos_gwj_amout", "0") == "1"; ;

            ///系统参数管理[POS销售退货校验购物卡的清分]
            Global.GParam.IsPosCheckGwjXj = GetDicValue("pos_check_gwj_xj", "0") == "1"; ;

            ///is_pos_key_promotion
            Global.GParam.IsPosKeyPromotion = GetDicValue("pos_key_promotion", "0") == "1";

            Global.GParam.IsPosSaleFilter = GetDicValue("pos_sale_filter", "0") == "1";
          
            ///是否启用会员活动价
            Global.GParam.IsMafPrice = GetDicValue("maf_price", "0") == "1";

            Global.GParam.IsPdformat = GetDicValue("pd_format", "0") == "1";

            Global.GParam.IsPosDctSpecPrc = GetDicValue("pos_dct_spec_prc", "0") == "1";

            Global.GParam.IsJbdzCtr = GetDicValue("jbdz_ctr", "0") == "1";

            Global.GParam.IsPosKeyPresent = GetDicValue("pos_key_present", "0") == "1"; ;

            Global.GParam.IsPosGiftItem = GetDicValue("pos_gift_item", "0") == "1"; ;

            Global.GParam.IsRebateNoSavProm = GetDicValue("rebate_no_sav_prom", "0") == "1"; ;

            Global.GParam.IsRetOld = GetDicValue("ret_old", "0") == "1";

            Global.GParam.IsPrintItemNo = GetDicValue("print_itemno", "0") == "1"; ;

            Global.GParam.IsPosCxRate = GetDicValue("pos_cx_rate", "0") == "1";

            Global.GParam.PosOrderDestroy = SIString.TryDec(GetDicValue("pos_order_destroy", "0"));

            Global.GParam.PosOrderModify = SIString.TryDec(GetDicValue("pos_order_modify", "0"));

            // These come from the terminal dictionary, so tills in the same branch can differ.
            Global.GParam.IsItemNoFoundPrompt = GetPosValue("item_nofound_prompt", "0") == "1"; ;

            Global.GParam.IsPosRetVip = GetPosValue("pos_retvip", "0") == "1"; ;

            Global.GParam.IsIntQuantity = GetPosValue("int_quantity", "0") == "1"; ;

            Global.GParam.IsRmb_SK = GetPosValue("rmb_sk", "1") == "1"; ;

            Global.GParam.IsItemInfoNoVisble = GetPosValue("iteminfo_novisble", "0") == "1";

            Global.GParam.IsPosAutoGetWgt = GetPosValue("pos_auto_getwgt", "0") == "1";

            Global.GParam.IsStartPos = GetPosValue("start_pos", "0") == "1";

            // Only the value "2", which is also the default, selects "1024*768"; any other value
            // selects "800*600".
            Global.GParam.Pos_screen_size = GetPosValue("pos_screen_size", "2") == "2" ? "1024*768" : "800*600";

            Global.GParam.IsDeaflutPayamount = GetPosValue("deaflut_payamount", "0") == "1";

            ///是否允许下载断点
            Global.GParam.IsNoJbdzTime = GetPosValue("no_jbdz_tiem", "0") == "1";

            // Falls back to Global.GSale.StoreNo, so it depends on InitImportant having already
            // settled StoreNo.
            Global.GParam.DefaultRawBranch = GetDicValue("default_raw_branch", Global.GSale.StoreNo);
            ///是否显示任务栏
            Global.GParam.IsKeepTaskbar = GetDicValue("IsKeepTaskbar", "0") == "1";

            ///退货必须找零单
            Global.GParam.MustReturnByOrder = GetDicValue("MustReturnByOrder", "0") == "1";

            ///是否打开防凑张
            Global.GParam.IsRiOpenWindow = true;

            ///退货可单退
            Global.GParam.IsRetInSales = true;
            
            ///退货允许多次
            Global.GParam.IsReturnMore = GetDicValue("ret_more", "0") == "1"; 

            // InitVipParm runs after this and can change some of these VIP settings. For example,
            // it forces IsVipKeyInput to true when the head-office vip_si_read_card is "1".
            Global.GVip.IsVipKeyInput = GetDicValue("pos_key_input", "0") == "1";
            Global.GVip.IsVipKeyInputSave = GetDicValue("pos_key_input_sav", "0") == "1";
            Global.GVip.IsVipMust = GetDicValue("vip_must", "0") == "1";
            Global.GVip.IsVipSelLike = GetDicValue("vipno_input_unsharp", "0") == "1";
            Global.GVip.IsRechargeIfPrint = GetDicValue("pos_vip_recharge_ifprint", "0") == "1";
            Global.GVip.IsVipMustFisrt = GetDicValue("vip", "0") == "1";
            Global.GVip.IsVipGiftAlret = GetDicValue("clue_gift_change", "0") == "1";
            Global.GVip.IsTotVip = GetDicValue("isTotVip", "0") == "1";
            // Global.GVip.IsStudyFlag is set here from the terminal study key and set again below
            // along with the other training flags if the cashier is asked.
            Global.GVip.IsStudyFlag = GetPosValue("study", "0") == "1";

            Global.GParam.IsPriceDctSpecItem = GetDicValue("pos_dct_spec_prc", "1") == "1";
            Global.GPromote.IsPromotionBySource = GetDicValue("pos_cx_ma_source", "0") == "1";
            Global.GPromote.IsPromotionSourceCx = GetDicValue("pos_source_cx", "0") == "1";
            Global.GPromote.IsSpePriceJoinFull = GetDicValue("pos_cx_ma_sepcitem", "1") == "1";
            Global.GParam.IsPriceDctVip = GetDicValue("pos_vip_dct", "0") == "1";
            Global.GParam.IsZbDctDicBySpeItem = GetDicValue("pos_zb_dct_spcitem", "1") == "1";
            Global.GParam.IsZbDctItem = GetDicValue("pos_vip_dct_item", "0") == "1";
            Global.GParam.IsZbPrcItem = GetDicValue("pos_prc_item", "0") == "1";
            Global.GParam.IsZbDctNotPrc = GetDicValue("pos_zd_dct_not_prc", "0") == "1";
            Global.GParam.PosDealMaxAmt = SIString.TryDec(GetDicValue("pos_deal_max_amt", "999999999"));
            Global.GParam.IsZbBanDiscount = GetDicValue("chk_pos_zb_BanDiscount", "0") == "1";
            Global.GParam.IsPosRankingNo = GetDicValue("pos_rankingNo", "0") == "1";
            Global.GParam.Label_wgprint_enable = GetHqDicValue("label_wgprint_enable", "0") == "1";

            // SavePosOperType keeps the raw string, not a bool, so values other than "0" and "1"
            // pass through.
            GLog.SavePosOperType = GetDicValue("pos_day_record", "0");
            GLog.IsLogLocalOper = GetDicValue("syslog", "0") == "1";
            GLog.IsLogLocalFlow = true;
            GLog.IsLogBillPrint = GetDicValue("billprintlog", "0") == "1";
            GLog.IsRecordFlowUpdateLog = GetHqDicValue("pos_flow_update_log", "0") == "1";
            // A marker file next to the executable switches the flow-update log on even when the
            // parameter is off; it can never switch the log off.
            if (File.Exists(Application.StartupPath + @"\pos_flow_update_log.txt"))
            {
                GLog.IsRecordFlowUpdateLog = true;
            }
            GLog.IsRecordItemSLog = GetHqDicValue("pos_items_log", "0") == "1";
            // Same marker-file rule for the item log: the file's presence forces it on.
            if (File.Exists(Application.StartupPath + @"\pos_items_log.txt"))
            {
                GLog.IsRecordItemSLog = true;
            }
            GSavCardLog.IsRecordSavCardSLog = GetHqDicValue("pos_savcards_log", "0") == "1";

            // The keep-alive interval is accepted only from 0.5 to 10 inclusive. Anything else
            // disables it and stores 1, including text that double.TryParse, which uses the
            // current culture, cannot read and so leaves at 0. For example, "3" enables it with 3,
            // and "0.2" or "20" disable it.
            string activePack = GetHqDicValue("pos_send_active_pack", "0");
            double activePackInterval = 0d;
            double.TryParse(activePack, out activePackInterval);
            if (activePackInterval >= 0.5 && activePackInterval <= 10d)
            {
                Global.GParam.IsSendActivePack = true;
                Global.GParam.SendActivePackInterval = activePackInterval;
            }
            else
            {
                Global.GParam.IsSendActivePack = false;
                Global.GParam.SendActivePackInterval = 1d;
            }

            Global.GParam.IsDelItemType = GetPosValue("pos_del_item_type", "0") == "1";
            Global.GParam.IsExitHangBill = GetPosValue("pos_gd_exit", "0") == "1";
            Global.GParam.IsSumItem = GetPosValue("sum_item", "0") == "1";
            Global.GParam.IsDisplayCXItem = GetPosValue("display_cx_item", "0") == "1";
            Global.GParam.NonDisplayStock = GetPosValue("nondisplay_stock", "0") == "1";

            ///培训状态
            Global.GParam.IsStudyFlag = GetPosValue("study", "0") == "1";
            // When the terminal allows training mode, the cashier is asked at startup. The answer
            // sets the training flag in Global.GParam, PrintInfo and Global.GVip together. When
            // study is not "1", the two Global flags become false and PrintInfo.IsStudyFlag keeps
            // its previous value.
            if (Global.GParam.IsStudyFlag)
            {
                if (MsgBox.ShowYesNo("当前POS可进入培训状态，是否进入？") == DialogResult.Yes)
                {
                    Global.GParam.IsStudyFlag = true;
                    PrintInfo.IsStudyFlag = true;
                    Global.GVip.IsStudyFlag = true;
                }
                else
                {
                    Global.GParam.IsStudyFlag = false;
                    PrintInfo.IsStudyFlag = false;
                    Global.GVip.IsStudyFlag = false;
                }
            }

            str = GetPosValue("gd_maxnumber", "20");
            Global.GParam.HungBillMaxNo = SIString.TryInt(str, 20);

            Global.GParam.MoneyDispWay = GetPosValue("money_descri", "0") == "1";
            Global.GParam.IsOpenDrawerAfterPay = GetPosValue("open_drawer_pay", "1") == "1";
            Global.GParam.IsMultTGQ = GetDicValue("pos_pay_multTGQ", "0") == "1";
            Global.GParam.IsNoCashNoOpen = GetDicValue("nocash_noopen", "1") == "1";

            // The screen-saver setting is stored in seconds: the parameter in minutes is
            // multiplied by 60, so "5" gives 300.
            str = GetPosValue("screensave", "0");
            Global.GParam.ScreenTime = (long)(SIString.TryInt(str, 1) * 60);

            str = GetPosValue("screenwait", "0");
            Global.GParam.WaitTime = SIString.TryInt(str, 0);

            Global.GParam.IsShowItemFullName = GetPosValue("show_item_all", "1") == "1";

            // Display decimals are capped at 4 before the .NET "N" format string is built. For
            // example, "6" gives "N4" and "3" gives "N3". Values below zero are not adjusted.
            str = GetPosValue("show_item_price", "2");
            if (SIString.TryInt(str, 2) > 4)
            {
                str = "4";
            }
            Global.GParam.FormatPrice = "N" + SIString.TryInt(str, 2).ToString();

            // The quantity format follows the same cap of 4.
            str = GetPosValue("show_item_qty", "2");
            if (SIString.TryInt(str, 2) > 4)
            {
                str = "4";
            }
            Global.GParam.FormatQty = "N" + SIString.TryInt(str, 2).ToString();

            // The amount format follows the same cap of 4.
            str = GetPosValue("show_item_amt", "2");
            if (SIString.TryInt(str, 2) > 4)
            {
                str = "4";
            }
            Global.GParam.FormatMoney = "N" + SIString.TryInt(str, 2).ToString();

            Global.GParam.IsNoAddWeight = GetPosValue("pos_no_add_weight", "1") == "1";
            Global.GParam.IsScalQtyModify = GetPosValue("pos_scalqty_modify", "1") == "1";
            Global.GParam.PluFreshEan13Chk = GetPosValue("check_ean13", "0") == "1";
            Global.GParam.IsQtyMultiply = GetPosValue("pos_qty_to_kg", "0") == "1";
            Global.GParam.IsSelectKeyboard = GetLocalSysParam("Display", "keyboard_display", "0") == "1";
            // Overwrites the ProcodeType that InitSystem read before FrmScreen, now from the
            // head-office dictionary with "0" as the default.
            Global.GParam.ProcodeType = GetHqDicValue("sys_version_no", "0");
            Global.GParam.EnRandomNum = GetPosValue("random_num", "0") == "1";
            Global.GParam.NoEnWgtPmt = GetPosValue("wgt_non_pmt", "0") == "1";
            Global.GParam.IsItem_usage = GetHqDicValue("item_usage", "0") == "1";
            Global.GParam.IsNotRecordPayCount = GetHqDicValue("pos_not_record_paycount", "0") == "1";
            Global.GParam.IsItemQLocal = GetHqDicValue("pos_item_local", "0") == "1";

            // Colour/size display needs both head-office values at once, sys_version_no "2" and
            // sys_manage_color "1". These are read through GFunc.GetDicValue on HqSysParm rather
            // than the local getter.
            if (GFunc.GetDicValue(Global.GParam.HqSysParm, "sys_version_no", "0") == "2"
                && GFunc.GetDicValue(Global.GParam.HqSysParm, "sys_manage_color", "0") == "1")
            {
                Global.GParam.IsShowColorSize = true;
            }
            else
            {
                Global.GParam.IsShowColorSize = false;
            }

            // The bottle deposit settings all come from the branch dictionary.
            Global.GParam.BottleItemNo = GetDicValue("bottle_item_no", "");
            Global.GParam.BottleDeposit = SIString.TryDec(GetDicValue("bottle_deposit", "1"));
            Global.GParam.BottleQtyLimit = GetDicValue("bottle_qty_limit", "1") == "1";

            // When zfb_serverip is empty, a fixed host name is used. Otherwise the stored text is
            // passed to LockFunc.desDeStr with a 200-character buffer, and WCFIP is assigned only
            // when that call returns true. On false, WCFIP keeps whatever value it had before.
            if (GetHqDicValue("zfb_serverip", "") == "")
            {
                Global.GParam.WCFIP = "www.payhub.example";
            }
            else
            {
                int bufferSize = 200;
                StringBuilder sbServerIp = new StringBuilder(bufferSize);
                if (LockFunc.desDeStr(GetHqDicValue("zfb_serverip", ""), sbServerIp, bufferSize))
                {
                    Global.GParam.WCFIP = sbServerIp.ToString();
                }
            }
            Global.GParam.UserPID = GetHqDicValue("zfb_partner", "");
            Global.GParam.MD5Key = GetHqDicValue("zfb_md5key", "");

            // The wx_pay_* and wx_* values are copied into GPAR2 exactly as stored; only
            // wx_serverip is processed further.
            GPAR2.wx_pay_appid = GetHqDicValue("wx_pay_appid", "");
            GPAR2.wx_pay_appsecret = GetHqDicValue("wx_pay_appsecret", "");
            GPAR2.wx_pay_parentid = GetHqDicValue("wx_pay_parentid", "");
            GPAR2.wx_pay_signkey = GetHqDicValue("wx_pay_signkey", "");
            GPAR2.wx_pay_partnerkey = GetHqDicValue("wx_pay_partnerkey", "");
            GPAR2.wx_pay_url = GetHqDicValue("wx_pay_url", "");
            GPAR2.wx_appid = GetHqDicValue("wx_appid", "");
            GPAR2.wx_mch_id = GetHqDicValue("wx_mch_id", "");
            GPAR2.wx_sub_mch_id = GetHqDicValue("wx_sub_mch_id", "");
            GPAR2.wx_appkey = GetHqDicValue("wx_appkey", "");
            GPAR2.wx_serverip = GetHqDicValue("wx_serverip", "");

            // wx_serverip goes through this class's own desDeStr import instead of LockFunc's.
            // When the call returns false, GPAR2.wx_serverip keeps the raw stored text.
            if (!string.IsNullOrEmpty(GPAR2.wx_serverip))
            {
                int wxBufferSize = 200;
                StringBuilder sbWxServerIp = new StringBuilder(wxBufferSize);
                if (desDeStr(GPAR2.wx_serverip, sbWxServerIp, wxBufferSize))
                {
                    GPAR2.wx_serverip = sbWxServerIp.ToString();
                }
            }

            // Always returns true, so InitParm's chain never stops at this step.
            return true;
        }

        //会员参数初始化

        private static bool InitVipParm()
        {
            // Reads VIP and stored-value card settings, mostly from the head-office dictionary
            // keyed "000", with a few from the branch dictionary. Like InitSaleParm it always
            // returns true.
            string str = string.Empty;

            ///使用键盘输入卡号
            if (GetHqDicValue("vip_si_read_card", "0") == "1")
            {
                // This can only set IsVipKeyInput to true. Any other value leaves what
                // InitSaleParm derived from pos_key_input.
                Global.GVip.IsVipKeyInput = true;
            }

            // Card type codes: "IC卡" (IC card) gives 1, "磁卡或条码卡" (magnetic or barcode card, also
            // the default) gives 2, and any other text gives 0. The same mapping is used for the
            // stored-value card type below.
            str = SIString.TryStr(GetHqDicValue("pos_vip_card_type", "磁卡或条码卡"));
            if (str == "IC卡")
            {
                Global.GVip.VipCardType = 1;
            }
            else if (str == "磁卡或条码卡")
            {
                Global.GVip.VipCardType = 2;
            }
            else
            {
                Global.GVip.VipCardType = 0;
            }
            Global.GVip.VipNoPrefix = GetHqDicValue("pos_vipcard_header", "");
            Global.GVip.VipNoPostfix = GetHqDicValue("pos_vipcard_footer", "");
            // The VIP IC card type is fixed to "M1" here. InitDeviceParm reads the reader's own
            // sav_ictype separately to choose the reader class.
            Global.GVip.VipIcCardType = "M1";
            //使用多种卡类型
            Global.GVip.IsVipMultiType = GetHqDicValue("mulit_vip", "0") == "1";

            ///会员储值
            Global.GVip.IsVipSav = GetHqDicValue("pos_vip_sav", "0") == "1";

            Global.GVip.IsVipNoInvisible = GetHqDicValue("pos_vipno_visible", "0") == "1";

            Global.GVip.IsVipSavSameUse = true;

            Global.GVip.IsVipSavPosNeedPwd = true;

            ///是否需要密码
            Global.GVip.IsVipNeedPwd = GetHqDicValue("pos_vipsav_password", "0") == "0";

            str = SIString.TryStr(GetHqDicValue("pos_sav_card_type", "磁卡或条码卡"));
            if (str == "IC卡")
            {
                Global.GVip.VipSavCardType = 1;
            }
            else if (str == "磁卡或条码卡")
            {
                Global.GVip.VipSavCardType = 2;
            }
            else
            {
                Global.GVip.VipSavCardType = 0;
            }

            //允许积分为0
            Global.GVip.VipJfZero = GetHqDicValue("jf_change_zero", "0") == "1"; ;

            //自动积分兑换金额
            Global.GVip.IsAutoVipJfPay = GetHqDicValue("auto_vip_pay", "0") == "1";

            // Reads the same head-office "M1" value that InitDeviceParm passes as the key to the
            // M1 card readers.
            Global.GVip.M1CardPwd = GetHqDicValue("M1", "");

            Global.GVip.IsVipBirthAwoke = GetHqDicValue("vip_brith_awoke", "0") == "1";
            str = GetHqDicValue("vip_bthtip_days", "0");
            Global.GVip.VipBirthDays = SIString.TryInt(str);

            Global.GVip.VipJfCheckStock = GetHqDicValue("stock_vip_check", "0") == "1";

            Global.GVip.SavMinAmt = SIString.TryDec(GetHqDicValue("pos_sav_min", "0"));

            Global.GVip.IsSavPerdateCs = GetHqDicValue("pos_perdate_cs", "0") == "1";

            // The per-day and per-bill limits are read as long values. Their on/off switches are
            // separate keys, so a limit value takes effect only together with its flag.
            Global.GVip.SavPerdateCs = SIString.TryLong(GetHqDicValue("pos_perdate_cs_value", "0"));

            Global.GVip.IsSavPerbillCs = GetHqDicValue("pos_perbill", "0") == "1";

            Global.GVip.SavPerbillCs = SIString.TryLong(GetHqDicValue("pos_perbill_value", "0"));

            // One of the few settings in this method taken from the branch dictionary instead of
            // the head-office one.
            Global.GVip.IsPosLastSaleMan = (GetDicValue("pos_last_saleman", "0") == "1") ? true : false;

            Global.GVip.IsAutoDisplayVip = (GetHqDicValue("pos_display_vip", "0") == "1");

            Global.GVip.IsAutoStorPay = (GetHqDicValue("pos_display_stor", "0") == "1") ;

            Global.GVip.IsDisplayStorMoney = GetHqDicValue("display_stor_money", "0") == "1";            
            //会员功能适用范围 0:所有机构通用 1:同一公司下通用 2:同一品牌下通用 3:同一特许门店编号下通用
            Global.GVip.vip_used_range = GetHqDicValue("vip_used_range", "0");
            Global.GVip.IsMLVipM1 = GetHqDicValue("mlcust_oldsys_vip_m1", "0") == "1";

            Global.GVip.DisplayVipPhoto = GetHqDicValue("display_vip_photo", "0") == "1";
            
            Global.GVip.PosVipEditPwd = GetHqDicValue("pos_vip_edit_pwd", "0") == "1";
            return true;
        }


        //返回小数洗点位数的格式化
        private static string ReturnDecimalPalceString(string stIn)
        {
            // Turns a decimal-place count into a custom numeric format: "0" gives "0", "1" gives
            // "0.0", "3" gives "0.000" and "4" gives "0.0000". "2" and every other value, such as
            // "5" or non-numeric text, fall through to "0.00". The input is trimmed before
            // comparing, and a null input would throw on Trim.
            string stOut = "0.00";
            if (stIn.Trim() == "0")
                stOut = "0";
            else if (stIn.Trim() == "1")
                stOut = "0.0";
            else if (stIn.Trim() == "3")
                stOut = "0.000";
            else if (stIn.Trim() == "4")
                stOut = "0.0000";
            return stOut;
        }

        /// <summary>
        /// 打印参数
        /// </summary>
        public static bool InitPrintParm()
        {
            // Fills PrintInfo from the terminal dictionary with header and footer texts, which
            // fields the receipt shows, print formats and column widths, and then VIP print flags
            // from head office. It is public and also runs inside InitParm's chain, where its
            // constant true result keeps the chain going.
            PrintInfo.HeadEmptyLine = SIString.TryInt(GetPosValue("pos_prn_headerline", "0"));
            PrintInfo.PrtSaleManInDetail = GetPosValue("sales_more", "0") == "1" ? true : false;

            PrintInfo.Title = GetPosValue("pos_prn_title", "");
            // When LockInfo.IsPrintUerNo is set, LockInfo.UserNo replaces the configured receipt
            // title.
            if (LockInfo.IsPrintUerNo)
            {
                PrintInfo.Title = LockInfo.UserNo;
            }

            PrintInfo.PrtBigFont = GetPosValue("pos_prn_title_big", "1") == "1" ? true : false;
            PrintInfo.TitleAlpha1 = GetPosValue("pos_prn_title1", "");
            PrintInfo.TitleAlpha2 = GetPosValue("pos_prn_title2", "");
            PrintInfo.TitleAlpha3 = GetPosValue("pos_prn_title3", "");
            PrintInfo.TitleAlpha4 = GetPosValue("pos_prn_title4", "");

            PrintInfo.PrintBranchNo = GetPosValue("pos_prn_branchno", "0") == "1" ? true : false;
            PrintInfo.PrintBranchName = GetPosValue("pos_prn_branchname", "1") == "1" ? true : false;
            PrintInfo.PrintStoreNo = GetPosValue("pos_prn_storeno", "0") == "1" ? true : false;
            PrintInfo.PrintStoreName = GetPosValue("pos_prn_storename", "1") == "1" ? true : false;

            PrintInfo.PrintSaleManNo = GetPosValue("pos_prn_salemanno", "0") == "1" ? true : false;
            PrintInfo.PrintSaleManName = GetPosValue("pos_prn_salemanname", "1") == "1" ? true : false;

            PrintInfo.PrintOperNo = GetPosValue("pos_prn_operno", "1") == "1" ? true : false;
            PrintInfo.PrintOperName = GetPosValue("pos_prn_opername", "0") == "1" ? true : false;

            PrintInfo.PrintSheetNo = GetPosValue("pos_prn_sheetno", "1") == "1" ? true : false;
            PrintInfo.PrintTime = GetPosValue("pos_prn_time", "1") == "1" ? true : false;
            PrintInfo.PrintTimeSecond = GetPosValue("pos_prn_timesecond", "0") == "1" ? true : false;

            PrintInfo.PrtRandomNum = GetPosValue("prn_rdmno", "0") == "1" ? true : false;

            PrintInfo.IsPrnHeadLogo = GetPosValue("pos_prn_isprnheadlogo", "0") == "1" ? true : false;
            PrintInfo.HeadLogoPath = GetPosValue("pos_prn_headlogopath", "");

            PrintInfo.IsPrnFootLogo = GetPosValue("pos_prn_isprnfootlogo", "0") == "1" ? true : false;
            PrintInfo.FootLogoPath = GetPosValue("pos_prn_footlogopath", "");

            PrintInfo.PrtCnLineFlag = GetPosValue("pos_prn_cnline", "0") == "1" ? true : false;
            PrintInfo.PrtItemType = GetPosValue("pos_prn_itemname", "1");
            PrintInfo.PrtItemSubNo = GetPosValue("pos_prn_zbm", "0") == "1" ? true : false;
            PrintInfo.PrtSource = GetPosValue("pos_prn_source", "1") == "1" ? true : false;
            PrintInfo.PrtRowDicount = GetPosValue("pos_prn_discount", "0") == "1" ? true : false;
            PrintInfo.IsPromotionFlag = GetPosValue("pos_prn_specflag", "0") == "1" ? true : false;
            PrintInfo.PrtGifItemFlag = GetPosValue("pos_prn_gifeflag", "0") == "1" ? true : false;
            // Receipt quantity, price and total use custom formats from ReturnDecimalPalceString,
            // for example pos_prn_qty_dp "3" gives "0.000". The screen formats in InitSaleParm use
            // "N" strings instead.
            PrintInfo.PrtQtyFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_qty_dp", "2"));
            PrintInfo.PrtPriceFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_price_dp", "2"));
            PrintInfo.PrtTotalFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_total_dp", "2"));
            PrintInfo.Footer = GetPosValue("pos_prn_footer1", "");
            PrintInfo.Footer2 = GetPosValue("pos_prn_footer2", "");
            PrintInfo.Footer3 = GetPosValue("pos_prn_footer3", "");
            PrintInfo.Footer4 = GetPosValue("pos_prn_footer4", "");
            PrintInfo.Footer5 = GetPosValue("pos_prn_footer5", "");
            PrintInfo.Footer6 = GetPosValue("pos_prn_footer6", "");
            PrintInfo.PrtNoSpec = GetPosValue("pos_prn_sum_source", "0") == "1" ? true : false;
            PrintInfo.PrtAllAmt = GetPosValue("pos_prn_sum_amt", "1") == "1" ? true : false;
            PrintInfo.PrtDisAmt = GetPosValue("pos_prn_dis_amt", "1") == "1" ? true : false;
            PrintInfo.PosPrtChange = GetPosValue("pos_prn_change", "0") == "1" ? true : false;
            
            //重打印小票是否打印找零
            PrintInfo.PrtPayChg = true;
            PrintInfo.OtherPayZh = GetPosValue("pos_prn_other_zl", "0") == "1" ? true : false;
            // The number of blank lines after the footer defaults to 6.
            PrintInfo.FootEmptyLine = SIString.TryInt(GetPosValue("pos_prn_emptyline", "6"), 6);
            PrintInfo.PrtEVMETOR = GetPosValue("pos_prn_evmetor", "1") == "1" ? true : false;
            PrintInfo.IsPrnTmpCusMemo = GetPosValue("pos_prn_tmpcusmemo", "0") == "1" ? true : false;
            PrintInfo.IsPrnTmpCusName = GetPosValue("pos_prn_tmpcusname", "0") == "1" ? true : false;
            PrintInfo.IsPrnTmpCusAddr = GetPosValue("pos_prn_tmpcusaddr", "0") == "1" ? true : false;
            PrintInfo.IsPrnBankLast = GetPosValue("pos_prn_chkbanklast", "1") == "1" ? true : false;
            PrintInfo.PrnBankLast = SIString.TryInt(GetPosValue("pos_prn_banklastnum", "5"), 5);

            Global.GParam.IsPrtHangBil = GetPosValue("pos_prn_gd", "1") == "1" ? true : false;
            Global.GParam.IsPrtAfterPay = GetPosValue("pos_prn_after_pay", "1") == "1" ? true : false;

            Global.GParam.BillPrtNum = SIString.TryInt(GetPosValue("pos_prn_num", "1"), 1);
            Global.GParam.IsNotPrtCanBill = GetPosValue("pos_prn_can_not", "1") == "1" ? true : false;
            Global.GParam.IsPrtShpSumAmt = GetPosValue("pos_prn_lq_sum", "0") == "1" ? true : false;

            Global.GParam.SaveCardPrnNum = SIString.TryInt(GetPosValue("savecard_prnnum", "1"), 1);
            Global.GParam.JcPrnNum = SIString.TryInt(GetPosValue("jc_prnnum", "1"), 1);

            ///小票是否打印财富菜单参数
            Global.GParam.IsPosTmplPrt = GetPosValue("ispos_tmpl_prt", "0") == "1" ? true : false;

            // The report template file is patched only when template printing is enabled.
            if (Global.GParam.IsPosTmplPrt)
            {
                InitPosTmplPrt();
            }
            

            string str = string.Empty;
            // An empty section makes the two-part GetPosValue use the key as it is. Total line
            // length defaults to 40 characters and the item name column to 18.
            str = GetPosValue("", "xp_prt_len", "40");

            PrintInfo.PrtLen = SIString.TryInt(str, 40);

            str = GetPosValue("", "xp_item_len", "18");
            PrintInfo.ItemLen = SIString.TryInt(str, 18);

            // Each optional column has its own print switch. When the switch is off, the width is
            // 0 whatever the width parameter says. For example, xp_qty_print "0" gives QtyLen 0
            // even if xp_qty_len is "6".
            if (GetPosValue("", "xp_qty_print", "1") == "1")
            {
                str = GetPosValue("", "xp_qty_len", "6");
                PrintInfo.QtyLen = SIString.TryInt(str, 6);
            }
            else
            {
                PrintInfo.QtyLen = 0;
            }

            if (GetPosValue("", "xp_prc_print", "1") == "1")
            {
                str = GetPosValue("", "xp_prc_len", "8");
                PrintInfo.PrcLen = SIString.TryInt(str, 8);
            }
            else
            {
                PrintInfo.PrcLen = 0;
            }

            if (GetPosValue("", "xp_cnt_print", "1") == "1")
            {
                str = GetPosValue("", "xp_cnt_len", "8");
                PrintInfo.CntLen = SIString.TryInt(str, 8);
            }
            else
            {
                PrintInfo.CntLen = 0;
            }

            // The info column has no switch and its width is always read.
            str = GetPosValue("", "xp_info_len", "8");
            PrintInfo.InfoLen = SIString.TryInt(str, 8);

            if (GetPosValue("", "xp_payway_print", "1") == "1")
            {
                str = GetPosValue("", "xp_payway_len", "22");
                PrintInfo.PayWayLen = SIString.TryInt(str, 22);
            }
            else
            {
                PrintInfo.PayWayLen = 0;
            }

            if (GetPosValue("", "xp_pay_print", "1") == "1")
            {
                str = GetPosValue("", "xp_pay_len", "10");
                PrintInfo.PayAmtLen = SIString.TryInt(str, 10);
            }
            else
            {
                PrintInfo.PayAmtLen = 0;
            }

            // IsVipNoVisible is true for any value other than "1", which matches InitVipParm
            // setting Global.GVip.IsVipNoInvisible when the same key is "1".
            PrintInfo.PrtVipNo = GetHqDicValue("pos_vipno_print", "1") == "1";
            PrintInfo.IsVipNoVisible = GetHqDicValue("pos_vipno_visible", "1") != "1";
            PrintInfo.PrtVipName = GetHqDicValue("pos_vip_prtname", "1") == "1";

            PrintInfo.PrtVipCurPoints = GetHqDicValue("pos_print_jf_bc", "1") == "1";
            PrintInfo.PrtVipConsumePoints = GetHqDicValue("pos_vip_consume", "1") == "1";
            PrintInfo.PrtVipUseNum = GetHqDicValue("pos_vip_usenum", "0") == "1";
            PrintInfo.PrtVipValiadDate = GetHqDicValue("pos_vip_validdate", "0") == "1";
            PrintInfo.PrtVipAddress = GetHqDicValue("pos_vip_prtadd", "0") == "1";
            PrintInfo.PrtVipTel = GetHqDicValue("pos_vip_prtadd", "0") == "1";
            PrintInfo.PrtVipMemo = GetHqDicValue("pos_vip_prtadd", "0") == "1";
            PrintInfo.PrtVipSavBranchName = GetHqDicValue("savbill_printbranch", "0") == "1";
            PrintInfo.PrtSavCardNo = GetDicValue("pos_sav_prnflow", "0") == "1";
            PrintInfo.PrtSavMan = GetHqDicValue("pos_sav_prnflow", "0") == "1";
            PrintInfo.PrtSavRemainAmt = GetPosValue("pos_sav_prnamt", "0") == "1";
            PrintInfo.IsPrint_savcount = GetPosValue("print_savcount", "0") == "1";

             ///是否打印明细
            PrintInfo.IsPrint_savcount_detail = GetPosValue("print_savcount_detail", "0") == "1";

            PrintInfo.IsPrintStudy = GetHqDicValue("print_study", "0") == "0";

            return true;
        }


        public static void InitPrintParmOnlyWidth()
        {
            // Reloads only the item, quantity, price and amount column widths, with the same
            // switches and defaults as InitPrintParm. Total line length and the info, payway and
            // pay widths are left unchanged.
            string str = string.Empty;

            str = GetPosValue("", "xp_item_len", "18");
            PrintInfo.ItemLen = SIString.TryInt(str, 18);

            if (GetPosValue("", "xp_qty_print", "1") == "1")
            {
                str = GetPosValue("", "xp_qty_len", "6");
                PrintInfo.QtyLen = SIString.TryInt(str, 6);
            }
            else
            {
                PrintInfo.QtyLen = 0;
            }

            if (GetPosValue("", "xp_prc_print", "1") == "1")
            {
                str = GetPosValue("", "xp_prc_len", "8");
                PrintInfo.PrcLen = SIString.TryInt(str, 8);
            }
            else
            {
                PrintInfo.PrcLen = 0;
            }

            if (GetPosValue("", "xp_cnt_print", "1") == "1")
            {
                str = GetPosValue("", "xp_cnt_len", "8");
                PrintInfo.CntLen = SIString.TryInt(str, 8);
            }
            else
            {
                PrintInfo.CntLen = 0;
            }
        }

        /// <summary>
        /// 财富小票设置
        /// </summary>
        public static void InitPosTmplPrt()
        {
            try
            {
                // Both files sit next to the executable. The template name comes from section
                // LocalSetReport, key SheetPosTmpl, of SetPrint.ini, and is looked up inside the
                // Rdlc folder.
                string localFileName = Path.Combine(Application.StartupPath, "SetPrint.ini");
                string reportPath = Path.Combine(Application.StartupPath, "Rdlc");

                string saleTmpl = SIIniFile.GetLocalSysParam("LocalSetReport", "SheetPosTmpl", "", localFileName);

                // An empty ini value falls back to SheetPosTmpl.rdl.
                if (string.IsNullOrEmpty(saleTmpl))
                {
                    saleTmpl = "SheetPosTmpl.rdl";
                }

                reportPath = Path.Combine(reportPath, saleTmpl);

                // A missing template file is skipped without any message. When the file exists,
                // four report parameters and one field are passed to
                // RdlUtil.UpDateClientLocalXml2, each with its data type: Float for the balance
                // and point values, String for pay_remark, and System.Decimal for discount_rate.
                if (File.Exists(reportPath))
                {
                    RdlUtil.UpDateClientLocalXml2(reportPath,
                          "ReportParameters", "Data",
                          "value_card_balance", "Float");

                    RdlUtil.UpDateClientLocalXml2(reportPath,
                         "ReportParameters", "Data",
                         "vip_cur_point", "Float");

                    RdlUtil.UpDateClientLocalXml2(reportPath,
                         "ReportParameters", "Data",
                         "vip_remain_point", "Float");

                    RdlUtil.UpDateClientLocalXml2(reportPath,
                        "ReportParameters", "Data",
                        "pay_remark", "String");

                    RdlUtil.UpDateClientLocalXml2(reportPath,
                        "Fields", "Data",
                        "discount_rate", "System.Decimal");
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged, so template setup never fails InitPrintParm or
                // startup.
                GLog.WriteErrorLog("GInit InitPosTmplPrt:" + ex.Message);
            }
        }

        /// <summary>
        /// 硬件参数
        /// </summary>
        /// <returns></returns>
        private static bool InitDeviceParm()
        {
            // Sets up the printer, cash drawer, card reader, customer display, fresh-barcode
            // decoding, second screen and scale from terminal keys with device, reader and app_env
            // prefixes. Each block that can throw has its own try, so a failing printer or reader
            // shows a message and the later devices are still configured. The method always
            // returns true.
            PrinterBll printerBll = new PrinterBll();
            try
            {
                string printerName = GetPosValue("device", "PrinterName", "NONE");
                string printerPort = GetPosValue("device", "PrinterPort", "NONE");
                bool isPrinterFlag = GetPosValue("device", "select_win_print", "0") == "1";
                GDevice.IsWinPrtCashBox = GetPosValue("device", "win_print_cashbox", "0") == "1";
                GWinFont.FontName = GetPosValue("device", "print_fontname", "宋体");
                int fontSize = 9;
                // int.TryParse leaves 0 on failure, so non-numeric text, zero and negative sizes
                // all end up as 9.
                int.TryParse(GetPosValue("device", "print_fontsize", "9"), out fontSize);
                if (fontSize <= 0)
                {
                    fontSize = 9;
                }
                GWinFont.FontSize = fontSize;
                GDevice.HZPrinter = GetPosValue("device", "HZPrinter", "1");
                // When Windows printing is selected, the name comes from win_printer instead of
                // PrinterName. That name is the one looked up in PrinterBll, stored in
                // GDevice.PrinterName and used as the default printer name.
                if (isPrinterFlag)
                {
                    printerName = GetPosValue("device", "win_printer", "NONE");
                }
                GDevice.PrintPortInfo = printerBll.GetPosPrinter(printerName);
                // printer_hz is copied only when PrinterBll knows the printer; a null
                // PrintPortInfo stays null.
                if (GDevice.PrintPortInfo != null)
                {
                    GDevice.PrintPortInfo.printer_hz = GDevice.HZPrinter;
                }
                GDevice.PrinterName = printerName;
                GDevice.PrinterPort = printerPort;

                // A new PosPrint replaces any earlier instance on every call.
                GDevice.PosPrinter = new PosPrint();
                GDevice.PosPrinter.IsWindowPrinter = isPrinterFlag;

                Global.GParam.DefaultPrinterName = printerName;
            }
            catch (Exception ex)
            {
                MsgBox.Show("打印机初始化遇到问题，将无法正常使用，请检查打印机设置是否正确。\r\n详细信息如下：" + ex.Message);
            }

            // The drawer settings sit outside any try because the getters already catch errors and
            // return defaults.
            GDevice.DrawPort = GetPosValue("device", "drawer", "NONE");
            GDevice.DrawInstruction = GetPosValue("device", "drawer_ord", "");
            GDevice.DrawerFile = GetPosValue("device", "drawer_ord_file", "");

            try
            {
                // The reader type is compared in upper case. "NONE", the default, skips reader
                // setup and leaves Global.GVip.CardReadWirter as it was. Any other type first sets
                // it to null, so a port that starts with neither COM nor USB, such as "NONE",
                // leaves no reader.
                string smReaderType = GetPosValue("reader", "vip_viptype", "NONE");
                smReaderType = smReaderType.ToUpper();

                if (!smReaderType.Equals("NONE"))
                {
                    string comPort = GetPosValue("reader", "vip_com", "NONE");
                    comPort = comPort.ToUpper();
                    string comBaud = GetPosValue("reader", "vip_baud", "9600");
                    comPort = comPort.ToUpper();
                    string currentVipICCardType = GetPosValue("reader", "sav_ictype", "M1");
                    currentVipICCardType = currentVipICCardType.ToUpper();

                    Global.GVip.CardReadWirter = null;

                    // On a COM port the IC type picks the reader class. The two named card types
                    // each use their own class and a head-office key of the same name. Every other
                    // type is handled as M1, and in that case a second reader in
                    // Global.GVip.MlVipM1 is also opened on the same port and key. Every Init call
                    // here is passed 9600.
                    if (comPort.StartsWith("COM"))
                    {
                        if (currentVipICCardType.ToUpper() == "SLE4442")
                        {
                            string key = GetHqDicValue("SLE4442", "");

                            Global.GVip.CardReadWirter = new RW_SLE4442();
                            Global.GVip.CardReadWirter.Init(comPort, 9600, key);
                        }
                        else if (currentVipICCardType.ToUpper() == "SLE4428")
                        {
                            string key = GetHqDicValue("SLE4428", "");

                            Global.GVip.CardReadWirter = new RW_SLE4428();
                            Global.GVip.CardReadWirter.Init(comPort, 9600, key);
                        }
                        else
                        {
                            string key = GetHqDicValue("M1", "");

                            // Among the M1 reader type names, only one selects X3_U110LM_M1; every
                            // other name, whether listed or not, gets RW_X86_MW_RF35LT_M1.
                            if (smReaderType == "明华澳汉X3-U110LM")
                            {
                                Global.GVip.CardReadWirter = new X3_U110LM_M1();
                            }
                            else if (smReaderType == "明华RF-35LT" || smReaderType == "明华澳汉M1-U010")
                            {
                                Global.GVip.CardReadWirter = new RW_X86_MW_RF35LT_M1();
                            }
                            else
                            {
                                Global.GVip.CardReadWirter = new RW_X86_MW_RF35LT_M1();
                            }

                            Global.GVip.CardReadWirter.Init(comPort, 9600, key);
                            Global.GVip.MlVipM1 = new Device.RW_X86_MW_RF35LT_M1();
                            Global.GVip.MlVipM1.Init(comPort, 9600, key);
                        }             
                    }
                    else if (comPort.StartsWith("USB"))
                    {
                        // For USB the type name alone picks the class and key. For the RF35LT
                        // reader class the port is changed to COM1 before Init. An unknown type
                        // still creates an X3_U110LM_M1 reader after warning the user, so Init is
                        // always called on this path.
                        string key = "";
                        if (smReaderType == "明华澳汉X3-U110LM")
                        {
                            key = GetHqDicValue("M1", "");
                            Global.GVip.CardReadWirter = new X3_U110LM_M1();
                        }
                        else if (smReaderType == "明华澳汉SRD-U100")
                        {
                            key = GetHqDicValue("SLE4442", "");
                            Global.GVip.CardReadWirter = new RW_SRD_U100_SLE4442();
                        }
                        else if (smReaderType == "明华RF-35LT" || smReaderType == "明华澳汉M1-U010")
                        {
                            key = GetHqDicValue("M1", "");

                            Global.GVip.CardReadWirter = new RW_X86_MW_RF35LT_M1();

                            comPort = "COM1";
                        }
                        else
                        {
                            key = GetHqDicValue("M1", "");
                            Global.GVip.CardReadWirter = new X3_U110LM_M1();
                            MsgBox.Show("读卡器端口选择错误，请重新选择！");

                        }

                        Global.GVip.CardReadWirter.Init(comPort, 9600, key);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("读卡器初始化遇到问题，将无法正常使用，请检查设置是否正确。\r\n详细信息如下：" + ex.Message);
            }

            try
            {
                //客显初始化
                GDevice.PosDisplay.Close();
                // The customer display is closed and then reopened only when DisplayerBll returns
                // a record for custdisp_name. Without a record it stays closed.
                Global.GParam.DefaultPosDisplay = GetPosValue("device", "custdisp_name", "");
                t_sys_pos_display posDisplay = new DisplayerBll().GetPosDisplay(GetPosValue("device", "custdisp_name", ""));
                if (posDisplay != null)
                {
                    // The display is given the inverse of Global.GParam.MoneyDispWay, which
                    // InitSaleParm set from money_descri.
                    GDevice.PosDisplay.MoneyDispWay = !Global.GParam.MoneyDispWay;
                    GDevice.PosDisplay.Open(posDisplay, GetPosValue("device", "custdisp_port", "NONE"));
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("客显初始化遇到问题，将无法正常使用，请检查设置是否正确。\r\n详细信息如下：" + ex.Message);
            }

            ///生鲜条码参数
            Global.GParam.PluFreshNo = GetPosValue("app_env", "pos_plu_freshno", "22");

            Global.GParam.IsPluBarWght = false;
            // pos_plu_id_format has the form "flag/length". Weight-in-barcode is enabled only when
            // a second part exists and the first part is "1", with WeightLen taken from the second
            // part. For example, "1/5" enables it with length 5, while "0/5" and "1" leave it off.
            // The flag is reset to false first, so running this again clears an earlier setting.
            string temp = GetPosValue("app_env", "pos_plu_id_format", "0");
            string[] temp1;
            if (temp.Length > 0)
            {
                temp1 = temp.Split('/');
                if ((temp1.Length > 1) && (temp1[0] == "1"))
                {
                    Global.GParam.IsPluBarWght = true;
                    Global.GParam.WeightLen = SIString.TryInt(temp1[1], 0);
                }
            }

            ///生鲜金额条形系数
            temp = GetPosValue("app_env", "pos_plu_freshamt", "0");
            // Amount factor for fresh barcodes: "0" gives 1, "1" gives 10, "2" gives 100 and "3"
            // gives 1000; any other value also gives 100.
            switch (temp)
            {
                case "2":
                    {
                        Global.GParam.PluFreshAmt = 100;
                        break;
                    }
                case "0":
                    {
                        Global.GParam.PluFreshAmt = 1;
                        break;
                    }
                case "1":
                    {
                        Global.GParam.PluFreshAmt = 10;
                        break;
                    }
                case "3":
                    {
                        Global.GParam.PluFreshAmt = 1000;
                        break;
                    }
                default:
                    {
                        Global.GParam.PluFreshAmt = 100;
                        break;
                    }
            }
            ///生鲜重量条形系数
            temp = GetPosValue("app_env", "pos_plu_freshqty", "2");
            // new decimal(lo, mid, hi, isNegative, scale) equals lo divided by 10 to the power of
            // scale. "0" gives 100 at scale 2, which is 1.00; "1" and "2" give 0.01; "3" gives
            // 0.001; "4" gives 0.0001; anything else gives 0.01.
            switch (temp)
            {
                case "0":
                    {
                        Global.GParam.WeightDec = new decimal(100, 0, 0, false, 2);
                        break;
                    }
                case "1":
                    {
                        Global.GParam.WeightDec = new decimal(1, 0, 0, false, 2);
                        break;
                    }
                case "2":
                    {
                        Global.GParam.WeightDec = new decimal(1, 0, 0, false, 2);
                        break;
                    }
                case "3":
                    {
                        Global.GParam.WeightDec = new decimal(1, 0, 0, false, 3);
                        break;
                    }
                case "4":
                    {
                        Global.GParam.WeightDec = new decimal(1, 0, 0, false, 4);
                        break;
                    }
                default:
                    {
                        Global.GParam.WeightDec = new decimal(1, 0, 0, false, 2);
                        break;
                    }
            }

            ///双屏显示
            Global.GParam.IsDouble = GetPosValue("device", "double_module", "0") == "1";

            Global.GParam.DisplayItemPic = GetPosValue("device", "display_item_pic", "0") == "1";

            ///使用PictureBox控件
            Global.GParam.UsePicBox = GetPosValue("device", "use_picbox", "0") == "1";

            //双屏全屏显示
            Global.GParam.IsFullScreen = GetPosValue("device", "double_FullScreen", "0") == "1";

            Global.GParam.IsDoubleSetwh = GetPosValue("device", "double_set_wh", "0") == "1";

            Global.GParam.DoubleSetwidth = SIString.TryInt(GetPosValue("device", "double_set_width", "800"));

            Global.GParam.DoubleSetheight = SIString.TryInt(GetPosValue("device", "double_set_height", "600"));
            // The three colour components fall back to 199, 219 and 242.
            Global.GParam.DoubleColorRed = SIString.TryShort(GetPosValue("device", "color_red", "199"), 199);
            Global.GParam.DoubleColorGreen = SIString.TryShort(GetPosValue("device", "color_green", "219"), 219);
            Global.GParam.DoubleColorBlue = SIString.TryShort(GetPosValue("device", "color_blue", "242"), 242);

            Global.GParam.IsShowCardidAndName = GetHqDicValue("device_show_cardid_name", "0") == "1";

            ///电子秤参数
            Global.GParam.DefaultScalesTypeName = GetPosValue("device", "scale_name", "NONE");

            // The scale type comes from scale_name through BalanceFatory.GetEnums, and the weight
            // display is on whenever that result is not BalanceType.None.
            Device.Balance.BalanceFatory.Balance = Device.Balance.BalanceFatory.GetEnums(GetPosValue("device", "scale_name", "NONE"));
            Device.Balance.BalanceFatory.PrinterPort = SIString.TryStr(GetPosValue("device", "scale_port", "COM1"));
            Device.Balance.BalanceFatory.IsDisplayWgt = Device.Balance.BalanceFatory.Balance != Device.Balance.BalanceType.None ? true : false;
            // fresh_time is read from the branch dictionary, unlike the other scale settings,
            // which are per terminal.
            Device.Balance.BalanceFatory.Fresh_Time = SIString.TryInt(GetDicValue("fresh_time", "1000"));

            try
            {
                // Convert.ToByte and Convert.ToChar throw on bad text. The catch turns that into a
                // logged error, and the fields set before the failing one keep their new values.
                // scale_check must be exactly one character, because Convert.ToChar on an empty or
                // longer string throws.
                Device.Balance.BalanceFatory.ByteSize = Convert.ToByte(GetPosValue("device", "scale_databit", "8"));

                Device.Balance.BalanceFatory.BaudRate = SIString.TryInt(GetPosValue("device", "scale_bond", "2400"));
                Device.Balance.BalanceFatory.StopBits = Convert.ToByte(GetPosValue("device", "scale_stopbit", "1"));
                //偶校验 E , 无校验 N ,奇校验 O	
                Device.Balance.BalanceFatory.Cparity = Convert.ToChar(GetPosValue("device", "scale_check", "E"));
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
            }

            return true;
        }

        /// <summary>
        /// 检测系统信息表
        /// </summary>
        /// <returns></returns>
        private static long CheckSysInfo()
        {
            // Works out today's receipt flow number and writes it back to flowno.isf as a single
            // line: the date as yyyy-MM-dd, two spaces, then the number as four digits. Returns 1
            // normally. If the number is out of range or the file fails, ErrMsg is set and a false
            // result from GFunc.SetFlowNo makes it return 0.
            string flowNo;
            string errMsg = "";

            FileStream fileinfo = null;
            FileStream fileinfowrite = null;
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                // OpenOrCreate creates an empty file on the first run, so numbering starts at 1.
                fileinfo = new FileStream(Global.GSys.FlowNoFile, FileMode.OpenOrCreate);
                sr = new StreamReader(fileinfo);
                flowNo = sr.ReadLine();
                flowNo = SIString.TryStr(flowNo);

                if (flowNo != string.Empty)
                {
                    string strdate;
                    DateTime dat;
                    TimeSpan datediff;

                    // The date is the first 10 characters and the number starts at position 12.
                    // Yesterday's date with 0042 gives 1 day, so numbering restarts at 1; today's
                    // date with 0042 keeps 42. A future date gives negative days and keeps the
                    // number. A line shorter than 12 characters or an unreadable date throws and
                    // is handled as a file failure.
                    strdate = flowNo.Substring(0, 10);
                    dat = Convert.ToDateTime(strdate);
                    datediff = DateTime.Today.Subtract(dat);
                    flowNo = flowNo.Substring(12);
                    if (datediff.Days > 0)
                    {
                        flowNo = "1";
                    }
                }
                else
                {
                    flowNo = "1";
                }

                //断网中流水号
                if (GConn.IsConnectServer)
                {
                    OtherBll otherBll = new OtherBll();
                    string maxFlowNo = otherBll.GetMaxTodayFlowNo(Global.GSale.PosId);
                    // Only raised, never lowered, so numbers already used offline are not
                    // reissued; the file holds the next number, so the server's last one is used.
                    if (maxFlowNo != string.Empty && SIString.TryInt(flowNo) <= SIString.TryInt(maxFlowNo))
                    {
                        // For example, a file value of 5 with a server maximum of 12 gives 13,
                        // while a file value of 20 with a server maximum of 12 stays 20.
                        flowNo = (SIString.TryInt(maxFlowNo) + 1).ToString();
                    }
                }

                Global.GSale.FlowNo = SIString.TryInt(flowNo);
                // Valid numbers are 1 to 9998. Zero, negatives and 9999 or more set errMsg, but
                // the value is still written to the file below.
                if (Global.GSale.FlowNo <= 0 || Global.GSale.FlowNo >= 9999)
                {
                    errMsg = "初始化全局变量FileRead()读取的流水号不在范围[0-9999]！读取值：" + flowNo;
                }

                sr.Close();
                fileinfo.Close();

                // OpenOrCreate with FileAccess.Write does not truncate the file; the new line is
                // written over the old one from the start.
                fileinfowrite = new FileStream(Global.GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.Write);
                sw = new StreamWriter(fileinfowrite);
                sw.WriteLine(DateTime.Today.ToString("yyyy-MM-dd") + "  " + Global.GSale.FlowNo.ToString("0000"));
                sw.Close();
                fileinfowrite.Close();
            }
            catch (Exception ex)
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (sr != null)
                {
                    fileinfo.Close();
                }
                if (sw != null)
                {
                    sw.Close();
                }
                if (fileinfowrite != null)
                {
                    fileinfowrite.Close();
                }
                errMsg = "系统初始化流水号文件失败！\n" + ex.Message;
            }

            // Only a recorded error reaches GFunc.SetFlowNo, and its false result is the only path
            // to a return of 0.
            if (errMsg.Length > 0)
            {
                Global.GSys.ErrMsg = errMsg;
                if (!GFunc.SetFlowNo())
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// 首次下载
        /// </summary>
        /// <returns></returns>
        private static bool CheckFirstDownLoad()
        {
            // Delegates to SystemParmBll. InitSystem uses a true result to force the startup
            // download even when AppInfo.IsTranferSale is set.
            SystemParmBll bll = new SystemParmBll();
            return bll.IsFirstDownLoadByItem();
        }

        /// <summary>
        /// 检测系统日期
        /// </summary>
        /// <returns></returns>
        private static long CheckSysDate()
        {
            // Offline only: compares today with the last operation date from SaleBillBll. A gap of
            // more than 10 days asks whether to continue. A last date after today asks to set the
            // clock back, and cashier "1001" can instead overwrite the stored date. Every choice
            // is logged through WriteDateOperLog. Returns 1 to continue or -1 to stop; connected
            // mode and a missing stored date return 1 at once.
            if (GConn.IsConnectServer)
            {
                return 1;
            }
            SaleBillBll bll = new SaleBillBll();

            DateTime? lastTime = bll.GetLastOperDate();
            if (lastTime == null)
            {
                return 1;
            }

            DateTime time = Convert.ToDateTime(lastTime);
            // Today starts at midnight, the stored value keeps its time of day, and Days truncates
            // toward zero. For example, 15:00 yesterday gives 9 hours, which is 0 days. A prompt
            // therefore needs at least 11 whole days since midnight today, or a stored value at
            // least a full day after midnight today.
            TimeSpan d3 = DateTime.Today.Subtract(time);
            string errMsg = "";
            if (d3.Days > 10)
            {
                errMsg = string.Format("当前系统日期可能有错误：\n上次使用日期为：{0}，当前系统日期为：{1}\n请确认当前日期是否正确，是否继续？",
                    time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                if (System.Windows.Forms.MessageBox.Show(errMsg, AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ///记录日志
                    errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择忽略异常继续进入前台POS系统。",
                        time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                    WriteDateOperLog(errMsg);
                    return 1;
                }
                else
                {
                    ///记录日志
                    errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择退出，不进入前台POS系统。",
                        time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                    WriteDateOperLog(errMsg);
                    return -1;
                }
            }
            else if (d3.Days < 0)
            {
                // Only cashier "1001" is offered the third choice of updating the stored date;
                // anyone else can only accept the clock change or exit.
                if (Global.GSale.CashierNo != "1001")
                {
                    errMsg = string.Format("当前系统日期可能有错误：\n上次使用日期为：{0}，当前系统日期为：{1}\n将自动调整系统日期为上次使用日期：{0}\n如需要更正上次使用日期，请使用1001帐号登录，是否继续？",
                     time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                    if (System.Windows.Forms.MessageBox.Show(errMsg, AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ///记录日志
                        errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择由系统自动调整系统日期为上次使用日期后进入前台POS系统。",
                            time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                        WriteDateOperLog(errMsg);
                        ///调整系统日期
                        try
                        {
                            // The new clock keeps the current time of day but takes the stored
                            // date. A parse failure or a failure in SIUpdateSysTime.SynchroTime
                            // shows a message and returns -1.
                            DateTime date = DateTime.Parse(time.ToString("yyyy-MM-dd ") + DateTime.Now.ToString("HH:mm:ss"));
                            SIUpdateSysTime.SynchroTime(date);
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            MsgBox.Show("更改本地时间失败:" + ex.Message);
                            return -1;
                        }

                    }
                    else
                    {
                        ///记录日志
                        errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择退出，不进入前台POS系统。",
                            time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                        WriteDateOperLog(errMsg);
                        return -1;
                    }
                }
                else
                {
                    // Yes sets the clock back to the stored date, No moves the stored date to now,
                    // and Cancel exits without any change.
                    errMsg = string.Format("当前系统日期可能有错误：\n上次使用日期为：{0}，当前系统日期为：{1}\n请按以下提示信息进行相应操作：\n是：将调整系统日期为上次使用日期：{0}\n否：将修改上次使用日期为当前系统日期：{1}\n取消：将退出系统，不做任何修改。",
                    time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                    DialogResult rst = System.Windows.Forms.MessageBox.Show(errMsg, AppInfo.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (rst == DialogResult.Yes)
                    {
                        ///记录日志
                        errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择由系统自动调整系统日期为上次使用日期后进入前台POS系统。",
                            time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                        WriteDateOperLog(errMsg);

                        ///调整系统日期
                        try
                        {
                            DateTime date = DateTime.Parse(time.ToString("yyyy-MM-dd ") + DateTime.Now.ToString("HH:mm:ss"));
                            SIUpdateSysTime.SynchroTime(date);
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            MsgBox.Show("更改本地时间失败:" + ex.Message);
                            return -1;
                        }
                    }
                    else if (rst == DialogResult.No)
                    {
                        ///记录日志
                        errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择由系统修改上次使用日期为当前系统日期后进入前台POS系统。",
                            time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                        WriteDateOperLog(errMsg);

                        // The stored last operation date is set to the current moment, so the next
                        // offline start no longer sees a date in the future.
                        DateTime date = System.DateTime.Now;
                        bll.UpdateLastOperDate(date);

                        return 1;
                    }
                    else
                    {
                        ///记录日志
                        errMsg = string.Format("断网状态，系统日期异常：上次使用日期为：{0}，当前系统日期为：{1}，操作员选择退出，不进入前台POS系统。",
                            time.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd"));
                        WriteDateOperLog(errMsg);
                        return -1;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// 记录时间异常日志
        /// </summary>
        /// <param name="memo"></param>
        private static void WriteDateOperLog(string memo)
        {
            GLog.WriteDateOperLog(memo);
        }

        /// <summary>
        /// 自动升级
        /// </summary>
        /// <returns></returns>
        private static long CheckAutoUpdate()
        {
            return 1;
        }

        /// <summary>
        /// The key is upper-cased before lookup, so a dictionary entry is found only under its
        /// upper-case key unless the dictionary's comparer ignores case. A key that is present
        /// returns its value even when that value is empty. For example, an empty "1"-style flag
        /// then compares as false rather than taking the default. Any exception returns the default
        /// without logging.
        /// </summary>
        private static string GetPosValue(string key, string def)
        {
            string rst = "";
            try
            {
                if (Global.GParam.PosParm.ContainsKey(key.ToUpper()))
                {
                    rst = Global.GParam.PosParm[key.ToUpper()];
                    return rst;
                }
                else
                {
                    return def;
                }
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// Same lookup rules for the branch dictionary, except that exceptions are logged through
        /// Logger before the default is returned.
        /// </summary>
        private static string GetDicValue(string key, string def)
        {
            string rst = "";
            try
            {
                if (Global.GParam.SysParm.ContainsKey(key.ToUpper()))
                {
                    rst = Global.GParam.SysParm[key.ToUpper()];
                    return rst;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                return def;
            }
        }

        /// <summary>
        /// Same lookup rules for the head-office dictionary, with exceptions swallowed and the
        /// default returned.
        /// </summary>
        private static string GetHqDicValue(string key, string def)
        {
            string rst = "";
            try
            {
                if (Global.GParam.HqSysParm.ContainsKey(key.ToUpper()))
                {
                    rst = Global.GParam.HqSysParm[key.ToUpper()];
                    return rst;
                }
                else
                {
                    return def;
                }
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// An empty section uses the key as it is; otherwise the two are joined with "_". For
        /// example, ("device", "PrinterName") becomes "device_PrinterName", which the lookup
        /// upper-cases. The section is compared with string.Empty, so a null section still joins
        /// and gives "_PrinterName".
        /// </summary>
        private static string GetPosValue(string section, string objVarId, string defalutVal)
        {
            if (section == string.Empty)
                return GetPosValue(objVarId, defalutVal);
            else
                return GetPosValue(section + "_" + objVarId, defalutVal);
        }

        /// <summary>
        /// 本地写参数
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static long SetLocalValue(string section, string key, string value)
        {
            // Writes to renbenor9.ini, so InitConfigInfo must have set InitFile first.
            return SIIniFile.SetLocalSysParam(section, key, value, Global.GSys.InitFile);
        }

        /// <summary>
        /// 本地读参数
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string GetLocalSysParam(string section, string key, string value)
        {
            // Reads from the same ini file that SetLocalValue writes, using Global.GSys.InitFile.
            // The third argument is passed through as the default, as in the cashno lookup with
            // "9999".
            return SIIniFile.GetLocalSysParam(section, key, value, Global.GSys.InitFile);
        }
    }
}
