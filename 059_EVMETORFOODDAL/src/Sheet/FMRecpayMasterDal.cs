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
    /// 往来结算单（主表 t_fm_recpay_master，明细 t_fm_recpay_detail）
    /// </summary>
    public class FMRecpayMasterDal : SheetMasterDal<t_fm_recpay_master, t_fm_recpay_detail>
    {
        /// <summary>
        /// 往来单位在分店的已审核、未结清单据
        /// </summary>
        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            return DBHelper.GetData(@"select * from t_fm_recpay_master
                                      where supcust_no = @supcust_no and branch_no like @branch_no + '%' and approve_flag = '1'
                                      order by sheet_no",
                new SqlParameter("@supcust_no", supCustNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 往来单位是否还有未审核的结算单，有则带出单号
        /// </summary>
        public bool ExistsNotApproveSheet(string supcust_no, out string sheet_no)
        {
            sheet_no = SIString.TryStr(DBHelper.GetSingle(@"select top 1 sheet_no from t_fm_recpay_master
                                                             where supcust_no = @supcust_no and isnull(approve_flag, '0') <> '1'",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty)));
            return sheet_no.Length > 0;
        }
    }
}
