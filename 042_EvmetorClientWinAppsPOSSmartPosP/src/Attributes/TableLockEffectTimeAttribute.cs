using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes
{
    /// <summary>
    /// 锁台生效时间,单位秒,0为不阻止开台
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class TableLockEffectTimeAttribute : Attribute
    {
        /// <summary>
        /// 锁台生效时间
        /// </summary>
        /// <param name="offLine">单机版生效时间</param>
        /// <param name="onLine">餐饮版生效时间</param>
        public TableLockEffectTimeAttribute(double offLine, double onLine)
        {
            // Both times are in seconds; a value of 0 means opening a table is not blocked.
            OffLine = offLine;
            OnLine = onLine;
        }

        /// <summary>
        /// 单机版
        /// </summary>
        public virtual double OffLine { get; }

        /// <summary>
        /// 联网版
        /// </summary>
        public virtual double OnLine { get; }
    }
}
