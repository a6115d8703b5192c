/*
 * Gives read access to member levels by passing each call straight to a newly created
 * MemberTypeDao and returning its result unchanged. Errors arrive in the returned SQLResult or
 * PaginationResult and are not handled here, and no state is kept between calls.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberType
{
    /// <summary>
    /// 会员等级
    /// </summary>
    public class MemberTypeProxy
    {
        public MemberTypeProxy()
        {
        }

        public SQLResult<MemberTypeData> SelectById(MemberTypeQuery _memberTypeQuery)
        {
            return new MemberTypeDao().SelectById(_memberTypeQuery);
        }

        public SQLResult<List<MemberTypeData>> Select(MemberTypeQuery _memberTypeQuery)
        {
            return new MemberTypeDao().Select(_memberTypeQuery);
        }

        /// <summary>
        /// The page index, page size and record-count flag are forwarded exactly as given; how they
        /// are read is up to the DAO.
        /// </summary>
        public PaginationResult<List<MemberTypeData>> SelectPage(MemberTypeQuery _memberTypeQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new MemberTypeDao().SelectPage(_memberTypeQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
    }
}
