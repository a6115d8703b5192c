using System;
using EVMETOR.Core.Data;
 

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 有关点菜菜单的修改备注 数据实体类
    /// </summary> 
    [Serializable]
    public class OrderDishLog : BaseEntity
    {
     
        /// <summary>
        /// 菜明细号
        ///1、新增正常flow
        ///2、赠送原id-赠送 ch_type='5'
        ///3、正菜标‘*’ ch_type='6'
        ///4、*取消 ch_type='7'
        ///5、*成功 ch_type='8'
        ///6、修改份量 ch_type='9'
        ///7、修改时价菜单号 ch_type='a'
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 操作类别{#后必须注明类别名称}
        ///1-单道菜打印确认
        ///2-全包厢打印确认
        ///3-全落单确认
        ///4-自动抹零
        ///5-赠菜
        ///6-口述落单
        ///7-赠菜确认
        ///不打印落单5-单道菜打印确认486-全包厢打印确认9-全落单确认
        ///25-自动抹零10-赠菜51-赠菜确认
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 权限名称:
        ///1-单道菜打印作废权限
        ///2-全包厢打印作废权限
        ///3-单道菜不打印作废权限
        ///4-账单结帐退菜权限
        ///5-账单服务费调整权限
        ///6-账单抹零调整权限
        ///7-菜品消费金额权限
        ///8-包厢消费金额权限
        ///9-菜品消费金额权限
        ///10-包厢消费金额权限
        ///11-价格调整权限
        ///12-折扣调整权限
        ///13-赠送菜权限
        ///
        ///例如:100000调整菜品消费金额权限
        ///001000调整账单服务费调整权限
        ///011001同时调整账单服务费,抹零,价格,赠送菜权限
        /// </summary>
        public virtual string Impower { get; set; }
        /// <summary>
        /// 备注原因 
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
        /// 会员(服务员)编号  
        /// </summary>

        public virtual string MemberNo { get; set; }

        /// <summary>
        /// 共享域标志(共享域修改, 不允许下传)  
        /// </summary>

        public virtual string Hqflag { get; set; }

        /// <summary>
        /// 其他说明
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// order 菜单的flow
        /// </summary>
        public virtual int Orderflow { get; set; }
        /// <summary>
        /// 落赠菜单的flow(备注菜)
        /// </summary>
        public virtual int? Backflow { get; set; }
        /// <summary>
        /// 修改数量
        /// </summary>
        public virtual decimal Qty { get; set; }
        /// <summary>
        /// 修改金额
        /// </summary>
        public virtual decimal Amt { get; set; }

        /// <summary>
        /// 上传标志 
        /// </summary>

        public virtual string Upflag { get; set; }

        /// <summary>
        /// orderdish点菜菜单
        /// </summary>
        public virtual Guid OrderDishId { get; set; }
    }

}
