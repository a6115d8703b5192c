namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 常用数据Model
    /// </summary>
    public class CommonDataModel : BaseViewModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 片区
        /// </summary>
        public string Areaname { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string AreaTypename { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string Principal { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string ADDRESS { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 总部标志
        /// </summary>
        public string RegFlag { get; set; }

        /// <summary>
        /// 总部标志文本
        /// </summary>
        public virtual string RegFlagText
        {
            // RegFlag counts as set only when it is exactly "Y". Lowercase "y", null and empty all
            // show as "否".
            get
            {
                if (!string.IsNullOrEmpty(RegFlag) && RegFlag.Equals("Y")) return "是";
                else
                    return "否";
            }
        }

        /// <summary>
        /// 停用标志
        /// </summary>
        public string StopFlag { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 菜品是否安卓,主要针对菜品分类（针对ch_dishtype表）
        /// </summary>
        public string IsAndroid { get; set; }

        /// <summary>
        /// Sale type carried through with the common data; this model reads no fixed values from
        /// it.
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// Client id carried through for display and binding; nothing in this model reads it.
        /// </summary>
        public string MSClientId { get; set; }
        /// <summary>
        /// 绑定的配送中心
        /// </summary>
        public string ch_dcno { get; set; }
        /// <summary>
        /// Jquery EasyUI展示Text
        /// </summary>
        public string SelectedText
        {
            // Text for EasyUI combo boxes. No "-1" becomes the "--请选择--" placeholder. When No
            // equals Name only the code is shown, otherwise "Name(No)", e.g. "Main Hall(0003)".
            get
            {
                // A null or empty No gives null rather than text, so the combo shows nothing for
                // that row.
                if (string.IsNullOrEmpty(No)) return null;
                else if (No == "-1") return "--请选择--";
                else return No.Equals(Name) ? No : Name + "(" + No + ")";
            }
        }
    }
}
