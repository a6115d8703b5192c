/*
 * Defines the data used for timed billing: a calculation result with totals, configuration, raw
 * time records and a per-segment breakdown; the billing configuration; a timer row tied to a bill,
 * desk and item; single start–end time records; and two query objects. Minutes are whole numbers
 * throughout, each taken by truncating a TimeSpan's TotalMinutes to int. Derived values such as
 * time range, used and suspended minutes, remaining minutes and type text are recomputed on every
 * read. The segment's range and suspension values read the first and last time record, so that
 * list must be non-empty and in time order before they are read.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// 
    /// 计时计费计算信息
    /// 
    public class ChronographyCalculateInfo
    {
        /// 
        /// 总金额
        /// 
        public decimal TotalAmount { get; set; }

        /// 
        /// 实际计算结果
        /// 
        public decimal ResultAmount { get; set; }

        /// 
        /// 计费配置
        /// 
        public ChronographyConfigData ChronographyConfigData { get; set; }

        /// 
        /// 总计时长（分钟）
        /// 
        public int Duration { get; set; }

        /// 
        /// 计费类型
        /// 
        public ConsumeType ConsumeType { get; set; }

        /// 
        /// 多个时间段的数据
        /// 
        public List<ChronographyTimeRecord> ChronographyTimeRecordList { get; set; }

        /// 
        /// 分段计费列表
        /// 
        public List<ChronographySegmentedCalculateInfo> ChronographySegmentedCalculateInfoList
        {
            get; set;
        }

        /// 
        /// 服务费
        /// 
        public decimal ServiceAmout { get; set; }
    }
    /// 
    /// 分段计费
    /// 
    public class ChronographySegmentedCalculateInfo
    {
        private decimal _amount;
        /// <summary>
        /// The setter keeps full precision and only reads are rounded to one decimal place.
        /// Math.Round on a decimal with a digit count rounds midpoints to the even digit: a stored
        /// 12.25 reads as 12.2, 12.35 as 12.4, and 12.26 as 12.3, while the field still holds the
        /// exact value.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return Math.Round(_amount, 1);//按十分位四舍五入，方便计算合计
            }
            set { _amount = value; }
        }

        /// 
        /// 对应的多个时间段
        /// 
        public List<ChronographyTimeRecord> ChronographyTimeRecordList { get; set; }
        /// 
        /// 所描述时段内一共计时的时间长（分钟）
        /// 
        public int Duration { get; set; }

        /// 
        /// 正常计时单位
        /// 
        public int NormalTimeUnit { get; set; }

        /// 
        /// 超时计时单位
        /// 
        public int TimeOutUnit { get; set; }

        /// 
        /// 正常计时计费金额
        /// 
        public decimal NormalChargeUnit { get; set; }

        /// 
        /// 超时计时计费金额
        /// 
        public decimal TimeoutChargeUnit { get; set; }

        /// 
        /// 计时时间（单位：小时）
        /// 
        public decimal ChargeTime { get; set; }

        /// 
        /// 时间范围
        /// 
        public string TimeScope
        {
            // Joins the first record's start and the last record's end, each as month-day
            // hour:minute, with " - " between them. It relies on the list being in time order, and
            // an empty list throws ArgumentOutOfRangeException on the index.
            get
            {
                return this.ChronographyTimeRecordList[0].StartTime.ToString("MM-dd HH:mm") + " - " + this.ChronographyTimeRecordList[this.ChronographyTimeRecordList.Count - 1].EndTime.ToString("MM-dd HH:mm");
            }
        }

        /// 
        /// 使用时长
        /// 
        public int UseTimeLength
        {
            get
            {
                // Adds each record's truncated minutes, so fractions are dropped per record rather
                // than once overall: records of 10.5 and 20.7 minutes give 10 + 20 = 30, not 31.
                // An empty list gives 0.
                int usetime = 0;
                foreach (ChronographyTimeRecord Record in this.ChronographyTimeRecordList)
                {
                    usetime += (int)(Record.EndTime - Record.StartTime).TotalMinutes;
                }
                return usetime;
            }
        }

        /// 
        /// 暂停时长
        /// 
        public int SuspendTimeLength
        {
            get
            {
                // The whole span from the first start to the last end, truncated, minus the used
                // minutes, so gaps between records count as suspension. Example: 10:00–10:30 and
                // 10:45–11:00 give a span of 60 and used 30 + 15 = 45, so 15 suspended. Because
                // the span and each record are truncated separately, leftover seconds can shift
                // the result by a minute.
                return (int)(this.ChronographyTimeRecordList[this.ChronographyTimeRecordList.Count - 1].EndTime - this.ChronographyTimeRecordList[0].StartTime).TotalMinutes - this.UseTimeLength;
            }
        }

        /// 
        /// 计算详情
        /// 
        public string CalculateStr { get; set; }
    }

    /// 
    /// 计时计费配置
    /// 
    [Serializable()]
    public class ChronographyConfigData
    {
        /// 
        /// ID，主键
        /// 
        public int Id { get; set; }

        /// 
        /// 所属商户
        /// 
        public long TenantId { get; set; }

        /// 
        /// 所属分店 
        /// 
        public long SubdId { get; set; }

        /// 
        /// 所属门店类别 
        /// 
        public long CategoryId { get; set; }

        /// 
        /// 创建人
        /// 
        public long OperId { get; set; }

        /// 
        /// 名称 
        /// 
        public string Name { get; set; }

        /// 
        /// 类型（1-计时，2-计费，3-计时计费）
        /// 
        public ChronographyType ChronographyType { get; set; }

        /// 
        /// 配置对象(当ChronographyType为计费[2]时，该字段为计费金额对象，当ChronographyType为计时计费[3]时，该字段为计时计费金额对象)
        /// 
        public string Config { get; set; }

        /// 
        /// 是否开启最低消费
        /// 
        public string OpenLowestConsume { get; set; }

        /// 
        /// 最低消费
        /// 
        public decimal LowestConsume { get; set; }

        /// 
        /// 是否开启最高消费
        /// 
        public string OpenHighestConsume { get; set; }

        /// 
        /// 最高消费
        /// 
        public decimal HighestConsume { get; set; }

        /// 
        /// 不满一个正常时段类型
        /// 
        public NotEnoughTimeTpye NotEnoughNormalTimeTpye { get; set; }


        /// 
        /// 不满一个正常时段计费配置
        /// 
        public string NotEnoughNormalTimeConfig { get; set; }
        /// 
        /// 不满一个超时时段类型
        /// 
        public NotEnoughTimeTpye NotEnoughTimeOutType { get; set; }

        /// 
        /// 不满一个超时时段计费配置
        /// 
        public string NotEnoughTimeOutConfig { get; set; }

        /// 
        /// 特殊日期配置
        /// 
        public string SpecialDateConfig { get; set; }

        /// 
        /// 服务费配置 
        /// 
        public string ServiceChargeConfig { get; set; }

        /// 
        /// 是否删除
        /// 
        public string IsDelete { get; set; }

        /// 
        /// 操作时间
        /// 
        public DateTime? OperDate { get; set; }

        /// 
        /// 最后修改员工
        /// 
        public long? LastOperId { get; set; }

        /// 
        /// 最后操作时间
        /// 
        public DateTime? LastOperDate { get; set; }

        /// 
        /// 修订
        /// 
        public long Revision { get; set; }

        /// 
        /// 跨夜计算时间（0-2时）: Y-启用 N-不启用
        /// 
        public string IsCrossDay { get; set; } = "N"; 

        /// 
        /// 是否启用跨夜计算时间
        /// 
        public bool IsCrossDayCalculate
        {
            get
            {
                // Only the exact string "Y" enables cross-day calculation; the default "N", null,
                // lowercase "y" or any other value gives false.
                if (IsCrossDay == "Y")
                {
                    return true; 
                }
                return false; 
            }
        }
    }

    /// 
    /// 计时数据表实体类
    /// 
    [Serializable()]
    public class ChronographyItemData : BaseData
    {
        /// 
        /// 自增主键
        /// 
        public int Id { get; set; }

        /// 
        /// 单据id
        /// 
        public string BillId { get; set; }

        /// 
        /// 单据no
        /// 
        public string BillNo { get; set; }

        /// 
        /// 行号
        /// 
        public int RowNo { get; set; }

        /// 
        /// 商品id
        /// 
        public long ItemId { get; set; }

        /// 
        /// 桌台id
        /// 
        public long DeskId { get; set; }

        /// 
        /// 计时配置表及计费配置id
        /// 
        public long ChronographyId { get; set; }

        /// 
        /// 具体计时计费数据
        /// 
        public string ChronographyData { get; set; }

        /// 
        /// 计时计费类型
        /// 
        public ChronographyType ChronographyType { get; set; }

        /// 
        /// 计时状态
        /// 
        public ChronographyStatus Status { get; set; }

        /// 
        /// 激活计时时间(离开时间,此时间减去现在时间即为剩余时长)
        /// 
        public string LeaveTime { get; set; }

        /// 
        /// 提醒时间
        /// 
        public string Remindtime { get; set; }

        /// 
        /// 流水标识
        /// 
        public string SaleFlowTimeStampId { get; set; }

        /// 
        /// 商品名称
        /// 
        public string ItemName { get; set; }

        /// 
        /// 桌台名称
        /// 
        public string DeskName { get; set; }

        
        /// 
        /// 离开时间
        /// 
        [JsonIgnore()]
        public DateTime EndTime
        {
            get
            {
                // A non-empty LeaveTime is parsed with DateTime.Parse under the current culture,
                // so a string it cannot read throws FormatException. Without one the current clock
                // time is returned, so the value changes between reads; JsonIgnore keeps
                // Newtonsoft.Json from writing either form.
                if (!string.IsNullOrEmpty(this.LeaveTime))//计时中
                {
                    return DateTime.Parse(this.LeaveTime);
                }
                return DateTime.Now;//暂停中  暂停的时候根据所有暂停时间段一起算用过的时间
            }
        }

        /// 
        /// 计时用时时长（分钟）
        /// 
        public int UseTime { get; set; }

        /// <summary>
        /// Starts at -1. The getter honours the stored value only when it is exactly 0; for any
        /// other stored value, this default included, it recomputes the minutes until LeaveTime
        /// from the clock. Assigning 0 therefore pins the result at 0, while assigning any other
        /// number does not change what is read.
        /// </summary>
        private int timeLeft = -1;
        /// 
        /// 到点提醒剩余时间长度（分钟）
        /// 
        [JsonIgnore()]
        public int TimeLeft
        {
            set
            {
                this.timeLeft = value;
            }
            get
            {
                if (this.timeLeft == 0)
                {
                    return this.timeLeft;
                }
                else
                {
                    // The cast truncates toward zero: a LeaveTime 30.6 minutes ahead gives 30, one
                    // 0.4 minutes past gives 0, and one 5.2 minutes past gives -5. An empty
                    // LeaveTime gives 0; a non-empty one is parsed as in EndTime.
                    return (int)(string.IsNullOrEmpty(LeaveTime) ? 0 : (DateTime.Parse(LeaveTime) - DateTime.Now).TotalMinutes);
                }
            }
        }

        /// 
        /// 开始时间
        /// 
        public string StartTime { get; set; }


        /// 
        /// 是否完成
        /// 
        public string Finish { get; set; }

        /// 
        /// 计时类型描述
        /// 
        public string ChronographyTypeStr
        {
            get
            {
                // Recomputed on every read from the current ChronographyType through
                // GetDescription, so it needs no setter and follows type changes.
                return GetDescription(this.ChronographyType);
            }
        }

        /// 
        /// 计时记录总时长（分钟数）
        /// 
        public int SumTimeLength { get; set; }

        /// 
        /// 计费金额
        /// 
        public decimal Charge { get; set; }

        /// 
        /// 记录时间的时间段数据
        /// 
        public List<ChronographyTimeRecord> Records { get; set; }

        /// 
        /// 获取某个枚举的描述
        /// 
        /// 描述的枚举
        /// 获取的描述
        private static string GetDescription(System.Enum en)
        {
            // A null argument returns an empty string.
            if (en == null)
            {
                return "";
            }

            // Looks up the enum member named by ToString and returns the text of its first
            // DescriptionAttribute. A member without that attribute, or a value matching no named
            // member (its ToString is just digits, so GetMember finds nothing), falls back to the
            // ToString text.
            System.Type type = en.GetType();
            //使用GetMember获得成员，返回：MemberInfo[]  
            System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                //获得描述属性  
                System.ComponentModel.DescriptionAttribute[] attrs = memInfo[0].GetCustomAttributes(typeof
                 (System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute[];

                if (attrs != null && attrs.Length > 0)
                {
                    //返回描述文本  
                    return attrs[0].Description;
                }
            }
            return en.ToString();
        }
    }

    /// 
    /// 计时数据表Query类
    /// 
    [Serializable()]
    public class ChronographyItemQuery
    {
        /// 
        /// 查询条件
        /// 
        public string Where { get; set; }

        /// 
        /// 自增主键
        /// 
        public int Id { get; set; }

        /// 
        /// 单据id
        /// 
        public string BillId { get; set; }

        /// 
        /// 单据no
        /// 
        public string BillNo { get; set; }

        /// 
        /// 行号
        /// 
        public int RowNo { get; set; }

        /// 
        /// 商品id
        /// 
        public long ItemId { get; set; }

        /// 
        /// 桌台id
        /// 
        public long DeskId { get; set; }

        /// 
        /// 计时配置表及计费配置id
        /// 
        public long ChronographyId { get; set; }

        /// 
        /// 具体计时计费数据
        /// 
        public string ChronographyData { get; set; }
    }

    /// 
    /// 计时记录时间的时间段数据
    /// 
    [Serializable()]
    public class ChronographyTimeRecord
    {
        /// 
        /// Id
        /// 
        public int Id { get; set; }

        /// 
        /// 对应计时记录行ID   外键
        /// 
        public long ItemId { get; set; }

        /// 
        /// 账单ID
        /// 
        public string BillId { get; set; }

        /// 
        /// 账单号 结账时用到  不存表
        /// 
        public string BillNo { get; set; }

        /// 
        /// 行号  用于结账
        /// 
        public int RowNo { get; set; }

        /// 
        /// 计时商品ID  用于结账
        /// 
        public long ChronographtItemId { get; set; }

        /// 
        /// 开始时间
        /// 
        public DateTime StartTime { get; set; }

        /// 
        /// 结束时间
        /// 
        public DateTime EndTime { get; set; }

        /// 
        /// 记录创建时间
        /// 
        public DateTime CreateTime { get; set; }


        /// 
        /// 商品名称 结账时要用  不存表
        /// 
        public string ItemName { get; set; }

        /// 
        /// 时长（分钟）
        /// 
        public int TimeLength
        {
            get
            {
                // Truncated whole minutes; an EndTime earlier than StartTime gives a negative
                // length. Both ends are stored DateTime values, so unlike
                // ChronographyItemData.EndTime the result is the same on every read.
                return (int)(this.EndTime - this.StartTime).TotalMinutes;
            }
        }

        /// 
        /// 开始时间 UI用的字符串
        /// 
        public string StartTimeStr
        {
            get
            {
                // Month-day and 24-hour time without year or seconds, the same pattern TimeScope
                // uses.
                return this.StartTime.ToString("MM-dd HH:mm");
            }
        }

        /// 
        /// 结束时间 UI用的字符串
        /// 
        public string EndTimeStr
        {
            get
            {
                // Same pattern as StartTimeStr, so a record's two ends display alike.
                return this.EndTime.ToString("MM-dd HH:mm");
            }
        }
    }

    /// 
    /// 计时计费配置Query类
    /// 
    [Serializable()]
    public class ChronographyConfigQuery : BaseQuery
    {
        /// 
        /// 商户ID
        /// 
        public long TenantId { get; set; }

        /// 
        /// 门店ID
        /// 
        public long SubdId { get; set; }

        /// 
        /// 所属门店类型ID
        /// 
        public long CategoryId { get; set; }
    }
}
