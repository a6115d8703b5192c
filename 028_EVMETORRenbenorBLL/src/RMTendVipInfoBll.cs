/*
 * Business-layer wrapper for VIP item records: each IBaseBll member forwards to one
 * RMTendVipInfoDal created with the object, and DataRowToIEntity maps a DataRow onto a
 * t_rm_tend_vip_info model. Insert, Update and Delete report true only when the data layer returns
 * a count above zero.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  RMTendVipInfoBll : IBaseBll
	{
		private RMTendVipInfoDal _dal = new RMTendVipInfoDal();

        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A zero or negative count becomes false.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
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
            // Ten columns are read by name: the quantities, price and amount as decimals,
            // real_operdate as a date, and the rest as strings.
            t_rm_tend_vip_info model = new t_rm_tend_vip_info();
            model.card_id = row["card_id"].TryStr();
            model.card_no = row["card_no"].TryStr();
            model.item_no = row["item_no"].TryStr();
            model.limit_qty = row["limit_qty"].TryDec();
            model.real_qty = row["real_qty"].TryDec();
            model.sale_price = row["sale_price"].TryDec();
            model.limit_amt = row["limit_amt"].TryDec();
            model.comments = row["comments"].TryStr();
            model.com_flag = row["com_flag"].TryStr();
            model.real_operdate = row["real_operdate"].TryDateTime();
            return model;
        }

        #endregion
	}
}
