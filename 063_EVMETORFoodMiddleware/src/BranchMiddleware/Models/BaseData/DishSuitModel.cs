using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品套餐品项关系类
    /// </summary>
    [Serializable]
    public class DishSuitSetModel
    {
        /// <summary>
        /// 自增流水
        /// </summary>
        public virtual int FlowID { get; set; }
        /// <summary>
        /// 套菜编号
        /// </summary>
        public virtual string Suitno { get; set; }
        /// <summary>
        /// 品项编号
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 品项规格
        /// </summary>
        public virtual string Spec { get; set; }        
        /// <summary>
        /// 基数
        /// </summary>
        public virtual decimal Num { get; set; }        
        /// <summary>
        /// 可替换菜编号
        /// </summary>
        public virtual string DishnoChange { get; set; }        
        /// <summary>
        /// 可替换菜规格
        /// </summary>
        public virtual string SpecChange { get; set; }        
        /// <summary>
        /// 可替换数
        /// </summary>
        public virtual decimal? NumChange { get; set; }        
        /// <summary>
        /// 附加费
        /// </summary>
        public virtual decimal? PriceAdd { get; set; }        
        /// <summary>
        /// 每项的序号（废）
        /// </summary>
        public virtual int Suititem { get; set; }        
        /// <summary>
        /// 是否选中 
        /// </summary>
        public virtual string Default { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public DishModel Dish { get; set; }  

    }


    /// <summary>
    /// Flat view of a set meal with its item rows. Unlike DishSuitSetModel, it is not marked
    /// [Serializable].
    /// </summary>
    public class DishSuitModel
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 助记码
        /// </summary>
        public string SubNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string Spell { get; set; }
        /// <summary>
        /// 套餐项
        /// </summary>
        public IList<DishSuitItemModel> Items { get; set; }

        public DishSuitModel()
        {
            // Items starts as an empty list, so a meal with no items still enumerates safely.
            Items = new List<DishSuitItemModel>();
        }
    }

    /// <summary>
    /// 套餐项
    /// </summary>
    public class DishSuitItemModel
    {
        /// <summary>
        /// 自增流水
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// 套菜编号
        /// </summary>
        public string SuitNo { get; set; }
        /// <summary>
        /// 品项编号
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 品项名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string Spell { get; set; }
        /// <summary>
        /// 品项规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 基数
        /// </summary>
        public decimal Num { get; set; }
        /// <summary>
        /// 可替换菜编号
        /// </summary>
        public string DishChange { get; set; }
        /// <summary>
        /// 可替换菜规格
        /// </summary>
        public string SpecChange { get; set; }
        /// <summary>
        /// 可替换数
        /// </summary>
        public decimal NumChange { get; set; }
        /// <summary>
        /// 附加费
        /// </summary>
        public decimal PriceAdd { get; set; }
        /// <summary>
        /// 每项的序号（废）
        /// </summary>
        public int ItemIndex { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 是否选中 
        /// </summary>
        public string IsDefault { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string SubNo { get; set; }
        /// <summary>
        /// 菜品系列编号
        /// </summary>
        public string SeriesNo { get; set; }
        /// <summary>
        /// 菜品类型编号
        /// </summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 计量单位编号
        /// </summary>
        public string UnitNo { get; set; }     
        /// <summary>
        /// 英文名称
        /// </summary>
        public string EnglishName { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal MPrice { get; set; }
        /// <summary>
        /// 是否停牌
        /// </summary>
        public string IsStoped { get; set; }
        /// <summary>
        /// 是否时价
        /// </summary>
        public string IsRealPrice { get; set; }
        /// <summary>
        /// 是否打折
        /// </summary>
        public string CanDiscount { get; set; }
        /// <summary>
        /// 归统
        /// </summary>
        public string HqFlag { get; set; }
        /// <summary>
        /// 成本系数
        /// </summary>
        public int MaterialRate { get; set; }
        /// <summary>
        /// 对外价格
        /// </summary>
        public decimal OutPrice { get; set; }
        /// <summary>
        /// These three use flag strings like those on DishModel, with no bool view.
        /// </summary>
        public virtual string Electscale { get; set; }
        public virtual string DownPoint { get; set; }
        public virtual string ShelfState { get; set; }
      
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 菜品编号加规格
        /// </summary>
        public virtual string DishNoAndSpec
        {
            get
            {
                // Joins the trimmed item number and spec, e.g. "D002" and "Half" give
                // "D002(Half)".
                string dishNoAndSpec = "";                
                if (!string.IsNullOrWhiteSpace(this.DishNo))
                {
                    dishNoAndSpec += this.DishNo.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.Spec))
                {
                    dishNoAndSpec = dishNoAndSpec + "(" + this.Spec.Trim() + ")";
                }

                return dishNoAndSpec;
            }
        }

    }
}
