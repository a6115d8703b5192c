/*
 * Client-side implementation of the member service interface. Write operations that change a
 * member's balance or points go first to a remote proxy of the same interface; only when that call
 * reports success does the method add matching rows to the local t_mhq_deposit and t_mhq_point
 * tables. The local rows are built as SQL strings, collected as dictionary keys with null
 * parameter arrays, and passed to the local database helper as one batch. Both fields are set once
 * in the constructor and shared by every method. A few methods only read from the local database,
 * and the other members return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.BaseData;
namespace EVMETOR.Client.Common.Vip
{
     [Serializable]
    public partial class VipMemberService : EVMETOR.Middleware.Services.Vip.IVipMember
    {
         /// <summary>
         /// Remote proxy for the same interface, built from the configured server address. Every
         /// write method below calls it before it touches the local database.
         /// </summary>
         private EVMETOR.Middleware.Services.Vip.IVipMember _parameterRepository = null;
         /// <summary>
         /// Local database helper that runs the deposit and point inserts and the local report
         /// queries. Its type depends on the client type read in the constructor.
         /// </summary>
         private IDatabaseHelper _itemHelper = null;


         public VipMemberService()
        {
         
             // The proxy must exist before any write method runs, because each of them calls it
             // first and only then writes locally.
             this._parameterRepository = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress);
             // Client type "0" gets a helper opened on the local item data file with its password.
             // Any other value, including null, gets a helper built from the configured connection
             // strings.
             if (EVMETOR.Middleware.GlobalConfig.Current.ClientType == "0")
             {
                 this._itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);  
             }
             else
             {
                     this._itemHelper = new PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings);
             }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in the SQL built
        /// below; for example a'b becomes a''b. Null stays null, and string.Format renders null as
        /// an empty string, so the column receives ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Overload for non-string values. Convert.ToString turns a null object into an empty
        /// string before the quotes are doubled.
        /// </summary>
        private static string SqlText(object value)
        {
            return SqlText(Convert.ToString(value));
        }

         public IList<VipMemberModel> GetAllMember(string strType, string strState, string filter)
        {
            return null;
        }

        public IList<EVMETOR.Middleware.Models.BaseData.GuestModel> GetMemberByPhoneNew(string phoneNo)
        {
            return null;
        }

        public List<VipMemberModel> GetMultMember(string cardID, string branchNo,bool isExact,bool isExactPhone =false)
        {
            return null;
        }

        public List<Middleware.Models.Vip.VipMemberModel> GetMultMemberByFaceId(string faceId, string branchNo, bool isExact)
        {
            return null;
        }


        public bool WctPushPaiHaoInfo(string param, string branchNo)
        {
           return true;
        }

        public bool PushSaveWineMessage(string tableStr, string branchName, string guoqiDay)
        {
            return true;
        }

         public VipMemberModel GetMemberByMemberno(string memberno, string branchNo)
        {
            return null;
        }

         public VipMemberModel GetAllInfo(string memberNo, string branchNo)
        {
            return null;
        }

        public int GetMemberDayUsedNum(string memberNo)
        {
            return 0;
        }

         public IList<EVMETOR.Middleware.Models.BaseData.GuestModel> GetMemberByPhone(string phoneNo)
        {
            return null;
        }

         public bool SaveMemberInfo(VipMemberModel vip)
        {
            return false;
        }

        public bool CheckFaceIdBind(string faceId, string memberNo)
        {
            return false;
        }

         /// <summary>
         /// Issues a new card. The remote save runs first; on success it records up to two local
         /// deposit rows: a recharge row when CZMoney is positive and a row marked '保本金额' when
         /// Basedata is positive. A null vip returns false without calling the remote service.
         /// </summary>
         public bool SendCardSave(VipMemberModel vip,string computer, string paymodeNo,ref string strError)
        {
            if (vip != null)
            {
                // Fills in a flow id when none is set, so the log line, the remote call and every
                // local row carry the same id.
                if (string.IsNullOrWhiteSpace(vip.FlowNo_UUID))
                {
                    vip.FlowNo_UUID = System.Guid.NewGuid().ToString();
                }
                EVMETOR.Middleware.Logger.LogSystem(string.Format("发卡会员：{0}({1})  交易流水号：{2}", new object[] { vip.Member, vip.Memberno, vip.FlowNo_UUID }));
                // strError is passed by ref, so on failure the caller gets whatever message the
                // remote side wrote.
                bool isSuccess = this._parameterRepository.SendCardSave(vip,computer, paymodeNo, ref strError);
                if (isSuccess)
                {
                    IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                    string strSQL = string.Empty;
                    // Only a positive amount gets a row. CZMoney goes into num_deposit and
                    // ReallyMoney into num_realamount; for example CZMoney 100 and ReallyMoney 90
                    // give 100 and 90.
                    if (vip.CZMoney > 0m)
                    {
                        strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID ) values ( '{0}' , {1} , {2} , '1' , '{8}' , '{3}' , '{6}' , '' , '{4}' , '{5}' ,'{7}', '{9}')"
                            , SqlText(vip.Memberno), vip.CZMoney, vip.ReallyMoney, SqlText(vip.OperID), SqlText(vip.SendBranchno), SqlText(vip.Cardno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(computer), SqlText(paymodeNo), SqlText(vip.FlowNo_UUID));
                        tasks.Add(strSQL, null);
                    }
                    // The Basedata row uses the same amount for both the deposit and the real
                    // amount. Its memo is not empty, so its SQL text differs from the recharge
                    // row's and the second dictionary Add cannot clash with the first.
                    if (vip.Basedata > 0)
                    {
                        strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID  ) values ( '{0}' , {1} , {2} , '1' , '{8}' , '{3}' , '{6}' , '保本金额' , '{4}' , '{5}' ,'{7}', '{9}' )"
                            , SqlText(vip.Memberno), vip.Basedata, vip.Basedata, SqlText(vip.OperID), SqlText(vip.SendBranchno), SqlText(vip.Cardno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(computer), SqlText(paymodeNo), SqlText(vip.FlowNo_UUID));
                        tasks.Add(strSQL, null);
                    }
                    // The local result replaces the remote one, so a remote success followed by a
                    // failed local batch returns false. With both amounts at zero or below, the
                    // batch is empty and the helper's answer for an empty batch decides the
                    // result.
                    bool isSuccessLocal = this._itemHelper.ExecuteNonQuery(tasks);
                    return isSuccessLocal;
                }
                return isSuccess;

            }
            return false;
        }

        public IDictionary<string, System.Data.Common.DbParameter[]> GetDictionary(VipMemberModel vip)
        {
            return null;
        }

         public VipMemberCuramountModel GetCardCuramount(string memberNo)
        {
            return null;
        }

        public List<VipParameterModel> GetAllParamenter()
        {
            return null;
        }

       
        public List<VipTypeDepositModel> GetGiftMoney()
        {
            return null;
        }
        public List<VipTypeDepositModel> GetGiftIntegral()
        {
            return null;
        }

        /// <summary>
        /// Stored-value recharge. vip and curModel go by ref to the remote call, and the local row
        /// reads them afterwards, so it uses whatever the remote side left in them. The local row
        /// records dSMoney as the deposit and dSSMoney as the real amount; the gift money and gift
        /// points go only to the remote call.
        /// </summary>
        public bool SaveValueCardRecharge(ref VipMemberModel vip, ref VipMemberCuramountModel curModel, decimal dGiftMoney, decimal dSMoney, string strMemo, string strPaymode, decimal dSSMoney, decimal giftIntegral, string operId = "", string branchNo = "")
        {
            bool isSuccess = this._parameterRepository.SaveValueCardRecharge(ref vip, ref curModel, dGiftMoney, dSMoney, strMemo, strPaymode, dSSMoney, giftIntegral, operId, branchNo);
            if (isSuccess)
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();

                decimal dBalance = dSMoney;

                // Operator and branch come from curModel and the computer name from vip, not from
                // the optional operId and branchNo arguments. This row has no FlowNo_UUID column.
                string strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer ) values ( '{0}' , {1} , {2} , '1' , '{8}' , '{3}' , '{7}' , '{6}' , '{4}' , '{5}','{9}' )"
                               , SqlText(vip.Memberno), dBalance, dSSMoney, SqlText(curModel.OperID), SqlText(curModel.Branchno), SqlText(vip.Cardno), SqlText(strMemo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(strPaymode), SqlText(vip.Computer));
                tasks.Add(strSQL, null);
                bool rst = this._itemHelper.ExecuteNonQuery(tasks);

                return rst;
            }
            return isSuccess;
        }
        public bool SaveChangedSatus(VipMemberModel vipModel, VipMemberLogModel logModel)
        {
            return false;
        }

        /// <summary>
        /// Records a refund, a withdrawal or a card return. After the remote save succeeds, strType
        /// selects the pay type and memo for a negated local deposit row, and a card return also
        /// gets a point row.
        /// </summary>
        public bool SaveReturnMoney(VipMemberModel vip, VipMemberLogModel logModel, VipMemberCuramountModel curModel, string strType, decimal dMoney, decimal rMoney)
        {
            bool isSuccess= this._parameterRepository.SaveReturnMoney(vip, logModel, curModel, strType, dMoney, rMoney);
            if (isSuccess)
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                string strPayType = "";
                string strPayName = "";
                // Only an exact "退现" match takes this branch. The next two branches test prefixes,
                // and a type that matches none of them leaves pay type and memo empty.
                if (strType == "退现")
                {
                    strPayType = "5";
                    strPayName = "挂失退现转结";

                }
                else if (strType.StartsWith("取款"))
                {
                    // The prefix is removed and the rest becomes the memo; for example "取款现金"
                    // gives pay type "8" and memo "现金".
                    strPayType = "8";
                    strPayName = strType.Replace("取款", "");

                }
                else if (strType.StartsWith("退卡"))
                {
                    // For example "退卡微信" gives pay type "8" and memo "[退卡还现]微信".
                    strPayType = "8";
                    strPayName = "[退卡还现]" + strType.Replace("退卡", "");
                }
                string strSQL = "";
                // Any type except "调整" gets a deposit row. The amounts are negated, so dMoney 50
                // and rMoney 40 are stored as -50 and -40.
                if (strType != "调整")
                {
                    strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer ) values ( '{0}' , {1} , {2} , '{3}' , '00' , '{4}' , '{8}' , '{7}' , '{5}' , '{6}','{9}' )"
                           , SqlText(logModel.Memberno), -dMoney, -rMoney, strPayType, SqlText(logModel.OperID), SqlText(logModel.Branchno), SqlText(vip.Cardno), SqlText(strPayName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(vip.Computer));
                    tasks.Add(strSQL, null);
                }
                // Card returns also log the member's current Point under point type '6'.
                if (strType.StartsWith("退卡"))
                {
                    strSQL = string.Format(@"Insert into t_mhq_point ( vch_memberno , ch_type , ch_payno , num_point , vch_memo , vch_operID , dt_operdate , ch_branchno , vch_cardno ) Values ( '{0}' , '6' , '' , {1} , '[退卡自动减积分]' , '{2}' , '{5}' , '{3}' , '{4}' )       ", SqlText(vip.Memberno), vip.Point, SqlText(logModel.OperID), SqlText(logModel.Branchno), SqlText(vip.Cardno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    tasks.Add(strSQL, null);
                }
                // With strType "调整" no row is added, and the helper receives an empty batch.
                bool rst = this._itemHelper.ExecuteNonQuery(tasks);

                return rst;
            }
            return isSuccess;
        }

        /// <summary>
        /// Only forwards to the remote service; nothing is written locally.
        /// </summary>
        public bool SaveChangedReChanged(Middleware.Models.Vip.VipMemberModel vip, Middleware.Models.Vip.VipMemberLogModel logModel, Middleware.Models.Vip.VipMemberCuramountModel curModel, decimal dMoney, decimal rMoney, decimal endMoney, decimal endrMoney, string memo)
        {
            bool isSuccess = this._parameterRepository.SaveChangedReChanged(vip, logModel, curModel, dMoney, rMoney, endMoney, endrMoney, memo);
            return isSuccess;
        }

        /// <summary>
        /// Card replacement. After the remote change succeeds, existing points are moved with an
        /// outgoing row under the old member number and an incoming row, and a base-amount row is
        /// added for the new card unless IsTransfer is set.
        /// </summary>
        public bool ChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel, string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError)
        {
            bool isSuccess= this._parameterRepository.ChangedCards(vipModel, logModel, strNewCardID, strNewMemberNo, IsTransfer, decNewBaseMoney, ref strError);
            if (isSuccess)
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                string strSQL = "";
                string strSql2 = "";
                // Both point rows carry the same point total, negated on the outgoing row; for
                // example 300 points gives -300 under type '6' and 300 under type '5'. The
                // incoming row puts strNewCardID in the member number column.
                if (vipModel.Point > 0m)
                {
                    strSQL = string.Format(@"
  insert into t_mhq_point ( vch_memberno , ch_type , num_point , vch_memo , vch_operID , dt_operdate , vch_cardno ) values ( '{0}' , '6' , {1} , '挂失补卡转出积分' , '{2}' ,'{3}' , null )         
", SqlText(vipModel.Memberno), -vipModel.Point, SqlText(logModel.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // strSql2 collects the statements only so the error log below can show exactly
                    // what failed to run.
                    strSql2 += strSQL + "\r\n";
                    tasks.Add(strSQL, null);
                    strSQL = string.Format(@"
 insert into t_mhq_point ( vch_memberno , ch_type , num_point , vch_memo , vch_operID , dt_operdate , vch_cardno ) values ( '{0}' , '5' ,{1} , '挂失补卡转入积分' , '{2}' , '{3}' , null )              
", SqlText(strNewCardID), vipModel.Point, SqlText(logModel.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    strSql2 += strSQL + "\r\n";
                    tasks.Add(strSQL, null);
                }
                // Without a transfer, the new member number is charged decNewBaseMoney as both the
                // deposit and the real amount, with deposit mode '2' and base flag 'Y'.
                if (!IsTransfer)
                {
                    strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer , ch_baseflag ) values ( '{0}' , {1} , {2} , '2' , '00' , '{3}' , '{6}' , '保本金额(挂失补卡收取)' , '{4}' , '{5}','{7}', 'Y' )"
                        , SqlText(strNewMemberNo), decNewBaseMoney, decNewBaseMoney, SqlText(logModel.OperID), SqlText(logModel.Branchno), SqlText(strNewCardID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(vipModel.Computer));
                    strSql2 += strSQL + "\r\n";
                    tasks.Add(strSQL, null);
                }
                // Exceptions from the local batch are caught here, unlike in NewChangedCards.
                try
                {
                    bool rst = this._itemHelper.ExecuteNonQuery(tasks);
                    return rst;
                }
                catch (Exception ex)
                {
                    // After logging, control falls through to return isSuccess, which is true at
                    // this point, so a thrown local write is reported only in the log.
                    EVMETOR.Middleware.Logger.Error(strNewMemberNo + "补卡时本地日志写入失败，可能会影响交班数据准确性" + "\r\n" + strSql2);
                    EVMETOR.Middleware.Logger.Error(ex, true);
                }
            }
            return isSuccess;

        }

        /// <summary>
        /// Builds the same point and base-amount rows as ChangedCards, but calls the remote
        /// NewChangedCards and has no try block, so an exception from the local batch reaches the
        /// caller.
        /// </summary>
        public bool NewChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel, string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError)
        {
            bool isSuccess = this._parameterRepository.NewChangedCards(vipModel, logModel, strNewCardID, strNewMemberNo, IsTransfer, decNewBaseMoney, ref strError);
            if (isSuccess)
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                string strSQL = "";
                if (vipModel.Point > 0m)
                {
                    strSQL = string.Format(@"
  insert into t_mhq_point ( vch_memberno , ch_type , num_point , vch_memo , vch_operID , dt_operdate , vch_cardno ) values ( '{0}' , '6' , {1} , '挂失补卡转出积分' , '{2}' ,'{3}' , null )         
", SqlText(vipModel.Memberno), -vipModel.Point, SqlText(logModel.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    tasks.Add(strSQL, null);
                    strSQL = string.Format(@"
 insert into t_mhq_point ( vch_memberno , ch_type , num_point , vch_memo , vch_operID , dt_operdate , vch_cardno ) values ( '{0}' , '5' ,{1} , '挂失补卡转入积分' , '{2}' , '{3}' , null )              
", SqlText(strNewCardID), vipModel.Point, SqlText(logModel.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    tasks.Add(strSQL, null);
                }
                if (!IsTransfer)
                {
                    strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, ch_baseflag ) values ( '{0}' , {1} , {2} , '2' , '00' , '{3}' , '{6}' , '保本金额(挂失补卡收取)' , '{4}' , '{5}','{7}', 'Y' )"
                        , SqlText(strNewMemberNo), decNewBaseMoney, decNewBaseMoney, SqlText(logModel.OperID), SqlText(logModel.Branchno), SqlText(strNewCardID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(vipModel.Computer));
                    tasks.Add(strSQL, null);
                }
                bool rst = this._itemHelper.ExecuteNonQuery(tasks);
                return rst;
            }
            return isSuccess;

        }


         public bool CheckMemberNo(string memberno, string cardno,ref bool isSameCardNo)
        {
            return false;
        }

         public System.Data.DataTable GetMemberDetailFlow(string memberno, string dtStartDate, string dtEndDate)
        {
            return null;
        }

         /// <summary>
         /// Status change driven by MemberStatusChangedModel. It maps model.Type to pay type and
         /// memo the same way SaveReturnMoney maps strType, but skips rows whose amounts are zero
         /// and takes the pay mode from the model.
         /// </summary>
         public bool SaveChangedStatus(ref VipMemberModel vip, ref VipMemberCuramountModel curModel, ref string strError, MemberStatusChangedModel model)
        {
            bool isSuccess = this._parameterRepository.SaveChangedStatus(ref vip, ref curModel, ref strError, model);
            if (isSuccess)
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                string strPayType = "";
                string strPayName = "";
                // vip, curModel and strError were passed by ref above, so the rows below read vip
                // as the remote call left it.
                if (model.Type == "退现")
                {
                    strPayType = "5";
                    strPayName = "挂失退现转结";

                }
                else if (model.Type.StartsWith("取款"))
                {
                    strPayType = "8";
                    strPayName = model.Type.Replace("取款", "");

                }
                else if (model.Type.StartsWith("退卡"))
                {
                    strPayType = "8";
                    strPayName = "[退卡还现]" + model.Type.Replace("退卡", "");
                }
                string strSQL = "";
                if (model.Type != "调整")
                {
                    // A zero amount adds no row. When a row is written, a null PayModelNo is
                    // stored as "00".
                    if (model.Num_Amount != 0m)
                    {
                        strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer ) values ( '{0}' , {1} , {2} , '{3}' , '{9}' , '{4}' , '{8}' , '{7}' , '{5}' , '{6}','{10}' )"
                               , SqlText(vip.Memberno), -model.Num_Amount, -model.Real_Amount, strPayType, SqlText(model.OperID), SqlText(model.Branchno), SqlText(vip.Cardno), SqlText(strPayName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(model.PayModelNo == null ? "00" : model.PayModelNo), SqlText(vip.Computer));
                        tasks.Add(strSQL, null);
                    }
                }
                if (model.Type.StartsWith("退卡"))
                {
                    // On a card return, the point row is written only when the member has a
                    // non-zero point balance.
                    if (vip.Point != 0m)
                    {
                        strSQL = string.Format(@"Insert into t_mhq_point ( vch_memberno , ch_type , ch_payno , num_point , vch_memo , vch_operID , dt_operdate , ch_branchno , vch_cardno ) Values ( '{0}' , '6' , '' , {1} , '[退卡自动减积分]' , '{2}' , '{5}' , '{3}' , '{4}' )       ", SqlText(vip.Memberno), vip.Point, SqlText(model.OperID), SqlText(model.Branchno), SqlText(vip.Cardno), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        tasks.Add(strSQL, null);
                    }

                    // The base amount goes into a second deposit row, negated in both amount
                    // columns. Its template is spaced differently from the first deposit row's, so
                    // equal amounts still give two distinct dictionary keys and Add does not
                    // throw.
                    if (model.BaseData != 0)
                    {
                        strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno ,vch_computer ) values ( '{0}' , {1} , {2} , '{3}' , '{9}' , '{4}' , '{8}' , '{7}' , '{5}' , '{6}' ,'{10}')"
                       , SqlText(vip.Memberno), -model.BaseData, -model.BaseData, strPayType, SqlText(model.OperID), SqlText(model.Branchno), SqlText(vip.Cardno), SqlText(strPayName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(model.PayModelNo == null ? "00" : model.PayModelNo), SqlText(vip.Computer));
                        tasks.Add(strSQL, null);
                    }

                }



                // When every amount is zero, or the type is "调整" and not a card return, the batch
                // is empty.
                bool rst = this._itemHelper.ExecuteNonQuery(tasks);

                return rst;
            }
            return isSuccess;
        }

         public System.Data.DataTable GetBranchRecharge(string BranchNo)
        {
            return null;
        }

         public decimal GetBranchNumLimit(string BranchNo)
        {
            return 0m; 
        }

         public bool SetPassWord(bool IsCheck, VipMemberModel vip, string strOld, string strNew, ref string strError)
        {
            return false;
        }

         public bool CheckBKMemberNo(string franchiseesNo, string memberno, ref string strError)
        {
            return false;
        }

         /// <summary>
         /// Sums positive real amounts of deposit-mode '1' rows for one branch, grouped by pay mode
         /// and its name. The rows come only from the local database.
         /// </summary>
         public System.Data.DataTable GetMemeberRecharge(string startTime, string endTime, string branchNo)
        {
            string strSql = string.Empty;
            if (string.IsNullOrEmpty(endTime))
            {
                
                // dt_operdate is compared against the passed strings, so they must use the same
                // "yyyy-MM-dd HH:mm:ss" form that the inserts write. The left join keeps pay modes
                // that have no match in selrofen_bt_paymode, with a null vch_paymode.
                strSql = string.Format(@"select ch_pay_mode as ch_paymodeno,pay.vch_paymode as vch_paymode,sum(num_realamount) as amount From t_mhq_deposit as mm
                           left join selrofen_bt_paymode pay on mm.ch_pay_mode=pay.ch_paymodeno
                           where ch_deposit_mode='1'and num_realamount>0
                           and ch_branchno='{0}' and dt_operdate>='{1}'
                           group by ch_pay_mode,pay.vch_paymode"
                , SqlText(branchNo), SqlText(startTime));
            }
            else
            {
                // With an end time the range is half-open: rows at exactly endTime fall into the
                // next period, not this one.
                strSql = string.Format(@"select ch_pay_mode as ch_paymodeno,pay.vch_paymode as vch_paymode,sum(num_realamount) as amount From t_mhq_deposit as mm
                           left join selrofen_bt_paymode pay on mm.ch_pay_mode=pay.ch_paymodeno
                           where ch_deposit_mode='1'and num_realamount>0
                           and ch_branchno='{0}' and dt_operdate>='{1}' and dt_operdate<'{2}'
                           group by ch_pay_mode,pay.vch_paymode"              
                , SqlText(branchNo), SqlText(startTime), SqlText(endTime));
            }
           
            // No parameters are passed, because the values are already inlined through SqlText.
            System.Data.DataTable dtResult = this._itemHelper.ExecuteQueryAsDataTable(strSql, System.Data.CommandType.Text, null);

            return dtResult;
        }

         /// <summary>
         /// Reads the 'vip_ic_password' parameter from the local database and returns it twice,
         /// once under 'zb_vip_ic_password' and once under its own name. An empty or null value is
         /// replaced by the default 'FFFFFF'.
         /// </summary>
         public System.Data.DataTable GetMemberParma()
        {
            // The two halves differ only in the alias in the first column, so union keeps one row
            // of each. If the parameter row is missing, the table is empty.
            string strSql = string.Format(@"Select 'zb_vip_ic_password' as vch_parameter,
case when vch_value='' or vch_value is null then 'FFFFFF' ELSE vch_value END as vch_value,
vch_explain from t_m_parameter where vch_parameter ='vip_ic_password'
union
Select 'vip_ic_password' as vch_parameter,
case when vch_value='' or vch_value is null then 'FFFFFF' ELSE vch_value END as vch_value,
vch_explain from t_m_parameter where vch_parameter ='vip_ic_password'");
           

            System.Data.DataTable dtResult = this._itemHelper.ExecuteQueryAsDataTable(strSql, System.Data.CommandType.Text, null);

            return dtResult;
        }

        public string GetZSongAmount(string memberNo, decimal realAmount)
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes local rows only, with no remote call: a recharge row when CZMoney is positive and
        /// a bonus point row when ZSPoint is positive. strTradeNo is stored in the memo column, and
        /// payMode defaults to "00".
        /// </summary>
        public bool AddTmhqDeposit(VipMemberModel vip, string strTradeNo = "", string payMode = "00")
        {
            try
            {
                IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();
                string strSQL = "";

                if (vip.CZMoney > 0m)
                {
                    strSQL = string.Format(@" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode ,
                                                                                vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID ) 
                                                    values ( '{0}' , {1} , {2} , '{3}' , '{4}' 
                                                            , '{5}' , '{6}' , '{7}' , '{8}' , '{9}' ,'{10}', '{11}')"
                                                , SqlText(vip.Memberno), vip.CZMoney, vip.ReallyMoney, "1", SqlText(payMode)//充值  默认支付方式现金
                                                , SqlText(vip.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(strTradeNo), SqlText(vip.SendBranchno), SqlText(vip.Cardno), SqlText(vip.Computer), SqlText(vip.FlowNo_UUID));
                    tasks.Add(strSQL, null);
                }
                // The bonus point row takes its branch from the client configuration, not from
                // vip, and uses point type 'c'.
                if (vip.ZSPoint > 0m)
                {
                    strSQL = string.Format(@" insert into t_mhq_point ( vch_memberno , ch_type , num_point , vch_memo , vch_operID , dt_operdate , vch_cardno, ch_branchno ) 
                                                                   values ( '{0}' , 'c' ,{1} , '充值赠送积分' , '{2}' , '{3}' , '{4}', '{5}' )   "
                                                , SqlText(vip.Memberno), vip.ZSPoint, SqlText(vip.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(vip.Cardno), SqlText(ClientConfig.Current.BranchNo));

                    tasks.Add(strSQL, null);
                }

                // With no rows to write, the helper is not called, and the method reaches the
                // final return true.
                if (tasks != null && tasks.Count > 0)
                {
                    return this._itemHelper.ExecuteNonQuery(tasks);
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from a null vip, is logged and turned into false.
                Middleware.Logger.RecordString(string.Format("写门店充值流水记录(AddTmhqDeposit)：{0}", ex.ToString()));
                return false;
            }
            return true;
        }


        public void WctPushPaiHaoInfoToQuHao(string branchNo, string wxOperId, string goodsNum, string goodsNumTime, string danQianJiaoHao, string wateNum, string tableName)
        {
          
        }

        public string GetMemberPoint(string memberNo, string payNo)
        {
            return "";
        }

        public Dictionary<string, string> GetNewPointPayRules(string branchNo)
        {
            return new Dictionary<string, string>();
        }



        /// <summary>
        /// Newer recharge path. The flow id is filled in when blank, the remote save runs, and on
        /// success one deposit row is written with RechargeMoney as the deposit and RealPayMoney as
        /// the real amount. A null model or a null current member returns false without a remote
        /// call.
        /// </summary>
        public bool SaveCardRechargeNew(Middleware.Models.Vip.MemberRechargeSubmitModel model, ref string errMsg)
        {
            if (model != null && model.CurrentMember != null)
            {
                // The id is set before logging and before the remote call, so the log, the server
                // and the local row all share it.
                if (string.IsNullOrWhiteSpace(model.FlowNo_UUID))
                {
                    model.FlowNo_UUID = System.Guid.NewGuid().ToString();
                }
                EVMETOR.Middleware.Logger.LogSystem(string.Format("SaveCardRechargeNew  会员信息：{0}({1})  交易流水：{2}", new object[] { model.CurrentMember.Member, model.CurrentMember.Memberno, model.FlowNo_UUID }));
                bool isSuccess = this._parameterRepository.SaveCardRechargeNew(model, ref errMsg);
                // This check runs after the remote call has already been made. In test mode the
                // method then always returns false with errMsg "sc_Test" and writes no local row,
                // whatever the remote result was.
                if (ClientConfig.Current.IsTestMobilePay)
                {
                    errMsg = "sc_Test";
                    return false;
                }
                if (isSuccess)
                {
                    IDictionary<string, System.Data.Common.DbParameter[]> tasks = new Dictionary<string, System.Data.Common.DbParameter[]>();

                    decimal dBalance = model.RechargeMoney;

                    string strSQL = string.Format(" insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID) values ( '{0}' , {1} , {2} , '1' , '{8}' , '{3}' , '{7}' , '{6}' , '{4}' , '{5}','{9}', '{10}' )"
                                   , SqlText(model.CurrentMember.Memberno), dBalance, model.RealPayMoney, SqlText(model.OperID), SqlText(model.BranchNo), SqlText(model.CurrentMember.Cardno), SqlText(model.Memo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(model.PayModeNo), SqlText(model.Computer), SqlText(model.FlowNo_UUID));
                    tasks.Add(strSQL, null);
                    bool rst = this._itemHelper.ExecuteNonQuery(tasks);
                    return rst;
                }
                return isSuccess;
            }
            return false;
        }

        public VipDishTicketModel GetDishTicketsByPK(string memNo, string dishfavno, int intId)
        {
            return null;
        }

        public Dictionary<string, VipMemberTypeModel> GetMemberTypeByTypeNo(string branchNo, string typeNo)
        {
            return null;
        }

        /// <summary>
        /// 本地充值存根
        /// </summary>
        /// <returns></returns>
        public DepositResult LocalDepositNew(string flowNo,  string wxFlowno, string payMode,   string saleBranchno, string redoperId, DepositResult dr,string flowNoUUID)
        {
            // Unlike the other inserts, this row takes its time from dr.operdate, not from the
            // current clock. It stores wxFlowno as the memo and the configured POS number as the
            // computer.
            try
            {
                var sql = string.Format(@"insert into t_mhq_deposit ( vch_memberno , num_deposit , num_realamount , ch_deposit_mode , ch_pay_mode , vch_operID , dt_operdate , vch_memo , ch_branchno , vch_cardno,vch_computer, FlowNo_UUID) values ( '{0}' , {1} , {2} , '1' , '{8}' , '{3}' , '{7}' , '{6}' , '{4}' , '{5}','{9}', '{10}' )",
                    SqlText(dr.memberno), dr.amt, dr.realamt, SqlText(dr.operid), SqlText(saleBranchno), SqlText(dr.Cardno), SqlText(wxFlowno), SqlText(dr.operdate), SqlText(payMode), SqlText(ClientConfig.Current.PosNo), SqlText(flowNoUUID));
                // The helper's return value does not change dr. Only an exception marks the
                // result.
                var result  = this._itemHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new System.Data.Common.DbParameter[0]);//写本地
            }
            catch (Exception ex)
            {
                // On failure, dr.retcode is set to "N" and the same object is returned. On
                // success, dr comes back exactly as it was passed in.
                EVMETOR.Middleware.Logger.ErrorLog("门店充值表数据写入失败",ex);
                dr.retcode = "N";
            }
            return dr;
        }

        public string GetAmountList(string branchno, string memberNO, int pageIndex, int pageSize)
        {
            return "";
        }

        public string GetPointList(string branchno, string memberNO, int pageIndex, int pageSize)
        {
            return "";
        }

        public string GetTicketList(string branchno, string memberNO, int pageIndex, int pageSize)
        {
            return "";
        }

        public string GetInvalidTicketList(string branchno, string memberNO, int pageIndex, int pageSize)
        {
            return "";
        }

        public string GetOperList(string branchno, string memberNO, int pageIndex, int pageSize)
        {
            return "";
        }

        public string GetMobileShopUseTikets(string branchno, string memberno, decimal adecamt)
        {
            return "";
        }

        public string GetMobileShopUseDishFavTikets(string branchno, string memberno, string dishnos)
        {
            return "";
        }
    }
}
