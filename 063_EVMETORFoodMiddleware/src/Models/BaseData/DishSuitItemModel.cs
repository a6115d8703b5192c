/*
 * Data carrier for a set-meal entry that mixes two naming styles: PascalCase properties and
 * snake_case ones such as group_info and branch_no. The snake_case ones sit beside PascalCase
 * look-alikes (GroupInfo, BranchNo), and no code links the two. Items and Items1 hold member rows
 * as DishSuitModel, and MainSuitDish holds a DishModel.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class DishSuitItemModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 成员菜品编码(主食堂子食堂编码值)
        /// </summary>
        public virtual int SuitIndex { get; set; }
        public virtual string SuitNo { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        public virtual string SuitName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual Nullable<decimal> Num { get; set; }
        public string GroupInfo { get; set; }
        #region 扩展
        /// <summary>
        /// Neither list is initialised, so Items and Items1 both start null and must be assigned
        /// before anything is added.
        /// </summary>
        public List<DishSuitModel> Items { get; set; }
        public IList<DishSuitModel> Items1 { get; set; }
        public virtual Nullable<int> FlowId { get; set; }
        public DishModel MainSuitDish { get; set; }

        /// <summary>
        /// 营业点
        /// </summary>
        public virtual string BranchNo { get; set; }
        #region
        public virtual string group_info { get; set; }
        public int id { get; set; }
        public decimal? change_num { get; set; }
        public string group_name { get; set; }
        public decimal? order_num { get; set; }
        public string branch_no { get; set; }
        public string is_can_repeat_select { get; set; }
        #endregion
        #endregion 扩展
        #endregion
    }
}
