using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 分店售价（t_pc_branch_price）
    /// </summary>
    public class PCBranchPriceDal : EntityDal<t_pc_branch_price>
    {
        public PCBranchPriceDal() : base("branch_no", "item_no") { }

        /// <summary>
        /// 改分店售价；只有现价仍是旧价时才改，返回是否改了
        /// </summary>
        public bool ChangeSalePrice(string itemNo, string branchNo, string operID, decimal oldSalePrice, decimal newSalePrice)
        {
            return DBHelper.ExecuteSql(@"update t_pc_branch_price set sale_price = @new_price, oper_id = @oper_id, oper_date = getdate()
                                         where branch_no = @branch_no and item_no = @item_no and sale_price = @old_price",
                new SqlParameter("@new_price", newSalePrice),
                new SqlParameter("@old_price", oldSalePrice),
                new SqlParameter("@oper_id", operID ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@item_no", itemNo ?? string.Empty)) > 0;
        }
    }
}
