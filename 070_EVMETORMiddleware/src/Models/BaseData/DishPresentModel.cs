using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 菜品特价
    /// </summary>
    [Serializable]
    public class DishPresentModel {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowID { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 特价菜编号
        /// </summary>
        public virtual string PresentNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string PreSpec { get; set; }
        /// <summary>
        /// 菜品名及号称
        /// </summary>
        public string PresentNoAndSpec {
            // Unlike the other number-and-spec helpers, a blank PresentNo gives the spec without
            // brackets, e.g. PreSpec "小份" alone gives "小份", while "P01" and "小份" give "P01(小份)".
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(PresentNo)) {
                    txt += PresentNo.Trim();
                }
                if(!string.IsNullOrWhiteSpace(PreSpec)) {
                    if(txt == "") txt = txt + PreSpec.Trim();
                    else txt += string.Format("({0})", PreSpec.Trim());
                }
                return txt;
            }
        }
        /// <summary>
        /// 基数
        /// </summary>
        public virtual decimal Base { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal Num { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime Begin { get; set; }
        /// <summary>
        /// 截至日期
        /// </summary>
        public virtual DateTime End { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        /// <summary>
        /// 截至时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }
        /// <summary>
        /// 是否周日
        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 是否周一
        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 事否周二
        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 是否周三
        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 是否周四
        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 是否周五
        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 是否周六
        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 特价优惠标志
        /// </summary>
        public virtual string PresentFlag { get; set; }
    }
}
