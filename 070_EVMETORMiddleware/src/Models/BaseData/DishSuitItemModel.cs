using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 套菜明细
    /// </summary>
    public class DishSuitItemModel {
        /// <summary>
        /// 套餐编号
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// 套餐编号
        /// </summary>
        public string SuitNo { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品拼音
        /// </summary>
        public string Spell { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Num { get; set; }
        /// <summary>
        /// 备注规格变更
        /// </summary>
        public string DishChange { get; set; }
        /// <summary>
        /// 备注变更规格
        /// </summary>
        public string SpecChange { get; set; }
        /// <summary>
        /// 变更数量
        /// </summary>
        public decimal NumChange { get; set; }
        /// <summary>
        /// 加价
        /// </summary>
        public decimal PriceAdd { get; set; }
        /// <summary>
        /// 菜品序号
        /// </summary>
        public int ItemIndex { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 默认标记
        /// </summary>
        public string IsDefault { get; set; }
        /// <summary>
        /// 附属码
        /// </summary>
        public string SubNo { get; set; }
        /// <summary>
        /// 菜品系列
        /// </summary>
        public string SeriesNo { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string EnglishName { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 实际账款
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MPrice { get; set; }
        /// <summary>
        /// 是否停用
        /// </summary>
        public string IsStoped { get; set; }
        /// <summary>
        /// 是否为实价菜
        /// </summary>
        public string IsRealPrice { get; set; }
        /// <summary>
        /// 折扣标志
        /// </summary>
        public string CanDiscount { get; set; }
        /// <summary>
        /// 总店推送标志
        /// </summary>
        public string HqFlag { get; set; }
        /// <summary>
        /// 规格系数
        /// </summary>
        public int MaterialRate { get; set; }
        /// <summary>
        /// 外卖价
        /// </summary>
        public decimal OutPrice { get; set; }
        /// <summary>
        /// 是否是公斤菜
        /// </summary>
        public virtual string Electscale { get; set; }
        /// <summary>
        /// 是否下架
        /// </summary>
        public virtual string DownPoint { get; set; }
        /// <summary>
        /// 上架状态
        /// </summary>
        public virtual string ShelfState { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// 菜品编号加规格
        /// </summary>
        public virtual string DishNoAndSpec {
            // Built from DishNo and Spec only; the DishChange and SpecChange values do not appear
            // in it.
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(DishNo)) {
                    txt += DishNo.Trim();
                }
                if(!string.IsNullOrWhiteSpace(Spec)) {
                    txt = txt + "(" + Spec.Trim() + ")";
                }
                return txt;
            }
        }
        /// <summary>
        /// 需要提示菜品的库存上限值
        /// </summary>
        public decimal SaleWarnNumber { get; set; }

        /// <summary>
        /// 智能点餐套菜分组名称
        /// </summary>
        public string group_info { get; set; }

        /// <summary>
        /// 必须份数
        /// </summary>
        public decimal order_num { get; set; }

        /// <summary>
        /// 最大份数
        /// </summary>
        public decimal change_num { get; set; }

        /// <summary>
        /// 智能点餐方案内分组Id
        /// </summary>
        public int groupId { get; set; }
    }

    /// <summary>
    /// Per-group limits for a set meal: order_num portions are required and change_num is the most
    /// allowed; id matches groupId on DishSuitItemModel.
    /// </summary>
    public class DishSuitGroupModel {
        /// <summary>
        /// 最大份数
        /// </summary>
        public decimal change_num { get; set; }

        /// <summary>
        /// 必须份数
        /// </summary>
        public decimal order_num { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string group_name { get; set; }

        /// <summary>
        /// 方案内分组Id
        /// </summary>
        public int id { get; set; }
    }
}
