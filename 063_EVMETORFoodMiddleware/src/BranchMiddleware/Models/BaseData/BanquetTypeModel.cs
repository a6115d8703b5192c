/*
 * Holds one banquet type as a number and a name, with three free-text fields that the constructor
 * sets to empty strings so they are never null on a new instance.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    [Serializable]
    public class BanquetTypeModel
    {
        public BanquetTypeModel()
        {
            Memo = "";
            Tag = "";
            Tag2 = "";
        }

        /// <summary>
        /// 宴会类型编号
        /// </summary>
        public string BanquetTypeNo { get; set; }
        /// <summary>
        /// 宴会类型名称
        /// </summary>
        public string BanquetTypeName { get; set; }
        
        public string Memo { get; set; }
        public string Tag { get; set; }
        public string Tag2 { get; set; }
        
    }
}
