using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// A dish note. Price is nullable, so a note can carry no charge.
    /// </summary>
    [Serializable]
    public class Memo : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        ///备注编号
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// 打印备注
        /// </summary>
        public virtual string Printmemo { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 价钱
        /// </summary>
        public virtual Decimal? Price { get; set; }

        /// <summary>
        /// 简拼
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 数量标志
        /// </summary>
        public virtual string Qtyflag { get; set; }

        /// <summary>
        /// 全拼
        /// </summary>
        public virtual string Py { get; set; }

        /// <summary>
        /// 是否禁用
        /// </summary>
        public virtual string StopFlag { get; set; }
        //食谱编码
        public virtual string  RecipeCode{ get; set; }
        /// <summary>
        /// Kept as a string flag to match the 2-character ch_default column.
        /// </summary>
        public virtual string  IsDefault{ get; set; }
    }
}
