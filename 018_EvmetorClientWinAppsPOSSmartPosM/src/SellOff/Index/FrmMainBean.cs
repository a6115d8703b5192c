/*
 * Holds the screen's state between queries: the sell-off records that the processor writes and the
 * view reads. The list starts empty, so anything that reads it before the first query sees no
 * records.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index
{
    /// <summary>
    /// 主
    /// 包含：保存界面状态、界面交互变量
    /// </summary>
    public class FrmMainBean : FrmBaseBean
    {
        private List<SellOffData> m_sellOffList = new List<SellOffData>();

        public FrmMainBean()
        {

        }

        /// <summary>
        /// The setter replaces the reference; the processor assigns a newly filtered list after
        /// each query.
        /// </summary>
        public List<SellOffData> SellOffList { get { return m_sellOffList; } set { m_sellOffList = value; } }


        public void ResetList()
        {

        }
    }


}
