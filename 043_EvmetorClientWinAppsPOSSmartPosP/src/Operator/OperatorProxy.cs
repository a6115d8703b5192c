/*
 * Operator and user lookups are forwarded to one data-access object held by the proxy, and grant
 * checks go to a new service object created for each call. The list lookups replace a null Data
 * with an empty list, so callers can iterate without a null check. Results otherwise come back
 * exactly as the lower layer returned them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator
{
    public class OperatorProxy
    {
        /// <summary>
        /// Query object rebuilt by each list lookup before it is passed to the data-access object,
        /// so nothing carries over from one call to the next.
        /// </summary>
        OperatorQuery m_query;
        /// <summary>
        /// Created once per proxy and shared by every lookup except the paged one.
        /// </summary>
        readonly OperatorDao m_dao = new OperatorDao();

        public OperatorProxy()
        {

        }

        public SQLResult<OperatorData> SelectById(string operId)
        {
            return m_dao.SelectById(operId);
        }

        public SQLResult<OperatorData> SelectCode(string operId, string tenantCode)
        {
            // Passes 0 as the numeric first argument and forwards the id string and tenant code to
            // the same Select used by the other lookups.
            return m_dao.Select(0L, operId, tenantCode);
        }

        public SQLResult<UserData> SelectUserById(string operId)
        {
            // Only the id is given; code and tenant are passed empty.
            return m_dao.SelectUser(operId, string.Empty, string.Empty);
        }

        public SQLResult<UserData> SelectUserByCode(string operCode, string tenantCode)
        {
            // Mirror of the id lookup: the id is empty and the code plus tenant select the user.
            return m_dao.SelectUser(string.Empty, operCode, tenantCode);
        }

        public SQLResult<List<OperatorData>> SelectByIds(string operIds)
        {
            m_query = new OperatorQuery();
            m_query.OperIds = operIds;
            SQLResult<List<OperatorData>> result = m_dao.Select(m_query);
            // Only Data is patched; any status the result already carries is left as it is.
            if (result.Data == null)
            {
                result.Data = new List<OperatorData>();
            }
            return result;
        }

        /// <summary>
        /// 查询门店下所有人员
        /// </summary>
        public SQLResult<List<OperatorData>> SelectByAll(long tenantId)
        {
            m_query = new OperatorQuery();

            SQLResult<List<OperatorData>> result = m_dao.SelectByAll(tenantId);
            if (result.Data == null)
            {
                result.Data = new List<OperatorData>();
            }
            return result;
        }


        public SQLResult<bool> CheckOperatorGrant(string _operCode, string _operPwd, PosOperatorGrant _posGrant, short _discount, decimal _exemption, decimal _oddLimit)
        {
            // A new service per call; its answer is returned unchanged.
            OperatorService service = new OperatorService();
            return service.CheckOperatorGrant(_operCode, _operPwd, _posGrant, _discount, _exemption, _oddLimit);
        }

        public SQLResult<bool> CheckOperatorMobPosGrant(string _operCode, PosOperatorGrant _posGrant, short _discount, decimal _exemption)
        {
            OperatorService service = new OperatorService();
            return service.CheckOperatorMobPosGrant(_operCode, _posGrant, _discount, _exemption);
        }

        /// <summary>
        /// 根据类型分页获取店员
        /// </summary>
        public PaginationResult<List<OperatorData>> SelectPageByWaiterType(long tenantId, OperType type, int _pageIndex, int _pageSize)
        {
            // Uses a new data-access object rather than m_dao.
            return new OperatorDao().SelectPageByWaiterType(tenantId, type, _pageIndex, _pageSize);
        }

        /// <summary>
        /// Description: 根据能指代店员的编号,返回List集合
        /// </summary>
        public SQLResult<List<UserData>> SelectUserDataList(string operIds)
        {
            m_query = new OperatorQuery();
            m_query.OperIds = operIds;
            var result = m_dao.SelectUserDataList(m_query);
            // Same empty-list guard as the operator lookups.
            if (result.Data == null)
            {
                result.Data = new List<UserData>();
            }
            return result;
        }
    }
}
