/*
 * Describes one dish remark option: print text, price, type, quantity rule, linked material and
 * department, plus a Selected flag for picking it. VchQtyText turns the ChQtyflag code into
 * display text, and every other member is a plain value.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Food.dbo.CpMemo 菜肴备注
    /// </summary>
    [Serializable]
    public class CpMemoModel
    {
        #region model
        /// <summary>
        /// 菜肴备注编号
        /// </summary>
        public virtual string ChNo { get; set; }
        /// <summary>
        /// 打印备注
        /// </summary>
        public virtual string VchPrintMemo { get; set; }

        /// <summary>
        /// Type number with the same name as the one on CpMemoTypeModel; nothing here ties the two
        /// together.
        /// </summary>
        public virtual string ChTypeno { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        public virtual string VchSpell { get; set; }

        /// <summary>备注菜肴数量是否允许手工输入 enum(Y,N,B)</summary>
        public virtual string ChQtyflag { get; set; }

        /// <summary>五笔</summary>
        public virtual string VchPy { get; set; }

        /// <summary>
        /// 是否私有备注
        /// </summary>
        public bool IsPrivate { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool Selected { get; set; }

        public virtual string VchTypename { get; set; }

        /// <summary>
        /// 数量说明
        /// </summary>
        public virtual string VchQtyText
        {
            get
            {
                // Codes are matched exactly and case-sensitively, so "y", a null flag or any
                // unlisted code all give an empty string.
                switch (this.ChQtyflag)
                {
                    case "Y": return "手工输数量";
                    case "B": return "同步品项数";
                    case "N": return "无数量";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// 数量倍率
        /// </summary>
        public decimal NumRate { get; set; }

        /// <summary>
        /// 是否备忘单,是的话菜价语助费做菜金，否则做备注费
        /// </summary>
        public bool IsMemo { get; set; }

        /// <summary>
        /// 品项明细
        /// </summary>
        public string MaterialNo { get; set; }

        /// <summary>
        /// 菜肴备注的品项名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string DeptNo { get; set; }

        public decimal Rate { get; set; }

        public string MultiFlag { get; set; }




        #endregion model
    }
}
