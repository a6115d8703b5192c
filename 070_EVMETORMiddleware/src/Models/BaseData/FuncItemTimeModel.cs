using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 功能项目-计时项目调整
    /// </summary>
    [Serializable]
   public class FuncItemTimeModel : BaseViewModel
    {
        /// <summary>
        /// 点餐流水号
        /// </summary>
        public virtual string BillNo { get; set; }
        /// <summary>
        /// 开单方式
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 开单方式名称
        /// </summary>
        public virtual string TableName { get; set; }
        /// <summary>
        /// 计时项目名称
        /// </summary>
        public virtual string FunName { get; set; }
        /// <summary>
        /// 计时项目
        /// </summary>
        public virtual string FunNo { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 开始计时时间
        /// </summary>
        public virtual DateTime? dtBegin { get; set; }
        /// <summary>
        /// 结束 计时时间
        /// </summary>
        public virtual DateTime? dtEnd { get; set; }
        /// <summary>
        /// 收费
        /// </summary>
        public virtual DateTime? Begin2 { get; set; }
        /// <summary>
        /// 花费金额
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 花费时间
        /// </summary>
        public virtual int Start_Minute { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 启动方式
        /// </summary>
        public virtual int Orderid { get; set; } 
        /// <summary>
        /// 功能项目标志
        /// </summary>
        public virtual string FunWay { get; set; }
        /// <summary>
        /// 提醒标志
        /// </summary>
        public virtual string RemindFlag { get; set; }

        //============================以下内容计时项目调整使用=============================//
        public List<FuncItemTimeDetailModel> Detail { get; set; }
        /// <summary>
        /// 计费规则编号
        /// </summary>
        public virtual string RuleNo { get; set; }
    }

    /// <summary>
    /// 功能项目-计时项目调整查询实体
    /// </summary>
    [Serializable]
    public class FuncItemTimeShowModel 
    {
        /// <summary>
        /// 点餐流水号
        /// </summary>
        public virtual string BillNo { get; set; }
        /// <summary>
        /// 计时项目序号
        /// </summary>
        public virtual int ID { get; set; }
        /// <summary>
        /// 开单方式
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 开单方式名称
        /// </summary>
        public virtual string TableName { get; set; }
        /// <summary>
        /// 计时项目编码
        /// </summary>
        public virtual string FunNo { get; set; }
        /// <summary>
        /// 计时项目名称
        /// </summary>
        public virtual string FunName { get; set; }
        /// <summary>
        /// 计时开始时间
        /// </summary>
        public virtual string dtBegin { get; set; }
        /// <summary>
        /// 计时共计时长
        /// </summary>
        public virtual string Total { get; set; }
        /// <summary>
        /// 计时项目状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 计时项目标志
        /// </summary>
        public virtual string FunWay { get; set; }
        /// <summary>
        /// 计费规则编号
        /// </summary>
        public virtual string RuleNo { get; set; }
    }
}
