/*
 * Business-layer access to per-branch t_rm_balance_branch records, with every method forwarding to
 * the RMBalanceBranchDal in _dal, its only state. Besides the generic CRUD and queries it offers a
 * batch SaveData for one branch, a branch list, a price lookup by branch and item, and a sales
 * ranking query. DataRowToIEntity maps a row to the entity.
 */
using System.Data;
using System.Collections.Generic;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class RMBalanceBranchBll : IBaseBll
    {
        /// <summary>
        /// The DAL is created with the object and shared by every method; there is no CommDal here
        /// because the class does not derive from BaseSheetBll.
        /// </summary>
        private RMBalanceBranchDal _dal = new RMBalanceBranchDal();
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            // Saves the whole list for the given branch in one DAL call and returns the DAL's
            // boolean directly, unlike Insert and Update, which convert an integer.
            return this._dal.SaveData(branchNo, listfunc);
        }

        public DataTable GetList(string branchNo)
        {
            return this._dal.GetList(branchNo);
        }

        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // Returns the DAL's decimal as is; this layer supplies no default of its own when no
            // price is found.
            return this._dal.GetPSPrice(branchNo, itemNo);
        }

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
            // Returns true only for a DAL result above zero; the same test applies to Update and
            // Delete.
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
            t_rm_balance_branch model = new t_rm_balance_branch();

            // Twenty-two columns are read by name, and a missing one makes the indexer throw
            // ArgumentException. Only tare and packweight are converted with TryDec; id and
            // usedate are kept as strings like the rest.
            model.flow = SIString.TryStr(row["flow"]);
            model.tare = SIString.TryDec(row["tare"]);
            model.packtype = SIString.TryStr(row["packtype"]);
            model.packweight = SIString.TryDec(row["packweight"]);
            model.packerror = SIString.TryStr(row["packerror"]);
            model.account = SIString.TryStr(row["account"]);
            model.other1 = SIString.TryStr(row["other1"]);
            model.other2 = SIString.TryStr(row["other2"]);
            model.other3 = SIString.TryStr(row["other3"]);
            model.other4 = SIString.TryStr(row["other4"]);
            model.other5 = SIString.TryStr(row["other5"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.other6 = SIString.TryStr(row["other6"]);
            model.other7 = SIString.TryStr(row["other7"]);
            model.other8 = SIString.TryStr(row["other8"]);
            model.partno = SIString.TryStr(row["partno"]);
            model.id = SIString.TryStr(row["id"]);
            model.item_no = SIString.TryStr(row["item_no"]);
            model.weighing = SIString.TryStr(row["weighing"]);
            model.usedate = SIString.TryStr(row["usedate"]);
            model.bartype = SIString.TryStr(row["bartype"]);
            model.unit = SIString.TryStr(row["unit"]);

            return model;
        }

        /// <summary>
        /// 统计门店销售排名
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="topNum"></param>
        /// <returns></returns>
        public DataTable SelectTopSaleGoodsByBranchNo(string branchNo, string beginDate, string endDate, decimal topNum)
        {
            // The dates are passed as strings and topNum as a decimal, all forwarded unchanged;
            // this layer does not check that beginDate precedes endDate.
            return this._dal.SelectTopSaleGoodsByBranchNo(branchNo, beginDate, endDate, topNum);
        }
    }
}
