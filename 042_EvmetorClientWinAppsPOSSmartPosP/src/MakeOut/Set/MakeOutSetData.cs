namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set
{
    using System.Collections.Generic;

    /// <summary>
    /// Kitchen screen settings. The intervals and the refresh rate are in seconds, so the defaults
    /// of 120 and 30 mean two minutes and half a minute.
    /// </summary>
    public class MakeOutSetData
    {
        /// <summary>
        /// 时间间隔（单位：秒）—正向
        /// </summary>
        public int Interval { get; set; } = 120;

        /// <summary>
        /// 时间间隔（单位：秒）—反向
        /// </summary>
        public int ReverseInterval { get; set; } = 120;

        /// <summary>
        /// 刷新频率（单位：秒）
        /// </summary>
        public int RefreshInterval { get; set; } = 30;

        /// <summary>
        /// 检查是否超出20分钟
        /// </summary>
        public bool IsCheckMax { get; set; } = true;

        /// <summary>
        /// 优先显示
        /// </summary>
        public MakeOutSortPriority SortPriority { get; set; } = MakeOutSortPriority.AddVegetables;

        /// <summary>
        /// 是否初始化
        /// </summary>
        public string is_init { get; set; } = "0";


        /// <summary>
        /// The field defaults to 0.
        /// </summary>
        public int ItemSummanyOutFontSize = 0;

        /// <summary>
        /// Categories use int ids while areas use long ids, matching the AreaId type on the order
        /// rows.
        /// </summary>
        public List<int> CategoryCheckList = new List<int>();

        public List<long> AreaCheckList = new List<long>();
    }


    /// <summary>
    /// Settings for the customer screen and pickup calls. By default a number is called once
    /// (CallCount 1) with 5 seconds between calls.
    /// </summary>
    public class SecondScreenSetData
    {
        /// <summary>
        /// 是否打开第二屏
        /// </summary>
        public bool IsOpenSecondScreen { get; set; }

        /// <summary>
        /// 第二屏类型
        /// </summary>
        public SecondScreenType ScreenType { get; set; }

        /// <summary>
        /// 是否开启语音播报
        /// </summary>
        public bool IsOpenAudio{ get; set; }

        /// <summary>
        /// 刷新频率（单位：秒）
        /// </summary>
        public int RefreshInterval { get; set; } = 20;

        /// <summary>
        /// 取餐号展示时间（单位：秒）
        /// </summary>
        public int RetentionTime { get; set; } = 3;

        /// <summary>
        /// 历史架显示
        /// </summary>
        public int ServeInterval { get; set; } = 10;

        /// <summary>
        /// 呼叫次数
        /// </summary>
        public int CallCount { get; set; } = 1;

        /// <summary>
        /// 次数间隔时间（单位：秒）
        /// </summary>
        public int CallInterval { get; set; } = 5;

        /// <summary>
        /// 播报间隔时间（单位：秒）
        /// </summary>
        public int PlayInterval { get; set; } = 5;

        /// <summary>
        /// 出餐架数量
        /// </summary>
        public int ComingSize { get; set; } = 2;


        /// <summary>
        /// 已出餐架数量
        /// </summary>
        public int ServedSize { get; set; } = 2;

        /// <summary>
        /// 是否自动呼叫
        /// </summary>
        public bool IsOrderAutoCall { get; set; }

        /// <summary>
        /// 展播图片
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// 是否开启图片展播
        /// </summary>
        public bool IsOpenPlay { get; set; }
    }
}
