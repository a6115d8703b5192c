using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using LineA = EVMETOR.Renbenor.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 会员卡（t_rm_vip_info）：共用的查询与保存在线 A 的 RMVipInfoDal（同一张表）；这里是线 B 的写法
    /// （线 B 的会员行、卡状态与版本）与线 A 没有的：账套会员的门店范围（JMVipUsedRange，同 054 SqlDal.Vip），
    /// 写卡状态（is_makecard），门店期间充值合计，付款方式
    /// </summary>
    public class RMVipInfoDal : EVMETOR.Renbenor.DAL.RMVipInfoDal
    {
        private static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// 线 B 的会员行按同名字段交给线 A 的写法
        /// </summary>
        private static T ToLineA<T>(object source) where T : new()
        {
            T target = new T();
            foreach (var p in typeof(T).GetProperties().Where(x => x.CanWrite && x.GetIndexParameters().Length == 0))
            {
                var s = source.GetType().GetProperty(p.Name);
                if (s != null && s.CanRead && p.PropertyType.IsAssignableFrom(s.PropertyType))
                    p.SetValue(target, s.GetValue(source, null), null);
            }
            return target;
        }

        private static LineA.t_rm_vip_info ToLineA(t_rm_vip_info model)
        {
            return model == null ? null : ToLineA<LineA.t_rm_vip_info>(model);
        }

        /// <summary>
        /// 账套会员的门店范围：1 加盟店只用本店的卡（非加盟店只用非加盟店的卡），2 加盟店只用同组门店的卡
        /// </summary>
        private static string RangeFilter(string cardId, string branchNo, string range, List<SqlParameter> parms)
        {
            bool franchise = AppInfo.BranchType == "4";
            if (range == "1")
            {
                if (!franchise)
                    return " and c.trade_type <> '4'";
                parms.Add(P("@range_branch", branchNo ?? string.Empty));
                return " and rtrim(ltrim(a.branch_no)) = @range_branch";
            }
            if (range == "2" && franchise)
            {
                parms.Add(P("@range_branch", branchNo ?? string.Empty));
                parms.Add(P("@range_card", cardId ?? string.Empty));
                return @" and (select branch_clsno from t_bd_branch_info where branch_no = (select top 1 branch_no from t_rm_vip_info where card_id = @range_card))
                    = (select branch_clsno from t_bd_branch_info where branch_no = @range_branch)";
            }
            return string.Empty;
        }

        private static DataTable SelectRange(string columns, string where, List<SqlParameter> parms, string cardId, string branchNo, string range)
        {
            string sql = "select " + columns + " from t_rm_vip_info a left join t_rm_vip_type t on rtrim(t.type_id) = rtrim(a.card_type)"
                + " left join t_bd_branch_info c on a.branch_no = c.branch_no where 1 = 1" + where + RangeFilter(cardId, branchNo, range, parms);
            return DBHelper.GetData(sql, parms.ToArray());
        }

        /// <summary>
        /// 会员列表（分页），账套会员按门店范围
        /// </summary>
        public DataTable Select(ListParams listParms, PagingDataModel dataModel, string JMVipUsedRange)
        {
            string where = listParms == null ? string.Empty : listParms.GetWhereSentence();
            var parms = new List<SqlParameter>(listParms == null ? new SqlParameter[0] : listParms.SqlParms);
            string sql = "select a.*, t.type_name from t_rm_vip_info a left join t_rm_vip_type t on rtrim(t.type_id) = rtrim(a.card_type)"
                + " left join t_bd_branch_info c on a.branch_no = c.branch_no where 1 = 1" + RangeFilter(string.Empty, AppInfo.BranchNo, JMVipUsedRange, parms);
            if (string.IsNullOrEmpty(dataModel.DefaultOrder))
                dataModel.DefaultOrder = "card_id";
            return GCommonDal.GetPagingData(dataModel, "select * from (" + sql + ") v" + where, parms.ToArray());
        }

        public DataTable SelectInBranch(ListParams listParms, string cardId, string branchNo, string isUseVipInJM)
        {
            var parms = new List<SqlParameter> { P("@card_id", cardId ?? string.Empty) };
            return SelectRange("a.*", " and a.card_id = @card_id", parms, cardId, branchNo, isUseVipInJM);
        }

        public DataTable GetCardVipInfoInBranch(string cardId, string branchNo, string isUseVipInJM)
        {
            var parms = new List<SqlParameter> { P("@card_id", cardId ?? string.Empty) };
            return SelectRange("a.*, t.type_name", " and a.card_id = @card_id", parms, cardId, branchNo, isUseVipInJM);
        }

        public bool GetNewCard(t_rm_vip_info oldModel, t_rm_vip_info newModel, bool transItemSaving, out string mess)
        {
            return GetNewCard(ToLineA(oldModel), ToLineA(newModel), transItemSaving, out mess);
        }

        public int ScoreDec(t_rm_vip_info model, List<t_rm_vip_good> list, decimal addScore, out string mess)
        {
            return ScoreDec(ToLineA(model), list == null ? null : list.Select(g => ToLineA<LineA.t_rm_vip_good>(g)).ToList(), addScore, out mess);
        }

        public int AddScore(t_rm_vip_info model, decimal addScore, out string mess)
        {
            return AddScore(ToLineA(model), addScore, out mess);
        }

        /// <summary>
        /// 储值卡充值：model 带新的（加密的）余额 residual_amt、本次充值 save_amt、实付 consum_amt、
        /// 说明 vip_add 与备注 memo；卡的累计充值加上本次，记一笔充值储值流水（favAmt 为赠送）
        /// </summary>
        public bool UpdateResidualAmt(string payWay, string cardNo, t_rm_vip_info model, string flow_no, decimal favAmt, out string errMsg)
        {
            errMsg = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql(@"update t_rm_vip_info set residual_amt = @residual_amt, save_amt = isnull(save_amt, 0) + @save_amt, modify_date = getdate()
                        where card_id = @card_id", new[] { P("@residual_amt", model.residual_amt), P("@save_amt", model.save_amt ?? 0m), P("@card_id", model.card_id) }, trans);
                    DBHelper.ExecuteSql(@"insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,flow_no,consum_amt,oper_des,oper_type,oper_id,ope_date,real_amt,memo,payway,residue_amt)
                        values(@card_id,@card_no,@card_type,@branch_no,@flow_no,@amt,@oper_des,'4',@oper_id,getdate(),@real_amt,@memo,@payway,@residue_amt)",
                        new[] { P("@card_id", model.card_id), P("@card_no", model.card_no), P("@card_type", model.card_type), P("@branch_no", model.branch_no),
                            P("@flow_no", flow_no), P("@amt", model.save_amt ?? 0m), P("@oper_des", string.IsNullOrEmpty(model.vip_add) ? "充值" : model.vip_add),
                            P("@oper_id", model.oper_id), P("@real_amt", model.consum_amt ?? 0m), P("@memo", string.IsNullOrEmpty(cardNo) ? model.memo : cardNo),
                            P("@payway", payWay), P("@residue_amt", model.residual_amt) }, trans);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    errMsg = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 刷卡回滚：去掉这笔流水的储值记录，卡余额回到这笔之前最后一笔记录后的余额
        /// </summary>
        public bool RollbackResidualAmt(string flow_id, string com_no, out string errMsg)
        {
            errMsg = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql(@"update v set residual_amt = isnull((select top 1 p.residue_amt from t_rm_vip_savelist p where p.card_id = v.card_id
                            and p.ope_date < (select min(s.ope_date) from t_rm_vip_savelist s where s.card_id = v.card_id and s.flow_no = @flow_no)
                            order by p.ope_date desc), '0'), modify_date = getdate()
                        from t_rm_vip_info v where v.card_id in (select card_id from t_rm_vip_savelist where flow_no = @flow_no)",
                        new[] { P("@flow_no", flow_id) }, trans);
                    DBHelper.ExecuteSql("delete from t_rm_vip_savelist where flow_no = @flow_no", new[] { P("@flow_no", flow_id) }, trans);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    errMsg = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 积分转储值：model 带新的积分与（加密的）余额，amt 为转入的金额
        /// </summary>
        public bool ScoreToSaveAmt(t_rm_vip_info model, string flow_no, decimal amt, out string errMsg)
        {
            errMsg = string.Empty;
            if (!ScoreToSaveAmt(ToLineA(model), flow_no, out errMsg))
                return false;
            DBHelper.ExecuteSql("update t_rm_vip_savelist set consum_amt = @amt where card_id = @card_id and flow_no = @flow_no and oper_type = '3'",
                P("@amt", amt), P("@card_id", model.card_id), P("@flow_no", flow_no));
            return true;
        }

        /// <summary>
        /// 没写过卡的会员才能写卡
        /// </summary>
        public bool IsCanWirteCard(string cardId)
        {
            return !DBHelper.Exists("select count(1) from t_rm_vip_info where card_id = @card_id and isnull(is_makecard, '0') = '1'", P("@card_id", cardId));
        }

        /// <summary>
        /// 写卡后记为已制卡
        /// </summary>
        public void UpdCardWriteState(string cardId)
        {
            DBHelper.ExecuteSql("update t_rm_vip_info set is_makecard = '1', oper_date_make = getdate() where card_id = @card_id", P("@card_id", cardId));
        }

        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status, out string errMsg)
        {
            return UpdateVipStatus(ToLineA(mode), (LineA.CardStatus)(int)status, out errMsg);
        }

        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status, bool bQuit, bool bRebackAmt, string flow_no, out string errMsg)
        {
            return UpdateVipStatus(ToLineA(mode), (LineA.CardStatus)(int)status, bQuit, bRebackAmt, flow_no, out errMsg);
        }

        /// <summary>
        /// 门店期间内的充值合计（sav_amt，一行）
        /// </summary>
        public DataTable GetSavingAmt(string branch_no, DateTime BeginDate, DateTime EndDate)
        {
            return DBHelper.GetData(@"select isnull(sum(consum_amt), 0) as sav_amt from t_rm_vip_savelist
                where branch_no = @branch_no and ope_date between @begin and @end and oper_type = '4'",
                P("@branch_no", branch_no ?? string.Empty), P("@begin", BeginDate), P("@end", EndDate));
        }

        /// <summary>
        /// 前台付款方式（pay_way, pay_name）
        /// </summary>
        public DataTable GetPayWay()
        {
            return DBHelper.GetData("select rtrim(pay_way) as pay_way, pay_name from t_bd_payment_info where pay_flag = '0' order by pay_way");
        }

        /// <summary>
        /// 付款方式的标志（pay_flag），没有时为空
        /// </summary>
        public string GetPayWayStatus(string payWay)
        {
            return Text(DBHelper.GetSingle("select top 1 pay_flag from t_bd_payment_info where rtrim(pay_way) = rtrim(@pay_way) order by pay_flag", P("@pay_way", payWay ?? string.Empty)));
        }

        public int Insert(IEntity entity, object expandModel, Sys_Version version)
        {
            return Insert(entity, expandModel, (LineA.Sys_Version)(int)version);
        }

        public int Update(IEntity entity, object expandModel, Sys_Version version)
        {
            return Update(entity, expandModel, (LineA.Sys_Version)(int)version);
        }

        public int Delete(IEntity entity, Sys_Version version)
        {
            return Delete(entity, (LineA.Sys_Version)(int)version);
        }

        public DataTable GetListVipTypeName()
        {
            return DBHelper.GetData("select rtrim(ltrim(type_id)) as type_id, type_name from t_rm_vip_type order by type_id");
        }
    }
}
