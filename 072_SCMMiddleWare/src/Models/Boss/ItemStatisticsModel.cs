/*
 * Holds one dish statistics row: the product name, the quantity sold and the amount.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 菜品统计数据查询返回模型
    /// </summary>
    public class ItemStatisticsModel
    {
        public string ProductName { get; set; }
        public int Num { get; set; }
        public decimal Amount { get; set; }
    }
}
