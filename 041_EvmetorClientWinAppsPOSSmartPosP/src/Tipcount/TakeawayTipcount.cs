/*
 * Holds prompt state for three takeaway channels, Candao, Jalvino and WCT, each as a dictionary of
 * Tipcount entries with a flag and a total. The Candao and Jalvino flags are worked out once in
 * the constructor and then kept in fields, so later changes to their entries leave them as they
 * were until the setters assign them. The WCT flag is read live from its entry. Every total is
 * summed from the current dictionary on each read.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount
{
    public  class TakeawayTipcount
    {
        /// <summary>
        /// 是否有提示
        /// </summary>
        private  bool m_candaoAllTip;
        /// <summary>
        /// 下子提示
        /// 1未接单2已确认3已退款
        /// </summary>
        private Dictionary<string, Tipcount> m_candaoChildTip = new Dictionary<string, Tipcount>();
        /// <summary>
        /// 是否有提示
        /// </summary>
        private  bool m_jalvinoAllTip;
        /// <summary>
        /// 下子提示
        /// 1未接单2已确认3已退款
        /// </summary>
        private Dictionary<string, Tipcount> m_jalvinoChildTip = new Dictionary<string, Tipcount>();
        /// <summary>
        /// 是否有提示
        /// </summary>
        private  bool m_wctAllTip;
        /// <summary>
        /// 下子提示
        /// 1是否接收到订单提示
        /// </summary>
        private Dictionary<string, Tipcount> m_wctChildTip = new Dictionary<string, Tipcount>();

        public TakeawayTipcount()
        {
            // Each Tipcount loads its stored flag and count as it is built, so one constructor
            // call reads nine entries from the settings store.
            m_candaoChildTip.Add("selfTake", new Tipcount("CandaoselfTake"));
            m_candaoChildTip.Add("unReceive", new Tipcount("CandaoUnReceive"));
            m_candaoChildTip.Add("confirmed", new Tipcount("CandaoConfirmed"));
            m_candaoChildTip.Add("refund", new Tipcount("CandaoRefund"));
            // Because Tipcount reads a missing flag with the fallback "Y", a channel with no
            // stored flags starts with its flag true.
            m_candaoAllTip = m_candaoChildTip["selfTake"].Refresh || m_candaoChildTip["unReceive"].Refresh || m_candaoChildTip["confirmed"].Refresh || m_candaoChildTip["refund"].Refresh;
            // The stored key becomes "TipSixunselfTake", not a Jalvino-prefixed key, so it must
            // stay as is to keep reading existing settings.
            m_jalvinoChildTip.Add("selfTake", new Tipcount("SixunselfTake"));
            m_jalvinoChildTip.Add("unReceive", new Tipcount("JalvinoUnReceive"));
            m_jalvinoChildTip.Add("confirmed", new Tipcount("JalvinoConfirmed"));
            m_jalvinoChildTip.Add("refund", new Tipcount("JalvinoRefund"));
            m_jalvinoAllTip = m_jalvinoChildTip["selfTake"].Refresh || m_jalvinoChildTip["unReceive"].Refresh || m_jalvinoChildTip["confirmed"].Refresh || m_jalvinoChildTip["refund"].Refresh;
            // Uses the same Wctreceived keys as ExceptionTipcount's entry, so both share one
            // stored flag and count.
            m_wctChildTip.Add("received", new Tipcount("Wctreceived"));
        }

        public bool CandaoAllTip {
            get { 
                return m_candaoAllTip ;
            }
            // Assigning changes only this cached flag; the entries and their stored settings are
            // untouched.
            set { m_candaoAllTip = value; }
        }
        /// <summary>
        /// 总统计提示数量
        /// </summary>
        public int CandaoAllTipcount
        {
            get {
                int count = 0;
                foreach (var item in m_candaoChildTip)
                {
                    // Null entries add 0; for example, counts of 2, 0, 3 and 1 give 6.
                    count+= item.Value?.Count??0;
                }
                return count;
            }           
        }
        /// <summary>
        /// Replacing the dictionary does not recompute CandaoAllTip, while CandaoAllTipcount sums
        /// the new one at once.
        /// </summary>
        public Dictionary<string, Tipcount> CandaoChildTip { get => m_candaoChildTip; set => m_candaoChildTip = value; }

        public bool JalvinoAllTip
        {
            get
            {
                return m_jalvinoAllTip;
            }
            set { m_jalvinoAllTip = value; }
        }
        /// <summary>
        /// 总统计提示数量
        /// </summary>
        public int JalvinoAllTipcount
        {
            get
            {
                int count = 0;
                foreach (var item in m_jalvinoChildTip)
                {

                    count += item.Value?.Count??0;
                }
                return count;
            }
        }
        /// <summary>
        /// As with Candao, the cached JalvinoAllTip is not recomputed when this dictionary is
        /// replaced.
        /// </summary>
        public Dictionary<string, Tipcount> JalvinoChildTip { get => m_jalvinoChildTip; set => m_jalvinoChildTip = value; }

        public bool WctAllTip
        {
            get
            {
                // Unlike the other two channels, this flag has no setter and is read live, so a
                // replaced dictionary must still hold "received".
                return m_wctChildTip["received"].Refresh ;
            }            
        }
        /// <summary>
        /// 总统计提示数量
        /// </summary>
        public int WctAllTipcount
        {
            get
            {
                int count = 0;
                foreach (var item in m_wctChildTip)
                {

                    count += item.Value?.Count ?? 0;
                }
                return count;
            }
        }
        public Dictionary<string, Tipcount> WctChildTip { get => m_wctChildTip; set => m_wctChildTip = value; }
    }
}
