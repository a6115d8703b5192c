/*
 * Connects the POS client to the WCT3 service layer through Bootup. It reads the WSTest flag from
 * Data\HidePara.ini, creating that file when it is missing. It starts, stops and resets the
 * service, and keeps three counters in ClientConfig.Current current: waiter calls, exception bills
 * and pending reserve orders. InitConfigValue has to run before StartBus, because it registers
 * this assembly and calls Bootup.Init. StartBus then refreshes the exception and reserve counts.
 * Waiter-call rows count only after the latest day-end time in selrofen_u_day_sumup, and exception
 * bills are filtered the same way. Most failures are caught and either ignored or turn a counter
 * into zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using WCT3.PBWebBrowser;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using EVMETOR.WCTServiceExtensions.Service;
using EVMETOR.Client.Common;
using System.IO;
using EVMETOR.Core.Utils;
using CheckOutSumFailModel = EVMETOR.Middleware.Models.CheckOutSumFailModel;
namespace EVMETOR.WCTServiceExtensions
{
    public static class WCT3AppContext
    {
        /// <summary>
        /// Format templates for the error-bill query, where {0} takes the shop id and {1} the
        /// branch number. GetWctExceptionCount picks one of the two by the WSTest value.
        /// </summary>
        private static string queryUrl = "https://wct3.orders.example/api/order/GetErrorBills/{0}/{1}";
        private static string queryUrlTest = "http://cy.orders-test.example/wct3/api/order/GetErrorBills/{0}/{1}";
        /// <summary>
        /// Optional UI callbacks. GetWctExceptionCount invokes ShoWctExceptionOrderMessage from its
        /// finally block, so it fires after every attempt, including failed ones.
        /// </summary>
        public static Action ShoWctExceptionOrderMessage { get; set; }
        public static Action ShoWctReserveOrderMessage { get; set; }

        public static Func<SysCompanyModel> GetSystemCompanyModel { get; set; }
        /// <summary>
        /// IsRegist is set from Bootup.IsWCT3AccountExist by InitConfigValue and Reset. IsRun
        /// becomes true only when Bootup.Start succeeds in StartBus, and StopBus sets it back to
        /// false.
        /// </summary>
        public static bool IsRegist { get; set; }
        public static bool IsRun { get; set; }

        public static SysCompanyModel BranchInfo { get; set; }
        static Thread st;

        static bool isActice;

        public static bool IsActice
        {
            get { return isActice; }
            set { isActice = value; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="operatingMode">0:本地化模式  1:远程模式 当为远程模式时使用tcp</param>
        public static void InitConfigValue(OperatingMode operatingMode = OperatingMode.Localized)
        {
            Bootup.SetServiceAssembly(Assembly.GetExecutingAssembly());
            // When the ini file is missing, it is created with WSTest=true and isTest keeps
            // "true", so Bootup.Init below receives false. Reset, WaterConfirmOrder and
            // GetWctExceptionCount repeat the same read-or-create step.
            string isTest = "true";
            if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            else
            {
                isTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            // The login info check runs only in localized mode; remote mode skips it.
            if (operatingMode == OperatingMode.Localized)
            {
                EVMETOR.Client.Common.Business.CommonService.CheckWct3LoginInfo();
            }
            // ToLower makes the check case-insensitive, so "False" or "FALSE" gives true. Any
            // other value, including an empty string or a misspelling, gives false.
            Bootup.Init(isTest.ToLower() == "false", operatingMode);
            Bootup.SetProduct(ProductCode.WctPos);           //产品型号
            IsRegist = Bootup.IsWCT3AccountExist();   //判断微餐厅账号是否注册

            // Seeds the waiter-call counter once during initialisation.
            InitWaterConfirmOrder();  //初始化服务员通知
        }
        /// <summary>
        /// A null model is ignored, which leaves both BranchInfo and ClientContext.Current.BranchNo
        /// as they were.
        /// </summary>
        public static void InitBranch(SysCompanyModel _branchModel)
        {
            if (_branchModel != null)
            {
                BranchInfo = _branchModel;
                ClientContext.Current.BranchNo = _branchModel.ChBranchno;
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="operatingMode"></param>
        public static void Reset(OperatingMode operatingMode = OperatingMode.Localized)
        {
            // Repeats the ini handling and Bootup.Init from InitConfigValue, but without assembly
            // registration, the login check or the waiter count. It then calls Bootup.Reset and
            // Bootup.Close before re-reading the registration state.
            string isTest = "true";
            if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
            {

                IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            else
            {
                isTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            Bootup.Init(isTest.ToLower() == "false", operatingMode);
            Bootup.SetProduct(ProductCode.WctPos);           //产品型号
            Bootup.Reset();
            Bootup.Close();
            IsRegist = Bootup.IsWCT3AccountExist();   //判断微餐厅账号是否注册
        }

        public static void ClearAccount()
        {
            try
            {
                // Deletes every row of wct_helper_cfg, the table that WctConfigService keeps the
                // helper account in. Any error is swallowed.
                using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    db.Execute("delete from wct_helper_cfg");
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化服务员通知
        /// </summary>
        private static void InitWaterConfirmOrder()
        {
            try
            {
                using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    #region 服务员通知
                    // The latest day-end time acts as a cutoff, so waiter calls from before the
                    // last day-end are not counted.
                    string sql = " select max(dt_end) from selrofen_u_day_sumup  ";
                    var lastDayTime = db.ExecuteQueryAsSingle(sql, CommandType.Text);

                    string opertime = "";

                    // When there is no day-end row, max returns null and opertime stays empty, so
                    // every flagged row counts. Otherwise the time is reformatted as yyyy/MM/dd
                    // HH:mm:ss and embedded as a quoted literal.
                    if (lastDayTime != null && !string.IsNullOrWhiteSpace(lastDayTime.ToString()))
                    {
                        opertime = $" and dt_operdate > '{DateTime.Parse(lastDayTime.ToString()).ToString("yyyy/MM/dd HH:mm:ss")}' ";
                    }

                    // GetWaterConfirmOrderData uses the same ch_flag and cutoff filter, so this
                    // count matches the number of rows that list returns.
                    sql = $@"select count(1) 
                                            from wct_waiter_confirm 
                                           where ch_flag ='1'  {opertime}  ";

                    var count = db.ExecuteQueryAsSingle(sql, CommandType.Text);

                    // If anything above throws, the catch leaves the previous counter value
                    // unchanged.
                    ClientConfig.Current.CurrentWct3WaterOrderCount = Convert.ToInt32(count);
                    #endregion
                }
            }
            catch { }
        }


        /// <summary>
        /// 启动微餐厅服务
        /// </summary>
        /// <returns></returns>
        public static bool StartBus()
        {
            bool result = false;
            try
            {
                // Channel "2" is the same value ShowMain passes to Bootup.ShowConfig.
                string channelId = "2";
                //uploadFlag: 是否注册新用户并创建 门店，第一次按钮“注册”或修改账号按钮“修改账号”值为：true
                bool uploadFlag = false;
                result = Bootup.Start(channelId, uploadFlag);
                // If Start throws, IsRun keeps its old value and the method returns false.
                IsRun = result;
            }
            catch (Exception ex)
            {
                Logger.Error("微餐厅3启动失败:" + ex.ToString());
            }
            // Both counter refreshes run even when starting failed.
            GetWctExceptionCount();
            GetWctReserveOrderCount();
            return result;
        }

        /// <summary>
        /// 停止BUS
        /// </summary>
        /// <returns></returns>
        public static bool StopBus()
        {
            try
            {
                // Each shutdown step has its own try, so the thread abort still runs when Close
                // throws. The method returns true in every case.
                Bootup.Close();
            }
            catch (Exception ex) { }

         

            try
            {
                st.Abort();
            }
            catch (Exception ex) { }

            IsRun = false;
            return true;
        }
        /// <summary>
        /// 加载 商户管理控制台
        /// </summary>
        /// <param name="f"></param>
        public static void ShowMain(Form f)
        {
            Bootup.ShowConfig("2", f);
        }

        /// <summary>
        /// 通知服务员
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        public static void WaterConfirmOrder(string operId, string tableNo)
        {
            string isTest = "true";
            if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            else
            {
                isTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            // Unlike the Bootup.Init callers, this uses ToUpper and Equals, but both forms give
            // true only for WSTest spelled "false" in any case. A new BootUp is created on each
            // call, with the shop id and branch taken from ClientContext.
            new BootUp().Open(isTest.ToUpper().Equals("FALSE"), ClientContext.Current.ShopId, ClientContext.Current.BranchNo, tableNo, operId);
        }

        /// <summary>
        /// 获取异常挂账单总数
        /// </summary>
        /// <returns></returns>
        public static void GetWctExceptionCount()
        {
            try
            {
                // Without a shop id nothing is queried and the counter keeps its old value. The
                // finally block still invokes the callback.
                if (string.IsNullOrEmpty(ClientContext.Current.ShopId))
                {
                    return;
                }
                var isTest = "true";
                string ret = string.Empty;
                if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    isTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                // WSTest "true" in any case selects queryUrl; any other value selects
                // queryUrlTest. The shop id comes from ClientContext and the branch from
                // ClientConfig.
                if (isTest.ToUpper().Equals("TRUE"))
                {
                    ret = HttpClient.CreateGetHttpResponseToStr(string.Format(queryUrl, ClientContext.Current.ShopId, ClientConfig.Current.BranchNo));
                }
                else
                {
                    ret = HttpClient.CreateGetHttpResponseToStr(string.Format(queryUrlTest, ClientContext.Current.ShopId, ClientConfig.Current.BranchNo));
                }
                Logger.WriteWCT3Log("wct3 error bill:" + ret);
                List<CheckOutSumFailModel> s = null;
                // An empty response leaves s null, and the else branch below then sets the counter
                // to zero.
                if (!string.IsNullOrEmpty(ret))
                {
                    s = JsonConvert.DeserializeObject<List<CheckOutSumFailModel>>(ret);
                }
                if (s != null)
                {
                    try
                    {
                        var iosSvc = ServiceProxy.Create<IOrderMasterService>();
                        // Bills are kept only when OperDate compares greater than the day-end time
                        // rendered as yyyyMMdd HHmmss. This is an ordinal string comparison, so it
                        // orders correctly only when OperDate uses that same fixed-width layout.
                        var dt_end = iosSvc.GetLatestDaySumupTime();
                        if (!string.IsNullOrWhiteSpace(dt_end))
                        {
                            dt_end = DateTime.Parse(dt_end).ToString("yyyyMMdd HHmmss");
                            Logger.WriteWCT3Log("wct3 error bill last dt_end:" + dt_end);

                            s = s.Where(o => o.OperDate.CompareTo(dt_end) > 0).ToList();
                        }
                        // The today-only count below overwrites this value. It survives only when
                        // the today filter or the sync throws.
                        ClientConfig.Current.CurrentWct3ExceptionOrderCount = s.Count;
                        try
                        {
                            // Keeps bills whose first eight characters equal today's yyyyMMdd. An
                            // OperDate shorter than eight characters makes Substring throw, which
                            // lands in the inner catch. Only these bills are counted and synced.
                            var sm = s.FindAll(x => x.OperDate.Substring(0, 8) == DateTime.Now.ToString("yyyyMMdd"));
                            if (sm == null)
                            {
                                sm = new List<CheckOutSumFailModel>();
                            }
                            ClientConfig.Current.CurrentWct3ExceptionOrderCount = sm.Count;
                            //上传到updata
                            ServerBll.Current.SyncWctErrorBill(sm);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError($"同步微餐厅异常订单出错：{ex.ToString()}");
                        }
                    }
                    catch
                    {
                        // A failure in the service call or in date parsing sets the counter to
                        // zero.
                        ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
                    }

                }
                else
                {
                    ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
                }

            }
            catch
            {
                ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
            }
            finally
            {
                // The finally block runs on every path, including the early return, so the UI can
                // refresh after each attempt.
                if (ShoWctExceptionOrderMessage != null)
                {
                    ShoWctExceptionOrderMessage();
                }
            }
        }


        /// <summary>
        /// 获取服务员通知数据
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetWaterConfirmOrderData()
        {
            // If the query fails, this empty table is what gets returned.
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    #region 服务员通知

                    // Uses the same day-end cutoff as InitWaterConfirmOrder, so these rows match
                    // that count.
                    string sql = " select max(dt_end) from selrofen_u_day_sumup  ";
                    var lastDayTime = db.ExecuteQueryAsSingle(sql, CommandType.Text);

                    string opertime = "";

                    if (lastDayTime != null && !string.IsNullOrWhiteSpace(lastDayTime.ToString()))
                    {
                        opertime = $" and dt_operdate > '{DateTime.Parse(lastDayTime.ToString()).ToString("yyyy/MM/dd HH:mm:ss")}' ";
                    }

                    // The left join keeps calls whose table number has no entry in selrofen_bt_table,
                    // with a null table name. Rows are listed newest first.
                    sql = $@"select 
                                                 wc.ch_tableno,
                                                 bt.vch_tablename,
                                                 wc.dt_operdate,
                                                 wc.vch_operid,
                                                 wc.vch_memo
                                                 from wct_waiter_confirm  wc
                                                 left join selrofen_bt_table bt on wc.ch_tableno=bt.ch_tableno
                                                 where ch_flag ='1' 
                                                       {opertime}  
                                                 order by dt_operdate desc";

                    dt = db.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    #endregion
                }
            }
            catch { }
            return dt;
        }


        public static void GetWctReserveOrderCount()
        {
            try
            {
                using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    #region 待处理的预订单数量
                    // Counts reserve orders with state '0' whose OperDate is on or after the start
                    // of today by the local clock, compared against a yyyy-MM-dd literal.
                    string sql =$@"select count(1) From wct_reserveOrder where OperDate>='{DateTime.Now.ToString("yyyy-MM-dd")}' and  state='0' ";

                    var count = db.ExecuteQueryAsSingle(sql, CommandType.Text);

                    ClientConfig.Current.CurrentWct3ReserveOrderCount = Convert.ToInt32(count);
                    #endregion
                }
            }
            catch {
                ClientConfig.Current.CurrentWct3ReserveOrderCount = 0;
            }
           
           
        }


        /// <summary>
        /// 获取菜品售价
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="kind"></param>
        /// <param name="tableno"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        public static decimal GetOrderCostAmt(string billno, string kind, string tableno, string memberNo)
        {
            OrderClientServiceForWCT orderClientServiceForWCT = new OrderClientServiceForWCT();
            // An empty or null member number passes null member info. Otherwise a MemberInfo
            // carrying only memberNo is built.
            if (string.IsNullOrEmpty(memberNo))
            {
                return orderClientServiceForWCT.GetOrderCostAmt(billno, kind, tableno, null);
            }
            else
            {
                JalviNo.Dinner.SocketMiddleware.Model.MemberInfo memberInfo = new JalviNo.Dinner.SocketMiddleware.Model.MemberInfo();
                memberInfo.memberNo = memberNo;
                return orderClientServiceForWCT.GetOrderCostAmt(billno, kind, tableno, memberInfo);
            }
        }

        /// <summary>
        /// 上传估清数据
        /// </summary>
        public static void UploadDishWarnInfo()
        {
            UploadDataServiceForWCT uploadDataService = new UploadDataServiceForWCT();
            uploadDataService.UploadWran();
            Logger.WriteWCT3WMLog($"上传估清数据完成");
        }

        /// <summary>
        /// 是否存在微餐厅 未结账订单（后厨退菜 订单） 
        /// </summary>
        /// <param name="billNo">订单号</param>
        /// <param name="tableNo">台位号</param>
        /// <returns></returns>
        public static bool IsCurrentWCT3OrderExist(string billNo, string tableNo)
        {
            try
            {
                var dishLists = ServiceProxy.Create<IOrderTempService>().GetTmpOrderDishesInfoByBillno(billNo,tableNo);

                // A null or empty dish list means no open order exists for that bill and table. A
                // service error is logged and also reported as false.
                return dishLists != null && dishLists.Count > 0;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("IsCurrentWCT3OrderExist:", ex);
                return false;
            }
         
        }
    }
}
