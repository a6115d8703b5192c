using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMTendVipConverMasterDal (sheet master t_rm_tend_vip_conver_master, detail t_rm_tend_vip_conver_detail)
    /// </summary>
    public class RMTendVipConverMasterDal : TableSheetDal
    {
        public RMTendVipConverMasterDal() : base(typeof(t_rm_tend_vip_conver_master), "t_rm_tend_vip_conver_detail") { }

        /// <summary>
        /// 会员资料，sqlWhere 为调用方给出的条件（以 and 开头）
        /// </summary>
        public DataTable GetVipInfo(string sqlWhere)
        {
            return DBHelper.GetData("select * from t_rm_vip_info where 1 = 1 " + (sqlWhere ?? string.Empty));
        }

        /// <summary>
        /// 一张卡上的项目，连同商品名称
        /// </summary>
        public DataTable GetTendVipInfo(string card_id)
        {
            return DBHelper.GetData(@"select t.*, i.item_name, i.unit_no from t_rm_tend_vip_info t left join t_bd_item_info i on i.item_no = t.item_no
                                      where t.card_id = @card_id order by t.item_no", new SqlParameter("@card_id", card_id ?? string.Empty));
        }

        /// <summary>
        /// 卡上的项目，作充值单的明细：原有次数（限用减已用）、原有金额、单价，充值数量与金额待输入
        /// </summary>
        public DataTable GetProjectDataByCardId(string cardId)
        {
            return DBHelper.GetData(@"select 0 as flow_id, t.item_no, i.item_name, i.unit_no, isnull(t.limit_qty, 0) - isnull(t.real_qty, 0) as old_qty,
                                      cast(0 as numeric(16,4)) as real_qty, t.sale_price, t.limit_amt as old_amt, cast(0 as numeric(16,4)) as num1,
                                      t.oper_date as begin_date, t.real_operdate, t.comments
                                      from t_rm_tend_vip_info t left join t_bd_item_info i on i.item_no = t.item_no
                                      where t.card_id = @card_id order by t.item_no", new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// 这张卡未审核的兑换单张数
        /// </summary>
        public int CheckNotApprovedSheet(string cardId)
        {
            return System.Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_tend_vip_conver_master where card_id = @card_id and isnull(approve_flag, '0') = '0'",
                new SqlParameter("@card_id", cardId ?? string.Empty)));
        }

        /// <summary>
        /// 一张兑换单的明细（限这张卡）
        /// </summary>
        public DataTable GetDetailsBySheetNoCardID(string sheetNo, string cardId)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.unit_no from t_rm_tend_vip_conver_detail d
                                      inner join t_rm_tend_vip_conver_master m on m.sheet_no = d.sheet_no
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no and m.card_id = @card_id",
                new SqlParameter("@sheet_no", sheetNo ?? string.Empty), new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// 保存卡上的项目：表中每行（item_no、limit_qty、sale_price、limit_amt、comments）有则更新、无则插入
        /// </summary>
        public void BatchSave(DataTable dt, string card_id, string card_no)
        {
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                            continue;
                        System.Func<SqlParameter[]> p = () => new[]
                        {
                            new SqlParameter("@card_id", card_id ?? string.Empty), new SqlParameter("@card_no", card_no ?? string.Empty),
                            new SqlParameter("@item_no", Value(row, "item_no")), new SqlParameter("@limit_qty", Value(row, "limit_qty")),
                            new SqlParameter("@sale_price", Value(row, "sale_price")), new SqlParameter("@limit_amt", Value(row, "limit_amt")),
                            new SqlParameter("@comments", Value(row, "comments"))
                        };
                        int n = DBHelper.ExecuteSql(@"update t_rm_tend_vip_info set limit_qty = @limit_qty, sale_price = @sale_price, limit_amt = @limit_amt, comments = @comments
                                                      where card_id = @card_id and item_no = @item_no", p(), trans);
                        if (n == 0)
                            DBHelper.ExecuteSql(@"insert into t_rm_tend_vip_info (card_id, card_no, item_no, limit_qty, real_qty, sale_price, limit_amt, comments)
                                                  values (@card_id, @card_no, @item_no, @limit_qty, 0, @sale_price, @limit_amt, @comments)", p(), trans);
                    }
                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
        }

        private static object Value(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != null ? row[column] : System.DBNull.Value;
        }

        /// <summary>
        /// 从卡上删除一个项目
        /// </summary>
        public void DeleteItem(string item_no, string card_id)
        {
            DBHelper.ExecuteSql("delete from t_rm_tend_vip_info where item_no = @item_no and card_id = @card_id",
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@card_id", card_id ?? string.Empty));
        }

        /// <summary>
        /// 这个商品是否是储值项目（某个卡类型的项目，t_rm_tend_vip_type）
        /// </summary>
        public bool IsExistsItem(string item_no)
        {
            return DBHelper.Exists("select count(1) from t_rm_tend_vip_type where item_no = @item_no", new SqlParameter("@item_no", item_no ?? string.Empty));
        }
    }
}
