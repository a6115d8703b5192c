/*
 * Wraps IpadMobilePosPaymode data access for callers, passing each query or change to a new
 * IpadMobilePosPaymodeDao and returning the DAO's SQLResult unchanged. No state is kept between
 * calls, so the methods can be called in any order. Only the parameterless Select adds anything of
 * its own: it scopes the query to the logged-in operator's tenant.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;//数据
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class IpadmobilePospaymodeProxy : WebBaseMobileShopProxy
    {

        public IpadmobilePospaymodeProxy()
        {
        }


        /// <summary>
        /// The query object goes to the DAO as given, so any filtering, including by tenant, is up
        /// to the caller.
        /// </summary>
        public Microsoft.Common.SQLResult<IpadMobilePosPaymodeData> SelectById(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {

            return new IpadMobilePosPaymodeDao().SelectById(_ipadMobilePosPaymodeQuery);
        }

        public Microsoft.Common.SQLResult<List<IpadMobilePosPaymodeData>> Select(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {
            return new IpadMobilePosPaymodeDao().Select(_ipadMobilePosPaymodeQuery);
        }

        /// <summary>
        /// Lists records for the current tenant only.
        /// </summary>
        public Microsoft.Common.SQLResult<List<IpadMobilePosPaymodeData>> Select()
        {
            IpadMobilePosPaymodeDao dao = new IpadMobilePosPaymodeDao();
            IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery = new IpadMobilePosPaymodeQuery();
            // SysEnvironment.LoginData and its OperatorData must be set by a login first, or this
            // line throws NullReferenceException.
            _ipadMobilePosPaymodeQuery.TenantId= SysEnvironment.LoginData.OperatorData.TenantId;
            return dao.Select(_ipadMobilePosPaymodeQuery);
        }
        public Microsoft.Common.SQLResult<DataTable> SelectTable(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {
            return new IpadMobilePosPaymodeDao().SelectTable(_ipadMobilePosPaymodeQuery);
        }

        /// <summary>
        /// Reads the version from SysConfig, not from the database or the DAO.
        /// </summary>
        public string Getversion()
        {
            return SysConfig.Version;
        }

        /// <summary>
        /// Passes the whole list to the DAO in a single call, and returns the list result the DAO
        /// reports.
        /// </summary>
        public Microsoft.Common.SQLResult<List<IpadMobilePosPaymodeData>> InsertBatch(List<IpadMobilePosPaymodeData> _IpadMobilePosPaymodelist)
        {
            return new IpadMobilePosPaymodeDao().InsertBatch(_IpadMobilePosPaymodelist);
        }

        public Microsoft.Common.SQLResult<IpadMobilePosPaymodeData> Insert(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData)
        {
            return new IpadMobilePosPaymodeDao().Insert(_ipadMobilePosPaymodeData);
        }

        public Microsoft.Common.SQLResult<IpadMobilePosPaymodeData> Update(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData)
        {
            return new IpadMobilePosPaymodeDao().Update(_ipadMobilePosPaymodeData);
        }

        public Microsoft.Common.SQLResult<IpadMobilePosPaymodeData> Delete(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData)
        {
            return new IpadMobilePosPaymodeDao().Delete(_ipadMobilePosPaymodeData);
        }

    }
}
