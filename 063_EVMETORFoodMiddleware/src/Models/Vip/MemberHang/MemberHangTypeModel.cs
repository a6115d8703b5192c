/*
 * Defines a hang customer type with its number, name, parent id, area scope and list of branch
 * numbers.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class MemberHangTypeModel : BaseViewModel
    {
        #region 属性描述

        public virtual string TypeNo { get; set; }

        public virtual string TypeName { get; set; }

        public virtual string Area { get; set; }

        public string AreaName
        {
            // Area "0" shows as all branches; any other value, null included, shows as partial.
            // The setter ignores assignments.
            get { return "0".Equals(this.Area) ? "全部" : "部分"; }
            set { }
        }

        public string ParentId { get; set; }

        /// <summary>
        ///营业机构号
        /// </summary>
        public virtual IList<string> BranchNo { get; set; }
        

        #endregion
    }
}
