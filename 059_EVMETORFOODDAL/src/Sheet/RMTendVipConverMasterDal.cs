using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 服务卡统消单（主表 t_rm_tend_vip_conver_master，明细 t_rm_tend_vip_conver_detail）与服务卡项目（t_rm_tend_vip_info）
    /// </summary>
    public class RMTendVipConverMasterDal : SheetMasterDal<t_rm_tend_vip_conver_master, t_rm_tend_vip_conver_detail>
    {
        /// <summary>
        /// 卡上的项目，作充值单的明细：原有次数（限用减已用）、原有金额、单价，充值数量与金额待输入
        /// </summary>
        public DataTable GetProjectDataByCardId(string cardId)
        {
            return DBHelper.GetData(@"select 0 as flow_id, t.item_no, i.item_name, i.unit_no, isnull(t.limit_qty, 0) - isnull(t.real_qty, 0) as old_qty,
                                      cast(0 as numeric(16,4)) as real_qty, t.sale_price, t.limit_amt as old_amt, cast(0 as numeric(16,4)) as num1,
                                      t.real_operdate, t.comments
                                      from t_rm_tend_vip_info t left join t_bd_item_info i on i.item_no = t.item_no
                                      where t.card_id = @card_id order by t.item_no", new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// 服务卡的项目，连同商品名称
        /// </summary>
        public DataTable GetTendVipInfo(string card_id)
        {
            return DBHelper.GetData(@"select t.*, i.item_name, i.unit_no from t_rm_tend_vip_info t
                                      left join t_bd_item_info i on i.item_no = t.item_no
                                      where t.card_id = @card_id order by t.item_no",
                new SqlParameter("@card_id", card_id ?? string.Empty));
        }

        /// <summary>
        /// 服务卡未审核的统消单数
        /// </summary>
        public int CheckNotApprovedSheet(string cardId)
        {
            return Convert.ToInt32(DBHelper.GetSingle(@"select count(1) from t_rm_tend_vip_conver_master
                                                         where card_id = @card_id and isnull(approve_flag, '0') <> '1'",
                new SqlParameter("@card_id", cardId ?? string.Empty)));
        }

        public DataTable GetDetailsBySheetNoCardID(string sheetNo, string cardId)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.unit_no from t_rm_tend_vip_conver_detail d
                                      join t_rm_tend_vip_conver_master m on m.sheet_no = d.sheet_no
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no and m.card_id = @card_id",
                new SqlParameter("@sheet_no", sheetNo ?? string.Empty), new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// 保存服务卡的项目表（每行 item_no、limit_qty、real_qty、sale_price、limit_amt、comments），换掉原有项目
        /// </summary>
        public void BatchSave(DataTable dt, string card_id, string card_no)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            IDbConnection connection = trans.Connection;
            try
            {
                DBHelper.ExecuteSql("delete from t_rm_tend_vip_info where card_id = @card_id",
                    new[] { new SqlParameter("@card_id", card_id ?? string.Empty) }, trans);
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DBHelper.ExecuteSql(@"insert into t_rm_tend_vip_info (card_id, card_no, item_no, limit_qty, real_qty, sale_price, limit_amt, comments)
                                          values (@card_id, @card_no, @item_no, @limit_qty, @real_qty, @sale_price, @limit_amt, @comments)",
                        new[]
                        {
                            new SqlParameter("@card_id", card_id ?? string.Empty),
                            new SqlParameter("@card_no", card_no ?? string.Empty),
                            new SqlParameter("@item_no", SIString.TryStr(row["item_no"])),
                            new SqlParameter("@limit_qty", SIString.TryDec(ColumnOf(row, "limit_qty"))),
                            new SqlParameter("@real_qty", SIString.TryDec(ColumnOf(row, "real_qty"))),
                            new SqlParameter("@sale_price", SIString.TryDec(ColumnOf(row, "sale_price"))),
                            new SqlParameter("@limit_amt", SIString.TryDec(ColumnOf(row, "limit_amt"))),
                            new SqlParameter("@comments", SIString.TryStr(ColumnOf(row, "comments")))
                        }, trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        public void DeleteItem(string item_no, string card_id)
        {
            DBHelper.ExecuteSql("delete from t_rm_tend_vip_info where item_no = @item_no and card_id = @card_id",
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@card_id", card_id ?? string.Empty));
        }

        /// <summary>
        /// 商品是否是储值项目（某个卡类型的项目，t_rm_tend_vip_type）
        /// </summary>
        public bool IsExistsItem(string item_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_tend_vip_type where item_no = @item_no",
                new SqlParameter("@item_no", item_no ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 会员资料；sqlWhere 是调用方拼好的条件（以 and 开头，原样接在 where 1=1 后）
        /// </summary>
        public DataTable GetVipInfo(string sqlWhere)
        {
            return DBHelper.GetData("select * from t_rm_vip_info where 1=1 " + sqlWhere);
        }

        private static object ColumnOf(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column] : null;
        }
    }
}
