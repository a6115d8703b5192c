/*
 * Carries the inputs for promotion processing: a clone of the sale order, whether point rewards
 * are allowed, an action string, a promotion id, and the work date and time. The class holds no
 * logic. Each property reads and writes its backing field directly. WorkDate and WorkTime start as
 * empty strings, while the other fields start at their type defaults.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion
{
    /// <summary>
    /// 促销引用参数
    /// </summary>
    public class ReferParameter
    {
        /// <summary>
        /// 销售单的克隆对像
        /// </summary>
        private SaleOrderData m_cloneOrder;

        /// <summary>
        /// 是否允许积分奖励
        /// </summary>
        private bool m_isAbleReward;

        private string m_action;

        private long m_proId; //用于标记该商品那种打折组合

        private string m_workDate = "";
        private string m_workTime = "";

        public string WorkDate
        {
            get { return m_workDate; }
            set { m_workDate = value; }
        }

        public string WorkTime
        {
            get { return m_workTime; }
            set { m_workTime = value; }
        }

        public SaleOrderData CloneOrder { get => m_cloneOrder; set => m_cloneOrder = value; }
        public bool IsAbleReward { get => m_isAbleReward; set => m_isAbleReward = value; }
        public string Action { get => m_action; set => m_action = value; }
        public long ProId { get => m_proId; set => m_proId = value; }
    }
}
