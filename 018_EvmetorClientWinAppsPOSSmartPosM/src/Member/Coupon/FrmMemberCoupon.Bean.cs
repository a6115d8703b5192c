/*
 * Holds the state for the member coupon form: the member being viewed and that member's coupon
 * list. Both are plain get/set properties that stay null until assigned. It extends FrmBaseBean,
 * which supplies members such as the TenantId read by the processor.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
    public class FrmMemberCouponBean : FrmBaseBean
    {
        private MemberData m_memberData;
        public MemberData MemberData
        {
            get { return m_memberData; }
            set { m_memberData = value; }
        }

        private List<MemberCoupon> m_couponDatas;
        public List<MemberCoupon> CouponList
        {
            get { return m_couponDatas; }
            set { m_couponDatas = value; }
        }

        public FrmMemberCouponBean()
        {
        }
    }
}
