/*
 * Wraps named actions of a remote web API in typed methods that return DataTables, strings, a
 * decimal or booleans. Most queries first call TestConnection, which posts a probe and turns any
 * exception into false after logging it. On false they return null without sending the real
 * request, so a guarded query sends two requests when the probe succeeds. Each request is built
 * fluently from GParam.ApiService: CreateScaleApiService or Create names the action, SetTimeout
 * sets the timeout, AddPrameter adds named values, AddPostData supplies the body, and Result reads
 * the reply as the requested type. The only field is a controller name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using EVMETOR.ElectronicScale;
using EVMETOR.ElectronicScale.ApiLib;

namespace EVMETOR.ElectronicScale.BLL
{
    public class WebApiBLL
    {
        #region 连接测试

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // Any exception from the probe, whatever its cause, is logged and reported as false,
            // so callers that guard on this method see a failure as a null result rather than an
            // exception.
            try
            {
                // Posts to the TestConnection action with no data, an empty controller, a 15000
                // timeout and false as the last flag, and reads the reply directly as a bool.
                return GParam.ApiService.Post<bool>("TestConnection", null, "", "", 15000, false);
            }
            catch (Exception e)
            {
                GLog.WriteErrorLog("WebService连接TestConnection方法异常：", e);
                return false;
            }
        }
        #endregion
        
        
        #region 从总部拉取商品信息
        
        /// <summary>
        /// 条件查询商品信息
        /// </summary>
        /// <param name="where">sql语句的where查询条件</param>
        /// <param name="IsSelectSingle">是否只取单个门店的售价，如果为False则取所有</param>
        public System.Data.DataTable GetItemInfoByBas(string where, bool IsSelectSingle, string branch_no,string itemNo)
        {
            if (!TestConnection())
                return null;
            // The where clause travels as the post body, the flag and branch go as plain
            // parameters, and itemNo goes through AddEncodePrameter, the only encoded parameter in
            // the class.
            return GParam.ApiService.CreateScaleApiService("GetItemInfoByBas")
                .SetTimeout(20000)
                .AddPostData<string>(where)
                .AddPrameter("IsSelectSingle", IsSelectSingle)
                .AddPrameter("branch_no", branch_no)
                .AddEncodePrameter("itemNo", itemNo)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 加权商品的单价查询
        /// </summary>
        /// <returns></returns>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // This call is not guarded by TestConnection, so a failure surfaces from the builder
            // itself. The timeout 1000 * 60 * 5 = 300000 is fifteen times the 20000 used by most
            // queries here. 0 is handed to Result, just as other methods hand it an empty table,
            // string.Empty or false.
            return GParam.ApiService.CreateScaleApiService("GetPSPrice")
                .SetTimeout(1000 * 60 * 5)  
                .AddPrameter("branchNo", branchNo)
                .AddPrameter("itemNo", itemNo)
                .Result<decimal>(0);
        }

        /// <summary>
        /// 根据商品编码组、门店获取商品价格
        /// </summary>
        /// <param name="itemNos"></param>
        /// <returns></returns>
        public DataTable GetPSPrice(string branchNo, List<string> itemNos)
        {
            // Shares the GetPSPrice action name with the single-item overload, but here the item
            // numbers go in the post body and the reply is read as a DataTable instead of a
            // decimal.
            return GParam.ApiService.CreateScaleApiService("GetPSPrice")
                .SetTimeout(1000 * 60 * 5)
                .AddPrameter("branchNo", branchNo)
                .AddPostData<List<string>>(itemNos)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 查询全部商品（发货码）信息
        /// </summary>
        /// <param name="branch_no">门店号，为空时取默认仓库</param>
        public System.Data.DataTable GetItemInfoByAllWeight(string branch_no = "")
        {
            if (!TestConnection())
                return null;

            // A null or empty branch_no falls back to GParam.StockNo: calling with "" sends
            // StockNo, while "001" is sent unchanged.
            return GParam.ApiService.CreateScaleApiService("GetItemInfoByAllWeight")
                .SetTimeout(20000)
                .AddPrameter("branchNo", string.IsNullOrEmpty(branch_no) ? GParam.StockNo : branch_no)
                .Result<System.Data.DataTable>();
        }
        #endregion
        
        #region 采购验收
        /// <summary>
        /// 获取采购验收商品
        /// </summary>
        /// <param name="t1Str">开始时间</param>
        /// <param name="t2Str">结束时间</param>
        /// <param name="branchNo">门店</param>
        /// <returns></returns>
        public System.Data.DataTable GetPXItemInfo(DateTime t1Str, DateTime t2Str, string branchNo)
        {
            if (!TestConnection())
                return null;

            // Start and end times are added as DateTime values, and how they are written into the
            // request is left to the builder.
            return GParam.ApiService.CreateScaleApiService("GetPXItemInfo")
                .SetTimeout(20000)
                .AddPrameter("t1Str", t1Str)
                .AddPrameter("t2Str", t2Str)
                .AddPrameter("branchNo", branchNo)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 获取采购验收的单据（按时间、门店和单号，只查询其中一个或组合查询）
        /// </summary>
        /// <param name="t1Str">开始时间</param>
        /// <param name="t2Str">结束时间</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="sheet_no">单号</param>
        /// <param name="isSelectTop">取前10条</param>
        /// <returns></returns>
        public System.Data.DataTable GetPXSheet(DateTime t1Str, DateTime t2Str, string branchNo, string sheet_no, bool isSelectTop)
        {
            if (!TestConnection())
                return null;

            // All five filters are sent on every call, including an empty sheet_no or branchNo;
            // this method does no filtering of its own.
            return GParam.ApiService.CreateScaleApiService("GetPXSheet")
                 .SetTimeout(20000)
                 .AddPrameter("t1Str", t1Str)
                 .AddPrameter("t2Str", t2Str)
                 .AddPrameter("branchNo", branchNo)
                 .AddPrameter("sheet_no", sheet_no)
                 .AddPrameter("isSelectTop", isSelectTop)
                 .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 获取采购验收单对应的商品
        /// </summary>
        /// <param name="sheet_nos"></param>
        /// <returns></returns>
        public System.Data.DataTable GetPXSheetItem(string sheet_nos, string branch_no)
        {
            if (!TestConnection())
                return null;

            // sheet_nos is posted as a single string, unlike GetItemFromSelectedScaleSheet, which
            // posts a list.
            return GParam.ApiService.CreateScaleApiService("GetPXSheetItem")
                .SetTimeout(20000)
                .AddPrameter("branch_no", branch_no)
                .AddPostData<string>(sheet_nos)
                .Result<System.Data.DataTable>();
        }
        #endregion
        
        #region 称重统计
        /// <summary>
        /// 获取称重项目
        /// </summary>
        /// <param name="t1Str"></param>
        /// <param name="t2Str"></param>
        /// <param name="branchNo"></param>
        /// <param name="sheet_no"></param>
        /// <param name="isSelectTop"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSheetForScale(DateTime t1Str, DateTime t2Str, string branchNo, string sheet_no, bool isSelectTop)
        {
            if (!TestConnection())
                return null;

            // Uses the same parameter set and timeout as GetPXSheet, but against the
            // GetSheetForScale action.
            return GParam.ApiService.CreateScaleApiService("GetSheetForScale")
                 .SetTimeout(20000)
                 .AddPrameter("t1Str", t1Str)
                 .AddPrameter("t2Str", t2Str)
                 .AddPrameter("branchNo", branchNo)
                 .AddPrameter("sheet_no", sheet_no)
                 .AddPrameter("isSelectTop", isSelectTop)
                 .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 获取称重商品
        /// </summary>
        /// <param name="sheet_nos"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public System.Data.DataTable GetItemFromSelectedScaleSheet(List<string> sheet_nos, string branch_no)
        {
            if (!TestConnection())
                return null;

            // The sheet numbers go as a List<string> body, with branch_no sent as a parameter.
            return GParam.ApiService.CreateScaleApiService("GetItemFromSelectedScaleSheet")
                .SetTimeout(20000)
                .AddPrameter("branch_no", branch_no)
                .AddPostData<List<string>>(sheet_nos)
                .Result<System.Data.DataTable>();
        }
        #endregion
        
        #region POS机、门店等

        /// <summary>
        /// Controller name passed to Post and Create by the POS-region methods; the scale actions
        /// use CreateScaleApiService, which takes no controller argument.
        /// </summary>
        private string SystemController = "POS";

        /// <summary>
        /// 获取门店下的Pos机信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPosList()
        {
            // Uses the same Post shape as TestConnection but with the POS controller. There is no
            // probe or try/catch here, so exceptions from Post reach the caller.
            return GParam.ApiService.Post<System.Data.DataTable>("GetPosList", null, "", SystemController, 15000, false);
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBranchList()
        {
            // Follows the same call pattern as GetPosList and returns the table unchanged.
            System.Data.DataTable dt= GParam.ApiService.Post<System.Data.DataTable>("GetBranchList", null, "", SystemController, 15000, false);
            return dt;
        }

        /// <summary>
        /// 获取MAC地址表的值
        /// </summary>
        /// <returns></returns>
        public DataTable GetMacAddr(string branchNo, string posId,string macAddr)
        {
            // No SetTimeout call is made here, and an empty DataTable is handed to Result.
            return GParam.ApiService.Create("GetMacAddr", SystemController)
                .AddPrameter("branchNo", branchNo)
                .AddPrameter("posId", posId)
                .AddPrameter("macAddr", macAddr)
                .Result<System.Data.DataTable>(new System.Data.DataTable());
        }

        /// <summary>
        /// 查询其他posmac
        /// </summary>
        /// <returns></returns>
        public string GetOtherPosMac(string posId, string posMac)
        {
            // Sends this POS's id and MAC, handing string.Empty to Result.
            return GParam.ApiService.Create("GetOtherPosMac", SystemController)
                .AddPrameter("posId", posId)
                .AddPrameter("posMac", posMac)
                .Result<string>(string.Empty);
        }

        /// <summary>
        /// 更新pos的mac地址
        /// </summary>
        /// <returns></returns>
        public bool UpdatePosMac(string branchNo, string posId, string posMac)
        {
            // Three parameters identify the POS and carry the new MAC; the bool reply is the
            // result, with false handed to Result.
            return  GParam.ApiService.Create("UpdatePosMac", SystemController)
                .AddPrameter("branchNo", branchNo)
                .AddPrameter("posId", posId)
                .AddPrameter("posMac", posMac)
                .Result<bool>(false);
        }


        /// <summary>
        /// 门店
        /// </summary>
        /// <returns></returns>
        public string GetStore(string posId)
        {
            // Unlike the other POS methods, Result gets no argument here, and the reply is
            // returned as is.
            string store = GParam.ApiService.Create("GetStore", SystemController)
                .SetTimeout(15000)
                .AddPrameter("posId", posId)
                .Result<string>();
            return store;
        }
        #endregion

        #region 并发线程的相关dal

        /// <summary>
        /// 获取后台系统参数值
        /// </summary>
        /// <returns></returns>
        public string GetDBSystemValue(string systemId, string strSystemValue = "")
        {
            // Returns null when the probe fails, which callers must tell apart from an empty value
            // string sent back by the server.
            if (!TestConnection())
                return null;

            // The controller is given here as the literal "Pos" rather than through
            // SystemController.
            return GParam.ApiService.Create("GetDBSystemValue", "Pos")
                .SetTimeout(20000)
                .AddPrameter("systemId", systemId)
                .AddPrameter("strSystemValue", strSystemValue)
                .Result<string>();
        }

        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetCashierInfo(string oper_id, string branch_no)
        {
            if (!TestConnection())
                return null;

            // Both oper_id and branch_no are sent, so the operator is looked up within the given
            // branch.
            return GParam.ApiService.CreateScaleApiService("GetCashierInfo")
                 .SetTimeout(20000)
                 .AddPrameter("oper_id", oper_id)
                 .AddPrameter("branch_no", branch_no)
                 .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 下载基本系统代码表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetSystemData()
        {
            if (!TestConnection())
                return null;

            // No parameters are sent, and the reply table is returned as is.
            return GParam.ApiService.CreateScaleApiService("GetSystemData")
                .SetTimeout(20000)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 条件查询商品类别
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetItemCls()
        {
            if (!TestConnection())
                return null;

            // GetItemCls, GetItemBrand and GetItemSup share one shape: a probe, then a
            // parameterless action with a 20000 timeout.
            return GParam.ApiService.CreateScaleApiService("GetItemCls")
                 .SetTimeout(20000)
                 .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 条件查询商品品牌
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetItemBrand()
        {
            if (!TestConnection())
                return null;

            return GParam.ApiService.CreateScaleApiService("GetItemBrand")
                .SetTimeout(20000)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 条件查询商品供应商
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetItemSup()
        {
            if (!TestConnection())
                return null;

            return GParam.ApiService.CreateScaleApiService("GetItemSup")
                .SetTimeout(20000)
                .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 查询加工码表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBalanceBranchListNoItem(string branchNo)
        {
            if (!TestConnection())
                return null;

            // Sends only branchNo, behind the same probe guard as the other scale queries.
            return GParam.ApiService.CreateScaleApiService("GetBalanceBranchListNoItem")
                 .SetTimeout(20000)
                 .AddPrameter("branchNo", branchNo)
                 .Result<System.Data.DataTable>();
        }

        /// <summary>
        /// 查询营业员价格授权
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public string GetPriceGrant(string operID)
        {
            if (!TestConnection())
                return null;

            // A null return means the probe failed; otherwise the grant value comes back as a
            // string.
            return GParam.ApiService.CreateScaleApiService("GetPriceGrant")
                .SetTimeout(20000)
                .AddPrameter("operID", operID)
                .Result<string>();
        }

        #endregion


        /// <summary>
        /// 获取已保存的秤端商品、销售方式信息
        /// 用于商品标签打印和秤端电子管家显示
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetSavedScaleBasicItemInfo(string branch_no, string pos_id, List<string> itemNos)
        {
            if (!TestConnection())
                return null;

            // Combines branch and POS parameters with the item list in the body, so one request
            // covers every listed item.
            return GParam.ApiService.CreateScaleApiService("GetSavedScaleBasicItemInfo")
                .SetTimeout(20000)
                .AddPrameter("branch_no", branch_no)
                .AddPrameter("pos_id", pos_id)
                .AddPostData<List<string>>(itemNos)
                .Result<System.Data.DataTable>();
        }

    }
}
