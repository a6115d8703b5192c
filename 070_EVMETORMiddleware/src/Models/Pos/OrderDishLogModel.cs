using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core;


namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Log entry for one dish operation on an order. Type holds one of the listed codes, and the
    /// case of a letter code matters: "A" and "a" mean different things.
    /// </summary>
    [Serializable]
    public class OrderDishLogModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 日志类型0加菜 1改单 2退菜 3挂单4重打5暂停6 赠菜7 修改备注(催菜)8 冲账9反结账 10押金支付 11押金退款 12发票重打13免服务费 A 菜品减数 F菜品加数 a取消备注
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 操作权限-服务员4 领班3 经理2 老板 1 ，总部为0或无权限
        /// </summary>
        public virtual string Impower { get; set; }
        /// <summary>
        /// 操作理由
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 总部操作标志 0 总部有修改记录，1总部无修改记录
        /// </summary>
        public virtual string Hqflag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// flow号
        /// </summary>
        public virtual int  Orderflow { get; set; }
        /// <summary>
        /// 原始菜记录流水
        /// </summary>
        public virtual int? Backflow { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public virtual decimal Qty { get; set; }
        /// <summary>
        /// 菜品金额
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 菜ID
        /// </summary>
        public virtual Guid OrderDishId { get; set; }

    }
}
