/*
 * Passes member coupon queries to a MemberCouponService and returns its SQLResult unchanged. The
 * class holds no state, and every query method builds its own service instance per call. The
 * listing, paid-amount and status lookups all take a MemberCouponQuery. SelectByNo hands back a
 * newly created, empty result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon
{
    public class MemberCouponProxy
    {
        public MemberCouponProxy()
        {

        }
        /// <summary>
        /// Paging arguments are ignored; the query goes to the server in full.
        /// </summary>
        public SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData> Select(MemberCouponQuery _query, int _pageIndex, int _pageSize, bool _isGetRecCount = false)
        {
            SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData> _queryResult = new SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData>();

            // The result comes from GetServerCouponData. The paging arguments never reach _query.
            return GetServerCouponData(_query);
        }

        public SQLResult<MemberCoupon> SelectByNo(string OrderNo)
        {
            SQLResult<MemberCoupon> result = new SQLResult<MemberCoupon>();
            SaleOrderService service = new SaleOrderService();
           

            return result;
        }

        /// <summary>
        /// 会员券的实收金额(按 MemberCouponId 查询云端)
        /// </summary>
        public SQLResult<List<SmartPosPro.LocalMode.Member.Archive.MemberCouponInComeAmount>> SelectInComeAmount(MemberCouponQuery _query)
        {
            // A new service is created for this call, and its result is passed straight back,
            // error state included.
            return new MemberCouponService().SelectIncomeAmount(_query);
        }

        /// <summary>
        /// 会员券的状态(按 MemberCouponId 查询云端)
        /// </summary>
        public SQLResult<List<SmartPosPro.LocalMode.Member.Archive.MemberCouponStatus>> SelectStatus(MemberCouponQuery _query)
        {
            return new MemberCouponService().SelectStatus(_query);
        }

        /// <summary>
        /// Builds one MemberCouponService and returns its Select result as is, including any
        /// ErrMessage it carries.
        /// </summary>
        private SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData> GetServerCouponData(MemberCouponQuery _query)
        {
            SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData> _queryResult = new SQLResult<SmartPosPro.LocalMode.Member.Archive.MemberData>();

            return new MemberCouponService().Select(_query);
        }
    }
}
