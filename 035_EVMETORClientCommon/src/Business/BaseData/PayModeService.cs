/*
 * Provides payment-mode lists for different screens from table selrofen_bt_paymode, read through a
 * LocalRepository opened on the configured item data file and password. The methods pick rows by
 * mode code, validity or member flag, map PayMode rows to PayModeModel through AutoMapper's static
 * Mapper, and each method that returns a list then removes mode "NB" unless ZB_Softkey_JM is
 * non-blank and appears in a non-empty ZB_Softkey_JM_NB_LIST. In queries that use ifnull, it is
 * rewritten to coalesce when ClientConfig says the store is not SQLite. Dispose releases the
 * helper as a PGSqlHelper when the client type is not "0".
 */
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public partial class PayModeService : IPayModeService, IDisposable
    {
        IRepository<PayMode> _payModeRepository = null;

        public PayModeService()
        {
            _payModeRepository = new LocalRepository<PayMode>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        #region IPayModeService 成员

        /// <summary>
        /// Returns every row ordered by Paymodeno, then rewrites a Rate of 0 to 1 in the returned
        /// models; a mode stored with Rate 0 comes back with Rate 1, while 0.8 is left as is.
        /// </summary>
        public IList<PayModeModel> GetAllPayMode()
        {
            var lst = _payModeRepository.DatabaseHelper.GetAll<PayMode>();
            var list = Mapper.Map<IList<PayModeModel>>(lst).OrderBy(x => x.Paymodeno).ToList();

            // NB is kept only when all three checks pass: with ZB_Softkey_JM "K1" and a list
            // containing "K1" it stays, but a blank key, a null or empty list, or a key not in the
            // list removes it. The code comparison ignores case under the current culture, so "nb"
            // is removed too.
            if (!(!string.IsNullOrWhiteSpace(ClientConfig.Current.ZB_Softkey_JM) && ClientConfig.Current.ZB_Softkey_JM_NB_LIST != null && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Count > 0
               && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Contains(ClientConfig.Current.ZB_Softkey_JM)))
            {
                list = list.Where(p => !p.Paymodeno.Equals("NB", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
            foreach (var item in list)
            {
                if (item.Rate == 0)
                {
                    item.Rate = 1;
                }
            }

            return list;
        }


        public IList<PayModeModel> GetCheckOutPayModel()
        {
            // Valid modes (a NULL ch_validflag counts as 'N') outside the excluded codes, plus the
            // listed codes whatever their valid flag. '00' is both excluded and listed, so it
            // comes back even when not valid; UNION also drops duplicate rows, and ORDER BY sorts
            // the combined result.
            string strSql = @"SELECT * FROM selrofen_bt_paymode 
                                    WHERE TRIM(ch_paymodeno) 
                           NOT IN ('00','02','WW','XX','YY','ZZ','EL','BD','MT','ZA','ZW','ZN','Z1','Z8','ZF','ZT','ZM','ZK','MC')
                           AND ifnull(ch_validflag, 'N') = 'Y'
                           UNION SELECT * FROM selrofen_bt_paymode  WHERE TRIM(ch_paymodeno) IN ('00','UU','WP','ZU','03') order by ch_paymodeno asc";

            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }

            var data = _payModeRepository.DatabaseHelper.ExecuteQueryAsList<PayMode>(strSql, System.Data.CommandType.Text);
            var model = Mapper.Map<IList<PayModeModel>>(data);

            if (!(!string.IsNullOrWhiteSpace(ClientConfig.Current.ZB_Softkey_JM) && ClientConfig.Current.ZB_Softkey_JM_NB_LIST != null && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Count > 0
                && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Contains(ClientConfig.Current.ZB_Softkey_JM)))
            {
                model = model.Where(p => !p.Paymodeno.Equals("NB", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
            return model;
        }


        public IList<PayModeModel> GetPosPayMode()
        {
            // Unlike the checkout queries, codes here are compared without TRIM, '88' is also
            // excluded and no codes are added back, so only valid modes outside the list are
            // returned.
            string strSql = @"  SELECT   *
                          FROM      selrofen_bt_paymode
                          WHERE     ch_paymodeno <> '00'
                                    AND ch_paymodeno <> 'XX'
                                    AND ch_paymodeno <> 'ZZ'
                                    AND ch_paymodeno <> 'WW'
                                    AND ch_paymodeno <> 'YY'
                                    AND ch_paymodeno <> '02'  --充值卡排除
                                    AND ch_paymodeno <> '88'
                                    AND ch_paymodeno <> 'ZA'
                                    AND ch_paymodeno <> 'ZW'
                                    AND ch_paymodeno <> 'ZN'
                             --       AND ch_paymodeno <> 'UU'
                             --       AND ch_paymodeno <> 'WP'
                                    AND ifnull(ch_validflag, 'N') = 'Y'  order by ch_paymodeno asc ";

            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }

            var data = _payModeRepository.DatabaseHelper.ExecuteQueryAsList<PayMode>(strSql, System.Data.CommandType.Text);

            var model = Mapper.Map<IList<PayModeModel>>(data);

            if (!(!string.IsNullOrWhiteSpace(ClientConfig.Current.ZB_Softkey_JM) && ClientConfig.Current.ZB_Softkey_JM_NB_LIST != null && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Count > 0
               && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Contains(ClientConfig.Current.ZB_Softkey_JM)))
            {
                model = model.Where(p => !p.Paymodeno.Equals("NB", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            return model;
        }


        public List<PayModeModel> GetCardRechargPayMode()
        {
            // Selects modes with ch_member 'Y' regardless of valid flag, minus ZA, ZW and ZN; the
            // text has no ifnull, so no rewrite is needed.
            string strSql = @"  SELECT   *
                          FROM      selrofen_bt_paymode
                          WHERE     ch_member = 'Y' and trim(ch_paymodeno) not in ('ZA','ZW','ZN') order by ch_paymodeno asc ";

            var data = _payModeRepository.DatabaseHelper.ExecuteQueryAsList<PayMode>(strSql, System.Data.CommandType.Text);

            var model = Mapper.Map<List<PayModeModel>>(data);

            if (!(!string.IsNullOrWhiteSpace(ClientConfig.Current.ZB_Softkey_JM) && ClientConfig.Current.ZB_Softkey_JM_NB_LIST != null && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Count > 0
               && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Contains(ClientConfig.Current.ZB_Softkey_JM)))
            {
                model = model.Where(p => !p.Paymodeno.Equals("NB", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            return model;
        }

        public PayModeModel GetMDPayModel()
        {
            // Returns the first 'YY' row, or null when there is none; this method does not apply
            // the NB filter.
            string strSql = @"  SELECT   *
                          FROM      selrofen_bt_paymode
                          WHERE     ch_paymodeno = 'YY'  ";

            var data = _payModeRepository.DatabaseHelper.ExecuteQueryAsList<PayMode>(strSql, System.Data.CommandType.Text);

            var model = Mapper.Map<List<PayModeModel>>(data);

            return model.FirstOrDefault();
        }


        public IList<PayModeModel> GetSelfDefineCheckOutPayModel()
        {
            // Same shape as GetCheckOutPayModel but with a shorter exclusion list, so valid modes
            // such as '02', 'YY' and 'Z1' are also returned.
            string strSql = @"SELECT * FROM selrofen_bt_paymode 
                                    WHERE TRIM(ch_paymodeno) 
                           NOT IN ('00','WW','XX','ZZ','EL','BD','MT','ZA','ZW','ZN','MC')
                           AND ifnull(ch_validflag, 'N') = 'Y'
                           UNION SELECT * FROM selrofen_bt_paymode  WHERE TRIM(ch_paymodeno) IN ('00','UU','WP','ZU','03') order by ch_paymodeno asc";

            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "COALESCE").Replace("IFNULL", "COALESCE");
            }

            var data = _payModeRepository.DatabaseHelper.ExecuteQueryAsList<PayMode>(strSql, System.Data.CommandType.Text);
            var model = Mapper.Map<IList<PayModeModel>>(data);

            if (!(!string.IsNullOrWhiteSpace(ClientConfig.Current.ZB_Softkey_JM) && ClientConfig.Current.ZB_Softkey_JM_NB_LIST != null && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Count > 0
                && ClientConfig.Current.ZB_Softkey_JM_NB_LIST.Contains(ClientConfig.Current.ZB_Softkey_JM)))
            {
                model = model.Where(p => !p.Paymodeno.Equals("NB", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            return model;
        }
        #endregion

        public void Dispose()
        {
            // Nothing is released when the client type is "0".
            if (ClientConfig.Current.ClientType != "0")
            {
                var dbHelper = _payModeRepository.DatabaseHelper as PGSqlHelper;
                dbHelper.Dispose();
            }
        }
    }
}
