/*
 * Business-layer access to t_fm_charge_master records. Exists, Insert, Update, Delete and both
 * Select overloads forward to the FMChargeMasterDal in _dal, with write results turned into
 * booleans, and DataRowToIEntity converts a queried row into the entity. The constructor sets the
 * inherited CommDal to a second FMChargeMasterDal instance.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class FMChargeMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 插入一条新录
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // Returns true only when the DAL returns more than zero; Update and Delete apply the
            // same test.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 修改一条录
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除录
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 将数据行转化成对象
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>对象</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_fm_charge_master model = new t_fm_charge_master();

            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.ralvibex_type = SIString.TryStr(row["ralvibex_type"]);
            model.voucher_no = SIString.TryStr(row["voucher_no"]);
            // inout_flag and print_num are read as integers with TryInt, unlike the string flags
            // around them; sheet_amt uses TryDec and the three date columns use TryDateTime.
            model.inout_flag = SIString.TryInt(row["inout_flag"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.pay_date = SIString.TryDateTime(row["pay_date"]);
            model.is_internal = SIString.TryStr(row["is_internal"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.print_num = SIString.TryInt(row["print_num"]);

            return model;
        }
        /// <summary>
        /// Although this field is declared after the methods, its initializer runs during
        /// construction, before the constructor body, so _dal is ready for every method.
        /// </summary>
        private FMChargeMasterDal _dal = new FMChargeMasterDal();
        public FMChargeMasterBll()
        {
            this.CommDal = new FMChargeMasterDal();
        }
    }
}
