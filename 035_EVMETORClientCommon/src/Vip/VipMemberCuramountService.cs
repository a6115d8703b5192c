/*
 * Implements the member balance interface on the client. Most members return a fixed value at
 * once: null, false, true, zero or an empty list. SaveBackRecharged and SavePointToMoney forward
 * to a proxy of the same interface at the configured server. When the proxy succeeds, they write
 * matching deposit or point rows into the local database. The constructor and CreateParameter both
 * pick that database from ClientType, so the parameter type always matches the helper in use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;

using System.IO;
using System.Data.OleDb;
using System.Data.SQLite;
using Npgsql;


namespace EVMETOR.Client.Common.Vip
{
    [Serializable()]
    public partial class VipMemberCuramountService : IVipMemberCuramount
    {
        /// <summary>
        /// Proxy for the same interface at ClientConfig.Current.ServerAddress; the two saving
        /// methods call it before any local write.
        /// </summary>
        private IVipMemberCuramount _parameterRepository = null;
        /// <summary>
        /// Local database the follow-up rows are written to.
        /// </summary>
        private IDatabaseHelper _itemHelper = null;
        public VipMemberCuramountService()
        {
            _parameterRepository = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
            // ClientType "0" uses the SQLite item data file with the local password; any other
            // value uses the PostgreSQL connection string.
            if (GlobalConfig.Current.ClientType == "0")
            {
                _itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _itemHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        /// <summary>
        /// Builds a parameter of the type the current database needs; a null value is stored as an
        /// empty string, so null and "" cannot be told apart afterwards.
        /// </summary>
        private DbParameter CreateParameter(string name, string value)
        {
            if (GlobalConfig.Current.ClientType == "0")
            {
                return new SQLiteParameter(name, value ?? string.Empty);
            }
            return new NpgsqlParameter(name, value ?? string.Empty);
        }


        /// <summary>
        /// Returns null without querying anything.
        /// </summary>
        public List<VipMemberCuramountModel> GetAllMemberCuramount(string filter)
        {
            return null;
        }

        public bool CheckIsRedRechargeSend(string memberNo, string flowId)
        {
            return false;
        }

        /// <summary>
        /// Reports success without writing anything.
        /// </summary>
        public bool SaveMemberConsume(ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg)
        {
            return true;
        }

        public void SaveMemberTicketSale(Dictionary<string, DbParameter[]> cmdDic)
        {
        }
        public bool SaveMemberPoint(UTogoModel togoModel, ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg)
        {
            return true;
        }

        public decimal GetRealMoney(DataTable dt, decimal remainYEMoney, string strTypeMode)
        {
            return 0;
        }
        public bool CheckBackRecharged(string strMemberNo, ref string strError, ref MemberStatusChangedModel model)
        {
            return true;
        }
        public bool CheckBackRecharged2(string strMemberNo, MemberStatusChangedModel model, ref string strError)
        {
            return true;
        }
        /// <summary>
        /// Undoes a recharge on the server, then records a negative deposit row locally.
        /// </summary>
        public bool SaveBackRecharged(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError)
        {

            // A caller-supplied flow id is kept; otherwise a new GUID is set here, before the
            // server call, so the server record and the local row share it.
            if (string.IsNullOrWhiteSpace(vip.FlowNo_UUID))
            {
                vip.FlowNo_UUID = System.Guid.NewGuid().ToString();
            }

            // Logged before the server call, so the attempt appears in the log even when that call
            // fails.
            Logger.LogSystem(string.Format("SaveBackRecharged会员反充值： 会员编号：{0}  交易流水号：{1}", vip.Memberno, vip.FlowNo_UUID));
            //记录储值记录
            bool succ = _parameterRepository.SaveBackRecharged(ref vip, model, ref strError);

            // The local row is written only when the server succeeded and the branch number is not
            // "0000"; otherwise the server result is returned as is.
            if (succ && model.Branchno != "0000")
            {
                // Keys are the SQL text and values its parameters, all sent to the helper in one
                // ExecuteNonQuery call.
                IDictionary<string, DbParameter[]> cmdSqlDic = new Dictionary<string, DbParameter[]>();
                //反充值保存充值记录
                string strSqlBackRecharged = String.Format
                (
                    " insert into t_mhq_deposit ( " +
                    " vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , " +
                    " vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID" +
                    ") values (" +
                    " @memberno , {0} , {1} , 'e' , @paymode ," +
                    " @operid , '{2}' , @memo , @branchno , @cardno ,@computer, @flowno)",
                    -model.Num_Amount,
                    -model.Real_Amount,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Example: Num_Amount 100 and Real_Amount 80 give a row with num_deposit -100,
                // num_realamount -80, deposit mode 'e' and the current local time. The amounts and
                // time are put into the text; the rest go in as these parameters.
                cmdSqlDic.Add(strSqlBackRecharged, new DbParameter[]
                {
                    CreateParameter("@memberno", vip.Memberno),
                    CreateParameter("@paymode", model.PayModelNo),
                    CreateParameter("@operid", model.OperID),
                    CreateParameter("@memo", model.Memo),
                    CreateParameter("@branchno", model.Branchno),
                    CreateParameter("@cardno", vip.Cardno),
                    CreateParameter("@computer", vip.Computer),
                    CreateParameter("@flowno", vip.FlowNo_UUID)
                });

                // The local write decides the result, so a failure here returns false even though
                // the server has already saved.
                var rlt = _itemHelper.ExecuteNonQuery(cmdSqlDic);
                return rlt;
            }
            else
            {
                return succ;
            }
        }

        /// <summary>
        /// Converts points to stored value on the server, then records a deposit row and a point
        /// deduction locally.
        /// </summary>
        public bool SavePointToMoney(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError)
        {
            // A new flow id is always made, replacing any the caller set; it goes to the server
            // and into the local deposit row.
            var flowId = System.Guid.NewGuid().ToString();
            vip.FlowNo_UUID = flowId;
            //记录积分转储值流水数据
            bool succ = _parameterRepository.SavePointToMoney(ref vip, model, ref strError);
            // Unlike SaveBackRecharged, the local rows are written for every branch number.
            if (succ)
            {
                IDictionary<string, DbParameter[]> cmdSqlDic = new Dictionary<string, DbParameter[]>();
                string strSql = "";
                //记录储值记录
                strSql = String.Format
                (
                    " insert into t_mhq_deposit ( " +
                    " vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , " +
                    " vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID" +
                    ") values (" +
                    " @memberno , {0} , {1} , '7' , '{2}' ," +
                    " @operid , '{3}' , @memo , @branchno , @cardno  ,@computer, @flowno )",
                    model.Num_Amount, 0, "00", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                );
                // Deposit row: amount Num_Amount, real amount 0, deposit mode '7', pay mode "00";
                // the memo records the points used.
                cmdSqlDic.Add(strSql, new DbParameter[]
                {
                    CreateParameter("@memberno", vip.Memberno),
                    CreateParameter("@operid", model.OperID),
                    CreateParameter("@memo", "转储值使用积分：" + model.Point.ToString()),
                    CreateParameter("@branchno", model.Branchno),
                    CreateParameter("@cardno", vip.Cardno),
                    CreateParameter("@computer", vip.Computer),
                    CreateParameter("@flowno", flowId)
                });
                //记录积分扣除记录
                strSql = string.Format
                (
@"Insert into t_mhq_point ( 
vch_memberno , ch_type , ch_payno , num_point , vch_memo , vch_operID , dt_operdate , ch_branchno , vch_cardno 
) Values ( 
@memberno , '8' , '' , {0} , @memo , @operid , '{1}' , @branchno , @cardno )       ", -model.Point,
DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
);
                // Point row: type '8' with -Point. Example: 500 points for 50 gives a deposit of
                // 50 and a point row of -500 with memo "转储值金额:50元".
                cmdSqlDic.Add(strSql, new DbParameter[]
                {
                    CreateParameter("@memberno", vip.Memberno),
                    CreateParameter("@memo", "转储值金额:" + model.Num_Amount.ToString() + "元"),
                    CreateParameter("@operid", model.OperID),
                    CreateParameter("@branchno", model.Branchno),
                    CreateParameter("@cardno", vip.Cardno)
                });
                // Both rows go in one call, and its result is returned in place of the server's.
                var rlt = _itemHelper.ExecuteNonQuery(cmdSqlDic);
                return rlt;
            }
            else
            {
                return succ;
            }
        }

        /// <summary>
        /// Returns null without querying anything.
        /// </summary>
        public VipMemberCuramountModel GetSingleCur(string memberNo)
        {
            return null;
        }

        public bool UpdateMemberPoint(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError)
        {
            return false;
        }

        public bool GetLastReCharge(string strMemberNo, ref string strError, ref MemberStatusChangedModel model)
        {
            return false;
        }

        /// <summary>
        /// Returns null without querying anything.
        /// </summary>
        public SaveMemberConsumeParameterModel QueryRollBackMemberInfo(string serverAddress, string branchNo, string paynos, string beginDate)
        {
            return null;
        }

        public bool DeleteExceptionCheckoutInfo(string payno, string memberNo)
        {
            return false;
        }
        public bool UpdateExceptionCheckoutInfo(string payno, string memberNo, string branchNo)
        {
            return false;
        }

        // The branch holds no stored-value exceptions of its own: nothing to roll back, list or mark.
        public bool RollBackDepositExceptionDataAction(string operid, string posNo, string branchNo, string beginDate, Dictionary<string, string> offLineDepositInfo, string memberNo = "")
        {
            return false;
        }

        /// <summary>
        /// An empty list rather than null, so callers can iterate without a null check.
        /// </summary>
        public List<VipMemberPay> QueryVipExceptionOrder(string branchNo, string beginDate, string endDate)
        {
            return new List<VipMemberPay>();
        }

        public bool MarkVipExceptionOrder(string branchNo, string memberno, string payno)
        {
            return false;
        }

        public SaveMemberConsumeParameterModel QueryRollBackDetail(string branchNo, string payno, string memberno)
        {
            return null;
        }

        public bool SaveMemberPointNew(UTogoModel togoModel, ref SaveMemberConsumeParameterModel memberConsumeParametes, ref string errMsg)
        {
            return false;
        }


        /// <summary>
        /// Sets all four totals to zero without querying anything.
        /// </summary>
        public void QueryMemberWct3UserTicketData(string branchNo, string handoverBeginTime, string handoverEndTime,
            out decimal dishFavePurcAmout, out decimal dishFaveTicketAmount,
            out decimal eleTicketPurcAmount, out decimal eleTicketAmount)
        {
            dishFavePurcAmout = 0;
            dishFaveTicketAmount = 0;
            eleTicketPurcAmount = 0;
            eleTicketAmount = 0;
        }
    }
}
