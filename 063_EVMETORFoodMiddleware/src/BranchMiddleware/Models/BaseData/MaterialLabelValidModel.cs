/*
 * Serializable record of one material label's validity. It holds branch and material, operators
 * for creation, printing and closing, and dates for creation, warning, expiry and closing. It also
 * carries a state, an upload flag, a print count and spare text fields, and it has no logic.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 物料标签有效期模型
    /// </summary>
    [Serializable]
    public class MaterialLabelValidModel
    {
        public MaterialLabelValidModel()
        {
            // Print count starts at 0. It is tracked alongside print_oper and last_printtime.
            printnum = 0;
        }

        public virtual int flow_id { get; set; }
        public virtual string branch_no { get; set; }
        public virtual string branch_name { get; set; }
        public virtual string material_no { get; set; }
        public virtual string material_name { get; set; }
        public virtual int int_typeid { get; set; } //类型编号
        public virtual string memo { get; set; }//备注信息
        public virtual string operid { get; set; }//操作员
        public virtual string over_oper { get; set; }//操作员
        public virtual string opername { get; set; }
        public virtual string print_opername { get; set; }
        public virtual string over_opername { get; set; }
        public virtual DateTime? create_date { get; set; }//创建时间
        /// <summary>
        /// warn_time and valid_time are nullable decimals, so fractional values are allowed and
        /// null means unset.
        /// </summary>
        public virtual decimal? warn_time { get; set; }
        public virtual decimal? valid_time { get; set; }
        public virtual DateTime? finish_date { get; set; }//过期时间
        public virtual DateTime? warn_date { get; set; }//警示时间
        public virtual DateTime? over_date { get; set; }
        public virtual DateTime? oper_date { get; set; }
        public virtual string state { get; set; }//状态
        public virtual string ch_upflag { get; set; }
        public virtual string print_oper { get; set; }//最后打印员
        public virtual int printnum { get; set; }//打印次数
        public virtual DateTime? last_printtime { get; set; }//最后打印时间
        public virtual string other1 { get; set; }
        public virtual string other2 { get; set; }
        public virtual string other3 { get; set; }
    }
}
