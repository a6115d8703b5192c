using System;
using EVMETOR.Core;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Dish note and kitchen print data for one order line. Several code fields are single-letter
    /// or single-digit strings, so compare them exactly.
    /// </summary>
    [Serializable]
    public class OrderDishMemoModel
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// 桌位
        /// </summary>
        public virtual string ChTableno { get; set; }
        /// <summary>
        /// 唯一ID
        /// </summary>
        public virtual int IntId { get; set; }
        /// <summary>
        /// 授权编号
        /// </summary>
        public virtual int IntPmId { get; set; }
        /// <summary>
        /// 读取厨打机后台的vchmemo字段,包括厨打机厨打类型,具体格式如下:
        /// 类型号&类型名&厨打机名[~类型号2&类型名2&厨打机名2]
        /// 例:1&凉菜&凉菜_厨打机[~2&热菜&热菜_厨打机]
        /// </summary>
        public virtual string VchPrintMemo { get; set; }
        /// <summary>
        /// 加价金额
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }
        /// <summary>
        /// 菜品总数量(包含记录标识是C,F,A的)
        /// </summary>
        public virtual decimal NumNum { get; set; }
        /// <summary>
        /// 赠送的数量
        /// </summary>
        public virtual decimal NumBack { get; set; }
        /// <summary>
        /// 0是下单产生;1是改单
        /// </summary>
        public virtual string ChHand { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual string ChQtyflag { get; set; }
        /// <summary>
        /// 记录标记 B 挂单，Z 正常消费，提单 ，D 冲单，C多人套餐 P多人套餐单品 , T 退单 F 加菜  A 减菜 X 暂停
        /// </summary>
        public virtual string ChNo { get; set; }
        /// <summary>
        /// 上传标识 N 没有上传 S 上传成功 Q 重传 F 失败
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        /// 称重标识，Y表示称重菜
        /// </summary>
        public virtual string ChMaterialflag { get; set; }
        /// <summary>
        /// 菜下的是依据备注信息的类型（当此值不为0 时，取自T_OC_PMMEMO_MODETYPE表的备注集类型:IntType字段）
        /// 默认0，当下单赠送、删减菜等无需选择类型的菜，做成0 备注类型(依据备注信息的类型ch_taste)
        /// </summary>
         public virtual string MemoTypeNo { get; set; }
        /// <summary>
        /// 私有菜
        /// </summary>
        public virtual bool IsPrivateMemo { get; set; }
        /// <summary>
        /// 是下单还是反结账查询(默认0 查询下单数据 1 反查反结账数据)
        /// 是否为菜品备注
        /// </summary>
        public virtual bool IsMemo { get; set; }
        /// <summary>
        /// 获取分割后的厨打机字符串值的数量
        /// </summary>
        public virtual decimal  DishMemoCntOriginal { get; set; }
    }
}
