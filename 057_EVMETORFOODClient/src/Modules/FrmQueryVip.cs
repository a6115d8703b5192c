using System;
using System.Data;
using System.Text;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.VIP;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 会员查询 (the till's member query key, OperBll.QureyForVip): the cards matching card id, card
    /// number, name, phone or memo (within the member range of JMVipUsedRange, as FrmInputVip
    /// looks them up), and for the chosen one its state, expiry, points and stored-value balance,
    /// as line A's till query (029 POS/Vip/FrmQueryVip) shows them.
    /// </summary>
    public class FrmQueryVip : FrmLookup
    {
        private readonly VipBll _vipBll = new VipBll();

        public FrmQueryVip() : base("会员查询")
        {
            txtFind.UseSystemPasswordChar = GVip.IsVipNoInvisible;
        }

        protected override DataTable Query(string text)
        {
            if (GVip.JMVipUsedRange == "1" || GVip.JMVipUsedRange == "2")
            {
                return _vipBll.GetVipListByOtherInBranch(text, AppInfo.BranchNo, GVip.JMVipUsedRange);
            }
            return _vipBll.GetVipListByOther(text);
        }

        protected override bool Pick(DataRow row)
        {
            t_rm_vip_info vip = _vipBll.GetVipInfo(SIString.TryStr(row["card_id"]));
            if (vip == null || vip.card_id == null)
            {
                return false;
            }
            string status;
            switch (vip.card_status)
            {
                case "0": status = "正常"; break;
                case "1": status = "无效"; break;
                case "2": status = "挂失"; break;
                case "3": status = "作废"; break;
                case "4": status = "黑名单"; break;
                default: status = ""; break;
            }
            decimal ralvibex = vip.ralvibex_num ?? 0, dec = vip.dec_num ?? 0;
            StringBuilder info = new StringBuilder();
            info.AppendLine("卡ID：" + vip.card_id);
            info.AppendLine("卡号：" + (GVip.IsVipNoInvisible ? "******" : vip.card_no));
            info.AppendLine("类型：" + vip.type_name + "    状态：" + status);
            info.AppendLine("姓名：" + vip.vip_name);
            info.AppendLine("有效期：" + (vip.vip_end_date.HasValue ? vip.vip_end_date.Value.ToString("yyyy-MM-dd") : ""));
            info.AppendLine("电话：" + vip.vip_tel + "    手机：" + vip.mobile);
            info.AppendLine("累计积分：" + ralvibex.ToString("0.00") + "    已用积分：" + dec.ToString("0.00") + "    剩余积分：" + (ralvibex - dec).ToString("0.00"));
            info.AppendLine("储值余额：" + vip.remain_amt.ToString("0.00"));
            info.Append("备注：" + vip.memo);
            MsgBox.Show(info.ToString());
            return false;
        }
    }
}
