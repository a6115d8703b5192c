/*
 * Loads a member's usable coupons and shows them in the member coupon form's grid. The constructor
 * ties the processor to its form, a fresh bean and a MemberCouponProxy. SelectHandler then either
 * reuses coupons already on the member, or builds a query through GetParameters and sends it
 * through the proxy. In both cases it hands the list to ShowData. A busy message is shown at the
 * start and hidden on each later exit, including network loss and exceptions.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
    public class FrmMemberCouponProcessor : FrmBaseProcessor<FrmMemberCoupon, FrmMemberCouponBean, MemberCouponProxy>
    {
        public FrmMemberCouponProcessor(FrmMemberCoupon _face)
        {
            Face = _face;
            Bean = new FrmMemberCouponBean();
            Proxy = new MemberCouponProxy();
        }

        public void SelectHandler(MemberData member)
        {
            // A null member leaves the form unchanged and shows no busy message.
            if (member == null) return;
            SysUIAssistor.ShowMessage(Face);
            SQLResult<MemberData> result = null;
            try
            {
                // With the network down nothing is queried; whichever button the prompt returns,
                // the busy message is hidden and the method returns.
                if (SysEnvironment.IsBreakNetwork)
                {
                    if (SysUIAssistor.ShowPrompt("无网络", "请检查网线是否插好！") != DialogResult.OK)
                    {
                        SysUIAssistor.HideMessage(Face);
                        return;
                    }
                    SysUIAssistor.HideMessage(Face);
                    return;
                }
                else 
                {
                    // Coupons already loaded on the member are shown directly, skipping the proxy
                    // query.
                    if (member.CouponList != null)
                    {
                        SysUIAssistor.HideMessage(Face);
                        ShowData(member.CouponList);
                        return;
                    }
                    MemberCouponQuery qry = GetParameters();
                    result = Proxy.Select(qry, 0, int.MaxValue);
                }
                SysUIAssistor.HideMessage(Face);
                ShowData(result.Data.CouponList);
            }
            catch (System.Exception ex)
            {
                // Any exception from the query or the display ends here: the message is hidden and
                // the exception text is shown, prefixed with the processor name.
                SysUIAssistor.HideMessage(Face);
                SysUIAssistor.ShowPrompt("系统错误", "FrmMemberCouponProcesor:" + ex.Message);
            }
        }
        public MemberCouponQuery GetParameters()
        {
            MemberCouponQuery qry = new MemberCouponQuery();
            qry.TenantId = Bean.TenantId;
            // The member id comes from the form's MemberData, not from SelectHandler's argument,
            // so the form must have its member set before a query runs.
            qry.MemberId = Face.MemberData.MemberId;
            // Only coupons in the Usable status are requested.
            qry.Status = CouponUseStatus.Usable;
            return qry;
        }

        public void ShowData(List<MemberCoupon> _list)
        {
            // Binds the list in list-view mode using the form's column count. It then recomputes
            // the visible range against the grid parent's height before enabling, focusing and
            // repainting.
            Face.dg.SetListViewSource(_list, Face.ColumnCount);
            Face.dg.ResetVisibleRange(Face.dg.Parent.Height);
            Face.SetEnabled();
            Face.dg.Focus();
            Face.dg.Refresh();
        }
    }
}
