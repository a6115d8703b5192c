using System;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 商品分类
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 分类的类型
        /// </summary>
        public CategoryType Type { get; set; }
        /// <summary>
        /// 打印机编号
        /// </summary>
        public string PrinterNo { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int? SortNo { get; set; }

        /// <summary>
        /// 显示
        /// </summary>
        public string IsVisiable { get; set; }
    }
}
