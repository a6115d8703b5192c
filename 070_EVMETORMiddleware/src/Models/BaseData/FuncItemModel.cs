using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 功能项目
    /// </summary>
    [Serializable]
    public class FuncItemModel : BaseViewModel
    {
        /// <summary>
        /// 功能编号
        /// </summary>
        public virtual string FuncNo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string FuncName { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        public virtual string PY { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 功能项目费率配置类型
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 计费规则编号
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 固定价格(用KTV选台之类的收费模式，不用计时，但是要收钱要配置此价格)
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 计费规则名称(只用来查询时，获取使用)
        /// </summary>
        public virtual string RuleName { get; set; }
        /// <summary>
        /// 标志显示
        /// </summary>
        public virtual string StopName 
        {
            // Only the exact string "Y" counts as stopped. Null, empty, lowercase "y" or any other
            // value shows as normal.
            get
            {
                if (StopFlag == "Y") { return "已停用"; }
                else { return "正常"; }
            }
        }
    }
    /// <summary>
    /// 功能项目-批量增加实体
    /// </summary>
    public class FuncItemMultAddModel
    {
        /// <summary>
        /// 前序号
        /// </summary>
        public int BeforeNo { get; set; }
        /// <summary>
        /// 后续号
        /// </summary>
        public int EndNo { get; set; }
        /// <summary>
        /// 序号长度
        /// </summary>
        public int Lenth { get; set; }
        /// <summary>
        /// 前序号
        /// </summary>
        public string BeforeStr { get; set; }
        /// <summary>
        /// 计费规则编号
        /// </summary>
        public string RuleNo { get; set; }
        /// <summary>
        /// 记录不存在的功能编号
        /// </summary>
        public string NoExist { get; set; }
    }
}
