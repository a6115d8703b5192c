using System;
using EVMETOR.Core;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// One printed line of the handover total report. It holds two item and amount pairs, both as
    /// strings, side by side on a single row.
    /// </summary>
    [Serializable]
    public class HandoverTotalModel
    {
        /// <summary>
        /// Record key. Row gives the print position.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public virtual int Row { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual string Amount { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item2 { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual string Amount2 { get; set; }

        /// <summary>
        /// 字体高度
        /// </summary>
        public virtual int? Height { get; set; }

        /// <summary>
        /// 上传标识 N 没有上传 S 上传成功 Q 重传 F 失败
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 唯一UUID
        /// </summary>
        public virtual Guid UUID { get; set; }

        /// <summary>
        /// 对应PC名
        /// </summary>
        public virtual string Computer { get; set; }
    }

}
