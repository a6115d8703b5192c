/*
 * Builds and closes cashier shift handover records in the local database, for both the regular
 * checkout and the plaza checkout center. HandoverInit works out the shift window through
 * GetHandoverTime and makes sure the operator has an open handover row (ch_flag 'N') in
 * selrofen_u_handover. Total then queries the local sales, deposit, voucher, dish and takeout
 * tables into the shared _handoverPrintData model. HandOver takes that model back, closes the open
 * row by setting ch_flag to 'Y', and adds detail and total rows that share the row's int_id and
 * UUID, all handed to a single ExecuteNonQuery call. The plaza methods follow the same open-row
 * then close-row sequence but take their figures from the remote member-type service, and
 * QueryPlazaHandoverHistoryData and GetHandoverPrompt read the stored rows back.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 交班相关处理
    /// </summary>
    public class HandoverService : IHandoverService
    {
        #region 接班对象
        /// <summary>
        /// 系统参数服务
        /// </summary>
        private ISysParameterService _sysParameterService;
        /// <summary>
        /// 交班数据库接口
        /// </summary>
        private IRepository<Handover> _handoverRepository = null;
        private IRepository<SysParameter> _sysParameterRepository = null;
        /// <summary>
        /// Remote service that Total calls, only when the client is online, to fetch order, refund
        /// and checkout records for the shift window.
        /// </summary>
        private IProceedService _proceedService = null;
        /// <summary>
        /// Remote service used by the plaza methods: it supplies the plaza handover figures and
        /// records the card pickup state that PlazaCheckoutCenterHandover sets to "Y" and resets to
        /// "N".
        /// </summary>
        private IVipMemberType _VipMemberTypeService = null;
        #endregion

        #region 字段
        /// <summary>
        /// 需要接班现金
        /// </summary>
        private bool _handoverMoney = false;
        /// <summary>
        /// 盲接标志
        /// </summary>
        private bool _handoverAuto = false;
        /// <summary>
        /// 需要接班员
        /// </summary>
        private bool _handoverOper = false;
        /// <summary>
        /// 交班开始时间
        /// </summary>
        private DateTime? _handBegin = null;
        /// <summary>
        /// 交班结束时间
        /// </summary>
        private DateTime? _handEnd = null;
        /// <summary>
        /// 接班操作员号
        /// </summary>
        private string _successors = string.Empty;
        /// <summary>
        /// 接班操作员名称
        /// </summary>
        private string _successorsName = string.Empty;
        /// <summary>
        /// 交班操作员号
        /// </summary>
        private string _operId = string.Empty;
        /// <summary>
        /// 备用现金
        /// </summary>
        private double _accountAmt = 0;
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo = string.Empty;

        /// <summary>
        /// 总账，判断是否没有数据
        /// </summary>
        private bool _zjflag = false;
        /// <summary>
        /// 会员充值判断
        /// </summary>
        private bool _depositFlag = false;

        /// <summary>
        /// Shared accumulator for one handover. HandoverInit sets its dates and Total fills or adds
        /// to its fields; HandOver replaces it with the model the caller passes in. Because the
        /// same instance is reused, VoucherDetails is only ever appended to, while Details,
        /// CashDetails and CZDetails are reassigned on each Total run.
        /// </summary>
        private HandoverPrintModel _handoverPrintData = new HandoverPrintModel();
        #endregion

        #region 构造函数
        /// <summary>
        /// Wires the local repositories and the remote service proxies. ISysParameterService is
        /// created without a server address, while the other two services use
        /// ClientConfig.Current.ServerAddress.
        /// </summary>
        public HandoverService()
        {
            this._sysParameterService = ServiceProxy.Create<ISysParameterService>();
            // Both local repositories open ClientConfig.Current.ItemDataFile with the configured
            // password, so every SQL statement in this class runs against that one local database
            // through _handoverRepository.DatabaseHelper.
            this._handoverRepository = new LocalRepository<Handover>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            this._sysParameterRepository = new LocalRepository<SysParameter>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _proceedService = ServiceProxy.Create<IProceedService>(ClientConfig.Current.ServerAddress);

            _VipMemberTypeService = ServiceProxy.Create<IVipMemberType>(ClientConfig.Current.ServerAddress);

        }
        #endregion

        #region 接口相关

        /// <summary>
        /// 会员平台 收银交班初始化
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <param name="successors"></param>
        /// <param name="oper"></param>
        /// <param name="accountAmt"></param>
        /// <param name="memo"></param>
        /// <param name="genSetting"></param>
        /// <returns></returns>
        public PlazaCheckoutCenterHandoverModel PlazaCheckoutCenterHandoverInit(
            string plazaCheckoutCenterBranchNo, string dtBeginStr, string dtEndStr, OperatorModel successors, OperatorModel oper, double accountAmt, string memo, SysSettingModel.GeneralSettingModel genSetting)
        {
            // Ensures the operator has an open handover row, then asks the server for the plaza
            // figures of the window. Any exception, including a null oper, is logged and turned
            // into a null result. Database writes made before the failure are not undone.
            try
            {


                // These locals have the same names as the instance fields and hide them, so this
                // method reads and writes none of the class state used by HandoverInit, Total and
                // HandOver.
                string _operId = SqlText(oper.VchOperID.Trim());
                string _operName = SqlText(oper.VchOperator);
                // The date strings go into the SQL as given; only single quotes are doubled and
                // nothing is parsed. Their text is what ends up in dt_begin and dt_end, so the
                // format has to match what later string comparisons on those columns expect.
                string _dtBegin = SqlText(dtBeginStr);
                string _dtEnd = SqlText(dtEndStr);

                // A null successor is stored as empty operator id and name rather than NULL.
                string _successors = SqlText(successors == null ? "" : successors.VchOperID);
                string _successorsName = SqlText(successors == null ? "" : successors.VchOperator);

                double _accountAmt = accountAmt;

                // Same quote doubling as SqlText, written inline.
                string _memo = (memo ?? "").Replace("'", "''");


                // The three settings are read once here. Only the cash and blind-join flags affect
                // what is written below.
                bool _handoverMoney = genSetting.RequiredJoinCash;
                bool _handoverAuto = genSetting.EnableBlindlyJoin;
                bool _handoverOper = genSetting.RequiredJoinOperator;

                string sql = "";
                // iMaxId is the highest int_id in the whole table; iMaxId_0 is first the
                // operator's highest int_id and is later reused for the operator's highest open or
                // closed row.
                long iMaxId = 0;
                long iMaxId_0 = 0;


                // The statement is written with SQLite's ifnull. For other engines every
                // occurrence of the text "ifnull" is swapped for coalesce, the same pattern used
                // throughout this class.
                sql = "select ifnull(Max(int_id),0) from selrofen_u_handover";
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                // With ifnull the query yields 0 for an empty table. The DBNull check covers an
                // engine returning NULL anyway.
                iMaxId = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

                sql = string.Format("select ifnull(Max(int_id),0) from selrofen_u_handover where vch_operid = '{0}'", _operId);
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

                // The later check wins: with both flags set, type becomes "2", not "1". With
                // neither set it stays "0".
                string type = "0";
                if (_handoverMoney) type = "1";
                if (_handoverAuto) type = "2";


                // New ids are global max plus one, not per operator. Example: the table's highest
                // int_id is 41 and the operator has no rows, so row 42 is inserted with ch_flag
                // 'N'.
                if (iMaxId_0 == 0)//如果重来没有交班，则直接交班
                {
                    iMaxId = iMaxId + 1;
                    // The insert fills num_money with the reserve cash, stamps a new UUID from
                    // Extensions.SequentialGUID, and records this POS number in vch_computer. The
                    // new row is always created open ('N').
                    sql = string.Format(@"INSERT INTO selrofen_u_handover ( int_id,vch_operID,dt_begin,dt_end,ch_flag,vch_memo,num_money,ch_type,UUID,vch_opername,vch_accept_opername,vch_accept_operID,vch_computer) VALUES 
                	( {0},'{1}','{2}','{3}','N','{4}',{5},'{6}','{7}','{8}','{9}','{10}','{11}' ) ",
                                        iMaxId,
                                        _operId,
                                       _dtBegin, _dtEnd,
                                        _memo,
                                        _accountAmt,
                                        type,
                                        Extensions.SequentialGUID(Guid.NewGuid()),
                                        _operName,
                                        _successorsName,
                                        _successors,
                                        (ClientConfig.Current.PosNo));

                    _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                }
                else
                {
                    // The operator already has rows. An existing open row with an id no higher
                    // than the global max is reused as is, and nothing is inserted.
                    sql = string.Format("select ifnull(Max(int_id),0) from selrofen_u_handover where ch_flag = 'N' and vch_operid = '{0}'", _operId);
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sql = sql.Replace("ifnull", "coalesce");
                    }
                    tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                    iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);
                    // Only when no usable open row exists is a new one created, and only if the
                    // operator has at least one closed ('Y') row. Example: the operator's rows 10
                    // and 20 are both 'Y' and the global max is 25, so row 26 is inserted as 'N'.
                    // If the operator has rows but none flagged 'N' or 'Y', no row is inserted.
                    if (iMaxId_0 <= 0 || iMaxId_0 > iMaxId)
                    {
                        sql = string.Format(@"select ifnull(Max(int_id),0) from selrofen_u_handover 
                                where ch_flag = 'Y' and vch_operid = '{0}'", _operId);
                        if (!ClientConfig.Current.IsSqlite)
                        {
                            sql = sql.Replace("ifnull", "coalesce");
                        }
                        tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                        iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

                        // Reaching this test with a closed row present leads to the insert.
                        // Otherwise the method goes on with no open row, and the close step later
                        // fails to find one.
                        if (iMaxId_0 > 0 && iMaxId_0 <= iMaxId)
                        {
                            iMaxId = iMaxId + 1;
                            sql = string.Format(@"INSERT INTO selrofen_u_handover  
                                            ( int_id,vch_operID,dt_begin,dt_end,ch_flag,vch_memo,num_money,ch_type,UUID,vch_opername,vch_accept_opername,vch_accept_operID,vch_computer)  
                                        VALUES 
                                            ({0},'{1}','{2}','{3}','N','{4}',{5},'{6}','{7}','{8}','{9}','{10}','{11}')",
                                                            iMaxId,
                                                            _operId,
                                                            _dtBegin, _dtEnd,
                                                            _memo,
                                                            _accountAmt,
                                                            type,
                                                            Extensions.SequentialGUID(Guid.NewGuid()), _operName,
                                                            _successorsName,
                                                            _successors,
                                                            (ClientConfig.Current.PosNo));
                            _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                        }
                    }
                }

                //如果就是手动和自动盲接。则待其他信息查询完毕后，再更新这些接班信息
                if (!_handoverMoney && !_handoverAuto)
                {
                    // Inside this branch type is always "0", because both flags are false. The
                    // update touches every open row of the operator, not only the newest: it sets
                    // the successor, clears num_money to NULL and sets the type.
                    sql = string.Format(@"update selrofen_u_handover 
                                          set vch_accept_operID ='{1}',vch_accept_opername = '{2}' ,num_money = null,ch_type = '{0}'
                                          where ch_flag = 'N' and vch_operID = '{3}' ", type, _successors, _successorsName, _operId);
                    _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                }
                // The server query gets the trimmed raw operator id and the unescaped date
                // strings. Its result, which may be null, is returned unchanged.
                var queryResult = _VipMemberTypeService.QueryPlazaCenterHandoverInfo(plazaCheckoutCenterBranchNo, oper.VchOperID.Trim(), dtBeginStr, dtEndStr);


                return queryResult;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers see failure only as a null
                // return.
                Logger.ErrorLog("PlazaCheckoutCenterHandoverInit 发生异常！", ex);
                return null;
            }
        }

        /// <summary>
        /// 会员平台 收银交班
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="successors"></param>
        /// <param name="memo"></param>
        /// <param name="plazaHandoverModel"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool PlazaCheckoutCenterHandover(
            string operId, OperatorModel successors, string memo, PlazaCheckoutCenterHandoverModel plazaHandoverModel, out string errMsg)
        {
            // errMsg stays empty on success. Each false return sets it, except the one where the
            // local batch reports failure.
            errMsg = "";

            string dtBeginStr = "";
            string dtEndStr = "";
            try
            {
                // A null model is rejected before anything is written locally or on the server.
                if (plazaHandoverModel == null)
                {
                    errMsg = "数据异常：交班信息数据丢失！";
                    return false;
                }
                // The handover time is stamped into the model in an invariant "yyyy-MM-dd
                // HH:mm:ss" form; the same value is sent to the server as the pickup handover
                // time.
                plazaHandoverModel.DtHandoverStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                dtBeginStr = plazaHandoverModel.DtBeginStr;
                dtEndStr = plazaHandoverModel.DtEndStr;


                // Successor id and name become empty strings when no successor is given, and are
                // escaped for the SQL text below.
                string _successors = SqlText(successors == null ? "" : successors.VchOperID);
                string _successorsName = SqlText(successors == null ? "" : successors.VchOperator);

                string _memo = (memo ?? "").Replace("'", "''");
                string _operId = SqlText(operId);
                string _dtBegin = SqlText(dtBeginStr);
                string _dtEnd = SqlText(dtEndStr);

                long iMaxId_0 = 0;

                // Finds the operator's newest open row, normally the one
                // PlazaCheckoutCenterHandoverInit created or reused. The query gives 0 when there
                // is none, and the UUID lookup then finds no row.
                string sql = string.Format(@"Select ifnull(Max(int_id),0)
                            from selrofen_u_handover where ch_flag = 'N' and vch_operid = '{0}'", _operId);
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (tmpObj != DBNull.Value) iMaxId_0 = Convert.ToInt64(tmpObj);


                string guid = string.Empty;
                // The open row's UUID is copied onto every detail and total row, which is how
                // QueryPlazaHandoverHistoryData finds them again. When the lookup yields DBNull,
                // the method returns before contacting the server.
                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("Select uuid from selrofen_u_handover where ch_flag = 'N' and  int_id = {0} and vch_operid = '{1}' ", iMaxId_0, _operId), CommandType.Text);
                if (tmpObj != DBNull.Value)
                {
                    guid = tmpObj.ToString();
                }
                else
                {
                    errMsg = "数据异常：未检测到本次交班的记录信息（selrofen_u_handover中ch_flag为【N】的记录）！";
                    return false;
                }

                // The batch is a dictionary keyed by SQL text with null parameters. Dictionary.Add
                // throws on a duplicate key, so two identical statements, such as two detail items
                // with the same label and amount, end in the catch block.
                IDictionary<string, DbParameter[]> sqlParamsDic = new Dictionary<string, DbParameter[]>();


                #region 本地 selrofen_u_handover

                // The server-side card pickup record is marked "Y" before any local write. If
                // anything after this fails, the catch block sends "N" to undo it. A failed local
                // batch also sends "N" before returning false.
                bool bUpdatePickCardResult = _VipMemberTypeService.UpdatePickupVipCardInfo(plazaHandoverModel.CheckoutCenterBranchNo, operId, dtBeginStr, dtEndStr, plazaHandoverModel.DtHandoverStr, "Y");

                // If the server refuses the pickup update, nothing local has been queued for
                // execution yet, so returning false here leaves both sides unchanged.
                if (!bUpdatePickCardResult)
                {
                    errMsg = "领卡交班信息更新失败！";
                    return false;
                }

                //交班时更新接班人信息
                sql = string.Format(@"   UPDATE  selrofen_u_handover
                                                            SET     dt_begin = '{0}' ,
                                                                    dt_end = '{1}' ,
                                                                    ch_flag = 'Y' ,
                                                                    vch_accept_operID = '{2}' ,
                                                                    vch_memo = '{3}' ,
                                                                    num_reserve = {4} ,--备用金额
                                                                    num_handtotal = {5} ,--上缴金额
                                                                    num_handalready = {6} ,--已缴金额（收银缴款中取，本次暂不支持该功能，默认0）
                                                                    num_handmoney = {7} ,--本次应缴
                                                                    num_diffmoney = {8} ,--差额 = 实缴金额 - 本次应缴金额
                                                                    vch_accept_opername = '{9}' , --交班时的接班人
                                                                    num_money = '{10}'   -- 实缴金额
                                                            WHERE   int_id = {11}
                                                                    AND vch_operID = '{12}'",
                                                                    _dtBegin,
                                                                    _dtEnd, _successors, _memo,
                                                                    plazaHandoverModel.PettyCash,    //固定PettyCash --2018/6/22
                                                                    plazaHandoverModel.HandinCostAmt,
                                                                    plazaHandoverModel.AlreadyHandinAmt,
                                                                    plazaHandoverModel.NeedHandinAmt,
                                                                    plazaHandoverModel.CurrentHandinDifferAmt,
                                                                    _successorsName,
                                                                    plazaHandoverModel.RealHandinAmt,
                                                                    iMaxId_0, _operId);
                // This update closes the open row. It writes the window, the successor, the memo
                // and the five money figures from the model, then sets ch_flag to 'Y', matching on
                // int_id and operator id.
                sqlParamsDic.Add(sql, null);



                #endregion

                #region 备用金本地交班标识 selrofen_standby_money

                // Standby-money rows of this operator dated inside the window are flagged 'Y'. The
                // bounds are the same strings written into the handover row.
                sql = string.Format(@"  update selrofen_standby_money 
                                                    set ch_flag = 'Y' 
                                                    where vch_operid = '{0}' and dt_operdate >= '{1}' and  dt_operdate <= '{2}'  ",
                                                 _operId, _dtBegin, _dtEnd);
                sqlParamsDic.Add(sql, null);

                #endregion

                #region 明细：selrofen_u_handover_detail

                // 明细对象
                if (plazaHandoverModel.CheckoutDetailList != null && plazaHandoverModel.CheckoutDetailList.Count > 0)
                {
                    // One detail row per checkout detail item: vch_paymode holds the pay mode
                    // label, int_count is 0, CostAmt goes into both amount columns and
                    // vch_membertype is empty.
                    foreach (var detailItem in plazaHandoverModel.CheckoutDetailList)
                    {
                        sql = string.Format(@"INSERT  INTO selrofen_u_handover_detail
                                                                    ( int_id ,
                                                                      vch_paymode ,
                                                                      int_count ,
                                                                      num_amount ,
                                                                      num_original ,
                                                                      UUID ,
                                                                      vch_computer,
                                                                      vch_membertype
                                                                    )
                                                            VALUES  ( {0} ,
                                                                      '{1}' ,
                                                                      {2} ,
                                                                      {3} ,
                                                                      {4} ,
                                                                      '{5}' ,
                                                                      '{6}' ,
                                                                      '{7}'
                                                                    )",
                                                iMaxId_0, SqlText(detailItem.PaymodeNoAndName),
                                                0, detailItem.CostAmt, detailItem.CostAmt,
                                                guid, ClientConfig.Current.PosNo, "");

                        sqlParamsDic.Add(sql, null);
                    }
                }
                



                // 卡信息
                if (plazaHandoverModel.MemberTypeList != null && plazaHandoverModel.MemberTypeList.Count > 0)
                {
                    foreach (var memberTypeItem in plazaHandoverModel.MemberTypeList)
                    {
                        // Only member types used by the plaza are stored. These rows leave
                        // vch_paymode empty and fill vch_membertype; the history reader uses which
                        // of the two columns is filled to tell the two kinds apart.
                        if (memberTypeItem.IsPlazaUse)
                        {
                            sql = string.Format(@"INSERT  INTO selrofen_u_handover_detail
                                                                    ( int_id ,
                                                                      vch_paymode ,
                                                                      int_count ,
                                                                      num_amount ,
                                                                      num_original ,
                                                                      UUID ,
                                                                      vch_computer,
                                                                      vch_membertype
                                                                    )
                                                            VALUES  ( {0} ,
                                                                      '{1}' ,
                                                                      {2} ,
                                                                      {3} ,
                                                                      {4} ,
                                                                      '{5}' ,
                                                                      '{6}' ,
                                                                      '{7}'
                                                                    )",
                                                iMaxId_0, "",
                                                memberTypeItem.PlazaCheckoutCardNum, memberTypeItem.PlazaCostAmt,
                                                memberTypeItem.PlazaCostAmt, guid, ClientConfig.Current.PosNo,
                                                SqlText(memberTypeItem.TypenameAndNo));

                            sqlParamsDic.Add(sql, null);
                        }
                    }
                }

                #endregion

                #region 统计：selrofen_u_handover_total
                // Five total rows are written, numbered 1 to 5. The label texts in vch_item and
                // vch_item2, including the trailing colon, are the exact keys
                // QueryPlazaHandoverHistoryData switches on, so changing one here breaks reading
                // old handovers back.
                int tmpRow = 1;
                // Amounts are formatted with "0.00" and written as quoted text, as are the card
                // counts in this row.
                sql = string.Format(@"INSERT  INTO selrofen_u_handover_total
                                                        ( int_id ,
                                                          int_row ,
                                                          vch_item ,
                                                          num_amount ,
                                                          vch_item2 ,
                                                          num_amount2 ,
                                                          UUID ,
                                                          vch_computer
                                                        )
                                                VALUES  ( {0} ,
                                                          {1} ,
                                                          '{2}' ,
                                                          '{3}' ,
                                                          '{4}' ,
                                                          '{5}' ,
                                                          '{6}' ,
                                                          '{7}'
                                                        )",
                                    iMaxId_0,
                                    tmpRow,                                   
                                    "备用金额:",
                                    plazaHandoverModel.PettyCash.ToString("0.00"),
                                    "备用卡数:",
                                    plazaHandoverModel.SpareCardCnt.ToString(),
                                    guid,
                                    ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                tmpRow = tmpRow + 1;
                sql = string.Format(@"INSERT  INTO selrofen_u_handover_total
                                                        ( int_id ,
                                                          int_row ,
                                                          vch_item ,
                                                          num_amount ,
                                                          vch_item2 ,
                                                          num_amount2 ,
                                                          UUID ,
                                                          vch_computer
                                                        )
                                                VALUES  ( {0} ,
                                                          {1} ,
                                                          '{2}' ,
                                                          '{3}' ,
                                                          '{4}' ,
                                                          '{5}' ,
                                                          '{6}' ,
                                                          '{7}'
                                                        )",
                                   iMaxId_0,
                                   tmpRow,                                   
                                   "充值金额:",
                                   plazaHandoverModel.DepositeAmt.ToString("0.00"),
                                   "发卡数量:",
                                   plazaHandoverModel.SendCardCnt.ToString(),
                                   guid,
                                   ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                tmpRow = tmpRow + 1;
                // Here the refund card count is written as an unquoted number, unlike the quoted
                // count in the first two rows.
                sql = string.Format(@"INSERT  INTO selrofen_u_handover_total
                                                        ( int_id ,
                                                          int_row ,
                                                          vch_item ,
                                                          num_amount ,
                                                          vch_item2 ,
                                                          num_amount2 ,
                                                          UUID ,
                                                          vch_computer
                                                        )
                                                VALUES  ( {0} ,
                                                          {1} ,
                                                          '{2}' ,
                                                          '{3}' ,
                                                          '{4}' ,
                                                          {5} ,
                                                          '{6}' ,
                                                          '{7}'
                                                        )",
                                    iMaxId_0,
                                    tmpRow,                                    
                                    "退卡金额:",
                                    plazaHandoverModel.RefundCardAmt.ToString("0.00"),
                                    "退卡数量:",
                                    plazaHandoverModel.RefundCardCnt,
                                    guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                tmpRow = tmpRow + 1;
                sql = string.Format(@"INSERT  INTO selrofen_u_handover_total
                                                        ( int_id ,
                                                          int_row ,
                                                          vch_item ,
                                                          num_amount ,
                                                          vch_item2 ,
                                                          num_amount2 ,
                                                          UUID ,
                                                          vch_computer
                                                        )
                                                VALUES  ( {0} ,
                                                          {1} ,
                                                          '{2}' ,
                                                          '{3}' ,
                                                          '{4}' ,
                                                          '{5}' ,
                                                          '{6}' ,
                                                          '{7}'
                                                        )",
                                    iMaxId_0,
                                    tmpRow,                                   
                                    "上缴押金:",
                                    plazaHandoverModel.HandinBaseAmt.ToString("0.00"),
                                    "上缴卡数:",
                                    plazaHandoverModel.HandinCardCnt,
                                    guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                tmpRow = tmpRow + 1;
                // The last row has no second item: vch_item2 is empty and num_amount2 is "0".
                sql = string.Format(@"INSERT  INTO selrofen_u_handover_total
                                                        ( int_id ,
                                                          int_row ,
                                                          vch_item ,
                                                          num_amount ,
                                                          vch_item2 ,
                                                          num_amount2 ,
                                                          UUID ,
                                                          vch_computer
                                                        )
                                                VALUES  ( {0} ,
                                                          {1} ,
                                                          '{2}' ,
                                                          '{3}' ,
                                                          '{4}' ,
                                                          '{5}' ,
                                                          '{6}' ,
                                                          '{7}'
                                                        )",
                                    iMaxId_0,
                                    tmpRow,                                   
                                    "上缴金额:",
                                    plazaHandoverModel.HandinCostAmt.ToString("0.00"),
                                    "",
                                    "0",
                                    guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                #endregion


                // The batch's success flag is the method's result. On failure the server pickup
                // record is set back to "N" with an empty handover time before returning false,
                // and errMsg stays empty.
                bool bLocalResult = _handoverRepository.DatabaseHelper.ExecuteNonQuery(sqlParamsDic);
                if (!bLocalResult)
                {
                    this._VipMemberTypeService.UpdatePickupVipCardInfo(plazaHandoverModel.CheckoutCenterBranchNo, operId, dtBeginStr, dtEndStr, "", "N");
                }
                return bLocalResult;
            }
            catch (Exception ex)
            {
                // The undo is sent for every exception, including one raised after a failed pickup
                // update or before the server was contacted at all. An exception thrown by this
                // undo call itself is not caught and leaves the method.
                this._VipMemberTypeService.UpdatePickupVipCardInfo(plazaHandoverModel.CheckoutCenterBranchNo, operId, dtBeginStr, dtEndStr, "", "N");

                Logger.ErrorLog("PlazaCheckoutCenterHandover 发生异常！", ex);
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 查询会员平台 收银交班历史信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public PlazaCheckoutCenterHandoverModel QueryPlazaHandoverHistoryData(string uuid)
        {
            try
            {

                // Builds a fresh model flagged as history, so the figures below come from the
                // stored rows rather than from the server.
                PlazaCheckoutCenterHandoverModel model = new PlazaCheckoutCenterHandoverModel();
                model.IsHistoryData = true;//是历史数据标识
                string sql = "";
                // 1查询明细数据
                sql = string.Format(@"   SELECT int_id as Id
		                                        ,vch_paymode as Paymode
		                                        ,int_count as Count
		                                        ,num_amount as Amount
		                                        ,num_original as Original
		                                        ,ch_upflag as Upflag
		                                        ,uuid as UUID
		                                        ,vch_computer as Computer
                                                ,vch_membertype AS MemberTypeNameAndNo
	                                      FROM selrofen_u_handover_detail 
                                          WHERE uuid = '{0}' ", SqlText(uuid));

                // Reads every detail row stored under the handover's UUID; the column aliases map
                // onto HandoverDetailModel properties.
                var detailList = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverDetailModel>(sql,
                        CommandType.Text);

                // 构建部分信息

                if (detailList != null && detailList.Count > 0)
                {
                    foreach (var detailItem in detailList)
                    {
                        // A row with a pay mode label becomes a checkout detail entry, with a null
                        // amount read as 0. Rows written by PlazaCheckoutCenterHandover fill only
                        // one of the two label columns.
                        if (!string.IsNullOrWhiteSpace(detailItem.Paymode))
                        {
                            model.CheckoutDetailList.Add(new HandoverCheckoutDetailModel()
                            {
                                IsHistoryData = true,
                                PaymodeNoAndNameForHistory = detailItem.Paymode,
                                CostAmt = detailItem.Amount ?? 0
                            });
                        }
                        // A row with a member type label becomes a plaza member type entry. A row
                        // with both labels would land in both lists, and a row with neither is
                        // skipped.
                        if (!string.IsNullOrWhiteSpace(detailItem.MemberTypeNameAndNo))
                        {
                            model.MemberTypeList.Add(new VipMemberTypeModel()
                            {
                                IsPlazaUse = true,
                                IsHistoryDataForPlazaHandover = true,
                                TypenameAndNoForHistory = detailItem.MemberTypeNameAndNo,
                                PlazaCheckoutCardNum = detailItem.Count ?? 0,
                                PlazaCostAmtForHistory = detailItem.Amount ?? 0
                            });
                        }
                    }
                }



                // 2查询统计数据
                sql = string.Format(@"  SELECT  int_id  as Id,
                                                int_row AS Row,
                                                vch_item AS Item,
                                                num_amount AS Amount,
                                                vch_item2 AS Item2,
                                                num_amount2 AS Amount2,
                                                int_height AS Height,
                                                ch_upflag AS Upflag,
                                                uuid AS UUID,
                                                vch_computer AS Computer
                                        FROM    selrofen_u_handover_total
                                        WHERE   uuid = '{0}' ", SqlText(uuid));
                // Reads the total rows stored under the same UUID.
                var totalList = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverTotalModel>(sql, CommandType.Text);
                if (totalList != null && totalList.Count > 0)
                {
                    foreach (var totalItem in totalList)
                    {
                        if (!string.IsNullOrWhiteSpace(totalItem.Item))
                        {
                            // The cases match the labels written by PlazaCheckoutCenterHandover.
                            // The "上缴金额:" row is recognised but not read back, and any unknown
                            // label is ignored.
                            switch (totalItem.Item)
                            {
                                case "备用金额:":
                                    model.PettyCash = totalItem.Amount.TryDec();
                                    break;
                                case "充值金额:":
                                    model.DepositeAmtForHistory = totalItem.Amount.TryDec();
                                    break;
                                case "退卡金额:":
                                    model.RefundCardAmtForHistory = totalItem.Amount.TryDec();
                                    break;
                                case "上缴押金:":
                                    model.HandinBaseAmtForHistory = totalItem.Amount.TryDec();
                                    break;
                                case "上缴金额:":
                                    break;
                                default:
                                    break;
                            }
                        }

                        // The second item column holds counts, converted with TryInt. Its "上缴卡数:"
                        // entry is skipped like the one above.
                        if (!string.IsNullOrWhiteSpace(totalItem.Item2))
                        {
                            switch (totalItem.Item2)
                            {
                                case "备用卡数:":
                                    model.SpareCardCnt = totalItem.Amount2.TryInt();
                                    break;
                                case "发卡数量:":
                                    model.SendCardCnt = totalItem.Amount2.TryInt();
                                    break;
                                case "退卡数量:":
                                    model.RefundCardCnt = totalItem.Amount2.TryInt();
                                    break;
                                case "上缴卡数:":  //已缴现金卡数量，此处不计算
                                    break;
                                default:
                                    break;
                            }
                        }


                    }
                }



                // Even when no rows match the UUID, an empty history model is returned; null means
                // an exception occurred.
                return model;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("QueryPlazaHandoverHistoryData", ex);
                return null;
            }
        }


        #endregion

        #region 原来的老接口

        /// <summary>
        /// 获取交班时间
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public DateTime? GetHandoverTime(string operId)
        {
            // Returns the end of the operator's newest closed handover, or null when there is
            // none. ifnull(x, null) just returns x, and the stored operator id is trimmed before
            // comparing.
            string sql = string.Format("Select ifnull(max(dt_end),null) from selrofen_u_handover where trim(vch_operID) = '{0}' and ch_flag = 'Y'", SqlText(operId));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (tmpObj == null || tmpObj == DBNull.Value)
            {
                return null;
            }
            // Convert.ToDateTime also accepts a text column value, parsing it with the current
            // culture.
            return Convert.ToDateTime(tmpObj);
        }
        /// <summary>
        /// 获取交班时间
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        public void GetHandoverTime(string operId, out DateTime? beginTime, out DateTime? endTime)
        {
            DateTime? ht = null;
            DateTime? minCheckoutTime = null;
            DateTime? minDepositTime = null;
            DateTime? minDiversionTime = null;
            DateTime? minStartWorkTime = null;

            // endTime is always the current time, and beginTime is guaranteed non-null by the last
            // line. HandoverInit relies on this when it calls .Value on both.
            beginTime = null;
            endTime = DateTime.Now;

            // This overload compares vch_operID without trimming, unlike the one above.
            string sql = string.Format("Select ifnull(max(dt_end),null) from selrofen_u_handover where vch_operID = '{0}' and ch_flag = 'Y'", SqlText(operId));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (!(tmpObj == DBNull.Value))
            {
                ht = Convert.ToDateTime(tmpObj);
            }
            // With no closed handover, the shift start is taken from the operator's earliest
            // activity across several tables.
            if (!ht.HasValue)
            {
                // Earliest deposit by the operator.
                sql = string.Format("Select Min(dt_operdate) from t_mhq_deposit where vch_operID = '{0}'", SqlText(operId));

                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (!(tmpObj == DBNull.Value))
                    minDepositTime = Convert.ToDateTime(tmpObj);
                // Earliest checkout payment row; it seeds beginTime directly.
                sql = string.Format("select Min(dt_operdate) from selrofen_u_checkout_detail where vch_operid = '{0}'", SqlText(operId));

                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (!(tmpObj == DBNull.Value))
                {
                    beginTime = Convert.ToDateTime(tmpObj);
                }

                // Earliest time across checkout masters and ordered dishes, combined through a
                // UNION.
                sql = string.Format(@"SELECT min(dt_operdate) FROM 
                                    (select Min(dt_operdate) as dt_operdate  from selrofen_u_checkout_master where vch_operid = '{0}' union SELECT Min(dt_operdate) as dt_operdate FROM selrofen_u_orderdish WHERE vch_operid = '{0}'  ) a",
                                                           SqlText(operId));
                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (!(tmpObj == DBNull.Value))
                    minDiversionTime = Convert.ToDateTime(tmpObj);


                // Earliest standby money not yet handed over, expense flow or other flow.
                sql = string.Format(@"SELECT min(dt_operdate) FROM 
	                                    (
		                                    SELECT Min(dt_operdate) as dt_operdate FROM selrofen_standby_money WHERE vch_operid = '{0}' and ch_flag = 'N'
		                                    UNION
		                                    SELECT Min(dt_operdate) as dt_operdate FROM selrofen_u_expens_flow WHERE vch_operID = '{0}'
		                                    UNION
		                                    SELECT Min(dt_operdate) as dt_operdate FROM selrofen_u_other WHERE vch_operID = '{0}'
	                                    ) a "
                    , SqlText(operId));
                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (!(tmpObj == DBNull.Value))
                    minStartWorkTime = Convert.ToDateTime(tmpObj);
                // Every missing value is set to endTime, so the comparisons below never meet a
                // null.
                if (!beginTime.HasValue) beginTime = endTime;
                if (!minCheckoutTime.HasValue) minCheckoutTime = endTime;
                if (!minDepositTime.HasValue) minDepositTime = endTime;
                if (!minDiversionTime.HasValue) minDiversionTime = endTime;
                if (!minStartWorkTime.HasValue) minStartWorkTime = endTime;
                // All values equal to endTime means no activity was found anywhere, and the window
                // becomes zero length at the current time. minCheckoutTime is never read from the
                // database, so it is always endTime here.
                if (minCheckoutTime == minDepositTime && minDepositTime == minDiversionTime &&
                    minDiversionTime == beginTime && beginTime == endTime && endTime == minStartWorkTime)
                {
                    _zjflag = false;
                }
                else
                {
                    // beginTime ends as the earliest found time, except that a deposit sets it
                    // five minutes before the deposit. Example: earliest payment 10:00 and
                    // earliest deposit 09:50 give 09:45; a later value of 09:40 from the other
                    // sources would still replace it.
                    if (beginTime > minCheckoutTime) beginTime = minCheckoutTime;
                    if (beginTime > minDepositTime) beginTime = Convert.ToDateTime(minDepositTime).AddMinutes(-5);

                    if (beginTime > minDiversionTime) beginTime = minDiversionTime;
                    // This step runs after the deposit adjustment, so an earlier start-work time
                    // overrides the five-minute margin.
                    if (beginTime > minStartWorkTime) beginTime = minStartWorkTime;

                    //缺省当充值时间小于最小单据时间时 时间往前面置5分钟
                    _depositFlag = true;
                }
            }
            else
            {
                // The window starts one second after the last closed handover. Later queries use
                // inclusive bounds, so a record stamped exactly at the old end, such as 18:00:00,
                // stays in the previous shift while 18:00:01 opens the new one.
                beginTime = ht.Value.AddSeconds(1);
            }
            // Final guard that keeps beginTime non-null in every path.
            if (!beginTime.HasValue) beginTime = endTime;
        }


        /// <summary>
        /// 初始化 交班信息
        /// </summary>
        /// <returns>操作成功返回交班数据；否则返回 null</returns>
        public HandoverPrintModel HandoverInit(OperatorModel successors, OperatorModel oper, double accountAmt, string memo, SysSettingModel.GeneralSettingModel genSetting, string dtStart = "", string dtEnd = "")
        {
            // These instance fields are what Total and HandOver read later, so HandoverInit, or
            // HandOver, must run before Total. A null oper throws here and is not caught.
            _successors = SqlText(successors == null ? "" : successors.VchOperID);
            _successorsName = SqlText(successors == null ? "" : successors.VchOperator);
            _operId = oper.VchOperID.Trim();
            _accountAmt = accountAmt;
            _memo = (memo ?? "").Replace("'", "''");
            _handoverMoney = genSetting.RequiredJoinCash;
            _handoverAuto = genSetting.EnableBlindlyJoin;
            _handoverOper = genSetting.RequiredJoinOperator;
            // The computed window is replaced only when both strings are non-empty; a single given
            // string is ignored. Convert.ToDateTime throws on text it cannot parse.
            GetHandoverTime(_operId, out _handBegin, out _handEnd);
            if (dtStart != "" && dtEnd != "")  //查占用 时间间隔
            {
                _handBegin = Convert.ToDateTime(dtStart);
                _handEnd = Convert.ToDateTime(dtEnd);
            }
            // The window is copied into the print model, which is what HandOver later reads the
            // dates back from.
            _handoverPrintData.HandBeginDate = _handBegin;
            _handoverPrintData.HandEndDate = _handEnd;
            string sql = "";
            long iMaxId = 0;
            long iMaxId_0 = 0;
            string guid = string.Empty;
            // Escaped copies for SQL text. The _operId field keeps the raw trimmed id, and Total
            // escapes it again on its own.
            string operIdText = SqlText(_operId);
            string operNameText = SqlText(oper.VchOperator);


            #region 主表cybr_u_handover
            // Same open-row rules as PlazaCheckoutCenterHandoverInit: insert with global max plus
            // one when the operator has no rows, reuse an open row, or insert after a closed one.
            sql = "select ifnull(Max(int_id),0) from selrofen_u_handover";
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            iMaxId = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

            sql = string.Format("select ifnull(Max(int_id),0) from selrofen_u_handover where vch_operid = '{0}'", operIdText);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

            string type = "0";
            if (_handoverMoney) type = "1";
            if (_handoverAuto) type = "2";


            // Here the dates are formatted from the window values instead of being passed through
            // as strings.
            if (iMaxId_0 == 0)//如果重来没有交班，则直接交班
            {
                iMaxId = iMaxId + 1;
                sql = string.Format(@"INSERT INTO selrofen_u_handover ( int_id,vch_operID,dt_begin,dt_end,ch_flag,vch_memo,num_money,ch_type,UUID,vch_opername,vch_accept_opername,vch_accept_operID,vch_computer) VALUES 
                	( {0},'{1}','{2}','{3}','N','{4}',{5},'{6}','{7}','{8}','{9}','{10}','{11}' ) ",
                                    iMaxId,
                                    operIdText,
                                    _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                                    _memo,
                                    _accountAmt,
                                    type,
                                    Extensions.SequentialGUID(Guid.NewGuid()),
                                    operNameText,
                                    _successorsName,
                                    _successors,
                                    (ClientConfig.Current.PosNo));

                _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
            }
            else
            {
                // Looks for an existing open row of the operator; a valid one is reused and
                // nothing is inserted.
                sql = string.Format("select ifnull(Max(int_id),0) from selrofen_u_handover where ch_flag = 'N' and vch_operid = '{0}'", operIdText);
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);
                if (iMaxId_0 <= 0 || iMaxId_0 > iMaxId)
                {
                    sql = string.Format(@"select ifnull(Max(int_id),0) from selrofen_u_handover 
                                where ch_flag = 'Y' and vch_operid = '{0}'", operIdText);
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sql = sql.Replace("ifnull", "coalesce");
                    }
                    tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                    iMaxId_0 = tmpObj == DBNull.Value ? 0 : Convert.ToInt64(tmpObj);

                    // A new open row is created only when the operator already has a closed row
                    // and no usable open one.
                    if (iMaxId_0 > 0 && iMaxId_0 <= iMaxId)
                    {
                        iMaxId = iMaxId + 1;
                        sql = string.Format(@"INSERT INTO selrofen_u_handover  
                                            ( int_id,vch_operID,dt_begin,dt_end,ch_flag,vch_memo,num_money,ch_type,UUID,vch_opername,vch_accept_opername,vch_accept_operID,vch_computer)  
                                        VALUES 
                                            ({0},'{1}','{2}','{3}','N','{4}',{5},'{6}','{7}','{8}','{9}','{10}','{11}')",
                                                            iMaxId,
                                                            operIdText,
                                                            _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                                                            _memo,
                                                            _accountAmt,
                                                            type,
                                                            Extensions.SequentialGUID(Guid.NewGuid()), operNameText,
                                                            _successorsName,
                                                            _successors,
                                                            (ClientConfig.Current.PosNo));
                        _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                    }
                }
            }

            //如果就是手动和自动盲接。则待其他信息查询完毕后，再更新这些接班信息
            if (!_handoverMoney && !_handoverAuto)
            {
                // Runs only when both cash and blind joining are off, so type is always "0" here.
                // Every open row of the operator receives the successor and a NULL num_money.
                sql = string.Format(@"update selrofen_u_handover 
                                          set vch_accept_operID ='{1}',vch_accept_opername = '{2}' ,num_money = null,ch_type = '{0}'
                                          where ch_flag = 'N' and vch_operID = '{3}' ", type, _successors, _successorsName, operIdText);
                _handoverRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
            }
            #endregion
            // Total aggregates the window into _handoverPrintData. An exception from it is not
            // caught here and leaves the method after the open row has already been written.
            Total();
            //微餐厅3接口调用收银群查询交班信息
            try
            {
                // The ticket figures are fetched only when online. A failure is logged and
                // swallowed, so the ticket fields keep whatever values the model already held.
                if (ClientConfig.Current.IsOnLine)
                {
                    var _vipMemberCurAmountService = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                    decimal tickCost = 0, tickBuyCost = 0, tickEleCost = 0, tickDishCost = 0;
                    _vipMemberCurAmountService.QueryMemberWct3UserTicketData(ClientConfig.Current.BranchNo, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), out tickCost, out tickBuyCost, out tickDishCost, out tickEleCost);

                    _handoverPrintData.EleTicketAmount = tickEleCost;
                    _handoverPrintData.EleTicketBuyAmount = tickDishCost;
                    _handoverPrintData.DishTicketAmout = tickBuyCost;
                    _handoverPrintData.DishTicketByAmount = tickCost;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }

            // The returned model is the instance's own field, so later HandoverInit or Total calls
            // on this service change the same object.
            return _handoverPrintData;
        }



        /// <summary>
        /// Depends on _operId, _handBegin and _handEnd being set beforehand; a null _handBegin or
        /// _handEnd makes .Value throw. Each section runs one query against the local tables for
        /// this operator and window and stores the result in _handoverPrintData.
        /// </summary>
        public void Total()
        {
            // Escaped local copy that hides the field for the rest of the method.
            string _operId = SqlText(this._operId);
            // These three totals are reset because later steps only add to them with +=; every
            // other field is assigned directly.
            _handoverPrintData.ReceivedMoeny = 0;
            _handoverPrintData.unReceivedMoeny = 0;
            _handoverPrintData.InvoiceAmt = 0;


            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Per pay mode totals over paid bills (ch_state 'Y') in the window, excluding rows
            // marked with ch_errordeal 'Y'. Amounts are scaled by 100 before summing, and RmbAmt
            // applies the pay mode rate. Pay mode '00' subtracts num_change_rmb rather than
            // num_change. The orderno alias turns '88' into 'ZZZ' so that it sorts last, and
            // ticketfaceamt multiplies face value by the voucher count for kind '2'.
            string sql = string.Format(@"SELECT DISTINCT a.ch_paymodeno as PayNo ,
                                                        c.ch_type as ChType,
                                                        c.vch_paymode as PayName ,
                                                        count(*) as PayNum,
                                                        --kwl:计算的时候先*100求sum后再/100已解决sqlite中计算精度的问题。
                                                        ifnull(sum((num_payamount*100 - num_change*100) * c.num_rate)/100,0)*1.00 as RmbAmt, --人民币实收
                                                        ifnull(sum(num_realamount*100)/100,0) * 1.00 as RealAmount,
                                                        ifnull(sum(num_amount_diff),0)*1.00 as AmountDiff,  --误差
                                                        CASE WHEN a.ch_paymodeno = '00'
                                                             THEN ifnull(SUM( num_payamount*100 - num_change_rmb*100 )/100,
                                                                         0) * 1.00
                                                             ELSE ifnull(SUM( num_payamount*100 - num_change*100 )/100 , 0)
                                                                  * 1.00
                                                        END AS FaceAmt,   --原币金额 
                                                        case when a.ch_paymodeno = '88' then 'ZZZ' else a.ch_paymodeno end  as orderno,
                                                        SUM (CASE WHEN a.ch_paymodeno = '88' AND a.ch_kind = '2' THEN  ifnull( CAST ( a.vch_voucherno AS INTEGER ) * a.num_face, 0 ) * 1.00 WHEN a.ch_paymodeno = '88' AND a.ch_kind = '1' THEN  ifnull( a.num_face, 0 ) * 1.00 ELSE 0 END ) AS ticketfaceamt --代金券面额      
                                                        from selrofen_u_checkout_detail a ,
                                                        selrofen_u_checkout_master b,
                                                        selrofen_bt_paymode c
                                            WHERE (a.ch_payno = b.ch_payno) 
                                                    AND a.ch_paymodeno = c.ch_paymodeno
		                                            and ifnull(a.ch_errordeal,'N') <> 'Y'
		                                            and b.ch_state = 'Y' 
		                                            AND b.dt_operdate BETWEEN '{0}' and  '{1}'
		                                            and b.vch_operID = '{2}' 
		                                    Group by a.ch_paymodeno,
                                                     c.vch_paymode,
                                                     c.ch_type 
                                            order by orderno,
                                                     payno", _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            // The second engine gets coalesce; every ifnull in this long statement is replaced by
            // the one call.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            // Details is replaced by this query's rows. Everything later that adds to Details
            // builds on this list.
            _handoverPrintData.Details = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverPrintDetailModel>(sql, CommandType.Text);
            // Pay mode "02" is the card row that may be split below.
            var card = _handoverPrintData.Details.FirstOrDefault(d => d.PayNo == "02");
            var reCard = _sysParameterService.GetSysParmsValue("RechargeCardFlag");
            double Recharge = 0;
            // With the RechargeCardFlag parameter set to "1", the card row is split into real and
            // gift parts. Example: card RmbAmt 300 and summed num_payrealamount 250 give a real
            // row of 250 and a gift row of 50.
            if (reCard == "1" && card != null)   //充值卡实收实际收款
            {
                string sqlCard = string.Format(@"SELECT sum(a.num_payrealamount)
  FROM selrofen_u_checkout_detail a,
       selrofen_u_checkout_master b
 WHERE (a.ch_payno = b.ch_payno) AND 
       ifnull(a.ch_errordeal, 'N') <> 'Y' AND 
       b.ch_state = 'Y' AND 
       a.ch_paymodeno = '02' AND 
       b.dt_operdate BETWEEN '{0}' AND '{1}' AND 
       b.vch_operID = '{2}'", Convert.ToDateTime(_handBegin).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(_handEnd).ToString("yyyy-MM-dd HH:mm:ss"), _operId);
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlCard = sqlCard.Replace("ifnull", "coalesce");
                }
                // Sums the real paid amount of the "02" payments using the same bill filters as
                // the main query.
                Recharge = Convert.ToDouble(_handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlCard, CommandType.Text));
                _handoverPrintData.Details.Add(new EVMETOR.Middleware.Models.Pos.HandoverPrintDetailModel()
                {
                    PayNo = card.PayNo,
                    ChType = card.ChType,
                    PayName = "充值卡实收",
                    PayNum = card.PayNum,
                    RmbAmt = Recharge,
                    RealAmount = Recharge,
                    AmountDiff = 0,
                    FaceAmt = Recharge
                });
                // The gift part is the card's RmbAmt minus the real part and is written into all
                // three amount fields.
                _handoverPrintData.Details.Add(new EVMETOR.Middleware.Models.Pos.HandoverPrintDetailModel()
                {
                    PayNo = card.PayNo,
                    ChType = card.ChType,
                    PayName = "充值卡赠送",
                    PayNum = card.PayNum,
                    RmbAmt = card.RmbAmt - Recharge,
                    RealAmount = card.RmbAmt - Recharge,
                    AmountDiff = 0,
                    FaceAmt = card.RmbAmt - Recharge
                });
                // The original row is removed so that the card total is not shown twice. Both new
                // rows keep PayNo "02" and still count toward BusinessMoeny.
                _handoverPrintData.Details.Remove(card);
            }

            //查询每班次上缴的现金金额和票数


            string cashSql = string.Format(@"
                                SELECT  a.ch_paymodeno AS paymodeno ,
                                        c.vch_paymode AS payNo ,
                                        COUNT(*) AS PayNum ,
                                        SUM(CASE WHEN a.ch_paymodeno = '00' THEN 0
                                                 ELSE num_change_rmb
                                            END) AS change_rmb ,
                                        ISNULL(SUM(num_realamount), 0) * 1.00 AS RealAmount ,
                                        SUM(num_amount_diff) AS amount_diff ,
                                        SUM(( CASE WHEN a.ch_paymodeno = '88'
                                                        AND a.ch_kind = '2'
                                                   THEN num_face *  CAST( vch_voucherno as INT)
                                                   WHEN a.ch_paymodeno = '00'
                                                         THEN ISNULL( num_payamount*100 - num_change_rmb*100 ,
                                                                     0)/100 * 1.00
                                                         ELSE ISNULL( num_payamount*100 - num_change*100  , 0)/100
                                                              * 1.00
                                                    END )) AS RmbAmt
                                FROM    selrofen_u_checkout_detail a LEFT JOIN selrofen_bt_paymode c ON a.ch_paymodeno = c.ch_paymodeno ,
                                        selrofen_u_checkout_master b
                                WHERE   a.ch_payno = b.ch_payno
                                        AND ifnull(a.ch_errordeal, 'N') <> 'Y'
                                        AND b.ch_state = 'Y'  
                                        AND b.dt_operdate BETWEEN '{0}' and  '{1}' 
                                        AND b.vch_operID = '{2}' 
                                GROUP BY a.ch_paymodeno ,
                                        vch_paymode ", _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                cashSql = cashSql.Replace("ifnull", "coalesce");
            }
            _handoverPrintData.CashDetails = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverPrintDetailModel>(sql, CommandType.Text);

            //查询每班次现金充值卡上缴的金额和票数
            sql = string.Format(@"SELECT  ch_pay_mode AS PayNo ,
                                    b.vch_paymode AS PayName ,
                                    SUM(count) AS PayNum ,
                                    SUM(ifnull(num_deposit, 0)) AS RmbAmt ,
                                    SUM(ifnull(num_realamount, 0)) AS RealAmount
                            FROM    ( SELECT    ch_pay_mode ,
                                                COUNT(*) AS count ,
                                                ifnull(SUM(num_deposit), 0) AS num_deposit ,
                                                ifnull(SUM(num_realamount), 0) AS num_realamount
                                      FROM      t_mhq_deposit 
                                      WHERE     ( dt_operdate BETWEEN '{0}'
                                                              AND     '{1}' )
                                                AND vch_operID = '{2}' 
                                                AND ch_deposit_mode IN ( '1', '2', '6', '8', 'a', 'e' )
                                      GROUP BY  ch_pay_mode
                                    ) a
                                    LEFT JOIN selrofen_bt_paymode b ON a.ch_pay_mode = b.ch_paymodeno
                            GROUP BY ch_pay_mode ,
                                    vch_paymode", _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Deposits grouped by pay mode for the listed deposit modes. The inner query counts
            // and sums per pay mode, and the outer one adds the pay mode name.
            _handoverPrintData.CZDetails = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverPrintDetailModel>(sql, CommandType.Text);

            string[] exceptNo = new string[] { "XX", "YY", "ZZ" };
            // BusinessMoeny is computed here, before the deposit merge and the online order
            // adjustments below add to Details, so neither of those changes it.
            _handoverPrintData.BusinessMoeny = _handoverPrintData.Details.Where(d => !exceptNo.Contains(d.PayNo)).Sum(d => d.RealAmount);//跑单，免单，抹零单并没有付款方式，
            //所以抛开不计

            //现金券信息汇总
            sql = string.Format(@"select ifnull(a.vch_vouchername,a.vch_no) as vch_vouchername,
                                    sum(1) as int_count,
                                    sum(a.num_realamount*100)/100 as num_realamount,
                                    (case a.ch_kind when '2' then sum (case a.ch_kind when '2' then ifnull(a.num_face,0.00)* cast(ifnull(a.vch_voucherno,'0') as INTEGER)   else 0 end ) 
                                                                  when '1' then sum (case a.ch_kind when '1' then ifnull(a.num_face,0.00) else 0 end) else 0.00 end) as num_face, (case a.ch_kind when '2' then sum(case a.ch_kind when '2' then ifnull(a.num_buyamt,0.00)* cast(ifnull(a.vch_voucherno,'0') as INTEGER)   else 0 end )                               when '1' then sum (case a.ch_kind when '1' then ifnull(a.num_buyamt,0.00) else 0 end ) else 0.00  end) as num_card_remain
                                    from selrofen_u_checkout_detail a,selrofen_u_checkout_master b
                                    where (a.ch_payno = b.ch_payno) 
                                    and ifnull(a.ch_errordeal,'N') <> 'Y'
                                    and b.ch_state = 'Y' 
                                    and a.ch_paymodeno ='88' 
                                    and a.dt_operdate between '{0}' and '{1}'
                                    and a.vch_operID = '{2}'
                                    group by a.vch_no,a.ch_paymodeno,a.vch_vouchername,a.ch_kind",
                _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Voucher payments (pay mode '88') grouped by voucher. The name falls back to vch_no,
            // kind '2' multiplies face and buy amounts by the count in vch_voucherno, and the date
            // and operator filters apply to the payment row rather than the bill.
            var dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            //获取电子券数量
            if (dt != null)
            {
                foreach (DataRow voucherRow in dt.Rows)
                {
                    HandoverPrintDetailModel tmpDetailItem = new HandoverPrintDetailModel();
                    // Each voucher row maps num_face to FaceAmt and puts num_card_remain into
                    // AmountDiff.
                    tmpDetailItem.PayNum = voucherRow["int_count"].ToString().TryInt();
                    tmpDetailItem.RealAmount = Convert.ToDouble(voucherRow["num_realamount"]);
                    tmpDetailItem.FaceAmt = Convert.ToDouble(voucherRow["num_face"]);
                    tmpDetailItem.AmountDiff = Convert.ToDouble(voucherRow["num_card_remain"]);
                    tmpDetailItem.PayName = voucherRow["vch_vouchername"].ToString();
                    // Added to the existing VoucherDetails list, which this method never clears.
                    _handoverPrintData.VoucherDetails.Add(tmpDetailItem);
                }
            }

            //餐厅销售统计
            sql = string.Format(@"SELECT (select vch_seriesname from selrofen_bt_dish_series WHERE ch_seriesno=b.ch_seriesno) AS SeriseName,
       SUM(a.num_num - a.num_back) AS Num,
       ROUND(SUM(CASE a.ch_presentflag WHEN 'Y' THEN 0 ELSE ( (a.num_num - a.num_back) * a.num_price*100 + a.num_price_add*100)/100 * a.int_discount * 0.01 END), 2) AS Amount
  FROM selrofen_u_orderdish a,
       v_bt_dish b,
       selrofen_u_checkout_master c
 WHERE (trim(a.ch_dishno) = trim(b.ch_dishno) AND ifnull(a.vch_spec, '') = ifnull(b.vch_spec,'')) AND 
       a.ch_payno = c.ch_payno AND 
       trim(a.ch_dishno) not in ('LSC99','lsc99','88888') AND
       c.ch_state = 'Y' AND 
       c.dt_operdate >= '{0}' AND 
       c.dt_operdate <= '{1}' AND 
       c.vch_operID = '{2}'
 GROUP BY b.ch_seriesno
 ORDER BY b.ch_seriesno;
SELECT '临时菜' AS SeriseName,
       ifnull(SUM(a.num_num - a.num_back),0) AS Num,
       ifnull(ROUND(SUM(CASE a.ch_presentflag WHEN 'Y' THEN 0 ELSE ( (a.num_num - a.num_back) * a.num_price*100 + a.num_price_add*100)/100 * a.int_discount * 0.01 END), 2),0) AS Amount
  FROM selrofen_u_orderdish a,
       selrofen_u_checkout_master c
 WHERE a.ch_payno = c.ch_payno AND 
       c.ch_state = 'Y' AND 
	   trim(a.ch_dishno) in ('LSC99','lsc99','88888') AND
       c.dt_operdate >= '{0}' AND 
       c.dt_operdate <= '{1}' AND 
       c.vch_operID = '{2}'",
                Convert.ToDateTime(_handBegin).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(_handEnd).ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Two statements in one call return two tables: sales per dish series excluding the
            // temporary dish codes, and one row for those temporary dishes. Amount is ((num −
            // back) × price × 100 + price_add × 100) / 100 × discount%, with presented dishes
            // counting 0. Example: 3 ordered, 1 returned, price 20, add-on 2 and discount 90 give
            // 37.8.
            var statisticsTables = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataSet(sql, CommandType.Text);
            var _HandoverStatisticsDetail = statisticsTables.Tables[0].ToList<HandoverStatisticsDetailModel>();
            // The second table always has exactly one row, because its aggregates have no GROUP
            // BY. That row is added only when its quantity is above zero.
            if (statisticsTables.Tables[1].Rows[0]["Num"].TryDec() > 0) //有临时菜
            {
                _HandoverStatisticsDetail.Add(statisticsTables.Tables[1].ToList<HandoverStatisticsDetailModel>().FirstOrDefault());
            }

            _handoverPrintData.HandoverStatisticsDetail = _HandoverStatisticsDetail;

            //菜品明细
            sql = string.Format(@"SELECT e.*,b.vch_dishname AS DishName FROM 
                                            (SELECT a.ch_dishno AS DishNo,ifnull(a.vch_spec,'') AS Spec,SUM(a.num_num - a.num_back) AS Num,
                                                    ROUND(SUM(CASE a.ch_presentflag WHEN 'Y' THEN 0 
                                                              ELSE ( (a.num_num - a.num_back) * a.num_price * 100 + a.num_price_add * 100) / 100 * a.int_discount * 0.01 END), 2) 
                                                    AS Amount
                                            FROM selrofen_u_checkout_master c LEFT JOIN selrofen_u_orderdish a ON a.ch_payno=c.ch_payno
                                            WHERE   c.ch_state='Y' 
                                                    AND ifnull(a.ch_dishno, '') != ''  
                                                    AND c.vch_operID = '{2}'   
                                                    AND c.dt_operdate >= '{0}'  
                                                    AND c.dt_operdate <= '{1}'  
                                            GROUP BY a.ch_dishno,ifnull(a.vch_spec,'')   
                                )e 
                                left JOIN selrofen_bt_dish b ON trim(e.DishNo) = trim(b.ch_dishno) ORDER BY b.ch_typeno,b.ch_dishno", Convert.ToDateTime(_handBegin).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(_handEnd).ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Sales per dish code and spec from paid bills, with the dish name joined on trimmed
            // codes and ordered by dish type and code.
            _handoverPrintData.HandoverStatisticsDetailByDish = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<HandoverStatisticsDetailByDishModel>(sql, CommandType.Text);

            //查询退菜明细
            sql = string.Format(@"SELECT   t1.int_flowID,t1.ch_payno ,
        t1.ch_dishno ,
        v1.vch_dishname ,
        t1.num_back ,
        t1.amt ,
        t1.dt_operdate
FROM    ( SELECT     a.int_flowID,ch_dishno ,
                    num_back ,
                    ( CASE a.ch_presentflag
                        WHEN 'Y' THEN 0
                        ELSE ( a.num_back * a.num_price
                               + ifnull(( SELECT    SUM(num_back
                                                        * num_price_add)
                                          FROM      selrofen_u_orderdish_memo
                                          WHERE     ch_billno = a.ch_billno
                                                    AND ch_tableno = a.ch_tableno
                                                    AND int_id = a.int_id
                                        ), 0.00) ) * a.int_discount * 0.01
                      END ) AS amt ,
                    a.dt_operdate ,
                    a.ch_payno
          FROM      selrofen_u_orderdish a ,
                    selrofen_u_orderdish_log b ,
                    selrofen_u_checkout_master c
          WHERE     a.int_flowID = b.int_orderflow
                    AND a.ch_payno = c.ch_payno
                    AND ( c.ch_state = 'Y'
                          OR c.ch_state = 'T'
                        )
                    AND ( b.ch_type = '1' )
                    AND a.num_back > 0
                    AND a.vch_operID = '{0}'
                    AND c.dt_operdate BETWEEN '{1}' AND '{2}'
          UNION
          SELECT     a.int_flowID,ch_dishno ,
                    num_back ,
                    ( CASE a.ch_presentflag
                        WHEN 'Y' THEN 0
                        ELSE ( a.num_back * a.num_price
                               + ifnull(( SELECT    SUM(num_back
                                                        * num_price_add)
                                          FROM      selrofen_u_orderdish_memo
                                          WHERE     ch_billno = a.ch_billno
                                                    AND ch_tableno = a.ch_tableno
                                                    AND int_id = a.int_id
                                        ), 0.00) ) * a.int_discount * 0.01
                      END ) AS amt ,
                    a.dt_operdate ,
                    a.ch_payno
          FROM      selrofen_u_orderdish a ,
                    selrofen_u_checkout_master c
          WHERE     a.num_back > 0
                    AND a.ch_payno = c.ch_payno
                    AND ( c.ch_state = 'Y'
                          OR c.ch_state = 'T'
                        )
                    AND a.vch_operID = '{0}'
                    AND c.dt_operdate BETWEEN '{1}' AND '{2}'
        ) AS t1
        LEFT JOIN selrofen_bt_dish AS v1 ON TRIM(v1.ch_dishno) = TRIM(t1.ch_dishno)", _operId, Convert.ToDateTime(_handBegin).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(_handEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Returned dishes come from two sets joined by UNION: rows with a log entry of type
            // '1', and all rows with num_back above zero. Bills in state 'Y' or 'T' are included.
            // Amount is (back × price + the memo add-ons) × discount%, with presented dishes
            // counting 0.
            var chargebackDetail = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<DishbackOrChargebackDetailModel>(sql, CommandType.Text);
            // The object initializer runs before Add, so the count and sums cover only the real
            // rows. The last entry is always this summary row, whose numeric fields are zero so it
            // leaves later sums over the list unchanged.
            chargebackDetail.Add(new DishbackOrChargebackDetailModel()
            {
                ch_payno = "退菜/退单次数：" + chargebackDetail.Count,
                vch_dishname = "数量：" + chargebackDetail.Sum(t => t.num_back),
                ChargebackAmt = "金额：" + chargebackDetail.Sum(t => t.amt).ToString("F"),
                ch_dishno = string.Empty,
                amt = 0,
                num_back = 0,
                dt_operdate = DateTime.Now
            });
            _handoverPrintData.DishbackOrChargebackDetail = chargebackDetail;

            //查询退菜汇总数据
            sql = string.Format(@"SELECT  t1.int_flowID,v1.ch_dishno, 
        v1.vch_dishname DishName,
        sum(num_back*100)/100 Num,
       sum(amt*100)/100 Amount
FROM    ( SELECT     a.int_flowID,ch_dishno ,
                    num_back ,
                    ( CASE a.ch_presentflag
                        WHEN 'Y' THEN 0
                        ELSE ( a.num_back * a.num_price
                               + ifnull(( SELECT    SUM(num_back
                                                        * num_price_add)
                                          FROM      selrofen_u_orderdish_memo
                                          WHERE     ch_billno = a.ch_billno
                                                    AND ch_tableno = a.ch_tableno
                                                    AND int_id = a.int_id
                                        ), 0.00) ) * a.int_discount * 0.01
                      END ) AS amt ,
                    a.dt_operdate ,
                    a.ch_payno
          FROM      selrofen_u_orderdish a ,
                    selrofen_u_orderdish_log b ,
                    selrofen_u_checkout_master c
          WHERE     a.int_flowID = b.int_orderflow
                    AND a.ch_payno = c.ch_payno
                    AND ( c.ch_state = 'Y'
                          OR c.ch_state = 'T'
                        )
                    AND ( b.ch_type = '1' )
                    AND a.num_back > 0
                    AND a.vch_operID = '{0}'
                    AND c.dt_operdate BETWEEN '{1}' AND '{2}'
          UNION
          SELECT     a.int_flowID,ch_dishno ,
                    num_back ,
                    ( CASE a.ch_presentflag
                        WHEN 'Y' THEN 0
                        ELSE ( a.num_back * a.num_price
                               + ifnull(( SELECT    SUM(num_back
                                                        * num_price_add)
                                          FROM      selrofen_u_orderdish_memo
                                          WHERE     ch_billno = a.ch_billno
                                                    AND ch_tableno = a.ch_tableno
                                                    AND int_id = a.int_id
                                        ), 0.00) ) * a.int_discount * 0.01
                      END ) AS amt ,
                    a.dt_operdate ,
                    a.ch_payno
          FROM      selrofen_u_orderdish a ,
                    selrofen_u_checkout_master c
          WHERE     a.num_back > 0
                    AND a.ch_payno = c.ch_payno
                    AND ( c.ch_state = 'Y'
                          OR c.ch_state = 'T'
                        )
                    AND a.vch_operID = '{0}'
                    AND c.dt_operdate BETWEEN '{1}' AND '{2}'
        ) AS t1
        LEFT JOIN selrofen_bt_dish AS v1 ON TRIM(v1.ch_dishno) = TRIM(t1.ch_dishno)
        group by  v1.ch_dishno, v1.vch_dishname,t1.int_flowID", _operId, Convert.ToDateTime(_handBegin).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(_handEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Returned dish totals per dish and flow id, built from the same two sets as the
            // detail query.
            _handoverPrintData.DishbackOrChargebackTotail = _handoverRepository.DatabaseHelper.ExecuteQueryAsList<DishbackOrChargebackTotailModel>(sql, CommandType.Text);

            //查询交班时充值卡的金额
            sql = string.Format(@" select ch_pay_mode as PayNo,b.vch_paymode as PayName,b.ch_type,count(*) as PayNum,0.00 as ChangeRmbAmt,ifnull(sum(num_realamount*100)/100,0)*1.00 AS RmbAmt,0.00 as AmountDiff,ifnull(sum(num_deposit*100)/100,0)*1.00 AS FaceAmt
                                FROM t_mhq_deposit a ,selrofen_bt_paymode b
                                WHERE a.ch_pay_mode = b.ch_paymodeno  and 
	                                ( a.ch_deposit_mode IN ('1','2','6','8','a','e') or (a.ch_deposit_mode ='5' and a.vch_memo like '%挂失退现转结%' ))
	                                AND vch_operID = '{2}'
	                                AND dt_operdate BETWEEN '{0}' and  '{1}'
	                             Group by ch_pay_mode,b.vch_paymode,b.ch_type", _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), _operId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Deposit amounts per pay mode for the listed deposit modes, plus mode '5' rows whose
            // memo contains the given phrase. RmbAmt holds the real amount and FaceAmt the
            // deposited amount.
            var cardRecharge = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (cardRecharge != null)
            {
                foreach (DataRow dr in cardRecharge.Rows)
                {
                    // A deposit row whose trimmed pay mode already appears in Details adds its
                    // amounts to that entry without raising PayNum. Otherwise a new entry is
                    // added, with PayNum taken from the row count.
                    var HandoverPrintDetail = _handoverPrintData.Details.ToList().Find(x => x.PayNo.Trim() == dr["PayNo"].ToString().Trim());
                    if (HandoverPrintDetail != null)
                    {
                        HandoverPrintDetail.RmbAmt += Convert.ToDouble(dr["RmbAmt"]);
                        HandoverPrintDetail.FaceAmt += Convert.ToDouble(dr["FaceAmt"]);
                        HandoverPrintDetail.RealAmount += Convert.ToDouble(dr["RmbAmt"]);
                    }
                    else
                    {
                        // ChangeRmbAmt and AmountDiff both come from the query's constant 0.00.
                        var tmpDetailItem = new HandoverPrintDetailModel()
                        {
                            PayNo = dr["PayNo"].ToString(),
                            ChType = dr["ch_type"].ToString(),
                            PayNum = long.Parse(dr["PayNum"].ToString()),
                            RmbAmt = Convert.ToDouble(dr["RmbAmt"]),
                            FaceAmt = Convert.ToDouble(dr["FaceAmt"]),
                            RealAmount = Convert.ToDouble(dr["RmbAmt"]),
                            ChangeRmbAmt = Convert.ToDouble(dr["ChangeRmbAmt"]),
                            AmountDiff = Convert.ToDouble(dr["ChangeRmbAmt"]),
                            PayName = dr["PayName"].ToString()
                        };
                        _handoverPrintData.Details.Add(tmpDetailItem);
                    }
                }
                // Totals over all deposit rows; HandOver writes the member deposit total row only
                // when DepositAmt is non-zero.
                _handoverPrintData.DepositRealAmt = cardRecharge.Rows.OfType<DataRow>().Sum(r => Convert.ToDouble(r["RmbAmt"]));
                _handoverPrintData.DepositAmt = cardRecharge.Rows.OfType<DataRow>().Sum(r => Convert.ToDouble(r["FaceAmt"]));
            }
            //统计订货明细，按部门开单日期付款类型统计
            //包含订座和外带的相关逻辑

            if (ClientConfig.Current.IsOnLine)
            {
                // The server returns lists keyed by strings; the branches below read keys "1" for
                // orders, "2" for refunds, "3" for checkouts and "4" for checkout returns, and a
                // missing key leaves its list null.
                var orderDictionary = _proceedService.GetProceedByTime(_handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), ClientConfig.Current.BranchNo, _operId);
                if (orderDictionary != null && orderDictionary.Count > 0)
                {

                    decimal djAmt = 0;
                    decimal checkoutAmt = 0;
                    //处理订货
                    IList<ProceedModel> orderList = new List<ProceedModel>();
                    // TryGetValue replaces the pre-made list with null when the key is absent,
                    // which the next check handles.
                    orderDictionary.TryGetValue("1", out orderList);
                    if (orderList != null && orderList.Count > 0)
                    {
                        orderList.ToList().ForEach(p =>
                        {

                            //支付状态不为“作废”
                            if (p.Status != "3")
                            {

                                decimal orderAmt = p.OrderAmt.TryDec();
                                djAmt += orderAmt;
                                AccountSumCheckoutDetailsEdit(p.ReceivedFlag, p.PaymodeNo, p.PayModeName, p.PayModeType, orderAmt, orderAmt, orderAmt);
                            }
                        });
                    }

                    //处理退货
                    IList<ProceedModel> refundList = new List<ProceedModel>();
                    orderDictionary.TryGetValue("2", out refundList);
                    if (refundList != null && refundList.Count > 0)
                    {
                        refundList.ToList().ForEach(p =>
                        {
                            // Refunds are subtracted. Example: an order of 100 and a refund of 30
                            // on the same pay mode give Proceed_DJ 70, and the Details entry gains
                            // a net 70 with PayNum raised by 2.
                            decimal orderAmt = p.OrderAmt.TryDec();
                            djAmt -= orderAmt;
                            AccountSumCheckoutDetailsEdit(p.ReceivedFlag, p.PaymodeNo, p.PayModeName, p.PayModeType, -orderAmt, -orderAmt, -orderAmt);
                        });
                    }
                    // 处理消费
                    IList<ProceedModel> checkoutList = new List<ProceedModel>();
                    orderDictionary.TryGetValue("3", out checkoutList);
                    if (checkoutList != null && checkoutList.Count > 0)
                    {
                        // DataType "1" uses the receivable amount and the _TakeDish pay mode
                        // fields, and DataType "2" uses OrderAmt and the plain fields. Any other
                        // DataType adds nothing.
                        checkoutList.ToList().ForEach(p =>
                        {
                            //订台消费数据
                            if (p.DataType == "1")
                            {
                                decimal orderAmt = p.ReceivableOrderAmt.TryDec();
                                checkoutAmt += orderAmt;
                                AccountSumCheckoutDetailsEdit(p.ReceivedFlag_TakeDish, p.PaymodeNo_TakeDish, p.PayModeName_TakeDish, p.PayModeType_TakeDish, orderAmt, orderAmt, orderAmt);
                            }
                            //外带单消费数据
                            if (p.DataType == "2")
                            {
                                decimal orderAmt = p.OrderAmt.TryDec();
                                checkoutAmt += orderAmt;
                                AccountSumCheckoutDetailsEdit(p.ReceivedFlag, p.PaymodeNo, p.PayModeName, p.PayModeType, orderAmt, orderAmt, orderAmt);
                            }
                        });
                    }

                    // 处理消费退还
                    IList<ProceedModel> checkoutBackList = new List<ProceedModel>();
                    orderDictionary.TryGetValue("4", out checkoutBackList);
                    if (checkoutBackList != null && checkoutBackList.Count > 0)
                    {
                        checkoutBackList.ToList().ForEach(p =>
                        {
                            // Checkout returns are added with the sign the service sends, so they
                            // lower the totals only if ReceivableOrderAmt arrives negative.
                            decimal orderAmt = p.ReceivableOrderAmt.TryDec();
                            checkoutAmt += orderAmt;
                            AccountSumCheckoutDetailsEdit(p.ReceivedFlag_TakeDish, p.PaymodeNo_TakeDish, p.PayModeName_TakeDish, p.PayModeType_TakeDish, orderAmt, orderAmt, orderAmt);
                        });
                    }

                    // 汇总订金及消费信息
                    this._handoverPrintData.Proceed_DJ = djAmt;
                    this._handoverPrintData.Proceed_PayRealAmt = checkoutAmt;
                }
            }

            //备用金
            sql = string.Format(@" select ifnull(sum(num_money*100)/100,0)
                                from selrofen_standby_money
                                where vch_operid = '{0}' and dt_operdate >=  '{1}' and dt_operdate <=  '{2}' ", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // Sums all standby money in the window, whatever its ch_flag.
            if (!(tmpObj == DBNull.Value)) _handoverPrintData.StandbyMoney = Convert.ToDouble(tmpObj);
            //上缴款
            sql = string.Format(@"Select ifnull(sum(num_amount*100)/100,0) from selrofen_u_handin
                                where vch_operid = '{0}' and dt_operdate >=  '{1}' and dt_operdate <=  '{2}'   ", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // Handed-in cash in the window; HandOver writes this value into num_handalready.
            if (!(tmpObj == DBNull.Value)) _handoverPrintData.HandinAmt = Convert.ToDouble(tmpObj);
            //其他流入
            sql = string.Format(@"select ifnull(sum(num_amount*100)/100,0),count(*) 
                                from selrofen_u_other 
                                where ch_type ='2' and vch_operID =  '{0}' 
                                and (dt_operdate >=  '{1}' and dt_operdate <=  '{2}' )", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // An aggregate without GROUP BY always returns one row, so Rows[0] exists whenever
                // a table comes back.
                _handoverPrintData.OtherFeeAmt = Convert.ToDouble(dt.Rows[0][0]);
                _handoverPrintData.OtherFeeNum = Convert.ToInt64(dt.Rows[0][1]);
            }
            //应缴管理费
            sql = string.Format(@"select ifnull(sum(num_amount*100)/100,0),count(*)
                                FROM selrofen_u_expens_flow 
                                where vch_operID = '{0}'   AND dt_operdate between  '{1}' and '{2}' ", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // The expense sum is stored negated as an outflow. Example: expenses totalling 50
                // give ManageFeeAmt −50, and HandOver writes that negative value.
                _handoverPrintData.ManageFeeAmt = -Convert.ToDouble(dt.Rows[0][0]);
                _handoverPrintData.ManageFeeNum = Convert.ToInt64(dt.Rows[0][1]);
            }
            //小数处理
            //对于现金小数处理不管找零误差都作为误差金额。
            sql = string.Format(@"Select ifnull(count(a.ch_paymodeno),0),ifnull(sum(a.num_change_rmb*100 + a.num_amount_diff*100)/100,0) 
                                from selrofen_u_checkout_detail a,selrofen_u_checkout_master b where (a.ch_payno = b.ch_payno) and ifnull(a.ch_errordeal,'N') <> 'Y'
                                    and b.vch_operID = '{0}' 
	                                and b.ch_state = 'Y' and b.dt_operdate >= '{1}' and b.dt_operdate <= '{2}'
	                                and num_rate <> 1", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Counts payment rows whose num_rate is not 1 and sums their RMB change plus the
            // amount difference; HandOver writes a negative change row when this is above zero.
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                _handoverPrintData.ChangeRmbNum = Convert.ToInt64(dt.Rows[0][0]);
                _handoverPrintData.ChangeRmbAmt = Convert.ToDouble(dt.Rows[0][1]);
            }
            //销售金额（原价金额）
            sql = string.Format(@"select sum((case a.ch_suitflag when 'P' then 0 else  a.num_price_org1 end )* ( a.num_num- a.num_back)+ a.num_price_add + a.num_allowance) 
                                  from selrofen_u_orderdish a,selrofen_u_checkout_master b
                                  where  a.ch_payno=b.ch_payno and  (b.vch_operID = '{0}') 
                                         and (b.dt_operdate >= '{1}' and b.dt_operdate <= '{2}' )", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // The original price total ignores bill state. Set-meal rows flagged 'P' count 0
                // for price, and the add-on and allowance are added once per row. A NULL sum
                // becomes 0.
                _handoverPrintData.OrgAmt = Convert.ToDouble(dt.Rows[0][0] == DBNull.Value ? 0 : dt.Rows[0][0]);
            }
            //优惠金额,按照账单上的顺序呢：
            sql = string.Format(@"Select  ifnull(sum((num_cost)*100)/100,0)
                                          ,ifnull(sum(num_discount*100)/100,0)
                                          ,ifnull(sum(num_present*100)/100,0)
                                          ,ifnull(sum(num_invoice*100)/100,0)
                                          ,ifnull(sum(num_gift*100)/100,0)
                                          ,ifnull(sum(num_allowance*100)/100,0)
                                from selrofen_u_checkout_master
                                where (vch_operID = '{0}') 
                                      and (dt_operdate >= '{1}' and dt_operdate <= '{2}' )
                                      and ch_state = 'Y'", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // Bill-level totals in the SELECT order. Invoice is added onto the amount already
                // gathered, while the others overwrite.
                this._handoverPrintData.CostAmt = Convert.ToDouble(dt.Rows[0][0]);
                this._handoverPrintData.DiscountAmt = Convert.ToDouble(dt.Rows[0][1]);
                this._handoverPrintData.PresentAmt = Convert.ToDouble(dt.Rows[0][2]);
                this._handoverPrintData.InvoiceAmt += Convert.ToDouble(dt.Rows[0][3]);
                this._handoverPrintData.GiftAmt = Convert.ToDouble(dt.Rows[0][4]);
                this._handoverPrintData.AllowanceAmt = Convert.ToDouble(dt.Rows[0][5]);
            }
            // 其他发票信息
            sql = string.Format(@"Select ifnull(sum(d.num_realamount*100)/100,0)
                                from selrofen_u_checkout_master m ,  
                                selrofen_u_checkout_detail d ,     
                                selrofen_bt_paymode p 
                                where (m.ch_payno = d.ch_payno)  AND p.ch_paymodeno =d.ch_paymodeno                                
                                and ifnull(d.ch_errordeal,'N') <> 'Y'                                
                                and m.ch_state = 'Y'                                 
                                and m.vch_operID = '{0}'  
                                and m.dt_operdate BETWEEN '{1}' and  '{2}'                       
                                and ifnull(p.ch_receivedflag,'N')= 'Y'", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // Restaurant income counts pay modes whose ch_receivedflag is 'Y'. With the card
                // split active, the gift part moves from this total to the one below. Example:
                // received 1000 including a 50 gift gives 950 here, with 50 added to
                // unReceivedMoeny.
                this._handoverPrintData.ReceivedMoeny += Convert.ToDouble(dt.Rows[0][0]);
                if (reCard == "1" && card != null)//充值卡实收实际收款
                {
                    var tmp = _handoverPrintData.Details.FirstOrDefault(d => d.PayName == "充值卡赠送");
                    if (tmp != null)
                    {
                        this._handoverPrintData.ReceivedMoeny -= tmp.RealAmount;
                    }
                }

            }


            sql = string.Format(@"Select ifnull(sum(d.num_realamount*100)/100,0)
                                from selrofen_u_checkout_master m ,  
                                selrofen_u_checkout_detail d ,     
                                selrofen_bt_paymode p 
                                where (m.ch_payno = d.ch_payno)  AND p.ch_paymodeno =d.ch_paymodeno                                
                                and ifnull(d.ch_errordeal,'N') <> 'Y'                                
                                and m.ch_state = 'Y'                                 
                                and m.vch_operID = '{0}'  
                                and m.dt_operdate BETWEEN '{1}' and  '{2}'                       
                                and ifnull(p.ch_receivedflag,'N')<> 'Y'", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                // Mirror of the step above: the gift part of the card row is added to income not
                // counted as restaurant income.
                this._handoverPrintData.unReceivedMoeny += Convert.ToDouble(dt.Rows[0][0]);
                if (reCard == "1" && card != null)//充值卡实收实际收款
                {
                    var tmp = _handoverPrintData.Details.FirstOrDefault(d => d.PayName == "充值卡赠送");
                    if (tmp != null)
                    {
                        this._handoverPrintData.unReceivedMoeny += tmp.RealAmount;
                    }
                }

            }


            //实发发票
            sql = string.Format(@"select ifnull(sum(num_real*100)/100,0) 
                                from selrofen_u_gift_extend where ch_type = 'I' and vch_operid = '{0}' 
                                and dt_operdate >=  '{1}' and dt_operdate <=  '{2}'", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // Invoices actually issued are gift-extend rows of type 'I'.
            if (!(tmpObj == DBNull.Value)) _handoverPrintData.InvoiceRealAmt = Convert.ToDouble(tmpObj);
            //已发礼券
            sql = string.Format(@" SELECT ifnull(sum(num_real*100)/100,0) FROM selrofen_u_gift_extend 
                                          WHERE ch_type='G' AND vch_operID='{0}'
                                           and (dt_operdate >= '{1}' and dt_operdate <= '{2}' ) ", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // Gift vouchers actually issued are gift-extend rows of type 'G'.
            if (!(tmpObj == DBNull.Value)) _handoverPrintData.GiftRealAmt = Convert.ToDouble(tmpObj);

            //结账桌数及人数
            sql = string.Format(@"   SELECT count(a.ch_tableno),
                                           ifnull(sum(a.int_person), 0) 
                                      FROM (
                                               SELECT  ch_payno,
                                                       ch_tableno,
                                                       int_person
                                                 FROM selrofen_u_table nolock
                                           ) a,
                                           selrofen_u_checkout_master b 
                                     WHERE a.ch_payno = b.ch_payno AND 
                                           b.ch_state = 'Y' AND 
                                           b.dt_operdate >= '{1}' AND 
                                           b.dt_operdate <= '{2}' AND
                                           b.vch_operid = '{0}'", _operId, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // Counts the table rows of paid bills and sums their guests. A bill with several table
            // rows counts once per row.
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                _handoverPrintData.TableNum = Convert.ToInt64(dt.Rows[0][0]);
                _handoverPrintData.PersonNum = Convert.ToInt64(dt.Rows[0][1]);
            }

            //外卖：统计只包含“已成功付款”的记录
            DateTime? tstart = null;
            // Start of the takeout window: the earlier of the shift start and the first paid
            // takeout, moved later to the last closed handover end when that is later. Example:
            // shift start 14:00:01, first takeout 09:00 and last end 14:00:00 give 14:00:00.
            DateTime? lastBig = null;
            DateTime? maxEnd = null;
            sql = string.Format(@"select min(dt_operdate) from selrofen_u_togo
                    where ch_payflag = 'Y' and ch_payno is not null and vch_operid = '{0}'", _operId);
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (!(tmpObj == DBNull.Value)) tstart = Convert.ToDateTime(tmpObj);
            // A lifted comparison with a null DateTime? is false, so with no paid takeout the
            // window starts at _handBegin.
            if (_handBegin > tstart) lastBig = tstart;
            else lastBig = _handBegin;

            sql = string.Format(@"select max(dt_end) from selrofen_u_handover where vch_operID = '{0}' and ch_flag = 'Y'", _operId);
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (!(tmpObj == DBNull.Value)) maxEnd = Convert.ToDateTime(tmpObj);
            // With no closed handover, maxEnd stays null, the comparison is false, and lastBig
            // keeps its value.
            if (maxEnd > lastBig) lastBig = maxEnd;
            // Sums payment amounts over the payment rows of paid takeout bills and counts distinct
            // bill numbers; a bill paid in two payment rows adds both amounts but counts once.
            sql = string.Format(@"Select ifnull(sum( c.num_payamount*100)/100,0), COUNT(distinct(a.ch_billno))
                    from selrofen_u_togo a, selrofen_u_checkout_master b,selrofen_u_checkout_detail c
                    where a.ch_payno = b.ch_payno and b.vch_operID = '{0}' 
                    and a.ch_payflag = 'Y' and b.ch_state = 'Y' and b.ch_payno=c.ch_payno
                    and (b.dt_operdate >= '{1}' and b.dt_operdate <= '{2}' )", _operId, lastBig.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            dt = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (dt != null)
            {
                _handoverPrintData.TogoAmt = Convert.ToDouble(dt.Rows[0][0]);
                _handoverPrintData.TogoNum = Convert.ToInt64(dt.Rows[0][1]);
            }

            // The same takeout totals grouped by order origin, with each ch_origin code mapped to
            // a display label and unknown codes to a catch-all label.
            sql = string.Format(@"Select case when a.ch_origin='MT' then '美团' when a.ch_origin='EL' then '饿了么' when a.ch_origin='BD' then '百度' when a.ch_origin='WO' then '扫码' when a.ch_origin='WS' then '微订单' when a.ch_origin='XX' then '门店外卖' else '其它外卖' end as origin,cast(ifnull(sum(c.num_payamount * 100) / 100, 0)as decimal(10,4)) AS money, COUNT(distinct(a.ch_billno)) as num
                    from selrofen_u_togo a, selrofen_u_checkout_master b,selrofen_u_checkout_detail c
                    where a.ch_payno = b.ch_payno and b.vch_operID = '{0}' 
                    and a.ch_payflag = 'Y' and b.ch_state = 'Y' and b.ch_payno=c.ch_payno
                    and (b.dt_operdate >= '{1}' and b.dt_operdate <= '{2}' ) group by a.ch_origin having num>0", _operId, lastBig.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                // The other engine also gets the HAVING condition written without the column
                // alias.
                sql = sql.Replace("ifnull", "coalesce").Replace("having num>0", "having count(1)>0");
            }
            // HandOver writes one total row per row of this table.
            _handoverPrintData.TogoDetail = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
        }

        /// <summary>
        /// Adds one amount to the Details entry of the trimmed pay mode number, raising its PayNum
        /// by 1, or creates the entry with PayNum 1. costAmt goes into RmbAmt and realAmt into
        /// RealAmount.
        /// </summary>
        private void AccountSumCheckoutDetailsEdit(string isReceivedFlag, string payModeNo, string payModeName, string payModeType, decimal costAmt, decimal faceAmt, decimal realAmt)
        {
            var model = this._handoverPrintData.Details.ToList<HandoverPrintDetailModel>().Find(x => x.PayNo.Trim() == payModeNo.Trim());
            if (model != null)
            {
                model.RmbAmt += Convert.ToDouble(costAmt);
                model.FaceAmt += Convert.ToDouble(faceAmt);
                model.RealAmount += Convert.ToDouble(realAmt);
                model.PayNum += 1;
            }
            else
            {
                model = new HandoverPrintDetailModel()
                {

                    PayNo = payModeNo,
                    ChType = payModeType,
                    PayNum = 1,
                    RmbAmt = Convert.ToDouble(costAmt),
                    FaceAmt = Convert.ToDouble(faceAmt),
                    RealAmount = Convert.ToDouble(realAmt),
                    ChangeRmbAmt = 0,
                    AmountDiff = 0,
                    PayName = payModeName
                };
                _handoverPrintData.Details.Add(model);
            }

            // A flag of "Y" in any case counts as restaurant income; a blank or other flag counts
            // as non-restaurant income. Example: flag "y" with 80 adds 80 to ReceivedMoeny.
            if (!string.IsNullOrWhiteSpace(isReceivedFlag) && isReceivedFlag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
            {
                this._handoverPrintData.ReceivedMoeny += Convert.ToDouble(realAmt);
            }
            else
            {
                this._handoverPrintData.unReceivedMoeny += Convert.ToDouble(realAmt);
            }
            // Every amount passed in, negative refunds included, also changes the invoice total.
            this._handoverPrintData.InvoiceAmt += Convert.ToDouble(realAmt);
        }


        /// <summary>
        /// 转义 SQL 字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each quote is doubled, so "a'b" becomes "a''b".
            return (value ?? "").Replace("'", "''");
        }

        public void Detail()
        {

        }

        public void Back()
        {
        }

        public void Allowance()
        {
        }

        public void Cash()
        {
        }

        public void Deposit()
        {
        }

        public void Autohand()
        {
        }

        /// <summary>
        /// 交班操作
        /// </summary>
        /// <returns>交班成功返回 true；否则返回 false</returns>
        public bool HandOver(string operId, OperatorModel successors, string memo, HandoverPrintModel handoverPrintData)
        {
            // Reloads the instance fields from the arguments and the model that HandoverInit
            // returned. A null HandBeginDate or HandEndDate makes .Value throw when the update is
            // built.
            _operId = operId;
            _handBegin = handoverPrintData.HandBeginDate;
            _handEnd = handoverPrintData.HandEndDate;

            _successors = SqlText(successors == null ? "" : successors.VchOperID);
            _successorsName = SqlText(successors == null ? "" : successors.VchOperator);
            _memo = (memo ?? "").Replace("'", "''");
            // From here on the caller's model, not the one built by Total, supplies every figure
            // written.
            _handoverPrintData = handoverPrintData;
            long iMaxId_0 = 0;
            string operIdText = SqlText(_operId);

            // Finds the operator's newest open row, the one HandoverInit created or reused.
            string sql = string.Format(@"Select ifnull(Max(int_id),0)
                            from selrofen_u_handover where ch_flag = 'N' and vch_operid = '{0}'", operIdText);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (!(tmpObj == DBNull.Value)) iMaxId_0 = Convert.ToInt64(tmpObj);

            string guid = string.Empty;
            // The open row's UUID links the detail and total rows written below.
            tmpObj = _handoverRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("Select uuid from selrofen_u_handover where ch_flag = 'N' and  int_id = {0} and vch_operid = '{1}' ", iMaxId_0, operIdText), CommandType.Text);
            if (!(tmpObj == DBNull.Value))
            {
                guid = tmpObj.ToString();
            }
            else
            {
                // Unlike the plaza version, a missing open row throws instead of returning false.
                throw new Exception("数据异常：未检测到未交班的数据！");
            }

            // Statements are keyed by their SQL text, so two identical statements would make
            // Dictionary.Add throw before anything runs.
            IDictionary<string, DbParameter[]> sqlParamsDic = new Dictionary<string, DbParameter[]>();

            //交班时更新接班人信息
            sql = string.Format(@"update selrofen_u_handover 
                    set dt_begin = '{0}',dt_end =  '{1}',ch_flag = 'Y',vch_accept_operid =  '{2}',vch_memo =  '{3}', 
	                    num_reserve = {4},num_handtotal = {5},num_handalready = {6},
	                    num_handmoney = {7},num_diffmoney = {8},{9} vch_accept_opername = '{12}',num_money = '{13}'
                    where int_id = {10} and vch_operid = '{11}'", _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                                                _successors,
                                                _memo,
                                                _handoverPrintData.StandbyMoney,
                                                _handoverPrintData.CashMAmt,
                                                _handoverPrintData.HandinAmt,
                                                _handoverPrintData.HandMoeny,
                                                _handoverPrintData.RealMoney - _handoverPrintData.HandMoeny,
                                                "",
                                                iMaxId_0,
                                                operIdText,
                                                _successorsName,
                                                _handoverPrintData.RealMoney);
            // Closes the open row. Reserve is StandbyMoney, handtotal is CashMAmt, handalready is
            // HandinAmt and handmoney is HandMoeny, while the difference is RealMoney minus
            // HandMoeny. Example: real 500 and due 520 give −20. Placeholder {9} receives an empty
            // string.
            sqlParamsDic.Add(sql, null);
            string[] exceptNo = new string[] { "XX", "YY", "ZZ" };
            // The rounding, free-bill and run-off codes get no detail row; their sums appear in
            // total rows further down.
            var details = _handoverPrintData.Details.Where(d => !exceptNo.Contains(d.PayNo));
            foreach (var item in details)
            {
                // Each pay mode row is labelled "(PayNo)PayName", such as "(00)" followed by the
                // name, with RealAmount in num_amount and RmbAmt in num_original.
                if (item.PayNo != "88")
                {

                    sql = string.Format(@"INSERT INTO selrofen_u_handover_detail  
				( int_id,vch_paymode,int_count,num_amount,num_original,UUID,vch_computer )  
				VALUES ( {0},'{1}',{2},{3},{4},'{5}','{6}')",
                                                    iMaxId_0,
                                                    SqlText("(" + item.PayNo + ")" + item.PayName),
                                                    item.PayNum,
                                                    item.RealAmount,
                                                    item.RmbAmt,
                                                    guid, ClientConfig.Current.PosNo);
                    sqlParamsDic.Add(sql, null);
                }
                else
                {
                    sql = string.Format(@"INSERT INTO selrofen_u_handover_detail  
				( int_id,vch_paymode,int_count,num_amount,num_original,UUID,vch_computer )  
				VALUES ( {0},'{1}',{2},{3},{4},'{5}','{6}')",
                                                      iMaxId_0,
                                                      SqlText("(" + item.PayNo + ")" + item.PayName),
                                                      item.PayNum,
                                                      item.RealAmount,
                                                      item.RmbAmt,
                                                      guid, ClientConfig.Current.PosNo);
                    sqlParamsDic.Add(sql, null);


                    // Voucher payments get an extra row holding the face value total in both
                    // amount columns, with a count of 0.
                    sql = string.Format(@"INSERT INTO selrofen_u_handover_detail  
				( int_id,vch_paymode,int_count,num_amount,num_original,UUID,vch_computer )  
				VALUES ( {0},'{1}',{2},{3},{4},'{5}','{6}')",
                                                     iMaxId_0,    //注意面额与代金券张数的位置
                                                     "***面额",
                                                     0,
                                                     item.ticketfaceamt,    //注意面额与代金券张数的位置
                                                     item.ticketfaceamt,
                                                     guid, ClientConfig.Current.PosNo);
                    sqlParamsDic.Add(sql, null);
                }
            }
            // Change is written only when positive, as a negative amount. Example: 3.5 of change
            // is stored as −3.5.
            if (_handoverPrintData.ChangeRmbAmt > 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_detail  
				( int_id,vch_paymode,int_count,num_amount,num_original ,UUID,vch_computer)  
				VALUES ( {0},'{1}',{2},{3},{4},'{5}','{6}')", iMaxId_0, "(**)rmb找零", _handoverPrintData.ChangeRmbNum, -_handoverPrintData.ChangeRmbAmt, -_handoverPrintData.ChangeRmbAmt, guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);
            }
            // Total rows are numbered from 1 and iRow rises only after a row is queued, so the
            // numbers stay contiguous when optional rows are skipped. Business income is always
            // row 1.
            int iRow = 1;
            sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}',{5},'{6}','{7}')", iMaxId_0,
                                        iRow,
                                        "营业收入:",
                                        _handoverPrintData.BusinessMoeny.ToString("0.0000"),
                                        "",
                                        0, guid, ClientConfig.Current.PosNo);
            sqlParamsDic.Add(sql, null);
            iRow = iRow + 1;
            // The expense amount is already negative, because Total negates it.
            if (_handoverPrintData.OtherFeeAmt != 0 || _handoverPrintData.ManageFeeAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "非营业收入:",
                                            _handoverPrintData.OtherFeeAmt.ToString("0.0000"),
                                            "费用支出:",
                                            _handoverPrintData.ManageFeeAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // The member deposit row is written only when the deposited amount is non-zero, even
            // if the real amount alone is not.
            if (_handoverPrintData.DepositAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "会员充值:",
                                            _handoverPrintData.DepositAmt.ToString("0.0000"),
                                            "充值实收:",
                                            _handoverPrintData.DepositRealAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            if (_handoverPrintData.Proceed_DJ != 0 || _handoverPrintData.Proceed_PayRealAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "订货订金:",
                                            _handoverPrintData.Proceed_DJ.ToString("0.0000"),
                                            "订货结算:",
                                            _handoverPrintData.Proceed_PayRealAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // Table and guest counts are written as unquoted numbers.
            if (_handoverPrintData.TableNum != 0 || _handoverPrintData.PersonNum != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer )  
				VALUES ( {0},{1},'{2}',{3},'{4}',{5},'{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "结账单数:",
                                            _handoverPrintData.TableNum,
                                            "结账人数:",
                                            _handoverPrintData.PersonNum, guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            //免单、跑单、抹零金额
            var freeBillTotal = _handoverPrintData.Details.Where(d => d.PayNo.Equals("YY")).Sum(d => d.RmbAmt);
            var totalNull = _handoverPrintData.Details.Where(d => d.PayNo.Equals("ZZ")).Sum(d => d.RmbAmt);
            var roundingTotal = _handoverPrintData.Details.Where(d => d.PayNo.Equals("XX")).Sum(d => d.RmbAmt);
            // The sale amount is cost minus discount, present and allowance. Example: 1000 − 100 −
            // 50 − 20 = 830.
            if (_handoverPrintData.OrgAmt != 0 || _handoverPrintData.CostAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer )  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "原价金额:",
                                            _handoverPrintData.OrgAmt.ToString("0.0000"),
                                            "销售金额:",
                                            (_handoverPrintData.CostAmt - _handoverPrintData.DiscountAmt - _handoverPrintData.PresentAmt - _handoverPrintData.AllowanceAmt).ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // Total concessions are the original price minus the sale amount. Example: an original
            // of 1100 with the figures above gives 1100 − 830 = 270.
            var totalSale = _handoverPrintData.OrgAmt - _handoverPrintData.CostAmt + _handoverPrintData.DiscountAmt +
                            _handoverPrintData.PresentAmt + _handoverPrintData.AllowanceAmt;
            if (totalSale != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,UUID,vch_computer )  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}')", iMaxId_0,
                                            iRow, "优惠总额:", totalSale.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // The concession header row, with amount 0, is written when any concession component
            // or the rounding total is non-zero, or when there are free bills.
            if (!(_handoverPrintData.OrgAmt - _handoverPrintData.CostAmt == 0 &&
                _handoverPrintData.DiscountAmt == 0 &&
                _handoverPrintData.PresentAmt == 0 &&
                _handoverPrintData.AllowanceAmt == 0 && roundingTotal == 0) || freeBillTotal != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,UUID,vch_computer )  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}')", iMaxId_0,
                                            iRow, "优惠明细:", 0, guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // The markdown part is original minus cost, written next to the discount.
            if (_handoverPrintData.OrgAmt - _handoverPrintData.CostAmt != 0 ||
                _handoverPrintData.DiscountAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "折价金额:",
                                            (_handoverPrintData.OrgAmt - _handoverPrintData.CostAmt).ToString("0.0000"),
                                            "折扣金额:",
                                            _handoverPrintData.DiscountAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }



            //微餐厅3电子券金额和购买电子券金额录入交班信息
            if (_handoverPrintData.EleTicketAmount != 0 || _handoverPrintData.EleTicketBuyAmount != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "微餐厅3电子券券面额:",
                                           _handoverPrintData.EleTicketAmount.ToString("0.0000"),
                                            "微餐厅3电子券购买金额:",
                                            _handoverPrintData.EleTicketBuyAmount.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            if (_handoverPrintData.DishTicketAmout != 0 || _handoverPrintData.DishTicketByAmount != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "微餐厅3菜品券券面额:",
                                           _handoverPrintData.DishTicketAmout.ToString("0.0000"),
                                            "微餐厅3菜品券购买金额:",
                                            _handoverPrintData.DishTicketByAmount.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }

            // Present and allowance amounts share one row, written when either is non-zero.
            if (_handoverPrintData.PresentAmt != 0 || _handoverPrintData.AllowanceAmt != 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "赠送金额:",
                                            _handoverPrintData.PresentAmt.ToString("0.0000"),
                                            "折让券额:",
                                            _handoverPrintData.AllowanceAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // This row is also written when only rounding-off amounts exist.
            if (roundingTotal != 0 || freeBillTotal > 0 || totalNull > 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "抹零金额:",
                                            roundingTotal.ToString("0.0000"),
                                            "免单金额:",
                                            freeBillTotal.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // Written under the same positive-amount test as above, but it carries only the
            // run-off amount.
            if (freeBillTotal > 0 || totalNull > 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,UUID ,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}')", iMaxId_0,
                                            iRow,
                                            "跑单金额:",
                                            totalNull.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // Takeout totals are written when either the amount or the bill count is positive.
            if (_handoverPrintData.TogoAmt > 0 || _handoverPrintData.TogoNum > 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}',{5},'{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "外卖金额:", _handoverPrintData.TogoAmt.ToString("0.0000"),
                                            "外卖单数:", _handoverPrintData.TogoNum, guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            if (_handoverPrintData.TogoDetail != null && _handoverPrintData.TogoDetail.Rows.Count > 0)
            {
                // One row per takeout origin: the label gets "金额:" appended, column 1 is the
                // amount and column 2 the bill count.
                foreach (DataRow dr in _handoverPrintData.TogoDetail.Rows)
                {
                    sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}',{5},'{6}','{7}')", iMaxId_0,
                                                iRow,
                                                dr[0].ToString() + "金额:", dr[1].TryDec().ToString("0.0000"),
                                                "单数:", dr[2].TryInt(), guid, ClientConfig.Current.PosNo);
                    sqlParamsDic.Add(sql, null);
                    iRow = iRow + 1;
                }
            }
            // Written when either income figure is positive; a shift with only negative values
            // gets no row.
            if (_handoverPrintData.ReceivedMoeny > 0 || _handoverPrintData.unReceivedMoeny > 0)
            {
                sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')", iMaxId_0,
                                            iRow,
                                            "餐厅收入:",
                                            this._handoverPrintData.ReceivedMoeny.ToString("0.0000"),
                                            "非餐厅收入:",
                                            this._handoverPrintData.unReceivedMoeny.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
                sqlParamsDic.Add(sql, null);

                iRow = iRow + 1;
            }
            // The gift and invoice rows are always written, even when all four amounts are zero.
            sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')",
                                    iMaxId_0, iRow,
                                    "应发礼券:",
                                    this._handoverPrintData.GiftAmt.ToString("0.0000"),
                                    "实发礼券",
                                    this._handoverPrintData.GiftRealAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
            sqlParamsDic.Add(sql, null);
            iRow = iRow + 1;
            sql = string.Format(@"INSERT INTO selrofen_u_handover_total  
				( int_id,int_row,vch_item,num_amount,vch_item2,num_amount2 ,UUID,vch_computer)  
				VALUES ( {0},{1},'{2}','{3}','{4}','{5}','{6}','{7}')",
                                    iMaxId_0, iRow,
                                    "应发发票:",
                                    this._handoverPrintData.InvoiceAmt.ToString("0.0000"),
                                    "实发发票:",
                                    this._handoverPrintData.InvoiceRealAmt.ToString("0.0000"), guid, ClientConfig.Current.PosNo);
            sqlParamsDic.Add(sql, null);

            // Standby money and hand-in rows in the window are flagged 'Y' in the same batch that
            // closes the handover row.
            sql = string.Format(@"  update selrofen_standby_money 
                                                set ch_flag = 'Y' 
                                                where vch_operid = '{0}' and dt_operdate >= '{1}' and  dt_operdate <= '{2}'  ",
                                                 operIdText, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            sqlParamsDic.Add(sql, null);

            sql = string.Format(@"  update selrofen_u_handin
                                                set ch_flag = 'Y'
                                                Where vch_operid = '{0}' and dt_operdate >= '{1}' and  dt_operdate <= '{2}' ",
                                                operIdText, _handBegin.Value.ToString("yyyy-MM-dd HH:mm:ss"), _handEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            sqlParamsDic.Add(sql, null);

            // The batch result is returned; on false the open row keeps ch_flag 'N', so a retry
            // finds it again.
            var flag = _handoverRepository.DatabaseHelper.ExecuteNonQuery(sqlParamsDic);

            return flag;
        }

        /// <summary>
        /// 获取交班提示数据
        /// </summary>
        /// <returns></returns>
        public string GetHandoverPrompt()
        {
            // Lists operators whose latest activity falls after their last closed handover, as
            // "name(id);" entries.
            StringBuilder promptText = new StringBuilder();

            // Three result sets: each operator's earliest paid bill or deposit; each operator's
            // last closed handover end; and each operator's latest paid bill or deposit with the
            // operator name, where id '0000' gets a fixed label.
            string sql = @"select t.operID,min(t.operdate) as operdate from(
select vch_operID as operID,min(dt_operdate) as operdate from selrofen_u_checkout_master where ch_state='Y' group by vch_operID
union
select vch_operID as operID,min(dt_operdate) as operdate from t_mhq_deposit group by vch_operID
) as t group by t.operID;select vch_operid as operID,max(dt_end) as operdate from selrofen_u_handover where ch_flag='Y' group by vch_operid;select t.operID,case when t.operID='0000' then '系统管理员' else (select vch_operator from selrofen_sys_operator where vch_operID=t.operID) end as operator,max(t.operdate) as operdate from(
select vch_operID as operID,max(dt_operdate) as operdate from selrofen_u_checkout_master where ch_state='Y' group by vch_operID
union
select vch_operID as operID,max(dt_operdate) as operdate from t_mhq_deposit group by vch_operID
) as t group by t.operID";
            var dataset = _handoverRepository.DatabaseHelper.ExecuteQueryAsDataSet(sql, CommandType.Text);
            var unHandover = new Dictionary<string, DateTime>();
            // Operators with activity but no closed handover are collected with their earliest
            // activity time.
            foreach (System.Data.DataRow dr in dataset.Tables[0].Rows)
            {
                var count = dataset.Tables[1].AsEnumerable().Count(c => c.Field<string>("operID").Equals(dr.Field<string>("operID")));
                if (count <= 0)
                {
                    unHandover.Add(dr.Field<string>("operID"), Convert.ToDateTime(dr["operdate"]));
                }
            }
            // That earliest time is added to the handover table as if it were a handover end, so
            // the check below covers these operators too.
            foreach (var item in unHandover)
            {
                var datarow = dataset.Tables[1].NewRow();
                datarow["operID"] = item.Key;
                datarow["operdate"] = item.Value;
                dataset.Tables[1].Rows.Add(datarow);
            }
            // The current time is read once, so every operator is checked against the same upper
            // bound.
            var nowTime = DateTime.Now;
            foreach (System.Data.DataRow dr in dataset.Tables[1].Rows)
            {
                // An operator is listed when their latest activity is at or after the handover
                // time and not later than now. Example: closed at 18:00 with a bill at 19:30 is
                // listed, while a last bill at 17:00 is not.
                var tableitem = dataset.Tables[2].AsEnumerable().FirstOrDefault(i => i.Field<string>("operID").Equals(dr.Field<string>("operID")) && i["operdate"].TryDateTime() >= dr["operdate"].TryDateTime() && i["operdate"].TryDateTime() <= nowTime);
                if (tableitem != null)
                {
                    // Name and id come from the third result set.
                    promptText.AppendFormat("{0}({1});", tableitem.Field<string>("operator"), tableitem.Field<string>("operID"));
                }
            }
            // An empty string means no operator has activity after their last handover.
            return promptText.ToString();
        }

        #endregion

    }
}
