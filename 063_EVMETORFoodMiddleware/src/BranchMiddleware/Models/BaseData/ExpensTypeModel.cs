/*
 * Serializable pair of an expense type's code and its name, with no behavior.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 费用类型模型
    /// </summary>
    [Serializable]
    public class ExpensTypeModel
    {
        public virtual string No { get; set; }

        public virtual string Expens { get; set; }
    }
}
