using System;
using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// An open bill header (selrofen_u_tmp_master), the view of Entities.Pos.OrderTempMaster.
    /// </summary>
    [Serializable]
    public class OrderTempMasterModel
    {
        /// <summary>
        /// 取餐号 (as OrderMasterModel.GetFoodNo)
        /// </summary>
        public string GetFoodNo { get; set; }

        /// <summary>
        /// 单据
        /// </summary>
        public virtual string Billno
        {
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State
        {
            get;
            set;
        }
        /// <summary>
        /// 操作单位
        /// </summary>
        public virtual string Workno
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate
        {
            get;
            set;
        }
        /// <summary>
        /// 删除操作员
        /// </summary>
        public virtual string Cancel
        {
            get;
            set;
        }
        /// <summary>
        /// 删除时间
        /// </summary>
        public virtual DateTime? DtCancel
        {
            get;
            set;
        }
        /// <summary>
        /// 是否挂单
        /// </summary>
        public virtual int Hangbillno
        {
            get;
            set;
        }
        /// <summary>
        /// 打折项目
        /// </summary>
        public virtual string Disproject
        {
            get;
            set;
        }
        /// <summary>
        /// 主台号
        /// </summary>
        public virtual string MainTableno
        {
            get;
            set;
        }
        /// <summary>
        /// 经营模式1外卖2外带3堂吃4宴会5会员
        /// </summary>
        public virtual string Busmode
        {
            get;
            set;
        }
        /// <summary>
        /// 经营类型2堂吃3外卖4外带5快餐
        /// </summary>
        public virtual string Bustype
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标识0未上传1已上传
        /// </summary>
        public virtual string Upflag
        {
            get;
            set;
        }
        /// <summary>
        /// 流水号（关联相关操作）0开单1加菜2部分退菜3结帐...8清台
        /// </summary>
        public virtual int FlowNo
        {
            get;
            set;
        }
        /// <summary>
        /// 营业状态
        /// </summary>
        public virtual string Business
        {
            get;
            set;
        }
    
        /// <summary>
        /// 账单的台位(每台含点菜明细OrderDishes)
        /// </summary>
        public IList<OrderTempTableModel> Tables { get; set; } = new List<OrderTempTableModel>();

        /// <summary>
        /// 营业时段
        /// </summary>
        public virtual string sx_id { get; set; }
    }
}
