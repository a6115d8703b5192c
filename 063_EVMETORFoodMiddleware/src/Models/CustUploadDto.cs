using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models
{
    #region --鉴源服务器使用的DTO

    /// <summary>
    /// 客户审批DTO
    /// </summary> 
    public class CustProcDTO
    {
        /// <summary>
        /// 费控客户号
        /// </summary>
        public virtual string cust_id { get; set; }
        /// <summary>
        /// 通过标志(1-通过,0-不通过)
        /// </summary>
        public virtual string proc_flag { get; set; }
        /// <summary>
        /// 美团唯一ID
        /// </summary>
        public virtual string merchant_id { get; set; }
        /// <summary>
        /// VIP授权点位数
        /// </summary>
        public virtual int vip_qty { get; set; }
        /// <summary>
        /// POS门店授权点位数
        /// </summary>
        public virtual int pos_branch_qty { get; set; }
        /// <summary>
        /// 独立门店数
        /// </summary>
        public virtual int inde_branch_qty { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 当前销售版本最近号
        /// </summary>
        public virtual string product_version { get; set; }

    }

    /// <summary>
    /// 门店授权锁信息
    /// </summary> 
    public class BranchLockDTO
    {
        /// <summary>
        /// cust_id matches CustProcDTO.cust_id; CollectLockDTO sends one such customer together
        /// with all its locks and lock changes. The DateTime fields below are non-nullable, so an
        /// unset one reads as DateTime.MinValue.
        /// </summary>
        public virtual string cust_id { get; set; }
        /// <summary>
        /// The same cust_id and branch_no pair appears in LockChangeDTO entries for this store.
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 费控门店名称
        /// </summary>
        public virtual string branch_name { get; set; }
        /// <summary>
        /// is_hq is a string flag, not a bool, and this class does not restrict its values.
        /// </summary>
        public virtual string is_hq { get; set; }
        public virtual string lock_no { get; set; }
        public virtual string main_lock_no { get; set; }
        /// <summary>
        /// 费控门店授权人
        /// </summary>
        public virtual string auth_user { get; set; }
        /// <summary>
        /// 经销商号
        /// </summary>
        public virtual string agent_no { get; set; }
        /// <summary>
        /// 经销商名称
        /// </summary>
        public virtual string agent_name { get; set; }
        /// <summary>
        /// 销售区域
        /// </summary>
        public virtual string sale_area { get; set; }
        /// <summary>
        /// 授权点位数
        /// </summary>
        public virtual int auth_point { get; set; }
        /// <summary>
        /// 授权日期
        /// </summary>
        public virtual string lock_reg_date { get; set; }
        /// <summary>
        /// 系统创建日
        /// </summary>
        public virtual DateTime caeate_date { get; set; }
        /// <summary>
        /// 系统更新日
        /// </summary>
        public virtual DateTime update_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        
    }

    /// <summary>
    /// 锁换绑日志DTO
    /// </summary> 
    public class LockChangeDTO
    {
        /// <summary>
        /// One entry per lock rebinding: old_lock_no is the lock replaced and new_lock_no the one
        /// now bound. flow_id is an int, so a new entry has flow_id 0 until set.
        /// </summary>
        public virtual int flow_id { get; set; }
        public virtual string cust_id { get; set; }
        public virtual string branch_no { get; set; }
        public virtual string branch_name { get; set; }
        public virtual string old_lock_no { get; set; }
        public virtual string new_lock_no { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public virtual DateTime update_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        
    }

    /// <summary>
    /// 采集授权锁DTO
    /// </summary> 
    public class CollectLockDTO
    {    
        /// <summary>
        ///用户审批内容
        /// </summary> 
        public CustProcDTO master { get; set; }
        /// <summary>
        ///授权锁信息
        /// </summary> 
        public List<BranchLockDTO> locks { get; set; }
        /// <summary>
        ///锁换绑
        /// </summary> 
        public List<LockChangeDTO> changes { get; set; }
    }

    /// <summary>
    /// 统计DTO
    /// </summary>
    public class StatisticsDTO
    {
        /// <summary>
        /// VIP数量
        /// </summary>
        public int VipCount { get; set; }
        /// <summary>
        /// 门店数量
        /// </summary>
        public int BranchCount { get; set; }
    }
    #endregion
}
