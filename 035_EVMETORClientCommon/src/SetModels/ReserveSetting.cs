using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 预约设置
    /// </summary>
    [Serializable]
    public class ReserveSetting :ILocalSetting
    {
        /// <summary>
        /// Does not derive from Setting, unlike most models here; it implements only the storage
        /// name contract.
        /// </summary>
        public ReserveSetting()
        {
            // Bookings open 15 days ahead by default, and every weekday flag is "Y", so all days
            // can be booked.
            this.ReserveDays = 15;
            this.Mon = "Y";
            this.Tues = "Y";
            this.Wed = "Y";
            this.Thur = "Y";
            this.Fri = "Y";
            this.Sat = "Y";
            this.Sun = "Y";
            this.CanBookDates = "";
            this.NoBookDates = "";
            // All eight slots default to a begin and end of "00:00", which gives a zero-length
            // window until they are configured.
            this.BeginTime1 = "00:00";
            this.EndTime1 = "00:00";
            this.BeginTime2 = "00:00";
            this.EndTime2 = "00:00";
            this.BeginTime3 = "00:00";
            this.EndTime3 = "00:00";
            this.BeginTime4 = "00:00";
            this.EndTime4 = "00:00";
            this.BeginTime5 = "00:00";
            this.EndTime5 = "00:00";
            this.BeginTime6 = "00:00";
            this.EndTime6 = "00:00";
            this.BeginTime7 = "00:00";
            this.EndTime7 = "00:00";
            this.BeginTime8 = "00:00";
            this.EndTime8 = "00:00";
            // Slot length in minutes; for example 30 splits 10:00 to 12:00 into four slots.
            this.TimeInterval = 30;
        }
        /// <summary>
        /// Fixed storage name for the reservation model; keep it distinct from the other models.
        /// </summary>
        public string LocalSettingName
        {
            get
            {
                return "ReserveSetting";
            }
        }
        /// <summary>
        /// 预约业务类型
        /// </summary>
        public List<string> BussinessTypeList { get; set; }

        /// <summary>
        /// 可预约天数
        /// </summary>
        public int ReserveDays { get; set; }

        /// <summary>
        /// 开始时间1
        /// </summary>
        public string BeginTime1 { get; set; }

        /// <summary>
        /// 结束时间1
        /// </summary>
        public string EndTime1 { get; set; }

        /// <summary>
        /// 开始时间2
        /// </summary>
        public string BeginTime2 { get; set; }

        /// <summary>
        /// 结束时间2
        /// </summary>
        public string EndTime2 { get; set; }

        /// <summary>
        /// 开始时间3
        /// </summary>
        public string BeginTime3 { get; set; }

        /// <summary>
        /// 结束时间3
        /// </summary>
        public string EndTime3 { get; set; }

        /// <summary>
        /// 开始时间4
        /// </summary>
        public string BeginTime4 { get; set; }

        /// <summary>
        /// 结束时间4
        /// </summary>
        public string EndTime4 { get; set; }

        /// <summary>
        /// 开始时间5
        /// </summary>
        public string BeginTime5 { get; set; }

        /// <summary>
        /// 结束时间5
        /// </summary>
        public string EndTime5 { get; set; }
        /// <summary>
        /// 开始时间6
        /// </summary>
        public string BeginTime6 { get; set; }

        /// <summary>
        /// 结束时间6
        /// </summary>
        public string EndTime6 { get; set; }
        /// <summary>
        /// 开始时间7
        /// </summary>
        public string BeginTime7 { get; set; }

        /// <summary>
        /// 结束时间7
        /// </summary>
        public string EndTime7 { get; set; }
        /// <summary>
        /// 开始时间8
        /// </summary>
        public string BeginTime8 { get; set; }

        /// <summary>
        /// 结束时间8
        /// </summary>
        public string EndTime8 { get; set; }

        /// <summary>
        /// 时段间隔分钟数
        /// </summary>
        public int TimeInterval { get; set; }

        /// <summary>
        /// 已生成的预约日期
        /// </summary>
        public List<ReserveDateInfo> ReserveDateList { get; set; }

        /// <summary>
        /// 周一是否可约Y/N
        /// </summary>
        public string Mon { get; set; }

        /// <summary>
        /// 周二是否可约Y/N
        /// </summary>
        public string Tues { get; set; }

        /// <summary>
        /// 周三是否可约Y/N
        /// </summary>
        public string Wed { get; set; }

        /// <summary>
        /// 周四是否可约Y/N
        /// </summary>
        public string Thur { get; set; }

        /// <summary>
        /// 周五是否可约Y/N
        /// </summary>
        public string Fri { get; set; }

        /// <summary>
        /// 周六是否可约Y/N
        /// </summary>
        public string Sat { get; set; }

        /// <summary>
        /// 周日是否可约Y/N
        /// </summary>
        public string Sun { get; set; }

        /// <summary>
        /// 可约日期
        /// </summary>
        public string CanBookDates { get; set; }

        /// <summary>
        /// 不可约日期
        /// </summary>
        public string NoBookDates { get; set; }
    }

    /// <summary>
    /// 预约日期信息
    /// </summary>
    [Serializable]
    public class ReserveDateInfo
    {
        /// <summary>
        /// 预约日期
        /// </summary>
        public string ReserveDate { get; set; }
        /// <summary>
        /// 状态
        /// 1.可预约 
        /// 2.已过去
        /// 3.约满
        /// 4.(手工添加)不可预约
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 预约时段
        /// </summary>
        public List<ReserveTimeInfo> ReserveTimeList { get; set; }
    }

    /// <summary>
    /// 预约时段信息
    /// </summary>
    [Serializable]
    public class ReserveTimeInfo
    {
        /// <summary>
        /// 预约时段
        /// </summary>
        public string ReserveTime { get; set; }
        /// <summary>
        /// 状态
        /// 1.可预约 
        /// 2.已过去
        /// 3.约满
        /// 4.(手工添加)不可预约
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 业务类型名称
        /// </summary>
        public string BussinessTypeName { get; set; }
    }
}
