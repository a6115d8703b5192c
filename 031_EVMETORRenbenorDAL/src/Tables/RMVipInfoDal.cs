using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipInfoDal (table t_rm_vip_info, key card_id; savings flow t_rm_vip_savelist,
    /// types t_rm_vip_type, recharge rules t_rm_vip_saveset, gifts t_rm_vip_good / t_rm_vip_good_flow)
    /// </summary>
    public class RMVipInfoDal : TableDal
    {
        public RMVipInfoDal()
            : base(typeof(t_rm_vip_info), "card_id")
        {
        }

        private static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// 卡列表：卡类型、卡号（模糊）、卡状态为空时不限
        /// </summary>
        public DataTable GetListData(string cardType, string cardId, string cardStatus)
        {
            return DBHelper.GetData(@"select v.*, t.type_name from t_rm_vip_info v left join t_rm_vip_type t on t.type_id = v.card_type
                where (@card_type = '' or v.card_type = @card_type) and (@card_id = '' or v.card_id like '%' + @card_id + '%')
                  and (@card_status = '' or v.card_status = @card_status) order by v.card_id",
                P("@card_type", cardType ?? string.Empty), P("@card_id", cardId ?? string.Empty), P("@card_status", cardStatus ?? string.Empty));
        }

        public DataTable Select(ListParams listParms, PagingDataModel dataModel)
        {
            string where = listParms == null ? string.Empty : listParms.GetWhereSentence();
            SqlParameter[] parms = listParms == null ? new SqlParameter[0] : listParms.SqlParms;
            int total;
            string order = string.IsNullOrEmpty(dataModel.OrderStr) ? "card_id" : dataModel.OrderStr;
            DataTable dt = dataModel.GeAllData
                ? DBHelper.GetAllDataTable("select * from " + TableName + where, null, parms, order, dataModel.DicSum, out total)
                : DBHelper.GetPagingDataTable("select * from " + TableName + where, parms, order,
                    (dataModel.PageIndex - 1) * dataModel.PageSize, dataModel.PageSize, dataModel.DicSum, out total);
            dataModel.RowCount = total;
            dataModel.ResultDt = dt;
            return dt;
        }

        /// <summary>卡类型下的卡数</summary>
        public int CheckTypeExist(string cardType)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_info where card_type = @card_type", P("@card_type", cardType)));
        }

        /// <summary>卡面号已用的卡数</summary>
        public int ExistCardNum(string cardNum)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_info where card_no = @card_no", P("@card_no", cardNum)));
        }

        /// <summary>没有储值流水与消费的卡才可删除</summary>
        public bool CanDelete(string cardId)
        {
            return !DBHelper.Exists("select count(1) from t_rm_vip_savelist where card_id = @card_id", P("@card_id", cardId))
                && !DBHelper.Exists("select count(1) from t_rm_vip_info where card_id = @card_id and isnull(consum_count, 0) > 0", P("@card_id", cardId));
        }

        /// <summary>会员扩展属性（annex_property1..10 的名称，t_rm_vip_extend；表与列在树中别处未见）</summary>
        public DataTable GetExtendInfo()
        {
            return DBHelper.GetData("select * from t_rm_vip_extend");
        }

        /// <summary>The card with its type's name (also as card_type_name), stored-value and points flags, the name of the operator
        /// who issued it (oper_name) and the name of its credential (VIPCREDENTIALS, as the member form numbers them)</summary>
        public DataTable GetCardVipInfo(string cardId)
        {
            return DBHelper.GetData(@"select t.type_name, t.type_name as card_type_name, t.saving_flag, t.ralvibex_flag, o.oper_name,
                case rtrim(v.vip_credentials) when '2' then N'军官证' when '3' then N'驾照' when '4' then N'护照'
                when '5' then N'学生证' when '6' then N'其他' else N'身份证' end as VIPCREDENTIALS, v.* from t_rm_vip_info v left join t_rm_vip_type t on t.type_id = v.card_type
                left join t_sys_operator o on o.oper_id = v.oper_id where v.card_id = @card_id", P("@card_id", cardId));
        }

        /// <summary>
        /// 换卡：新卡（已有的卡）取 newModel 的（加密的）余额，旧卡作废、余额为 oldModel.memo（加密的 0）；
        /// transItemSaving 时旧卡的储值流水转到新卡
        /// </summary>
        public bool GetNewCard(t_rm_vip_info oldModel, t_rm_vip_info newModel, bool transItemSaving, out string mess)
        {
            mess = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    if (DBHelper.ExecuteSql("update t_rm_vip_info set residual_amt = @residual_amt, source_card_id = @old_id, modify_date = getdate() where card_id = @card_id",
                        new[] { P("@residual_amt", newModel.residual_amt), P("@old_id", oldModel.card_id), P("@card_id", newModel.card_id) }, trans) == 0)
                    {
                        mess = "新卡不存在";
                        trans.Rollback();
                        return false;
                    }
                    DBHelper.ExecuteSql("update t_rm_vip_info set card_status = @status, residual_amt = @residual_amt, modify_date = getdate() where card_id = @card_id",
                        new[] { P("@status", ((int)CardStatus.ToVoid).ToString()), P("@residual_amt", oldModel.memo), P("@card_id", oldModel.card_id) }, trans);
                    if (transItemSaving)
                        DBHelper.ExecuteSql("update t_rm_vip_savelist set card_id = @new_id, card_no = @new_no where card_id = @old_id",
                            new[] { P("@new_id", newModel.card_id), P("@new_no", newModel.card_no), P("@old_id", oldModel.card_id) }, trans);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    mess = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>旧卡的会员资料（姓名、联系方式、消费）复制到新卡；储值与积分由换卡（GetNewCard）处理，不在此复制</summary>
        public bool CopyOldCardInfoToNewCard(string oldCardId, string newCardId)
        {
            string[] cols = { "vip_name", "vip_sex", "vip_add", "vip_tel", "mobile", "birthday", "social_id", "consum_amt", "consum_count" };
            DataTable old = DBHelper.GetData("select " + string.Join(", ", cols) + " from t_rm_vip_info where card_id = @old_id", P("@old_id", oldCardId));
            if (old.Rows.Count == 0)
                return false;
            return DBHelper.ExecuteSql("update t_rm_vip_info set " + string.Join(", ", cols.Select(c => c + " = @" + c)) + ", source_card_id = @old_id where card_id = @new_id",
                cols.Select(c => P("@" + c, old.Rows[0][c])).Concat(new[] { P("@old_id", oldCardId), P("@new_id", newCardId) }).ToArray()) > 0;
        }

        /// <summary>积分兑换礼品：扣积分，逐件记礼品流水（t_rm_vip_good_flow）；0 成功，1 失败（mess 为原因）</summary>
        public int ScoreDec(t_rm_vip_info model, List<t_rm_vip_good> list, decimal addScore, out string mess)
        {
            mess = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql(@"update t_rm_vip_info set now_ralvibex_num = isnull(now_ralvibex_num, 0) - @score,
                            dec_num = isnull(dec_num, 0) + @score, modify_date = getdate() where card_id = @card_id",
                        new[] { P("@score", addScore), P("@card_id", model.card_id) }, trans);
                    foreach (t_rm_vip_good good in list ?? new List<t_rm_vip_good>())
                        DBHelper.ExecuteSql(@"insert into t_rm_vip_good_flow(card_id, vip_no, item_no, item_num, vip_num, branch_no, oper_id, oper_date, memo)
                                values(@card_id, @vip_no, @item_no, @item_num, @vip_num, @branch_no, @oper_id, getdate(), @memo)",
                            new[] { P("@card_id", model.card_id), P("@vip_no", model.card_no), P("@item_no", good.vg_no), P("@item_num", good.vg_num),
                                P("@vip_num", good.vg_vip_num), P("@branch_no", model.branch_no), P("@oper_id", model.oper_id), P("@memo", model.memo) }, trans);
                    trans.Commit();
                    return 0;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    mess = ex.Message;
                    return 1;
                }
            }
        }

        /// <summary>积分调整：累计积分与剩余积分同加（清零时为负的当前积分）</summary>
        public int AddScore(t_rm_vip_info model, decimal addScore, out string mess)
        {
            mess = string.Empty;
            try
            {
                return DBHelper.ExecuteSql(@"update t_rm_vip_info set ralvibex_num = isnull(ralvibex_num, 0) + @score, now_ralvibex_num = isnull(now_ralvibex_num, 0) + @score,
                    modify_date = getdate() where card_id = @card_id", P("@score", addScore), P("@card_id", model.card_id));
            }
            catch (Exception ex)
            {
                mess = ex.Message;
                return 0;
            }
        }

        private static void SaveFlow(IDbTransaction trans, t_rm_vip_info model, string flow_no, decimal amt, decimal realAmt,
            string operType, string operDes, string payWay, string memo)
        {
            DBHelper.ExecuteSql(@"insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,flow_no,consum_amt,oper_des,oper_type,oper_id,ope_date,real_amt,memo,payway,residue_amt)
                values(@card_id,@card_no,@card_type,@branch_no,@flow_no,@amt,@oper_des,@oper_type,@oper_id,getdate(),@real_amt,@memo,@payway,@residue_amt)",
                new[] { P("@card_id", model.card_id), P("@card_no", model.card_no), P("@card_type", model.card_type), P("@branch_no", model.branch_no),
                    P("@flow_no", flow_no), P("@amt", amt), P("@oper_des", operDes), P("@oper_type", operType), P("@oper_id", model.oper_id),
                    P("@real_amt", realAmt), P("@memo", memo), P("@payway", payWay), P("@residue_amt", model.residual_amt) }, trans);
        }

        /// <summary>
        /// 预付金充值：model 带新的（加密的）余额与累计充值；payWay 为付款方式，cardNo 为付款的预付卡，lastAmt 从它扣减，favAmt 为赠送
        /// </summary>
        public bool UpdateResidualAmt(string payWay, string cardNo, t_rm_vip_info model, string flow_no, decimal favAmt, decimal lastAmt, out string mess)
        {
            mess = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql(@"update t_rm_vip_info set residual_amt = @residual_amt, save_amt = @save_amt, modify_date = getdate()
                        where card_id = @card_id", new[] { P("@residual_amt", model.residual_amt), P("@save_amt", model.save_amt), P("@card_id", model.card_id) }, trans);
                    SaveFlow(trans, model, flow_no, lastAmt + favAmt, lastAmt, "4", "充值", payWay, cardNo);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    mess = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>积分转储值：model 带（加密的）新余额，dec_num 为这次用去的积分</summary>
        public bool ScoreToSaveAmt(t_rm_vip_info model, string flow_no, out string mess)
        {
            mess = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql(@"update t_rm_vip_info set residual_amt = @residual_amt, now_ralvibex_num = isnull(now_ralvibex_num, 0) - @dec_num,
                        dec_num = isnull(dec_num, 0) + @dec_num, modify_date = getdate() where card_id = @card_id",
                        new[] { P("@residual_amt", model.residual_amt), P("@dec_num", model.dec_num), P("@card_id", model.card_id) }, trans);
                    SaveFlow(trans, model, flow_no, 0, 0, "3", "积分转储值", string.Empty, string.Empty);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    mess = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>今天有效、金额在其区间内的充值规则的赠送金额</summary>
        public decimal GetGifMoney(decimal savMoney, string branch_no)
        {
            object v = DBHelper.GetSingle(@"select top 1 send_amt from t_rm_vip_saveset
                where getdate() between begin_date and end_date and @amt >= start_amt and @amt <= end_amt order by start_amt desc", P("@amt", savMoney));
            return v == null || v == DBNull.Value ? 0m : Convert.ToDecimal(v);
        }

        public DataTable GetvipSaveset()
        {
            return DBHelper.GetData("select * from t_rm_vip_saveset order by start_amt");
        }

        public string GetVipSavingflag(string vipType)
        {
            return Text(DBHelper.GetSingle("select saving_flag from t_rm_vip_type where rtrim(type_id) = rtrim(@type_id)", P("@type_id", vipType ?? string.Empty)));
        }

        public bool IsExistCard(string cardId)
        {
            return DBHelper.Exists("select count(1) from t_rm_vip_info where card_id = @card_id", P("@card_id", cardId));
        }

        /// <summary>卡已启用（is_makecard = '1'）</summary>
        public bool IsAlive(string cardId)
        {
            return DBHelper.Exists("select count(1) from t_rm_vip_info where card_id = @card_id and isnull(is_makecard, '0') = '1'", P("@card_id", cardId));
        }

        public bool UpdateAlive(string cardId)
        {
            return DBHelper.ExecuteSql("update t_rm_vip_info set is_makecard = '1', modify_date = getdate() where card_id = @card_id", P("@card_id", cardId)) > 0;
        }

        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status, out string errMsg)
        {
            return UpdateVipStatus(mode, status, false, false, string.Empty, out errMsg);
        }

        /// <summary>改卡状态；bQuit 退卡时 bRebackAmt 把余额退出（记一笔退款储值流水，余额清零）</summary>
        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status, bool bQuit, bool bRebackAmt, string flow_no, out string errMsg)
        {
            errMsg = string.Empty;
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql("update t_rm_vip_info set card_status = @status, modify_date = getdate() where card_id = @card_id",
                        new[] { P("@status", ((int)status).ToString()), P("@card_id", mode.card_id) }, trans);
                    if (bQuit && bRebackAmt)
                    {
                        SaveFlow(trans, mode, flow_no, 0, 0, "2", "退卡退款", string.Empty, string.Empty);
                        DBHelper.ExecuteSql("update t_rm_vip_info set residual_amt = '0' where card_id = @card_id", new[] { P("@card_id", mode.card_id) }, trans);
                    }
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

        public DataTable GetHZYP(string card_id)
        {
            return DBHelper.GetData("select * from t_rm_vip_cosmetic_identity where card_id = @card_id", P("@card_id", card_id));
        }

        public DataTable GetMYYP(string card_id)
        {
            return DBHelper.GetData("select * from t_rm_vip_motherhood_identity where card_id = @card_id", P("@card_id", card_id));
        }

        public DataTable GetSPYP(string card_id)
        {
            return DBHelper.GetData("select * from t_rm_vip_accessories_identity where card_id = @card_id", P("@card_id", card_id));
        }

        public DataTable GetBJYP(string card_id)
        {
            return DBHelper.GetData("select * from t_rm_vip_health_identity where card_id = @card_id", P("@card_id", card_id));
        }

        public DataTable GetNZYP(string card_id)
        {
            return DBHelper.GetData("select * from t_rm_vip_agricultural_identity where card_id = @card_id", P("@card_id", card_id));
        }

        /// <summary>
        /// 换卡：已有的新卡取 new_residual_amt（加密的合计余额），旧卡作废、余额为 amtzearo（加密的 0）；
        /// 记一笔换卡储值流水（old_remain_amt 转入）；返回改到的新卡行数
        /// </summary>
        public int Change_Card(string old_card_id, string new_card_id, string branchNo, string operId, decimal old_remain_amt, string new_residual_amt, string amtzearo)
        {
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    SqlParameter[] parms = { P("@old_id", old_card_id), P("@new_id", new_card_id), P("@residual_amt", new_residual_amt), P("@old_amt", amtzearo),
                        P("@branch_no", branchNo), P("@oper_id", operId), P("@amt", old_remain_amt), P("@status", ((int)CardStatus.ToVoid).ToString()) };
                    int n = DBHelper.ExecuteSql("update t_rm_vip_info set residual_amt = @residual_amt, source_card_id = @old_id, modify_date = getdate() where card_id = @new_id",
                        Clone(parms), trans);
                    DBHelper.ExecuteSql("update t_rm_vip_info set card_status = @status, residual_amt = @old_amt, modify_date = getdate() where card_id = @old_id", Clone(parms), trans);
                    DBHelper.ExecuteSql(@"insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,consum_amt,oper_des,oper_type,oper_id,ope_date,real_amt,memo,residue_amt)
                        select card_id, card_no, card_type, @branch_no, @amt, '换卡', '4', @oper_id, getdate(), 0, @old_id, residual_amt from t_rm_vip_info where card_id = @new_id",
                        Clone(parms), trans);
                    trans.Commit();
                    return n;
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
        }

        private static SqlParameter[] Clone(SqlParameter[] parms)
        {
            return parms.Select(p => new SqlParameter(p.ParameterName, p.Value)).ToArray();
        }

        /// <summary>换卡后把旧卡的储值流水与礼品流水转到新卡</summary>
        public int Change_Card_TransData(string old_card_id, string new_card_id)
        {
            return DBHelper.ExecuteSql("update t_rm_vip_savelist set card_id = @new_id where card_id = @old_id", P("@new_id", new_card_id), P("@old_id", old_card_id))
                + DBHelper.ExecuteSql("update t_rm_vip_good_flow set card_id = @new_id where card_id = @old_id", P("@new_id", new_card_id), P("@old_id", old_card_id));
        }

        /// <summary>门店的储值授权（t_sys_saving_grant：授权金额 grant_amt、期间类型 grant_type）</summary>
        public DataTable GetSavingGrant(string branch_no)
        {
            return DBHelper.GetData("select * from t_sys_saving_grant where branch_no = @branch_no", P("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>期间内本店的充值合计（储值流水）</summary>
        public DataTable GetSavAmt(string branch_no, DateTime BeginDate, DateTime EndDate)
        {
            return DBHelper.GetData(@"select isnull(sum(s.consum_amt), 0) as sav_amt from t_rm_vip_savelist s
                where (@branch_no = '' or s.branch_no = @branch_no) and s.ope_date >= @begin and s.ope_date < @end and s.oper_type = '4'",
                P("@branch_no", branch_no ?? string.Empty), P("@begin", BeginDate.Date), P("@end", EndDate.Date.AddDays(1)));
        }

        /// <summary>会员卡总数</summary>
        public int SelectSys()
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_info"));
        }

        /// <summary>会员资料连同其扩展属性（行业版本的 *_identity 行，按 card_id 替换）</summary>
        public int Insert(IEntity entity, object expandModel, Sys_Version version)
        {
            int n = Insert(entity);
            SaveExpand(expandModel);
            return n;
        }

        public int Update(IEntity entity, object expandModel, Sys_Version version)
        {
            int n = Update(entity);
            SaveExpand(expandModel);
            return n;
        }

        private static void SaveExpand(object expandModel)
        {
            if (expandModel == null)
                return;
            TableDal dal = new TableDal(expandModel.GetType(), "card_id");
            Func<SqlParameter[]> parms = () => dal.Columns.Union(new[] { "card_id" }, StringComparer.OrdinalIgnoreCase)
                .Select(c => P("@" + c, expandModel.GetType().GetProperties()
                    .Where(x => x.CanRead && x.GetIndexParameters().Length == 0 && string.Equals(x.Name, c, StringComparison.OrdinalIgnoreCase))
                    .Select(x => x.GetValue(expandModel, null)).FirstOrDefault())).ToArray();
            if (DBHelper.ExecuteSql(dal.GetUpdateSql(), parms()) == 0)
                DBHelper.ExecuteSql(dal.GetInsertSql(), parms());
        }

        public int Delete(IEntity entity, Sys_Version version)
        {
            return Delete(entity);
        }
    }
}
