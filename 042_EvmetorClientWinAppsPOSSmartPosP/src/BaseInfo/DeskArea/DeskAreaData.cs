/*
 * Holds a table area's id and name plus its minimum-spend settings. The settings are stored as a
 * JSON string in LowConsumerConfigStr and exposed as a LowConsumer object through
 * LowConsumerConfig, using Newtonsoft.Json in both directions. LowConsumer carries a flat amount
 * and a list of LowTimeConsumerConfig amounts, each with a start and end TimeSpan.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea
{
    /// <summary>
    /// 餐台区域
    /// </summary>
    [Serializable]
    public class DeskAreaData : Common.ComBase.BaseData
    {
        //区域ID
        private int m_areaId;
        //区域名称
        private string m_areaName;
        /// <summary>
        /// Cached result of deserializing LowConsumerConfigStr. It is only returned while that
        /// string is non-empty.
        /// </summary>
        private LowConsumer lowConsumerConfig;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskAreaData() : base()
        {

        }

        /// <summary>
        /// 区域Id
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }

        /// <summary>
        /// 低消
        /// </summary>
        public string LowConsumerConfigStr { get; set; }
        /// <summary>
        /// 低消
        /// </summary>
        public LowConsumer LowConsumerConfig
        {
            get
            {
                // The empty-string check runs before the cache check. An empty or null string
                // therefore always yields a fresh default LowConsumer that is not stored, and
                // edits made to that object are lost.
                if (string.IsNullOrEmpty(LowConsumerConfigStr)) return new LowConsumer();
                // Once cached, the object is returned as is. Assigning different non-empty JSON
                // directly to LowConsumerConfigStr afterwards is not picked up.
                if (lowConsumerConfig != null) return lowConsumerConfig;
                // The JSON text null deserializes to null, which is replaced here by a default
                // LowConsumer. Malformed JSON makes Newtonsoft throw.
                lowConsumerConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<LowConsumer>(LowConsumerConfigStr) ?? new LowConsumer();
                return lowConsumerConfig;
            }
            set
            {
                lowConsumerConfig = value;
                // Assigning null stores an empty string, so the next read returns a default object
                // rather than null.
                if (lowConsumerConfig != null)
                {
                    LowConsumerConfigStr = Newtonsoft.Json.JsonConvert.SerializeObject(value);
                }
                else
                {
                    LowConsumerConfigStr = "";
                }
            }
        }
    }

    /// <summary>
    /// The time-slot list starts empty, so JSON that lacks that property still deserializes with an
    /// empty list.
    /// </summary>
    public class LowConsumer
    {
        /// <summary>
        /// 低消金额
        /// </summary>
        public bool IsOpenLowAmount { get; set; }
        /// <summary>
        /// 低消计算类型
        /// </summary>
        public LowConsumerType Type { get; set; }
        /// <summary>
        /// 低消金额
        /// </summary>
        public decimal LowAmount { get; set; }
        /// <summary>
        /// 开启分时段低消
        /// </summary>
        public bool IsOpenLowTimeConsumer { get; set; }
        /// <summary>
        /// 分时段低消配置
        /// </summary>
        public List<LowTimeConsumerConfig> LowTimeComsumerConfigList { get; set; } = new List<LowTimeConsumerConfig>();
    }

    public class LowTimeConsumerConfig
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 低消名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public TimeSpan EndTime { get; set; }
        /// <summary>
        /// 低消金额
        /// </summary>
        public decimal LowAmount { get; set; }
    }

}
