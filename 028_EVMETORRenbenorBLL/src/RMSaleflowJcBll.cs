/*
 * Business-layer wrapper for t_rm_saleflow_jc sale flow records. Each IBaseBll call is forwarded
 * to one RMSaleflowJcDal, with Insert, Update and Delete returning true only for a positive DAL
 * result. DataRowToIEntity copies twenty-six columns of a row into a new entity.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class RMSaleflowJcBll:IBaseBll
    {
        //数据访问
        private RMSaleflowJcDal _dal = new RMSaleflowJcDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A DAL result of zero maps to false.
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // A row lacking any of these columns makes the DataRow indexer throw
            // ArgumentException, so a Select that leaves out columns cannot be mapped here.
            t_rm_saleflow_jc entity = new t_rm_saleflow_jc();

            // com_no and flow_id are read as decimals, while flow_no further down is read as a
            // string, so the two flow columns differ in type.
            entity.com_no = SIString.TryDec(row["com_no"]);
            entity.sale_money = SIString.TryDec(row["sale_money"]);
            entity.sell_way = SIString.TryStr(row["sell_way"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.sale_man = SIString.TryStr(row["sale_man"]);
            // oper_date is the only DateTime column in this mapping.
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.shift_no = SIString.TryStr(row["shift_no"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.spec_flag = SIString.TryStr(row["spec_flag"]);
            entity.pref_amt = SIString.TryDec(row["pref_amt"]);
            entity.in_price = SIString.TryDec(row["in_price"]);
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            entity.dec_rate = SIString.TryDec(row["dec_rate"]);
            entity.card_id = SIString.TryStr(row["card_id"]);
            entity.card_no = SIString.TryStr(row["card_no"]);
            // pro_id is the only integer column; the money, price, rate and quantity columns are
            // decimals.
            entity.pro_id = SIString.TryInt(row["pro_id"]);
            entity.jc_flag = SIString.TryStr(row["jc_flag"]);
            entity.jc_qty = SIString.TryDec(row["jc_qty"]);
            entity.flow_no = SIString.TryStr(row["flow_no"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.source_price = SIString.TryDec(row["source_price"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.cost_price = SIString.TryDec(row["cost_price"]);
            entity.sale_qnty = SIString.TryDec(row["sale_qnty"]);

            return entity;
        }

        #endregion
    }
}
