/*
 * Holds the settings and running state for automatic card numbers: an on/off flag, a minimum and a
 * maximum, a reset time, a last date, the current number and the one before it. Only CurrentCardNo
 * has logic. Assigning it first moves the old current value into PreviewsCardNo, so the two
 * properties form a one-step history.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Other
{
    public class AutoCardNoData
    {
        private bool isAutoCardNoEnabled;
        private int minCardNo;
        private int maxCardNo;
        private DateTime autoCardResetTime;
        private DateTime m_lastdate;

        private int m_previewscardno;
        private int m_currentcardno;

        public AutoCardNoData() { }
        /// <summary>
        /// 是否可以自动设置订/外卖号
        /// </summary>
        public bool IsAutoCardNoEnabled
        {
            set { this.isAutoCardNoEnabled = value; }
            get { return this.isAutoCardNoEnabled; }
        }

        /// <summary>
        /// 自定义最小值
        /// </summary>
        public int MinCardNo
        {
            set { this.minCardNo = value; }
            get { return this.minCardNo; }
        }

        /// <summary>
        /// 单号订/外卖号 判断是否合法
        /// </summary>
        public int MaxCardNo
        {
            set { this.maxCardNo = value; }
            get { return this.maxCardNo; }
        }

        /// <summary>
        /// 开始清零时间
        /// </summary>
        public DateTime AutoCardResetTime
        {
            set { this.autoCardResetTime = value; }
            get { return this.autoCardResetTime; }
        }

        /// <summary>
        /// 上一日期
        /// </summary>
        public DateTime LastDate
        {
            set { m_lastdate = value; }
            get { return m_lastdate; }
        }

        /// <summary>
        /// This property is read-only and changes only as a side effect of setting CurrentCardNo.
        /// </summary>
        public int PreviewsCardNo
        {
            get { return m_previewscardno; }
        }

        public int CurrentCardNo
        {
            // The old value is saved before it is overwritten. Example: with current 7, setting 8
            // gives previous 7 and current 8, and setting 8 again makes both 8. The first
            // assignment moves the initial 0 into the previous slot.
            set { m_previewscardno = m_currentcardno; m_currentcardno = value; }
            get { return m_currentcardno; }
        }
    }
}
