/*
 * Holds take-number settings on top of BaseData: the number range and a reset time stored as text.
 * Each Description attribute repeats its property's name.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TakeNo
{
    public class TakeNoData : BaseData
    {
        public TakeNoData() : base()
        {
            
        }
        /// <summary>
        /// The range defaults to 1 through 99999, and each end can be set on its own.
        /// </summary>
        private int m_takeNoFrom = 1;
        [Description("TakeNoFrom")]
        public int TakeNoFrom { get { return m_takeNoFrom; } set { m_takeNoFrom = value; } }
        private int m_taketNoTo = 99999;
        [Description("TakeNoTo")]
        public int TakeNoTo { get { return m_taketNoTo; } set { m_taketNoTo = value; } }
        private string m_takeNoResetTime;

        [Description("TakeNoResetTime")]
        public string TakeNoResetTime { get { return m_takeNoResetTime;} set { m_takeNoResetTime = value; } }
    }
}
