/*
 * Tracks the branch exception prompt through a dictionary of Tipcount entries, built with the
 * single "received" entry. Its Wctreceived keys are the same ones TakeawayTipcount uses for its
 * WCT entry, so both classes read and write the same stored flag and count. The flag and the total
 * are worked out from the entries on every read.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount
{
    public  class ExceptionTipcount
    {
        /// <summary>
        /// 是否有异常提示
        /// </summary>
        private  bool m_branchExceptionAllTip;
        /// <summary>
        /// 异常下子提示
        /// 1是否接收到订单提示
        /// </summary>
        private Dictionary<string, Tipcount> m_BranchExceptionChildTip = new Dictionary<string, Tipcount>();

        public ExceptionTipcount()
        {
            m_BranchExceptionChildTip.Add("received", new Tipcount("Wctreceived"));
        }
       /// <summary>
        /// 是否有异常提示
        /// </summary>
        public bool BranchExceptionAllTip
        {
            get {
                // Read live from the "received" entry, so a dictionary assigned through the setter
                // must contain that key or this getter throws.
                return m_BranchExceptionChildTip["received"].Refresh ;
            }            
        }
        /// <summary>
        /// 总统计提示数量
        /// </summary>
        public int BranchExceptionAllTipcount
        {
            get {
                int count = 0;
                foreach (var item in m_BranchExceptionChildTip)
                {
                    // Null entries add 0 to the total.
                    count += item.Value?.Count ?? 0;
                }
                return count;
            }           
        }

        public Dictionary<string, Tipcount> BranchExceptionChildTip { get => m_BranchExceptionChildTip; set => m_BranchExceptionChildTip = value; }
    }
}
