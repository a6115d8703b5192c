using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.MemberType
{
    /// <summary>
    /// <remarks>
    ///  功 能： 会员类型 
    ///  类 名： MemberTypeProxy  
    /// </remarks>
    /// </summary>
    public class MemberTypeProxy
    {
        #region SELECT

        /// <summary>
        /// 按主键获取一个实体
        /// </summary>
        /// <param name="_memberTypeQuery"></param>
        /// <returns></returns>
        public SQLResult<MemberTypeData> SelectById(MemberTypeQuery _memberTypeQuery)
        {
            // Each call builds its own DAO, so the proxy holds no state between calls.
            MemberTypeDao dao = new MemberTypeDao();
            return dao.SelectById(_memberTypeQuery);
        }
        /// <summary>
        /// 查询多条数据
        /// </summary>
        /// <param name="_memberTypeQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<MemberTypeData>> Select(MemberTypeQuery _memberTypeQuery)
        {
            MemberTypeDao dao = new MemberTypeDao();
            return dao.Select(_memberTypeQuery);
        }
        /// <summary>
        /// 查询多条数据（分页）
        /// </summary>
        /// <param name="_memberTypeQuery">查询条件</param>
        /// <param name="_pageIndex">页码</param>
        /// <param name="_pageSize">条数</param>
        /// <param name="_isGetRecCount">是否获取总记录数量</param>
        /// <returns></returns>
        public PaginationResult<List<MemberTypeData>> SelectPage(MemberTypeQuery _memberTypeQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Paging arguments are passed on unchanged; validation is left to the DAO.
            MemberTypeDao dao = new MemberTypeDao();
            return dao.SelectPage(_memberTypeQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        #endregion
    }
}
