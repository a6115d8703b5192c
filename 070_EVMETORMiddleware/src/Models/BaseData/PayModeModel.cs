using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 付款方式
    /// </summary>
    [Serializable]
    public class PayModeModel {
        /// <summary>
        /// 付款方式编号
        /// </summary>
        public virtual string Paymodeno { get; set; }
        /// <summary>
        ///付款方式名称
        /// </summary>
        public virtual string Paymode { get; set; }
        /// <summary>
        /// 付款方式类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        ///  现金汇率
        /// </summary>       
        public virtual decimal Rate { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public virtual string Shortcut { get; set; }
        /// <summary>
        /// 最大收取金额
        /// </summary>      
        public virtual decimal Maxface { get; set; }
        /// <summary>
        /// 是够积分
        /// </summary>
        public virtual string Pointflag { get; set; }
        /// <summary>
        /// 是否按挂账
        /// </summary>
        public virtual string bCheck { get; set; }
        /// <summary>
        /// 是否记特批
        /// </summary>     
        public virtual string Ticketno { get; set; }
        /// <summary>
        /// 记名约定单位
        /// </summary>
        public virtual string Validflag { get; set; }
        /// <summary>
        /// 是否是挂账
        /// </summary>
        public virtual string Hang { get; set; }
        /// <summary>
        /// 是否是会员
        /// </summary>      
        public virtual string Member { get; set; }
        /// <summary>
        /// 是否记名约定单位
        /// </summary>
        public virtual string Bus { get; set; }
        /// <summary>
        /// 是否控制内部餐厅签名
        /// </summary>
        public virtual string Ctrl { get; set; }
        /// <summary>
        /// 是否免单方式
        /// </summary>
        public virtual string Free { get; set; }
        /// <summary>
        /// 是否预收
        /// </summary>
        public virtual string Receivedflag { get; set; }

        /// <summary>
        /// 智能点餐SISS_wx_sub_openids数组内容,Registry_APPID:individual_account
        /// </summary>
        public virtual string EVMETOR_wx_sub_openid { get; set; }
        /// <summary>
        /// WCT下挂账转对应集团编号APPID
        /// </summary>
        public virtual string HangJTNo { get; set; }
        /// <summary>
        /// 是否计佣付款方式
        /// </summary>
        public virtual string CommissionFlag { get; set; }
        /// <summary>
        /// 是否是代收付款方式
        /// </summary>
        public virtual string ActingCollectFlag { get; set; }
        /// <summary>
        /// 是否是系统隐含付款方式的标识
        /// </summary>
        public virtual string IsSystem { get; set; }

        public virtual string Incomeflag { get; set; }

        /// <summary>是否开钱箱(Y开)</summary>
        public virtual string IsOpenMoneyBox { get; set; }
        /// <summary>
        /// 付款方式类别（PayModeEnum，外卖接单混合支付用）
        /// </summary>
        public virtual decimal PayModeType { get; set; }
        /// <summary>
        /// 该付款方式的金额
        /// </summary>
        public virtual decimal PayModeAmount { get; set; }
    }
}
