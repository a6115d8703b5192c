/*
 * Business layer for the customer record. Each method forwards to a private SYSCustomerDal,
 * turning the DAL's counts into booleans, and DataRowToIEntity maps a row's name, contact, account
 * and tax columns into a t_sys_customer.
 */
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class SYSCustomerBll:IBaseBll
    {
        SYSCustomerDal _dal = new SYSCustomerDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Insert, Update and Delete all report true only when the DAL returns a count above
            // zero.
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

        /// <summary>
        /// 得到列表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        /// <summary>
        /// 得到列表
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Each column is read by name, so a row lacking any of these ten columns makes the
            // indexer throw.
            t_sys_customer model = new t_sys_customer();
            model.name = SIString.TryStr(row["name"]);
            model.man = SIString.TryStr(row["man"]);
            model.address = SIString.TryStr(row["address"]);
            model.zip = SIString.TryStr(row["zip"]);
            model.email = SIString.TryStr(row["email"]);
            model.tel = SIString.TryStr(row["tel"]);
            model.fax = SIString.TryStr(row["fax"]);
            model.acct_back = SIString.TryStr(row["acct_back"]);
            model.acct_no = SIString.TryStr(row["acct_no"]);
            model.tax_no = SIString.TryStr(row["tax_no"]);
            return model;
        }
    }
}
