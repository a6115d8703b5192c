/*
 * Defines five small records with no logic. QueueType names a queue type by code and id, and
 * RegularCharge holds a recharge amount with its rewards. IpadShibieData holds a code, a name and
 * a time, IpadQueueData holds one queue entry, and IpadQueueQuery carries device id, ch_seriesno
 * and type criteria.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// A plain class, not derived from BaseData like its neighbours.
    /// </summary>
    public class QueueType
    {
        public string ch_typeno { get; set; }
        public string vch_name { get; set; }
        /// <summary>
        /// A long here while IpadQueueData.typeid is an int, so copying one into the other needs a
        /// narrowing cast.
        /// </summary>
        public long id { get; set; }
    }
    public class RegularCharge : BaseData
    {
        public decimal Recharge { set; get; }
        public decimal rewardAmount { set; get; }
        public decimal Repoint { set; get; }
        public string rewardCoupon { set; get; }
        public string rewardCouponStr { set; get; }
    }

    public class IpadShibieData : BaseData
    {
        public string code { set; get; }
        public string name { set; get; }
        public string time { set; get; }
    }
    public class IpadQueueData : BaseData
    {
        public int int_flowid { set; get; }
        public long tenantid { set; get; }
        public long branchid { set; get; }
        public long MemberId { set; get; }
        public string ch_type { set; get; }
        public string ch_queue { set; get; }
        public string vch_queuename { set; get; }
        /// <summary>
        /// Text despite its prefix, so the number is neither parsed nor checked here.
        /// </summary>
        public string int_number { set; get; }
        public string dt_send { set; get; }
        public string vch_operid { set; get; }
        public string dt_operdate { set; get; }
        public string ch_state { set; get; }
        public string vch_tel { set; get; }
        /// <summary>
        /// Nullable, so a missing party size stays null instead of reading 0; int_call and queueid
        /// behave the same, while int_before and typeid default to 0.
        /// </summary>
        public int? int_person { set; get; }
        public string ch_change { set; get; }
        public string dt_call { set; get; }
        public string ch_pushmsg_flag { set; get; }
        public string ch_bookno { set; get; }
        public string ch_memberflag { set; get; }
        public string ch_hqflag { set; get; }
        public string vch_memberno { set; get; }
        public string vch_membernname { set; get; }
        public string vch_cardno { set; get; }
        public string vch_openid { set; get; }
        public int? int_call { set; get; }
        public string vch_line_openid { set; get; }
        public int int_before { set; get; }
        public int? queueid { set; get; }
        public int typeid { set; get; }
    }
    public class IpadQueueQuery : BaseQuery
    {
        private string m_iPadUid;
        private string m_ch_seriesno;
        private string m_type; //查询类型 pay p 结账 (key,tag) t 标签
        public IpadQueueQuery()
        {
        }

        public string iPadUid
        {
            get { return this.m_iPadUid; }
            set { this.m_iPadUid = value; }
        }
        public string ch_seriesno
        {
            get { return this.m_ch_seriesno; }
            set { this.m_ch_seriesno = value; }
        }
        public string type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }
    }
}
