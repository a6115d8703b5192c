/*
 * Holds one add-on material (加料) whose constructor defaults the quantity mode to "Y" and the kind
 * prefix to "JL". ID joins the kind prefix and No. QtyName parses Qtyflag into QtyFlagEnum and
 * passes the result to GetQtyName for a display label.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 辅料类实体类
    /// </summary>	
    [Serializable]
    public class CpMaterialModel : BaseViewModel
    {
        /// <summary>
        /// The "Y" default lets QtyName parse on a new instance, and "JL" becomes the ID prefix.
        /// </summary>
        public CpMaterialModel()
        {
            Qtyflag = "Y";
            JLorZF = "JL";
        }

        /// <summary>
        /// 编码
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 打印名称
        /// </summary>
        public virtual string Printmemo { get; set; }
        /// <summary>
        /// 辅料类别
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 数量输入方式 Y-手工输入数量 N-无数量 B-填入品项数量 K-输入数量*品项数量
        /// </summary>
        public virtual string Qtyflag { get; set; }
        /// <summary>
        /// 首字母
        /// </summary>		
        public virtual string Py { get; set; }
        /// <summary>
        /// 附加的原物料
        /// </summary>		
        public virtual string Materialno { get; set; }
        /// <summary>
        /// 部门
        /// </summary>		
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 兑换积分的比例'
        /// </summary>		
        public virtual decimal? Rate { get; set; }
        /// <summary>
        /// 门店控制流水项目类型
        /// </summary>		
        public virtual string JLorZF { get; set; }

        /// <summary>
        /// 停用
        /// </summary>		
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// ID
        /// </summary>		
        public virtual string ID
        {
            // JLorZF followed by No, e.g. "JL" + "001" gives "JL001". MemoModel builds IDs the
            // same way with "ZF", so a material and a memo sharing No "001" still get distinct
            // IDs. A null No yields just the prefix.
            get { return JLorZF + No; }
        }

        public string TypeName{ get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string MaterialName { set; get; }

        #region 外部使用字段

        /// <summary>
        /// Maps Y, N, B and K to their labels; any other QtyFlagEnum value falls to 未知.
        /// </summary>
        private string GetQtyName(QtyFlagEnum flag) {
            string result = string.Empty;
            switch (flag) {
                case QtyFlagEnum.Y:
                    result = "手工输数量";
                    break;
                case QtyFlagEnum.N:
                    result = "无数量";
                    break;
                case QtyFlagEnum.B:
                    result = "同步品项数";
                    break;
                case QtyFlagEnum.K:
                    result = "输入数量*品项数量";
                    break;
                default:
                    result = "未知";
                    break;
            }
            return result;
        }

        public string QtyName
        {
            get
            {
                // Enum.Parse ignores case, so "k" reads as K. A null Qtyflag throws
                // ArgumentNullException, and a string that is neither an enum name nor a number
                // throws ArgumentException. MemoModel differs here: it returns 未知 for an empty
                // flag instead of parsing.
                return GetQtyName((QtyFlagEnum)Enum.Parse(typeof(QtyFlagEnum), Qtyflag, true));
            }
            // The setter discards whatever is assigned, so QtyName always reflects Qtyflag.
            set { }
        }
        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public virtual string Type
        {
            get
            {
                // Always 加料; the empty setter ignores assignments.
                return "加料";
            }
            set { }
        }
    }

    #endregion
}
