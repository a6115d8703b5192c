/*
 * Branch price adjustment logic that forwards the IBaseBll calls to one PCBranchPriceDal and maps
 * price rows onto t_pc_branch_price. ChangeSalePrice calls the DAL inside a try block and turns
 * any exception into a false result plus a message in the caller's errorMsg. Callers therefore
 * check the bool and read the text only after a failure.
 */
using System;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 门店调价单业务处理
    /// </summary>
    public class PCBranchPriceBll : IBaseBll
    {
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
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
            // Item number, price list and sale flag are strings; base_price1 through base_price8
            // are eight decimal columns read through TryDec.
            t_pc_branch_price entity = new t_pc_branch_price();
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.price_list = SIString.TryStr(row["price_list"]);
            entity.sale_flag = SIString.TryStr(row["sale_flag"]);
            entity.base_price1 = SIString.TryDec(row["base_price1"]);
            entity.base_price2 = SIString.TryDec(row["base_price2"]);
            entity.base_price3 = SIString.TryDec(row["base_price3"]);
            entity.base_price4 = SIString.TryDec(row["base_price4"]);
            entity.base_price5 = SIString.TryDec(row["base_price5"]);
            entity.base_price6 = SIString.TryDec(row["base_price6"]);
            entity.base_price7 = SIString.TryDec(row["base_price7"]);
            entity.base_price8 = SIString.TryDec(row["base_price8"]);

            return entity;
        }

        public bool ChangeSalePrice(string itemNo, string branchNo, string operID, decimal oldSalePrice, decimal newSalePrice, ref string errorMsg)
        {
            // Starts false so an exception leaves the result false. A false returned by the DAL
            // without throwing also leaves errorMsg untouched.
            bool returnValue = false;
            try
            {
                returnValue = _dal.ChangeSalePrice(itemNo, branchNo, operID, oldSalePrice, newSalePrice);
            }
            catch (Exception e)
            {
                // Only the message text reaches the caller; the exception itself is not rethrown.
                errorMsg = e.Message;
            }

            return returnValue;
        }

        private PCBranchPriceDal _dal = new PCBranchPriceDal();
    }
}
