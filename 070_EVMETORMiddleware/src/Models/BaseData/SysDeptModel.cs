using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 部门数据实体
    /// </summary>
    [Serializable]
    public class SysDeptModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Deptname { get; set; }
    }

}
