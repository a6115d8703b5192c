using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class Sys_Affiche
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public virtual string ch_no { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public virtual string vch_title { get; set; }
        /// <summary>
        /// 公告内容
        /// </summary>
        public virtual string vch_memo { get; set; }
        /// <summary>
        /// 发布日期
        /// </summary>
        public virtual DateTime dt_operdate { get; set; }
        /// <summary>
        /// 发布操作员
        /// </summary>
        public virtual string vch_operid { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public virtual string vch_addressee { get; set; }
        /// <summary>
        /// 传输标志
        /// </summary>
        public virtual string ch_transflag { get; set; }
        /// <summary>
        /// 操作员名字
        /// </summary>
        public virtual string vch_operator { get; set; }
        /// <summary>
        /// 公告打开人
        /// </summary>
        public virtual string openoper { get; set; }
        /// <summary>
        /// 公告打开时间
        /// </summary>
        public virtual DateTime opentime { get; set; }
    }
}
