namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// A brand row that carries a type number.
    /// </summary>
    public class BranchBrandModel : BaseViewModel
    {
        /// <summary>
        /// 品牌编号
        /// </summary>
        public virtual string BrandNo { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public virtual string BrandName { get; set; }

        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string Typeno { get; set; }
    }
}
