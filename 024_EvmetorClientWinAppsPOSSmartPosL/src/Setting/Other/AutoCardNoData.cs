/*
 * Settings for automatic ticket numbering: an enable flag, a minimum and maximum number, a reset
 * time and the current number, all plain fields.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.Other
{

    /// <summary>
    /// 自动取票号数据
    /// </summary>
    public class AutoCardNoData
    {


        private bool isAutoCardNoEnabled;
        /// <summary>
        /// 是否启用自动取票号
        /// </summary>
        public bool IsAutoCardNoEnabled
        {
            get { return isAutoCardNoEnabled; }
            set { isAutoCardNoEnabled = value; }
        }

        /// <summary>
        /// Nothing enforces MinCardNo &lt;= MaxCardNo or keeps CurrentCardNo between them; with all
        /// defaults the range is 0 to 0.
        /// </summary>
        private int minCardNo;
        /// <summary>
        /// 最小票号
        /// </summary>
        public int MinCardNo
        {
            get { return minCardNo; }
            set { minCardNo = value; }
        }

        private int maxCardNo;
        /// <summary>
        /// 最大票号
        /// </summary>
        public int MaxCardNo
        {
            get { return maxCardNo; }
            set { maxCardNo = value; }
        }

        /// <summary>
        /// Only the value is stored; no member compares it with the clock, and a fresh instance
        /// holds DateTime.MinValue.
        /// </summary>
        private DateTime autoCardResetTime;
        /// <summary>
        /// 自动清票时间
        /// </summary>
        public DateTime AutoCardResetTime
        {
            get { return autoCardResetTime; }
            set { autoCardResetTime = value; }
        }

        private int previewsCardNo;

        private int currentCardNo;
        /// <summary>
        /// 当前取票号
        /// </summary>
        public int CurrentCardNo
        {
            // Get and set do no wrapping or bounds check, so a value past MaxCardNo is accepted
            // here unchanged.
            get
            {
                return currentCardNo;
            }
            set
            {
                currentCardNo = value;
            }
        }


    }
}
