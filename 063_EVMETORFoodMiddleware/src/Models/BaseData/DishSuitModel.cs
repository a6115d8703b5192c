using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class DishSuitModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 流水 
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 套餐编码 
        /// </summary>
        public virtual string SuitNo { get; set; }
        /// <summary>
        /// 菜品编码 
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 规格 
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 成员菜品数量 
        /// </summary>
        public virtual decimal Num { get; set; }
        /// <summary>
        /// 替换的菜品 
        /// </summary>
        public virtual string DishNoChange { get; set; }
        /// <summary>
        /// 替换的规格 
        /// </summary>
        public virtual string SpecChange { get; set; }
        /// <summary>
        /// 替换的数量 
        /// </summary>
        public virtual Nullable<decimal> NumChange { get; set; }
        /// <summary>
        /// PriceAdd, SuitIndex and Default carry no summary. Default is a string flag.
        /// </summary>
        public virtual decimal PriceAdd { get; set; }
        public virtual int SuitIndex { get; set; }
        public virtual string Default { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 存放相同父id的明细集合
        /// </summary>
        public IList<DishSuitModel> Details { get; set; }
        /// <summary>
        /// Neither Details nor SubDetails is created here, so both stay null until assigned.
        /// </summary>
        public List<DishSuitModel> SubDetails { get; set; }
        public virtual string BranchNo { get; set; }
        public string GroupInfo { get; set; }
        public string SuitGroupNo { get; set; }

        #endregion


    }
}
