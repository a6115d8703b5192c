/*
 * Describes one named print partition: the general setting it belongs to, its print type, its
 * dining area, and the printer that serves it, given both by Id and by number. Like the other
 * print setting records it derives from BaseData and is Serializable. It exposes each private
 * field through a property that stores values without checks.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint
{
    /// <summary>
    /// 打印分区明细
    /// </summary>
    [Serializable]
    public class RegionalDetail : BaseData
    {
        private int m_id;
        /// <summary>
        /// The same SettingId name appears in the cooking-method and item settings; nothing in
        /// these classes makes the values agree.
        /// </summary>
        private int m_settingId;
        private string m_name;
        private PrintType m_printType;
        private int m_areaId;
        /// <summary>
        /// PrinterId and PrinterNo are stored separately, and a new instance has 0 and null for
        /// them.
        /// </summary>
        private int m_printerId;
        private string m_printerNo;


        /// <summary>
        /// 主健Id
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 通用设置ID
        /// </summary>
        public int SettingId
        {
            get { return m_settingId; }
            set { m_settingId = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
  
        /// <summary>
        /// 打印类型
        /// </summary>
        public PrintType PrintType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }

        /// <summary>
        /// 餐饮区域
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// 打印机Id
        /// </summary>
        public int PrinterId
        {
            get { return m_printerId; }
            set { m_printerId = value; }
        }

        /// <summary>
        /// 打印机编号
        /// </summary>
        public string PrinterNo
        {
            get { return m_printerNo; }
            set { m_printerNo = value; }
        }
    }
}
