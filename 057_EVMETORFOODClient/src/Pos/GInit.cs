/*
 * Takes the POS client from launch to a ready sale state. InitSystem first chooses local or server
 * data access, then sets paths, machine identity and connections, opens the local item and sale
 * stores, and identifies the branch, operator and POS number. It then prepares the daily flow
 * number, downloads data when online and finally loads parameters. Parameters come from three
 * tables in GParam (store, POS id and headquarters "000"), read through GetDicValue, GetPosValue
 * and GetHqDicValue, and copied into the static holders GParam, GSale, GSys, VIP.GVip,
 * Device.PrintInfo and GDevice. InitSystem returns 1 on success, 0 when the user declines to go
 * on, and -1 when a step such as configuration, the local store or key-information setup fails.
 */
using EVMETOR.Renbenor.ExControls;
using t_sys_pos_status = EVMETOR.Renbenor.Model.t_sys_pos_status;
using GWinFont = EVMETOR.Hardware.Printer.Driver.GWinFont;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class GInit
    {
        /// <summary>
        /// des3解密
        /// </summary>
        /// <param name="source">加密字符</param>
        /// <param name="sbBuffer">返回结果</param>
        /// <param name="size">返回结果长度</param>
        /// <returns></returns>
        [DllImport("IssPos.dll", EntryPoint = "desDeStr", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size);

        /// <summary>
        /// 初始化系统
        /// </summary>
        public static long InitSystem()
        {
            // Any exception from the steps below lands in the outer catch, which stores the
            // message in GSys.ErrMsg and returns -1. InitSaleParm and parts of InitDeviceParm have
            // no catch of their own, so a bad parameter there also ends start-up this way.
            try
            {
                /**** 本地操作初始化 ***/
                if (String.IsNullOrEmpty(GSale.CashierNo))
                {
                    // With no cashier number yet, data access starts in local mode. Once a cashier
                    // number is set, the server is tried first.
                    EVMETOR.FOOD.Base.GConn.ChangeToLocal();
                }
                else
                {
                    // Server mode here is only the starting choice; InitServerConnect below
                    // switches back to local when the database cannot be reached.
                    EVMETOR.FOOD.Base.GConn.ChangeToServer();
                }

                //获取安装信息
                if (!EVMETOR.FOOD.Base.GConn.IsConnectServer && !InitAppInfo())
                {
                    // Reached when GConn reports no server connection and InitAppInfo fails; the
                    // reason is already in GSys.ErrMsg.
                    return -1;
                }

                //初始化配置文件
                if (!InitConfigInfo())
                {
                    // InitConfigInfo must succeed before anything that writes logs or the ini
                    // file, because it sets every path in GSys. That includes GSys.InitFile, which
                    // SetLocalValue and GetLocalSysParam use.
                    return -1;
                }

                //系统初始化
                if (!InitSysInfo())
                {
                    // A failed MAC or IP lookup stops start-up with -1 and the message InitSysInfo
                    // stored.
                    return -1;
                }

                //初始化数据服务
                EVMETOR.FOOD.Base.GConn.InitServDal();

                //本机是否可连接服务器
                if (EVMETOR.FOOD.Base.GConn.IsConnectServer && !InitServerConnect())
                {
                    // The server database connection failed, and InitServerConnect has already
                    // switched GConn to local. Answering Yes continues offline; answering No ends
                    // start-up with 0.
                    if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("连接服务器失败，是否进入断网状态！") == DialogResult.No)
                    {
                        // 0 means the user chose to stop, as opposed to -1 for a failed step.
                        return 0;
                    }
                }
                else if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
                {
                    //获取WCF连接串
                    EVMETOR.FOOD.Common.AppInfo.WcfAddress = EVMETOR.FOOD.BLL.GCommonBll.GetWcfAddress();
                    // The WCF address fetched from the server is kept only when the server also
                    // reports WCF as enabled. Otherwise it is blanked, and the connectivity check
                    // below is skipped.
                    bool bWcfEnable = EVMETOR.FOOD.BLL.GCommonBll.GetWcfEnable();
                    if (!bWcfEnable)
                    {
                        // An empty address is the signal later code uses for no WCF service.
                        EVMETOR.FOOD.Common.AppInfo.WcfAddress = String.Empty;
                    }
                    if (!String.IsNullOrEmpty(EVMETOR.FOOD.Common.AppInfo.WcfAddress))
                    {
                        // Only a non-empty address reaches the live check. Both a failed check and
                        // an exception ask whether to continue offline.
                        EVMETOR.FOOD.Base.WcfService.ServiceManager wsm = new EVMETOR.FOOD.Base.WcfService.ServiceManager();
                        try
                        {
                            // A false result from CheckWcfConnect, without an exception, takes
                            // this branch.
                            if (!wsm.CheckWcfConnect())
                            {
                                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("当前WCF服务不可用,请检查总部服务是否正确运行，是否进入断网状态！") == DialogResult.Yes)
                                {
                                    // Choosing offline switches to local data access and clears
                                    // the WCF address.
                                    EVMETOR.FOOD.Base.GConn.ChangeToLocal();
                                    EVMETOR.FOOD.Common.AppInfo.WcfAddress = String.Empty;
                                }
                                else
                                {
                                    // Declining offline mode ends start-up with 0.
                                    return 0;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception during the check asks the same question, and Yes
                            // switches to local mode.
                            if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("当前WCF服务不可用,请检查总部服务是否正确运行，是否进入断网状态！") == DialogResult.Yes)
                            {
                                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
                            }
                            else
                            {
                                // No here also ends start-up with 0.
                                return 0;
                            }
                        }
                    }
                }

                //本地数据库是否连接正常
                if (!InitLocalConnect())
                {
                    // The local item and sale stores are needed in both modes. A failure returns
                    // -1 with the message from InitLocalConnect.
                    return -1;
                }

                if (String.IsNullOrEmpty(GSale.CashierNo))
                {
                    //获取当前版本
                    GParam.ProcodeType = (new EVMETOR.FOOD.Base.SystemParmBll()).GetParamValue("sys_version_no", "000");
                    // The default passed is "000", and an empty stored value is replaced by "0".
                    // InitSaleParm later sets GParam.ProcodeType again from the headquarters
                    // table.
                    if (String.IsNullOrEmpty(GParam.ProcodeType)) GParam.ProcodeType = "0";
                    // FrmScreen is shown modally only on the pass without a cashier number. Later
                    // steps read GSale.CashierNo, and InitImportant fails when it is still empty.
                    FrmScreen frmScreen = new FrmScreen();
                    frmScreen.ShowDialog();
                    // Cancelling FrmScreen ends start-up with -1.
                    if (frmScreen.IsCancel) return -1;
                }
                /**** 前台操作初始化 ***/

                //check是否已达可销售最大天数 start
                if (!EVMETOR.FOOD.Base.GConn.IsConnectServer)
                {
                    // Offline only: OtherBll supplies how many days this machine has been selling
                    // without the server.
                    long days = DateOffDays();

                    // The warning appears only above 1 day. For example, 3 shows a message with 3,
                    // while 1 shows nothing.
                    if (days > 1) EVMETOR.Renbenor.Common.MsgBox.Show("本机已断网销售【" + days + "】天!");
                }
                //check是否已达可销售最大天数 end

                //初始化关键信息
                if (!InitImportant())
                {
                    // InitImportant fills branch, store, operator and POS number. CheckSysInfo,
                    // TransferData and InitParm all read these values.
                    return -1;
                }

                //check营业日期时间等信息是否正常(若是断网状态,不然check,直接更新配置文件)
                long nRet = CheckSysInfo();
                // CheckSysInfo returns 0 when the user stops at the date warning or the fallback
                // flow-number setup fails; that value is passed back unchanged.
                if (nRet <= 0) return nRet;

                if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
                {
                    //检查服务器中的AutoUpdate.exe文件
                    nRet = CheckAutoUpdate();
                    if (nRet <= 0)
                    {
                        // Any non-positive result from CheckAutoUpdate is passed straight back.
                        return nRet;
                    }

                    //检查数据
                    TransferData();
                    // TransferData's result is ignored. DoEvents then lets the message loop
                    // process pending window messages before parameters load.
                    Application.DoEvents();
                }

                //初始化参数值
                if (!InitParm())
                {
                    // InitParm runs last because its table lookups are keyed by GSale.StoreNo and
                    // GSale.PosId. On failure, the value returned is whatever nRet holds from
                    // CheckSysInfo or CheckAutoUpdate.
                    return nRet;
                }
            }
            catch (Exception e)
            {
                // The exception text follows a fixed prefix and a blank line.
                GSys.ErrMsg = "初始化POS销售失败，详细信息如下:\r\n\r\n" + e.Message;
                return -1;
            }
            // Reached only when every step above completed without returning early.
            return 1;
        }

        public static void ReTransfer(bool isGrantEdit)
        {
            // The re-transfer window receives the caller's edit-permission flag, and the call
            // returns only after the window closes.
            EVMETOR.FOOD.Transfer.FrmReTransfer frmreTransfer = new EVMETOR.FOOD.Transfer.FrmReTransfer(isGrantEdit);
            frmreTransfer.ShowDialog();
        }

        public static void PosTransfer()
        {
            // Uses GSale.BranchNo, StoreNo and PosId, so the values are meaningful only after
            // InitImportant has filled them.
            EVMETOR.FOOD.Transfer.FrmPosTransfer frmpos = new EVMETOR.FOOD.Transfer.FrmPosTransfer(GSale.BranchNo, GSale.StoreNo, GSale.PosId);
            frmpos.ShowDialog();
        }

        private static long DateOffDays()
        {
            EVMETOR.FOOD.Base.OtherBll bll = new EVMETOR.FOOD.Base.OtherBll();
            // Thin wrapper over OtherBll.DateOffDays; InitSystem calls it only when offline.
            return bll.DateOffDays();
        }

        /// <summary>
        /// 1、初始化软件授权信息
        /// </summary>
        /// <returns></returns>
        private static bool InitAppInfo()
        {
            try
            {
                string sMsg = string.Empty;
                // GetAppInfo reports a failure through the ref message rather than by throwing,
                // and that message is copied to GSys.ErrMsg.
                bool ret = EVMETOR.FOOD.Common.AppInfo.GetAppInfo(ref sMsg);
                if (!ret) GSys.ErrMsg = sMsg;
                return ret;
            }
            catch (Exception ex)
            {
                // A thrown exception gets its own prefixed message instead.
                GSys.ErrMsg = "获取安装信息失败！错误信息如下:\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 2、初始化配置文件
        /// </summary>
        /// <returns></returns>
        private static bool InitConfigInfo()
        {
            try
            {
                // Every path hangs off the executable's folder. These values are later read by the
                // flow-number check and by the ini helpers at the end of this class.
                GSys.InitFile = Application.StartupPath + "\\zmbal3.ini";
                GSys.FlowNoFile = Application.StartupPath + "\\flowno.isf";
                // Dated names use yyyyMMdd from DateTime.Today, computed once here. A session that
                // runs past midnight therefore keeps writing to the start day's files.
                GSys.LogFile = Application.StartupPath + @"\log\Pos" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                GSys.ErrorFile = Application.StartupPath + @"\ErrLog\Err" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                GSys.BillFile = Application.StartupPath + @"\log\小票" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // BillFlowFile is a folder path ending in a backslash, unlike the file paths
                // around it.
                GSys.BillFlowFile = Application.StartupPath + @"\databak\";
                GSys.DataTransLogFile = Application.StartupPath + @"\datatrans\Trans" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                GSys.FSLogFile = Application.StartupPath + "\\log\\FSLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // UploadFile is also a folder path, without a trailing backslash.
                GSys.UploadFile = Application.StartupPath + @"\RenbenorData";
                GSys.ItemSLogFile = Application.StartupPath + @"\log\调试日志" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                GSys.VipCardRecharge = Application.StartupPath + @"\log\VipCardRechargeLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                return true;
            }
            catch (Exception ex)
            {
                // Building these strings can fail only through StartupPath or date formatting;
                // such a failure is reported here.
                GSys.ErrMsg = "初始化本地配置文件失败！错误信息为\r\n\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 3、系统初始化
        /// </summary>
        /// <returns></returns>
        private static bool InitSysInfo()
        {
            try
            {
                // 获取mac地址
                GSys.LocalMac = EVMETOR.Renbenor.Util.SILocalSys.GetLocalMac(false);

                // 获取ip地址
                GSys.LocalIp = EVMETOR.Renbenor.Util.SILocalSys.GetLocalIp();
            }
            catch (Exception ex)
            {
                // Either lookup throwing stops start-up through this catch.
                GSys.ErrMsg = "获取本地/服务器地址失败！错误信息为\r\n\r\n" + ex.Message;
                return false;
            }
            // Both values are stored in GSys before returning.
            return true;
        }

        /// <summary>
        /// 4、连接数据库
        /// </summary>
        /// <returns></returns>
        private static bool InitServerConnect()
        {
            try
            {
                // DbConnect's result decides the mode: success keeps server mode, and failure or
                // an exception switches to local. After this method, the mode therefore matches
                // whether the database answered.
                bool ret = EVMETOR.FOOD.Base.GConn.DbConnect();
                if (ret)
                {
                    EVMETOR.FOOD.Base.GConn.ChangeToServer();
                }
                else
                {
                    EVMETOR.FOOD.Base.GConn.ChangeToLocal();
                }
                // InitSystem uses a false result to offer offline mode.
                return ret;
            }
            catch (Exception ex)
            {
                GSys.ErrMsg = "无法连接数据库：\n" + ex.Message;
                // An exception also forces local mode before reporting failure.
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
                return false;
            }
        }

        /// <summary>
        /// 5、初始化本级资料库
        /// </summary>
        /// <returns></returns>
        private static bool InitLocalConnect()
        {
            try
            {
                string sItemPath = Application.StartupPath + @"\item.db";
                // Both local stores sit beside the executable.
                string sSalePath = Application.StartupPath + @"\sale.db";

                // A missing item store marks a full download, which TransferData later turns into
                // an AllDownload request. The check is made before the local DAL is opened and the
                // item tables are created.
                if (!File.Exists(sItemPath))
                {
                    EVMETOR.FOOD.Common.AppInfo.IsAllDownload = true;
                }

                // The local DAL is opened on both files before any table preparation runs.
                EVMETOR.FOOD.Base.GConn.InitLocalDal(sItemPath, sSalePath);
                EVMETOR.FOOD.Base.CreateBll createbll = new EVMETOR.FOOD.Base.CreateBll();
                // The item store is prepared in three steps (create, update, insert), and the sale
                // store in two (create, update).
                createbll.CreateItem();
                createbll.UpdateItem();
                createbll.InsertItem();

                createbll.CreateSale();
                createbll.UpdateSale();
            }
            catch (Exception ex)
            {
                GSys.ErrMsg = "打开本地资料库失败：\n" + ex.Message;
                // Any failure while opening or preparing either store is reported as a local-store
                // error.
                return false;
            }
            // True only when both stores opened and every preparation step returned without
            // throwing.
            return true;
        }

        /// <summary>
        /// 6、下载数据
        /// </summary>
        private static bool TransferData()
        {
            // The flag is set by InitLocalConnect when item.db was missing.
            bool d = EVMETOR.FOOD.Common.AppInfo.IsAllDownload;

            /*基础资料下载通知服务端清空下载记录*/
            if (d)
            {
                // When a full download is pending, the server's breakpoint records are deleted
                // first, so no earlier download record remains.
                EVMETOR.FOOD.Base.SysCmBreakpointBll sysCmBreakpointBll = new EVMETOR.FOOD.Base.SysCmBreakpointBll();
                sysCmBreakpointBll.DelSysCmBreakpoint();
            }

            EVMETOR.FOOD.Transfer.TransferModel tm = new EVMETOR.FOOD.Transfer.TransferModel();
            // The transfer model carries this POS's identity from GSale and the connection strings
            // of both local stores.
            tm.PosId = GSale.PosId;
            tm.BranchNo = GSale.BranchNo;
            tm.StoreNo = GSale.StoreNo;
            tm.ItemConnectStr = EVMETOR.FOOD.Base.GConn.GetLocalItemHelperStr();
            tm.SaleConnectStr = EVMETOR.FOOD.Base.GConn.GetLocalSaleHelperStr();
            // Type is AllDownload after a missing item store; otherwise it is LEVEL1.
            tm.Type = d ? EVMETOR.FOOD.Transfer.DownloadType.AllDownload : EVMETOR.FOOD.Transfer.DownloadType.LEVEL1;

            EVMETOR.FOOD.Transfer.TransferManage tr = new EVMETOR.FOOD.Transfer.TransferManage(tm);
            // DoEvent has no catch here, so an exception reaches InitSystem's catch and leaves
            // IsAllDownload still set.
            tr.DoEvent();
            // The flag is reset only after a completed transfer, so only the first transfer after
            // the store was created is a full one.
            EVMETOR.FOOD.Common.AppInfo.IsAllDownload = false;

            // Always true with the code shown; InitSystem ignores it anyway.
            return true;
        }

        /// <summary>
        /// 7、初始化关键信息
        /// </summary>
        private static bool InitImportant()
        {
            //门店
            EVMETOR.FOOD.Base.PosInfoBll pos = new EVMETOR.FOOD.Base.PosInfoBll();
            //操作员
            EVMETOR.FOOD.Base.OperatorBll oper = new EVMETOR.FOOD.Base.OperatorBll();
            //营业员
            EVMETOR.FOOD.Base.SaleManBll sale = new EVMETOR.FOOD.Base.SaleManBll();
            //分店
            EVMETOR.FOOD.Base.BranchBll branch = new EVMETOR.FOOD.Base.BranchBll();

            // Online, branch data comes from the server and the name is written to the ini file.
            // Offline, the name is read back from that file with the default "未设置".
            if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
            {
                EVMETOR.FOOD.Base.t_bd_branch_info branchInfo = branch.GetBranchInfo(EVMETOR.FOOD.Common.AppInfo.BranchNo);
                if (branchInfo == null)
                {
                    // The configured branch must exist on the server, or start-up stops with this
                    // message.
                    GSys.ErrMsg = "分店[" + EVMETOR.FOOD.Common.AppInfo.BranchNo + "]不存在，请检查后台分店信息！";
                    return false;
                }
                // trade_type "5" takes the parent branch as the first three characters of the
                // configured branch. For example, "00105" gives "001", and that parent must also
                // exist.
                if (branchInfo.trade_type == "5")//直接销售
                {
                    // A branch number shorter than three characters throws here and ends start-up
                    // through InitSystem's catch.
                    GSale.BranchNo = EVMETOR.FOOD.Common.AppInfo.BranchNo.Substring(0, 3);
                    EVMETOR.FOOD.Base.t_bd_branch_info pbranchinfo = branch.GetBranchInfo(GSale.BranchNo);
                    if (pbranchinfo == null)
                    {
                        GSys.ErrMsg = "上级机构[" + GSale.BranchNo + "]不存在，请检查后台分店信息！";
                        return false;
                    }
                    // In this case the branch name shown is the parent's, while the store name
                    // below stays the configured branch's.
                    GSale.BranchName = pbranchinfo.branch_name;
                }
                else//门店销售
                {
                    // For any other trade type, branch and store are the same unit.
                    GSale.BranchNo = EVMETOR.FOOD.Common.AppInfo.BranchNo;
                    GSale.BranchName = branchInfo.branch_name;
                }
                // The store is always the configured branch itself, whatever the trade type.
                GSale.StoreNo = EVMETOR.FOOD.Common.AppInfo.BranchNo;
                GSale.StoreName = branchInfo.branch_name;
                // Saved so the offline path below can show the same name.
                SetLocalValue("pos", "branch_name", branchInfo.branch_name);
            }
            else
            {
                // Offline, branch and store both use the configured branch number, and the store
                // name copies the branch name.
                GSale.BranchNo = EVMETOR.FOOD.Common.AppInfo.BranchNo;
                GSale.BranchName = GetLocalSysParam("pos", "branch_name", "未设置");
                GSale.StoreNo = EVMETOR.FOOD.Common.AppInfo.BranchNo;
                GSale.StoreName = GSale.BranchName;
            }
            // An empty cashier number fails before any operator lookup.
            if (GSale.CashierNo == string.Empty)
            {
                GSys.ErrMsg = "操作员为空，异常！";
                return false;
            }
            // The operator record must exist for the cashier number; a null result fails start-up.
            GSale.Operator = oper.GetOperatorInfo(GSale.CashierNo);
            if (GSale.Operator == null)
            {
                GSys.ErrMsg = "操作员[" + GSale.CashierNo + "]为空，异常！";
                return false;
            }
            if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
            {
                string sBranchNo = string.Empty;
                string sStoreNo = string.Empty;
                EVMETOR.Renbenor.Model.t_sys_pos_status posStatus = null;
                // The POS registration is looked up by this computer's name.
                posStatus = pos.GetMachinePosId(EVMETOR.FOOD.Common.SysEnvironment.ComputerName);
                if (posStatus == null)
                {
                    // A missing registration is shown in a message box and fails without setting
                    // GSys.ErrMsg.
                    EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("本机[{0}]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中增加POS机。",
                                                                EVMETOR.FOOD.Common.SysEnvironment.ComputerName));
                    return false;
                }
                // The registration's hostip field must equal GSale.StoreNo; a mismatch also fails
                // with only a message box.
                if (posStatus.hostip != GSale.StoreNo)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("本机登录机构为["+GSale.StoreNo+"],POS登记所属机构为["+posStatus.hostip+"],两者不一致，请检查！");
                    return false;
                }

                if (GSale.PosId != posStatus.posid)
                {
                    // The registered POS id always replaces any value already in GSale.
                    GSale.PosId = posStatus.posid;
                }
                // Saved as cashno so an offline start-up reuses the registered POS id.
                SetLocalValue("pos", "cashno", GSale.PosId);
            }
            else
            {
                // Offline, the POS id comes from the ini file, defaulting to "9999".
                GSale.PosId = GetLocalSysParam("pos", "cashno", "9999");
            }
            // The default salesperson is loaded in both modes.
            GSale.SaleMan = sale.GetDefaultSaleMan();
            return true;
        }

        /// <summary>
        /// 8、初始化参数值
        /// </summary>
        private static bool InitParm()
        {
            // The three tables are keyed by store number, POS id and the fixed headquarters code
            // "000". GetDicValue reads the store table, GetPosValue the POS table and
            // GetHqDicValue the headquarters table, so all three must load before any of the
            // Init*Parm methods run.
            EVMETOR.FOOD.Base.SystemParmBll parm = new EVMETOR.FOOD.Base.SystemParmBll();
            EVMETOR.FOOD.Base.FuncKeyBll key = new EVMETOR.FOOD.Base.FuncKeyBll();

            /*POS参数获取*/
            GParam.SysParm = parm.GetSysParameters(GSale.StoreNo);
            // A POS id that matches no table leaves GetPosValue returning its defaults, as long as
            // the lookup throws for a missing key.
            GParam.PosParm = parm.GetSysParameters(GSale.PosId);
            GParam.HqSysParm = parm.GetSysParameters("000");
            //功能按钮
            GParam.FunKeys = key.GetFuncKey(GSale.StoreNo);
            // Two separate function-key sets are loaded, both keyed by store number.
            GParam.FunKeys2 = key.GetFuncKey2(GSale.StoreNo);

            // Order matters: InitSaleParm sets GParam.DefaultScalesType and GParam.MoneyDispWay,
            // which InitDeviceParm reads. InitVipParm can switch on VIP.GVip.IsVipKeyInput only
            // after InitSaleParm has set it. Each of these returns true with the code shown, and
            // their exceptions propagate to InitSystem.
            if (!InitSaleParm()) return false;
            if (!InitVipParm()) return false;
            if (!InitPrintParm()) return false;
            if (!InitDeviceParm()) return false;

            return true;
        }
        //初始化收银变量
        private static bool InitSaleParm()
        {
            // Most flags below compare the stored text with "1", so any other value, including
            // "true" or "Y", reads as false. The few that compare with "0" are inverted on purpose
            // of the comparison and are noted.
            string TmpVal = string.Empty;
            /*柯筑支付*/
            string sPayKeZhi = GetDicValue("pay_kezhi", "0");
            // This value goes through SIString.TryBool rather than a "1" comparison, so the
            // spellings it accepts are those of that helper.
            GParam.EnablePayKeZhi = EVMETOR.Renbenor.Util.SIString.TryBool(sPayKeZhi);
            GParam.KeZhiMerchantId = EVMETOR.Renbenor.Util.SIString.TryStr(GetDicValue("kezhi_merchantId", ""));
            GParam.KeZhiKeyt = EVMETOR.Renbenor.Util.SIString.TryStr(GetDicValue("kezhi_keyt", ""));

            /*新柯筑支付*/
            string sPayNewKeZhi = GetDicValue("new_pay_kezhi", "0");
            // The newer switch is read independently of the older one; both can be on at once.
            GParam.EnableNewPayKeZhi = EVMETOR.Renbenor.Util.SIString.TryBool(sPayNewKeZhi);

            //最大销售数量
            TmpVal = GetDicValue("pos_max_sale_qty", "1000");
            // 1000 is used both as the missing-key default and as the second argument to TryDec.
            GParam.MaxSaleQty = EVMETOR.Renbenor.Util.SIString.TryDec(TmpVal, 1000M);

            //找零上限金额
            TmpVal = GetDicValue("pos_max_givchg", "100");
            // The change limit follows the same pattern with 100.
            GParam.GivChgMaxAmt = EVMETOR.Renbenor.Util.SIString.TryDec(TmpVal, 100M);

            //固定销售折扣
            TmpVal = GetDicValue("pos_dct_max", "0");
            // Only five exact strings are accepted: "0", "1.0", "0.1", "0.5" and "0.05". Anything
            // else, such as "1" or "0.50", sets the discount to 0.
            if (TmpVal == "0" || TmpVal == "1.0" || TmpVal == "0.1" || TmpVal == "0.5" || TmpVal == "0.05")
            {
                GParam.PosDctMax = EVMETOR.Renbenor.Util.SIString.TryDec(TmpVal);
            }
            else
            {
                GParam.PosDctMax = 0;
            }
            // RealPay is read only when a nonzero fixed discount is configured; with PosDctMax 0
            // it is forced false.
            if (GParam.PosDctMax == 0)
            {
                GParam.RealPay = false;
            }
            else
            {
                TmpVal = GetDicValue("pos_dct_realPay", "0");
                // Only the exact text "1" turns on computing the actual payment.
                GParam.RealPay = (TmpVal == "1");//是否计算实付
            }
            //是否允许销售零价商品
            GParam.IsSaleZeroPrice = (GetDicValue("pos_prc_zero_sale", "1") == "1");

            //销售负价是否提示
            GParam.IsNegPrcAlert = (GetDicValue("pos_neg_prc_alert", "0") == "1");
            //销售网上商品是否提示
            GParam.IsNonStockAlert = (GetDicValue("pos_non_stock_alert", "0") == "1");

            //销售负价是否允许
            GParam.IsNonStockSale = (GetDicValue("pos_non_stock_sale", "1") == "1");

            //是否按原价销售
            GParam.IsSaleBasePrice = (GetHqDicValue("pos_sale_basePrice", "0") == "1");

            //是否智能销售POS
            GParam.IsZjmSale = (GetDicValue("pos_zjm", "0") == "1");
            //是否智能销售POS整单输入有效
            if (GParam.IsZjmSale)
            {
                // The whole-order variant counts only when pos_zjm is on; otherwise it is forced
                // false whatever pos_zjm_like holds.
                GParam.IsZjmSaleLike = (GetDicValue("pos_zjm_like", "0") == "1");
            }
            else
            {
                GParam.IsZjmSaleLike = false;
            }
            //是否按货号销售
            GParam.IsZjmPLU = (GetHqDicValue("IsZjmPLU", "0") == "1");

            //找零是否进行限制判断
            GParam.IsChgAmtNotLimit = (GetDicValue("pos_zhl_limit", "1") == "1");

            //小票是否显示商品明细
            GParam.IsGshShowDetail = (GetDicValue("pos_gsh_detail", "0") == "1");

            //退货前扫商品同商品自造积分，退货后原自造积分
            GParam.IsRetProjectNum = (GetDicValue("pos_ret_num", "0") == "1");

            //检查过期券
            GParam.IsCertUse = (GetDicValue("pos_check_gwj", "0") == "1");

            //优惠券找零
            GParam.IsShpPayChg = (GetDicValue("pos_getnum_gwj", "0") == "1");

            //修改结算时间
            GParam.IsModifyRalvibexTime = (GetDicValue("pos_notmod_acctime", "0") == "0");

            //键入数量扫描
            GParam.IsNotSmKeyInput = (GetDicValue("pos_sm_keyinput", "0") == "1");

            //定销售
            GParam.IsSalesCtrl = (GetDicValue("sales_ctrl", "0") == "1");

            //定量销售
            GParam.IsSalesMore = (GetDicValue("sales_more", "0") == "1");

            //商品资料显示价格
            GParam.ItemDisplayPrice = (GetDicValue("pos_item_displayprice", "0") == "1");

            //商品资料排序显示
            GParam.ItemSort = GetDicValue("pos_item_sort", (GetDicValue("pos__item_sortbyname", "0") == "1") ? "名称" : "货号");

            //商品资料显示计量单位
            GParam.ItemDisplayUnit = (GetDicValue("pos_item_displayunit", "0") == "1");

            //商品资料显示组合商品
            GParam.ItemNoComponent = (GetDicValue("pos_item_nodispcf", "0") == "1");

            //营业员是否进行检查
            GParam.ISPosRecSaleMan = (GetDicValue("pos_rec_saleman", "0") == "1");

            //会员储值是否小票
            GParam.IsVipSmallPay = (GetHqDicValue("isvipsmallpay", "0") == "1");

            //储值储值是否小票
            GParam.IsSavSmallPay = (GetHqDicValue("issavsmallpay", "0") == "1");

            //小票是否显示退货原因
            GParam.IsNoDiaplayRetMemo = false;

            //小标题
            GParam.SpecTitel = GetHqDicValue("spec_title", "");

            //是否开启负数数量商品销售
            GParam.IsMinusNum = (GetHqDicValue("pos_num_minus", "0") == "1");

            //销售时是否弹出备注大写金额输入框
            GParam.PayRemark = (GetHqDicValue("pospay_remark", "0") == "1");

            //电子秤卡券是否转扣减金额
            GParam.DZSwapGdj = (GetDicValue("DZ_Swap_Gdj", "0") == "1");

            //单笔促销码是否乘以重复数量
            GParam.IsNotPosCxMaMultiple = (GetDicValue("pos_cx_ma_NoMultiple", "0") == "1");

            //现金支付为Zero不弹钱箱
            GParam.NoCash_NoOpen = (GetDicValue("nocash_noopen", "0") == "1");

            //是否显示我为您节省金额
            GParam.IsShow_Save_Amt = (GetDicValue("isShow_save_amt", "0") == "1");

            //赠送的数量默认为？
            GParam.gift_num = EVMETOR.Renbenor.Util.SIString.TryInt(GetDicValue("gift_num", "1"));
            //是否显示银联支付
            GParam.IsShow_UnionPay = (GetHqDicValue("union_pay", "0") == "1");
            //是否展开快捷键
            GParam.IsPosButtonShowQuick = (GetDicValue("pos_button_showquick", "0") == "1");

            //主辅合并
            GParam.IsPosItemRalvibexGroup = (GetDicValue("pos_itemRalvibex_groupItem", "0") == "1");

            //记住上一次顾客
            GParam.IsAutoRelateVipInfoToWS = (GetDicValue("ws_relate_vipInfo", "0") == "1");

            //只显示PLU键
            GParam.IsOnlyShowPluKey = (GetDicValue("pos_only_show_plukey", "0") == "1");

            //提交订单时数字键盘快捷键是否优先于人民币键盘
            GParam.IsPosPayEnterForRMB = (GetDicValue("pos_enter_rmb", "1") == "1");
            
            //退货时是否需要先开发票
            GParam.IsReturnOpenMust = (GetDicValue("pos_ri_open_must", "0") == "1");

            //退货时是否自动弹开发票页面
            GParam.IsRiOpenWindow = (GetDicValue("pos_ri_open_select", "1") == "1");

            //累计销售
            GParam.IsReturnMore = (GetDicValue("ret_more", "0") == "1");

            //卡券与退货乱序控制 
            GParam.IsRetInSales = (GetDicValue("ret_control", "0") == "1");

            /*会员相关*/
            VIP.GVip.IsVipKeyInput = (GetDicValue("pos_key_input", "0") == "1");
            // pos_key_input_sav is separate from pos_key_input. InitVipParm may later force
            // IsVipKeyInput on but never touches this flag.
            VIP.GVip.IsVipKeyInputSave = (GetDicValue("pos_key_input_sav", "0") == "1");

            // These three VIP flags come from the store table, not the headquarters table.
            VIP.GVip.IsVipMust = (GetDicValue("vip_must", "0") == "1");
            VIP.GVip.IsVipSelLike = (GetDicValue("vip_islike", "0") == "1");
            // The key is spelled "vip_must_fisrt" and must match the stored name exactly, apart
            // from case.
            VIP.GVip.IsVipMustFisrt = (GetDicValue("vip_must_fisrt", "0") == "1");

            //vip礼品更换提示
            VIP.GVip.IsVipGiftAlret = (GetDicValue("clue_gift_change", "0") == "1");

            //是否初始化会员
            VIP.GVip.IsTotVip = (GetDicValue("isTotVip", "0") == "1");

            //会员充值是否需要先登录
            VIP.GVip.VipRecharge = (GetDicValue("vip_recharge", "0") == "1");

            //培训模式
            VIP.GVip.IsStudyFlag = (GetPosValue("study", "0") == "1");

            //积分异价享受
            GParam.IsPriceDctSpecItem = (GetDicValue("pos_db_dct_spcitem", "1") == "1");

            //积分兑换是否根据促销进行
            EVMETOR.FOOD.Promote.GPromote.IsPromotionBySource = (GetDicValue("pos_cx_ma_source", "0") == "1");
            //促销是否排除异价
            EVMETOR.FOOD.Promote.GPromote.IsSpePriceJoinFull = (GetDicValue("pos_cx_ma_sepcitem", "1") == "1");

            //VIP异价享受
            GParam.IsPriceDctVip = (GetDicValue("pos_vip_dct", "0") == "1");
            //自造促销异价享受
            GParam.IsZbDctDicBySpeItem = (GetDicValue("pos_zb_dct_spcitem", "1") == "1");

            //记录自造积分规则商品分类
            GParam.IsZbDctItem = (GetDicValue("pos_vip_dct_item", "0") == "1");
            // Discount-item and price-item recording are read as two independent flags.
            GParam.IsZbPrcItem = (GetDicValue("pos_prc_item", "0") == "1");
            //是否选择根据自造规则商品进行折扣
            GParam.IsZbDctNotPrc = (GetDicValue("pos_zd_dct_not_prc", "0") == "1");

            /*累计半年限额控制*/
            GParam.PosDealMaxAmt = EVMETOR.Renbenor.Util.SIString.TryDec(GetDicValue("pos_deal_max_amt", "99999"));

            /*自动下载/传送*/
            GParam.IsAutoDown = (GetDicValue("pos_auto_down", "0") == "1");
            // Download and transfer times go through TryDec with defaults "0" and "1"; the
            // switches that enable them are separate keys.
            GParam.AutoDownTime = EVMETOR.Renbenor.Util.SIString.TryDec(GetDicValue("pos_auto_down_time", "0"));
            GParam.IsAutoTransfer = (GetDicValue("pos_auto_transfer", "0") == "1");
            // The transfer time default of "1" applies only when the key is missing.
            GParam.AutoTransferTime = EVMETOR.Renbenor.Util.SIString.TryDec(GetDicValue("pos_auto_transfer_time", "1"));

            /*开启日志记录*/
            GParam.Ispos_PrintAmt = (GetDicValue("pos_PrintAmt", "0") == "1");

            //结算直接对应内码(不走促销)
            GParam.IsPosJsNsNz = (GetDicValue("pos_js_nsnz", "0") == "1");

            //本地操作口日志
            GLog.SavePosOperType = GetDicValue("pos_day_record", "0");
            //本地操作口日志
            GLog.IsLogLocalOper = (GetDicValue("pos_local_log", "0") == "1");
            //本地流水操作口日志
            GLog.IsLogLocalFlow = (GetDicValue("pos_local_flow_log", "0") == "1");
            //本地打印机操作日志
            GLog.IsLogBillPrint = (GetDicValue("pos_local_print_log", "0") == "1");
            //本地商品操作日志
            GLog.IsRecordItemSLog = (GetDicValue("pos_items_log", "0") == "1");
            //前台提交订单出现错误日志
            GLog.IsRecordFlowUpdateLog = (GetHqDicValue("pos_flow_update_log", "0") == "1");

            //PS500XD是否合并标签打印
            GParam.Isps1xdCom = (GetHqDicValue("pos_ps1xd_com", "0") == "1");
            {
                //激活保持通道时间
                string sGetStr = GetHqDicValue("pos_send_active_pack", "0");
                // TryParse leaves 0 when the text does not parse.
                double dGetHour = 0;
                double.TryParse(sGetStr, out dGetHour);
                // Only 0.5 to 10 inclusive enables the keep-alive packet at that interval. For
                // example, "2" gives an interval of 2, while "0.25" or "12" disable it.
                if (dGetHour >= 0.5 && dGetHour <= 10)
                {
                    GParam.IsSendActivePack = true;
                    GParam.SendActivePackInterval = dGetHour;
                }
                else
                {
                    GParam.IsSendActivePack = false;
                    // Outside the range the interval is still set to 1, so later readers never see
                    // 0.
                    GParam.SendActivePackInterval = 1;
                }
            }

            //line delete item is use op_type
            GParam.IsDelItemType = (GetDicValue("pos_del_item_type", "0") == "1");

            //gd exit
            GParam.IsExitHangBill = (GetDicValue("pos_gd_exit", "0") == "1");

            //whether sum item
            GParam.IsSumItem = (GetDicValue("sum_item", "0") == "1");

            // The POS-level study key is read again here; VIP.GVip.IsStudyFlag already holds the
            // same value from above.
            GParam.IsStudyFlag = (GetPosValue("study", "0") == "1");
            // When the key is on, the user's answer sets GParam, Device.PrintInfo and VIP.GVip
            // together. When the key is off, Device.PrintInfo.IsStudyFlag is not touched here.
            if (GParam.IsStudyFlag)
            {
                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("当前POS可进入培训状态，是否进入？") == DialogResult.Yes)
                {
                    // Yes keeps study mode for all three holders.
                    GParam.IsStudyFlag = true;
                    Device.PrintInfo.IsStudyFlag = true;
                    VIP.GVip.IsStudyFlag = true;
                }
                else
                {
                    // No clears the flag in all three, including the VIP value set from the same
                    // key above.
                    GParam.IsStudyFlag = false;
                    Device.PrintInfo.IsStudyFlag = false;
                    VIP.GVip.IsStudyFlag = false;
                }
            }


            //挂单数量
            TmpVal = GetDicValue("gd_maxnumber", "20");
            // 20 is both the missing-key default and the TryInt fallback.
            GParam.HungBillMaxNo = EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 20);

            //现金抹零方式
            GParam.MoneyDispWay = (GetDicValue("money_descri", "0") == "1");

            //客显是否显示折后价
            EVMETOR.FOOD.Common.GPAR2.CustDisplayPrice = GetHqDicValue("cust_display_saleprice", "0") == "1";

            //是否弹出钱箱
            GParam.IsOpenDrawerAfterPay = (GetDicValue("open_drawer", "1") == "1");

            //待机时间
            TmpVal = GetDicValue("screensave", "0");
            // The stored value is multiplied by 60, so "5" gives 300, and a value TryInt rejects
            // with its 0 fallback gives 0.
            GParam.ScreenTime = EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 0) * 60;

            //打印小票后是否打印生鲜条码
            GParam.IsPrtFreshAfterPay = (GetDicValue("print_fresh", "1") == "1");

            //是否显示生鲜小票
            GParam.IsShowFreshItem = (GetDicValue("show_fresh", "0") == "1");

            //客显的等待时间
            TmpVal = GetDicValue("screenwait", "0");
            // The wait time is stored as read, without scaling.
            GParam.WaitTime = EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 0);

            //客显警告显示时间
            TmpVal = GetDicValue("alertmsgspan", "5");
            // The alert span defaults to 5 in both places.
            GParam.AlertMsgSpan = EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 5);

            //销售界面是否自动刷新
            TmpVal = GetHqDicValue("ue_refresh", "1");
            // Stored as text through TryStr, not as a flag.
            GParam.AutoRefresh = EVMETOR.Renbenor.Util.SIString.TryStr(TmpVal);

            //是否显示物品全名
            GParam.IsShowItemFullName = (GetDicValue("show_item_all", "1") == "1");
            //是否显示物品售价的小数点数量
            TmpVal = GetDicValue("show_item_price", "2");
            // The count becomes a standard numeric format string; for example, "3" gives "N3".
            GParam.FormatPrice = "N" + EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 2).ToString();

            //是否显示物品数量的小数点数量
            TmpVal = GetDicValue("show_item_qty", "2");
            // Quantity formatting works the same way, so "0" gives "N0".
            GParam.FormatQty = "N" + EVMETOR.Renbenor.Util.SIString.TryInt(TmpVal, 2).ToString();

            //是否显示物品金额的小数点数量
            int iLen = EVMETOR.Renbenor.Util.SIString.TryInt(GetDicValue("show_item_amt", "2"), 2);
            // Money decimals are capped at 2; for example, "4" gives "N2". Only the upper bound is
            // limited.
            if (iLen > 2) iLen = 2;
            // The result is used as a standard numeric format string, like the price and quantity
            // formats above.
            GParam.FormatMoney = "N" + iLen.ToString();

            //不允许输入数量
            GParam.IsNoAddWeight = (GetDicValue("pos_no_add_weight", "1") == "1");

            //电子秤重量可以修改
            GParam.IsScalQtyModify = (GetDicValue("pos_scalqty_modify", "1") == "1");

            //条码号必须使用ean13校验码
            GParam.PluFreshEan13Chk = (GetDicValue("check_ean13", "0") == "1");

            //生鲜价值需要刷新
            GParam.IsQtyMultiply = (GetDicValue("pos_qty_to_kg", "0") == "1");

            //是否显示虚拟键盘
            GParam.IsSelectKeyboard = (GetLocalSysParam("Display", "keyboard_display", "0") == "1");

            //版本控制
            GParam.ProcodeType = GetHqDicValue("sys_version_no", "0");

            //默认秤的类型
            int piDefaultScalesType = int.Parse(GetPosValue("pos_pc_scalestype", "99"));
            // int.Parse has no fallback, so a non-numeric pos_pc_scalestype throws and ends
            // start-up through InitSystem's catch. C# accepts any integer in the enum cast, so the
            // default 99 is used without a range check.
            GParam.DefaultScalesType = (Device.Balance.PCScalesTypeEnum)piDefaultScalesType;

            //功能键盘(ða是否进入计重)
            GParam.IsPCSacleWeighing = (GetPosValue("pos_pc_isweighing", "0") == "1");
            //是否开启商品模糊搜索
            GParam.IsPosFuzzySearch = (GetDicValue("pos_fuzzy_search_flag", "0") == "1");

            //是否开启确定重量
            //品名的击键动作自动把重量锁了(ð需要把计重状态打开)
            GParam.IsPCConfirmWgt = (GetPosValue("pos_pc_confirmwgt", "0") == "1");

            //当前触摸屏是4U还是S1                            
            GParam.IsDS982 = (GetPosValue("pos_pc_isds982", "0") == "1");

            //是否开启键盘处理
            GParam.IsFreshWay = (GetPosValue("pos_pc_isFreshWay", "0") == "1");

            //自动刷新时间
            int iFreshTime = int.Parse(GetDicValue("fresh_time", "150"));
            // int.Parse again: a non-numeric fresh_time throws to InitSystem.
            GParam.FreshTime = iFreshTime;

            //随机小数锁定(ðÀ用)
            GParam.EnRandomNum = (GetPosValue("random_num", "0") == "1");

            //防止误触摸
            int iAdcutTime = int.Parse(GetDicValue("adcut_time", "3000"));
            // The same rule applies to adcut_time, with default 3000.
            GParam.AdcutTime = iAdcutTime;

            //生鲜加默认账
            GParam.DefaultZjm = (GetPosValue("default_zjm", "0") == "1");

            //pos_itemset_check (显示生鲜项目)
            GParam.pos_itemset_check = (GetPosValue("pos_itemset_check", "0") == "1");

            //商品分类显示(暂假逻辑)
            GParam.itemX = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("item-x", "5"));
            // Grid layout values come from the POS table; the keys contain hyphens and are
            // upper-cased like any other.
            GParam.itemY = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("item-y", "4"));
            // Font size defaults to 10 when the key is missing.
            GParam.itemFontSize = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("item-font-size", "10"));

            //卡券结算是否清空找零
            GParam.IsRemainAmtEmpty = (GetPosValue("pos_remainamt_empty", "0") == "1");

            //问点单弹出间隔时间(默认30S)
            GParam.WddNumTimer = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("pos_wdd_timer", "10"));

            //问点单的弹出范围
            GParam.WddNumSet = GetPosValue("pos_wdd_num", "全部门店");

            //促销买N赠M四舍五入的商品数量

            GParam.IsWeighRounding = (GetPosValue("pos_weigh_rounding", "0") == "1");

            // Stored as text; "未指定" is the default when the key is missing.
            GParam.WeighRoundingType = GetPosValue("pos_weigh_roundType", "未指定");

            // Inverted: CodeDeny is true when action_code_deny is "0".
            GParam.CodeDeny = GetHqDicValue("action_code_deny", "0") == "0";

            // Turns on the per-branch overrides of payment keys further down.
            GParam.IsMobilePaySetByBranch = GetHqDicValue("pos_geto2obybranch", "0") == "1";

            // 1 is both the missing-key default and the TryInt fallback.
            GParam.SmallPayNormSet = EVMETOR.Renbenor.Util.SIString.TryInt(GetHqDicValue("set_smallpay_norm", "1"), 1);

            #region 支付宝初始化信息

            GParam.WCFIP = "pay.payhost.example";

            // The older alipay settings come from the headquarters table; the per-branch block
            // below may replace them.
            GParam.UserPID = GetHqDicValue("zfb_partner", "");
            GParam.MD5Key = GetHqDicValue("zfb_md5key", "");
            //新版支付宝配置参数
            GParam.Alipay_version = GetHqDicValue("alipay_version", "1.0");
            // The newer alipay fields default to empty strings, apart from version and discount
            // mode.
            GParam.Alipay_appid = GetHqDicValue("alipay_appid", string.Empty);
            GParam.Alipay_private_key = GetHqDicValue("alipay_key", string.Empty);
            GParam.Alipay_public_key = GetHqDicValue("alipay_public_key", string.Empty);
            // Unlike its neighbours, the store id is read from the store table, not the
            // headquarters table.
            GParam.Alipay_storeid = GetDicValue("alipay_store_id", string.Empty);
            GParam.Alipay_discount_mode = GetHqDicValue("alipay_dis_mode", "3");
            // The flag is true only for "1"; the per-branch block may set it again.
            GParam.Alipay_authorize = GetHqDicValue("alipay_authorize", "") == "1";

            #endregion

            #region 微信初始化信息
            //微信支付新增
            EVMETOR.FOOD.Common.GPAR2.wx_pay_appid = GetHqDicValue("wx_pay_appid", "");
            // The wx_pay_* settings all come from the headquarters table with empty defaults.
            EVMETOR.FOOD.Common.GPAR2.wx_pay_appsecret = GetHqDicValue("wx_pay_appsecret", "");
            EVMETOR.FOOD.Common.GPAR2.wx_pay_parentid = GetHqDicValue("wx_pay_parentid", "");
            EVMETOR.FOOD.Common.GPAR2.wx_pay_signkey = GetHqDicValue("wx_pay_signkey", "");
            EVMETOR.FOOD.Common.GPAR2.wx_pay_partnerkey = GetHqDicValue("wx_pay_partnerkey", "");
            EVMETOR.FOOD.Common.GPAR2.wx_pay_url = GetHqDicValue("wx_pay_url", "");

            // The second group of wx_* keys follows the same rule.
            EVMETOR.FOOD.Common.GPAR2.wx_shopid = GetHqDicValue("wx_shopid", "");
            EVMETOR.FOOD.Common.GPAR2.wx_appid = GetHqDicValue("wx_appid", "");
            EVMETOR.FOOD.Common.GPAR2.wx_mch_id = GetHqDicValue("wx_mch_id", "");
            EVMETOR.FOOD.Common.GPAR2.wx_sub_mch_id = GetHqDicValue("wx_sub_mch_id", "");
            // These values are plain text; only wx_serverip below is transformed.
            EVMETOR.FOOD.Common.GPAR2.wx_appkey = GetHqDicValue("wx_appkey", "");

            // wx_print_code is stored as a flag in GParam rather than in GPAR2.
            GParam.WxPrintCode = GetHqDicValue("wx_print_code", "0") == "1";

            // The stored server value is treated as encoded text to be passed through desDeStr.
            EVMETOR.FOOD.Common.GPAR2.wx_serverip = GetHqDicValue("wx_serverip", "");
            // An empty value skips the native call entirely.
            if (!string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_serverip))
            {
                int poolSize = 200;
                StringBuilder sb = new StringBuilder(poolSize);
                // The native call writes into a 200-character buffer. Its output replaces the
                // stored text only when it returns true; otherwise the stored text is kept as is.
                if (desDeStr(EVMETOR.FOOD.Common.GPAR2.wx_serverip, sb, poolSize))
                {
                    EVMETOR.FOOD.Common.GPAR2.wx_serverip = sb.ToString();
                }
            }
            #endregion

            #region 按门店提取商户序列号

            //按门店判断序列号
            if (GParam.IsMobilePaySetByBranch)
            {
                #region 支付宝
                //支付宝写入appid
                string lpAlipay_appid = GetHqDicValue("alipay_appid" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // Each branch key is the base key plus "_" and AppInfo.BranchNo, for example
                // "alipay_appid_00105". A non-empty branch value replaces the global one; an empty
                // or missing one keeps it.
                if (!string.IsNullOrEmpty(lpAlipay_appid)) { GParam.Alipay_appid = lpAlipay_appid; }
                
                //支付宝写入折扣模式
                string lpAlipay_discount_mode = GetHqDicValue("alipay_dis_mode" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The discount mode follows the same replace-if-present rule.
                if (!string.IsNullOrEmpty(lpAlipay_discount_mode)) { GParam.Alipay_discount_mode = lpAlipay_discount_mode; }

                //支付宝写入私钥
                string lpAlipay_key = GetHqDicValue("alipay_key" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The private key is replaced only when the branch has its own value.
                if (!string.IsNullOrEmpty(lpAlipay_key)) { GParam.Alipay_private_key = lpAlipay_key; }

                //支付宝写入公钥
                string lpAlipay_public_key = GetHqDicValue("alipay_public_key" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The public key follows the same rule.
                if (!string.IsNullOrEmpty(lpAlipay_public_key)) { GParam.Alipay_public_key = lpAlipay_public_key; }

                //支付宝写入SIGN密匙
                string lpZfb_md5key = GetHqDicValue("zfb_md5key" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The signing key is replaced the same way.
                if (!string.IsNullOrEmpty(lpZfb_md5key)) { GParam.MD5Key = lpZfb_md5key; }

                //支付宝写入商户ID
                string lpZfb_partner = GetHqDicValue("zfb_partner" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The partner id is replaced the same way.
                if (!string.IsNullOrEmpty(lpZfb_partner)) { GParam.UserPID = lpZfb_partner; }
                #endregion

                #region 微信
                //微信写入子商户号
                string lpWx_sub_mch_id = GetHqDicValue("wx_sub_mch_id" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty);
                // The sub-merchant id is the only wx_* field with a branch override. The alipay
                // authorize flag after it is assigned outright, so a branch without its own key
                // turns the flag off.
                if (!string.IsNullOrEmpty(lpWx_sub_mch_id)) { EVMETOR.FOOD.Common.GPAR2.wx_sub_mch_id = lpWx_sub_mch_id; }
                #endregion
                
                #region 授权码product_id
                //支付宝写入授权码
                GParam.Alipay_authorize = (GetHqDicValue("alipay_authorize" + "_" + EVMETOR.FOOD.Common.AppInfo.BranchNo, string.Empty) == "1");
                #endregion
            }

            #endregion

            //自动切换英文输入法
            GParam.AutoSwe = (GetDicValue("auto_swe", "0") == "1");

            //自动添加前导0
            GParam.AddZero = (GetPosValue("add_zero", "0") == "1");

            //多储值付款方式
            GParam.IsMulitSaveCard = (GetHqDicValue("mulit_savecard", "0") == "1");

            #region 开机加载促销

            // Preloading promotions is a headquarters switch; when it is off, nothing below in
            // this region runs.
            GParam.preload_prom = (GetHqDicValue("preload_prom", "0") == "1");

            // Active promotions for the store are read now, while start-up is still running.
            if (GParam.preload_prom)
            {
                // 加载促销
                EVMETOR.FOOD.Base.PromoteBll pb = new EVMETOR.FOOD.Base.PromoteBll();

                // 查找活动主档
                System.Data.DataTable prmMas = pb.GetPromoteMaster(GSale.StoreNo, "", "0", true);

                // 店内存在有效活动
                if (prmMas != null && prmMas.Rows.Count > 0)
                {
                    // 查询促销
                    OperBll.lstPlanMasterPre = pb.GetPlanMaster(prmMas, "0", GSale.StoreNo);
                }
                // MinValue is only the starting value of the ref argument.
                DateTime prom_time = DateTime.MinValue;

                // IsPromoteMasterChanged receives the previously stored time and fills prom_time,
                // which then replaces the stored time. The plan list goes to
                // OperBll.lstPlanMasterPre only when the master query returned rows.
                pb.IsPromoteMasterChanged(GParam.preload_prom_time, ref prom_time);
                GParam.preload_prom_time = prom_time;
            }
            #endregion

            //赠送控制累计判断
            GParam.pos_Gift_exctrl = (GetHqDicValue("pos_gift_exctrl", "0") == "1");

            //周期累计计算
            GParam.pos_Gift_use_days = EVMETOR.Renbenor.Util.SIString.TryInt(GetHqDicValue("pos_gift_use_days", "60"), 60);

            //统计机构范围赠送类型
            GParam.pos_Gift_exctrl_branch = GetHqDicValue("pos_gift_exctrl_branch", "0") == "1";

            //统计分类赠送类型
            GParam.pos_Gift_exctrl_itemcls = GetHqDicValue("pos_gift_exctrl_itemcls", "0") == "1";
            // Reached only when no parse above threw.
            return true;
        }
        //初始化会员变量
        private static bool InitVipParm()
        {
            // vip_si_read_card can only switch IsVipKeyInput on; a "0" leaves whatever
            // InitSaleParm set.
            string sbuf = string.Empty;
            if (GetHqDicValue("vip_si_read_card", "0") == "1")
            {
                VIP.GVip.IsVipKeyInput = true;
            }
            sbuf = EVMETOR.Renbenor.Util.SIString.TryStr(GetHqDicValue("pos_vip_card_type", "磁卡或条码卡"));

            // Card type text maps to a code: "IC卡" gives 1, the default "磁卡或条码卡" gives 2, and any
            // other text gives 0.
            if (sbuf == "IC卡")
            {
                VIP.GVip.VipCardType = 1;
            }
            else if (sbuf == "磁卡或条码卡")
            {
                VIP.GVip.VipCardType = 2;
            }
            else
            {
                VIP.GVip.VipCardType = 0;
            }

            // The prefix and postfix default to empty strings, meaning card numbers are taken
            // without additions when the keys are missing.
            VIP.GVip.VipNoPrefix = GetHqDicValue("pos_vipcard_header", "");
            VIP.GVip.VipNoPostfix = GetHqDicValue("pos_vipcard_footer", "");

            // The IC card type is fixed here, whatever the tables hold; the reader setup in
            // InitDeviceParm reads its own chip type.
            VIP.GVip.VipIcCardType = "M1";
            VIP.GVip.IsVipMultiType = (GetHqDicValue("mulit_vip", "0") == "1");

            VIP.GVip.IsVipSav = (GetHqDicValue("pos_vip_sav", "0") == "1");
            VIP.GVip.IsVipNoInvisible = (GetHqDicValue("pos_vipno_visible", "0") == "1");
            // These two flags are fixed to true rather than read from a table.
            VIP.GVip.IsVipSavSameUse = true;
            VIP.GVip.IsVipSavPosNeedPwd = true;
            // Inverted: a password is required when pos_vip_password is "0".
            VIP.GVip.IsVipNeedPwd = (GetHqDicValue("pos_vip_password", "0") == "0");

            sbuf = EVMETOR.Renbenor.Util.SIString.TryStr(GetHqDicValue("pos_sav_card_type", "磁卡或条码卡"));

            // The stored-value card type uses the same mapping as the member card type above.
            if (sbuf == "IC卡")
            {
                VIP.GVip.VipSavCardType = 1;
            }
            else if (sbuf == "磁卡或条码卡")
            {
                VIP.GVip.VipSavCardType = 2;
            }
            else
            {
                VIP.GVip.VipSavCardType = 0;
            }

            // Point and automatic-payment flags come from the headquarters table.
            VIP.GVip.VipJfZero = (GetHqDicValue("jf_change_zero", "0") == "1");
            VIP.GVip.IsAutoVipJfPay = (GetHqDicValue("auto_vip_pay", "0") == "1");
            // The M1 key is also read again by the reader setup in InitDeviceParm.
            VIP.GVip.M1CardPwd = GetHqDicValue("M1", "");

            VIP.GVip.IsVipBirthAwoke = (GetHqDicValue("vip_brith_awoke", "0") == "1");
            sbuf = GetHqDicValue("vip_bthtip_days", "0");
            // The birthday reminder day count goes through TryInt without an explicit fallback.
            VIP.GVip.VipBirthDays = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf);

            VIP.GVip.VipJfCheckStock = (GetHqDicValue("stock_vip_check", "0") == "1");

            // The minimum stored-value amount goes through TryDec with default "0".
            VIP.GVip.SavMinAmt = EVMETOR.Renbenor.Util.SIString.TryDec(GetHqDicValue("pos_sav_min", "0"));

            VIP.GVip.IsSavPerdateCs = (GetHqDicValue("pos_perdate_cs", "0") == "1");
            // Per-day and per-bill limits each pair a switch with a TryLong value.
            VIP.GVip.SavPerdateCs = EVMETOR.Renbenor.Util.SIString.TryLong(GetHqDicValue("pos_perdate_cs_value", "0"));
            VIP.GVip.IsSavPerbillCs = (GetHqDicValue("pos_perbill", "0") == "1");
            VIP.GVip.SavPerbillCs = EVMETOR.Renbenor.Util.SIString.TryLong(GetHqDicValue("pos_perbill_value", "0"));
            // pos_last_saleman comes from the store table, unlike its neighbours.
            VIP.GVip.IsPosLastSaleMan = (GetDicValue("pos_last_saleman", "0") == "1");
            VIP.GVip.IsSavCardNoPwd = (GetHqDicValue("pos_sav_nopasswd", "0") == "1");
            VIP.GVip.IsAutoDisplayVip = (GetHqDicValue("pos_display_vip", "0") == "1");
            
            //显示顾客储值挂失状态
            VIP.GVip.IsAutoStorPay = (GetHqDicValue("pos_display_stor", "0") == "1");
            
            //显示顾客储值当前余额
            VIP.GVip.IsDisplayStorMoney = (GetHqDicValue("display_stor_money", "0") == "1");

            // Both checks below read the store table.
            VIP.GVip.IsCheckOriginalPassword = (GetDicValue("isCheck_original_password", "0") == "1");
            //会员销售信息界面是否返回
            VIP.GVip.IsReturnVipSaleFace = (GetDicValue("isReturnVipSaleFace", "0") == "1");

            //积分范围&有效期
            if (GetHqDicValue("UseVipInJM", "0") == "1") VIP.GVip.JMVipUsedRange = "1";
            // JMVipUsedRange is set only for "1" or "2"; any other value leaves the existing value
            // unchanged.
            if (GetHqDicValue("UseVipInJM", "0") == "2") VIP.GVip.JMVipUsedRange = "2";
            // The date type and date are stored as raw text.
            VIP.GVip.VipDateType = GetHqDicValue("vip_type", "0");
            VIP.GVip.VipDate = GetHqDicValue("vip_date", "");

            //会员基本信息修改
            VIP.GVip.VipNoUpdate = GetHqDicValue("pos_vip_noupdate", "0") == "1";

            // Always true; any parse failure would have thrown before this line.
            return true;
        }

        /// <summary>
        /// 获取小数位串
        /// </summary>
        /// <param name="stIn"></param>
        /// <returns></returns>
        private static String ReturnDecimalPalceString(String stIn)
        {
            // Maps a digit count to a custom format pattern. "0" gives "0", "1" gives "0.0", "3"
            // gives "0.000" and "4" gives "0.0000"; anything else, including "2" or "5", keeps
            // "0.00". Surrounding spaces are ignored through Trim.
            String stOut = "0.00";
            if (stIn.Trim() == "0") stOut = "0";
            else if (stIn.Trim() == "1") stOut = "0.0";
            else if (stIn.Trim() == "3") stOut = "0.000";
            else if (stIn.Trim() == "4") stOut = "0.0000";
            return stOut;
        }

        //初始化打印变量
        public static bool InitPrintParm()
        {

            //空行
            Device.PrintInfo.HeadEmptyLine = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("pos_prn_headerline", "0"));

            //显示详细明细
            Device.PrintInfo.PrtSaleManInDetail = (GetPosValue("sales_more", "0") == "1");

            //打印小票标题
            Device.PrintInfo.Title = GetPosValue("pos_prn_title", "");
            // Values come from the POS table except a few headquarters flags, all read at call
            // time, so this public method reflects whatever tables are loaded when it runs. A lock
            // setting can replace the configured title with LockInfo.UserNo.
            if (EVMETOR.Renbenor.Common.LockInfo.IsPrintUerNo) Device.PrintInfo.Title = EVMETOR.Renbenor.Common.LockInfo.UserNo;

            //档次字体
            Device.PrintInfo.PrtBigFont = (GetPosValue("pos_prn_title_big", "0") == "1");

            //相关文字 对应 3栏文字+1行文字(无栏位)
            Device.PrintInfo.TitleAlpha1 = GetPosValue("pos_prn_title1", "");
            // Title texts 2 to 4 default to empty strings, like the first.
            Device.PrintInfo.TitleAlpha2 = GetPosValue("pos_prn_title2", "");
            Device.PrintInfo.TitleAlpha3 = GetPosValue("pos_prn_title3", "");
            Device.PrintInfo.TitleAlpha4 = GetPosValue("pos_prn_title4", "");

            //门店编号
            Device.PrintInfo.PrintBranchNo = (GetPosValue("pos_prn_branchno", "0") == "1");

            //门店名称
            Device.PrintInfo.PrintBranchName = (GetPosValue("pos_prn_branchname", "1") == "1");

            //场地编号
            Device.PrintInfo.PrintStoreNo = (GetPosValue("pos_prn_storeno", "0") == "1");

            //场地名称
            Device.PrintInfo.PrintStoreName = (GetPosValue("pos_prn_storename", "1") == "1");

            //营业员号
            Device.PrintInfo.PrintSaleManNo = (GetPosValue("pos_prn_salemanno", "0") == "1");

            //营业员名称
            Device.PrintInfo.PrintSaleManName = (GetPosValue("pos_prn_salemanname", "1") == "1");

            //收银员号
            Device.PrintInfo.PrintOperNo = (GetPosValue("pos_prn_operno", "1") == "1");

            //收银员名称
            Device.PrintInfo.PrintOperName = (GetPosValue("pos_prn_opername", "0") == "1");

            //打印流水号
            Device.PrintInfo.PrintSheetNo = (GetPosValue("pos_prn_sheetno", "1") == "1");

            //打印时间
            Device.PrintInfo.PrintTime = (GetPosValue("pos_prn_time", "1") == "1");

            //时间打印是否显示到秒
            Device.PrintInfo.PrintTimeSecond = (GetPosValue("pos_prn_timesecond", "0") == "1");

            //随机号打印
            Device.PrintInfo.PrtRandomNum = (GetPosValue("prn_rdmno", "0") == "1");

            //头部Logo是否打印
            Device.PrintInfo.IsPrnHeadLogo = (GetPosValue("pos_prn_isprnheadlogo", "0") == "1");

            //头部Logo图片路径
            Device.PrintInfo.HeadLogoPath = GetPosValue("pos_prn_headlogopath", "");

            //尾部Logo是否打印
            Device.PrintInfo.IsPrnFootLogo = (GetPosValue("pos_prn_isprnfootlogo", "0") == "1");

            //尾部Logo图片路径
            Device.PrintInfo.FootLogoPath = GetPosValue("pos_prn_footlogopath", "");

            //打印上下横线
            Device.PrintInfo.PrtCnLineFlag = (GetPosValue("pos_prn_cnline", "0") == "1");

            //打印名称
            Device.PrintInfo.PrtItemType = GetPosValue("pos_prn_itemname", "1");

            //打印自编号
            Device.PrintInfo.PrtItemSubNo = (GetPosValue("pos_prn_zbm", "0") == "1");

            //打印品牌资料
            Device.PrintInfo.PrtSource = (GetPosValue("pos_prn_source", "1") == "1");

            //打印促销活动
            Device.PrintInfo.PrtRowDicount = (GetPosValue("pos_prn_discount", "0") == "1");

            //打印特价标志
            Device.PrintInfo.IsPromotionFlag = (GetPosValue("pos_prn_specflag", "0") == "1");

            //打印赠送标识
            Device.PrintInfo.PrtGifItemFlag = (GetPosValue("pos_prn_gifeflag", "0") == "1");

            //打印数量小数位数0，2，3，4
            Device.PrintInfo.PrtQtyFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_qty_dp", "2"));

            //打印单价小数位数0，2，3，4
            Device.PrintInfo.PrtPriceFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_price_dp", "2"));

            //打印金额小数位数0，2，3，4
            Device.PrintInfo.PrtTotalFormat = ReturnDecimalPalceString(GetPosValue("pos_prn_total_dp", "2"));

            //自动换行
            Device.PrintInfo.AutoNewLine = (GetPosValue("pos_auto_newline", "0") == "1");

            //底部文字
            Device.PrintInfo.Footer = GetPosValue("pos_prn_footer1", "");
            // The remaining five footer lines default to empty strings, so an unset line has no
            // text.
            Device.PrintInfo.Footer2 = GetPosValue("pos_prn_footer2", "");
            Device.PrintInfo.Footer3 = GetPosValue("pos_prn_footer3", "");
            Device.PrintInfo.Footer4 = GetPosValue("pos_prn_footer4", "");
            Device.PrintInfo.Footer5 = GetPosValue("pos_prn_footer5", "");
            Device.PrintInfo.Footer6 = GetPosValue("pos_prn_footer6", "");

            //打印商品品牌资料
            Device.PrintInfo.PrtNoSpec = (GetPosValue("pos_prn_sum_source", "0") == "1");

            //是否打印合计行总金额
            Device.PrintInfo.PrtAllAmt = (GetPosValue("pos_prn_sum_amt", "1") == "1");

            //是否打印合计行折扣
            Device.PrintInfo.PrtDisAmt = (GetPosValue("pos_prn_dis_amt", "1") == "1");

            //打印应找现金
            Device.PrintInfo.PosPrtChange = (GetPosValue("pos_prn_change", "0") == "1");

            //打印找零(取消开关)
            Device.PrintInfo.PrtPayChg = true;

            //小票其他支付是否备注(找零)
            Device.PrintInfo.OtherPayZh = (GetPosValue("pos_prn_other_zl", "0") == "1");

            //脚部空行
            Device.PrintInfo.FootEmptyLine = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("pos_prn_emptyline", "6"), 6);

            //打印技术支持信息
            Device.PrintInfo.PrtEVMETOR = (GetPosValue("pos_prn_evmetor", "1") == "1");

            //打印分类合计
            Device.PrintInfo.IsPrnTypeTotal = (GetPosValue("pos_prn_typeTotal", "0") == "1");

            //打印支付备注(问点单成功)
            Device.PrintInfo.IsPrnPayRemark = (GetHqDicValue("pospay_remark", "0") == "1");

            //挂单是否打印
            GParam.IsPrtHangBil = (GetPosValue("pos_prn_gd", "1") == "1");

            //购物付款后是否自动打印
            GParam.IsPrtAfterPay = (GetPosValue("pos_prn_after_pay", "1") == "1");

            //打印份数
            GParam.BillPrtNum = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("pos_prn_num", "1"), 1);

            //退货禁止打印旧小票
            GParam.IsNotPrtCanBill = (GetPosValue("pos_prn_can_not", "1") == "1");

            //打印内购汇总
            GParam.IsPrtShpSumAmt = (GetPosValue("pos_prn_lq_sum", "0") == "1");

            //内购卡支付小票打印
            GParam.SaveCardPrnNum = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("savecard_prnnum", "1"), 1);
            // Alipay and wx slip counts both use 1 as the missing-key default and TryInt fallback.
            GParam.AliPayPrnNum = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("alipay_prnnum", "1"), 1);
            // The wx count follows the same rule.
            GParam.WXPayPrnNum = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("wxpay_prnnum", "1"), 1);

            //问点单小票数量
            GParam.WsPrtNum = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("ws_prn_num", "1"), 1);

            //问点单小票打印模式
            GParam.IsPosTmplPrt = (GetPosValue("ispos_tmpl_prt", "0") == "1");

            #region 小票宽度

            //打印长度初始化 
            string sbuf = string.Empty;

            //LPTX/PT-280(未知)
            sbuf = GetPosValue("", "xp_prt_len", "40");
            // Width keys use the empty section, so the lookup key is the name alone; for example,
            // "xp_prt_len" becomes "XP_PRT_LEN" in the POS table.
            Device.PrintInfo.PrtLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 40);

            //商品/PT-280长度(项目)
            sbuf = GetPosValue("", "xp_item_len", "18");
            // The item column width has no print switch.
            Device.PrintInfo.ItemLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 18);

            //商品/PT-280长度(数量)
            if (GetPosValue("", "xp_qty_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_qty_len", "6");
                // A column whose print switch is not "1" gets width 0. The same rule holds for the
                // price, amount, pay-way and pay-amount columns below.
                Device.PrintInfo.QtyLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 6);
            }
            else
            {
                Device.PrintInfo.QtyLen = 0;
            }

            //商品/PT-280长度(价格)
            if (GetPosValue("", "xp_prc_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_prc_len", "8");
                // Price width defaults to 8.
                Device.PrintInfo.PrcLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 8);
            }
            else
            {
                Device.PrintInfo.PrcLen = 0;
            }

            //商品/PT-280长度(金额)
            if (GetPosValue("", "xp_cnt_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_cnt_len", "8");
                // Amount width defaults to 8.
                Device.PrintInfo.CntLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 8);
            }
            else
            {
                Device.PrintInfo.CntLen = 0;
            }

            //商品/PT-280长度(折扣)
            sbuf = GetPosValue("", "xp_info_len", "8");
            // The info column has no print switch and defaults to 8.
            Device.PrintInfo.InfoLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 8);

            //支付方式/PT-220(项目)
            if (GetPosValue("", "xp_payway_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_payway_len", "22");
                // Pay-way width defaults to 22 when printed.
                Device.PrintInfo.PayWayLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 22);
            }
            else
            {
                Device.PrintInfo.PayWayLen = 0;
            }

            //支付方式/PT-220(金额)
            if (GetPosValue("", "xp_pay_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_pay_len", "10");
                // Pay-amount width defaults to 10 when printed.
                Device.PrintInfo.PayAmtLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 10);
            }
            else
            {
                Device.PrintInfo.PayAmtLen = 0;
            }
            #endregion

            #region 会员信息

            //打印会员卡号
            Device.PrintInfo.PrtVipNo = (GetHqDicValue("pos_vipno_print", "1") == "1");

            //打印隐藏卡号
            Device.PrintInfo.IsVipNoVisible = (GetHqDicValue("pos_vipno_visible", "1") != "1");

            //打印会员名称
            Device.PrintInfo.PrtVipName = (GetHqDicValue("pos_vip_prtname", "1") == "1");

            //打印本次得分
            Device.PrintInfo.PrtVipCurPoints = (GetHqDicValue("pos_print_jf_bc", "1") == "1");

            //打印累计消费/累计得分 
            Device.PrintInfo.PrtVipConsumePoints = (GetHqDicValue("pos_vip_consume", "1") == "1");

            //打印会员使用次数
            Device.PrintInfo.PrtVipUseNum = (GetHqDicValue("pos_vip_usenum", "0") == "1");

            //打印会员失效日期
            Device.PrintInfo.PrtVipValiadDate = (GetHqDicValue("pos_vip_validdate", "0") == "1");

            //打印会员通讯地址
            Device.PrintInfo.PrtVipAddress = (GetHqDicValue("pos_vip_prtadd", "0") == "1");

            //打印会员联系电话
            Device.PrintInfo.PrtVipTel = (GetHqDicValue("pos_vip_prtadd", "0") == "1");

            //打印会员备注文字
            Device.PrintInfo.PrtVipMemo = (GetHqDicValue("pos_vip_prtadd", "0") == "1");

            //打印储值
            Device.PrintInfo.PrtVipSavBranchName = (GetHqDicValue("savbill_printbranch", "0") == "1");

            //打印储值卡号
            Device.PrintInfo.PrtSavCardNo = (GetHqDicValue("pos_sav_prnflow", "0") == "1");

            //打印储值经办人姓名
            Device.PrintInfo.PrtSavMan = (GetHqDicValue("pos_sav_prnflow", "0") == "1");

            //打印储值卡余额
            Device.PrintInfo.PrtSavRemainAmt = (GetPosValue("pos_sav_prnamt", "0") == "1");

            //是否打印储值次数小票
            Device.PrintInfo.IsPrint_savcount = (GetPosValue("print_savcount", "0") == "1");
            //打印储值次数明细
            Device.PrintInfo.IsPrint_savcount_detail = (GetPosValue("print_savcount_detail", "0") == "1");

            // Inverted: IsPrintStudy is true when print_study is "0". The neighbouring
            // member-print flags include three driven by the single key pos_vip_prtadd and two by
            // pos_sav_prnflow, so those pairs always switch together.
            Device.PrintInfo.IsPrintStudy = (GetHqDicValue("print_study", "0") == "0");
            #endregion

            // Always true; nothing in this method returns false.
            return true;
        }

        //切换模版时重新设定的 小票的宽度-开始
        public static void InitPrintParmOnlyWidth()
        {
            //打印长度初始化 
            string sbuf = string.Empty;

            //商品/PT-280长度(项目)
            sbuf = GetPosValue("", "xp_item_len", "18");
            // Refreshes only the item, quantity, price and amount widths from the current POS
            // table. Total width, info width and payment widths keep their earlier values.
            Device.PrintInfo.ItemLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 18);

            //商品/PT-280长度(数量)
            if (GetPosValue("", "xp_qty_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_qty_len", "6");
                // The same zero-when-switched-off rule as in InitPrintParm applies to each column
                // here.
                Device.PrintInfo.QtyLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 6);
            }
            else
            {
                Device.PrintInfo.QtyLen = 0;
            }

            //商品/PT-280长度(价格)
            if (GetPosValue("", "xp_prc_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_prc_len", "8");
                Device.PrintInfo.PrcLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 8);
            }
            else
            {
                Device.PrintInfo.PrcLen = 0;
            }

            //商品/PT-280长度(金额)
            if (GetPosValue("", "xp_cnt_print", "1") == "1")
            {
                sbuf = GetPosValue("", "xp_cnt_len", "8");
                Device.PrintInfo.CntLen = EVMETOR.Renbenor.Util.SIString.TryInt(sbuf, 8);
            }
            else
            {
                Device.PrintInfo.CntLen = 0;
            }
        }
        //切换模版时重新设定的 小票的宽度-结束


        //初始化设备变量
        private static bool InitDeviceParm()
        {
            // Each device block reports its own failure in a message box and carries on, so one
            // failing device does not stop the others. The cash-box, scale-parameter and scale
            // blocks have no try, so an exception there reaches InitSystem's catch.
            EVMETOR.FOOD.Base.PrinterBll bll = new EVMETOR.FOOD.Base.PrinterBll();
            string sbuf = string.Empty;

            #region POS打印机
            try
            {
                // Device keys combine section and name; for example, ("device", "PrinterName")
                // looks up "DEVICE_PRINTERNAME".
                string sPrinterName = GetPosValue("device", "PrinterName", "NONE");
                string sPrinterPort = GetPosValue("device", "PrinterPort", "NONE");
                bool IsSelectWinPrint = (GetPosValue("device", "select_win_print", "0") == "1");
                GDevice.IsWinPrtCashBox = GetPosValue("device", "win_print_cashbox", "0") == "1";
                GWinFont.FontName = GetPosValue("device", "print_fontname", "宋体");
                int iFontSize = 9;
                // TryParse writes 0 on failure, replacing the 9 set just before, so a non-numeric
                // font size gives size 0.
                int.TryParse(GetPosValue("device", "print_fontsize", "9"),out iFontSize);
                GWinFont.FontSize = iFontSize;
                GDevice.HZPrinter = GetPosValue("device", "HZPrinter", "1");

                if (IsSelectWinPrint)
                {
                    // Windows-printer mode takes the printer name from win_printer instead of
                    // PrinterName.
                    sPrinterName = GetPosValue("device", "win_printer", "NONE");
                }

                // GetPosPrinter may return null for an unknown name; PrintPortInfo then stays null
                // and the HZ value is not copied into it.
                GDevice.PrintPortInfo = bll.GetPosPrinter(sPrinterName);
                if (GDevice.PrintPortInfo != null)
                {
                    GDevice.PrintPortInfo.printer_hz = GDevice.HZPrinter;
                }

                GDevice.PrinterName = sPrinterName;
                GDevice.PrinterPort = sPrinterPort;

                // A new PosPrint instance replaces any earlier one each time this runs.
                GDevice.PosPrinter = new EVMETOR.FOOD.Device.PosPrint();
                GDevice.PosPrinter.IsWindowPrinter = IsSelectWinPrint;
                // Only the exact text "1" marks an HZ printer.
                GDevice.PosPrinter.isHzPrinter = GDevice.HZPrinter == "1";
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("打印机初始化遇到问题，将无法正常使用，请检查打印机设置是否正确。\r\n详细信息如下：" + ex.Message);
            }
            #endregion

            #region 钱箱
            GDevice.DrawPort = GetPosValue("device", "drawer", "NONE");
            GDevice.DrawInstruction = GetPosValue("device", "drawer_ord", "");

            // The board-drive flag uses Equals("1"), the same test as the other flags.
            GDevice.IsBoardCashBox = GetPosValue("device", "board_drive", "0").Equals("1");
            string sbuf1 = GetPosValue("device", "cashbox_name", "NONE");


            // Two specific cash-box names map to type 11; any other name, including "NONE", gives
            // 0.
            switch (sbuf1)
            {
                case "HK220":
                    GDevice.CashBoxType = 11;
                    break;
                case "M7062(D525)":
                    GDevice.CashBoxType = 11;
                    break;
                default:
                    GDevice.CashBoxType = 0;
                    break;
            }


            #endregion

            #region 读卡器
            try
            {
                // Reader type, port and chip type are upper-cased before comparison.
                string sVipType = GetPosValue("reader", "vip_viptype", "NONE");
                sVipType = sVipType.ToUpper();

                string sCom = GetPosValue("reader", "vip_com", "NONE");
                sCom = sCom.ToUpper();

                string sBaud = GetPosValue("reader", "vip_baud", "9600");
                sCom = sCom.ToUpper();

                string sIcType = GetPosValue("reader", "sav_ictype", "M1");
                sIcType = sIcType.ToUpper();

                // Cleared first, so a port that matches neither branch leaves no reader.
                VIP.GVip.CardReadWirter = null;

                // Ports beginning with "COM" choose a card class by chip type, with the M1 class
                // as the fallback. Each is opened at 9600 with a password from the headquarters
                // table.
                if (sCom.StartsWith("COM"))
                {
                    if (sIcType.ToUpper() == "SLE4442")
                    {
                        string sPw = GetHqDicValue("SLE4442", "");
                        VIP.GVip.CardReadWirter = new Device.RW_SLE4442();
                        VIP.GVip.CardReadWirter.Init(sCom, 9600, sPw);
                    }
                    else if (sIcType.ToUpper() == "SLE4428")
                    {
                        string sPw = GetHqDicValue("SLE4428", "");
                        VIP.GVip.CardReadWirter = new Device.RW_SLE4428();
                        VIP.GVip.CardReadWirter.Init(sCom, 9600, sPw);
                    }
                    else
                    {
                        string sPw = GetHqDicValue("M1", "");
                        VIP.GVip.CardReadWirter = new Device.RW_X86_MW_RF35LT_M1();
                        VIP.GVip.CardReadWirter.Init(sCom, 9600, sPw);
                    }
                }
                else if (sCom.StartsWith("USB"))
                {
                    // On USB only one reader type is set up, and it is opened on COM1.
                    if (sVipType == "天宝TBOX")
                    {
                        string sPw = GetHqDicValue("M1", "");
                        VIP.GVip.CardReadWirter = new Device.TBOX();
                        VIP.GVip.CardReadWirter.Init("COM1", 9600, sPw);
                    }
                }
            }

            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("读卡器初始化遇到问题，将无法正常使用，请检查设置是否正确。\r\n详细信息如下：" + ex.Message);
            }
            #endregion

            #region 客显初始化
            try
            {
                // The display is closed before its settings are reread, so reinitialising starts
                // from a closed device.
                GDevice.PosDisplay.Close();

                GDevice.PosDisplay.CustDispName = GetPosValue("device", "custdisp_name", "");
                string sCustdispModel = GetPosValue("device", "custdisp_model", "0");

                // IsDisplayModel is true for any model value other than "0".
                GParam.IsDisplayModel = Convert.ToBoolean(sCustdispModel.Equals("0") ? 0 : 1);
                GDevice.PosDisplay.CustDispPort = GetPosValue("device", "custdisp_port", "NONE");
                // Opening the display depends on the scale type. Three scale types open it here,
                // one further type opens it below only when IsDisplayModel is false, and any other
                // scale type leaves it closed.
                if (GParam.DefaultScalesType == Device.Balance.PCScalesTypeEnum.WP15B ||
                    GParam.DefaultScalesType == Device.Balance.PCScalesTypeEnum.SM200 ||
                    GParam.DefaultScalesType == Device.Balance.PCScalesTypeEnum.AWSatelite2)
                {
                    if (GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)"))
                    {
                        Device.CustDisplay.CloseDComm();
                        GDevice.PosDisplay.IsOpen = false;
                        // The port's fourth character becomes the port number: "COM2" gives "2",
                        // TryInt gives 2, and the char passed is 2. A port string shorter than
                        // four characters throws and lands in this block's catch.
                        GDevice.PosDisplay.IsOpen = Device.CustDisplay.OpenDComm((Char)EVMETOR.Renbenor.Util.SIString.TryInt(GDevice.PosDisplay.CustDispPort.Substring(3, 1)), '\0');

                        if (GDevice.PosDisplay.IsOpen)
                        {
                            // The display is initialised and cleared only when opening succeeded.
                            Device.CustDisplay.InitDisplay();
                            Device.CustDisplay.ClearDisplay();
                        }
                    }
                    else
                    {
                        EVMETOR.FOOD.Base.DisplayerBll displaybll = new EVMETOR.FOOD.Base.DisplayerBll();
                        // Other display names are looked up in the display table; an unknown name
                        // leaves the display closed.
                        EVMETOR.Renbenor.Model.t_sys_pos_display info = displaybll.GetPosDisplay(GDevice.PosDisplay.CustDispName);
                        if (info != null)
                        {
                            // The display's money mode is the inverse of GParam.MoneyDispWay.
                            GDevice.PosDisplay.MoneyDispWay = !GParam.MoneyDispWay;

                            GDevice.PosDisplay.Open(info, GDevice.PosDisplay.CustDispPort);
                        }
                    }
                }

                if (GParam.DefaultScalesType == Device.Balance.PCScalesTypeEnum.DigiWATT3B && !GParam.IsDisplayModel)
                {
                    EVMETOR.FOOD.Base.DisplayerBll displaybll = new EVMETOR.FOOD.Base.DisplayerBll();
                    // This path rereads name and port from the POS table instead of using the
                    // values stored above.
                    EVMETOR.Renbenor.Model.t_sys_pos_display info = displaybll.GetPosDisplay(GetPosValue("device", "custdisp_name", ""));
                    if (info != null)
                    {
                        GDevice.PosDisplay.MoneyDispWay = !GParam.MoneyDispWay;
                        GDevice.PosDisplay.Open(info, GetPosValue("device", "custdisp_port", "NONE"));
                    }
                }
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("客显初始化遇到问题，将无法正常使用，请检查设置是否正确。\r\n详细信息如下：" + ex.Message);
            }
            #endregion

            #region 电子秤参数
            GParam.PluFreshNo = GetPosValue("app_env", "pos_plu_freshno", "22");
            GParam.IsPluBarWght = false;
            // The barcode format is "flag/length". "1/5" turns on weight-in-barcode with weight
            // length 5, while "0" or "2/5" leave it off; 5 is also passed to TryInt as its
            // fallback.
            sbuf = GetPosValue("app_env", "pos_plu_id_format", "0");
            if (sbuf.Length > 0)
            {
                string[] rbuf = sbuf.Split('/');
                if (rbuf.Length > 1 && rbuf[0] == "1")
                {
                    GParam.IsPluBarWght = true;
                    GParam.WeightLen = EVMETOR.Renbenor.Util.SIString.TryInt(rbuf[1], 5);
                }
            }

            sbuf = GetPosValue("app_env", "pos_plu_freshamt", "2");
            // The amount digit code becomes a multiplier: "0" gives 1, "1" gives 10, "2" gives
            // 100, "3" gives 1000, and anything else gives 100.
            switch (sbuf)
            {
                case "0":
                    GParam.PluFreshAmt = 1;
                    break;
                case "1":
                    GParam.PluFreshAmt = 10;
                    break;
                case "2":
                    GParam.PluFreshAmt = 100;
                    break;
                case "3":
                    GParam.PluFreshAmt = 1000;
                    break;
                default:
                    GParam.PluFreshAmt = 100;
                    break;
            }

            sbuf = GetPosValue("app_env", "pos_plu_freshqty", "2");
            // The weight decimal code becomes a step: "0" gives 1, "1" gives 0.1, "3" gives 0.001
            // and "4" gives 0.0001. Anything else, including "2", gives 0.01.
            switch (sbuf)
            {
                case "0":
                    GParam.WeightDec = 1.00M;
                    break;
                case "3":
                    GParam.WeightDec = 0.001M;
                    break;
                case "4":
                    GParam.WeightDec = 0.0001M;
                    break;

                case "1":
                    GParam.WeightDec = 0.1M;
                    break;
                default:
                    GParam.WeightDec = 0.01M;
                    break;
            }

            sbuf = GetPosValue("app_env", "pos_plu_freshqty_js", "0");
            // The counted-quantity code gives steps from 1 for "0" down to 0.0001 for "4", and 1
            // for anything else.
            switch (sbuf)
            {
                case "0":
                    GParam.NumberDec = 1.00M;
                    break;
                case "1":
                    GParam.NumberDec = 0.1M;
                    break;
                case "2":
                    GParam.NumberDec = 0.01M;
                    break;
                case "3":
                    GParam.NumberDec = 0.001M;
                    break;
                case "4":
                    GParam.NumberDec = 0.0001M;
                    break;
                default:
                    GParam.NumberDec = 1.00M;
                    break;
            }
            #endregion

            #region POS双屏显示器
            //是否开启双屏模式
            GParam.IsDouble = (GetPosValue("device", "double_module", "0") == "1");

            //是否支持多媒体文件播放
            GParam.DisplayItemPic = (GetPosValue("device", "display_item_pic", "0") == "1");

            //支持播放多媒体文件时，是否以全屏模式播放
            GParam.IsFullScreen = (GetPosValue("device", "double_FullScreen", "0") == "1");

            //是否支持图片
            GParam.UsePicBox = (GetPosValue("device", "use_picbox", "0") == "1");

            //显示会员卡号姓名

            GParam.IsShowCardidAndName = (GetHqDicValue("device_show_cardid_name", "0") == "1");

            //图像大小
            GParam.IsDoubleSetwh = (GetPosValue("device", "double_set_wh", "0") == "1");
            // Width and height use TryInt without an explicit fallback; their defaults are 800 and
            // 600.
            GParam.DoubleSetwidth = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("device", "double_set_width", "800"));
            GParam.DoubleSetheight = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("device", "double_set_height", "600"));

            //双屏背景RGB
            GParam.DoubleColorRed = EVMETOR.Renbenor.Util.SIString.TryShort(GetPosValue("device", "color_red", "199"), 199);
            // Each background colour component uses TryShort with its own default as the fallback.
            GParam.DoubleColorGreen = EVMETOR.Renbenor.Util.SIString.TryShort(GetPosValue("device", "color_green", "219"), 219);
            GParam.DoubleColorBlue = EVMETOR.Renbenor.Util.SIString.TryShort(GetPosValue("device", "color_blue", "242"), 242);
            #endregion

            #region 电子秤

            //是否开启串口重量采集
            Device.Balance.BalanceFatory.IsOpen = (GetPosValue("device", "scale_getweight", "0") == "1");


            // The scale kind comes from GetEnums on the configured name, with "NONE" as the
            // missing-key default.
            Device.Balance.BalanceFatory.Balance = Device.Balance.BalanceFatory.GetEnums(GetPosValue("device", "scale_name", "NONE"));
            Device.Balance.BalanceFatory.PrinterPort = EVMETOR.Renbenor.Util.SIString.TryStr(GetPosValue("device", "scale_port", "COM1"));
            // Convert.ToByte and Convert.ToChar have no fallback. A non-numeric data-bit or
            // stop-bit value, or a parity value that is not exactly one character, throws out of
            // InitDeviceParm and ends start-up through InitSystem's catch.
            Device.Balance.BalanceFatory.ByteSize = Convert.ToByte(GetPosValue("device", "scale_databit", "8"));
            Device.Balance.BalanceFatory.BaudRate = EVMETOR.Renbenor.Util.SIString.TryInt(GetPosValue("device", "scale_bond", "2400"));
            Device.Balance.BalanceFatory.StopBits = Convert.ToByte(GetPosValue("device", "scale_stopbit", "1"));
            Device.Balance.BalanceFatory.Cparity = Convert.ToChar(GetPosValue("device", "scale_check", "E"));

            GParam.IsUseScaleAPI = GetPosValue("pos", "is_use_PCScaleAPI", "0") == "1" ? true : false;
            // With the scale API on, the factory is initialised and Device.PrintString is told to
            // use it.
            if (GParam.IsUseScaleAPI)
            {
                GDevice.EvmetorBalanceFactory.Init();
                Device.PrintString.IsUseScaleAPI = true;
            }
            //自动开启XC100电子秤
            if (Device.Balance.BalanceFatory.Balance == Device.Balance.BalanceType.BizerScaleXC)
            {
                // Scale and printer for this scale type are initialised only if not already done.
                // The printer is switched to ticket mode only on its first initialisation.
                if (!Device.Balance.BizerXC100Scale.IsInit) Device.Balance.BizerXC100Scale.Init();
                if (!Device.BizerXC100Printer.IsInit)
                {
                    Device.BizerXC100Printer.Init();
                    Device.BizerXC100Printer.SetTicketMode();
                }
            }
            #endregion

            return true;
        }

        //系统基本信息检查*******************************************
        public static long CheckSysInfo()
        {
            // The flow-number file holds one line: a 10-character yyyy-MM-dd date, two spaces, and
            // a four-digit number from index 12, as written at the end of this method.
            // FileMode.OpenOrCreate makes a missing file read as empty, which starts the number at
            // 1.
            string sFileRow = "";     //文件流单行
            string sErrMsg = "";    //错误信息

            //首先读取文件中的流水号（检查系统日期，若是新的，则流水号重置--断网状态则进行时间检查）
            FileStream fs = null;
            FileStream fsW = null;
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                //读取
                fs = new FileStream(GSys.FlowNoFile, FileMode.OpenOrCreate);
                sr = new StreamReader(fs);
                sFileRow = sr.ReadLine();
                sFileRow = EVMETOR.Renbenor.Util.SIString.TryStr(sFileRow);
                //流水号初始化
                if (sFileRow != string.Empty)
                {
                    string dLast = sFileRow.Substring(0, 10);//上次的日期
                    // Convert.ToDateTime, or a line shorter than 12 characters, throws into the
                    // catch. The catch records an error, which leads to GFunc.SetFlowNo.
                    DateTime dtLast = Convert.ToDateTime(dLast);
                    var days = DateTime.Today.Subtract(dtLast);

                    sFileRow = sFileRow.Substring(12);//读流水号
                    //断网状态下检查系统日期
                    if (!EVMETOR.FOOD.Base.GConn.IsConnectServer)
                    {
                        string sMsg = string.Format("当前系统日期可能有错误：\n上次使用时间为：{0} 当前时间为：{1}\n请调整本机时间后再继续！\n是否继续？", dLast, DateTime.Today.ToString("yyyy-MM-dd"));
                        // Offline only: a clock that moved backwards, or more than 10 days forward
                        // since the last run, asks whether to continue. No closes the reader and
                        // returns 0.
                        if (days.Days < 0 || days.Days > 10)
                        {
                            if (MessageBox.Show(sMsg, EVMETOR.FOOD.Common.AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                sr.Close(); fs.Close();
                                return 0;
                            }
                        }
                    }

                    // A new day restarts numbering at 1; the same day continues from the stored
                    // number.
                    if (days.Days > 0)//上次使用时间不是今日
                    {
                        sFileRow = "1";                        //重新从000开始
                    }
                }
                else
                {
                    sFileRow = "1";
                }

                //定位数据库最大的流水号
                if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
                {
                    EVMETOR.FOOD.Base.OtherBll bll = new EVMETOR.FOOD.Base.OtherBll();
                    // Online, the server's highest flow number for today on this POS wins when it
                    // is larger. File 5 and server 12 give 13, while file 15 and server 12 keep
                    // 15.
                    string tmpNum = bll.GetMaxTodayFlowNo(GSale.PosId);
                    if (tmpNum != string.Empty && EVMETOR.Renbenor.Util.SIString.TryInt(sFileRow) < EVMETOR.Renbenor.Util.SIString.TryInt(tmpNum))
                    {
                        sFileRow = (EVMETOR.Renbenor.Util.SIString.TryInt(tmpNum) + 1).ToString();
                    }
                }


                GSale.FlowNo = EVMETOR.Renbenor.Util.SIString.TryInt(sFileRow);
                // A value of 0 or below, or 9999 and above, records an error, yet the number is
                // still written back.
                if (GSale.FlowNo <= 0 || GSale.FlowNo >= 9999)
                {
                    sErrMsg = "初始化全局变量FileRead()读取的流水号不在范围[0-9999]！读取值：" + sFileRow;
                }

                // The reader is closed before the same file is reopened for writing.
                sr.Close();
                fs.Close();


                //写入
                fsW = new FileStream(GSys.FlowNoFile, FileMode.OpenOrCreate, FileAccess.Write);
                sw = new StreamWriter(fsW);
                // Written as today's date, two spaces and the number padded to four digits, so 42
                // becomes "0042". Because the date is always today, the next start on the same day
                // sees zero elapsed days.
                sw.WriteLine(DateTime.Today.ToString("yyyy-MM-dd") + "  " + GSale.FlowNo.ToString("0000"));
                sw.Close();
                fsW.Close();
            }
            catch (Exception ex)
            {
                if (sr != null) sr.Close();
                if (sr != null) fs.Close();
                if (sw != null) sw.Close();
                if (fsW != null) fsW.Close();
                // The exception text replaces any range message recorded earlier.
                sErrMsg = "系统初始化流水号文件失败！\n" + ex.Message;
            }


            // Any error, from the range check or an exception, goes to GSys.ErrMsg and then
            // GFunc.SetFlowNo. Only a false result from that call turns the outcome into 0.
            if (sErrMsg.Length > 0)
            {
                GSys.ErrMsg = sErrMsg;
                if (!GFunc.SetFlowNo()) return 0;
            }

            // 1 is returned both on a clean run and after a successful SetFlowNo fallback.
            return 1;
        }
        //自动再更新*******************************************
        private static long CheckAutoUpdate()
        {
            // Always returns 1 with the code shown, so InitSystem's update exit is never taken.
            return 1;
        }

        #region System Envirment
        /// <summary>
        /// Looks up the key upper-cased in the POS table, so "study" becomes "STUDY". Any exception
        /// from the lookup, such as a missing key or a table not yet loaded, returns the default; a
        /// present key returns its stored text as is.
        /// </summary>
        private static string GetPosValue(string key, string def)
        {
            string sValue = "";
            try
            {
                sValue = GParam.PosParm[key.ToUpper()];
                return sValue;
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// Same pattern over the store table GParam.SysParm, which InitParm loads with
        /// GSale.StoreNo.
        /// </summary>
        private static string GetDicValue(string key, string def)
        {
            string sValue = "";
            try
            {
                sValue = GParam.SysParm[key.ToUpper()];
                return sValue;
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// Same pattern over the headquarters table, which InitParm loads with the code "000".
        /// </summary>
        private static string GetHqDicValue(string key, string def)
        {
            string sValue = "";
            try
            {
                sValue = GParam.HqSysParm[key.ToUpper()];
                return sValue;
            }
            catch
            {
                return def;
            }
        }

        private static string GetPosValue(string section, string objVarId, string defalutVal)
        {
            // An empty section uses the name alone; otherwise the key is section, underscore and
            // name. For example, ("device", "drawer") looks up "DEVICE_DRAWER" in the POS table.
            if (section == string.Empty) return GetPosValue(objVarId, defalutVal);
            else return GetPosValue(section + "_" + objVarId, defalutVal);
        }

        private static long SetLocalValue(string section, string key, string value)
        {

            // Writes to the ini file at GSys.InitFile, so InitConfigInfo must have run first;
            // callers in this class ignore the long result.
            return EVMETOR.Renbenor.Util.SIIniFile.SetLocalSysParam(section, key, value, GSys.InitFile);
        }

        private static string GetLocalSysParam(string section, string key, string value)
        {
            // Reads from the same ini file. The third argument is passed through as the default,
            // for example "9999" for cashno when offline.
            return EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam(section, key, value, GSys.InitFile);
        }
        #endregion
    }
}
