using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 计时励记录表查询过滤条件
    /// </summary>
    public class ChronographyTimeRecordQuery
    {
        /// <summary>
        /// SQL查询条件
        /// </summary>
        public string Where { get; set; }

        /// <summary>
        /// 机号(每台机器唯一的，对应pos_workstationno表的WorkstationNo的最大值)
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 明细Id(对应bi_commodity表的itemid)
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 外关联单据id(对应po_shopposflow的BillId,用于做恢复根据BillId查询)
        /// </summary>
        public string BillId { get; set; }

        /// <summary>
        /// 单据编号（仅显示用）
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 第n次
        /// </summary>
        public int RowNo { get; set; }

        /// <summary>
        /// 计时项目id
        /// </summary>
        public long ChronographtItemId { get; set; }

        /// <summary>
        /// 开始计时时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间（停止或暂停）
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
