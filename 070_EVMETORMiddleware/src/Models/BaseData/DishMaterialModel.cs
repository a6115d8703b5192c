using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 菜品配料
    /// </summary>
    [Serializable]
    public class DishMaterialModel {

        /// <summary>
        /// 构造函数
        /// </summary>
        public DishMaterialModel() {
            // Num and Amount are nullable but start at zero, so a new ingredient line sums as zero
            // rather than null.
            Num = 0M;
            Amount = 0M;
            // New lines default to a main ingredient ("Y") whose quantity may be changed ("Y").
            Master = "Y";
            Numtype = "Y";
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 配料编号
        /// </summary>
        public virtual string Materialno { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 是否主配料（Y是，N否,Z规格附加品）
        /// </summary>
        public virtual string Master { get; set; }
        /// <summary>
        /// 数量是否允许修改(N不允许修改，Y允许修改)
        /// </summary>
        public virtual string Numtype { get; set; }
        /// <summary>
        /// 扣库存部门
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public virtual decimal? Real { get; set; }
        /// <summary>
        /// 自动减菜标识(实部门编号部门编号为空减菜不精确)
        /// </summary>
        public virtual string ReduceFlag { get; set; }

        /// <summary>
        /// 辅料名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 辅料单位编码
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }
        /// <summary>
        /// 辅料单位名称
        /// </summary>
        public virtual string MaterialUnitName { get; set; }
        /// <summary>
        /// 是否主辅料
        /// </summary>
        public virtual bool IsMaster {
            // Only an exact "Y" counts as main; "N" and the spec add-on "Z" both give false. The
            // setter ignores its value.
            get { return "Y".Equals(this.Master); }
            set { }
        }
        /// <summary>
        /// Starts at 1 so an unset rate does not scale quantities.
        /// </summary>
        private decimal _minRate = 1;
        /// <summary>
        /// 菜品最小单位转换率
        /// </summary>
        public decimal MinRate {
            get {
                // A stored zero reads back as 1, so dividing by MinRate never divides by zero;
                // e.g. setting 0 then reading gives 1.00, while a negative value is passed
                // through.
                if(_minRate == 0M) return 1.00M;
                return _minRate;
            }
            set {
                _minRate = value;
            }
        }
        /// <summary>
        /// 编号加规格
        /// </summary>
        public virtual string DishNoAndSpec {
            // Gives "Dishno(Spec)" with both parts trimmed, e.g. "D01" and "大份" give "D01(大份)"; a
            // blank Dishno leaves just "(大份)".
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(Dishno)) {
                    txt += Dishno.Trim();
                }
                if(!string.IsNullOrWhiteSpace(Spec)) {
                    txt = txt + "(" + Spec.Trim() + ")";
                }
                return txt;
            }
        }
        /// <summary>
        /// 库存数量
        ///Kfnumber部门库存基本数量
        ///Kfkucun部门库存显示数量（基本数量/最小单位率*门店单位采购率
        /// </summary>
        public decimal StockQty { get; set; }
        public decimal NumMax { get; set; }
        public decimal NumMin { get; set; }


        /// <summary>
        /// 原料名称
        /// </summary>
        public virtual string MaterialNmae { get; set; }
    }
}
